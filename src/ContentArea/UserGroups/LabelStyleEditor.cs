/*
 * Edits the text colour style for plain labels and converts it to and from a small XML fragment.
 * At run time only, the Load handler creates one ForeColor colour picker, stores it in the picker
 * dictionary and shows it next to a "Text Color:" caption. GetStyleXML and SetStyleXML work only
 * through that dictionary. So a style can be applied only after Load; earlier, the ForeColor
 * lookup throws and the failure is just logged. Colours are kept as "R,G,B" text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Velneto.RISr2.Lib.LogWriter;
using SystemException = System.Exception;
using Velneto.RISr2.r2Common.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
    public partial class LabelStyleEditor : UserControl, IControlStyleEditor
    {
        public static readonly log4net.ILog gsLogger = LogManager.GetCachedLogger("r2ui.GroupStyles.Labels");
        /// <summary>
        /// Holds the pickers by property. Only properties present here are written or applied, and
        /// it is empty until Load fills it.
        /// </summary>
        Dictionary<PropertyName, ColorPicker> mDicColorPicker;

        public LabelStyleEditor()
        {
            this.InitializeComponent();

            mDicColorPicker = new Dictionary<PropertyName, ColorPicker>();
        }

        public string GetControlTypeName()
        {
            return "Label";
        }

        /// <summary>
        /// Emits a child element for each PropertyName with a registered picker, in enum order,
        /// wrapped in a Label element. With the default picker the output is
        /// &lt;Label&gt;&lt;ForeColor&gt;0,0,0&lt;/ForeColor&gt;&lt;/Label&gt;. Without pickers it
        /// is just &lt;Label&gt;&lt;/Label&gt;.
        /// </summary>
        public string GetStyleXML()
        {
            StringBuilder sbXML = new StringBuilder();
            sbXML.AppendFormat("<{0}>", this.GetControlTypeName());

            foreach (PropertyName ePropName in Enum.GetValues(typeof(PropertyName)))
            {
                if (mDicColorPicker.ContainsKey(ePropName) == true)
                {
                    string sPropertyName = Enum.GetName(typeof(PropertyName), ePropName);
                    string sPropertyValue = this.GetRGBFromColor(mDicColorPicker[ePropName].GetColor);

                    sbXML.AppendFormat("<{0}>{1}</{0}>", sPropertyName, sPropertyValue);
                }
            }

            sbXML.AppendFormat("</{0}>", this.GetControlTypeName());

            return sbXML.ToString();
        }

        /// <summary>
        /// Expects the Label element as a child of the document element, for example
        /// &lt;Styles&gt;&lt;Label&gt;&lt;ForeColor&gt;0,128,255&lt;/ForeColor&gt;&lt;/Label&gt;&lt;/Styles&gt;.
        /// If no such child exists nothing changes, and unknown child elements are skipped. Errors
        /// are logged, not rethrown, leaving the current colour in place.
        /// </summary>
        public void SetStyleXML(string sXmlString)
        {
            try
            {
                XmlDocument xDoc = new XmlDocument();
                // Clearing the resolver stops LoadXml from fetching any external entities or DTDs
                // the text refers to.
                xDoc.XmlResolver = null;
                xDoc.LoadXml(sXmlString);
                XmlElement root = xDoc.DocumentElement;

                // Searched relative to the document element, so a root that is itself Label is not
                // found.
                XmlNode label = root.SelectSingleNode(string.Format("./{0}", this.GetControlTypeName()));

                if (label != null)
                {
                    XmlNodeList nlItems = label.SelectNodes("./*");

                    foreach (XmlNode nd in nlItems)
                    {
                        switch (nd.Name)
                        {
                            case "ForeColor":
                                this.mDicColorPicker[PropertyName.ForeColor].SetColor = this.GetColorFromRGB(nd.InnerText);
                                break;
                        }
                    }
                }

            }
            catch (XmlException)
            {
                if (gsLogger.IsErrorEnabled == true)
                    gsLogger.Error("Could not parse the XML saved in the CONTROL_STYLE column, default style will be used.");
            }
            catch (SystemException ex)
            {
                // SystemException is the alias for System.Exception declared in the usings, so
                // this catches everything else. That includes the missing ForeColor picker before
                // Load and bad colour text from GetColorFromRGB.
                if (gsLogger.IsErrorEnabled == true)
                    gsLogger.ErrorFormat("The following exception was thrown trying to apply the Label style for this group: {0}{1}{2}Default style will be used..", Environment.NewLine, ex.Message, Environment.NewLine);
            }
        }

        private void LabelStyleEditor_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, so the dictionary and table stay empty there.
            if (DesignTime.Check == false)
            {
                ColorPicker sampleColor = new ColorPicker(Color.Black, PropertyName.ForeColor);
                mDicColorPicker.Add(PropertyName.ForeColor, sampleColor);

                // Added before the picker so the two-column table places the caption left and the
                // picker right.
                this.tblLayLabelsPropertyList.Controls.Add(
                            new Label { Text = "Text Color:", Anchor = AnchorStyles.Left, AutoSize = true });
                this.tblLayLabelsPropertyList.Controls.Add(sampleColor);

                if (gsLogger.IsDebugEnabled == true)
                    gsLogger.Debug("Loaded the default style with the labels editor.");
            }
        }

        /// <summary>
        /// Splits "R,G,B" on commas; for example "0,128,255" yields the opaque colour (0,128,255).
        /// Missing parts throw IndexOutOfRangeException, non-numbers throw FormatException, and
        /// values outside 0–255 make Color.FromArgb throw ArgumentException. Extra parts are
        /// ignored.
        /// </summary>
        private Color GetColorFromRGB(string sRGB)
        {
            int red = Convert.ToInt32(sRGB.Split(new char[] { ',' })[0]);
            int green = Convert.ToInt32(sRGB.Split(new char[] { ',' })[1]);
            int blue = Convert.ToInt32(sRGB.Split(new char[] { ',' })[2]);

            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Produces the text GetColorFromRGB reads. The alpha channel is not written, so it is lost
        /// on a round trip.
        /// </summary>
        private string GetRGBFromColor(System.Drawing.Color color)
        {
            return string.Format("{0},{1},{2}", color.R, color.G, color.B);
        }
    }
}
