/*
 * Edits which radiologists are linked to each transcriptionist. The links are stored as RES_X_RES
 * rows: the child column holds the transcriptionist key and the parent column holds a radiologist
 * key. On Load it fills five lookup objects from RISDataStore, builds a flat transcriptionist
 * table for the grid and selects the first row. Each selection change rebuilds the picker with
 * every radiologist plus those already linked to the chosen transcriptionist. Before the grid
 * leaves a row with changes pending, the picker's selection is copied into
 * mRadiologistsForTranscriptionist, which then takes precedence over the loaded RES_X_RES rows.
 * Save copies the current selection the same way, rewrites the RES_X_RES rows of every
 * transcriptionist in that dictionary, writes them back, reloads them and empties the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Infragistics.Win.UltraWinTabControl;
using Velneto.RISr2.Configuration;
using Infragistics.Win.UltraWinExplorerBar;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SignTranscriptionists
{
    public partial class TranscriptionistsForRadiologists : ContentAreaBase
    {
        /// <summary>
        /// Every resource with the configured radiologist role, rebuilt into a new table on each
        /// grid selection and passed to the picker as its full list.
        /// </summary>
        DataSet mRadiologists;
        /// <summary>
        /// Lookup holding the RESOURCE_ID and PERSON tables; the derived tables take their rows and
        /// most column names from it.
        /// </summary>
        PersonResource mResource;
        ResourceRole mResourceRole;
        /// <summary>
        /// Single table of transcriptionist rows bound to the grid, built once per Load.
        /// </summary>
        DataSet mTranscriptionists;
        /// <summary>
        /// Radiologists already linked to the selected transcriptionist, rebuilt on each selection
        /// from the dictionary or from RES_X_RES.
        /// </summary>
        DataSet mSelectedRadiologists;
        AssigningAuthority mAssigningAuthority;
        /// <summary>
        /// Lookup whose RES_X_RES table holds the links; Save edits its rows in place and writes
        /// them back through RISDataStore.
        /// </summary>
        TranscriptionistsToSign mTranscriptionistsToSign;
        OrganizationStructure mOrganizationStructure;
        // True while the picker still shows the choices of a previously selected transcriptionist.
        bool mPickerLoadFailed;

        /// <summary>
        /// Pending mapping from a transcriptionist RESOURCE_ID_KEY to the radiologist
        /// RESOURCE_ID_KEYs chosen in the picker. An entry, even one with an empty list, overrides
        /// the RES_X_RES rows both when the picker is refilled and when Save writes. It is created
        /// in Load and emptied after the write in SaveFromDictionaryToDB.
        /// </summary>
        Dictionary<int, List<int>> mRadiologistsForTranscriptionist;

        /// <summary>
        /// Only sets translated captions and wires the handlers; the lookups and the dictionary are
        /// created later in the Load handler.
        /// </summary>
        public TranscriptionistsForRadiologists()
        {
            InitializeComponent();

            gbxAllTranscriptionists.Text = GUIIntercept.ApplyTranslation("Available Transcriptionists");
            gbxAllRadiologists.Text = GUIIntercept.ApplyTranslation("Available Radiologists");
            DisplayName = GUIIntercept.ApplyTranslation("Transcriptionists for Radiologists");
            DisplayNameSingular = GUIIntercept.ApplyTranslation("Transcriptionists for Radiologists");
            GroupName = GUIIntercept.ApplyTranslation("User Configuration");

            // AfterSelectChange refills the picker for the new row, while BeforeSelectChange
            // captures pending picker edits for the row being left.
            this.ugridTranscriptionists.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(ugridTranscriptionists_AfterSelectChange);
            this.mltselPicRadiologists.changesMade += new MultiselectionPicker.changedMadeDelegate(ugridTranscriptionists_ChangesMade);
            this.ugridTranscriptionists.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(ugridTranscriptionists_BeforeSelectChange);
        }

        /// <summary>
        /// Opens the transcriptionists for radiologists configuration.
        /// </summary>
        /// <param name="fileName">Name of the file. It is not used.</param>
        public override ContentAreaBase Open(string fileName)
        {
            // Returns a new, unloaded instance; its data is read only when its Load event fires.
            return new TranscriptionistsForRadiologists();
        }

        /// <summary>
        /// Called for each picker edit. It only forwards the edit to FireDataChange, so the picker
        /// state is not copied anywhere until SaveToDictionary runs.
        /// </summary>
        private void ugridTranscriptionists_ChangesMade()
        {
            FireDataChange();
         }

        /// <summary>
        /// Runs while the old row is still selected, so SaveToDictionary reads that
        /// transcriptionist's key together with the picker contents shown for it. Without this
        /// step, edits made for the row being left would be lost, because AfterSelectChange then
        /// reloads the picker for the new row.
        /// </summary>
        private void ugridTranscriptionists_BeforeSelectChange(object sender, Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventArgs e)
        {
            if (HasChanges)
            {
                SaveToDictionary();
            }
        }

        /// <summary>
        /// When HasChanges is set, asks whether to save and returns the user's Yes or No; with no
        /// changes it returns No without showing anything.
        /// </summary>
        private System.Windows.Forms.DialogResult showMsgIfChangesMade()
        {
            if (HasChanges)
            {
                string message = GUIIntercept.ApplyTranslation("Transcriptionists to Radiologists mapping has changed. Do you want to save those changes?");

                System.Windows.Forms.DialogResult retValue = MessageBoxCS.Show(message, GUIIntercept.ApplyTranslation("Changes made"), System.Windows.Forms.MessageBoxButtons.YesNo, false);

                return retValue;
            }
            return System.Windows.Forms.DialogResult.No;
        }
      
        /// <summary>
        /// Reloads the picker for the newly selected transcriptionist. Any exception while building
        /// the tables or loading the picker is caught and reported. It is also recorded in
        /// mPickerLoadFailed, so a later SaveToDictionary cannot store the old picker contents
        /// under the new transcriptionist's key.
        /// </summary>
        private void ugridTranscriptionists_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            try
            {
                // With no row selected the picker is left as it was.
                if (this.ugridTranscriptionists.Selected.Rows.Count > 0)
                {
                    // The full radiologist list is rebuilt on every selection, so the picker
                    // always receives a new DataTable.
                    CreateRadiologistsDataSet();
                    // The key cell holds an Int32 because CreateTranscriptionistsDataSet types
                    // that column so; a dictionary entry for this key is preferred over RES_X_RES.
                    CreateSelectedRadiologistsDataSet((int)this.ugridTranscriptionists.Selected.Rows[0].Cells[mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName].Value);

                    // Headers for the available list. The role column appears only in the selected
                    // list below, and RESOURCE_ID_KEY has no title in either array.
                    KeyValuePair<string, string>[] RadiologistTitles = new KeyValuePair<string,string>[]
                {
                    new KeyValuePair<string, string>(mResource.RESOURCE_ID.RESOURCE_IDColumn.ColumnName, GUIIntercept.ApplyTranslation("ID")),
                    new KeyValuePair<string, string>(mResource.PERSON.LAST_NAMEColumn.ColumnName, GUIIntercept.ApplyTranslation(mResource.PERSON.LAST_NAMEColumn.ColumnName)),
                    new KeyValuePair<string, string>(mResource.PERSON.FIRST_NAMEColumn.ColumnName, GUIIntercept.ApplyTranslation(mResource.PERSON.FIRST_NAMEColumn.ColumnName)),
                    new KeyValuePair<string, string>(mOrganizationStructure.ORG_STRUCTURE.CODEColumn.ColumnName, GUIIntercept.ApplyTranslation("Location")),
                    new KeyValuePair<string, string>(mAssigningAuthority.ASSIGNING_AUTHORITY.DISPLAY_NAMEColumn.ColumnName, GUIIntercept.ApplyTranslation("Assigning Authority")),
                };

                    KeyValuePair<string, string>[] SelectedRadiologistTitles = new KeyValuePair<string,string>[]
                {
                    new KeyValuePair<string, string>(mResource.RESOURCE_ID.RESOURCE_IDColumn.ColumnName, GUIIntercept.ApplyTranslation("ID")),
                    new KeyValuePair<string, string>(mResource.PERSON.LAST_NAMEColumn.ColumnName, GUIIntercept.ApplyTranslation(mResource.PERSON.LAST_NAMEColumn.ColumnName)),
                    new KeyValuePair<string, string>(mResource.PERSON.FIRST_NAMEColumn.ColumnName, GUIIntercept.ApplyTranslation(mResource.PERSON.FIRST_NAMEColumn.ColumnName)),
                    new KeyValuePair<string, string>(mResourceRole.RESOURCE_ROLE.DESCRIPTIONColumn.ColumnName, GUIIntercept.ApplyTranslation("Role")),
                    new KeyValuePair<string, string>(mOrganizationStructure.ORG_STRUCTURE.CODEColumn.ColumnName, GUIIntercept.ApplyTranslation("Location")),
                    new KeyValuePair<string, string>(mAssigningAuthority.ASSIGNING_AUTHORITY.DISPLAY_NAMEColumn.ColumnName, GUIIntercept.ApplyTranslation("Assigning Authority")),
                };

                    // The last argument is the name of column 1 of the radiologist table. That is
                    // the RESOURCE_ID column, because CreateRadiologistsDataTable adds
                    // RESOURCE_ID_KEY first and RESOURCE_ID second.
                    mltselPicRadiologists.loadData(mRadiologists.Tables[0], mSelectedRadiologists.Tables[0], RadiologistTitles, SelectedRadiologistTitles, true, mRadiologists.Tables[0].Columns[1].ColumnName);
                    // Reset only after loadData returns; the catch below sets it when any step
                    // throws.
                    mPickerLoadFailed = false;
                }
            }
            catch (Exception)
            {
                mPickerLoadFailed = true;
                string message = GUIIntercept.ApplyTranslation("Loading radiologists for the selected transcriptionist failed.");
                MessageBoxCS.Show(message, GUIIntercept.ApplyTranslation("Load Failed"), System.Windows.Forms.MessageBoxButtons.OK, false);
            }
        }

        /// <summary>
        /// The order matters: CreateTranscriptionistsDataSet reads PERSON, ORG_STRUCTURE and
        /// ASSIGNING_AUTHORITY rows, and SetTranscriptionistsGrid needs mTranscriptionists. A
        /// failure anywhere is shown as one load-failure message, and the grid stays in whatever
        /// state it reached.
        /// </summary>
        private void TranscriptionistsForRadiologists_Load(object sender, EventArgs e)
        {
            try
            {
                // Created before the grid is bound, since both selection handlers read it.
                mRadiologistsForTranscriptionist = new Dictionary<int, List<int>>();

                mResource = new PersonResource();
                mTranscriptionistsToSign = new TranscriptionistsToSign();
                mResourceRole = new ResourceRole();
                mOrganizationStructure = new OrganizationStructure();
                mAssigningAuthority = new AssigningAuthority();

                // These loads must finish before any derived table is built, because every derived
                // table comes from Select calls on these tables.
                RISDataStore.getInstance().loadLookupTable(mResource);
                RISDataStore.getInstance().loadLookupTable(mTranscriptionistsToSign);
                RISDataStore.getInstance().loadLookupTable(mResourceRole);
                RISDataStore.getInstance().loadLookupTable(mOrganizationStructure);
                RISDataStore.getInstance().loadLookupTable(mAssigningAuthority);

                CreateTranscriptionistsDataSet();

                SetTranscriptionistsGrid();
            }
            catch (Exception)
            {
                string message = GUIIntercept.ApplyTranslation("Loading transcriptionists to radiologists mapping failed.");
                MessageBoxCS.Show(message, GUIIntercept.ApplyTranslation("Load Failed"), System.Windows.Forms.MessageBoxButtons.OK, false);
            }

        } 

        /// <summary>
        /// Binds the grid to the transcriptionist table and styles it. Column captions are set by
        /// position, so they rely on the column order fixed in CreateTranscriptionistsDataSet.
        /// </summary>
        private void SetTranscriptionistsGrid()
        {
            this.ugridTranscriptionists.DataSource = mTranscriptionists.Tables[0];
            this.ugridTranscriptionists.DataMember = string.Empty;
            this.ugridTranscriptionists.DisplayLayout.Bands[0].Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugridTranscriptionists.DisplayLayout.Bands[0].Columns[mResource.PERSON.LAST_NAMEColumn.ColumnName].SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
            ugridTranscriptionists.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            ugridTranscriptionists.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;

            // Column 0 is RESOURCE_ID_KEY and gets the caption ID; column 1, the RESOURCE_ID text,
            // is hidden.
            ugridTranscriptionists.DisplayLayout.Bands[0].Columns[mTranscriptionists.Tables[0].Columns[0].ColumnName].Header.Caption = GUIIntercept.ApplyTranslation("ID"); 
            ugridTranscriptionists.DisplayLayout.Bands[0].Columns[mTranscriptionists.Tables[0].Columns[1].ColumnName].Hidden = true;
            ugridTranscriptionists.DisplayLayout.Bands[0].Columns[mTranscriptionists.Tables[0].Columns[2].ColumnName].Header.Caption = GUIIntercept.ApplyTranslation(mResource.PERSON.LAST_NAMEColumn.ColumnName);
            ugridTranscriptionists.DisplayLayout.Bands[0].Columns[mTranscriptionists.Tables[0].Columns[3].ColumnName].Header.Caption = GUIIntercept.ApplyTranslation(mResource.PERSON.FIRST_NAMEColumn.ColumnName);
            ugridTranscriptionists.DisplayLayout.Bands[0].Columns[mTranscriptionists.Tables[0].Columns[4].ColumnName].Header.Caption = GUIIntercept.ApplyTranslation("Location");
            ugridTranscriptionists.DisplayLayout.Bands[0].Columns[mTranscriptionists.Tables[0].Columns[5].ColumnName].Header.Caption = GUIIntercept.ApplyTranslation("Assigning Authority");

            // Selects the first row so the picker has a transcriptionist to show. With an empty
            // table Rows[0] throws, and the Load handler's catch reports the load as failed.
            this.ugridTranscriptionists.Selected.Rows.Add(this.ugridTranscriptionists.Rows[0]);
        }

        /// <summary>
        /// Builds a six-column table with one row for each RESOURCE_ID row that has the configured
        /// transcriptionist role. Names, location and assigning authority are filled by key lookups
        /// in the other loaded tables, and a lookup that finds no row leaves its cell DBNull.
        /// </summary>
        private void CreateTranscriptionistsDataSet()
        {
            DataRow[] TranscriptionistRows;
            // The role key is appended without quotes, so Select compares it as a number; a key of
            // 4 gives "<role key column> = 4".
            string filter = mResource.RESOURCE_ID.RESOURCE_ROLE_KEYColumn.ColumnName + " = " + GUIConfiguration.getInstance().TranscriptionistRoleKey;

            TranscriptionistRows = mResource.RESOURCE_ID.Select(filter);

            mTranscriptionists = new DataSet();
            DataTable dTable = new DataTable("Transcriptionists");
            DataColumn dCol = new DataColumn();

            // The order should be alligned with Radiologists DataTable
            dCol.DataType = System.Type.GetType("System.Int32");
            dCol.ColumnName = mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mResource.RESOURCE_ID.RESOURCE_IDColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mResource.PERSON.LAST_NAMEColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mResource.PERSON.FIRST_NAMEColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mOrganizationStructure.ORG_STRUCTURE.CODEColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mAssigningAuthority.ASSIGNING_AUTHORITY.DISPLAY_NAMEColumn.ColumnName;
            dTable.Columns.Add(dCol);

            // RESOURCE_ID_KEY is the primary key, so two RESOURCE_ID rows with the same key would
            // make Rows.Add throw a ConstraintException.
            dTable.PrimaryKey = new DataColumn[] { dTable.Columns[mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName] };

            foreach (DataRow item in TranscriptionistRows)
            {
                DataRow row = dTable.NewRow();
                row[mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName] = item[mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName];

                // Only the first matching PERSON row is used; a resource without one keeps empty
                // name cells.
                filter = mResource.PERSON.PERSON_KEYColumn.ColumnName + " = " + item[mResource.RESOURCE_ID.PERSON_KEYColumn.ColumnName];
                DataRow[] rows = mResource.PERSON.Select(filter);

                if (rows.Length > 0)
                {
                    row[mResource.PERSON.LAST_NAMEColumn.ColumnName] = rows[0][mResource.PERSON.LAST_NAMEColumn.ColumnName];
                    row[mResource.PERSON.FIRST_NAMEColumn.ColumnName] = rows[0][mResource.PERSON.FIRST_NAMEColumn.ColumnName];
                }

                filter = mOrganizationStructure.ORG_STRUCTURE.ORG_STRUCTURE_KEYColumn.ColumnName + " = " + item[mResource.RESOURCE_ID.ORG_STRUCTURE_KEYColumn.ColumnName];
                DataRow[] OrgStructureRows = mOrganizationStructure.ORG_STRUCTURE.Select(filter);

                if (OrgStructureRows.Length > 0)
                {
                    // Location joins code and description, e.g. code MR and description Main
                    // Radiology give "MR - Main Radiology".
                    row[mOrganizationStructure.ORG_STRUCTURE.CODEColumn.ColumnName] = OrgStructureRows[0][mOrganizationStructure.ORG_STRUCTURE.CODEColumn.ColumnName] + " - " + OrgStructureRows[0][mOrganizationStructure.ORG_STRUCTURE.DESCRIPTIONColumn.ColumnName];
                }

                row[mResource.RESOURCE_ID.RESOURCE_IDColumn.ColumnName] = item[mResource.RESOURCE_ID.RESOURCE_IDColumn.ColumnName];

                // DBNull converts to an empty string, so a resource without an assigning authority
                // skips the lookup and keeps an empty cell.
                if (item[mResource.RESOURCE_ID.ASSIGNING_AUTHORITYColumn.ColumnName].ToString() != "")
                {
                    filter = mAssigningAuthority.ASSIGNING_AUTHORITY.ASSIGNING_AUTHORITY_KEYColumn.ColumnName + " = " + item[mResource.RESOURCE_ID.ASSIGNING_AUTHORITYColumn.ColumnName];
                    DataRow[] AssigningAuthRows = mAssigningAuthority.ASSIGNING_AUTHORITY.Select(filter);

                    if (AssigningAuthRows.Length > 0)
                    {
                        row[mAssigningAuthority.ASSIGNING_AUTHORITY.DISPLAY_NAMEColumn.ColumnName] = AssigningAuthRows[0][mAssigningAuthority.ASSIGNING_AUTHORITY.DISPLAY_NAMEColumn.ColumnName];
                    }
                }
                
                dTable.Rows.Add(row);
            }

            mTranscriptionists.Tables.Add(dTable);
        }

        /// <summary>
        /// Uses the same role-filter pattern as the transcriptionist table, but with the configured
        /// radiologist role key.
        /// </summary>
        private void CreateRadiologistsDataSet()
        {
            DataRow[] RadiologistRows;

            string filter = mResource.RESOURCE_ID.RESOURCE_ROLE_KEYColumn.ColumnName + " = " + GUIConfiguration.getInstance().RadiologistRoleKey;

            RadiologistRows = mResource.RESOURCE_ID.Select(filter);

            mRadiologists = new DataSet();

            mRadiologists.Tables.Add(CreateRadiologistsDataTable(RadiologistRows));
        }

        /// <summary>
        /// Picks the source of the picker's selected list. A dictionary entry holds pending edits,
        /// so it wins over RES_X_RES even when its list is empty, in which case the
        /// transcriptionist is shown with no radiologists.
        /// </summary>
        private void CreateSelectedRadiologistsDataSet(int Transcriptionist_Resource_Key)
        {
            if (this.mRadiologistsForTranscriptionist.ContainsKey(Transcriptionist_Resource_Key))
            {
                CreateSelectedRadiologistsDataSetFromDictionary(Transcriptionist_Resource_Key);
            }
            else
            {
                CreateSelectedRadiologistsDataSetFromDB(Transcriptionist_Resource_Key);
            }
        }

        /// <summary>
        /// Builds an IN filter from the cached keys and selects matching RESOURCE_ID rows. An empty
        /// list passes null instead, which yields a table with all columns and no rows.
        /// </summary>
        private void CreateSelectedRadiologistsDataSetFromDictionary(int Transcriptionist_Resource_Key)
        {
            DataRow[] RadiologistRows;

            string filter = "";
            StringBuilder elements = new StringBuilder();

            if (this.mRadiologistsForTranscriptionist[Transcriptionist_Resource_Key].Count > 0)
            {
                elements = elements.Append(mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName + " in (");

                foreach (int iResource in this.mRadiologistsForTranscriptionist[Transcriptionist_Resource_Key])
                {
                    elements = elements.Append(iResource + ",");
                }

                // Drops the trailing comma: [3, 7] first gives "KEY in (3,7," and this step plus
                // the appended ")" yields "KEY in (3,7)".
                elements.Remove(elements.Length - 1, 1);
                elements.Append(")");

                filter = elements.ToString();

                // This matches keys only, with no role filter; cached keys that have no
                // RESOURCE_ID row are dropped silently.
                RadiologistRows = mResource.RESOURCE_ID.Select(filter);
                elements = null;
            }
            else
            {
                RadiologistRows = null;
            }
            mSelectedRadiologists = new DataSet();

            mSelectedRadiologists.Tables.Add(CreateRadiologistsDataTable(RadiologistRows));
        }

        /// <summary>
        /// Reads the stored links: every RES_X_RES row whose child column equals the
        /// transcriptionist key, whatever its ACTIVE value. Their parent keys go into the same kind
        /// of IN filter used for cached keys.
        /// </summary>
        private void CreateSelectedRadiologistsDataSetFromDB(int Transcriptionist_Resource_Key)
        {
            DataRow[] RadiologistRows;
            DataRow[] TransToSignRows;

            string filter = "";

            filter = mTranscriptionistsToSign.RES_X_RES.CHILD_RESOURCE_IDColumn.ColumnName + " = " + Transcriptionist_Resource_Key;

            // By default DataTable.Select returns current rows only, so rows deleted but not yet
            // written back are left out.
            TransToSignRows = mTranscriptionistsToSign.RES_X_RES.Select(filter);

            StringBuilder elements = new StringBuilder();

            if (TransToSignRows.Length > 0)
            {
                elements = elements.Append(mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName + " in (");

                foreach (DataRow row in TransToSignRows)
                {
                    elements = elements.Append(row[mTranscriptionistsToSign.RES_X_RES.PARENT_RESOURCE_IDColumn.ColumnName] + ",");
                }

                elements.Remove(elements.Length - 1, 1);
                elements.Append(")");

                filter = elements.ToString();

                RadiologistRows = mResource.RESOURCE_ID.Select(filter);
                elements = null;
            }
            else
            {
                RadiologistRows = null;
            }
            mSelectedRadiologists = new DataSet();

            mSelectedRadiologists.Tables.Add(CreateRadiologistsDataTable(RadiologistRows));
        }

        /// <summary>
        /// Builds the seven-column radiologist table used for both picker lists. The role
        /// description is inserted as column 4, so only the first four columns keep the same
        /// positions as in the transcriptionist table.
        /// </summary>
        private DataTable CreateRadiologistsDataTable(DataRow[] RadiologistRows)
        {
            string filter = "";
            DataTable dTable = new DataTable("Radiologists");
            DataColumn dCol = new DataColumn();

            // The order should be alligned with Transcriptionist DataTable
            dCol.DataType = System.Type.GetType("System.Int32");
            dCol.ColumnName = mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mResource.RESOURCE_ID.RESOURCE_IDColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mResource.PERSON.LAST_NAMEColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mResource.PERSON.FIRST_NAMEColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mResourceRole.RESOURCE_ROLE.DESCRIPTIONColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mOrganizationStructure.ORG_STRUCTURE.CODEColumn.ColumnName;
            dTable.Columns.Add(dCol);

            dCol = new DataColumn();
            dCol.DataType = System.Type.GetType("System.String");
            dCol.ColumnName = mAssigningAuthority.ASSIGNING_AUTHORITY.DISPLAY_NAMEColumn.ColumnName;
            dTable.Columns.Add(dCol);

            // A key listed twice in an IN filter still returns its RESOURCE_ID row once, so this
            // primary key does not reject repeated links.
            dTable.PrimaryKey = new DataColumn[] { dTable.Columns[mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName] };

            // Null means no linked radiologists; the table is still returned with every column so
            // the picker gets the same schema.
            if (RadiologistRows != null)
            {
                foreach (DataRow item in RadiologistRows)
                {
                    DataRow row = dTable.NewRow();
                    row[mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName] = item[mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName];

                    filter = mResource.PERSON.PERSON_KEYColumn.ColumnName + " = " + item[mResource.RESOURCE_ID.PERSON_KEYColumn.ColumnName];
                    DataRow[] rows = mResource.PERSON.Select(filter);

                    if (rows.Length > 0)
                    {
                        row[mResource.PERSON.LAST_NAMEColumn.ColumnName] = rows[0][mResource.PERSON.LAST_NAMEColumn.ColumnName];
                        row[mResource.PERSON.FIRST_NAMEColumn.ColumnName] = rows[0][mResource.PERSON.FIRST_NAMEColumn.ColumnName];
                    }

                    // The selected list is not filtered by role, so this column shows the role
                    // each linked resource actually has.
                    filter = mResourceRole.RESOURCE_ROLE.RESOURCE_ROLE_KEYColumn.ColumnName + " = " + item[mResource.RESOURCE_ID.RESOURCE_ROLE_KEYColumn.ColumnName];
                    DataRow[] ResourceRoleRows = mResourceRole.RESOURCE_ROLE.Select(filter);

                    if (ResourceRoleRows.Length > 0)
                    {
                        row[mResourceRole.RESOURCE_ROLE.DESCRIPTIONColumn.ColumnName] = ResourceRoleRows[0][mResourceRole.RESOURCE_ROLE.DESCRIPTIONColumn.ColumnName];
                    }


                    filter = mOrganizationStructure.ORG_STRUCTURE.ORG_STRUCTURE_KEYColumn.ColumnName + " = " + item[mResource.RESOURCE_ID.ORG_STRUCTURE_KEYColumn.ColumnName];
                    DataRow[] OrgStructureRows = mOrganizationStructure.ORG_STRUCTURE.Select(filter);

                    if (OrgStructureRows.Length > 0)
                    {
                        row[mOrganizationStructure.ORG_STRUCTURE.CODEColumn.ColumnName] = OrgStructureRows[0][mOrganizationStructure.ORG_STRUCTURE.CODEColumn.ColumnName] + " - " + OrgStructureRows[0][mOrganizationStructure.ORG_STRUCTURE.DESCRIPTIONColumn.ColumnName];
                    }

                    row[mResource.RESOURCE_ID.RESOURCE_IDColumn.ColumnName] = item[mResource.RESOURCE_ID.RESOURCE_IDColumn.ColumnName];

                    if (item[mResource.RESOURCE_ID.ASSIGNING_AUTHORITYColumn.ColumnName].ToString() != "")
                    {
                        filter = mAssigningAuthority.ASSIGNING_AUTHORITY.ASSIGNING_AUTHORITY_KEYColumn.ColumnName + " = " + item[mResource.RESOURCE_ID.ASSIGNING_AUTHORITYColumn.ColumnName];
                        DataRow[] AssigningAuthRows = mAssigningAuthority.ASSIGNING_AUTHORITY.Select(filter);

                        if (AssigningAuthRows.Length > 0)
                        {
                            row[mAssigningAuthority.ASSIGNING_AUTHORITY.DISPLAY_NAMEColumn.ColumnName] = AssigningAuthRows[0][mAssigningAuthority.ASSIGNING_AUTHORITY.DISPLAY_NAMEColumn.ColumnName];
                        }
                    }
                    
                    dTable.Rows.Add(row);
                }
            }
            return dTable;
        }

        /// <summary>
        /// Copies the current picker state first, because BeforeSelectChange captures it only when
        /// the selection moves; without this, the last transcriptionist's edits would not be
        /// written. Any exception makes Save return false without a message.
        /// </summary>
        public override bool Save()
        {
            try
            {
                SaveToDictionary();
                SaveFromDictionaryToDB();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// For each transcriptionist in the dictionary, replaces all of its RES_X_RES rows with one
        /// active row per cached radiologist. For {12: [3, 7]} it deletes every row with child 12
        /// and adds (child 12, parent 3, Y) and (child 12, parent 7, Y). An empty list leaves no
        /// rows, and transcriptionists never captured keep their rows untouched.
        /// </summary>
        private void SaveFromDictionaryToDB()
        {
            foreach (int transcriptionistID in this.mRadiologistsForTranscriptionist.Keys)
            {
                string filter = mTranscriptionistsToSign.RES_X_RES.CHILD_RESOURCE_IDColumn.ColumnName + " = " + transcriptionistID;
                DataRow[] rows = mTranscriptionistsToSign.RES_X_RES.Select(filter);

                foreach (DataRow row in rows)
                {
                    // Delete marks rows loaded from the store for removal on update; rows added
                    // since the last load are removed at once.
                    row.Delete();
                }

                foreach (int radiologistID in this.mRadiologistsForTranscriptionist[transcriptionistID])
                {
                    DataRow newRow = mTranscriptionistsToSign.RES_X_RES.NewRow();

                    newRow[mTranscriptionistsToSign.RES_X_RES.CHILD_RESOURCE_IDColumn.ColumnName] = transcriptionistID;
                    newRow[mTranscriptionistsToSign.RES_X_RES.PARENT_RESOURCE_IDColumn.ColumnName] = radiologistID;
                    newRow[mTranscriptionistsToSign.RES_X_RES.ACTIVEColumn.ColumnName] = "Y";

                    mTranscriptionistsToSign.RES_X_RES.Rows.Add(newRow);
                }
            }
            
            // Sends deletions and additions of mTranscriptionistsToSign together in one call.
            RISDataStore.getInstance().updateLookupTable(mTranscriptionistsToSign);
            // Just to make it in sync to DB.
            RISDataStore.getInstance().loadLookupTable(mTranscriptionistsToSign);
            // Both clears come after the reload, so the next selection reads the fresh RES_X_RES
            // rows rather than a stale dictionary entry. If the update throws, the clears are
            // skipped and the edits stay pending.
            ClearChanges();
            ClearDictionary();
        }

        /// <summary>
        /// Stores the picker's selected rows in the dictionary under the key of the selected grid
        /// row, replacing any earlier list. It needs a selected row and reads Cells[0], which holds
        /// RESOURCE_ID_KEY because of the table's column order.
        /// </summary>
        private void SaveToDictionary()
        {
            // After a failed picker load the picker does not show the selected transcriptionist's
            // radiologists, so nothing is stored.
            if (mPickerLoadFailed)
            {
                return;
            }
            DataTable dtSelected = mltselPicRadiologists.getSelectedDataDT();
            int Transcriptionist_Resource_ID = (int)this.ugridTranscriptionists.Selected.Rows[0].Cells[0].Value;

            if (this.mRadiologistsForTranscriptionist.ContainsKey(Transcriptionist_Resource_ID))
            {
                // An existing list is cleared and refilled, so the entry matches the picker's
                // current selection exactly, including an empty one.
                this.mRadiologistsForTranscriptionist[Transcriptionist_Resource_ID].Clear();
            }
            else
            {
                this.mRadiologistsForTranscriptionist[Transcriptionist_Resource_ID] = new List<int>();
            }

            foreach (DataRow row in dtSelected.Rows)
            {
                // This cast succeeds only while the picker's table holds RESOURCE_ID_KEY as the
                // Int32 that CreateRadiologistsDataTable gives it.
                this.mRadiologistsForTranscriptionist[Transcriptionist_Resource_ID].Add((int)row[mResource.RESOURCE_ID.RESOURCE_ID_KEYColumn.ColumnName]);
            }
        }

        /// <summary>
        /// Empties each list and then removes all entries, leaving the dictionary ready for new
        /// edits.
        /// </summary>
        private void ClearDictionary()
        {
            foreach (int transcriptionistID in this.mRadiologistsForTranscriptionist.Keys)
            {
                this.mRadiologistsForTranscriptionist[transcriptionistID].Clear();
            }
            this.mRadiologistsForTranscriptionist.Clear();
        }
    }
}
