/*
 * Converts a VB6 form file into a DataWindow XML document using plain substring searches rather
 * than a parser. ConvertFRMToXML reads the source and cuts it into text blocks that each run from
 * a "Begin" to the next "End". It sends the form's own block to setUpDataWindow for the overall
 * size and each later block to setUpComponent, which picks a control kind by keyword and hands the
 * block to setUpAbstractedComponent. That method pulls the name, position, size, tab order and
 * mask out of the block, divides the numbers by 15 with truncation, and calls one of the control
 * writers, each of which returns one XML Object element. The naming counters are static, so all
 * conversions in the process share them, and the root element opened by WriteHeader is closed only
 * by the form properties appended last.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.FRMConvert
{
    using System;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// convert an old VB6 FRM file into a DataWindow.
    /// </summary>
    public class FRMConverter
    {
        /// <summary>
        /// Reads srcFile and writes the whole DataWindow XML to dstFile, replacing any existing
        /// file. The output is the header, then each component element followed by a newline, then
        /// the form properties, which close the root element. Exceptions from reading, searching or
        /// number parsing reach the caller, apart from the single case caught inside the loop.
        /// </summary>
        static public void ConvertFRMToXML(string srcFile, string dstFile)
        {
            // The file is decoded as Windows code page 1252, so each byte of the form file maps to
            // exactly one character.
            string src = File.ReadAllText(srcFile, Encoding.GetEncoding(1252));
            string nameOfDW = Path.GetFileName(dstFile);
            // The DataWindow name is the destination file name without the ".dw.xml" suffix, so
            // "Orders.dw.xml" gives "Orders". Any other name, such as "Orders.xml", is used whole,
            // extension included.
            if (nameOfDW.EndsWith(".dw.xml"))
            {
                nameOfDW = nameOfDW.Substring(0, nameOfDW.Length - ".dw.xml".Length);
            }

            // The header opens the root Object element, and it stays open until outForm, which
            // ends with the matching closing tag, is appended after every component.
            string destXML = WriteHeader(nameOfDW);

            int first = src.IndexOf("Begin Form", 0);
            // Searching from first + 1 skips the "Begin" of "Begin Form" itself, so second is
            // where the next block starts and the form block holds only the form's own property
            // lines before its first child.
            int second = src.IndexOf("Begin", first + 1);
            // last is the position of the final "End" text in the file and bounds the component
            // loop below.
            int last = src.LastIndexOf("End");

            // The design comment is "DataWindow" plus the name with any "DataWindow.dwImport" text
            // removed, then the source path. For example, name "Orders" and source "a.frm" give
            // "DataWindowOrders imported from : a.frm".
            string outForm = setUpDataWindow(src.Substring(first, second - first), nameOfDW, "DataWindow" + nameOfDW.Replace("DataWindow.dwImport", "") + " imported from : " + srcFile);

            // Searching from second lands on the same "Begin" that ended the form block, so the
            // first component block starts there, and second becomes the first "End" after it.
            // Both searches match the words anywhere, including inside longer words, so a block
            // ends at the first "End" text that follows its "Begin".
            first = src.IndexOf("Begin", second);
            second = src.IndexOf("End", first);

            // Each pass treats the text from one "Begin" up to the next "End" as one component,
            // then moves to the next "Begin" after that "End". The loop stops once no further
            // "Begin" is found.
            while(second <= last && first != -1)
            {
                // The only console output is one empty line per component block; nothing about the
                // block itself is printed.
                Console.WriteLine("");
                // Components are appended in file order, each followed by a newline, so the output
                // holds one control element per line.
                destXML += setUpComponent(src.Substring(first, second - first));
                destXML += Environment.NewLine;

                first = src.IndexOf("Begin", second);
                // When no "Begin" remains, first is -1, and IndexOf with a negative start index
                // throws ArgumentOutOfRangeException. The empty catch swallows it, second keeps
                // its old value, and the loop test then ends on first == -1.
                try
                {
                    second = src.IndexOf("End", first);
                }
                catch
                {
                }
            }

            // The form properties must come after all components because WriteDataWindow's text
            // ends with the closing tag of the root element that WriteHeader opened.
            destXML += outForm;

            File.WriteAllText(dstFile, destXML);
        }

        /// <summary>
        /// Builds the root element's closing properties from the form block. Height and Width keep
        /// the defaults 5175 and 7695 when the block lacks those words, which gives a size of 7695
        /// / 15 = 513 by 5175 / 15 = 345. The name and design comment are passed through unchanged.
        /// </summary>
        private static string setUpDataWindow(string givenString, string nameOfDW, string designCommentPath)
        {
            string designComment = designCommentPath;
            string height = "5175";
            string width = "7695";
            int startOfValue;
            int endOfValue;
            string lookingFor;
            string caption;
            if (givenString.Contains("TabCaption"))
            {
                lookingFor = "TabCaption";

                startOfValue = givenString.IndexOf(lookingFor);
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                string subString = givenString.Substring(startOfValue, endOfValue - startOfValue);
                int indexOf = givenString.IndexOf('=');
                string equals = givenString.Substring(startOfValue, givenString.IndexOf('=', startOfValue) - startOfValue);

                startOfValue = givenString.IndexOf('=', givenString.IndexOf(lookingFor));
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                subString = givenString.Substring(startOfValue + 1, endOfValue - startOfValue);

                startOfValue = startOfValue + equals.Length;
                if (subString.Contains("'"))
                {
                    subString = removeComments(subString);
                }

                caption = subString;
            }


            if (givenString.Contains("Height"))
            {
                lookingFor = "Height";

                startOfValue = givenString.IndexOf(lookingFor);
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                string subString = givenString.Substring(startOfValue, endOfValue - startOfValue);
                int indexOf = givenString.IndexOf('=');
                string equals = givenString.Substring(startOfValue, givenString.IndexOf('=', startOfValue) - startOfValue);

                // startOfValue is the "=" after the first "Height" in the block, which may sit
                // inside a longer property name. The substring starts just after "=" and runs
                // through the first character of the line break, so "Height = 5175" followed by
                // "\r\n" gives " 5175\r". If no Environment.NewLine follows, endOfValue is -1 and
                // Substring throws.
                startOfValue = givenString.IndexOf('=', givenString.IndexOf(lookingFor));
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                subString = givenString.Substring(startOfValue + 1, endOfValue - startOfValue);

                startOfValue = startOfValue + equals.Length;
                // A single quote starts a VB comment, so removeComments cuts the value at it. For
                // example, " 5175 'tall" becomes " 5175 ".
                if (subString.Contains("'"))
                {
                    subString = removeComments(subString);
                }

                // The value keeps its surrounding white space; int.Parse later accepts leading and
                // trailing white space, including the line-break character.
                height = subString;
            }

            if (givenString.Contains("Width"))
            {
                lookingFor = "Width";

                startOfValue = givenString.IndexOf(lookingFor);
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                string subString = givenString.Substring(startOfValue, endOfValue - startOfValue);
                int indexOf = givenString.IndexOf('=');
                string equals = givenString.Substring(startOfValue, givenString.IndexOf('=', startOfValue) - startOfValue);
                // Width is found the same way as Height, from the "=" after the first "Width"
                // anywhere in the block.
                startOfValue = givenString.IndexOf('=', givenString.IndexOf(lookingFor));
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                subString = givenString.Substring(startOfValue + 1, endOfValue - startOfValue);

                startOfValue = startOfValue + equals.Length;
                if (subString.Contains("'"))
                {
                    subString = removeComments(subString);
                }

                width = subString;
            }

            // int.Parse throws FormatException unless the value is a whole number, and the integer
            // division truncates, so 7700 / 15 gives 513. Height is passed before width, and
            // WriteDataWindow writes them into Size width first.
            return WriteDataWindow(nameOfDW, int.Parse(height) / 15, int.Parse(width) / 15, designComment);
        }

        /// <summary>
        /// given a block from the .frm file that contains control info...
        /// </summary>
        /// <param name="givenString"></param>
        private static string setUpComponent(string givenString)
        {
            // The tests run in order and the first keyword found anywhere in the block wins.
            // Longer names that contain shorter ones must therefore be tested first:
            // "RichTextBoxML" before "TextBoxML", the typed text boxes before "TextBox", and
            // "RDSpread" and "InvSpread" before "Spread". A block that also holds "Label"
            // somewhere becomes a label unless an earlier test matched it.
            if (givenString.Contains("RichTextBoxML"))
            {
                return setUpAbstractedComponent(givenString, "RichTextBoxML");
            }
            else if (givenString.Contains("TextBoxML"))
            {
                return setUpAbstractedComponent(givenString, "TextBoxML");
            }
            else if (givenString.Contains("PicTextBox"))
            {
                return setUpAbstractedComponent(givenString, "PicTextBox");
            }
            else if (givenString.Contains("IntTextBox"))
            {
                return setUpAbstractedComponent(givenString, "IntTextBox");
            }
            else if (givenString.Contains("FloatTextBox"))
            {
                return setUpAbstractedComponent(givenString, "FloatTextBox");
            }
            else if (givenString.Contains("DateTextBox"))
            {
                return setUpAbstractedComponent(givenString, "DateTextBox");
            }
            else if (givenString.Contains("TimeTextBox"))
            {
                return setUpAbstractedComponent(givenString, "TimeTextBox");
            }
            else if (givenString.Contains("TextBox"))
            {
                return setUpAbstractedComponent(givenString, "TextBox");
            }
            else if (givenString.Contains("Label"))
            {
                return setUpAbstractedComponent(givenString, "Label");
            }
            else if (givenString.Contains("ListBoxML"))
            {
                return setUpAbstractedComponent(givenString, "ListBoxML");
            }
            else if (givenString.Contains("ssCheck"))
            {
                return setUpAbstractedComponent(givenString, "ssCheck");
            }
            else if (givenString.Contains("ssOption"))
            {
                return setUpAbstractedComponent(givenString, "ssOption");
            }
            else if (givenString.Contains("ComboEditBox"))
            {
                return setUpAbstractedComponent(givenString, "ComboEditBox");
            }
            else if (givenString.Contains("ComboListBox"))
            {
                return setUpAbstractedComponent(givenString, "ComboListBox");
            }
            else if (givenString.Contains("Button"))
            {
                return setUpAbstractedComponent(givenString, "Button");
            }
            else if (givenString.Contains("RDSpread"))
            {
                return setUpAbstractedComponent(givenString, "RDSpread");
            }
            else if (givenString.Contains("InvSpread"))
            {
                return setUpAbstractedComponent(givenString, "InvSpread");
            }
            else if (givenString.Contains("Spread"))
            {
                return setUpAbstractedComponent(givenString, "Spread");
            }
            else if (givenString.Contains("MammoTool"))
            {
                return setUpAbstractedComponent(givenString, "MammoTool");
            }
            else if (givenString.Contains("Answer"))
            {
                return setUpAbstractedComponent(givenString, "Answer");
            }
            else
            {
                // Blocks that match none of the keywords reach the default case of
                // setUpAbstractedComponent and are written as labels.
                return setUpAbstractedComponent(givenString, "generic");
            }
        }

        /// <summary>
        /// Static counters that number controls which have no quoted name. All conversions in the
        /// process share them and nothing resets them, so a second file converted in the same run
        /// continues the numbering.
        /// </summary>
        private static long numLabels = 0;
        /// <summary>
        /// numComponents builds the provisional "generic" name given to every block, and every
        /// named switch case takes the increment back, so only blocks reaching the default case
        /// advance it. For example, a text box, an unknown block and a label in turn get generic0,
        /// generic0 and generic1 provisionally, and the counter ends at 1.
        /// </summary>
        private static long numComponents = 0;
        private static long numCheckBox = 0;
        private static long numRadioButtons = 0;
        private static long numTimeDateBoxes = 0;
        private static long numComboBox = 0;
        private static long numTextBox = 0;
        

        /// <summary>
        /// given a block of .frm text that is of a type/component that is similar enough to the r2 type, do the switch.
        /// </summary>
        /// <param name="givenString"></param>
        /// <param name="abstractedComponentName"></param>
        private static string setUpAbstractedComponent(string givenString, string abstractedComponentName)
        {
            // Returns one XML element for the block. Properties the block lacks keep the defaults
            // below: location 100,100 and size 500 by 500 become 6,6 and 33,33 after division by
            // 15, and the tab index stays empty.
            string returnXMLs = "";


            int startOfValue;
            int endOfValue;
            string lookingFor;
            string nameOfComponent;
            string defaultText = "genericComponent";
            // designComment keeps this text unless the block contains "Tag", whatever kind
            // setUpComponent detected.
            string designComment = "This component was not recognized by the converter";
            string left = "100";
            string top = "100";
            string height = "500";
            string width = "500";
            string tabIndex = "";


            string mask = "";

            // The provisional name draws on numComponents and is replaced just below whenever the
            // block holds a quoted string.
            nameOfComponent = "generic" + numComponents++;
            // The first quoted string in the block becomes both the default text and the name, so
            // Caption = "Last Name:" gives "Last Name:". With no quote the start is 0 and the end
            // -1, and with one quote the end is -1; either way Substring throws and the catch
            // keeps the defaults.
            startOfValue = givenString.IndexOf("\"") + 1;
            endOfValue = givenString.IndexOf("\"", startOfValue);
            try
            {
                defaultText = givenString.Substring(startOfValue, endOfValue - startOfValue);
                nameOfComponent = defaultText;
            }
            catch
            {                
            }

            // The Tag value is the text after "=" on the line of the first "Tag" occurrence. It
            // replaces defaultText only when it has no single quote; otherwise defaultText keeps
            // the quoted string.
            if (givenString.Contains("Tag"))
            {
                lookingFor = "Tag";

                startOfValue = givenString.IndexOf(lookingFor);
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                string subString = givenString.Substring(startOfValue, endOfValue - startOfValue);
                int indexOf = givenString.IndexOf('=');
                string equals = givenString.Substring(startOfValue, givenString.IndexOf('=', startOfValue) - startOfValue);

                startOfValue = givenString.IndexOf('=', givenString.IndexOf(lookingFor));
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                subString = givenString.Substring(startOfValue + 1, endOfValue - startOfValue);

                startOfValue = startOfValue + equals.Length;
                if (subString.Contains("'"))
                {
                    subString = removeComments(subString);
                }
                else
                {
                    // The value keeps the space after "=", any double quotes and the line-break
                    // character, so Tag = "abc" gives " "abc"" followed by that character.
                    defaultText = subString;
                }

                // For example, a label whose default text is "Last Name:" gets "Label previously
                // linked to/captioned Last Name:".
                designComment = abstractedComponentName + " previously linked to/captioned " + defaultText;
            }
            // TabIndex stays text, including the space after "=" and the line-break character, and
            // is copied into the XML without parsing.
            if (givenString.Contains("TabIndex"))
            {
                lookingFor = "TabIndex";

                startOfValue = givenString.IndexOf(lookingFor);
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                string subString = givenString.Substring(startOfValue, endOfValue - startOfValue);
                int indexOf = givenString.IndexOf('=');
                string equals = givenString.Substring(startOfValue, givenString.IndexOf('=', startOfValue) - startOfValue);

                startOfValue = givenString.IndexOf('=', givenString.IndexOf(lookingFor));
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                subString = givenString.Substring(startOfValue + 1, endOfValue - startOfValue);

                startOfValue = startOfValue + equals.Length;
                if (subString.Contains("'"))
                {
                    subString = removeComments(subString);
                }

                tabIndex = subString;
            }

            // Left, Top, Height and Width are read like the form size: the first occurrence of the
            // word, then the text after the next "=" through the line break. The word may be
            // matched inside a longer property name that contains it.
            if (givenString.Contains("Left"))
            {
                lookingFor = "Left";

                startOfValue = givenString.IndexOf(lookingFor);
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                string subString = givenString.Substring(startOfValue, endOfValue - startOfValue);
                int indexOf = givenString.IndexOf('=');
                string equals = givenString.Substring(startOfValue, givenString.IndexOf('=', startOfValue) - startOfValue);

                startOfValue = givenString.IndexOf('=', givenString.IndexOf(lookingFor));
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                subString = givenString.Substring(startOfValue + 1, endOfValue - startOfValue);

                startOfValue = startOfValue + equals.Length;
                if (subString.Contains("'"))
                {
                    subString = removeComments(subString);
                }

                left = subString;
            }


            if (givenString.Contains("Top"))
            {
                lookingFor = "Top";
                startOfValue = givenString.IndexOf(lookingFor);
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                string subString = givenString.Substring(startOfValue, endOfValue - startOfValue);
                int indexOf = givenString.IndexOf('=');
                string equals = givenString.Substring(startOfValue, givenString.IndexOf('=', startOfValue) - startOfValue);

                startOfValue = givenString.IndexOf('=', givenString.IndexOf(lookingFor));
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                subString = givenString.Substring(startOfValue + 1, endOfValue - startOfValue);

                startOfValue = startOfValue + equals.Length;
                if (subString.Contains("'"))
                {
                    subString = removeComments(subString);
                }

                top = subString;
            }

            if (givenString.Contains("Height"))
            {
                lookingFor = "Height";

                startOfValue = givenString.IndexOf(lookingFor);
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                string subString = givenString.Substring(startOfValue, endOfValue - startOfValue);
                int indexOf = givenString.IndexOf('=');
                string equals = givenString.Substring(startOfValue, givenString.IndexOf('=', startOfValue) - startOfValue);

                startOfValue = givenString.IndexOf('=', givenString.IndexOf(lookingFor));
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                subString = givenString.Substring(startOfValue + 1, endOfValue - startOfValue);

                startOfValue = startOfValue + equals.Length;
                if (subString.Contains("'"))
                {
                    subString = removeComments(subString);
                }

                height = subString;
            }

            if (givenString.Contains("Width"))
            {
                lookingFor = "Width";

                startOfValue = givenString.IndexOf(lookingFor);
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                string subString = givenString.Substring(startOfValue, endOfValue - startOfValue);
                int indexOf = givenString.IndexOf('=');
                string equals = givenString.Substring(startOfValue, givenString.IndexOf('=', startOfValue) - startOfValue);

                startOfValue = givenString.IndexOf('=', givenString.IndexOf(lookingFor));
                endOfValue = givenString.IndexOf(Environment.NewLine, startOfValue);
                subString = givenString.Substring(startOfValue + 1, endOfValue - startOfValue);

                startOfValue = startOfValue + equals.Length;
                if (subString.Contains("'"))
                {
                    subString = removeComments(subString);
                }

                width = subString;
            }

            if (givenString.Contains("Mask"))
            {
                lookingFor = "Mask";

                // The mask is read from the first quoted string after "Mask =". The outer test
                // only checks for the word "Mask", so the mask is read only when that exact
                // spacing is present.
                startOfValue = givenString.IndexOf("Mask =");
                if (startOfValue != -1)
                {
                    startOfValue = givenString.IndexOf("\"", startOfValue) + 1;
                    endOfValue = givenString.IndexOf("\"", startOfValue);
                    // The mask is the text between the first two double quotes after "Mask =", so
                    // Mask = "##-##" gives ##-##.
                    mask = givenString.Substring(startOfValue, endOfValue - startOfValue);
                }
            }

            // Point serves as a plain pair: size holds width and height, and loc holds left and
            // top, each divided by 15 with truncation. For example, Left = 1200 and Width = 1000
            // give an x of 80 and a width of 66. int.Parse throws on any value that is not a whole
            // number.
            Point size = new Point(int.Parse(width) / 15, int.Parse(height) / 15);
            Point loc = new Point(int.Parse(left) / 15, int.Parse(top) / 15);
            
            // Each case except default follows one pattern. A block with a quoted name gets a kind
            // prefix plus that name stripped to letters and digits; otherwise it gets the prefix
            // plus the kind's counter. Both branches give back the numComponents increment, and a
            // quoted name containing "generic" also takes the counter branch.
            switch (abstractedComponentName)
            {
                case "RichTextBoxML":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        // For example, "Last Name:" becomes "RichTextBoxMLLastName". Two blocks
                        // with the same quoted text get the same name.
                        nameOfComponent = "RichTextBoxML" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "RichtextBox" + numTextBox++;
                        numComponents--;
                    }
                    // Rich and multi-line text boxes both become a plain TextBox element with
                    // Multiline set to True.
                    returnXMLs = WriteTextBox(nameOfComponent,  defaultText, true, loc, size, tabIndex, designComment);
                    break;
                case "TextBoxML":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "TextBoxML" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "textBox" + numTextBox++;
                        numComponents--;
                    }
                    returnXMLs = WriteTextBox(nameOfComponent, defaultText, true, loc, size, tabIndex, designComment);
                    break;
                case "PicTextBox":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "MaskTextBoxML" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "maskTextBox" + numTextBox++;
                        numComponents--;
                    }
                    // PicTextBox becomes a TextBox element with Multiline False and the mask read
                    // above; an empty mask is written when the block had none.
                    returnXMLs = WriteMaskedBox(nameOfComponent, defaultText, false, loc, size, tabIndex, mask, designComment);
                    break;
                case "IntTextBox":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "numericUpDown" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        // Unnamed integer boxes take their number from numTextBox, the counter the
                        // text box kinds also use.
                        nameOfComponent = "numericUpDown" + numTextBox++;
                        numComponents--;
                    }
                    // Integer boxes become a NumericUpDown with increment 1 and float boxes the
                    // same with 0.1; the default text is not written for either.
                    returnXMLs = WriteNumericUpDown(nameOfComponent, 1, loc, size, tabIndex, designComment);
                    break;
                case "FloatTextBox":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "numericUpDown" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        // Unnamed float boxes take their number from numTimeDateBoxes, the counter
                        // date and time boxes also use.
                        nameOfComponent = "numericUpDown" + numTimeDateBoxes++;
                        numComponents--;
                    }
                    returnXMLs = WriteNumericUpDown(nameOfComponent, 0.1, loc, size, tabIndex, designComment);
                    break;
                case "DateTextBox":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "timeDateBox" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "timeDateBox" + numTimeDateBoxes++;
                        numComponents--;
                    }
                    // Date and time boxes use the same control type; the flag selects the date
                    // format or the time format.
                    returnXMLs = WriteDateTimeBox(nameOfComponent, false, loc, size, tabIndex, designComment);
                    break;
                case "TimeTextBox":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "timeDateBox" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "timeDateBox" + numTimeDateBoxes++;
                        numComponents--;
                    }
                    returnXMLs = WriteDateTimeBox(nameOfComponent, true, loc, size, tabIndex, designComment);
                    break;
                case "TextBox":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "TextBox" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "TextBox" + numTextBox++;
                        numComponents--;
                    }
                    returnXMLs = WriteTextBox(nameOfComponent, defaultText, false, loc, size, tabIndex, designComment);
                    break;
                case "Label":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "Label" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "label" + numLabels++;
                        numComponents--;
                    }
                    // Labels carry the default text, which is either the Tag value or the first
                    // quoted string.
                    returnXMLs = WriteLabel(nameOfComponent, defaultText, loc, size, tabIndex, designComment);
                    break;
                case "ListBoxML":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "ComboBox" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "comboBox" + numComboBox++;
                        numComponents--;
                    }
                    // ListBoxML is written as a ComboBox with style Simple; ComboEditBox gets
                    // DropDownList and ComboListBox gets DropDown.
                    returnXMLs = WriteComboBox(nameOfComponent, "Simple", loc, size, tabIndex, designComment);
                    break;
                case "ssCheck":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "CheckBox" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "checkBox" + numCheckBox++;
                        numComponents--;
                    }
                    // The check box text is the default text, escaped by WriteCheckBox.
                    returnXMLs = WriteCheckBox(nameOfComponent, loc, size, tabIndex, defaultText, designComment);
                    break;
                case "ssOption":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "RadioButton" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "RadioButton" + numRadioButtons++;
                        numComponents--;
                    }
                    returnXMLs = WriteRadioButton(nameOfComponent, loc, size, tabIndex, defaultText, designComment);
                    break;
                case "ComboEditBox":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "comboBox" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "comboBox" + numComboBox++;
                        numComponents--;
                    }
                    returnXMLs = WriteComboBox(nameOfComponent, "DropDownList", loc, size, tabIndex, designComment);
                    break;
                case "ComboListBox":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "comboBox" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "comboBox" + numComboBox++;
                        numComponents--;
                    }
                    returnXMLs = WriteComboBox(nameOfComponent, "DropDown", loc, size, tabIndex, designComment);
                    break;
                case "Button":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "label" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "label" + numLabels++;
                        numComponents--;
                    }
                    // Buttons become labels whose text is "Button" joined to the default text
                    // without a space, so "OK" gives "ButtonOK".
                    returnXMLs = WriteLabel(nameOfComponent, "Button" + defaultText, loc, size, tabIndex, designComment);
                    break;
                case "RDSpread":
                    if (!nameOfComponent.Contains("generic"))
                    {                        
                        nameOfComponent = "label" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "label" + numLabels++;
                        numComponents--;
                    }
                    // The spread kinds, MammoTool and Answer also become labels. Their design
                    // comment is prefixed with the former kind, and unnamed ones share the
                    // numLabels counter with labels and buttons.
                    returnXMLs = WriteLabel(nameOfComponent, defaultText, loc, size, tabIndex, "Formerly a RDSSpread component " + designComment);
                    break;
                case "InvSpread":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "label" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "label" + numLabels++;
                        numComponents--;
                    }
                    returnXMLs = WriteLabel(nameOfComponent, defaultText, loc, size, tabIndex, "Formerly an INVSpread component " + designComment);
                    break;
                case "Spread":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "label" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "label" + numLabels++;
                        numComponents--;
                    }
                    returnXMLs = WriteLabel(nameOfComponent, defaultText, loc, size, tabIndex, "Formerly a spread component " + designComment);
                    break;
                case "MammoTool":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "label" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "label" + numLabels++;
                        numComponents--;
                    }
                    // Here the prefix is followed by a space, so "OK" gives "MammoTool OK".
                    returnXMLs = WriteLabel(nameOfComponent, "MammoTool " + defaultText, loc, size, tabIndex, "Formerly a mammography tool component " + designComment);
                    break;
                case "Answer":
                    if (!nameOfComponent.Contains("generic"))
                    {
                        nameOfComponent = "label" + replaceSpacesPunctuation(nameOfComponent);
                        numComponents--;
                    }
                    else
                    {
                        nameOfComponent = "label" + numLabels++;
                        numComponents--;
                    }
                    returnXMLs = WriteLabel(nameOfComponent, "Answer" + defaultText, loc, size, tabIndex, "Formerly an Answer component " + designComment);
                    break;
                default:
                    
                    // The default case uses the provisional generic name or the quoted text as it
                    // is, without stripping, and keeps the numComponents increment. WriteLabel
                    // escapes the name for XML.
                    returnXMLs = WriteLabel(nameOfComponent, defaultText, loc, size, tabIndex, designComment);
                    break;

            }
            return returnXMLs;
        }

        /// <summary>
        /// Sort of a container for everything.
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="height"></param>
        /// <param name="width"></param>
        /// <param name="designComment"></param>
        /// <returns></returns>
        private static string WriteDataWindow(string caption, int height, int width, string designComment)
        {
            // Size is written width first as {2}, {1}, so height 345 and width 513 give "513,
            // 345". The trailing </Object> closes the element from WriteHeader, so this text must
            // be appended last.
            return String.Format("<Property name=\"AutoResize\">False</Property><Property name=\"Name\">{0}</Property><Property name=\"Size\">{2}, {1}</Property><Property name =\"DesignComment\">{3}</Property></Object>", caption, height, width, designComment);
        }
        private static string WriteHeader(string nameOfDW)
        {
            // The name attribute is the DataWindow name as given, without escaping. The element is
            // left open so the controls and form properties appended after it become its content.
            return String.Format("<Object type=\"Velneto.RISr2.DataWindow.DataWindowBase.DataWindow, DataWindowBase, Version=1.0, Culture=neutral, PublicKeyToken=null\" name=\"{0}\" children=\"Controls\">", nameOfDW);
        }
        private static string WriteFooter(string nameOfDW)
        {
            return String.Format("</Object>");
        }

        private static string replaceSpacesPunctuation(string victim)
        {
            // Removes every character outside ASCII letters and digits, so "Last Name:" gives
            // "LastName". Text without any such character gives an empty string, which leaves the
            // caller's name as the bare prefix.
            Regex weirdStuff = new Regex("[^a-zA-Z0-9]");
            return weirdStuff.Replace(victim, "");
        }

        private static string removeComments(string victim)
        {
            String victom = victim;

            // The value is split on apostrophes. When the text before the first apostrophe
            // contains no double quote, that text is the result, so " 5175 'tall" gives " 5175 ".
            String[] listOfSubstringsSplitByTicks = victom.Split('\'');
            if (!listOfSubstringsSplitByTicks[0].Contains("\""))
            {
                return listOfSubstringsSplitByTicks[0];
            }
            else
            {
                // we've got part of a quote here.
                // find the quote bits that are weird.

                Regex rgx = new Regex("\".*\".*'");

                // Otherwise the apostrophe may lie inside a quoted string. The greedy pattern
                // matches from the first double quote up to the last apostrophe, and every
                // apostrophe in the match is then removed, so " "O'Brien" 'x" gives ""OBrien" "
                // with a trailing space. Text before the first quote is dropped, and when there is
                // no match the result is empty.
                Match m = rgx.Match(victom);

                return m.Value.Replace("'", "");
            }
        }

        /// <summary>
        /// write a NumericUpDown.
        /// </summary>
        /// <param name="nameOfUpDown"></param>
        /// <param name="increment"></param>
        /// <param name="loc"></param>
        /// <param name="size"></param>
        /// <param name="tabIndex"></param>
        /// <param name="designComment"></param>
        /// <returns></returns>
        private static string WriteNumericUpDown(string nameOfUpDown, double increment, Point loc, Point size, string tabIndex, string designComment)
        {
            // The increment is joined into the format string using the current culture's number
            // format, so 0.1 appears as "0,1" where the decimal separator is a comma. Location and
            // Size are written as "x,y" without a space.
            return String.Format("<Object type=\"System.Windows.Forms.NumericUpDown, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"Name\">{0}</Property><Property name=\"Increment\">" + increment.ToString() + "</Property><Property name=\"BackColor\">Transparent</Property><Property name=\"Font\">Tahoma, 8.75pt</Property><Property name=\"Location\">{1},{2}</Property><Property name=\"Size\">{3},{4}</Property><Property name=\"TabIndex\">{5}</Property><Property name =\"DesignComment\">{6}</Property></Object>", nameOfUpDown, loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), designComment);
        }

        /// <summary>
        /// write a TimeDateBox.
        /// </summary>
        /// <param name="nameOfBox"></param>
        /// <param name="timeFormatted"></param>
        /// <param name="loc"></param>
        /// <param name="size"></param>
        /// <param name="tabIndex"></param>
        /// <returns></returns>
        private static string WriteDateTimeBox(string nameOfBox, bool timeFormatted, Point loc, Point size, string tabIndex, string designComment)
        {
            // Both branches write the same DateTimeSlicker type. The doubled braces make
            // String.Format emit a literal {DATE} or {TIME}.
            if (!timeFormatted)
            {
                return String.Format("<Object type=\"Velneto.RISr2.r2Common.Controls.DateTimeSlicker, r2Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null\" name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"CustomFormat\">M/d/yyyy</Property><Property name=\"DateFormat\">{{DATE}}</Property><Property name=\"Location\">{1},{2}</Property><Property name=\"Size\">{3},{4}</Property><Property name=\"TabIndex\">{5}</Property><Property name =\"DesignComment\">{6}</Property></Object>", nameOfBox, loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), designComment);
            }
            else
            {
                return String.Format("<Object type=\"Velneto.RISr2.r2Common.Controls.DateTimeSlicker, r2Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null\"  name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"DateFormat\">{{TIME}}</Property><Property name=\"CustomFormat\">h:mm tt</Property><Property name=\"Location\">{1},{2}</Property><Property name=\"Size\">{3},{4}</Property><Property name=\"TabIndex\">{5}</Property><Property name =\"DesignComment\">{6}</Property></Object>", nameOfBox, loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), designComment);
            }
        }
        
        /// <summary>
        /// write a Panel.
        /// </summary>
        /// <param name="nameOfPanel"></param>
        /// <param name="defaultText"></param>
        /// <param name="loc"></param>
        /// <param name="size"></param>
        /// <param name="tabIndex"></param>
        /// <param name="designComment"></param>
        /// <returns></returns>
        private static string WritePanel(string nameOfPanel, string defaultText, Point loc, Point size, string tabIndex, string designComment)
        {
            // Only the text goes through SecurityElement.Escape, which replaces <, >, &, the
            // double quote and the apostrophe with XML entities.
            return String.Format("<Object type=\"System.Windows.Forms.Panel, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"Text\">{1}</Property><Property name=\"Location\">{2},{3}</Property><Property name=\"Size\">{4},{5}</Property><Property name=\"TabIndex\">{6}</Property><Property name =\"DesignComment\">{7}</Property></Object>", nameOfPanel, System.Security.SecurityElement.Escape(defaultText), loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), designComment);
        }

        private static string WriteMaskedBox(string nameOfTextBox, string defaultText, bool multiLine, Point loc, Point size, string tabIndex, string mask, string designComment)
        {
            // This writes the standard TextBox type with an extra Mask property holding the mask
            // text as given; only the default text is escaped.
            return String.Format("<Object type=\"System.Windows.Forms.TextBox, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"Text\">{1}</Property><Property name=\"Multiline\">{2}</Property><Property name=\"Location\">{3},{4}</Property><Property name=\"Size\">{5},{6}</Property><Property name=\"TabIndex\">{7}</Property><Property name=\"Mask\">{8}</Property><Property name =\"DesignComment\">{9}</Property></Object>", nameOfTextBox, System.Security.SecurityElement.Escape(defaultText), multiLine.ToString(), loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), mask, designComment);
        }
        private static string WriteTextBox(string nameOfTextBox, string defaultText, bool multiLine, Point loc, Point size, string tabIndex, string designComment)
        {
            // The multiLine flag is written through bool.ToString, which gives "True" or "False".
            return String.Format("<Object type=\"System.Windows.Forms.TextBox, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"Text\">{1}</Property><Property name=\"Multiline\">{2}</Property><Property name=\"Location\">{3},{4}</Property><Property name=\"Size\">{5},{6}</Property><Property name=\"TabIndex\">{7}</Property><Property name =\"DesignComment\">{8}</Property></Object>", nameOfTextBox, System.Security.SecurityElement.Escape(defaultText), multiLine.ToString(), loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), designComment);
        }
        private static string WriteLabel(string nameOfLabel, string defaultText, Point loc, Point size, string tabIndex, string designComment)
        {
            // This is the only writer that escapes the name and the design comment as well as the
            // text, so characters such as < or & in a quoted name or tag become entities.
            return String.Format("<Object type=\"System.Windows.Forms.Label, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"Text\">{1}</Property><Property name=\"Location\">{2},{3}</Property><Property name=\"Size\">{4},{5}</Property><Property name=\"TabIndex\">{6}</Property><Property name =\"DesignComment\">{7}</Property></Object>", System.Security.SecurityElement.Escape(nameOfLabel), System.Security.SecurityElement.Escape(defaultText), loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), System.Security.SecurityElement.Escape(designComment));
        }
        private static string WriteListBox(string nameOfListBox, Point loc, Point size, string tabIndex, string designComment)
        {
            // A ListBox element carries only position, size, tab index and design comment, with no
            // text.
            return String.Format("<Object type=\"System.Windows.Forms.ListBox, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"Location\">{1},{2}</Property><Property name=\"Size\">{3},{4}</Property><Property name=\"TabIndex\">{5}</Property><Property name =\"DesignComment\">{6}</Property></Object>", nameOfListBox, loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), designComment);
        }
        private static string WriteComboBox(string nameOfComboBox, string DropDownMenu, Point loc, Point size, string tabIndex, string designComment)
        {
            // DropDownMenu is written as the DropDownStyle value, one of the style names chosen in
            // setUpAbstractedComponent.
            return String.Format("<Object type=\"System.Windows.Forms.ComboBox, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"Name\">{0}</Property><Property name=\"Font\">Tahoma, 8.75pt</Property><Property name=\"DropDownStyle\">{1}</Property><Property name=\"Location\">{2},{3}</Property><Property name=\"Size\">{4},{5}</Property><Property name=\"TabIndex\">{6}</Property><Property name =\"DesignComment\">{7}</Property></Object>", nameOfComboBox, DropDownMenu, loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), designComment);
        }
        private static string WriteCheckBox(string nameOfCheckBox, Point loc, Point size, string tabIndex, string text, string designComment)
        {
            // The check box writes its name both as the attribute and as a Name property, and its
            // text is escaped.
            return String.Format("<Object type=\"System.Windows.Forms.CheckBox, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"Name\">{0}</Property><Property name=\"Location\">{1},{2}</Property><Property name=\"BackColor\">Transparent</Property><Property name=\"Size\">{3},{4}</Property><Property name=\"TabIndex\">{5}</Property><Property name=\"Text\">{6}</Property><Property name =\"DesignComment\">{7}</Property></Object>", nameOfCheckBox, loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), System.Security.SecurityElement.Escape(text), designComment);
        }
        private static string WriteRadioButton(string nameOfRadioButton, Point loc, Point size, string tabIndex, string text, string designComment)
        {
            // The radio button writes its name only as the attribute, with no Name property; its
            // text is escaped.
            return String.Format("<Object type=\"System.Windows.Forms.RadioButton, System.Windows.Forms, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" name=\"{0}\" children=\"Controls\"><Property name=\"AutoResize\">False</Property><Property name=\"Location\">{1},{2}</Property><Property name=\"BackColor\">Transparent</Property><Property name=\"Size\">{3},{4}</Property><Property name=\"TabIndex\">{5}</Property><Property name=\"Text\">{6}</Property><Property name =\"DesignComment\">{7}</Property></Object>", nameOfRadioButton, loc.X, loc.Y, size.X, size.Y, tabIndex.ToString(), System.Security.SecurityElement.Escape(text), designComment);
        }
    }
}
