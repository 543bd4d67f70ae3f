using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.UI.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets
{
    /// <summary>
    /// The lookup tables screen. The solution explorer lists the lookup DataSets of the chosen
    /// lookup level (server table LOOKUP_TABLE_INDEX) and the site's local lookup tables (rows of
    /// LOCAL_LOOKUPTABLE sharing a TABLE_NAME); an opened one shows each of its tables in a grid
    /// formatted for that table.
    /// </summary>
    public class LookupDatasets : ContentAreaBase
    {
        private const string csIndexName = "LOOKUP_TABLE_INDEX";

        private readonly TabControl mTabs = new TabControl();
        private DataSet mDataSet;
        private bool mLocalLookup;

        public LookupDatasets()
        {
            DisplayName = "Lookups";
            DisplayNameSingular = "Lookup Table";
            GroupName = "Config/Data";
            Suffix = "Lookup";
            AccessibleName = "Studio.ConfigData.Lookups";
            ShowInSolutionExplorer = true;
            NameValidationRegex = "^[A-Za-z][A-Za-z0-9_]*$";
            mTabs.Dock = DockStyle.Fill;
            Controls.Add(mTabs);
        }

        /// <summary>
        /// False, with the first cell in error activated, while a row of the grid holds errors.
        /// </summary>
        public static bool IsValid(UltraGrid grid)
        {
            return DataDictionaryLookupFields.IsValid(grid);
        }

        /// <summary>
        /// The explorer lists the lookup tables of a lookup level.
        /// </summary>
        public override bool ExplorerShowLevelsEnabled()
        {
            return true;
        }

        /// <summary>
        /// The lookup DataSets up to the explorer's level (every one at level 0, "R&amp;D Only"; a
        /// level below 0 stands for the first level) and the local lookup tables, the latter
        /// marked "&lt;&gt;", sorted by their translated names.
        /// </summary>
        public override List<TreeNode> GetExplorerItems()
        {
            decimal level = ExplorerLevel < 0 ? MainShell.FindFirstLookupLevel() : ExplorerLevel;
            List<LookupTableNamesWithTranslation> names = new List<LookupTableNamesWithTranslation>();
            foreach (DataRow row in LookupIndex().Rows)
            {
                if (level == 0 || Convert.ToDecimal(row["LOOKUP_LEVEL_KEY"]) <= level)
                {
                    names.Add(new LookupTableNamesWithTranslation(GUIIntercept.ApplyTranslation((string)row["DATA_SET_NAME"], true), (string)row["DATA_SET_NAME"]));
                }
            }
            foreach (string name in LocalLookupNames())
            {
                names.Add(new LookupTableNamesWithTranslation("<" + GUIIntercept.ApplyTranslation(name, true) + ">", name));
            }
            names.Sort();
            return names.Select(n => new TreeNode(n.ToString()) { Tag = n.GetRealName() }).ToList();
        }

        /// <summary>
        /// A screen showing the lookup DataSet or local lookup table of that name.
        /// </summary>
        public override ContentAreaBase Open(string name)
        {
            LookupDatasets screen = new LookupDatasets();
            screen.Name = name;
            screen.mLocalLookup = !LookupIndex().Rows.Cast<DataRow>().Any(r => string.Equals((string)r["DATA_SET_NAME"], name, StringComparison.OrdinalIgnoreCase));
            screen.mDataSet = screen.mLocalLookup ? new LocalLookupTable() : RISDataStore.getInstance().getLookupTable(name);
            screen.LoadData();
            return screen;
        }

        /// <summary>
        /// A new local lookup table; its name must not be taken by another lookup table.
        /// </summary>
        public override ContentAreaBase CreateNew(string name)
        {
            if (LookupIndex().Rows.Cast<DataRow>().Select(r => (string)r["DATA_SET_NAME"]).Concat(LocalLookupNames()).Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ConstraintException("Column 'TABLE_NAME' is constrained to be unique.  Value '" + name + "' is already present.");
            }
            return Open(name);
        }

        /// <summary>
        /// Refused while a grid holds a cell in error; else sends the changes and reloads.
        /// </summary>
        public override bool Save()
        {
            for (int i = 0; i < mDataSet.Tables.Count; i++)
            {
                UltraGrid grid = (UltraGrid)mTabs.TabPages[i].Controls[0];
                grid.UpdateData();
                MarkErrors(mDataSet.Tables[i]);
                if (!IsValid(grid))
                {
                    MessageBoxCS.Show("Please correct the highlighted values before saving.", "Vue RIS");
                    return false;
                }
            }
            RISDataStore.getInstance().updateLookupTable(mDataSet);
            LoadData();
            ClearChanges();
            MainShell.FindInstance(this).RefreshSolutionExplorer(this);
            return true;
        }

        private static DataTable LookupIndex()
        {
            return RISDataStore.getInstance().getLookupTable(csIndexName).Tables[csIndexName];
        }

        private static IEnumerable<string> LocalLookupNames()
        {
            LocalLookupTable local = new LocalLookupTable();
            RISDataStore.getInstance().loadLookupTable(local);
            return local.LOCAL_LOOKUPTABLE.Cast<LocalLookupTable.LOCAL_LOOKUPTABLERow>().Where(r => !r.IsTABLE_NAMENull()).Select(r => r.TABLE_NAME).Distinct();
        }

        /// <summary>
        /// Reads the DataSet and shows one grid per table, each formatted by the formatter of its
        /// table.
        /// </summary>
        private void LoadData()
        {
            mDataSet.Clear();
            RISDataStore.getInstance().loadLookupTable(mDataSet);
            for (int i = 0; i < mDataSet.Tables.Count; i++)
            {
                DataTable table = mDataSet.Tables[i];
                if (mTabs.TabPages.Count <= i)
                {
                    mTabs.TabPages.Add(NewGrid(table));
                }
                LookupTableGridFormatterFactory.getFormatter(table.TableName).FormatUltraGrid((UltraGrid)mTabs.TabPages[i].Controls[0]);
            }
        }

        /// <summary>
        /// A tab with a grid showing the table; a local lookup table shows its own rows, new ones
        /// taking its name.
        /// </summary>
        private TabPage NewGrid(DataTable table)
        {
            UltraGrid grid = new UltraGrid();
            grid.Dock = DockStyle.Fill;
            grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.TemplateOnBottom;
            grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.True;
            grid.DisplayLayout.Override.SupportDataErrorInfo = SupportDataErrorInfo.RowsAndCells;
            TabPage page = new TabPage(GUIIntercept.ApplyTranslation(table.TableName, true));
            page.Controls.Add(grid);
            if (mLocalLookup)
            {
                table.Columns["TABLE_NAME"].DefaultValue = Name;
                grid.DataSource = new DataView(table, "TABLE_NAME = '" + UtilsLib.EscapeChars(Name) + "'", null, DataViewRowState.CurrentRows);
                grid.DisplayLayout.Bands[0].Columns["TABLE_NAME"].Hidden = true;
            }
            else
            {
                grid.DataSource = table;
            }
            grid.DisplayLayout.MaxBandDepth = 1;
            foreach (DataColumn key in table.PrimaryKey.Where(c => c.AutoIncrement))
            {
                grid.DisplayLayout.Bands[0].Columns[key.ColumnName].Hidden = true;
            }
            UtilsLib.ModifyGridHeaders(ref grid);
            table.RowChanged += Table_RowChanged;
            table.RowDeleted += Table_RowChanged;
            return page;
        }

        private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Marks the rows whose required value is empty; in a local lookup table the code is
        /// required and unique.
        /// </summary>
        private void MarkErrors(DataTable table)
        {
            List<DataRow> rows = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && (!mLocalLookup || Name.Equals(r["TABLE_NAME"]))).ToList();
            foreach (DataRow row in rows)
            {
                row.ClearErrors();
                foreach (DataColumn column in table.Columns)
                {
                    if ((!column.AllowDBNull && !column.AutoIncrement || mLocalLookup && column.ColumnName == "CODE") && row[column].ToString().Trim().Length == 0)
                    {
                        row.SetColumnError(column, GUIIntercept.ApplyTranslation("Is required.", true));
                    }
                }
                if (mLocalLookup && rows.Count(r => string.Equals(r["CODE"].ToString(), row["CODE"].ToString(), StringComparison.OrdinalIgnoreCase)) > 1)
                {
                    row.SetColumnError("CODE", GUIIntercept.ApplyTranslation("Must be unique.", true));
                }
            }
        }
    }
}
