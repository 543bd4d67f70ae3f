/*
 * Lets a user pick seven grid colors, shows them on a read-only sample grid, and turns them to and
 * from a small XML fragment. When the control loads, it binds a six-row sample table, then builds
 * one ColorPicker per color, seeded from the preview's current colors and stored in a dictionary
 * keyed by PropertyName. Each picker's ColorSelected event runs Clpkr_ColorSelected, which copies
 * the new color onto the grid or its table style. SetStyleXML sets pickers through SetColor so
 * that the same event updates the preview, and GetStyleXML reads the pickers back; both act on the
 * pickers Load creates, so before Load they find none.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Text;

using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Grid;
using Velneto.RISr2.Lib.LogWriter;
using Velneto.RISr2.r2Common.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserGroups
{
    public class DataGridEditorWithPreview : UserControl, IControlStyleEditor
    {
        private IContainer components = null;
        /// <summary>
        /// Maps each edited PropertyName to its picker; it is filled only in the Load handler,
        /// which uses Dictionary.Add, and that throws on a duplicate key.
        /// </summary>
        private Dictionary<PropertyName, ColorPicker> mDicColorPicker;

        /// <summary>
        /// This is the logger for this class.
        /// </summary>
        public static readonly log4net.ILog gsLogger =
            LogManager.GetCachedLogger("r2ui.GroupStyles.DataGrid");

        public DataGridEditorWithPreview()
        {
            InitializeComponent();
            mDicColorPicker = new Dictionary<PropertyName, ColorPicker>();
        }

        private void DataGridEditorWithPreview_Load(object sender, EventArgs e)
        {
            // Everything below runs only when DesignTime.Check is false, so in the designer the
            // property list stays empty and no sample rows are bound.
            if (!DesignTime.Check)
            {
                // Binds the sample rows so that the row colors set below have visible rows to
                // apply to.
                dgPreviewGrid.DataSource = GeneratePreviewTable();

                // Seeding the picker from the preview's own color makes the button start out
                // matching what the grid shows; the constructor does not raise ColorSelected, so
                // nothing changes yet.
                ColorPicker ctrlColorPicker = new ColorPicker(dgPreviewGrid.BackgroundColor, PropertyName.BackgroundColor);
                ctrlColorPicker.ColorSelected += new EventHandler<ColorPickerEventArgs>(Clpkr_ColorSelected);
                mDicColorPicker.Add(PropertyName.BackgroundColor, ctrlColorPicker);
                // The property table has two columns, so each label-then-picker pair fills one row
                // with the label on the left; the seven pairs match the seven rows set in
                // InitializeComponent.
                tblLayDataGridPropertyList.Controls.Add(new Label() { Text = "Grid Back Color:", Anchor = AnchorStyles.Left, AutoSize = true });
                tblLayDataGridPropertyList.Controls.Add(ctrlColorPicker);

                // The remaining pickers follow the same pattern, but they read their starting
                // color from the table style rather than from the grid itself.
                ColorPicker ctrlColorPickerGridLine = new ColorPicker(dgtsPreviewTableStyle.GridLineColor, PropertyName.GridLineColor);
                ctrlColorPickerGridLine.ColorSelected += new EventHandler<ColorPickerEventArgs>(Clpkr_ColorSelected);
                mDicColorPicker.Add(PropertyName.GridLineColor, ctrlColorPickerGridLine);
                tblLayDataGridPropertyList.Controls.Add(new Label() { Text = "Grid Line Color:", Anchor = AnchorStyles.Left, AutoSize = true });
                tblLayDataGridPropertyList.Controls.Add(ctrlColorPickerGridLine);


                ColorPicker ctrlColorPickerAltBkColor = new ColorPicker(dgtsPreviewTableStyle.AlternatingBackColor, PropertyName.AlternatingBackColor);
                ctrlColorPickerAltBkColor.ColorSelected += new EventHandler<ColorPickerEventArgs>(Clpkr_ColorSelected);
                mDicColorPicker.Add(PropertyName.AlternatingBackColor, ctrlColorPickerAltBkColor);
                tblLayDataGridPropertyList.Controls.Add(new Label() { Text = "Row Alternating Back Color:", Anchor = AnchorStyles.Left, AutoSize = true });
                tblLayDataGridPropertyList.Controls.Add(ctrlColorPickerAltBkColor);

                ColorPicker ctrlColorPickerBkColor = new ColorPicker(dgtsPreviewTableStyle.BackColor, PropertyName.BackColor);
                ctrlColorPickerBkColor.ColorSelected += new EventHandler<ColorPickerEventArgs>(Clpkr_ColorSelected);
                mDicColorPicker.Add(PropertyName.BackColor, ctrlColorPickerBkColor);
                tblLayDataGridPropertyList.Controls.Add(new Label() { Text = "Row Back Color:", Anchor = AnchorStyles.Left, AutoSize = true });
                tblLayDataGridPropertyList.Controls.Add(ctrlColorPickerBkColor);

                ColorPicker ctrlColorPickerForeColor = new ColorPicker(dgtsPreviewTableStyle.ForeColor, PropertyName.ForeColor);
                ctrlColorPickerForeColor.ColorSelected += new EventHandler<ColorPickerEventArgs>(Clpkr_ColorSelected);
                mDicColorPicker.Add(PropertyName.ForeColor, ctrlColorPickerForeColor);
                tblLayDataGridPropertyList.Controls.Add(new Label() { Text = "Row Fore Color:", Anchor = AnchorStyles.Left, AutoSize = true });
                tblLayDataGridPropertyList.Controls.Add(ctrlColorPickerForeColor);

                ColorPicker ctrlColorPickerSelBkColor = new ColorPicker(dgtsPreviewTableStyle.SelectionBackColor, PropertyName.SelectionBackColor);
                ctrlColorPickerSelBkColor.ColorSelected += new EventHandler<ColorPickerEventArgs>(Clpkr_ColorSelected);
                mDicColorPicker.Add(PropertyName.SelectionBackColor, ctrlColorPickerSelBkColor);
                tblLayDataGridPropertyList.Controls.Add(new Label() { Text = "Selected Row Back Color:", Anchor = AnchorStyles.Left, AutoSize = true });
                tblLayDataGridPropertyList.Controls.Add(ctrlColorPickerSelBkColor);

                ColorPicker ctrlColorPickerSelForeColor = new ColorPicker(dgtsPreviewTableStyle.SelectionForeColor, PropertyName.SelectionForeColor);
                ctrlColorPickerSelForeColor.ColorSelected += new EventHandler<ColorPickerEventArgs>(Clpkr_ColorSelected);
                mDicColorPicker.Add(PropertyName.SelectionForeColor, ctrlColorPickerSelForeColor);
                tblLayDataGridPropertyList.Controls.Add(new Label() { Text = "Selected Row Fore Color:", Anchor = AnchorStyles.Left, AutoSize = true });
                tblLayDataGridPropertyList.Controls.Add(ctrlColorPickerSelForeColor);

                if (gsLogger.IsDebugEnabled) gsLogger.Debug("Loaded the default style with the editor.");
            }
        }

        /// <summary>
        /// This table is what the sample database generates and used for a quick preview in the style editor
        /// </summary>
        private DataTable GeneratePreviewTable()
        {
            // Two text columns and six rows: three rows hold sample text and three hold only
            // spaces, so the preview shows both filled rows and rows with no visible text under
            // the chosen colors.
            DataTable tblPreview = new DataTable();
            tblPreview.Columns.Add("Col1");
            tblPreview.Columns.Add("Col2");
            DataRow row;

            row = tblPreview.NewRow();
            row[0] = "Lorem Ipsum";
            row[1] = "Lorem Ipsum";
            tblPreview.Rows.Add(row);

            DataRow row1;
            row1 = tblPreview.NewRow();
            row1[0] = "Lorem Ipsum";
            row1[1] = "Lorem Ipsum";
            tblPreview.Rows.Add(row1);

            DataRow row2;
            row2 = tblPreview.NewRow();
            row2[0] = "Lorem Ipsum";
            row2[1] = "Lorem Ipsum";
            tblPreview.Rows.Add(row2);

            DataRow row3;
            row3 = tblPreview.NewRow();
            row3[0] = "    ";
            row3[1] = "    ";
            tblPreview.Rows.Add(row3);

            DataRow row4;
            row4 = tblPreview.NewRow();
            row4[0] = "    ";
            row4[1] = "    ";
            tblPreview.Rows.Add(row4);
            
            DataRow row5;
            row5 = tblPreview.NewRow();
            row5[0] = "    ";
            row5[1] = "    ";
            tblPreview.Rows.Add(row5);
            return tblPreview;
        }



        /// <summary>
        /// Receives every picker's ColorSelected, whether it comes from a dialog choice or from
        /// SetColor, and routes the color by the PropertyName the picker was built with;
        /// BackgroundColor goes to the grid itself, the other six go to the table style, and any
        /// other PropertyName is ignored.
        /// </summary>
        private void Clpkr_ColorSelected(object sender, ColorPickerEventArgs e)
        {
            switch (e.PropertyName)
            {
                case PropertyName.BackgroundColor:
                    dgPreviewGrid.BackgroundColor = e.SelectedColor;
                    break;
                case PropertyName.GridLineColor:
                    dgtsPreviewTableStyle.GridLineColor = e.SelectedColor;
                    break;
                case PropertyName.AlternatingBackColor:
                    dgtsPreviewTableStyle.AlternatingBackColor = e.SelectedColor;
                    break;
                case PropertyName.BackColor:
                    dgtsPreviewTableStyle.BackColor = e.SelectedColor;
                    break;
                case PropertyName.ForeColor:
                    dgtsPreviewTableStyle.ForeColor = e.SelectedColor;
                    break;
                case PropertyName.SelectionBackColor:
                    dgtsPreviewTableStyle.SelectionBackColor = e.SelectedColor;
                    break;
                case PropertyName.SelectionForeColor:
                    dgtsPreviewTableStyle.SelectionForeColor = e.SelectedColor;
                    break;
            }
        }

        /// <summary>
        /// Creates a Color object from a string of three color values separated by a comma.
        /// </summary>
        /// <param name="sRGB">The string to be converted into a Color object.</param>
        /// <returns>The color produced from the color string.</returns>
        private Color GetColorFromRGB(string sRGB)
        {
            // Splits on commas and converts the first three parts, so "12,34,56" gives r=12, g=34,
            // b=56. Convert.ToInt32 accepts surrounding spaces and parts after the third are
            // ignored; fewer than three parts throw IndexOutOfRangeException, and non-numeric text
            // throws FormatException.
            int r = System.Convert.ToInt32(sRGB.Split(',')[0]);
            int g = System.Convert.ToInt32(sRGB.Split(',')[1]);
            int b = System.Convert.ToInt32(sRGB.Split(',')[2]);

            // FromArgb makes the color fully opaque and throws ArgumentException if any part lies
            // outside 0 to 255.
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
            // Writes only R, G and B, so alpha is dropped; for example, opaque red becomes
            // "255,0,0", which GetColorFromRGB reads back as the same opaque color.
            return String.Format("{0},{1},{2}", color.R, color.G, color.B);
        }

        /// <summary>
        /// Sets the Preview Area of the DataGridEditorWithPreview control
        /// with the settings in the XML string.
        /// </summary>
        /// <param name="sXmlString">The XML string.</param>
        public void SetStyleXML(String sXmlString)
        {
            // Any exception, including one from a bad color string, ends the loop; colors already
            // applied stay, and the rest keep their current values.
            try
            {
                XmlDocument datawindow = new XmlDocument();
                datawindow.LoadXml(sXmlString);

                System.Xml.XmlElement root = datawindow.DocumentElement;
                // The DataGrid element is looked up as a direct child of the document root, so it
                // must be wrapped in an outer element, such as
                // <X><DataGrid><ForeColor>0,0,0</ForeColor></DataGrid></X>. When the root itself
                // is DataGrid, as in GetStyleXML's output, nothing is found and nothing changes.
                XmlNode node = root.SelectSingleNode(String.Format("./{0}", GetControlTypeName()));
                if (node != null)
                {
                    // Each child element names one color; names outside the seven cases below are
                    // skipped.
                    XmlNodeList attributelist = node.SelectNodes("./*");
                    foreach (XmlNode xn in attributelist)
                    {
                        switch (xn.Name)
                        {
                            case "BackgroundColor":
                                // Setting SetColor, rather than the button directly, raises
                                // ColorSelected so that Clpkr_ColorSelected repaints the preview.
                                // The indexer throws KeyNotFoundException if Load has not yet
                                // filled the dictionary, and the general catch below logs it.
                                mDicColorPicker[PropertyName.BackgroundColor].SetColor = GetColorFromRGB(xn.InnerText);
                                break;
                            case "GridLineColor":
                                mDicColorPicker[PropertyName.GridLineColor].SetColor = GetColorFromRGB(xn.InnerText);
                                break;
                            case "AlternatingBackColor":
                                mDicColorPicker[PropertyName.AlternatingBackColor].SetColor = GetColorFromRGB(xn.InnerText);
                                break;
                            case "BackColor":
                                mDicColorPicker[PropertyName.BackColor].SetColor = GetColorFromRGB(xn.InnerText);
                                break;
                            case "ForeColor":
                                mDicColorPicker[PropertyName.ForeColor].SetColor = GetColorFromRGB(xn.InnerText);
                                break;
                            case "SelectionBackColor":
                                mDicColorPicker[PropertyName.SelectionBackColor].SetColor = GetColorFromRGB(xn.InnerText);
                                break;
                            case "SelectionForeColor":
                                mDicColorPicker[PropertyName.SelectionForeColor].SetColor = GetColorFromRGB(xn.InnerText);
                                break;
                        }
                    }
                }
            }
            catch (XmlException)
            {
                // Only malformed XML lands here; the pickers keep whatever colors they had.
                if (gsLogger.IsErrorEnabled) gsLogger.Error("Could not parse the XML saved in the CONTROL_STYLE column, default style will be used.");
            }
            catch (Exception exception)
            {
                // Catches everything else, such as a bad number in a color or a missing picker,
                // and logs its message between line breaks.
                if (gsLogger.IsErrorEnabled) gsLogger.ErrorFormat("The following exception was thrown trying to apply the datagrid style for this group: {0}{1}{2}Default style will be used..", Environment.NewLine, exception.Message, Environment.NewLine);
            }
        }//SetStyleXML

        /// <summary>
        /// Builds an xml string from the current settings in the Preview Area
        /// of the DataGridEditorWithPreview control
        /// </summary>
        /// <returns>The XML string.</returns>
        public string GetStyleXML()
        {
            // Builds the fragment by hand, with DataGrid as the root element and one child per
            // picker.
            StringBuilder sbclrToXML = new StringBuilder();

            sbclrToXML.AppendFormat("<{0}>", GetControlTypeName());

            // Walks PropertyName in the order Enum.GetValues returns, sorted by underlying value,
            // so element order follows the enum and not the order of the pickers on screen.
            // Members with no picker are left out, and before Load the result is just
            // <DataGrid></DataGrid>.
            foreach (PropertyName clrProp in Enum.GetValues(typeof(PropertyName)))
            {
                if (mDicColorPicker.ContainsKey(clrProp))
                {
                    string propertyName = Enum.GetName(typeof(PropertyName), clrProp);
                    // Each value is "R,G,B" text from GetRGBFromColor, the same form SetStyleXML
                    // parses.
                    string propValue = GetRGBFromColor(mDicColorPicker[clrProp].GetColor);
                    sbclrToXML.AppendFormat("<{0}>{1}</{0}>", propertyName, propValue);
                }
            }
            sbclrToXML.AppendFormat("</{0}>", GetControlTypeName());
            return sbclrToXML.ToString();
        }//GetStyleXML

        /// <summary>
        /// Used as the element name both when writing the XML and when finding this editor's
        /// section of it.
        /// </summary>
        public string GetControlTypeName()
        {
            return "DataGrid";
        }

        #region ComponentDesigner Code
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
            // Disposing the base control also disposes its child controls, which include the
            // pickers and labels added in Load.
            base.Dispose(disposing);
        }

        private GroupBox gbxDataGridStyleEditor;
        private TableLayoutPanel tblLayDataGridEditor;
        private Panel panel1;
        /// <summary>
        /// The preview grid; the Load handler reads its BackgroundColor and Clpkr_ColorSelected
        /// sets it.
        /// </summary>
        private DataGridTable dgPreviewGrid;
        private TableLayoutPanel tblLayDataGridPropertyList;
        /// <summary>
        /// Table style attached to the preview grid; the other six editable colors are read from it
        /// and written to it.
        /// </summary>
        private DataGridTableStyle dgtsPreviewTableStyle;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxDataGridStyleEditor = new System.Windows.Forms.GroupBox();
            this.tblLayDataGridEditor = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgPreviewGrid = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Grid.DataGridTable();
            this.dgtsPreviewTableStyle = new System.Windows.Forms.DataGridTableStyle();
            this.tblLayDataGridPropertyList = new System.Windows.Forms.TableLayoutPanel();
            this.gbxDataGridStyleEditor.SuspendLayout();
            this.tblLayDataGridEditor.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPreviewGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxDataGridStyleEditor
            // 
            this.gbxDataGridStyleEditor.Controls.Add(this.tblLayDataGridEditor);
            this.gbxDataGridStyleEditor.Location = new System.Drawing.Point(0, 0);
            this.gbxDataGridStyleEditor.Name = "gbxDataGridStyleEditor";
            this.gbxDataGridStyleEditor.Size = new System.Drawing.Size(484, 256);
            this.gbxDataGridStyleEditor.TabIndex = 5;
            this.gbxDataGridStyleEditor.TabStop = false;
            this.gbxDataGridStyleEditor.Text = "Datawindow - DataGrids";
            // 
            // tblLayDataGridEditor
            // 
            this.tblLayDataGridEditor.ColumnCount = 2;
            this.tblLayDataGridEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.00848F));
            this.tblLayDataGridEditor.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.99152F));
            this.tblLayDataGridEditor.Controls.Add(this.panel1, 1, 0);
            this.tblLayDataGridEditor.Controls.Add(this.tblLayDataGridPropertyList, 0, 0);
            this.tblLayDataGridEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayDataGridEditor.Location = new System.Drawing.Point(3, 16);
            this.tblLayDataGridEditor.Name = "tblLayDataGridEditor";
            this.tblLayDataGridEditor.RowCount = 1;
            this.tblLayDataGridEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayDataGridEditor.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblLayDataGridEditor.Size = new System.Drawing.Size(478, 237);
            this.tblLayDataGridEditor.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgPreviewGrid);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(208, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(267, 231);
            this.panel1.TabIndex = 1;
            // 
            // dgPreviewGrid
            // 
            this.dgPreviewGrid.AllowDefaultSort = true;
            this.dgPreviewGrid.CurrentRowForAdditionIndex = 0;
            this.dgPreviewGrid.DataMember = "";
            this.dgPreviewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPreviewGrid.HasAutomaticNewRow = false;
            this.dgPreviewGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgPreviewGrid.IsAutomaticRowAdditionSupported = false;
            this.dgPreviewGrid.IsDuringAutomaticRowAddition = false;
            this.dgPreviewGrid.Location = new System.Drawing.Point(0, 0);
            this.dgPreviewGrid.Name = "dgPreviewGrid";
            this.dgPreviewGrid.ReadOnly = true;
            this.dgPreviewGrid.Size = new System.Drawing.Size(267, 231);
            this.dgPreviewGrid.TabIndex = 0;
            this.dgPreviewGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dgtsPreviewTableStyle});
            // 
            // dgtsPreviewTableStyle
            // 
            this.dgtsPreviewTableStyle.DataGrid = this.dgPreviewGrid;
            this.dgtsPreviewTableStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // tblLayDataGridPropertyList
            // 
            this.tblLayDataGridPropertyList.AutoSize = true;
            this.tblLayDataGridPropertyList.ColumnCount = 2;
            this.tblLayDataGridPropertyList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 76.95652F));
            this.tblLayDataGridPropertyList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.04348F));
            this.tblLayDataGridPropertyList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayDataGridPropertyList.Location = new System.Drawing.Point(3, 3);
            this.tblLayDataGridPropertyList.Name = "tblLayDataGridPropertyList";
            this.tblLayDataGridPropertyList.RowCount = 7;
            this.tblLayDataGridPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblLayDataGridPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblLayDataGridPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblLayDataGridPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblLayDataGridPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblLayDataGridPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblLayDataGridPropertyList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571F));
            this.tblLayDataGridPropertyList.Size = new System.Drawing.Size(199, 231);
            this.tblLayDataGridPropertyList.TabIndex = 0;
            // 
            // DataGridEditorWithPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxDataGridStyleEditor);
            this.Name = "DataGridEditorWithPreview";
            this.Size = new System.Drawing.Size(484, 256);
            this.Load += new System.EventHandler(this.DataGridEditorWithPreview_Load);
            this.gbxDataGridStyleEditor.ResumeLayout(false);
            this.tblLayDataGridEditor.ResumeLayout(false);
            this.tblLayDataGridEditor.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPreviewGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
