/*
 * Edits one text color and turns it to and from an XML fragment under a ToolStrip element. When
 * the control loads, it builds one ColorPicker for PropertyName.ForeColor starting at black and
 * stores it in a dictionary. GetStyleXML reads the picker's current color, and SetStyleXML sets it
 * through SetColor. Nothing in this class subscribes to the picker's ColorSelected event, so a
 * chosen color changes only the picker's button until GetStyleXML reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Text;

using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.Lib.LogWriter;


namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
    public class ToolStrpLabelStyleEditor : UserControl, IControlStyleEditor
    {
        /// <summary>
        /// This is the logger for this class.
        /// </summary>
        public static readonly log4net.ILog gsLogger =
            LogManager.GetCachedLogger("r2ui.GroupStyles.Labels");

        /// <summary>
        /// Holds the single ForeColor picker once Load has run; before that it is empty, so
        /// GetStyleXML writes an empty ToolStrip element and SetStyleXML's lookup throws.
        /// </summary>
        private Dictionary<PropertyName, ColorPicker> mDicColorPicker;
        
        public ToolStrpLabelStyleEditor()
        {
            InitializeComponent();
            mDicColorPicker = new Dictionary<PropertyName, ColorPicker>();
        }

        /// <summary>
        /// Element name used both when writing the XML and when finding this editor's section in
        /// SetStyleXML.
        /// </summary>
        public string GetControlTypeName()
        {
            return "ToolStrip";
        }

        /// <summary>
        /// Builds an xml string from the current settings in the Preview Area
        /// of the LabelStyleEditor control
        /// </summary>
        /// <returns>The XML string.</returns>
        public string GetStyleXML()
        {
            StringBuilder sbclrToXML = new StringBuilder();

            sbclrToXML.AppendFormat("<{0}>", GetControlTypeName());

            // Only ForeColor is in the dictionary, so the output is
            // <ToolStrip><ForeColor>R,G,B</ForeColor></ToolStrip>, for example with 0,0,0 for the
            // starting black.
            foreach (PropertyName clrProp in Enum.GetValues(typeof(PropertyName)))
            {
                if (mDicColorPicker.ContainsKey(clrProp))
                {
                    string propertyName = Enum.GetName(typeof(PropertyName), clrProp);
                    string propValue = GetRGBFromColor(mDicColorPicker[clrProp].GetColor);
                    sbclrToXML.AppendFormat("<{0}>{1}</{0}>", propertyName, propValue);
                }
            }
            sbclrToXML.AppendFormat("</{0}>", GetControlTypeName());
            return sbclrToXML.ToString();
        }//GetStyleXML

        public void SetStyleXML(string sXmlString)
        {
            try
            {
                XmlDocument datawindow = new XmlDocument();
                datawindow.LoadXml(sXmlString);

                System.Xml.XmlElement root = datawindow.DocumentElement;
                // Looks for ToolStrip as a direct child of the document root, so the element must
                // be wrapped in an outer element, just as DataGridEditorWithPreview requires for
                // its own section.
                XmlNode node = root.SelectSingleNode(String.Format("./{0}", GetControlTypeName()));
                if (node != null)
                {
                    XmlNodeList attributelist = node.SelectNodes("./*");
                    foreach (XmlNode xn in attributelist)
                    {
                        // Only ForeColor is read; other child elements are ignored.
                        switch (xn.Name)
                        {
                            case "ForeColor":
                                // The indexer throws KeyNotFoundException before Load has added
                                // the picker, and the general catch below logs it.
                                mDicColorPicker[PropertyName.ForeColor].SetColor = GetColorFromRGB(xn.InnerText);
                                break;
                        }
                    }
                }
            }
            catch (XmlException)
            {
                // Malformed XML leaves the picker's color as it was.
                if (gsLogger.IsErrorEnabled) gsLogger.Error("Could not parse the XML saved in the CONTROL_STYLE column, default style will be used.");
            }
            catch (Exception exception)
            {
                if (gsLogger.IsErrorEnabled) gsLogger.ErrorFormat( "The following exception was thrown trying to apply the tool strip style for this group: {0}{1}{2}Default style will be used..", Environment.NewLine, exception.Message, Environment.NewLine);
            }
        }

        private void LabelStyleEditor_Load(object sender, EventArgs e)
        {
            if (!DesignTime.Check)
            {
                // The picker starts at black rather than at a color read from another control, and
                // no ColorSelected handler is attached to it.
                ColorPicker ctrlColorPicker = new ColorPicker(Color.Black, PropertyName.ForeColor);
                mDicColorPicker.Add(PropertyName.ForeColor, ctrlColorPicker);
                tblLayLabelsPropertyList.Controls.Add(new Label() { Text = "Text Color:", Anchor = AnchorStyles.Left, AutoSize = true });
                // With two columns, the label and the picker share the single row.
                tblLayLabelsPropertyList.Controls.Add(ctrlColorPicker);

                if (gsLogger.IsDebugEnabled) gsLogger.Debug("Loaded the default style with the tool strip editor.");
            }
        }

        /// <summary>
        /// Creates a Color object from a string of three color values separated by a comma.
        /// </summary>
        /// <param name="sRGB">The string to be converted into a Color object.</param>
        /// <returns>The color produced from the color string.</returns>
        private Color GetColorFromRGB(string sRGB)
        {
            // Parses as the grid editor does: "0,128,255" gives r=0, g=128, b=255, and an
            // out-of-range or missing part throws, which SetStyleXML catches.
            int r = System.Convert.ToInt32(sRGB.Split(',')[0]);
            int g = System.Convert.ToInt32(sRGB.Split(',')[1]);
            int b = System.Convert.ToInt32(sRGB.Split(',')[2]);

            Color c = Color.FromArgb(r, g, b);
            return c;
        }

        /// <summary>
        /// Creates a string value from a Color object.
        /// </summary>
        /// <param name="color">The Color object from which the string will be created.</param>
        /// <returns>The string value of the three separate colors in the Color.</returns>
        private string GetRGBFromColor(Color color)
        {
            // Alpha is dropped, so only opaque colors survive a round trip through SetStyleXML.
            return String.Format("{0},{1},{2}", color.R, color.G, color.B);
        }

        #region ComponentDesignerCode

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal also disposes child controls, including the picker and label added in
            // Load.
            base.Dispose(disposing);
        }

        private GroupBox gbxLabelStyleEditor;
        private TableLayoutPanel tblLayLabelsPropertyList;
        private IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxLabelStyleEditor = new System.Windows.Forms.GroupBox();
            this.tblLayLabelsPropertyList = new System.Windows.Forms.TableLayoutPanel();
            this.gbxLabelStyleEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxLabelStyleEditor
            // 
            this.gbxLabelStyleEditor.Controls.Add(this.tblLayLabelsPropertyList);
            this.gbxLabelStyleEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxLabelStyleEditor.Location = new System.Drawing.Point(0, 0);
            this.gbxLabelStyleEditor.Name = "gbxLabelStyleEditor";
            this.gbxLabelStyleEditor.Size = new System.Drawing.Size(484, 51);
            this.gbxLabelStyleEditor.TabIndex = 6;
            this.gbxLabelStyleEditor.TabStop = false;
            this.gbxLabelStyleEditor.Text = "Tool Strip";
            // 
            // tblLayLabelsPropertyList
            // 
            this.tblLayLabelsPropertyList.ColumnCount = 2;
            this.tblLayLabelsPropertyList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 89.33054F));
            this.tblLayLabelsPropertyList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.66946F));
            this.tblLayLabelsPropertyList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayLabelsPropertyList.Location = new System.Drawing.Point(3, 16);
            this.tblLayLabelsPropertyList.Name = "tblLayLabelsPropertyList";
            this.tblLayLabelsPropertyList.RowCount = 1;
            this.tblLayLabelsPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayLabelsPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayLabelsPropertyList.Size = new System.Drawing.Size(478, 32);
            this.tblLayLabelsPropertyList.TabIndex = 1;
            // 
            // ToolStrpLabelStyleEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxLabelStyleEditor);
            this.Name = "ToolStrpLabelStyleEditor";
            this.Size = new System.Drawing.Size(484, 51);
            this.Load += new System.EventHandler(this.LabelStyleEditor_Load);
            this.gbxLabelStyleEditor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
