/*
 * Edits rule set containers, which are groups of rows in a RULESET_CONTAINERS lookup table that
 * share a CONTAINER_NAME, each row tying a trigger name to a comma-separated list of rule sets.
 * GetExplorerItems builds one tree node per distinct container name; Open returns a new instance
 * whose RSCName limits the grid to that container when it loads. Every method works on the
 * dsRuleSetEventContainers dataset, which GetExplorerItems and the load handlers replace with a
 * fresh copy. Grid actions change rows through dialogs, and Save writes the whole table back and
 * reloads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.Datastore;
using System.Linq;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RuleSetEditor
{
    public class RuleSetContainerEditorContentArea : UltraGroupBoxContentArea
    {
        /// <summary>
        /// Shared dataset for every method here; each load replaces it, so rows edited before a
        /// reload but not saved are lost.
        /// </summary>
        Datastore.WebReference.RuleSetEventContainers dsRuleSetEventContainers;
        /// <summary>
        /// Container name whose rows this instance shows; Open sets it on the instance it returns.
        /// </summary>
        public string RSCName = "";

        #region Constructor

        /// <summary>
        /// Sets the explorer display names and the accessible name; the dataset is not loaded until
        /// a load handler or GetExplorerItems runs.
        /// </summary>
        public RuleSetContainerEditorContentArea()
            : base()
        {
            ShowInSolutionExplorer = true;

            DisplayName = "RuleSet Containers";
            DisplayNameSingular = "RuleSet Containers";
            GroupName = "Editors";
            this.Name = "RuleSetContainerEditorContentArea";
            this.AccessibleName = "Studio.Editors.RuleSetContainers";
        }

        #endregion

        /// <summary>
        /// Returns a list of Nodes to be created as children of this content area,
        /// one for each distinct container name.
        /// </summary>
        /// <returns></returns>
        public override List<TreeNode> GetExplorerItems()
        {
            List<TreeNode> Nodes = new List<TreeNode>();
            dsRuleSetEventContainers = new Datastore.WebReference.RuleSetEventContainers();
            RISDataStore.getInstance().loadLookupTable(dsRuleSetEventContainers);

            List<string> containerNames = new List<string>();
            string columnName = "";

            // Containers span several rows, one per trigger, so names repeat; the Contains check
            // keeps one copy of each, e.g. rows A, B, A give A, B.
            foreach (Datastore.WebReference.RuleSetEventContainers.RULESET_CONTAINERSRow row in dsRuleSetEventContainers.RULESET_CONTAINERS.Rows)
            {
                columnName = row.CONTAINER_NAME;
                if (!containerNames.Contains(columnName))
                {
                    containerNames.Add(columnName);
                }
            }
            // Sorting gives the tree nodes an alphabetical order that does not depend on row
            // order.
            containerNames.Sort();

            foreach (string containerName in containerNames)
            {
                TreeNode node = new TreeNode(containerName);
                Nodes.Add(node);
            }

            return Nodes;
        }

        /// <summary>
        /// Opens the selected ruleset container
        /// </summary>
        /// <param name="fileName"></param>
        public override ContentAreaBase Open(string fileName)
        {
            // Returns null when fileName equals this type's full name; any other name yields a new
            // editor for that container.
            if (fileName != this.GetType().ToString())
            {
                RuleSetContainerEditorContentArea contentArea = new RuleSetContainerEditorContentArea();
                contentArea.RSCName = fileName;
                HasChanges = false;
                return contentArea;
            }
            return null;
        }

        /// <summary>
        /// Saves the ruleset containers to the DB
        /// </summary>
        public override bool Save()
        {
            try
            {

                // The reload after a successful update makes the dataset match what the store now
                // holds.
                RISDataStore.getInstance().updateLookupTable(dsRuleSetEventContainers);
                RISDataStore.getInstance().loadLookupTable(dsRuleSetEventContainers);
                return true;

            }
            catch (Exception e)
            {
                string message = "Your changes have not been saved. ";

                // ORA-00001 is Oracle's unique-constraint error, reported here as a duplicate
                // trigger name.
                if (e.Message.Contains("ORA-00001:"))
                {
                    MessageBoxCS.Show(message + "Trigger Name should be unique.", true);
                }
                else
                {
                    MessageBoxCS.Show(message + Environment.NewLine + e.Message, true);
                }
                // Reloading after a failure replaces the dataset with stored rows before returning
                // false.
                RISDataStore.getInstance().loadLookupTable(dsRuleSetEventContainers);
                return false;
            }
        }


        protected override void ContentArea_Load(object sender, EventArgs e)
        {
            dsRuleSetEventContainers = new Datastore.WebReference.RuleSetEventContainers();
            RISDataStore.getInstance().loadLookupTable(dsRuleSetEventContainers);
            DataView viewSetOfRules = new DataView();
            viewSetOfRules.Table = dsRuleSetEventContainers.RULESET_CONTAINERS;
            // The filter doubles single quotes so a name like O'Neil becomes
            // CONTAINER_NAME='O''Neil'; a null RSCName filters on an empty name.
            viewSetOfRules.RowFilter = dsRuleSetEventContainers.RULESET_CONTAINERS.CONTAINER_NAMEColumn.ColumnName + "='" + (this.RSCName ?? "").Replace("'", "''") + "'";
            // Rows are ordered by container and then by trigger name.
            viewSetOfRules.Sort = dsRuleSetEventContainers.RULESET_CONTAINERS.CONTAINER_NAMEColumn.ColumnName + "," + dsRuleSetEventContainers.RULESET_CONTAINERS.EVENT_NAMEColumn.ColumnName;
            ContentAreaGrid.DisplayLayout.MaxBandDepth = 1;
            ContentAreaGrid.SetDataBinding(viewSetOfRules, "");
        }

        protected override void ContentAreaGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Cells cannot be edited in the grid; changes go through the dialogs in NewAction and
            // EditAction.
            e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
            e.Layout.Bands[0].Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;

            // The key column is hidden but still read by EditAction and DeleteAction to find the
            // dataset row.
            e.Layout.Bands[0].Columns[dsRuleSetEventContainers.RULESET_CONTAINERS.RULESET_CONTAINER_KEYColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[dsRuleSetEventContainers.RULESET_CONTAINERS.CONTAINER_NAMEColumn.ColumnName.ToString()].Hidden = true;

            e.Layout.Bands[0].Columns[dsRuleSetEventContainers.RULESET_CONTAINERS.EVENT_NAMEColumn.ColumnName.ToString()].Header.Caption = "Trigger Name";
            e.Layout.Bands[0].Columns[dsRuleSetEventContainers.RULESET_CONTAINERS.EVENT_NAMEColumn.ColumnName.ToString()].Width = 200;
            e.Layout.Bands[0].Columns[dsRuleSetEventContainers.RULESET_CONTAINERS.RULESETS_TO_EXECUTEColumn.ColumnName.ToString()].Width = 800;
            e.Layout.Bands[0].Columns[dsRuleSetEventContainers.RULESET_CONTAINERS.LAST_UPDATEDColumn.ColumnName.ToString()].Hidden = true;
            e.Layout.Bands[0].Columns[dsRuleSetEventContainers.RULESET_CONTAINERS.RULESET_TYPEColumn.ColumnName.ToString()].Width = 200;
            e.Layout.Bands[0].Columns[dsRuleSetEventContainers.RULESET_CONTAINERS.ACTIVEColumn.ColumnName.ToString()].Hidden = true;
            ContentAreaGrid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
        }

        private void RuleSetContainerEditorContentArea_Load(object sender, EventArgs e)
        {
            dsRuleSetEventContainers = new Datastore.WebReference.RuleSetEventContainers();
            RISDataStore.getInstance().loadLookupTable(dsRuleSetEventContainers);

            // Select returns an array, and indexing [0] throws if no row has this container name.
            Datastore.WebReference.RuleSetEventContainers.RULESET_CONTAINERSRow rulesetRow = (Datastore.WebReference.RuleSetEventContainers.RULESET_CONTAINERSRow)this.dsRuleSetEventContainers.RULESET_CONTAINERS.Select("CONTAINER_NAME='" + (this.RSCName ?? "").Replace("'", "''") + "'")[0];
        }
        /// <summary>
        /// Adds a row with default type and trigger, saves, and returns a new editor for it; the
        /// dataset must already be loaded or this throws.
        /// </summary>
        public override ContentAreaBase CreateNew(string fileName)
        {
            NewRuleSetForm frmRuleSetContainers = new NewRuleSetForm();
            Datastore.WebReference.RuleSetEventContainers.RULESET_CONTAINERSRow row = dsRuleSetEventContainers.RULESET_CONTAINERS.NewRULESET_CONTAINERSRow();
            row.CONTAINER_NAME = fileName;
            row.RULESET_TYPE = "FullDataSetContainer";
            row.EVENT_NAME = "OpenForm";
            row.ACTIVE = "Y";
            dsRuleSetEventContainers.RULESET_CONTAINERS.AddRULESET_CONTAINERSRow(row);
            Save();

            RuleSetContainerEditorContentArea new_ruleset = (RuleSetContainerEditorContentArea)Open(fileName);
            return new_ruleset;
        }
        public override bool Delete(string fileName)
        {
            foreach (Datastore.WebReference.RuleSetEventContainers.RULESET_CONTAINERSRow row in dsRuleSetEventContainers.RULESET_CONTAINERS.Rows)
            {
                // Reading a field of a row marked Deleted throws in ADO.NET, so such rows are
                // skipped.
                if (row.RowState == System.Data.DataRowState.Deleted)
                {
                    continue;
                }
                //Delete the rules in the container
                else if (row.CONTAINER_NAME == fileName)
                {
                    row.Delete();
                }
            }
            // Row deletions only mark rows; Save writes them to the store.
            return this.Save();
        }

        public override bool Rename(string oldText, string newText)
        {
            bool renamed = false;
            foreach (Datastore.WebReference.RuleSetEventContainers.RULESET_CONTAINERSRow row in dsRuleSetEventContainers.RULESET_CONTAINERS.Rows)
            {
                if (row.CONTAINER_NAME == oldText)
                {
                    row.CONTAINER_NAME = newText;
                    renamed = true;
                }
            }
            // The && short-circuits, so Save runs only when at least one row had the old name;
            // otherwise false is returned without saving.
            return renamed && this.Save();
        }
        /// <summary>
        /// Checks whether the Trigger Name is unique or not
        /// </summary>
        /// <param name="containerName"></param>
        /// <param name="triggerName"></param>
        /// <returns></returns>
        private bool TriggerNameShouldBeUnique(string containerName, string triggerName)
        {
            DataRow[] result = dsRuleSetEventContainers.RULESET_CONTAINERS.AsEnumerable()
            .Where(row => row.RowState != DataRowState.Deleted)
            .Where(row => row.Field<string>("CONTAINER_NAME") == containerName)
            .Where(row => row.Field<string>("EVENT_NAME") == triggerName)
            .Select(row => row)
            .ToArray<DataRow>();
            if (result.Length > 0)
            {
                MessageBoxCS.Show("Your changes have not been saved. Trigger Name should be unique.", true);
                return true;
            }
            return false;
        }

        protected override void NewAction(object sender, EventArgs e)
        {
            List<string> rulesetNames = new List<string>();
            // The list is passed by ref, and its contents are joined after the dialog closes with
            // OK.
            SelectRuleSetsForm frmRuleSetContainers = new SelectRuleSetsForm(ref rulesetNames, RSCName);
            if (frmRuleSetContainers.ShowDialog() == DialogResult.OK)
            {
                Datastore.WebReference.RuleSetEventContainers.RULESET_CONTAINERSRow row = dsRuleSetEventContainers.RULESET_CONTAINERS.NewRULESET_CONTAINERSRow();
                row.CONTAINER_NAME = frmRuleSetContainers.ContainerName;
                row.EVENT_NAME = frmRuleSetContainers.EventName;
                // Names are stored comma-joined, e.g. A and B give "A,B"; EditAction splits on the
                // same comma.
                row.RULESETS_TO_EXECUTE = String.Join(",", rulesetNames.ToArray());
                row.RULESET_TYPE = frmRuleSetContainers.ContainerType;
                row.ACTIVE = "Y";
                dsRuleSetEventContainers.RULESET_CONTAINERS.AddRULESET_CONTAINERSRow(row);
                this.Save();
                // Clearing the data source before ContentArea_Load rebinds the grid to the freshly
                // loaded dataset.
                ContentAreaGrid.DataSource = null;
                ContentArea_Load(null, null);
            }
        }

        protected override void EditAction(object sender, EventArgs e)
        {
            base.EditAction(sender, e);
            if (ContentAreaGrid.Selected.Rows.Count == 1)
            {
                // The cell value is unboxed straight to decimal, so the key column must hold a
                // decimal.
                decimal editRowKey = (decimal)ContentAreaGrid.Selected.Rows[0].Cells[dsRuleSetEventContainers.RULESET_CONTAINERS.RULESET_CONTAINER_KEYColumn.ColumnName].Value;
                Datastore.WebReference.RuleSetEventContainers.RULESET_CONTAINERSRow row = this.dsRuleSetEventContainers.RULESET_CONTAINERS.FindByRULESET_CONTAINER_KEY(editRowKey);
                List<string> previouslySelectedRuleSets = new List<string>();
                if (!row.IsRULESETS_TO_EXECUTENull())
                {
                    // A null list yields an empty selection; otherwise "A,B" becomes A and B for
                    // the dialog to show as chosen.
                    previouslySelectedRuleSets = new List<string>(row.RULESETS_TO_EXECUTE.Split(','));
                }
                SelectRuleSetsForm frmRuleSetContainers = new SelectRuleSetsForm(ref previouslySelectedRuleSets, row.CONTAINER_NAME, row.RULESET_TYPE, row.EVENT_NAME);
                if (frmRuleSetContainers.ShowDialog() == DialogResult.OK)
                {
                    row.RULESETS_TO_EXECUTE = String.Join(",", previouslySelectedRuleSets.ToArray());
                    row.EVENT_NAME = frmRuleSetContainers.EventName;
                    // Edits stay in the dataset until Save runs; FireDataChange is called after
                    // the grid refresh.
                    ContentAreaGrid.Refresh();
                    FireDataChange();
                }
            }
            else
            {
                MessageBoxCS.Show("Please select a single valid row.", "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        protected override void DeleteAction(object sender, EventArgs e)
        {
            base.DeleteAction(sender, e);
            SelectedRowsCollection selectedRows = this.ContentAreaGrid.Selected.Rows;
            if (selectedRows.Count > 0)
            {
                if (MessageBoxCS.Show(this, "Are you sure you want to delete selected rows?", "Delete Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    foreach (UltraGridRow s in selectedRows)
                    {
                        // Each selected grid row is matched to its dataset row by key, and Delete
                        // only marks it until Save runs.
                        decimal editRowKey = (decimal)s.Cells[dsRuleSetEventContainers.RULESET_CONTAINERS.RULESET_CONTAINER_KEYColumn.ColumnName].Value;
                        this.dsRuleSetEventContainers.RULESET_CONTAINERS.FindByRULESET_CONTAINER_KEY(editRowKey).Delete();
                    }
                    ContentAreaGrid.Refresh();
                    FireDataChange();
                }

            }
        }
    }
}
