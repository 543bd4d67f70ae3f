/*
 * Searches every DataWindow.*.xml file in the current directory for the trimmed search text and
 * lists each hit with its form, control, short type name, property and value. Each file is parsed
 * as XML, and every Object element's name attribute and Property children are tested, limited by
 * the property combo. The whole-value check box switches from a case-insensitive substring test to
 * a case-insensitive equality test. Double-clicking a row asks the main shell to open that form
 * and closes the dialog with OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.Host;

namespace Velneto.RISr2.DataWindow.FormDesigner.DialogForms
{
    /// <summary>
    /// Searches the data windows and containers of the working folder for a text: in control
    /// names and in property values (field mappings, texts ...), optionally in one property only.
    /// Double-clicking a result opens its form in the designer.
    /// </summary>
    public class DWSearchToolDialog : Form
    {
        /// <summary>
        /// First entry of the property combo; when it is selected, both the name attribute and
        /// every Property element are tested.
        /// </summary>
        private const string ANY_PROPERTY = "(any property)";

        private readonly TextBox txtSearch = new TextBox();
        private readonly ComboBox cmbProperty = new ComboBox();
        private readonly CheckBox chkWholeValue = new CheckBox();
        private readonly ListView lvwResults = new ListView();
        private readonly Label lblCount = new Label();

        /// <summary>Creates the dialog.</summary>
        public DWSearchToolDialog()
        {
            Text = "DW Search Tool";
            Size = new Size(820, 520);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel loTop = new FlowLayoutPanel();
            loTop.Dock = DockStyle.Top;
            loTop.Height = 34;
            txtSearch.Width = 220;
            cmbProperty.Width = 170;
            // Entries are compared exactly with the trimmed name attribute of Property elements;
            // "Name" instead selects the object's own name attribute.
            cmbProperty.Items.AddRange(new object[] { ANY_PROPERTY, "Name", "DataSet", "DataTable", "Field", "FilterField", "FilterValue", "LookupDataSet", "LookupDataTable", "LookupDesc", "LookupID", "Text", "DWCTabs", "DesignComment" });
            cmbProperty.SelectedIndex = 0;
            chkWholeValue.Text = "Whole value";
            chkWholeValue.AutoSize = true;
            Button loSearch = new Button();
            loSearch.Text = "Search";
            loSearch.Click += new EventHandler(btnSearch_Click);
            lblCount.AutoSize = true;
            lblCount.Margin = new Padding(8, 8, 3, 0);
            foreach (Control loControl in new Control[] { txtSearch, cmbProperty, chkWholeValue, loSearch, lblCount })
                loTop.Controls.Add(loControl);
            AcceptButton = loSearch;
            lvwResults.Dock = DockStyle.Fill;
            lvwResults.View = View.Details;
            lvwResults.FullRowSelect = true;
            lvwResults.Columns.Add("Form", 180);
            lvwResults.Columns.Add("Control", 150);
            lvwResults.Columns.Add("Type", 130);
            lvwResults.Columns.Add("Property", 110);
            lvwResults.Columns.Add("Value", 220);
            lvwResults.DoubleClick += new EventHandler(lvwResults_DoubleClick);
            // The Fill list is added before the Top panel, so the panel docks first and takes the
            // top strip, and the list fills only what is left.
            Controls.Add(lvwResults);
            Controls.Add(loTop);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Old results are cleared even when the text is empty, so an empty search leaves an
            // empty list and the count label unchanged.
            lvwResults.Items.Clear();
            string lstrText = txtSearch.Text.Trim();
            if (lstrText.Length == 0)
                return;
            Cursor.Current = Cursors.WaitCursor;
            lvwResults.BeginUpdate();
            try
            {
                foreach (string lstrFile in Directory.GetFiles(".", "DataWindow.*.xml"))
                {
                    string lstrForm = Path.GetFileName(lstrFile);
                    // Strips the 11-character "DataWindow." prefix and the 4-character ".xml"
                    // suffix: "DataWindow.Orders.dw.xml" (24 characters) gives Substring(11, 9),
                    // "Orders.dw".
                    lstrForm = lstrForm.Substring(11, lstrForm.Length - 15);
                    XmlDocument loDocument = new XmlDocument();
                    try
                    {
                        loDocument.Load(lstrFile);
                    }
                    catch (XmlException)
                    {
                        // A file that is not well-formed XML adds no results; other errors, such
                        // as an unreadable file, are not caught here.
                        continue;
                    }
                    // //Object selects objects at any depth, so nested controls are searched as
                    // well as top-level ones.
                    foreach (XmlElement loObject in loDocument.SelectNodes("//Object"))
                        SearchObject(lstrForm, loObject, lstrText);
                }
            }
            finally
            {
                // Runs even when reading throws, so the list repaints and the cursor is restored.
                lvwResults.EndUpdate();
                Cursor.Current = Cursors.Default;
            }
            lblCount.Text = lvwResults.Items.Count + " found";
        }

        private void SearchObject(string form, XmlElement element, string text)
        {
            string lstrName = element.GetAttribute("name");
            // Keeps the part before the first comma and after its last dot:
            // "System.Windows.Forms.TextBox, System.Windows.Forms" becomes "TextBox"; a name
            // without a dot stays whole because LastIndexOf returns -1.
            string lstrType = element.GetAttribute("type").Split(',')[0];
            lstrType = lstrType.Substring(lstrType.LastIndexOf('.') + 1);
            string lstrProperty = (string)cmbProperty.SelectedItem;
            if ((lstrProperty == ANY_PROPERTY || lstrProperty == "Name") && Matches(lstrName, text))
                AddResult(form, lstrName, lstrType, "Name", lstrName);
            foreach (XmlElement loProperty in element.SelectNodes("Property"))
            {
                string lstrPropertyName = loProperty.GetAttribute("name").Trim();
                // Property elements named Name are skipped, so a name is reported only through the
                // attribute test above and never twice.
                if (lstrPropertyName != "Name" && (lstrProperty == ANY_PROPERTY || lstrProperty == lstrPropertyName) && Matches(loProperty.InnerText, text))
                    AddResult(form, lstrName, lstrType, lstrPropertyName, loProperty.InnerText.Replace("\n", ", "));
            }
        }

        private bool Matches(string value, string text)
        {
            // Only the stored value is trimmed here; the search text was already trimmed by
            // btnSearch_Click.
            if (chkWholeValue.Checked)
                return string.Equals(value.Trim(), text, StringComparison.OrdinalIgnoreCase);
            return value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private void AddResult(string form, string control, string type, string property, string value)
        {
            lvwResults.Items.Add(new ListViewItem(new string[] { form, control, type, property, value }));
        }

        /// <summary>Opens the form of the result in the designer.</summary>
        private void lvwResults_DoubleClick(object sender, EventArgs e)
        {
            if (lvwResults.SelectedItems.Count == 0)
                return;
            string lstrForm = lvwResults.SelectedItems[0].Text;
            // Form names from "...dwc.xml" files end in ".dwc" and open in a DWCHostControl; all
            // others open in a plain HostControl.
            HostControl loKind = lstrForm.EndsWith(".dwc") ? new DWCHostControl() : new HostControl();
            MainShell.FindInstance(null).DoOpen(loKind, lstrForm);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
