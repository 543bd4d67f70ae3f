/*
 * Shows the rule-set lookup table in a read-only grid sorted by name, and lets the user create,
 * edit and delete rule sets. ContentArea_Load fills the typed dataset from the data store and
 * binds a sorted view, and InitializeLayout hides everything but name and type. New and Edit pass
 * a name, a type and the interface resolved from the repository definitions to the editor helper,
 * then save, refresh and reselect the row by name. Delete only marks unreferenced rows deleted and
 * raises a data-change notification, while Save writes the dataset back and reloads it. Every
 * handler reads column names from dsRuleSetData, so each depends on Load having created it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner;
using Qualerex.RulesEngine;
using Velneto.RISr2.Datastore;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RuleSetEditor
{
    public class RuleSetEditorContentArea : UltraGroupBoxContentArea
    {
        /// <summary>
        /// Holds the RULESET_DATA and RULESET_CONTAINERS tables; it stays null until
        /// ContentArea_Load runs.
        /// </summary>
        private Velneto.RISr2.Datastore.WebReference.RuleSetEventContainers dsRuleSetData = null;

        public RuleSetEditorContentArea()
            : base()
        {
            DisplayName = "RuleSet Editor";
            DisplayNameSingular = "RuleSet Editor";
            GroupName = "Editors";
            this.Name = "RuleSetEditorContentArea";
            this.AccessibleName = "Studio.Editors.RuleSetEditors";
        }

        /// <summary>
        /// fileName is ignored; the new instance loads its own data in ContentArea_Load.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new RuleSetEditorContentArea();
        }

        public override bool Save()
        {
            try
            {
                // Pending adds, edits and row deletions in the dataset are written first, and the
                // reload then refreshes it with the stored state.
                RISDataStore.getInstance().updateLookupTable(dsRuleSetData);
                RISDataStore.getInstance().loadLookupTable(dsRuleSetData);
                return true;
            }
            catch (Exception ex)
            {
                // On failure the error is shown and the table is reloaded just as on success, then
                // false is returned.
                MessageBoxCS.Show("Your changes have not been saved." + System.Environment.NewLine + ex.Message, true);
                RISDataStore.getInstance().loadLookupTable(dsRuleSetData);
                return false;
            }
        }

        protected override void ContentArea_Load(object sender, System.EventArgs e)
        {
            dsRuleSetData = new Velneto.RISr2.Datastore.WebReference.RuleSetEventContainers();
            RISDataStore.getInstance().loadLookupTable(dsRuleSetData);
            // The view sorts by RULESET_NAME without reordering the table, so the grid lists rule
            // sets alphabetically whatever order the store returns.
            DataView dv = new DataView();
            dv.Table = dsRuleSetData.RULESET_DATA;
            dv.Sort = dsRuleSetData.RULESET_DATA.RULESET_NAMEColumn.ColumnName;

            // A depth of 1 keeps the grid to the top band, so related tables in the dataset do not
            // appear as child bands.
            ContentAreaGrid.DisplayLayout.MaxBandDepth = 1;
            ContentAreaGrid.SetDataBinding(dv, "");
        }

        protected override void ContentAreaGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Clicks select whole rows and cells cannot be edited, so rule sets change only
            // through the New and Edit paths.
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Bands[0].Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;

            // Hidden columns stay in the band, so their cells can still be read, as DeleteAction
            // does for the key.
            e.Layout.Bands[0].Columns[dsRuleSetData.RULESET_DATA.RULESET_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsRuleSetData.RULESET_DATA.RULESET_NAMEColumn.ColumnName].Width = 400;
            e.Layout.Bands[0].Columns[dsRuleSetData.RULESET_DATA.RULESET_TEXTColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsRuleSetData.RULESET_DATA.LAST_UPDATEDColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsRuleSetData.RULESET_DATA.RULESET_TYPEColumn.ColumnName].Width = 200;
            e.Layout.Bands[0].Columns[dsRuleSetData.RULESET_DATA.ACTIVEColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsRuleSetData.RULESET_DATA.SYSTEMColumn.ColumnName].Hidden = true;
        }

        protected override void NewAction(object sender, System.EventArgs e)
        {
            string ruleSetName = "";
            NewRuleSetForm nf = new NewRuleSetForm();
            // Cancelling the dialog does nothing.
            if (nf.ShowDialog() == DialogResult.OK)
            {
                string ruleSetType = nf.RuleSetType;
                ruleSetName = nf.RuleSetName;
                Type ruleSetInterface = GetInterfaceOfRepositoryDefinition(ruleSetType);
                RuleSetEditorHelper.OpenOrCreateRuleSet(nf.RuleSetName, ruleSetType, ruleSetInterface, new Qualerex.RulesEngine.Client.RuleSetSerializer());
                // Save's result is not checked; the grid is refreshed and the name looked up even
                // when saving failed.
                Save();
                ContentAreaGrid.Refresh();
                SelectRuleSetRow(ruleSetName);
            }
        }

        protected override void EditAction(object sender, System.EventArgs e)
        {
            base.EditAction(sender, e);

            // Exactly one row is required; zero or several selected rows only show a warning.
            int selectedRows = ContentAreaGrid.Selected.Rows.Count;
            if (selectedRows == 1)
            {
                string ruleSetName = ContentAreaGrid.Selected.Rows[0].Cells[dsRuleSetData.RULESET_DATA.RULESET_NAMEColumn.ColumnName].Value.ToString();
                string ruleSetType = ContentAreaGrid.Selected.Rows[0].Cells[dsRuleSetData.RULESET_DATA.RULESET_TYPEColumn.ColumnName].Value.ToString();
                Type ruleSetInterface = GetInterfaceOfRepositoryDefinition(ruleSetType);
                RuleSetEditorHelper.OpenOrCreateRuleSet(ruleSetName, ruleSetType, ruleSetInterface, new Qualerex.RulesEngine.Client.RuleSetSerializer());
                Save();
                ContentAreaGrid.Refresh();
                SelectRuleSetRow(ruleSetName);
            }
            else
            {
                MessageBoxCS.Show("Please select a single valid row.", "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Scans every top-level row and compares names as exact, case-sensitive text; each match
        /// is made active and added to the selection, so with duplicate names the last match stays
        /// active. Earlier selected rows are not cleared.
        /// </summary>
        private void SelectRuleSetRow(string name)
        {
            foreach (UltraGridRow gridRow in ((Infragistics.Win.UltraWinGrid.UltraGridBase)(this.ContentAreaGrid)).Rows)
            {
                if (gridRow.Cells[dsRuleSetData.RULESET_DATA.RULESET_NAMEColumn.ColumnName].Value.ToString() == name)
                {
                    this.ContentAreaGrid.ActiveRow = gridRow;
                    this.ContentAreaGrid.Selected.Rows.Add(gridRow);
                }
            }
        }

        protected override void DeleteAction(object sender, System.EventArgs e)
        {
            base.DeleteAction(sender, e);

            SelectedRowsCollection selectedRows = ContentAreaGrid.Selected.Rows;
            int countRows = selectedRows.Count;

            if (countRows > 0)
            {
                DialogResult result;
                result = MessageBoxCS.Show(this, "Are you sure you want to delete selected rows?", "Delete Confirmation", System.Windows.Forms.MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // The selection is copied first so the loop does not enumerate the grid's
                    // collection while rows in it are being deleted.
                    foreach (UltraGridRow gridRow in new System.Collections.ArrayList(selectedRows))
                    {
                        string ruleSetName = gridRow.Cells[dsRuleSetData.RULESET_DATA.RULESET_NAMEColumn.ColumnName].Value.ToString();
                        string message = "";
                        // Rule set names are matched as whole entries of the comma-separated
                        // RULESETS_TO_EXECUTE list, so a rule set named "Exam" is not held by a
                        // container that runs only "ExamPrep".
                        foreach (DataRow row in dsRuleSetData.RULESET_CONTAINERS.Select("(',' + RULESETS_TO_EXECUTE + ',') LIKE " + "'%," + EscapeLikeValue(ruleSetName) + ",%'"))
                        {
                            // Builds a quoted list, e.g. containers A and B give 'A', 'B'.
                            if (message == "")
                                message += "'";
                            else
                                message += ", '";
                            message += row["CONTAINER_NAME"] + "'";
                        }

                        // Only rule sets no container names are deleted; the rest are reported one
                        // by one, so a multi-row delete can partly succeed.
                        if (message == "")
                        {
                            // Delete only marks the row as deleted in the dataset; the removal
                            // reaches the store when Save calls updateLookupTable.
                            Decimal ruleSetKey = (Decimal)gridRow.Cells[dsRuleSetData.RULESET_DATA.RULESET_KEYColumn.ColumnName].Value;
                            (dsRuleSetData.RULESET_DATA.FindByRULESET_KEY(ruleSetKey)).Delete();
                        }
                        else
                        {
                            MessageBoxCS.Show(this, "You can not delete RuleSet '" + ruleSetName + "'. It is used in following containers: " + message + ".");
                        }
                    }
                    // The refresh and the data-change notification run after the loop even when
                    // every row was refused.
                    ContentAreaGrid.Refresh();
                    FireDataChange();
                }
            }
        }

        /// <summary>
        /// Prepares text for a DataTable LIKE pattern: quotes are doubled so the string literal
        /// does not end early, and brackets, * and % are wrapped in brackets so they match
        /// literally. Example: 50%'x becomes 50[%]''x.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '\'')
                    sb.Append("''");
                else if (c == '[' || c == ']' || c == '*' || c == '%')
                    sb.Append('[').Append(c).Append(']');
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Looks the rule-set type up in the repository definitions and returns the interface named
        /// "I" plus the type's name, e.g. IFoo for a type Foo; when no interface matches, the type
        /// itself is returned.
        /// </summary>
        private Type GetInterfaceOfRepositoryDefinition(string ruleSetType)
        {
            Type type = _RuleSetMain.RuleSetRepositoryDefinitions[ruleSetType];
            Type[] interfaces = type.GetInterfaces();
            foreach (Type _interface in interfaces)
            {
                if (_interface.Name == ("I" + type.Name))
                    return _interface;
            }
            return type;
        }

        /// <summary>
        /// Builds a modal prompt with a label, a text box and OK/Cancel buttons; value prefills the
        /// box and is overwritten with its text after the dialog closes whatever the result, so
        /// callers must check the returned DialogResult.
        /// </summary>
        private DialogResult GetRuleSetName(string text, string caption, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = caption;
            label.Text = text;
            textBox.Text = value;

            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Once the controls are added, the auto-sized label has its real width; the client
            // width becomes the larger of 300 and the label's right edge plus 10, e.g. a right
            // edge of 409 gives 419.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter and Esc close the dialog with OK and Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }
    }
}
