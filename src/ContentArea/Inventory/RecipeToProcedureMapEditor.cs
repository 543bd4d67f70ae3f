/*
 * Lets the user link inventory recipes to procedure codes and saves those links. On Load it fills
 * the Inventory, ProcedureCodes and organization datasets from the shared RISDataStore, caches
 * their column names, and binds three grids: procedures, all active recipes, and a view over the
 * recipe-to-procedure link table. Activating a procedure filters the link view to that procedure's
 * key, fills two display columns (code with description, organization path), and hides already
 * linked recipes from the all-recipes grid. Add and remove actions create or delete link rows in
 * memory and raise a data change. Save first checks procedure rows for a duplicate-code column
 * error, then writes and reloads the Inventory dataset and reactivates the procedure that was
 * active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.Lib;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.UI.Utils;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Inventory
{
    using Inventory = Velneto.RISr2.Datastore.WebReference.Inventory;

    /// <summary>
    /// Editor that maps inventory recipes to procedure codes.
    /// </summary>
    public class RecipeToProcedureMapEditor : ContentAreaBase    {
        #region Private Constants

        /// <summary>
        /// Header caption used both for the concatenated code-and-description column of the
        /// selected grid and for the code column of the all-recipes grid.
        /// </summary>
        private const string RecipeCodeDescriptionColumnText = "Recipe Code and Description";
        private const string DescriptionColumnText = "Description";
        private const string CodeColumnText = "Code";

        /// <summary>
        /// Name of a string column that LoadGridlWithSelectedProcedure adds to the link table, only
        /// when missing, to hold "code - description" display text.
        /// </summary>
        private const string RecipeConcatColumnName = "RECIPE_CATEGORY_CODE_DESC";

        /// <summary>
        /// Condition text passed to Debug.Assert in the catch blocks of SelectRecipe and
        /// UnselectRecipes; the asserted condition always holds inside a catch, so the assert does
        /// not fire.
        /// </summary>
        private const string AssertionExpression = "null != ex";
        private const string AssertionMessage = "This assertion avoids 'variable declared but never used' warnings at compile time, is discarded in Release builds and allows debug-time inspection of the exception; in future, the build may 'fail on warnings'.";

        /// <summary>
        /// Column error text written by ValidateNameColumnValueInRecipeDataSet;
        /// DuplicateRecipeCodeExists and the clearing loop recognise a duplicate only by comparing
        /// a row's error with this exact constant.
        /// </summary>
        private const string InventoryCodeUniquenessConstraintViolation = "Duplicate code not allowed.";
        /// <summary>
        /// Shown by DuplicateRecipeCodeExists just before Save returns false without writing.
        /// </summary>
        private const string InventoryCodeUniquenessConstraintViolationUser = "Please resolve duplicate Inventory Item names before proceeding.";

        /// <summary>
        /// Prefix of the message shown when adding or removing links throws; the exception text
        /// follows after a blank line, and the same prefix is used for removals too.
        /// </summary>
        private const string RecipeDragDropException = "An Inventory recipe must be selected before associating a procedure";

        /// <summary>
        /// Shown by the context menu handlers when their grid has no selected rows.
        /// </summary>
        private const string AdditionFailureMessage = "There are no Inventory recipes selected for addition. Please select a recipe and retry.";
        private const string RemovalFailureMessage = "There are no Inventory recipes selected for removal. Please select a recipe and retry.";

        /// <summary>
        /// Column of the table returned by
        /// OrganizationStructureHelper.GetOrganizationStructureWithFullFath holding each
        /// organization's path; used for the selected grid's organization text and for the value
        /// list of the all-recipes grid.
        /// </summary>
        private const string sFullPathColumnName = "FULL_PATH";
        #endregion

        #region Instance Fields

        /// <summary>
        /// Holds recipes and recipe-to-procedure links; created in LoadDatasetData and cleared and
        /// reloaded after each save.
        /// </summary>
        private Inventory _dsInventory;
        /// <summary>
        /// Procedure lookup data; Save passes only the Inventory dataset to updateLookupTable, so
        /// edits here are not written back by this editor.
        /// </summary>
        private ProcedureCodes  _dsProcedureCodes;

        /// <summary>
        /// Column names cached from the typed tables by LoadDatasetData so grid columns and Select
        /// filters can be addressed by string; all are null until the Load handler has run.
        /// </summary>
        private string _dsRecipeKeyColumnName;
        private string _dsRecipeCodeColumnName;
        private string _dsRecipeDescrColumnName;
        private string _dsRecipeActiveColumnName;
        private string _dsRecipeLastUpdatedColumnName;
        private string _dsRecipeOrgStrColumnName;

        /// <summary>
        /// Link table names: its own key, the procedure key, the recipe key
        /// (_dsSelectedRecipeColumnName), the active flag and the timestamp.
        /// </summary>
        private string _dsSelectedRecipeKeyColumnName;
        private string _dsSelectedRecipeProcCodeColumnName;
        private string _dsSelectedRecipeActiveColumnName;
        private string _dsSelectedRecipeLastUpdatedColumnName;
        private string _dsSelectedRecipeColumnName;
        
        /// <summary>
        /// Procedure table names; apart from the key, code and description, they are only used to
        /// hide columns in InitInventoryProceduresGrid.
        /// </summary>
        private string _dsProcedureCodeKeyColumn;
        private string _dsProcedureVersionColumn;
        private string _dsProcedureCodeColumn;
        private string _dsProcedureCodeDescriptionColumn;
        private string _dsProcedureCodeDefaultRPCodeColumn;
        private string _dsProcedureCodeDefaultSPSCodeColumn;
        private string _dsProcedureCodeActiveColumn;
        private string _dsProcedureCodeRequiredLateralityColumn;
        private string _dsProcedureCodeLastUpdatedColumn;
        private string _dsProcedureCodeCodingSchemaColumn;
        private string _dsProcedureCodeBillingCodeColumn;
        private string _dsProcedureCodeChargeAmountColumn;
        private string _dsProcedureCodeTechRVUColumn;
        private string _dsProcedureCodeProfRVUColumn;
        private string _dsProcedureCodeOtherRVU1Column;
        private string _dsProcedureCodeOtherRVU2Column;

        /// <summary>
        /// Typed table shortcuts: _dtSelectedRecipes is the link table and _dtPossibleRecipe the
        /// recipe table, both inside _dsInventory, so they are refilled in place when that dataset
        /// is reloaded.
        /// </summary>
        private ProcedureCodes.PROCEDURE_CODEDataTable _dtProcedures;
        private Inventory.INVENTORY_RECIPE_X_PROCDataTable _dtSelectedRecipes;
        private Inventory.INVENTORY_RECIPEDataTable _dtPossibleRecipe;
        /// <summary>
        /// Loaded with the other lookups; used here only for the name of its key column when
        /// resolving organization paths.
        /// </summary>
        private OrganizationStructure mOrganizationStructure;
        
        /// <summary>
        /// View over the link table bound to the selected grid; its RowFilter limits it to the
        /// current procedure's links.
        /// </summary>
        private DataView _dvuSelectedRecepiesGrid;
        /// <summary>
        /// View over the recipe table bound to the all-recipes grid, filtered to active recipes.
        /// </summary>
        private DataView _dvuRecepiesGrid;

        /// <summary>
        /// Translated prefix of the lower group box title; SetGroupboxTitle appends a cell value of
        /// the current procedure.
        /// </summary>
        private readonly string _titlePrefixCategoryGroupbox = GUIIntercept.ApplyTranslation("Editing Item: ", true);
        #endregion

        #region Designer Variables

        private UltraGroupBox gbxInventoryItems;
        private UltraGroupBox gbxSelectedCategories;
        private UltraGroupBox gbxAllCategories;
        private GroupBox gbxRecipesAndSelectedCategories;
        private Panel panelRecipesAndSelectedCategories;
        private UltraGrid ugInventoryRecepies;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugInventoryProcedures;
        private UltraGrid ugInventorySelectedRecepies;
        private ContextMenuStrip cntxtMenu_ugInventoryCatgories;
        private ToolStripMenuItem cntxtMenuItem_AddCategoryToSelected;

        private Button btnAddRecipe;
        private Button btnRemoveRecipe;
        private SplitContainer RecipeSplitter;
        private SplitContainer ProcedureSplitter;
        private System.Windows.Forms.CheckBox chkDisplayinActive;
        private ContextMenuStrip cntxtMenu_ugInventorySelectedCategories;
        private ToolStripMenuItem cntxtMenuItem_RemoveSelectedCategory;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region COnstructors
        /// <summary>
        /// All three grids share the right-click handler, so a right click makes the row under the
        /// pointer the single selected and active row; the two recipe grids then show context menus
        /// that act on that selection.
        /// </summary>
        public RecipeToProcedureMapEditor()
        {
            InitializeComponent();
            ShowInSolutionExplorer = false;

            ugInventoryProcedures.MouseDown += UgInventoryRecipeisMouseClick;
            ugInventorySelectedRecepies.MouseDown += UgInventoryRecipeisMouseClick;
            ugInventoryRecepies.MouseDown += UgInventoryRecipeisMouseClick;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Handles only the right button; the hit test walks the grid's UI element tree to the row
        /// under the pointer, and a click on a header or empty space gives null and leaves the
        /// selection unchanged. Any exception is written to debug output and swallowed so the click
        /// itself never fails.
        /// </summary>
        private static void UgInventoryRecipeisMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                try
                {
                    var grid = (UltraGrid) sender;
                    grid.Focus();
                    var hitTest = grid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
                    var gridRow = hitTest.GetContext(typeof (UltraGridRow)) as UltraGridRow;
                    if (gridRow != null)
                    {
                        // Clearing before adding makes the clicked row the only selected row even
                        // in grids that allow extended selection.
                        grid.Selected.Rows.Clear();
                        gridRow.Activate();
                        grid.Selected.Rows.Add(gridRow);
                    }
                }
                catch (Exception exception)
                {
                    Debug.WriteLine(exception);
                }
        }

        /// <summary>
        /// Loads the three lookup datasets, then caches table references and column names; it must
        /// run before any Init*Grid method, because those index grid columns by these names.
        /// </summary>
        private void LoadDatasetData()
        {
            _dsInventory = new Inventory();
            _dsProcedureCodes = new ProcedureCodes();
            RISDataStore.getInstance().loadLookupTable(_dsInventory);
            RISDataStore.getInstance().loadLookupTable(_dsProcedureCodes);

            //load Org Structure
            mOrganizationStructure = new OrganizationStructure();
            RISDataStore.getInstance().loadLookupTable(mOrganizationStructure);
            
            _dtProcedures = _dsProcedureCodes.PROCEDURE_CODE;
            // Setting EnforceConstraints to true checks the loaded procedure rows against the
            // dataset's constraints and keeps later changes checked; a violation throws
            // ConstraintException.
            _dtProcedures.DataSet.EnforceConstraints = true;
            _dtSelectedRecipes = _dsInventory.INVENTORY_RECIPE_X_PROC;
            _dtPossibleRecipe= _dsInventory.INVENTORY_RECIPE;

            _dsRecipeKeyColumnName = _dsInventory.INVENTORY_RECIPE.INVENTORY_RECIPE_KEYColumn.ColumnName;
            _dsRecipeCodeColumnName = _dsInventory.INVENTORY_RECIPE.CODEColumn.ColumnName;
            _dsRecipeDescrColumnName = _dsInventory.INVENTORY_RECIPE.DESCRIPTIONColumn.ColumnName;
            _dsRecipeActiveColumnName = _dsInventory.INVENTORY_RECIPE.ACTIVEColumn.ColumnName;
            _dsRecipeLastUpdatedColumnName = _dsInventory.INVENTORY_RECIPE.LAST_UPDATEDColumn.ColumnName;
            _dsRecipeOrgStrColumnName = _dsInventory.INVENTORY_RECIPE.ORG_STRUCTURE_KEYColumn.ColumnName;

            _dsSelectedRecipeKeyColumnName = _dsInventory.INVENTORY_RECIPE_X_PROC.INVENTORY_RECIPE_X_PROC_KEYColumn.ColumnName;
            _dsSelectedRecipeProcCodeColumnName = _dsInventory.INVENTORY_RECIPE_X_PROC.PROCEDURE_CODE_KEYColumn.ColumnName;
            _dsSelectedRecipeColumnName = _dsInventory.INVENTORY_RECIPE_X_PROC.INVENTORY_RECIPE_KEYColumn.ColumnName;
            _dsSelectedRecipeActiveColumnName = _dsInventory.INVENTORY_RECIPE_X_PROC.ACTIVEColumn.ColumnName;
            _dsSelectedRecipeLastUpdatedColumnName = _dsInventory.INVENTORY_RECIPE_X_PROC.LAST_UPDATEDColumn.ColumnName;

            _dsProcedureCodeKeyColumn = _dsProcedureCodes.PROCEDURE_CODE.PROCEDURE_CODE_KEYColumn.ColumnName;
            _dsProcedureVersionColumn = _dsProcedureCodes.PROCEDURE_CODE.VERSIONColumn.ColumnName;
            _dsProcedureCodeColumn = _dsProcedureCodes.PROCEDURE_CODE.CODEColumn.ColumnName;
            _dsProcedureCodeDescriptionColumn = _dsProcedureCodes.PROCEDURE_CODE.DESCRIPTIONColumn.ColumnName;
            _dsProcedureCodeDefaultRPCodeColumn = _dsProcedureCodes.PROCEDURE_CODE.DEFAULT_RP_CODE_KEYColumn.ColumnName;
            _dsProcedureCodeDefaultSPSCodeColumn = _dsProcedureCodes.PROCEDURE_CODE.DEFAULT_SPS_CODE_KEYColumn.ColumnName;
            _dsProcedureCodeActiveColumn = _dsProcedureCodes.PROCEDURE_CODE.ACTIVEColumn.ColumnName;
            _dsProcedureCodeRequiredLateralityColumn = _dsProcedureCodes.PROCEDURE_CODE.REQUIRED_LATERALITYColumn.ColumnName;
            _dsProcedureCodeLastUpdatedColumn = _dsProcedureCodes.PROCEDURE_CODE.LAST_UPDATEDColumn.ColumnName;
            _dsProcedureCodeCodingSchemaColumn = _dsProcedureCodes.PROCEDURE_CODE.CODING_SCHEME_KEYColumn.ColumnName;
            _dsProcedureCodeBillingCodeColumn = _dsProcedureCodes.PROCEDURE_CODE.BILLING_CODE_KEYColumn.ColumnName;
            _dsProcedureCodeChargeAmountColumn = _dsProcedureCodes.PROCEDURE_CODE.CHARGE_AMOUNTColumn.ColumnName;
            _dsProcedureCodeTechRVUColumn = _dsProcedureCodes.PROCEDURE_CODE.TECH_RVUColumn.ColumnName;
            _dsProcedureCodeProfRVUColumn = _dsProcedureCodes.PROCEDURE_CODE.PROF_RVUColumn.ColumnName;
            _dsProcedureCodeOtherRVU1Column = _dsProcedureCodes.PROCEDURE_CODE.OTHER_RVU1Column.ColumnName;
            _dsProcedureCodeOtherRVU2Column = _dsProcedureCodes.PROCEDURE_CODE.OTHER_RVU2Column.ColumnName;
        }

        /// <summary>
        /// Keeps only one recipe grid active at a time: selecting in the all-recipes grid clears
        /// the selected grid, and Add is enabled exactly while all-recipes rows are selected.
        /// </summary>
        private void UgInventoryCategoriesAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (ugInventoryRecepies.Selected.Rows.Count > 0)
            {
                if (ugInventorySelectedRecepies.ActiveRow != null)
                {
                    // Clearing here raises AfterSelectChange on the selected grid, whose handler
                    // then sees no selection and disables Remove.
                    ugInventorySelectedRecepies.ActiveRow = null;
                    ugInventorySelectedRecepies.Selected.Rows.Clear();
                }
                if (!btnAddRecipe.Enabled)
                {
                    btnAddRecipe.Enabled = true;
                }
            }
            else
            {
                if (btnAddRecipe.Enabled)
                {
                    btnAddRecipe.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Mirror of the all-recipes handler: selecting links clears the all-recipes grid, which in
        /// turn disables Add, and Remove tracks whether any link is selected.
        /// </summary>
        private void UgInventorySelectedCategoriesAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            if (ugInventorySelectedRecepies.Selected.Rows.Count > 0)
            {
                if (ugInventoryRecepies.ActiveRow != null)
                {
                    ugInventoryRecepies.ActiveRow = null;
                    ugInventoryRecepies.Selected.Rows.Clear();
                }
                if (!btnRemoveRecipe.Enabled)
                {
                    btnRemoveRecipe.Enabled = true;
                }
            }
            else
            {
                if (btnRemoveRecipe.Enabled)
                {
                    btnRemoveRecipe.Enabled = false;
                }
            }
        }


        /// <summary>
        /// Ignores the file name and returns a new editor; its data is loaded when that control's
        /// Load event fires.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new RecipeToProcedureMapEditor();
        }

        /// <summary>
        /// When the active procedure row has a negative Index and nothing is selected, only the
        /// title is refreshed; otherwise the selected grid is rebuilt for the current procedure,
        /// made fully visible and titled.
        /// </summary>
        private void UpdateInventoryProcDependentControlStates()
        {
            if (ugInventoryProcedures != null && ugInventoryProcedures.ActiveRow != null &&
                ugInventoryProcedures.ActiveRow.Index < 0 && ugInventoryProcedures.Selected.Rows.Count == 0)
                SetGroupboxTitle();
            else
            {
                LoadSelectedRecipeGrid();
                // Unhides every row in the selected grid so rows hidden earlier reappear after the
                // reload.
                HideSelectedRecipeGridRows(false);
                SetGroupboxTitle();
            }
        }

        /// <summary>
        /// Title is the prefix plus Cells[1] of the first selected procedure, else of the active
        /// row, else empty; Cells[1] indexes the band's column collection rather than visible
        /// order, so the value shown depends on the procedure table's column order.
        /// </summary>
        private void SetGroupboxTitle()
        {
            string gboxText = null;
            if (ugInventoryProcedures.Selected.Rows.Count > 0)
                gboxText = _titlePrefixCategoryGroupbox + ugInventoryProcedures.Selected.Rows[0].Cells[1].Value;
            else if (ugInventoryProcedures.ActiveRow != null)
                gboxText = _titlePrefixCategoryGroupbox + ugInventoryProcedures.ActiveRow.Cells[1].Value;
            gbxRecipesAndSelectedCategories.Text = gboxText ?? string.Empty;
        }

        /// <summary>
        /// Only rows currently in the grid are touched; link rows filtered out by the view are not
        /// grid rows and keep no Hidden state.
        /// </summary>
        private void HideSelectedRecipeGridRows(bool doHide)
        {
            var cnt = ugInventorySelectedRecepies.Rows.Count;
            for (var i = 0; i < cnt; i++)
            {
                ugInventorySelectedRecepies.Rows[i].Hidden = doHide;
            }
        }
        
        #region Save Methods

        /// <summary>
        /// Performs a save action on the Inventory dataset.
        /// Precondition:
        /// Postcondition: The Inventory dataset is persisted in the database.
        /// </summary>
        public override bool Save()
        {
            // Layout is suspended while the dataset is rewritten and rows reactivated; the finally
            // block resumes it and reapplies inactive-row hiding even after an early return or
            // exception.
            ugInventoryProcedures.SuspendLayout();
            try
            {
                // decimal.MinValue marks that no key was captured, and then the reactivation loop
                // below is skipped.
                var PK = decimal.MinValue; //Our decimal PK preservation temp value
                if (ugInventoryProcedures.ActiveRow != null)
                {
                    var drv = (DataRowView) ugInventoryProcedures.ActiveRow.ListObject;
                    var dr = drv.Row;
                    // Only the first primary key column is read, and the cast expects a decimal
                    // key.
                    if (dr.Table.PrimaryKey.Length > 0)
                        PK = (decimal) dr[dr.Table.PrimaryKey[0].ColumnName];
                }

                // A duplicate-code error on any procedure row stops the save before anything is
                // written; DuplicateRecipeCodeExists has already shown the message and moved to
                // that row.
                if (DuplicateRecipeCodeExists()) return false;

                // The selected grid is rebuilt from the reloaded link table before the earlier
                // procedure is looked up again.
                SaveInventoryDataSetToDatabase();
                UpdateInventoryProcDependentControlStates();

                // Scans the procedure rows for the saved key, activates and selects the match,
                // then moves the active cell down and, only when that succeeded, back up so it
                // ends on the same row.
                if (PK != decimal.MinValue)
                    foreach (UltraGridRow row in ugInventoryProcedures.Rows)
                    {
                        var drv = (DataRowView) row.ListObject;
                        var dr = drv.Row;
                        if (PK == (decimal) dr[dr.Table.PrimaryKey[0].ColumnName])
                        {
                            row.Activate();
                            row.Selected = true;
                            if (ugInventoryProcedures.PerformAction(UltraGridAction.BelowCell))
                                ugInventoryProcedures.PerformAction(UltraGridAction.AboveCell);

                            break;
                        }
                    }
            }
            finally
            {
                ugInventoryProcedures.ResumeLayout();
                HideInactiveProcedures();
            }
            return true;
        }

        /// <summary>
        /// Performs save handling.
        /// Precondition:
        /// Postcondition: The Inventorydataset is persisted in the database.
        /// </summary>
        private void SaveInventoryDataSetToDatabase()
        {
            // Writes all pending Inventory changes, then clears and reloads the dataset so the
            // tables hold what the store returns; Clear removes rows but keeps columns, so display
            // columns added to the link table survive the reload.
            RISDataStore.getInstance().updateLookupTable(_dsInventory);
            _dsInventory.Clear();
            RISDataStore.getInstance().loadLookupTable(_dsInventory);
            ClearChanges();
        }
        #endregion

        /// <summary>
        /// Rebuilds the selected grid for the current procedure: reads its key, filters the link
        /// view, builds lookups from the recipe and organization tables, fills the two display
        /// columns on a copy, merges it back, selects the first link, and hides linked recipes from
        /// the all-recipes grid.
        /// </summary>
        private void LoadGridlWithSelectedProcedure()
        {
        // Clearing sorted columns makes the grid follow view order, so Rows[0] below is the first
        // link of the view.
        ugInventorySelectedRecepies.DisplayLayout.Bands[0].SortedColumns.Clear();
            // valid stays false when no key could be read; the filter then keeps whatever
            // procedure it was set to before.
            decimal procCodeKey = decimal.MinValue;
            bool valid = false;
            
            if (ugInventoryProcedures.Selected.Rows.Count > 0)
            {
                procCodeKey = Convert.ToDecimal(ugInventoryProcedures.Selected.Rows[0].Cells[_dsProcedureCodeKeyColumn].Value.ToString());
                valid = procCodeKey != decimal.MinValue;
            }
            else if (ugInventoryProcedures.ActiveRow.Index >= 0)
            {
                procCodeKey = Convert.ToDecimal(ugInventoryProcedures.Rows[ugInventoryProcedures.ActiveRow.Index].Cells[_dsProcedureCodeKeyColumn].Value.ToString());
                valid = procCodeKey != decimal.MinValue;
            }

            if (valid)
            {
                // The key is quoted in the filter and the view converts it to the column's type;
                // for key 42 the filter reads "<procedure key column> = '42'".
                _dvuSelectedRecepiesGrid.RowFilter = string.Format("{0} = '{1}'", _dsSelectedRecipeProcCodeColumnName, procCodeKey);
            }
            
            #region DynamicColumnHandling

            // ToTable copies only rows passing the filter, so these are the recipe keys linked to
            // the current procedure.
            var recipeKeys = new List<decimal>();
            foreach (DataRow r in _dvuSelectedRecepiesGrid.ToTable().Rows)
            {
                recipeKeys.Add((decimal) r[_dsSelectedRecipeColumnName]);
            }

            // ht maps recipe key to description, ht1 to code and ht2 to organization path; ht2
            // gets an entry only when a recipe has an organization key that resolves to a row.
            Hashtable ht = new Hashtable();
            Hashtable ht1 = new Hashtable();
            Hashtable ht2 = new Hashtable();


            var orgTab = OrganizationStructureHelper.GetOrganizationStructureWithFullFath();

            foreach (decimal key in recipeKeys)
            {
                // Hashtable.Add throws on a repeated key, so the ContainsKey check keeps the first
                // entry when a recipe key occurs twice, for example two link rows for the same
                // recipe.
                foreach (DataRow row in _dtPossibleRecipe.Select(String.Format("{0}='{1}'", _dsRecipeKeyColumnName, key)))
                {
                    if (!ht.ContainsKey(key))
                    {
                        ht.Add(key, row[_dsRecipeDescrColumnName]);
                        ht1.Add(key, row[_dsRecipeCodeColumnName]);
                                                
                        // A DBNull organization key adds nothing to ht2, so the later ht2[k]
                        // lookup yields null for that recipe.
                        if(row[_dsRecipeOrgStrColumnName] != DBNull.Value)
                        {
                            DataRow[] orgRows = orgTab.Select(String.Format("{0}='{1}'", mOrganizationStructure.ORG_STRUCTURE.ORG_STRUCTURE_KEYColumn.ColumnName, row[_dsRecipeOrgStrColumnName]));
                            if (orgRows.Length > 0)
                                ht2.Add(key, orgRows[0][sFullPathColumnName]);
                        }
                    }
                }
            }

            // The display columns are added to the link table itself, so they exist for every
            // later call and are added at most once.
            if (!_dvuSelectedRecepiesGrid.Table.Columns.Contains(RecipeConcatColumnName))
            {
                var dc = new DataColumn(RecipeConcatColumnName, typeof(string));
                _dvuSelectedRecepiesGrid.Table.Columns.Add(dc);
            }

            // Grid captions and positions are set only when the organization column is first
            // added, the one time the band has just gained both display columns.
            if (!_dvuSelectedRecepiesGrid.Table.Columns.Contains(_dsRecipeOrgStrColumnName))
            {
                var dc = new DataColumn(_dsRecipeOrgStrColumnName, typeof(string));
                _dvuSelectedRecepiesGrid.Table.Columns.Add(dc);
                InitSelectedRecipeCodeDescriptionColumn();
            }

            // Values are filled on a detached copy of the filtered rows; Merge then matches rows
            // by the link table's primary key and copies the display values back into the bound
            // table.
            DataTable dtModify = _dvuSelectedRecepiesGrid.ToTable();
            foreach (DataRow row in dtModify.Rows)
            {
                // Reads the recipe key through the recipe table's key column name, which must also
                // name a column of the link table for this lookup to work.
                object k = row[_dsRecipeKeyColumnName];
                // add value only if it exists
                if (ht.ContainsKey(k))
                {
                    // A recipe with code "R1" and description "Saline" shows as "R1 - Saline".
                    row[RecipeConcatColumnName] = string.Format("{0} - {1}", ht1[k], ht[k]);
                    row[_dsRecipeOrgStrColumnName] = ht2[k];
                }
            }
            _dtSelectedRecipes.Merge(dtModify);
            #endregion

            // Selecting and activating the first link gives keyboard and Remove actions a starting
            // row.
            if (ugInventorySelectedRecepies.Rows.Count > 0)
            {
                ugInventorySelectedRecepies.Rows[0].Selected = true;
                ugInventorySelectedRecepies.Rows[0].Activate();
            }

            // Every recipe row is unhidden first and then linked ones are hidden, so the
            // all-recipes grid shows only recipes not yet linked to this procedure.
            foreach (UltraGridRow row in ugInventoryRecepies.Rows)
            {
                row.Hidden = false;
            }

            foreach (UltraGridRow row in ugInventorySelectedRecepies.Rows)
            {
                HideRowInRecipeView((decimal)row.Cells[_dsRecipeKeyColumnName].Value);
            }
        }

        /// <summary>
        /// Must run after both display columns exist in the bound table; places them at visible
        /// positions 2 and 3 and autoresizes the columns to fit.
        /// </summary>
        private void InitSelectedRecipeCodeDescriptionColumn()
        {                         
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[RecipeConcatColumnName].Header.Caption = RecipeCodeDescriptionColumnText;
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[RecipeConcatColumnName].Header.VisiblePosition = 2;
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[RecipeConcatColumnName].CellClickAction = CellClickAction.CellSelect;
                       
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[_dsRecipeOrgStrColumnName].Header.Caption = "Organization";
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[_dsRecipeOrgStrColumnName].Header.VisiblePosition = 3;
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[_dsRecipeOrgStrColumnName].CellClickAction = CellClickAction.CellSelect;

            StandardUltraGridLayout.PerformColumnAutoResize(ugInventorySelectedRecepies);
        }

        /// <summary>
        /// Skips the reload when there is no selected procedure and no activated active row; this
        /// guard lets LoadGridlWithSelectedProcedure dereference ActiveRow safely.
        /// </summary>
        private void LoadSelectedRecipeGrid()
        {
            if (ugInventoryProcedures.Selected.Rows.Count == 0 &&
                (ugInventoryProcedures.ActiveRow == null || !ugInventoryProcedures.ActiveRow.Activated)) return;
            LoadGridlWithSelectedProcedure();
        }
        
        /// <summary>
        /// Registered on the recipe table's ColumnChanged in InitInventoryProceduresGrid; only the
        /// title is refreshed.
        /// </summary>
        private void InventoryRecipeColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            SetGroupboxTitle();
        }


        /// <summary>
        /// This method is used to initialize the collection items for the procedures grid.
        /// It assumes that the grid has been initialized first.
        /// </summary>
        private void ActivateAndSelectFirstItemInGrid()
        {
            // Tags pair grid row i with table row i, which only lines up while grid order matches
            // table order, as right after binding; DataSource is the procedure DataTable set by
            // InitInventoryProceduresGrid, so the cast holds.
            for (var i = 0; i < ugInventoryProcedures.Rows.Count; i++)
            {
                ugInventoryProcedures.Rows[i].Tag = ((DataTable) ugInventoryProcedures.DataSource).Rows[i];
            }

            if (ugInventoryProcedures.Rows.Count > 0)
            {
                // Sets the sort indicator on the band's second column; activating row 0 then
                // raises AfterRowActivate, which fills the selected grid.
                ugInventoryProcedures.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;

                ugInventoryProcedures.Rows[0].Selected = true;
                ugInventoryProcedures.Rows[0].Activate();
            }
        }
        /// <summary>
        /// Scans every procedure row for the uniqueness error left by
        /// ValidateNameColumnValueInRecipeDataSet; on the first hit it warns, moves to that row,
        /// tries to put its code cell into edit mode and returns true.
        /// </summary>
        private bool DuplicateRecipeCodeExists()
        {
            var localView = new DataView(_dtProcedures);
            for (var i = 0; i < localView.Count; i++)
            {
                DataRow dr = localView[i].Row;
                var errorString = dr.GetColumnError(_dsRecipeCodeColumnName);
                // GetColumnError returns an empty string for a column without an error, so only
                // rows carrying exactly the uniqueness message count.
                if (string.Empty != errorString && InventoryCodeUniquenessConstraintViolation.Equals(errorString))
                {
                    MessageBoxCS.Show(InventoryCodeUniquenessConstraintViolationUser, "Vue RIS");
                    EnterEditModeInRecipeGridRowNameCellByDataSetRowKey(Convert.ToDecimal(dr[_dsProcedureCodeKeyColumn]));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rows in Added state are removed outright because the store has never seen them; other
        /// rows are marked Deleted so the next update removes them. The key is inserted unquoted,
        /// so key 42 gives "&lt;key column&gt; = 42".
        /// </summary>
        private static void DeleteDataSetRowsByKey(DataTable dt, decimal keyValue, string keyColumnName)
        {
            var rowsFound = new List<DataRow>();
            foreach (DataRow rowToDel in dt.Select(keyColumnName + " = " + keyValue))
            {
                rowsFound.Add(rowToDel);
            }

            foreach (DataRow rowToDel in rowsFound)
            {
                if (rowToDel.RowState == DataRowState.Added)
                    rowToDel.Table.Rows.Remove(rowToDel);
                else
                    rowToDel.Delete();
            }
        }

        /// <summary>
        /// Returns null for a null grid row; otherwise the casts expect the row's ListObject to be
        /// a DataRowView over the procedure table.
        /// </summary>
        private static ProcedureCodes.PROCEDURE_CODERow GetInventoryProcedureRowFromGridRow(UltraGridRow ugridRow)
        {
            if (ugridRow != null)
            {
                var dataRowView = (DataRowView) ugridRow.ListObject;
                var dataRow = dataRowView.Row;
                return ((ProcedureCodes.PROCEDURE_CODERow) dataRow);
            }
            return null;
        }

        /// <summary>
        /// Forwards to the key-based lookup, which needs no column name because EditNameCell always
        /// targets the code column.
        /// </summary>
        private void EnterEditModeInRecipeGridRowNameCellByDataSetRowKey(decimal dataSetRowPk)
        {
            EnterEditModeInRecipeGridRowCellByDataSetRowPkAndGridColumnName(dataSetRowPk);
        }

        /// <summary>
        /// Puts the row/cell combination specified by key/column name combo into edit mode.
        /// </summary>
        /// <param name="dataSetRowPk">Primary key of dataset row to be selected/activated/edited</param>
        private void EnterEditModeInRecipeGridRowCellByDataSetRowPkAndGridColumnName(decimal dataSetRowPk)
        {
            // Linear scan by key: the first matching row is selected, activated and handed to
            // EditNameCell; with no match the grid is left as it was.
            var rowCount = ugInventoryProcedures.Rows.Count;
            for (var i = 0; i < rowCount; i++)
            {
                var rowKey = Convert.ToDecimal(ugInventoryProcedures.Rows[i].Cells[_dsProcedureCodeKeyColumn].Value.ToString());
                if (rowKey == dataSetRowPk)
                {
                    ugInventoryProcedures.Rows[i].Selected = true;
                    ugInventoryProcedures.Rows[i].Activate();
                    EditNameCell(ugInventoryProcedures.Rows[i]);
                    return;
                }
            }
            return;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Method handles click on add recepie to procedure button
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">parameter is set to EventArgs</param>
        private void BtnAddRecipeClick(object sender, EventArgs e)
        {
            // An empty selection makes this a no-op; the double-click handler also calls it with
            // null arguments.
            var selectedRows = ugInventoryRecepies.Selected.Rows;
            if (selectedRows.Count == 0)
                return;

            SelectRecipe(selectedRows);
        }

        /// <summary>
        /// Empty selection does nothing; otherwise the selected links are deleted through
        /// UnselectRecipes.
        /// </summary>
        private void BtnRemoveRecipeClick(object sender, EventArgs e)
        {
            var selectedRows = ugInventorySelectedRecepies.Selected.Rows;
            if (selectedRows.Count == 0)
                return;

            UnselectRecipes(selectedRows);
        }
        
        /// <summary>
        /// Starts a copy drag whose payload is this grid's SelectedRowsCollection.
        /// </summary>
        private void UgInventorySelectedRecipesSelectionDrag(object sender, CancelEventArgs e)
        {
            ugInventorySelectedRecepies.DoDragDrop(ugInventorySelectedRecepies.Selected.Rows, DragDropEffects.Copy);
        }

        /// <summary>
        /// Method handles drag and drop cells in grid selected reciper
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">DragEventArgs parameter</param>
        private void UgInventorySelectedRecipesDragDrop(object sender, DragEventArgs e)
        {
            // Reads the dragged SelectedRowsCollection and links its rows only when their band key
            // differs from this grid's, so rows dragged out of this grid and dropped back are
            // ignored.
            if (!RowIsDroppedFromSelectedGridView(e))
            {
                var selectedRows = (SelectedRowsCollection)e.Data.GetData(typeof(SelectedRowsCollection));

                if (selectedRows.Count > 0 && selectedRows[0].Band.Key != ugInventorySelectedRecepies.Rows.Band.Key)
                {
                    SelectRecipe(selectedRows);
                }
            }
        }
        /// <summary>
        /// Every drag over the selected grid is offered as Copy.
        /// </summary>
        private static void UgInventorySelectedRecipesDragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void UgInventorySelectedRecipessInitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");
        }

        /// <summary>
        /// Delete removes the selected links only while there is an active row and the first grid
        /// row is visible; Return commits the pending row edit.
        /// </summary>
        private void UgInventorySelectedRecipesKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (ugInventorySelectedRecepies.ActiveRow != null)
                    if (!ugInventorySelectedRecepies.Rows[0].Hidden)
                        CntxtMenuItemRemoveSelectedRecipeClick(sender, e);
            }
            if (e.KeyCode == Keys.Return)
            {
                ugInventorySelectedRecepies.PerformAction(UltraGridAction.CommitRow, false, false);
            }
        }

        /// <summary>
        /// Associates recipe to procedure.
        /// </summary>
        /// <param name="droppedRows">Dropped mapping between procedure and inventory recipe</param>
        private void SelectRecipe(SelectedRowsCollection droppedRows)
        {
            // Adds a link for each dropped recipe not already linked to the active procedure,
            // hides it in the all-recipes grid, rebuilds the selected grid, raises a data change
            // and selects the new links. Reading the active recipe row and the active procedure
            // row throws when either is missing, and the catch below turns that into a message.
            try
            {
                // Sized by the all-recipes selection count; slots left for skipped recipes stay 0.
                var newKeys = new decimal[ugInventoryRecepies.Selected.Rows.Count];
                var newKeysIdx = 0;

                var rowKeyOfActiveRow = Convert.ToDecimal(ugInventoryRecepies.ActiveRow.Cells[_dsRecipeKeyColumnName].Value.ToString());
                var procrRowKey = GetSelectedProcedureGridKey();

                foreach (UltraGridRow row in droppedRows)
                {
                    var selectedRecipeKey = (decimal)row.Cells[_dsRecipeKeyColumnName].Value;
                    // Existing links are skipped, so a recipe is linked at most once per
                    // procedure; for recipe 7 and procedure "42" the filter is "<recipe col> = 7
                    // AND <proc col> = 42". Select does not return Deleted rows, so a link removed
                    // but not yet saved does not block adding it again.
                    var categoryExists = _dtSelectedRecipes.Select(String.Format("{0} = {1} AND {2} = {3}",
                            new object[] {_dsSelectedRecipeColumnName, selectedRecipeKey, _dsSelectedRecipeProcCodeColumnName, procrRowKey})).Length != 0;

                    if (!categoryExists)
                    {
                        decimal insertKey;
                        // insertKey is the new link row's key as read after the row was added to
                        // the table.
                        SelectRecipeForProcedure(procrRowKey, selectedRecipeKey, out insertKey);
                        HideRowInRecipeView(selectedRecipeKey);
                        newKeys[newKeysIdx] = insertKey;
                        newKeysIdx++;
                    }
                }

                LoadSelectedRecipeGrid();
                FireDataChange();
                SelectNewRowsInSelectedView(newKeys, rowKeyOfActiveRow);
            }
            catch (Exception ex)
            {
                var message = GUIIntercept.ApplyTranslation(RecipeDragDropException + ":\r\n\r\n{0}");
                MessageBoxCS.Show(
                    string.Format(message, ex.Message), "Vue RIS", false);
                Debug.Assert(null != ex, AssertionExpression, AssertionMessage);
            }
        }

        /// <summary>
        /// Keys are compared by string form, so decimal scale matters: 7 gives "7" but 7.0 gives
        /// "7.0", and those two would not match. Rows.All includes every row of the grid.
        /// </summary>
        private void HideRowInRecipeView(decimal recipeKey)
        {
            foreach (UltraGridRow row in ugInventoryRecepies.Rows.All)
            {
                if (row.Cells[_dsRecipeKeyColumnName].Value.ToString() == recipeKey.ToString())
                {
                    row.Hidden = true;
                }
            }
        }

        /// <summary>
        /// Inverse of HideRowInRecipeView with the same string comparison, used when a link is
        /// removed so the recipe becomes available again.
        /// </summary>
        private void UnhideRowInRecipeView(decimal recipeKey)
        {
     
            foreach (UltraGridRow row in ugInventoryRecepies.Rows.All)
            {
                if (row.Cells[_dsRecipeKeyColumnName].Value.ToString() == recipeKey.ToString())
                {
                    row.Hidden = false;
                }
            }
        }

        /// <summary>
        /// Disassociates recipe from precedure.
        /// </summary>
        /// <param name="droppedRows">Dropped mapping between procedure and inventory recipe</param>
        private void UnselectRecipes(SelectedRowsCollection droppedRows)
        {
            // Deletes the dropped links, unhides their recipes, rebuilds the selected grid, raises
            // a data change and selects the freed recipes in the all-recipes grid; any exception
            // is shown as a message like in SelectRecipe.
            try
            {
                var rowCount = ugInventorySelectedRecepies.Selected.Rows.Count;

                var categoryKeyIndex = new decimal[rowCount];
                var categoryXProcKeyIndex = new decimal[rowCount];
                var droppedRowsCount = 0;

                decimal rowKeyOfActiveRow;
                // The key to reactivate comes from the active row, else the first selected row;
                // with neither the method returns without changing anything.
                if (ugInventorySelectedRecepies.ActiveRow == null)
                    if (ugInventorySelectedRecepies.Selected.Rows.Count > 0)
                        rowKeyOfActiveRow = Convert.ToDecimal(ugInventorySelectedRecepies.Selected.Rows[0].Cells[_dsRecipeKeyColumnName].Value.ToString());
                    else
                        return;
                else
                    rowKeyOfActiveRow = Convert.ToDecimal(ugInventorySelectedRecepies.ActiveRow.Cells[_dsRecipeKeyColumnName].Value.ToString());

                // Keys are copied out before any delete, because deleting a link row drops it from
                // the filtered view and so from the grid rows being read.
                foreach (UltraGridRow row in droppedRows)
                {
                    categoryKeyIndex[droppedRowsCount] = (decimal)row.Cells[_dsRecipeKeyColumnName].Value;
                    categoryXProcKeyIndex[droppedRowsCount] = (decimal)row.Cells[_dsSelectedRecipeKeyColumnName].Value;
                    droppedRowsCount++;
                }
                
                for (int i = 0; i < droppedRowsCount; i++)
                {
                    UnselectRecipeForProcedure(categoryXProcKeyIndex[i]);
                    UnhideRowInRecipeView(categoryKeyIndex[i]);
                }

                LoadSelectedRecipeGrid();
                FireDataChange();
                SelectNewRowsInCategoriesView(categoryKeyIndex, rowKeyOfActiveRow);
            }
            catch (Exception ex)
            {
                var message = GUIIntercept.ApplyTranslation(RecipeDragDropException + ":\r\n\r\n{0}");
                MessageBoxCS.Show(
                    string.Format(message, ex.Message), "Vue RIS", false);
                Debug.Assert(null != ex, AssertionExpression, AssertionMessage);
            }
        }

        /// <summary>
        /// Leaves a recipe row selected exactly when its key is in the array and activates the one
        /// matching activeCategoryKey; an empty array leaves every row's selection unchanged.
        /// </summary>
        private void SelectNewRowsInCategoriesView(decimal[] categoriesKeyArray, decimal activeCategoryKey)
        {
            for (var i = 0; i < ugInventoryRecepies.Rows.Count; i++)
            {
                foreach (var item in categoriesKeyArray)
                {
                    var categoryPK = Convert.ToDecimal(ugInventoryRecepies.Rows[i].Cells[_dsRecipeKeyColumnName].Value.ToString());
                    if (categoryPK == item)
                    {
                        ugInventoryRecepies.Rows[i].Selected = true;
                        if (item == activeCategoryKey)
                        ugInventoryRecepies.Rows[i].Activate();
                        break;
                    }
                    ugInventoryRecepies.Rows[i].Selected = false;
                }
            }

        }

        /// <summary>
        /// DataRow.Delete removes an Added row from the table and marks any other row Deleted; a
        /// key with no row gives null, and the resulting exception is caught by UnselectRecipes.
        /// </summary>
        private void UnselectRecipeForProcedure(decimal ProcXRecipeKey)
        {
            ((DataRow)_dtSelectedRecipes.FindByINVENTORY_RECIPE_X_PROC_KEY(ProcXRecipeKey)).Delete();
        }

        /// <summary>
        /// Clears the selection, then selects every row whose link key is in the array; zero slots
        /// left unused by SelectRecipe match only a link whose key is 0.
        /// </summary>
        private void SelectNewRowsInSelectedView(decimal[] categoryKeyIndex, decimal activeCategoryKey)
        {
            if (ugInventorySelectedRecepies.Rows.Count != 0)  ugInventorySelectedRecepies.Rows[0].Selected = false;
            ugInventorySelectedRecepies.ActiveRow = null;
            ugInventorySelectedRecepies.Selected.Rows.Clear();

            for (var i = 0; i < ugInventorySelectedRecepies.Rows.Count; i++)
            {
                foreach (var item in categoryKeyIndex)
                {
                    var categoryPK = Convert.ToDecimal(ugInventorySelectedRecepies.Rows[i].Cells[_dsSelectedRecipeKeyColumnName].Value.ToString());
                    if ( categoryPK == item)
                    {
                        ugInventorySelectedRecepies.Rows[i].Selected = true;
                        if (Convert.ToDecimal(ugInventorySelectedRecepies.Rows[i].Cells[_dsSelectedRecipeKeyColumnName].Value.ToString()) == activeCategoryKey)
                        ugInventorySelectedRecepies.Rows[i].Activate();
                        break;
                    }            
                }
            }
        }

        /// <summary>
        /// Adds the new row to the link table and returns its key through procXRecipeKey for later
        /// selection.
        /// </summary>
        private void SelectRecipeForProcedure(string ProcedureKey, decimal selectedRecipeKey, out decimal procXRecipeKey)
        {
            var newSelectedRow = GetNewInventoryRecipeXProcRow(ProcedureKey, selectedRecipeKey);
            _dsInventory.INVENTORY_RECIPE_X_PROC.AddINVENTORY_RECIPE_X_PROCRow(newSelectedRow);
            procXRecipeKey = newSelectedRow.INVENTORY_RECIPE_X_PROC_KEY;
        }

        /// <summary>
        /// The procedure key arrives as text from GetSelectedProcedureGridKey and is converted back
        /// to decimal; new links start active with "Y".
        /// </summary>
        private Inventory.INVENTORY_RECIPE_X_PROCRow GetNewInventoryRecipeXProcRow(string ProcedureKey, decimal selectedRecipeKey)
        {
            var newSelectedRow = _dsInventory.INVENTORY_RECIPE_X_PROC.NewINVENTORY_RECIPE_X_PROCRow();
            newSelectedRow.PROCEDURE_CODE_KEY = Convert.ToDecimal(ProcedureKey);
            newSelectedRow.INVENTORY_RECIPE_KEY = Convert.ToDecimal(selectedRecipeKey);
            newSelectedRow.ACTIVE = ("Y");
            return newSelectedRow;
        }

        /// <summary>
        /// Method to handle context menu item add procedure Recipe action
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">parameter event arguments</param>
        private void CntxtMenuItemAddRecipeToSelectedClick(object sender, EventArgs e)
        {
            // Warns when nothing is selected; otherwise links the selected recipes to the active
            // procedure.
            if (ugInventoryRecepies.Selected.Rows.Count == 0)
            {
                MessageBoxCS.Show(AdditionFailureMessage, "Vue RIS");
                return;
            }

            SelectRecipe(ugInventoryRecepies.Selected.Rows);
        }


        /// <summary>
        /// Warns when nothing is selected; otherwise deletes the selected links.
        /// </summary>
        private void CntxtMenuItemRemoveSelectedRecipeClick(object sender, EventArgs e)
        {
            if (ugInventorySelectedRecepies.Selected.Rows.Count == 0)
            {
                MessageBoxCS.Show(RemovalFailureMessage, "Vue RIS");
                return;
            }

            var DroppedRows = ugInventorySelectedRecepies.Selected.Rows;
            if (DroppedRows.Count == 0)
            {
                return;
            }

            UnselectRecipes(DroppedRows);
        }

        private void UgInventoryRecipesDragDrop(object sender, DragEventArgs e)
        {
            if (RowIsDroppedFromSelectedGridView(e))
            {
                var DroppedRows = (SelectedRowsCollection)e.Data.GetData(typeof(SelectedRowsCollection));
                UnselectRecipes(DroppedRows);
            }
        }

        private static bool RowIsDroppedFromSelectedGridView(DragEventArgs e)
        {
            return false;
        }

        private static void UgInventoryRecipeDragOver(object sender, DragEventArgs e)
        {
            if (RowIsDroppedFromSelectedGridView(e))
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Starts a copy drag of the selected recipes; dropping them on the selected grid links
        /// them to the active procedure.
        /// </summary>
        private void UgInventoryCategoriesSelectionDrag(object sender, CancelEventArgs e)
        {
            ugInventoryRecepies.DoDragDrop(ugInventoryRecepies.Selected.Rows, DragDropEffects.Copy);
        }

        /// <summary>
        /// Order matters: data and column names load first, then the grids are bound;
        /// InitSelectedRecipesGrid must precede ActivateAndSelectFirstItemInGrid, whose activation
        /// fills the selected grid through _dvuSelectedRecepiesGrid. Finally the all-recipes
        /// selection is cleared and Add disabled.
        /// </summary>
        private void ProcedureXRecipeManagmentScreenLoad(object sender, EventArgs e)
        {
            LoadDatasetData();

            InitInventoryRecipesGrid();
            InitInventoryProceduresGrid();
            InitSelectedRecipesGrid();

            ActivateAndSelectFirstItemInGrid();


            SubscribeToDataSetErrorHandlers();
            ResetInventoryRecipeButtons();
            HideInactiveProcedures();
            ugInventoryRecepies.ActiveRow = null;
            ugInventoryRecepies.Selected.Rows.Clear();
            btnAddRecipe.Enabled = false;
        }

        /// <summary>
        /// Binds a new view over the link table and hides its key, procedure, recipe, active and
        /// timestamp columns, so the added display columns carry what the user sees.
        /// </summary>
        private void InitSelectedRecipesGrid()
        {
            _dvuSelectedRecepiesGrid= new DataView(_dsInventory.INVENTORY_RECIPE_X_PROC);
            ugInventorySelectedRecepies.DataSource = _dvuSelectedRecepiesGrid;

            ugInventorySelectedRecepies.DisplayLayout.GroupByBox.Hidden = true;
            // This band override wins over the layout-level setting from the designer, so the
            // selected grid has no row filtering.
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Override.AllowRowFiltering = DefaultableBoolean.False;
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Override.AllowUpdate = DefaultableBoolean.True;

            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Override.CellAppearance.TextTrimming = TextTrimming.Word;

            ugInventorySelectedRecepies.DisplayLayout.Bands[0].ColHeaderLines = 1;

            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Override.HeaderClickAction = HeaderClickAction.Default;
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Override.SelectTypeCol = SelectType.Extended;

            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[_dsSelectedRecipeKeyColumnName].Hidden = true;
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[_dsSelectedRecipeActiveColumnName].Hidden = true;
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[_dsSelectedRecipeProcCodeColumnName].Hidden = true;
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[_dsSelectedRecipeColumnName].Hidden = true;
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[_dsSelectedRecipeLastUpdatedColumnName].Hidden = true;

            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[_dsSelectedRecipeLastUpdatedColumnName].Hidden = true;

            StandardUltraGridLayout.PerformColumnAutoResize(ugInventorySelectedRecepies);
            ugInventorySelectedRecepies.DisplayLayout.Bands[0].Columns[_dsSelectedRecipeActiveColumnName].Hidden = true;
        }

        private void ResetInventoryRecipeButtons()
        {
        }

        /// <summary>
        /// Subscribes to the 'column changing' event of the procedure table.
        /// </summary>
        private void SubscribeToDataSetErrorHandlers()
        {
            // Removing before adding keeps exactly one subscription even if this runs more than
            // once.
            _dtProcedures.ColumnChanging -= dtRecipeColumnChanging;
            _dtProcedures.ColumnChanging += dtRecipeColumnChanging;
        }

        /// <summary>
        /// Event handler for field level errors. 
        /// Checks the code column for uniqueness.
        /// </summary>
        /// <param name="sender">Object wwhich fired the event.</param>
        /// <param name="e">DataColumnChangeEventArgs</param>
        private void dtRecipeColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Every column change of the procedure table is forwarded; validation acts only on the
            // code column.
            ValidateNameColumnValueInRecipeDataSet(e.Row, e.Column, e.ProposedValue);
        }

        /// <summary>
        /// Determines whether the proposed code value already exists in the column's table.
        /// </summary>
        /// <param name="column"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool ThisColumnValueAlreadyExistsInItemsDataSet(DataColumn column, object value)
        {
            // Counts rows of the column's table whose code equals the proposed value; during
            // ColumnChanging the edited row still holds its old value, so re-entering a row's own
            // current code also counts as a duplicate.
            var localView = new DataView(column.Table);

            // SQL-compliant string escapes needed for data values containing '
            var criteria = String.Format("{0} = '{1}'",
                _dsRecipeCodeColumnName, UtilsLib.EscapeChars(value.ToString()));
            localView.RowFilter = criteria;
            return localView.Count > 0;
        }

        /// <summary>
        /// Writes column error accordingly.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="value"></param>
        private void ValidateNameColumnValueInRecipeDataSet(DataRow row, DataColumn column, object value)
        {
            // A duplicate sets the uniqueness error on the edited row, but the change itself is
            // not blocked and the value is still written. A unique value clears that error from
            // every marked row: with rows A and B both marked, editing A to a unique code clears
            // B's mark as well.
            if (_dsRecipeCodeColumnName == column.ColumnName)
            {
                if (ThisColumnValueAlreadyExistsInItemsDataSet(column, value))
                {
                    row.SetColumnError(column, InventoryCodeUniquenessConstraintViolation);
                    ClearChanges();
                }
                else
                {
                    var localView = new DataView(_dtProcedures);
                    for (var i = 0; i < localView.Count; i++)
                    {
                        DataRow dr = localView[i].Row;
                        var errorString = dr.GetColumnError(_dsRecipeCodeColumnName);
                        if (string.Empty != errorString && InventoryCodeUniquenessConstraintViolation.Equals(errorString))
                        {
                            dr.SetColumnError(column, string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any cell edit in the selected grid raises a data change.
        /// </summary>
        private void UgInventorySelectedRecipesAfterCellUpdate(object sender, CellEventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Attached to the procedures grid, so any edit there raises a data change.
        /// </summary>
        private void UgInventoryRecipeAfterCellUpdate(object sender, CellEventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Binds the procedure DataTable directly, which ActivateAndSelectFirstItemInGrid relies
        /// on, and hides every listed column so the code and description columns remain; it also
        /// registers the recipe title handler.
        /// </summary>
        private void InitInventoryProceduresGrid()
        {
            ugInventoryProcedures.DataSource = _dsProcedureCodes.PROCEDURE_CODE;
            ugInventoryProcedures.DataMember = string.Empty;
       
            EventHelper.UnRegisterEvent("ColumnChanged", this);
            EventHelper.RegisterEvent(_dsInventory.INVENTORY_RECIPE, "ColumnChanged",
                new DataColumnChangeEventHandler(InventoryRecipeColumnChanged));

            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeKeyColumn].Hidden = true;   
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeDefaultRPCodeColumn].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeDefaultSPSCodeColumn].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeCodingSchemaColumn].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeChargeAmountColumn].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeActiveColumn].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeLastUpdatedColumn].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeOtherRVU1Column].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeOtherRVU2Column].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeProfRVUColumn].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeRequiredLateralityColumn].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeTechRVUColumn].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureVersionColumn].Hidden = true;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeBillingCodeColumn].Hidden = true;

            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeColumn].Header.Caption = CodeColumnText;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeColumn].CellClickAction = CellClickAction.CellSelect;

            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeDescriptionColumn].Header.Caption = DescriptionColumnText;
            ugInventoryProcedures.DisplayLayout.Bands[0].Columns[_dsProcedureCodeDescriptionColumn].CellClickAction = CellClickAction.CellSelect;

            StandardUltraGridLayout.PerformColumnAutoResize(ugInventoryProcedures);
        }
        
        /// <summary>
        /// Cancels any attempt to delete procedure rows from the grid without showing the
        /// confirmation prompt; an empty request returns early.
        /// </summary>
        private void UgInventoryRecipesBeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            if (e.Rows.Length == 0) return;
            e.DisplayPromptMsg = false;
            e.Cancel = true;
        }
    
        /// <summary>
        /// Only recipes whose ACTIVE value is 'Y' appear. The organization column gets a value list
        /// built from the organization table sorted by full path and sharing the form's
        /// BindingContext.
        /// </summary>
        private void InitInventoryRecipesGrid()
        {
            _dvuRecepiesGrid = new DataView(_dtPossibleRecipe);
            ugInventoryRecepies.DataSource = _dvuRecepiesGrid;
            _dvuRecepiesGrid.RowFilter = _dtPossibleRecipe.ACTIVEColumn.ColumnName + " = 'Y'";

            ugInventoryRecepies.DisplayLayout.Bands[0].Override.CellClickAction = CellClickAction.CellSelect;

            ugInventoryRecepies.DisplayLayout.Bands[0].ColHeaderLines = 1;
            ugInventoryRecepies.DisplayLayout.Bands[0].Columns[_dsRecipeActiveColumnName].Hidden = true;
            ugInventoryRecepies.DisplayLayout.Bands[0].Columns[_dsRecipeKeyColumnName].Hidden = true;
            ugInventoryRecepies.DisplayLayout.Bands[0].Columns[_dsRecipeLastUpdatedColumnName].Hidden = true;
            
            ugInventoryRecepies.DisplayLayout.Bands[0].Columns[_dsRecipeCodeColumnName].Header.Caption = RecipeCodeDescriptionColumnText;
            ugInventoryRecepies.DisplayLayout.Bands[0].Columns[_dsRecipeDescrColumnName].Header.Caption = DescriptionColumnText;

            var valueList = new BindableValueList();
            var orgStuctureData = OrganizationStructureHelper.GetOrganizationStructureWithFullFath();
            var view = new DataView(orgStuctureData, "", sFullPathColumnName, DataViewRowState.CurrentRows);
            valueList.DataSource = view;
            valueList.DisplayMember = sFullPathColumnName;
            valueList.BindingContext = BindingContext;
            ugInventoryRecepies.DisplayLayout.Bands[0].Columns[_dsRecipeOrgStrColumnName].ValueList = valueList;
            ugInventoryRecepies.DisplayLayout.Bands[0].Columns[_dsRecipeOrgStrColumnName].Header.Caption = "Organization";

            StandardUltraGridLayout.PerformColumnAutoResize(ugInventoryRecepies);
        }

        /// <summary>
        /// Round-trips the active procedure's key through decimal, so a cell value of 42 returns
        /// "42"; it throws when there is no active row, which SelectRecipe catches.
        /// </summary>
        private string GetSelectedProcedureGridKey()
        {
            return decimal.Parse(ugInventoryProcedures.ActiveRow.Cells[_dsProcedureCodeKeyColumn].Value.ToString()).ToString();
        }

        /// <summary>
        /// This method is used to update the data context for dependent views and/or controls.
        /// </summary>
        private void UgInventoryRecipeAfterRowActivate(object sender, EventArgs e)
        {
            // Runs the refresh twice: the first pass can take the title-only branch when nothing
            // is selected, and after the active row is selected the second pass rebuilds the
            // selected grid.
            UpdateInventoryProcDependentControlStates();
            ugInventoryProcedures.ActiveRow.Selected = true;
            UpdateInventoryProcDependentControlStates();
        }

        /// <summary>
        /// Double-clicking a link removes the selected links, as the Remove button does.
        /// </summary>
        private void UgInventorySelectedRecipeDoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
               BtnRemoveRecipeClick(this, null);
        }

        /// <summary>
        /// Double-clicking a recipe adds the selected recipes, then reloads the grid's row data.
        /// </summary>
        private void UgInventoryRecipeDoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {

            BtnAddRecipeClick(this, null);
            ugInventoryRecepies.Rows.Refresh(RefreshRow.ReloadData);
        }

        /// <summary>
        /// Hiding is recomputed on each toggle of the inactive-procedures checkbox.
        /// </summary>
        private void ChkDisplayinActiveCheckedChanged(object sender, EventArgs e)
        {
            HideInactiveProcedures();
        }

        /// <summary>
        /// Rows whose ACTIVE is "N" are hidden unless the checkbox is checked; other rows are not
        /// touched. The selection is then moved off a hidden row if needed, and the down-then-up
        /// cell move ends on the same row.
        /// </summary>
        private void HideInactiveProcedures()
        {
            bool doHide = !chkDisplayinActive.Checked;

            foreach (UltraGridRow row in ugInventoryProcedures.Rows)
            {
                var dr = GetInventoryProcedureRowFromGridRow(row);
                if (dr.ACTIVE == ("N"))
                {
                    row.Hidden = doHide;
                } 
            }
            if (ugInventoryProcedures.ActiveCell != null && ugInventoryProcedures.ActiveCell.Row.Index >= 0)
            {
                //setting actiivation to rebind itself and load related inventory 
                ugInventoryProcedures.Rows[ugInventoryProcedures.ActiveCell.Row.Index].Selected = true;
                ugInventoryProcedures.Rows[ugInventoryProcedures.ActiveCell.Row.Index].Activate();

            }

            if (ugInventoryProcedures.Selected.Rows.Count > 0)
            {
                // If the selected procedure has just been hidden, selection and activation move to
                // the first visible row; with no visible row the selection stays as it is.
                if( ugInventoryProcedures.Selected.Rows[0].Hidden )
                {
                    foreach (UltraGridRow row in ugInventoryProcedures.Rows)
                    {
                        if (!row.Hidden)
                        {
                            ugInventoryProcedures.Selected.Rows[0].Selected = false;
                            ugInventoryProcedures.Selected.Rows.Clear();
                            row.Selected = true;
                            row.Activate();
                            break;
                        }
                    } 
                }
            }

            if (ugInventoryProcedures.PerformAction(UltraGridAction.BelowCell))
                ugInventoryProcedures.PerformAction(UltraGridAction.AboveCell);
        }

        /// <summary>
        /// Runs on every Layout event, passing the current text of each listed control through
        /// GUIIntercept.ApplyTranslation.
        /// </summary>
        private void RecipeToProcedureMapLayout(object sender, LayoutEventArgs e)
        {
            chkDisplayinActive.Text = GUIIntercept.ApplyTranslation(chkDisplayinActive.Text, true);
            cntxtMenuItem_AddCategoryToSelected.Text = GUIIntercept.ApplyTranslation(cntxtMenuItem_AddCategoryToSelected.Text, true);
            cntxtMenuItem_RemoveSelectedCategory.Text = GUIIntercept.ApplyTranslation(cntxtMenuItem_RemoveSelectedCategory.Text, true);
            gbxAllCategories.Text = GUIIntercept.ApplyTranslation(gbxAllCategories.Text, true);
            gbxSelectedCategories.Text = GUIIntercept.ApplyTranslation(gbxSelectedCategories.Text, true);
            gbxInventoryItems.Text = GUIIntercept.ApplyTranslation(gbxInventoryItems.Text, true);
        }
        /// <summary>
        /// A press on the code cell of a procedure row calls EditNameCell, which opens the editor
        /// only for new rows; the column is matched by its string form against the code column
        /// name.
        /// </summary>
        private void UgInventoryItemsMouseDown(object sender, MouseEventArgs e)
        {
            var g = (UltraGrid) sender;
            var element = g.DisplayLayout.UIElement.ElementFromPoint(e.Location);
            var row = element.GetContext(typeof (UltraGridRow)) as UltraGridRow;
            var cell = element.GetContext(typeof (UltraGridCell)) as UltraGridCell;
            if (row != null && cell != null)
            {
                if (cell.Column.ToString() == _dsRecipeCodeColumnName)
                {
                    EditNameCell(row);
                }
            }
        }

        /// <summary>
        /// Determines row is allowed to edit
        /// Checks if the row is the Add Row, and if so,
        /// it initiates editing process and auto scrolls the grid to the row.
        /// </summary>
        /// <param name="wRow">UltraGridRow whose cells to operate on.</param>
        private void EditNameCell(UltraGridRow wRow)
        {
            // Filter rows are excluded; only the add row or rows in Added state get selected,
            // activated and put into edit mode on the code cell, and stored rows are left alone.
            if (wRow != null && !(wRow is UltraGridFilterRow))
            {
                var dr = (ProcedureCodes.PROCEDURE_CODERow)((DataRowView)wRow.ListObject).Row;
                UltraGridCell cell = wRow.Cells[_dsRecipeCodeColumnName];
                if (wRow.IsAddRow || dr.RowState == DataRowState.Added)
                {
                    // New row, initiate editing process and auto scroll the grid to the row.
                    ugInventoryProcedures.Selected.Rows.Clear();
                    ugInventoryProcedures.Selected.Rows.Add(wRow);
                    ugInventoryProcedures.ActiveCell = cell;
                    ugInventoryProcedures.ActiveRow = wRow;
                    ugInventoryProcedures.PerformAction(UltraGridAction.EnterEditMode, false, false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose; the base class handles
            // the rest in either case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecipeToProcedureMapEditor));
            this.gbxInventoryItems = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkDisplayinActive = new System.Windows.Forms.CheckBox();
            this.ugInventoryProcedures = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbxSelectedCategories = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugInventorySelectedRecepies = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cntxtMenu_ugInventorySelectedCategories = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxtMenuItem_RemoveSelectedCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.gbxAllCategories = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugInventoryRecepies = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cntxtMenu_ugInventoryCatgories = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxtMenuItem_AddCategoryToSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.panelRecipesAndSelectedCategories = new System.Windows.Forms.Panel();
            this.ProcedureSplitter = new System.Windows.Forms.SplitContainer();
            this.btnAddRecipe = new System.Windows.Forms.Button();
            this.btnRemoveRecipe = new System.Windows.Forms.Button();
            this.gbxRecipesAndSelectedCategories = new System.Windows.Forms.GroupBox();
            this.RecipeSplitter = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.gbxInventoryItems)).BeginInit();
            this.gbxInventoryItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugInventoryProcedures)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxSelectedCategories)).BeginInit();
            this.gbxSelectedCategories.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugInventorySelectedRecepies)).BeginInit();
            this.cntxtMenu_ugInventorySelectedCategories.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllCategories)).BeginInit();
            this.gbxAllCategories.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugInventoryRecepies)).BeginInit();
            this.cntxtMenu_ugInventoryCatgories.SuspendLayout();
            this.panelRecipesAndSelectedCategories.SuspendLayout();
            this.ProcedureSplitter.Panel1.SuspendLayout();
            this.ProcedureSplitter.Panel2.SuspendLayout();
            this.ProcedureSplitter.SuspendLayout();
            this.gbxRecipesAndSelectedCategories.SuspendLayout();
            this.RecipeSplitter.Panel1.SuspendLayout();
            this.RecipeSplitter.Panel2.SuspendLayout();
            this.RecipeSplitter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxInventoryItems
            // 
            this.gbxInventoryItems.Controls.Add(this.chkDisplayinActive);
            this.gbxInventoryItems.Controls.Add(this.ugInventoryProcedures);
            this.gbxInventoryItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxInventoryItems.Location = new System.Drawing.Point(0, 0);
            this.gbxInventoryItems.Name = "gbxInventoryItems";
            this.gbxInventoryItems.Size = new System.Drawing.Size(767, 221);
            this.gbxInventoryItems.TabIndex = 2;
            this.gbxInventoryItems.Text = "Procedures";
            // 
            // chkDisplayinActive
            // 
            this.chkDisplayinActive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDisplayinActive.AutoSize = true;
            this.chkDisplayinActive.Location = new System.Drawing.Point(6, 198);
            this.chkDisplayinActive.Name = "chkDisplayinActive";
            this.chkDisplayinActive.Size = new System.Drawing.Size(156, 17);
            this.chkDisplayinActive.TabIndex = 7;
            this.chkDisplayinActive.Text = "Display inactive procedures";
            this.chkDisplayinActive.UseVisualStyleBackColor = true;
            this.chkDisplayinActive.CheckedChanged += new System.EventHandler(this.ChkDisplayinActiveCheckedChanged);
            // 
            // ugInventoryProcedures
            // 
            this.ugInventoryProcedures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugInventoryProcedures.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ugInventoryProcedures.DisplayLayout.GroupByBox.Hidden = true;
            this.ugInventoryProcedures.DisplayLayout.MaxColScrollRegions = 1;
            this.ugInventoryProcedures.DisplayLayout.MaxRowScrollRegions = 1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugInventoryProcedures.DisplayLayout.Override.ActiveCellAppearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Highlight;
            appearance2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugInventoryProcedures.DisplayLayout.Override.ActiveRowAppearance = appearance2;
            this.ugInventoryProcedures.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugInventoryProcedures.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventoryProcedures.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugInventoryProcedures.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugInventoryProcedures.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            this.ugInventoryProcedures.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugInventoryProcedures.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventoryProcedures.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugInventoryProcedures.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugInventoryProcedures.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugInventoryProcedures.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            this.ugInventoryProcedures.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            this.ugInventoryProcedures.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Dashed;
            this.ugInventoryProcedures.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            this.ugInventoryProcedures.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugInventoryProcedures.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugInventoryProcedures.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ugInventoryProcedures.Location = new System.Drawing.Point(6, 30);
            this.ugInventoryProcedures.Name = "ugInventoryProcedures";
            this.ugInventoryProcedures.Size = new System.Drawing.Size(746, 163);
            this.ugInventoryProcedures.TabIndex = 4;
            this.ugInventoryProcedures.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.UgInventoryRecipeAfterCellUpdate);
            this.ugInventoryProcedures.AfterRowActivate += new System.EventHandler(this.UgInventoryRecipeAfterRowActivate);
            this.ugInventoryProcedures.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.UgInventoryRecipesBeforeRowsDeleted);
            this.ugInventoryProcedures.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UgInventoryItemsMouseDown);
            // 
            // gbxSelectedCategories
            // 
            this.gbxSelectedCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxSelectedCategories.Controls.Add(this.ugInventorySelectedRecepies);
            this.gbxSelectedCategories.Location = new System.Drawing.Point(33, 3);
            this.gbxSelectedCategories.Name = "gbxSelectedCategories";
            this.gbxSelectedCategories.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbxSelectedCategories.Size = new System.Drawing.Size(414, 381);
            this.gbxSelectedCategories.TabIndex = 3;
            this.gbxSelectedCategories.Text = "Selected Recipes";
            // 
            // ugInventorySelectedRecepies
            // 
            this.ugInventorySelectedRecepies.AllowDrop = true;
            this.ugInventorySelectedRecepies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugInventorySelectedRecepies.ContextMenuStrip = this.cntxtMenu_ugInventorySelectedCategories;
            this.ugInventorySelectedRecepies.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ugInventorySelectedRecepies.DisplayLayout.MaxColScrollRegions = 1;
            this.ugInventorySelectedRecepies.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            this.ugInventorySelectedRecepies.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            this.ugInventorySelectedRecepies.Location = new System.Drawing.Point(6, 28);
            this.ugInventorySelectedRecepies.Name = "ugInventorySelectedRecepies";
            this.ugInventorySelectedRecepies.Size = new System.Drawing.Size(374, 347);
            this.ugInventorySelectedRecepies.TabIndex = 1;
            this.ugInventorySelectedRecepies.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.UgInventorySelectedRecipesAfterCellUpdate);
            this.ugInventorySelectedRecepies.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.UgInventorySelectedRecipessInitializeLayout);
            this.ugInventorySelectedRecepies.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.UgInventorySelectedCategoriesAfterSelectChange);
            this.ugInventorySelectedRecepies.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.UgInventorySelectedRecipesSelectionDrag);
            this.ugInventorySelectedRecepies.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.UgInventorySelectedRecipeDoubleClickRow);
            this.ugInventorySelectedRecepies.DragDrop += new System.Windows.Forms.DragEventHandler(this.UgInventorySelectedRecipesDragDrop);
            this.ugInventorySelectedRecepies.DragOver += new System.Windows.Forms.DragEventHandler(UgInventorySelectedRecipesDragOver);
            this.ugInventorySelectedRecepies.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UgInventorySelectedRecipesKeyDown);
            // 
            // cntxtMenu_ugInventorySelectedCategories
            // 
            this.cntxtMenu_ugInventorySelectedCategories.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxtMenuItem_RemoveSelectedCategory});
            this.cntxtMenu_ugInventorySelectedCategories.Name = "cntxtMenu_ugInventorySelectedCategories";
            this.cntxtMenu_ugInventorySelectedCategories.Size = new System.Drawing.Size(118, 26);
            // 
            // cntxtMenuItem_RemoveSelectedCategory
            // 
            this.cntxtMenuItem_RemoveSelectedCategory.Name = "cntxtMenuItem_RemoveSelectedCategory";
            this.cntxtMenuItem_RemoveSelectedCategory.Size = new System.Drawing.Size(117, 22);
            this.cntxtMenuItem_RemoveSelectedCategory.Text = "Remove";
            this.cntxtMenuItem_RemoveSelectedCategory.Click += new System.EventHandler(this.CntxtMenuItemRemoveSelectedRecipeClick);
            // 
            // gbxAllCategories
            // 
            this.gbxAllCategories.Controls.Add(this.ugInventoryRecepies);
            this.gbxAllCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxAllCategories.Location = new System.Drawing.Point(0, 0);
            this.gbxAllCategories.Name = "gbxAllCategories";
            this.gbxAllCategories.Size = new System.Drawing.Size(301, 384);
            this.gbxAllCategories.TabIndex = 4;
            this.gbxAllCategories.Text = "All Recipes";
            // 
            // ugInventoryRecepies
            // 
            this.ugInventoryRecepies.AllowDrop = true;
            this.ugInventoryRecepies.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ugInventoryRecepies.ContextMenuStrip = this.cntxtMenu_ugInventoryCatgories;
            this.ugInventoryRecepies.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ugInventoryRecepies.DisplayLayout.GroupByBox.Hidden = true;
            this.ugInventoryRecepies.DisplayLayout.MaxColScrollRegions = 1;
            this.ugInventoryRecepies.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugInventoryRecepies.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugInventoryRecepies.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventoryRecepies.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugInventoryRecepies.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventoryRecepies.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            this.ugInventoryRecepies.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ugInventoryRecepies.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventoryRecepies.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugInventoryRecepies.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugInventoryRecepies.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            this.ugInventoryRecepies.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugInventoryRecepies.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugInventoryRecepies.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ugInventoryRecepies.Location = new System.Drawing.Point(6, 28);
            this.ugInventoryRecepies.Name = "ugInventoryRecepies";
            this.ugInventoryRecepies.Size = new System.Drawing.Size(289, 347);
            this.ugInventoryRecepies.TabIndex = 0;
            this.ugInventoryRecepies.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.UgInventoryCategoriesAfterSelectChange);
            this.ugInventoryRecepies.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.UgInventoryCategoriesSelectionDrag);
            this.ugInventoryRecepies.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.UgInventoryRecipeDoubleClickRow);
            this.ugInventoryRecepies.DragDrop += new System.Windows.Forms.DragEventHandler(this.UgInventoryRecipesDragDrop);
            this.ugInventoryRecepies.DragOver += new System.Windows.Forms.DragEventHandler(UgInventoryRecipeDragOver);
            // 
            // cntxtMenu_ugInventoryCatgories
            // 
            this.cntxtMenu_ugInventoryCatgories.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxtMenuItem_AddCategoryToSelected});
            this.cntxtMenu_ugInventoryCatgories.Name = "contextMenuStrip3";
            this.cntxtMenu_ugInventoryCatgories.Size = new System.Drawing.Size(97, 26);
            // 
            // cntxtMenuItem_AddCategoryToSelected
            // 
            this.cntxtMenuItem_AddCategoryToSelected.Name = "cntxtMenuItem_AddCategoryToSelected";
            this.cntxtMenuItem_AddCategoryToSelected.Size = new System.Drawing.Size(96, 22);
            this.cntxtMenuItem_AddCategoryToSelected.Text = "Add";
            this.cntxtMenuItem_AddCategoryToSelected.Click += new System.EventHandler(this.CntxtMenuItemAddRecipeToSelectedClick);
            // 
            // panelRecipesAndSelectedCategories
            // 
            this.panelRecipesAndSelectedCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRecipesAndSelectedCategories.Controls.Add(this.ProcedureSplitter);
            this.panelRecipesAndSelectedCategories.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelRecipesAndSelectedCategories.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.panelRecipesAndSelectedCategories.Location = new System.Drawing.Point(6, 19);
            this.panelRecipesAndSelectedCategories.Name = "panelRecipesAndSelectedCategories";
            this.panelRecipesAndSelectedCategories.Size = new System.Drawing.Size(755, 384);
            this.panelRecipesAndSelectedCategories.TabIndex = 9;
            // 
            // ProcedureSplitter
            // 
            this.ProcedureSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProcedureSplitter.Location = new System.Drawing.Point(0, 0);
            this.ProcedureSplitter.Name = "ProcedureSplitter";
            // 
            // ProcedureSplitter.Panel1
            // 
            this.ProcedureSplitter.Panel1.Controls.Add(this.gbxAllCategories);
            // 
            // ProcedureSplitter.Panel2
            // 
            this.ProcedureSplitter.Panel2.Controls.Add(this.gbxSelectedCategories);
            this.ProcedureSplitter.Panel2.Controls.Add(this.btnAddRecipe);
            this.ProcedureSplitter.Panel2.Controls.Add(this.btnRemoveRecipe);
            this.ProcedureSplitter.Panel2MinSize = 20;
            this.ProcedureSplitter.Size = new System.Drawing.Size(755, 384);
            this.ProcedureSplitter.SplitterDistance = 301;
            this.ProcedureSplitter.TabIndex = 7;
            // 
            // btnAddRecipe
            // 
            this.btnAddRecipe.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.btnAddRecipe.Location = new System.Drawing.Point(0, 60);
            this.btnAddRecipe.Name = "btnAddRecipe";
            this.btnAddRecipe.Size = new System.Drawing.Size(32, 23);
            this.btnAddRecipe.TabIndex = 5;
            this.btnAddRecipe.UseVisualStyleBackColor = true;
            this.btnAddRecipe.Click += new System.EventHandler(this.BtnAddRecipeClick);
            // 
            // btnRemoveRecipe
            // 
            this.btnRemoveRecipe.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.btnRemoveRecipe.Location = new System.Drawing.Point(0, 89);
            this.btnRemoveRecipe.Name = "btnRemoveRecipe";
            this.btnRemoveRecipe.Size = new System.Drawing.Size(32, 23);
            this.btnRemoveRecipe.TabIndex = 6;
            this.btnRemoveRecipe.UseVisualStyleBackColor = true;
            this.btnRemoveRecipe.Click += new System.EventHandler(this.BtnRemoveRecipeClick);
            // 
            // gbxRecipesAndSelectedCategories
            // 
            this.gbxRecipesAndSelectedCategories.Controls.Add(this.panelRecipesAndSelectedCategories);
            this.gbxRecipesAndSelectedCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxRecipesAndSelectedCategories.Location = new System.Drawing.Point(0, 0);
            this.gbxRecipesAndSelectedCategories.Name = "gbxRecipesAndSelectedCategories";
            this.gbxRecipesAndSelectedCategories.Size = new System.Drawing.Size(767, 409);
            this.gbxRecipesAndSelectedCategories.TabIndex = 10;
            this.gbxRecipesAndSelectedCategories.TabStop = false;
            // 
            // RecipeSplitter
            // 
            this.RecipeSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RecipeSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.RecipeSplitter.Location = new System.Drawing.Point(0, 0);
            this.RecipeSplitter.Name = "RecipeSplitter";
            this.RecipeSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // RecipeSplitter.Panel1
            // 
            this.RecipeSplitter.Panel1.Controls.Add(this.gbxInventoryItems);
            this.RecipeSplitter.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.RecipeSplitter.Panel1MinSize = 200;
            // 
            // RecipeSplitter.Panel2
            // 
            this.RecipeSplitter.Panel2.Controls.Add(this.gbxRecipesAndSelectedCategories);
            this.RecipeSplitter.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.RecipeSplitter.Panel2MinSize = 100;
            this.RecipeSplitter.Size = new System.Drawing.Size(771, 642);
            this.RecipeSplitter.SplitterDistance = 225;
            this.RecipeSplitter.TabIndex = 7;
            // 
            // RecipeToProcedureMapEditor
            // 
            this.AccessibleName = "Studio.Inventory.RecipeToProcedureMap";
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.RecipeSplitter);
            this.DisplayIndex = 380;
            this.DisplayName = "Recipe To Procedure map";
            this.DisplayNameSingular = "Recipe To Procedure map";
            this.GroupName = "Inventory";
            this.IconImage = ((System.Drawing.Image)(resources.GetObject("$this.IconImage")));
            this.Name = "RecipeToProcedureMapEditor";
            this.Size = new System.Drawing.Size(771, 645);
            this.Load += new System.EventHandler(this.ProcedureXRecipeManagmentScreenLoad);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.RecipeToProcedureMapLayout);
            ((System.ComponentModel.ISupportInitialize)(this.gbxInventoryItems)).EndInit();
            this.gbxInventoryItems.ResumeLayout(false);
            this.gbxInventoryItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugInventoryProcedures)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbxSelectedCategories)).EndInit();
            this.gbxSelectedCategories.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugInventorySelectedRecepies)).EndInit();
            this.cntxtMenu_ugInventorySelectedCategories.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllCategories)).EndInit();
            this.gbxAllCategories.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugInventoryRecepies)).EndInit();
            this.cntxtMenu_ugInventoryCatgories.ResumeLayout(false);
            this.panelRecipesAndSelectedCategories.ResumeLayout(false);
            this.ProcedureSplitter.Panel1.ResumeLayout(false);
            this.ProcedureSplitter.Panel2.ResumeLayout(false);
            this.ProcedureSplitter.ResumeLayout(false);
            this.gbxRecipesAndSelectedCategories.ResumeLayout(false);
            this.RecipeSplitter.Panel1.ResumeLayout(false);
            this.RecipeSplitter.Panel2.ResumeLayout(false);
            this.RecipeSplitter.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
