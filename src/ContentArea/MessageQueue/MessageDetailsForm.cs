/*
 * Base for read-only message detail dialogs. Subclasses call AddField and AddPage to build caption
 * and value rows in a two-column table at the top, plus monospaced text tabs that fill the rest,
 * and then fill the boxes those calls return. HtmlToText turns an XML-parsable page into indented
 * plain text by walking its body recursively through AppendText. If the text does not parse as
 * XML, it falls back to stripping tags and decoding entities.
 */
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    /// <summary>
    /// Read-only details of a queued message: named fields above, texts on tabs below. The text of
    /// an HTML page (as XMLHelper makes them) is shown with one line per element, indented by depth.
    /// </summary>
    public abstract class MessageDetailsForm : Form
    {
        /// <summary>
        /// Column 0 sizes to the captions and column 1 takes the remaining width. With two columns,
        /// each AddField call fills one row.
        /// </summary>
        private readonly TableLayoutPanel mFields;
        private readonly TabControl mPages;

        protected MessageDetailsForm(string title)
        {
            mFields = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(6) };
            mFields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            mFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            mPages = new TabControl { Dock = DockStyle.Fill };
            Button btnClose = new Button { Text = GUIIntercept.ApplyTranslation("Close"), DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(4) };
            buttons.Controls.Add(btnClose);
            // The Fill tab control is added first so that it docks last and takes only the space
            // left by the top field table and the bottom button strip.
            Controls.Add(mPages);
            Controls.Add(mFields);
            Controls.Add(buttons);
            // With CancelButton set, Escape closes the dialog the same way as clicking Close,
            // whose DialogResult is Cancel.
            CancelButton = btnClose;
            ClientSize = new Size(720, 560);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = GUIIntercept.ApplyTranslation(title);
        }

        /// <summary>Adds a named read-only field and returns its box.</summary>
        protected TextBox AddField(string caption)
        {
            TextBox box = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
            mFields.Controls.Add(new Label { Text = GUIIntercept.ApplyTranslation(caption) + ":", AutoSize = true, Anchor = AnchorStyles.Left });
            mFields.Controls.Add(box);
            return box;
        }

        /// <summary>Adds a tab holding a read-only text and returns its box.</summary>
        protected TextBox AddPage(string caption)
        {
            TextBox box = new TextBox
            {
                ReadOnly = true, Multiline = true, WordWrap = false, ScrollBars = ScrollBars.Both,
                Font = new Font(FontFamily.GenericMonospace, 9F), Dock = DockStyle.Fill
            };
            TabPage page = new TabPage(GUIIntercept.ApplyTranslation(caption));
            page.Controls.Add(box);
            mPages.TabPages.Add(page);
            return box;
        }

        /// <summary>The text of an HTML page, one line per div, indented by its depth.</summary>
        protected static string HtmlToText(string html)
        {
            try
            {
                StringBuilder text = new StringBuilder();
                bool newLine = false;
                // Depth starts at -1 so that divs directly under body get depth 0 and no indent.
                // When the root has no body child, AppendText receives null and the result is
                // empty text.
                AppendText(text, XDocument.Parse(html, LoadOptions.PreserveWhitespace).Root.Element("body"), -1, ref newLine);
                // AppendText writes bare '\n' breaks, which are turned into the platform line
                // ending here.
                return text.ToString().Replace("\n", System.Environment.NewLine);
            }
            catch (System.Xml.XmlException)
            {
                // Fallback for text that is not well-formed: every "<...>" run is removed and
                // entities are decoded, so "<b>a &amp; b</b>" becomes "a & b".
                return WebUtility.HtmlDecode(Regex.Replace(html ?? string.Empty, "<[^>]*>", string.Empty));
            }
        }

        private static void AppendText(StringBuilder text, XElement element, int depth, ref bool newLine)
        {
            // A null element yields no nodes, so nothing is appended.
            foreach (XNode node in element == null ? new XNode[0] : element.Nodes())
            {
                XElement child = node as XElement;
                if (child == null)
                {
                    // newLine is set when a div has just closed, so the text that follows starts
                    // on a fresh line, indented to the current depth.
                    if (newLine)
                    {
                        text.Append('\n').Append(' ', 2 * depth);
                        newLine = false;
                    }
                    text.Append(((XText)node).Value);
                }
                else if (child.Name.LocalName == "div")
                {
                    // Every div starts on a new line unless nothing has been written yet, indented
                    // two spaces per level. For example, "<div>A<div>B</div>C</div>" in body gives
                    // "A", then "  B", then "C".
                    if (text.Length > 0)
                    {
                        text.Append('\n');
                    }
                    text.Append(' ', 2 * (depth + 1));
                    // Cleared so that the div's own first text follows the indent directly instead
                    // of opening another line.
                    newLine = false;
                    AppendText(text, child, depth + 1, ref newLine);
                    // Set after the child returns, so text after the closing div goes on a new
                    // line.
                    newLine = true;
                }
                else
                {
                    // Elements other than div add no breaks; their text continues the current line
                    // at the same depth.
                    AppendText(text, child, depth, ref newLine);
                }
            }
        }
    }
}
