using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.UI.Utils;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Inventory
{
	public class RecipeManagementScreen : ContentAreaBase
	{
		private const string ActiveColumnName = "Active";
		private const string IsDefaultColumnText = "Default";
		private const string DescriptionColumnText = "Description";
		private const string CodeColumnText = "Code";
		private const string Default_Cost = "Default Cost";
		private const string Alternative_Code1 = "Alternative Code1";
		private const string Alternative_Code2 = "Alternative Code2";
		private const string ItemCodeDescriptionColumnText = "Item Code and Description";
		private const string ItemCodeColumnText = "Item Code";
		private const string ItemConcatColumnName = "CONCAT_ITEM_CODE_DESC";
		private const string AssertionExpression = "null != ex";
		private const string AssertionMessage = "This assertion avoids 'variable declared but never used' warnings " +
					"at compile time, is discarded in Release builds and allows debug-time inspection of the exception; " +
					"in future, the build may 'fail on warnings'.";
		private const string InventoryItemDeletionConfirmation = "You are about to remove this recipe ({0}), are you sure you want to continue?";
		private const string InventoryItemDeletionConfirmationTitle = "Removal confirmation";
		private const string InventoryCodeUniquenessConstraintViolation = "Duplicate code not allowed.";
		private const string InventoryCodeUniquenessConstraintViolationUser = "Please resolve duplicate Inventory Item names before proceeding.";
		private const string ItemDragDropException =
			"An Inventory recipe must be selected before associating an item";
		private const string AdditionFailureMessage = "There are no Inventory Items selected for addition. Please select an Item and retry.";
		private const string RemovalFailureMessage = "There are no Inventory Items selected for removal. Please select an Item and retry.";
		private const string sFullPathColumnName = "FULL_PATH";

		private Velneto.RISr2.Datastore.WebReference.Inventory mDataSetInventory;
		private string mDataSetRecipeKeyColumnName;
        private string mDataSetRecipeCodeColumnName;
        private string mDataSetRecipeDescrColumnName;
        private string mDataSetRecipeActiveColumnName;
		private string mDataSetRecipeLastUpdatedColumnName;
        private string mDataSetRecipeOrgStrColumnName;

        private string mDataSetItemDefaultCostColumn;
        private string mDataSetItemAltCode1Column;
        private string mDataSetItemAltCode2Column;

		private string mDataSetSelectedItemsKeyColumnName;
		private string mDataSetSelectedItemsLastUpdatedColumnName;
		private string mDataSetSelectedItemsAmountColumnName;
		private string mDataSetSelectedItemsActiveColumnName;

		private string mDataSetItemKeyColumn;
		private string mDataSetItemCodeColumn;
		private string mDataSetItemDescColumn;
		private string mDataSetItemActiveColumn;
		private string mDataSetItemLastUpdatedColumn;

		private Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_RECIPEDataTable mDataTableRecipe;
		private Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_ITEM_X_RECIPEDataTable mDataTableSelectedItems;
		private Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_ITEMDataTable mDataTablePossibleItems;
		private DataView mDataView_ugInventorySelectedItems;
        private DataView mDataView_ugItemsGrid;
		private Velneto.RISr2.Datastore.WebReference.OrganizationStructure mOrganizationStructure;
		private Infragistics.Win.Misc.UltraGroupBox gbxInventoryItems;
		private Infragistics.Win.Misc.UltraGroupBox gbxSelectedItems;
		private Infragistics.Win.Misc.UltraGroupBox gbxAllItems;
		private System.Windows.Forms.GroupBox gbxItemsAndSelectedItems;
		private System.Windows.Forms.Panel panelItemsAndSelectedItems;
		private UltraGrid ugInventoryItems;
		private UltraGrid ugInventoryRecipes;
		private UltraGrid ugInventorySelectedItems;
		private ContextMenuStrip cntxtMenu_ugInventoryRecipes;
		private ContextMenuStrip cntxtMenu_ugInventorySelectedItems;
		private ContextMenuStrip cntxtMenu_ugInventoryItems;
		private ToolStripMenuItem cntxtMenuItem_NewRecipe;
		private ToolStripMenuItem cntxtMenuItem_DeleteRecipe;
		private ToolStripMenuItem cntxtMenuItem_RemoveSelectedItem;
		private ToolStripMenuItem cntxtMenuItem_AddItemsToSelected;
		private Button btnAddItem;
		private Button btnRemoveItem;
		private Button btnDeleteRecipe;
		private Button btnNewRecipe;
		private SplitContainer ItemSplitter;
		private SplitContainer RecipeItemsSplitter;
		/// <summary>
		/// The prefix is translated once, when the screen is constructed.
		/// </summary>
		private readonly string _titlePrefixRecipeGroupbox = GUIIntercept.ApplyTranslation("Editing Item: ", true);
		private CheckBox chkDisplayinActive;
		private IContainer components = null;

		public RecipeManagementScreen()
		{
			InitializeComponent();
			ShowInSolutionExplorer = false;

			// The recipe grid also has UgInventoryItemsMouseDown wired in the designer, so both
			// handlers run on that grid.
			ugInventoryRecipes.MouseDown += (UgInventoryItemsMouseClick);
			ugInventorySelectedItems.MouseDown += (UgInventoryItemsMouseClick);
			ugInventoryItems.MouseDown += (UgInventoryItemsMouseClick);
		}

		/// <summary>
		/// this is a bit of "hand waving" to accomplish row selection in a grid on right-click.
		/// see http://www.infragistics.com/community/forums/f/infragistics-windows/24583/get-ugridelement-from-point-click
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">args other than sender</param>
		private static void UgInventoryItemsMouseClick(object sender, MouseEventArgs e)
		{
			// Only a right click is handled. The row under the pointer becomes the only selected
			// and active row, so the context menu acts on it. Any exception goes to debug output
			// and the click carries on.
			if (e.Button == MouseButtons.Right)
			{
				try
				{
					var grid = (UltraGrid)sender;
					grid.Focus();
					var uiElement = grid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
					var row = (UltraGridRow)uiElement.GetContext(typeof(UltraGridRow));
					if (row != null)
					{
						grid.Selected.Rows.Clear();
						row.Activate();
						grid.Selected.Rows.Add(row);
					}
				}
				catch (Exception ex)
				{
					System.Diagnostics.Debug.WriteLine(ex);
				}
			}
		}

		/// <summary>
		/// Stuff the datatables with what they need.  Grab the recipes and pass the 
		/// datatable off to the grid.  Init the ugInventoryItems grid with the data.
		/// </summary>
		private void LoadDatasetData()
		{
			//Create the dataset that the designer will use.
			mDataSetInventory = new Velneto.RISr2.Datastore.WebReference.Inventory();
			RISDataStore.getInstance().loadLookupTable(mDataSetInventory);

			mOrganizationStructure = new Velneto.RISr2.Datastore.WebReference.OrganizationStructure();
			RISDataStore.getInstance().loadLookupTable(mOrganizationStructure);

			mDataTableRecipe = mDataSetInventory.INVENTORY_RECIPE;
			// This setting applies to the whole Inventory dataset, not only the recipe table.
			mDataTableRecipe.DataSet.EnforceConstraints = true;			
			mDataTableSelectedItems = mDataSetInventory.INVENTORY_ITEM_X_RECIPE;
			mDataTablePossibleItems = mDataSetInventory.INVENTORY_ITEM;

			mDataSetRecipeKeyColumnName = mDataSetInventory.INVENTORY_RECIPE.INVENTORY_RECIPE_KEYColumn.ColumnName;
			mDataSetRecipeCodeColumnName = mDataSetInventory.INVENTORY_RECIPE.CODEColumn.ColumnName;
			mDataSetRecipeDescrColumnName = mDataSetInventory.INVENTORY_RECIPE.DESCRIPTIONColumn.ColumnName;
			mDataSetRecipeActiveColumnName = mDataSetInventory.INVENTORY_RECIPE.ACTIVEColumn.ColumnName;

			mDataSetItemDefaultCostColumn = mDataSetInventory.INVENTORY_ITEM.DEFAULT_COSTColumn.ColumnName; 
			mDataSetItemAltCode1Column = mDataSetInventory.INVENTORY_ITEM.ALTERLNATE_CODE_1Column.ColumnName; 
			mDataSetItemAltCode2Column = mDataSetInventory.INVENTORY_ITEM.ALTERLNATE_CODE_2Column.ColumnName; 

			mDataSetRecipeLastUpdatedColumnName = mDataSetInventory.INVENTORY_RECIPE.LAST_UPDATEDColumn.ColumnName;
			mDataSetRecipeOrgStrColumnName = mDataSetInventory.INVENTORY_RECIPE.ORG_STRUCTURE_KEYColumn.ColumnName;

			mDataSetSelectedItemsKeyColumnName = mDataSetInventory.INVENTORY_ITEM_X_RECIPE.INVENTORY_ITEM_X_RECIPE_KEYColumn.ColumnName;
			mDataSetSelectedItemsLastUpdatedColumnName = mDataSetInventory.INVENTORY_ITEM_X_RECIPE.LAST_UPDATEDColumn.ColumnName;
			mDataSetSelectedItemsAmountColumnName = mDataSetInventory.INVENTORY_ITEM_X_RECIPE.AMOUNTColumn.ColumnName;
			mDataSetSelectedItemsActiveColumnName = mDataSetInventory.INVENTORY_ITEM_X_RECIPE.ACTIVEColumn.ColumnName;

			mDataSetItemKeyColumn = mDataSetInventory.INVENTORY_ITEM.INVENTORY_ITEM_KEYColumn.ColumnName;
			mDataSetItemCodeColumn = mDataSetInventory.INVENTORY_ITEM.CODEColumn.ColumnName;
			mDataSetItemDescColumn = mDataSetInventory.INVENTORY_ITEM.DESCRIPTIONColumn.ColumnName;
			mDataSetItemActiveColumn = mDataSetInventory.INVENTORY_ITEM.ACTIVEColumn.ColumnName;
			mDataSetItemLastUpdatedColumn = mDataSetInventory.INVENTORY_ITEM.LAST_UPDATEDColumn.ColumnName;
		}

		private void UgInventoryItemsAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			// The two item grids keep their selections mutually exclusive. Clearing the other grid
			// fires its own handler, which disables that grid's button.
			if (ugInventoryItems.Selected.Rows.Count > 0)
			{
				if (ugInventorySelectedItems.ActiveRow != null)
				{
					ugInventorySelectedItems.ActiveRow = null;
					ugInventorySelectedItems.Selected.Rows.Clear();
				}
				if (!btnAddItem.Enabled) btnAddItem.Enabled = true;
			}
			else
			{
				if (btnAddItem.Enabled) btnAddItem.Enabled = false;
			}


		}

		private void UgInventorySelectedItemsAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			if (ugInventorySelectedItems.Selected.Rows.Count > 0)
			{
				if (ugInventoryItems.ActiveRow != null)
				{
					ugInventoryItems.ActiveRow = null;
					ugInventoryItems.Selected.Rows.Clear();
				}
				if (!btnRemoveItem.Enabled) btnRemoveItem.Enabled = true;
			}
			else
			{
				if (btnRemoveItem.Enabled) btnRemoveItem.Enabled = false;
			}
		}

		public override ContentAreaBase Open(string fileName)
		{
			// The file name is ignored; every call returns a fresh screen.
			return new RecipeManagementScreen();
		}

		/// <summary>
		/// Load up the grid with the selected items for the active recipe.  If the are no 
		/// recipes (grid is empty) then we need to set the groupbox text manually.
		/// </summary>
		private void UpdateInventoryItemDependentControlStates()
		{
			// When the active row has a negative index and nothing is selected, only the title is
			// refreshed and the attached items are not reloaded.
			if (ugInventoryRecipes != null && ugInventoryRecipes.ActiveRow != null &&
				(ugInventoryRecipes.ActiveRow.Index < 0 && ugInventoryRecipes.Selected.Rows.Count == 0))
			{
				SetGroupboxTitle();
			}
			else
			{
				LoadSelectedItemsGrid();
				HideSelectedItemsGridRows(false);
				SetGroupboxTitle();
			}
		}

		private void SetGroupboxTitle()
		{
			string temp = null;
			if (ugInventoryRecipes.Selected.Rows.Count > 0)
			{
				// The title reads cell index 1, not a named column, so reordering the bound
				// columns changes what the title shows.
				temp = _titlePrefixRecipeGroupbox + ugInventoryRecipes.Selected.Rows[0].Cells[1].Value;
			}
			else if (ugInventoryRecipes.ActiveRow != null)
			{
				temp = _titlePrefixRecipeGroupbox + ugInventoryRecipes.ActiveRow.Cells[1].Value;
			}
			gbxItemsAndSelectedItems.Text = temp ?? string.Empty;
		}

		/// <summary>
		/// Made sure the rows in the selected items grid are always showing, this was necessary
		/// because if the user showed selected items and created an association in 
		/// DisplayLayout.Bands[0].Columns[this.mDataSetSelectedItemsKeyColumnName] it would be hidden
		/// but would not remain hidden.  I hid this column on activate just because it seemed to flicker
		/// but by hiding the column in the mid stage of activation, it seemed to hide everywhere.
		/// </summary>
		private void HideSelectedItemsGridRows(bool doHide)
		{
			// This is only called with false, which shows every row again.
			int count = ugInventorySelectedItems.Rows.Count;
			for (int i = 0; i < count; i++)
				ugInventorySelectedItems.Rows[i].Hidden = doHide;
		}

		/// <summary>
		/// If the ugInventoryRecipes has the focus we should commit open cell edits so they 
		/// get included in the save as compared to the default behavior 
		/// which is:
		/// The values changed in the active cell will not take until (for numeric fields) 
		/// user hits enter or (for string) leave the cell). Not sure why this is not the 
		/// default behavior.
		/// </summary>
		public override bool Save()
		{
			// The order matters. The active row's PK is noted, the save is refused while a code is
			// duplicated, then the data is written and reloaded, the dependent grid is rebuilt,
			// and the row with the same PK is reactivated.
			ugInventoryRecipes.SuspendLayout();
			try
			{
				// Note the PK of the selected row.
				decimal recipePK = decimal.MinValue;
				if (ugInventoryRecipes.ActiveRow != null)
				{
					object obj = ugInventoryRecipes.ActiveRow.ListObject;
					DataRow row = ((DataRowView)obj).Row;

					// A table without a primary key leaves the decimal.MinValue sentinel in place,
					// so no row is reactivated afterwards.
					if (row.Table.PrimaryKey.Length > 0)
						recipePK = (decimal)row[row.Table.PrimaryKey[0].ColumnName];
				}
                // Returning false here writes nothing to the store. That row's code cell is put
                // into edit mode instead.
                if(DuplicateItemCodeExists())
                    return false;
				
				SaveInventoryDataSetToDatabase();

				// This is to get the new pk of the new row.
				UpdateInventoryItemDependentControlStates();

				// Activate the appropriate row.
				if (recipePK != decimal.MinValue)
				{
					foreach (UltraGridRow row in ugInventoryRecipes.Rows)
					{
						object obj = row.ListObject;
						DataRow dataRow = ((DataRowView)obj).Row;
						if (recipePK == ((decimal)dataRow[dataRow.Table.PrimaryKey[0].ColumnName]))
						{
							row.Activate();
							row.Selected = true;
							// If the tab move succeeds, the grid steps back so the active cell
							// ends up where it started.
							if (ugInventoryRecipes.PerformAction(UltraGridAction.NextCellByTab))
							{
								ugInventoryRecipes.PerformAction(UltraGridAction.PrevCell);
							}
							break;
						}
					}
				}
			}
			finally
			{
				// This runs even when Save returns false or throws, so the grid layout is always
				// resumed and inactive rows are re-hidden.
				ugInventoryRecipes.ResumeLayout();

				HideInactiveItems();
			}
            
			return true;
		}

		private void SaveInventoryDataSetToDatabase()
		{
			// The dataset is cleared before the reload so no stale rows remain beside the stored
			// ones. ClearChanges comes last, once the dataset matches the store.
			RISDataStore.getInstance().updateLookupTable(mDataSetInventory);
			mDataSetInventory.Clear();
			RISDataStore.getInstance().loadLookupTable(mDataSetInventory);
			ClearChanges();
		}

		/// <summary>
		/// Dataview contains all the selected items, dstable has all the possible items.
		/// The hope is that rather than query the dst everytime we could do it once in a dictionary
		/// and build out the selected items based off that instead
		/// </summary>
		private void LoadGridlWithSelectedItems()
		{
			// Named columns and other matters of column layout and GridBase settings are carried across
			// a fresh instance of DataView. Bypassing DataView and working directly with object models'
			// DataTables does not resolve this. Order, though, does appear to be, so explicitly clear the
			// table column sorting settings.
			ugInventorySelectedItems.DisplayLayout.Bands[0].SortedColumns.Clear();

			// Get the RecipeKey.
			decimal recipeKey = decimal.MinValue;
			bool recipeKeiIsValid = false;
			if (ugInventoryRecipes.Selected.Rows.Count > 0)
			{
				recipeKey = Convert.ToDecimal(ugInventoryRecipes.Selected.Rows[0].Cells[mDataSetRecipeKeyColumnName].Value.ToString());
				recipeKeiIsValid = (recipeKey != decimal.MinValue);
			}
			else if (ugInventoryRecipes.ActiveRow.Index >= 0)
			{
				recipeKey = Convert.ToDecimal(ugInventoryRecipes.Rows[ugInventoryRecipes.ActiveRow.Index].Cells[mDataSetRecipeKeyColumnName].Value.ToString());
				recipeKeiIsValid = (recipeKey != decimal.MinValue);
			}
			if (recipeKeiIsValid)
			{
				// The recipe key column name is taken from INVENTORY_RECIPE but applied to the
				// item-x-recipe view, so both tables must use the same column name. For key 42
				// this gives "<key column> = '42'". If no valid key is found, the previous filter
				// stays in place.
				mDataView_ugInventorySelectedItems.RowFilter = String.Format("{0} = '{1}'", mDataSetRecipeKeyColumnName, recipeKey);
			}

			// Create a list of ITEM PKs for the selected item.
			List<decimal> keyList = new List<decimal>();
			foreach (DataRow row in mDataView_ugInventorySelectedItems.ToTable().Rows)
			{
				// The item key column name comes from INVENTORY_ITEM but is read from
				// item-x-recipe rows, so the two names must match.
				keyList.Add((decimal)row[mDataSetItemKeyColumn]);
			}

			// get the descriptions for the selected ITEM PKs and create a dictionary.
			Hashtable hashSelectedItemDesc = new Hashtable();
			Hashtable hashSelectedCode = new Hashtable();
			foreach (decimal key in keyList)
			{
				DataRow[] rows = mDataTablePossibleItems.Select(String.Format("{0}='{1}'", mDataSetItemKeyColumn, key));
				foreach (DataRow dr in rows)
				{
					if (!hashSelectedItemDesc.ContainsKey(key))
					{
						hashSelectedItemDesc.Add(key, dr[mDataSetItemDescColumn]);
						hashSelectedCode.Add(key, dr[mDataSetItemCodeColumn]);
					}
				}
			}

			if (!mDataView_ugInventorySelectedItems.Table.Columns.Contains(ItemConcatColumnName))
			{
				DataColumn dc = new DataColumn(ItemConcatColumnName, typeof(string));
				mDataView_ugInventorySelectedItems.Table.Columns.Add(dc);
			}
			// ToTable copies only the rows visible through the filter. This gives the merge a
			// source that is separate from the target table.
			DataTable mergeTable = mDataView_ugInventorySelectedItems.ToTable();

			// Need to use a different data table for this merge (can't 
			// merge a table with itself). ItemConcatColumnName is not nullable so it must
			// have a value. We must create a cocatenated table to stuff into the 
			// selectedItemsDatable so that the grid will pick up the column and update
			// appropriately.
			foreach (DataRow drRow in mergeTable.Rows)
			{
				object obj = drRow[mDataSetItemKeyColumn];
				if (hashSelectedItemDesc.ContainsKey(obj))
				{
					// For example, code "SYR" with description "Syringe" gives "SYR - Syringe".
					// Rows whose item is not found among the possible items keep no concatenated
					// value.
					drRow[ItemConcatColumnName] = string.Format("{0} - {1}", hashSelectedCode[obj], hashSelectedItemDesc[obj]);
				}
			}

			//Now update this record to the selectedItemsDataview.Table 
			//datatatble and it will refresh the grid
			mDataTableSelectedItems.Merge(mergeTable);
			InitSelectedItemsCodeDescriptionColumn();

			// Must set the first row as active before rows can be selected any other way.
			// THis fixed a problem of me not being able to select a row in the grid 
			// after deleting a row in the grid.
			if (ugInventorySelectedItems.Rows.Count > 0)
			{
				ugInventorySelectedItems.Rows[0].Selected = true;
				ugInventorySelectedItems.Rows[0].Activate();
			}

			// Every item is unhidden first and then the current recipe's items are hidden again.
			// The all-items grid therefore shows only items not yet in this recipe.
			foreach (UltraGridRow row in ugInventoryItems.Rows)
			{
				row.Hidden = false;
			}
			foreach (UltraGridRow row in ugInventorySelectedItems.Rows)
			{
				HideRowInStudyView((decimal)row.Cells[mDataSetItemKeyColumn].Value);
			}
        }

        private void InitSelectedItemsCodeDescriptionColumn()
        {
            ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[ItemConcatColumnName].Header.Caption = ItemCodeDescriptionColumnText;
            ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[ItemConcatColumnName].Header.VisiblePosition = 2;
            ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[ItemConcatColumnName].CellClickAction = CellClickAction.Edit;
        }

		/// <summary>
		/// Load up the grid with the selected item ID's ItemKeys.  Ultimately, though I'd 
		/// like to show the codes.  Calling method LoadGridlWithSelectedItems.
		/// </summary>
		private void LoadSelectedItemsGrid()
		{
			// A reload needs either a selected recipe or an activated active row.
			if ((ugInventoryRecipes.Selected.Rows.Count == 0) &&
				(ugInventoryRecipes.ActiveRow == null || ugInventoryRecipes.ActiveRow.Activated == false))
			{
				return;
			}
			LoadGridlWithSelectedItems();
		}

		private void InventoryItemColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			SetGroupboxTitle();
		}

		/// <summary>
		/// Make sure that we change the recipe row on screen load.
		/// </summary>
		private void ActivateAndSelectFirstItemInGrid()
		{
			for (int i = 0; i < ugInventoryRecipes.Rows.Count; i++)
			{
				// Each Tag holds the DataTable row with the same index. This relies on grid order
				// matching table order, so it must run before the sort below.
				ugInventoryRecipes.Rows[i].Tag = ((DataTable)ugInventoryRecipes.DataSource).Rows[i];
			}

			if (ugInventoryRecipes.Rows.Count > 0)
			{
				// The ascending sort indicator is set after the Tags because it reorders the grid
				// rows.
				ugInventoryRecipes.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
				ugInventoryRecipes.Rows[0].Selected = true;
				ugInventoryRecipes.Rows[0].Activate();
			}

            
		}

		/// <summary>
		/// New up an item.  Refresh the recipes grid along with the grid count
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Inventory.Inventory.INVENTORY_RECIPERow.#ctor(System.Data.DataRowBuilder)", Justification = "This base class is used via inheritance and will dispose of these when closed.")]
		private void CntxtMenuItemNewItemClick(object sender, EventArgs e)
		{
			UltraGridRow row = ugInventoryRecipes.DisplayLayout.Bands[0].AddNew();

			Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_RECIPERow recipeRow = (Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_RECIPERow)((DataRowView)row.ListObject).Row;
			recipeRow.DESCRIPTION = "";
			// Setting CODE to "" runs the ColumnChanging validation. If another recipe already has
			// a blank code, this new row is flagged as a duplicate straight away.
			recipeRow.CODE = "";
			recipeRow.ACTIVE = "Y";

			EditNameCell(row); //Edit the Name column in the recipe grid, again to get the user to type a name.

			ResetInventoryRecipeButtons();
			FireDataChange();

			//When calling row.update() it adds an entry to the database that 
			//is not allowed due to a null constraint.  it results in a bad table 
			//index in the dst.  Do Not update the row.  I know this is weird but seems to work.
			if (DuplicateItemCodeExists()) 
			{ }
		}

		private bool DuplicateItemCodeExists()
		{
			DataView dv = new DataView(mDataTableRecipe);
			for (int i = 0; i < dv.Count; i++)
			{
				DataRow dr = dv[i].Row;

				string columnError = dr.GetColumnError(mDataSetRecipeCodeColumnName);
				// Only this exact error text counts, and only the first offending row is reported.
				if (string.Empty != columnError && InventoryCodeUniquenessConstraintViolation.Equals(columnError))
				{
					MessageBoxCS.Show(InventoryCodeUniquenessConstraintViolationUser, "Vue RIS");
					EnterEditModeInRecipeGridRowNameCellByDataSetRowKey(Convert.ToDecimal(dr[mDataSetRecipeKeyColumnName]));
					return true;
				}
			}
			return false;
		}

		private void CntxtMenuItemDeleteItemClick(object sender, EventArgs e)
		{
			DeleteSelectedItemInGrid();
			HideInactiveItems();
		}

		/// <summary>
		/// Delete the recipe in the DataSet, update grid and DataView to 
		/// make the grid show the proper data and update the datastore. 
		/// </summary>
		private void DeleteSelectedItemInGrid()
		{
			// The next three lines are necessary to get the grid to properly highlight the active
			// row on delete.
			if (ugInventoryRecipes.ActiveCell != null)
			{
				ugInventoryRecipes.Rows[ugInventoryRecipes.ActiveCell.Row.Index].Selected = true;
			}

			// Store the active index so we can reselect a row after deletion.
			int indexOfNextItemToSelectAfterDelete = ugInventoryRecipes.ActiveRow.Index;
			if (indexOfNextItemToSelectAfterDelete > 0)
			{
				indexOfNextItemToSelectAfterDelete--;
			}

			// Confirm the removal with the user before continuing.
			string msg = GUIIntercept.ApplyTranslation(InventoryItemDeletionConfirmation);
			// Cell 1 is used for the prompt text. A new row with a blank value there falls back to
			// cell 2.
			string activeRecipeString = ugInventoryRecipes.Selected.Rows[0].Cells[1].Value.ToString();
			if (activeRecipeString.Length == 0)
			{
				activeRecipeString = ugInventoryRecipes.Selected.Rows[0].Cells[2].Value.ToString();
			}

			switch (MessageBoxCS.Show(String.Format(msg, activeRecipeString), GUIIntercept.ApplyTranslation(InventoryItemDeletionConfirmationTitle, true),
				MessageBoxButtons.YesNo, false))
			{
				case DialogResult.Yes:
					decimal recipeKey = Convert.ToDecimal(GetSelectedRecipeGridKey());
					if (recipeKey < 0)
					{
						// The recipe is still in add mode.
						int count = ugInventoryRecipes.Selected.Rows.Count;
						for (int i = 0; i < count; i++)
						{
							Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_RECIPERow row = GetInventoryRecipeRowFromGridRow(ugInventoryRecipes.Selected.Rows[0]);
							decimal rowKey = row.INVENTORY_RECIPE_KEY;

							DeleteDataSetRowsByKey(mDataTableRecipe, rowKey, mDataSetRecipeKeyColumnName);
							FireDataChange();
							if (row.RowState == DataRowState.Added)
							{
								row.Table.Rows.Remove(row);
							}
							else if (row.RowState == DataRowState.Detached)
							{
								row.Delete();
								if (ugInventoryRecipes.Rows.Count > 0)
								{
									ugInventoryRecipes.Rows[0].Selected = true;
									ugInventoryRecipes.Rows[0].Activate();
								}
								if (row.RowState == DataRowState.Added)
								{
									row.Table.Rows.Remove(row);
								}
								ugInventoryRecipes.Selected.Rows.Clear();
								ugInventoryRecipes.ActiveRow = null;
							}
							else
							{
								row.Delete();
							}
						}
						if (ugInventoryRecipes.Rows.Count > 0)
						{
							ugInventoryRecipes.Rows[0].Selected = true;
							ugInventoryRecipes.Rows[0].Activate();
						}
					}
					else
					{
						Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_RECIPERow row = GetInventoryRecipeRowFromGridRow(ugInventoryRecipes.Selected.Rows[0]);
						// Saved recipes are never removed here; they are only set inactive with
						// ACTIVE "N". Only unsaved rows with a negative key are taken out of the
						// dataset.
						row.ACTIVE = "N";
						FireDataChange();

						if (!chkDisplayinActive.Checked)
						{
							ugInventoryRecipes.Selected.Rows[0].Hidden = true;
							// Select the next row in the grid.
							if (ugInventoryRecipes.Selected.Rows.Count > 0)
							{
								if (ugInventoryRecipes.Selected.Rows[0].Hidden)
								{
									foreach (UltraGridRow dr in ugInventoryRecipes.Rows)
									{
										if (!dr.Hidden)
										{
											ugInventoryRecipes.Selected.Rows[0].Selected = false;
											ugInventoryRecipes.Selected.Rows.Clear();
											dr.Selected = true;
											dr.Activate();
											break;
										}
									}
								}
							}
						}
					}
					break;
				case DialogResult.No:
					// Choosing No leaves the buttons and the selection untouched.
					return;
				default:
					break;
			}
			ResetInventoryRecipeButtons();
			// Despite its name, this becomes true once the backward walk has activated a visible
			// row.
			bool rowHasNotBeenSet = false;
			while (indexOfNextItemToSelectAfterDelete >= 0 && indexOfNextItemToSelectAfterDelete < ugInventoryRecipes.Rows.Count)
			{
				if (!ugInventoryRecipes.Rows[indexOfNextItemToSelectAfterDelete].Hidden)
				{
					ugInventoryRecipes.Rows[indexOfNextItemToSelectAfterDelete].Activate();
					ugInventoryRecipes.Rows[indexOfNextItemToSelectAfterDelete].Selected = true;
					rowHasNotBeenSet = true;
					break;
				}
				indexOfNextItemToSelectAfterDelete--;
			}
			if (!rowHasNotBeenSet)
			{
				for (int i = 0; i < ugInventoryRecipes.Rows.Count; i++)
				{
					if (!ugInventoryRecipes.Rows[i].Hidden)
					{
						ugInventoryRecipes.Rows[i].Activate();
						ugInventoryRecipes.Rows[i].Selected = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// FInd this record in the dstable and delete it.
		/// </summary>
		/// <param name="dt">table to search</param>
		/// <param name="keyValue">key to match</param>
		/// <param name="keyColumnName">key column name in the table</param>
		private static void DeleteDataSetRowsByKey(DataTable dt, decimal keyValue, string keyColumnName)
		{
			// Make a copy of the search results, so that as each row is deleted, we don't affect the
			// the underlying DataSet row collection, which would affect our iteration over the rows found.
			List<DataRow> rowsToDelete = new List<DataRow>();
			foreach (DataRow dr in dt.Select(keyColumnName + " = " + keyValue))
			{
				rowsToDelete.Add(dr);
			}
			foreach (DataRow dr in rowsToDelete)
			{
				// Added rows have nothing to send to the store, so they are removed outright. All
				// other rows are marked Deleted so that the next update removes them from the
				// store.
				if (dr.RowState == DataRowState.Added)
				{
					dr.Table.Rows.Remove(dr);
				}
				else
				{
					dr.Delete();
				}
			}
		}

		/// <summary>
		/// Return the currently selected row
		/// </summary>
		private static Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_RECIPERow GetInventoryRecipeRowFromGridRow(UltraGridRow ugridRow)
		{
			// A null grid row gives null. Any other row must be bound to an INVENTORY_RECIPE row.
			if (ugridRow != null)
			{
				object obj = ugridRow.ListObject;
				DataRow row = ((DataRowView)obj).Row;
				return (Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_RECIPERow)row;
			}
			return null;
		}

		/// <summary>
		/// Look in the grid for the row with the name key passed in.  If there is a 
		/// match, activate that cell of the grid.  That step is the same as 
		/// clicking on the cell to put it into edit mode.
		/// </summary>
		private void EnterEditModeInRecipeGridRowNameCellByDataSetRowKey(decimal dataSetRowPK)
		{
			EnterEditModeInRecipeGridRowCellByDataSetRowPKAndGridColumnName(dataSetRowPK);
		}

		/// <summary>
		/// Look in the grid for the row with the name key passed in.  If there is a 
		/// match, activate that cell of the grid.  That step is the same as 
		/// clicking on the cell to put it into edit mode.
		/// </summary>
		private void EnterEditModeInRecipeGridRowCellByDataSetRowPKAndGridColumnName(decimal dataSetRowPK)
		{
			// Only the first row with a matching key is edited. If no row matches, nothing
			// happens.
			for (int i = 0; i < ugInventoryRecipes.Rows.Count; i++)
			{
				decimal pk = Convert.ToDecimal(ugInventoryRecipes.Rows[i].Cells[mDataSetRecipeKeyColumnName].Value.ToString());
				if (pk == dataSetRowPK)
				{
					ugInventoryRecipes.Rows[i].Selected = true;
					ugInventoryRecipes.Rows[i].Activate();
					EditNameCell(ugInventoryRecipes.Rows[i]);
					return;
				}
			}
		}

		/// <summary>
		/// Send the selected item to the selected recipe list
		/// </summary>
		private void BtnAddItemClick(object sender, EventArgs e)
		{
			SelectedRowsCollection rows = ugInventoryItems.Selected.Rows;
			if (rows.Count == 0) return;
			SelectItems(rows);
		}

		/// <summary>
		/// Remove the selected item from the selected recipe
		/// </summary>
		private void BtnRemoveItemClick(object sender, EventArgs e)
		{
			SelectedRowsCollection rows = ugInventorySelectedItems.Selected.Rows;
			if (rows.Count == 0) return;
			UnselectItems(rows);
		}

		private void UgInventorySelectedItemsSelectionDrag(object sender, CancelEventArgs e)
		{
			ugInventorySelectedItems.DoDragDrop(ugInventorySelectedItems.Selected.Rows, DragDropEffects.Copy);
		}

		private void UgInventorySelectedItemsDragDrop(object sender, DragEventArgs e)
		{
			if (!RowIsDroppedFromSelectedGridView(e))
			{
				SelectedRowsCollection rows = (SelectedRowsCollection)e.Data.GetData(typeof(SelectedRowsCollection));

				//Only if they drag and drop an item from the all items grid should we
				//add it to the selected items, nothing is already there!! NOING:)
				if (rows.Count > 0)
				{
					// Rows dragged out of the selected grid share its band key and are ignored.
					// Only rows coming from another grid are attached to the recipe.
					if (rows[0].Band.Key != ugInventorySelectedItems.Rows.Band.Key)
					{
						SelectItems(rows);
					}
				}
			}
		}

		private void UgInventorySelectedItemsDragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.Copy;
		}

		private void UgInventorySelectedItemsInitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");
		}

		private void UgInventorySelectedItemsKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				// The Delete key removes the attachment only while an active row exists and the
				// first row is visible.
				if (ugInventorySelectedItems.ActiveRow != null && (!ugInventorySelectedItems.Rows[0].Hidden))
				{
					CntxtMenuItemRemoveSelectedItemClick(sender, e);
				}
			}

			if (e.KeyCode == Keys.Return)
			{
				// Ends the editing operation while in cell edit mode.
				ugInventorySelectedItems.PerformAction(UltraGridAction.ExitEditMode, false, false);
			}
		}

		/// <summary>
		/// For whatever reason, trying to add the dragged item to the grid and then 
		/// refresh the associations while dragging was too slow.  I'm not sure why.
		/// This is a button that coders must hit (AddItem) in order to see associations.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Cannot identify which exceptions we would expect or in what level of detail we want to handle them.")]
		[SuppressMessage("Microsoft.Design.ExtensibilityRules", "CheckPointerUsage", MessageId = "System.Data.DataRow", Justification = "Arg is a reference to ADO datatype")]
		private void SelectItems(SelectedRowsCollection droppedRows)
		{
			try
			{
				// Create an array to hold the ItemXRecipe PK's.
				decimal[] itemXRecipeKeyArray = new decimal[ugInventoryItems.Selected.Rows.Count];
				int i = 0;

				// Note the PK for the about-to-be selected item.
				decimal activeItemKey = Convert.ToDecimal(ugInventoryItems.ActiveRow.Cells[mDataSetItemKeyColumn].Value.ToString());

				string recipeKey = GetSelectedRecipeGridKey();
				foreach (UltraGridRow row in droppedRows)
				{
					decimal itemKey = (decimal)row.Cells[mDataSetItemKeyColumn].Value;

					// Check to see if this has been selected before.  If not, add it to the 
					// datatablesselecteditems and the database eventually
					bool isItemXRecipeRowAlreadyInDataTable = (mDataTableSelectedItems.Select(String.Format("{0} = {1} AND {2} = {3}",
						mDataSetRecipeKeyColumnName, recipeKey, mDataSetItemKeyColumn, itemKey)).Length > 0);
					if (!isItemXRecipeRowAlreadyInDataTable)
					{
						decimal inventoryItemXRecipeKeyParam;
						SelectItemForRecipe(recipeKey, itemKey, out inventoryItemXRecipeKeyParam);

						// Hide the items in the all items grid.
						HideRowInStudyView(itemKey);

						//Cache the item's PK so I can re select in the selected grid, against all odds 
						itemXRecipeKeyArray[i] = inventoryItemXRecipeKeyParam;
						i++;
					}
				}
				// Show the new items in the selected item grid.
				LoadSelectedItemsGrid();

				FireDataChange();

				//Once the grid is refreshed, we can select the grid records
				SelectNewRowsInSelectedView(itemXRecipeKeyArray, activeItemKey);
			}
			catch (Exception ex)
			{

				string msg = GUIIntercept.ApplyTranslation(ItemDragDropException + ":\r\n\r\n{0}");
				MessageBoxCS.Show(string.Format(msg, ex.Message), "Vue RIS", false);

				System.Diagnostics.Debug.Assert(ex != null, AssertionExpression, AssertionMessage);
			}
		}

		/// <summary>
		/// This is a simple function that figures out which row in the 
		/// ugInventoryItems and hides it.
		/// </summary>
		private void HideRowInStudyView(decimal itemKey)
		{
			foreach (UltraGridRow row in ugInventoryItems.Rows.All)
			{
				if (row.Cells[mDataSetItemKeyColumn].Value.ToString() == itemKey.ToString())
				{
					row.Hidden = true;
				}
			}
		}

		/// <summary>
		/// This is a simple function that figures out which row in the 
		/// ugInventoryItems and unhides it.
		/// </summary>
		private void UnhideRowInStudyView(decimal itemKey)
		{
			foreach (UltraGridRow row in ugInventoryItems.Rows.All)
			{
				if (row.Cells[mDataSetItemKeyColumn].Value.ToString() == itemKey.ToString())
				{
					row.Hidden = false;
				}
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Cannot identify which exceptions we would expect or in what level of detail we want to handle them.")]
		/// <summary>
		/// For whatever reason, trying to add the dragged item to the grid and then 
		/// refresh the associations while dragging was too slow.  I'm not sure why.
		/// This is a button that coders must hit (AddItem) in order to see associations.
		/// </summary>
		private void UnselectItems(SelectedRowsCollection droppedRows)
		{
			try
			{
				int rowsCount = ugInventorySelectedItems.Selected.Rows.Count;

				// Create an array to hold the ItemXRecipe PK's.
				decimal[] itemKeyArray = new decimal[rowsCount];
				decimal[] itemXRecipeKeyArray = new decimal[rowsCount];

				// Note the PK for the about-to-be selected item.
				int i = 0;
				decimal activeItemKey;
				// Without an active row, the first selected row is used. With neither, nothing is
				// changed.
				if (ugInventorySelectedItems.ActiveRow == null)
				{
					if (ugInventorySelectedItems.Selected.Rows.Count > 0)
					{
						activeItemKey = Convert.ToDecimal(ugInventorySelectedItems.Selected.Rows[0].Cells[mDataSetItemKeyColumn].Value.ToString());
					}
					else
					{
						return;
					}
				}
				else
				{
					activeItemKey = Convert.ToDecimal(ugInventorySelectedItems.ActiveRow.Cells[mDataSetItemKeyColumn].Value.ToString());
				}
				foreach (UltraGridRow row in droppedRows)
				{
					// Note the item keys keyed for deletion.
					itemKeyArray[i] = (decimal)row.Cells[mDataSetItemKeyColumn].Value;
					itemXRecipeKeyArray[i] = (decimal)row.Cells[mDataSetSelectedItemsKeyColumnName].Value;
					i++;
				}

				// All keys are copied before deleting because the deletions change the grid's
				// selected rows.
				for (int j = 0; j < i; j++)
				{
					//Mark the row for deletion in the dataset.
					UnselectItemForRecipe(itemXRecipeKeyArray[j]);
					UnhideRowInStudyView(itemKeyArray[j]);
				}
				// Show the new items in the selected item grid.
				LoadSelectedItemsGrid();

				FireDataChange();

				//Once the grid is refreshed, we can select the grid records
				SelectNewRowsInItemsView(itemKeyArray, activeItemKey);
			}
			catch (Exception ex)
			{
				string msg = GUIIntercept.ApplyTranslation(ItemDragDropException + ":\r\n\r\n{0}");
				MessageBoxCS.Show(string.Format(msg, ex.Message), "Vue RIS", false);

				System.Diagnostics.Debug.Assert(ex != null, AssertionExpression, AssertionMessage);
			}
		}

		/// <summary>
		/// Highlight the new selected items based on the key used to create 
		/// the dataset record in the grid
		/// </summary>
		private void SelectNewRowsInItemsView(decimal[] itemsKeyArray, decimal activeItemKey)
		{
			for (int i = 0; i != ugInventoryItems.Rows.Count; ++i)
			{
				foreach (decimal key in itemsKeyArray)
				{
					decimal tempKey = Convert.ToDecimal(ugInventoryItems.Rows[i].Cells[mDataSetItemKeyColumn].Value.ToString());
					if (tempKey == key)
					{
						ugInventoryItems.Rows[i].Selected = true;
						if (key == activeItemKey) ugInventoryItems.Rows[i].Activate();
						break;
					}
					// A row stays selected only when its item key is in the array; every other row
					// is deselected.
					ugInventoryItems.Rows[i].Selected = false;
				}
			}
		}

		/// <summary>
		/// Remove the recipe item selection based on its identifing key in the dataset
		/// </summary>
		private void UnselectItemForRecipe(decimal ItemXRecipeKey)
		{
			
			//datatatble row and it will refresh the grid
			mDataTableSelectedItems.FindByINVENTORY_ITEM_X_RECIPE_KEY(ItemXRecipeKey).Delete();
		}

		/// <summary>
		/// Highlight the new selected items based on the key used to create 
		/// the dataset record in the grid
		/// </summary>
		private void SelectNewRowsInSelectedView(decimal[] itemKeyIndex, decimal activeItemKey)
		{
			//Unselect whatever is currently selected and clean up

			if (ugInventorySelectedItems.Rows.Count != 0)
                ugInventorySelectedItems.Rows[0].Selected = false;

			// The active row and the selection are cleared before the new rows are selected.
			ugInventorySelectedItems.ActiveRow = null;
			ugInventorySelectedItems.Selected.Rows.Clear();

			for (int i = 0; i != ugInventorySelectedItems.Rows.Count; ++i)
			{
				foreach (decimal key in itemKeyIndex)
				{
					if (Convert.ToDecimal(ugInventorySelectedItems.Rows[i].Cells[mDataSetSelectedItemsKeyColumnName].Value.ToString()) == key)
					{
						ugInventorySelectedItems.Rows[i].Selected = true;
						if (Convert.ToDecimal(ugInventorySelectedItems.Rows[i].Cells[mDataSetSelectedItemsKeyColumnName].Value.ToString()) == activeItemKey)
							ugInventorySelectedItems.Rows[i].Activate();
						break;
					}
				}
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Cannot identify which exceptions we would expect or in what level of detail we want to handle them.")]
		private void SelectItemForRecipe(string RecipeKey, decimal selectedItemKey, out decimal itemXRecipeKey)
		{
			Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_ITEM_X_RECIPERow rowItemRecipe = GetNewInventoryItemXRecipeRow(RecipeKey, selectedItemKey);
			mDataSetInventory.INVENTORY_ITEM_X_RECIPE.AddINVENTORY_ITEM_X_RECIPERow(rowItemRecipe);
			itemXRecipeKey = rowItemRecipe.INVENTORY_ITEM_X_RECIPE_KEY;
		}

		private Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_ITEM_X_RECIPERow GetNewInventoryItemXRecipeRow(string RecipeKey, decimal selectedItemKey)
		{
			Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_ITEM_X_RECIPERow rowItemRecipe = mDataSetInventory.INVENTORY_ITEM_X_RECIPE.NewINVENTORY_ITEM_X_RECIPERow();
			rowItemRecipe.INVENTORY_RECIPE_KEY = Convert.ToDecimal(RecipeKey);
			rowItemRecipe.INVENTORY_ITEM_KEY = Convert.ToDecimal(selectedItemKey);
			rowItemRecipe.ACTIVE = "Y";
			rowItemRecipe.AMOUNT = 1;
			return rowItemRecipe;
		}

		/// <summary>
		/// Add the selected items to the selected recipe
		/// </summary>
		private void CntxtMenuItemAddItemsToSelectedClick(object sender, EventArgs e)
		{
			if (ugInventoryItems.Selected.Rows.Count == 0)
			{
				MessageBoxCS.Show(AdditionFailureMessage, "Vue RIS");
			}
			else
			{
				SelectItems(ugInventoryItems.Selected.Rows);
			}
		}

		/// <summary>
		/// Remove the selected items from the selected recipe
		/// </summary>
		private void CntxtMenuItemRemoveSelectedItemClick(object sender, EventArgs e)
		{
			if (ugInventorySelectedItems.Selected.Rows.Count == 0)
			{
				MessageBoxCS.Show(RemovalFailureMessage, "Vue RIS");
			}
			else
			{
				SelectedRowsCollection selectedRows = ugInventorySelectedItems.Selected.Rows;
				if (selectedRows.Count == 0) return;
				UnselectItems(selectedRows);
			}
		}

		private void UgInventoryItemsDragDrop(object sender, DragEventArgs e)
		{
			if (RowIsDroppedFromSelectedGridView(e))
			{
				SelectedRowsCollection droppedRows =
					(SelectedRowsCollection)e.Data.GetData(typeof(SelectedRowsCollection));
				UnselectItems(droppedRows);
			}
		}

		/// <summary>
		/// This always returns false. As a result, drops onto the all-items grid are never accepted
		/// or acted on, and drops onto the selected grid always reach the band check.
		/// </summary>
		private static bool RowIsDroppedFromSelectedGridView(DragEventArgs e)
		{
			return false;
		}

		private void UgInventoryItemsDragOver(object sender, DragEventArgs e)
		{
			if (RowIsDroppedFromSelectedGridView(e))
				e.Effect = DragDropEffects.Copy;
		}

		private void UgInventoryItemsSelectionDrag(object sender, CancelEventArgs e)
		{
			ugInventoryItems.DoDragDrop(ugInventoryItems.Selected.Rows, DragDropEffects.Copy);
		}

		/// <summary>
		/// Load the dataset to make sure we are current with the db then 
		/// create the grid.  Do this first cause you always want the grid 
		/// to show a refreshed db not a cached one.  
		/// </summary>
		private void ItemManagmentScreenLoad(object sender, EventArgs e)
		{
			// Load the data.
			LoadDatasetData();

			// The order matters. Column names come from LoadDatasetData, and activating the first
			// recipe reads the selected-items view, so InitSelectedItemsGrid must run before
			// ActivateAndSelectFirstItemInGrid.
			InitInventoryItemsGrid();

			// Init the recipe grid.
			InitInventoryRecipeGrid();

			InitSelectedItemsGrid();

			// Select the first recipe in the grid so when we call UpdateInventoryItemDependentControlStates we
			// are in agreement with titles
			ActivateAndSelectFirstItemInGrid();

			// Connect up the event handlers
			SubscribeToDataSetErrorHandlers();

			// Configure the state of several buttons and menu items
			ResetInventoryRecipeButtons();

			// Set the visibility of rows in grids for the current recipe
			HideInactiveItems();

			// No items are selected in "all items" and "add to selected" can't be enabled.
			ugInventoryItems.ActiveRow = null;
			ugInventoryItems.Selected.Rows.Clear();
			btnAddItem.Enabled = false;
		}

		private void InitSelectedItemsGrid()
		{
			// The view covers the whole table; the filter for each recipe is set when the attached
			// items are loaded.
			mDataView_ugInventorySelectedItems = new DataView(mDataSetInventory.INVENTORY_ITEM_X_RECIPE);
			ugInventorySelectedItems.DataSource = mDataView_ugInventorySelectedItems;

			ugInventorySelectedItems.DisplayLayout.GroupByBox.Hidden = true;
			ugInventorySelectedItems.DisplayLayout.Bands[0].Override.AllowRowFiltering = DefaultableBoolean.False;
			ugInventorySelectedItems.DisplayLayout.Bands[0].Override.AllowUpdate = DefaultableBoolean.True;
			ugInventorySelectedItems.DisplayLayout.Bands[0].Override.CellAppearance.TextTrimming = TextTrimming.EllipsisCharacter;
			ugInventorySelectedItems.DisplayLayout.Bands[0].ColHeaderLines = 1;
			ugInventorySelectedItems.DisplayLayout.Bands[0].Override.HeaderClickAction = HeaderClickAction.Default;
			ugInventorySelectedItems.DisplayLayout.Bands[0].Override.SelectTypeCol = SelectType.Extended;

			// Resolve issue where this column shows up in the UI but not in db.
			ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[mDataSetSelectedItemsKeyColumnName].Hidden = true;
            
			//Resolve issue of displaying where must have these hidden.
			ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[mDataSetRecipeKeyColumnName].Hidden = true;
			ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[mDataSetItemKeyColumn].Hidden = true;

			ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[mDataSetSelectedItemsLastUpdatedColumnName].Hidden = true;

			//Amount Column
			StandardUltraGridLayout.PerformColumnAutoResize(ugInventorySelectedItems);            
            ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[mDataSetSelectedItemsAmountColumnName].Header.Caption = mDataSetSelectedItemsAmountColumnName;
			// Amount accepts only whole numbers of zero or more; a new attachment starts at 1.
			ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[mDataSetSelectedItemsAmountColumnName].Style = ColumnStyle.IntegerNonNegative;
			ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[mDataSetSelectedItemsAmountColumnName].MinValue = 0;

			//Active Column
			ugInventorySelectedItems.DisplayLayout.Bands[0].Columns[mDataSetSelectedItemsActiveColumnName].Hidden = true;
		}

		/// <summary>
		/// Enable the delete controls only when there are recipes.
		/// </summary>
		private void ResetInventoryRecipeButtons()
		{
			// The default DataView leaves out Deleted rows but keeps inactive ones, so Delete
			// stays enabled while any inactive recipe remains.
			DataView dv = new DataView(mDataTableRecipe);
			if (dv.Count > 0)
			{
				btnDeleteRecipe.Enabled = true;
				cntxtMenuItem_DeleteRecipe.Enabled = true;
			}
			else
			{
				btnDeleteRecipe.Enabled = false;
				cntxtMenuItem_DeleteRecipe.Enabled = false;
			}
		}

		/// <summary>
		/// Only subscribe to the changing event cause we are validating while they 
		/// are editing the column not after they submit the change.
		/// </summary>
		private void SubscribeToDataSetErrorHandlers()
		{
			// Removing the handler before adding it means repeated calls leave exactly one
			// subscription.
			mDataTableRecipe.ColumnChanging -= dtRecipeColumnChanging;
			mDataTableRecipe.ColumnChanging += dtRecipeColumnChanging;
		}

		/// <summary>
		/// We must wait to validate so the value will be present to query against.
		/// </summary>
		private void dtRecipeColumnChanging(object sender, DataColumnChangeEventArgs e)
		{
			// ColumnChanging fires before the value is stored, so the edited row still holds its
			// old code. Typing "ABC" into a row that already reads "ABC" matches that row itself
			// and gets flagged as a duplicate.
			ValidateNameColumnValueInRecipeDataSet(e.Row, e.Column, e.ProposedValue);
		}

		/// <summary>
		/// Get the row that has the same name the user has typeed.  If its null return 
		/// false.
		/// </summary>
		private bool ThisColumnValueAlreadyExistsInItemsDataSet(DataColumn column, object value)
		{
			DataView dv = new DataView(column.Table);
			// The filter always targets the recipe code column, whatever column is passed in. The
			// default DataView leaves out Deleted rows, so the code of a deleted recipe can be
			// reused. An empty value matches every other blank code.
			string filter = string.Format("{0} = '{1}'", mDataSetRecipeCodeColumnName, UtilsLib.EscapeChars(value.ToString()));
			dv.RowFilter = filter;
			return dv.Count > 0;
		}

		/// <summary>
		/// Called from the column changing event.  Validate that this value is a unique name 
		/// in the lookup table.  This function as well as 
		/// thisColumnValueAlreadyExistsInItemsDataSet is HIGHLY specific to this exact type 
		/// of datatable, do not move it.
		/// </summary>
		private void ValidateNameColumnValueInRecipeDataSet(DataRow row, DataColumn column, object value)
		{
			if (mDataSetRecipeCodeColumnName == column.ColumnName)
			{
				// Check for uniqueness violation.
				if (ThisColumnValueAlreadyExistsInItemsDataSet(column, value))
				{
					// The proposed value is not rejected; it is still stored with the error
					// attached. Save later refuses to write while any code carries this exact
					// error text.
					row.SetColumnError(column, InventoryCodeUniquenessConstraintViolation);
					ClearChanges();
				}
				else
				{
					// Clear any uniqueness constraint violations on the items with errors.
					DataView dv = new DataView(mDataTableRecipe);
					for (int i = 0; i < dv.Count; i++)
					{
						DataRow dr = dv[i].Row;

						string columnError = dr.GetColumnError(mDataSetRecipeCodeColumnName);
						if (string.Empty != columnError && InventoryCodeUniquenessConstraintViolation.Equals(columnError))
						{
							dr.SetColumnError(column, string.Empty);
						}
					}
				}
			}
		}

		private void UgInventorySelectedItemsAfterCellUpdate(object sender, CellEventArgs e)
		{
			FireDataChange();
		}

		private void UgInventoryItemsAfterCellUpdate(object sender, CellEventArgs e)
		{
			FireDataChange();
		}

		/// <summary>
		/// Load the grid 
		/// </summary>
		private void InitInventoryRecipeGrid()
		{
			ugInventoryRecipes.DataSource = mDataSetInventory.INVENTORY_RECIPE;
			ugInventoryRecipes.DataMember = string.Empty;

			EventHelper.UnRegisterEvent("ColumnChanged", this);
			EventHelper.RegisterEvent(mDataSetInventory.INVENTORY_RECIPE,
				"ColumnChanged", new DataColumnChangeEventHandler(InventoryItemColumnChanged));

			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetInventory.INVENTORY_RECIPE.INVENTORY_RECIPE_KEYColumn.ColumnName].Hidden = true;
			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetRecipeCodeColumnName].Header.Caption = CodeColumnText;
			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetRecipeCodeColumnName].CellClickAction = CellClickAction.Edit;
			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetRecipeDescrColumnName].Header.Caption = DescriptionColumnText;
			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetRecipeActiveColumnName].Header.Caption = ActiveColumnName;
			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetRecipeActiveColumnName].Style = ColumnStyle.CheckBox;
			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetRecipeActiveColumnName].Editor.DataFilter = new Velneto.RISr2.r2Common.Controls.Grids.CheckEditorDataFilter();


			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetRecipeLastUpdatedColumnName].Hidden = true;

			//set the org structure data in the dataset instead ofr a valuelist as valuelists are applicable per control not per dataset
			//bad design on the part of infragistics
			var vlist = new BindableValueList();
			System.Data.DataTable dt = OrganizationStructureHelper.GetOrganizationStructureWithFullFath();

			DataView dv = new DataView(dt, "", sFullPathColumnName, DataViewRowState.CurrentRows);
			// A blank row is appended so the organization dropdown offers an empty choice. Decimal
			// columns are made nullable and set to DBNull, DateTime columns get now, byte[]
			// columns get an empty array, and everything else gets a single space.
			DataRowView addingNew = dv.AddNew();
			for (int i = 0; i < dv.Table.Columns.Count; i++)
			{
				if (dv.Table.Columns[i].DataType == typeof(DateTime))
				{
					addingNew[i] = DateTime.Now;
				}
				else if(dv.Table.Columns[i].DataType == typeof(decimal))
				{
					dv.Table.Columns[i].AllowDBNull = true;
					addingNew[i] = DBNull.Value;
				}
				else if (dv.Table.Columns[i].DataType == typeof(byte[]))
				{
					addingNew[i] = new byte[0];
				}
				else
				{
					addingNew[i] = " ";
				}
			}
			// EndEdit commits the blank row into the shared organization table.
			addingNew.EndEdit();
			vlist.DataSource = dv;
			vlist.DisplayMember = sFullPathColumnName;
			vlist.BindingContext = BindingContext;

			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetInventory.INVENTORY_RECIPE.ORG_STRUCTURE_KEYColumn.ColumnName].ValueList = vlist;
			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetInventory.INVENTORY_RECIPE.ORG_STRUCTURE_KEYColumn.ColumnName].Header.Caption = "Organization";
			ugInventoryRecipes.DisplayLayout.Bands[0].Columns[mDataSetInventory.INVENTORY_RECIPE.ORG_STRUCTURE_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList;
            
			StandardUltraGridLayout.PerformColumnAutoResize(ugInventoryRecipes);
			ugInventoryRecipes.DisplayLayout.Bands[0].ColHeaderLines = 1;
		}

		/// <summary>
		/// Need to override the before row deleted method so the ugInventoryRecipe delete 
		/// button does not throw the "row deleted" error.
		/// </summary>
		private void UgInventoryItemsBeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
		{
			// Deleting from the recipe grid goes through DeleteSelectedItemInGrid, which has its
			// own prompt. Cancelling stops the grid from deleting the row itself.
			if (e.Rows.Length == 0) return;
			DeleteSelectedItemInGrid();
			e.DisplayPromptMsg = false;
			e.Cancel = true; //disables cell editing if this event isnt cancelled.
		}

		/// <summary>
		/// Set the grid with the data in the datatable.  This data must be retrieved 
		/// before the grid is initialized.  Get some of the data in this grid.
		/// </summary>
		private void InitInventoryItemsGrid()
		{
			mDataView_ugItemsGrid = new DataView(mDataTablePossibleItems);
			// Only items with ACTIVE 'Y' are offered for attachment.
			mDataView_ugItemsGrid.RowFilter = mDataTablePossibleItems.ACTIVEColumn.ColumnName + " = 'Y'";
			ugInventoryItems.DataSource = mDataView_ugItemsGrid;

			//Cell editable on first click
			ugInventoryItems.DisplayLayout.Bands[0].Override.CellClickAction = CellClickAction.Edit;

			ugInventoryItems.DisplayLayout.Bands[0].ColHeaderLines = 1;

			//Hide a few in the whole dataset columns
			ugInventoryItems.DisplayLayout.Bands[0].Columns[mDataSetItemKeyColumn].Hidden = true;

			//Change the header to something more intuitive
			ugInventoryItems.DisplayLayout.Bands[0].Columns[mDataSetItemCodeColumn].Header.Caption = ItemCodeColumnText;

			ugInventoryItems.DisplayLayout.Bands[0].Columns[mDataSetItemDescColumn].Header.Caption = DescriptionColumnText;

			ugInventoryItems.DisplayLayout.Bands[0].Columns[mDataSetItemActiveColumn].Hidden = true;
            ugInventoryItems.DisplayLayout.Bands[0].Columns[mDataSetItemAltCode1Column].Header.Caption = Alternative_Code1; 
            ugInventoryItems.DisplayLayout.Bands[0].Columns[mDataSetItemAltCode2Column].Header.Caption = Alternative_Code2;
            ugInventoryItems.DisplayLayout.Bands[0].Columns[mDataSetItemDefaultCostColumn].Header.Caption = Default_Cost;
            ugInventoryItems.DisplayLayout.Bands[0].Columns[mDataSetItemLastUpdatedColumn].Hidden = true;

			//Autosize
			StandardUltraGridLayout.PerformColumnAutoResize(ugInventoryItems);

			ugInventoryItems.DisplayLayout.Bands[0].ColHeaderLines = 1;
		}

		/// <summary>
		/// Little functuon to get the pk of the selected row in the grid
		/// </summary>
		private string GetSelectedRecipeGridKey()
		{
			// This needs an active recipe row. The string is used in an unquoted Select filter and
			// is also converted back to decimal.
			return decimal.Parse(ugInventoryRecipes.ActiveRow.Cells[mDataSetRecipeKeyColumnName].Value.ToString()).ToString();
		}

		/// <summary>
		/// Load up the grid with the selected items for the active recipe.
		/// </summary>
		private void UgInventoryItemsAfterRowActivate(object sender, EventArgs e)
		{
			// This runs twice, around marking the row selected, so the second pass reads the title
			// and the attachments through the selection.
			UpdateInventoryItemDependentControlStates();
			ugInventoryRecipes.ActiveRow.Selected = true;

			UpdateInventoryItemDependentControlStates();
			// The new button is disabled while an item with an empty code exists.
			System.Data.DataRow[] dr =
				mDataSetInventory.INVENTORY_ITEM.Select(mDataSetInventory.INVENTORY_ITEM.CODEColumn.ColumnName + " = ''");
			if (dr.Length > 0)
			{
				btnNewRecipe.Enabled = false;
				cntxtMenuItem_NewRecipe.Enabled = false;
			}
			else
			{
				btnNewRecipe.Enabled = true;
				cntxtMenuItem_NewRecipe.Enabled = true;
			}
		}

		private void UgInventorySelectedItemsDoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			BtnRemoveItemClick(this, null);
		}

		private void UgInventoryItemsDoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			BtnAddItemClick(this, null);
			// After the add, InitializeRow is fired again for every row.
			ugInventoryItems.Rows.Refresh(RefreshRow.FireInitializeRow);
		}

		private void ChkDisplayinActiveCheckedChanged(object sender, EventArgs e)
		{
			HideInactiveItems();
		}

		/// <summary>
		/// Governs which recipes are visisable based on the state of a checkbox
		/// </summary>
		private void HideInactiveItems()
		{
			// Only rows with ACTIVE "N" are touched; the Hidden state of every other row is left
			// as it is.
			bool hideMe = !chkDisplayinActive.Checked;

			foreach (UltraGridRow row in ugInventoryRecipes.Rows)
			{
				Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_RECIPERow dr = GetInventoryRecipeRowFromGridRow(row);
				if (dr.ACTIVE == "N")
				{
					row.Hidden = hideMe;
				}
			}

			//Reselect and reactivate the row of the active cell
			if (ugInventoryRecipes.ActiveCell != null && ugInventoryRecipes.ActiveCell.Row is UltraGridFilterRow != true)
			{
				ugInventoryRecipes.Rows[ugInventoryRecipes.ActiveCell.Row.Index].Selected = true;
				ugInventoryRecipes.Rows[ugInventoryRecipes.ActiveCell.Row.Index].Activate();
			}

			//if we are hiding items and the selected item is hidden then
			//unselect and move to an unhidden item
			if (ugInventoryRecipes.Selected.Rows.Count > 0)
			{
				if (ugInventoryRecipes.Selected.Rows[0].Hidden)
				{
					foreach (UltraGridRow dr in ugInventoryRecipes.Rows)
					{
						if (!dr.Hidden)
						{
							ugInventoryRecipes.Selected.Rows[0].Selected = false;
							ugInventoryRecipes.Selected.Rows.Clear();
							dr.Selected = true;
							dr.Activate();
							break;
						}
					}
				}
			}
			if (ugInventoryRecipes.PerformAction(UltraGridAction.NextCellByTab))
			{
				ugInventoryRecipes.PerformAction(UltraGridAction.PrevCell);
			}
		}

		/// <summary>
		/// Apply translations to the captions of the controls.
		/// </summary>
		private void ItemManagmentScreenLayout(object sender, LayoutEventArgs e)
		{
			// This runs on every layout pass and feeds each control's current text back through
			// ApplyTranslation.
			btnDeleteRecipe.Text = GUIIntercept.ApplyTranslation(btnDeleteRecipe.Text, true);
			btnNewRecipe.Text = GUIIntercept.ApplyTranslation(btnNewRecipe.Text, true);
			chkDisplayinActive.Text = GUIIntercept.ApplyTranslation(chkDisplayinActive.Text, true);
			cntxtMenuItem_AddItemsToSelected.Text = GUIIntercept.ApplyTranslation(cntxtMenuItem_AddItemsToSelected.Text, true);
			cntxtMenuItem_DeleteRecipe.Text = GUIIntercept.ApplyTranslation(cntxtMenuItem_DeleteRecipe.Text, true);
			cntxtMenuItem_NewRecipe.Text = GUIIntercept.ApplyTranslation(cntxtMenuItem_NewRecipe.Text, true);
			cntxtMenuItem_RemoveSelectedItem.Text = GUIIntercept.ApplyTranslation(cntxtMenuItem_RemoveSelectedItem.Text, true);
			gbxAllItems.Text = GUIIntercept.ApplyTranslation(gbxAllItems.Text, true);
			gbxSelectedItems.Text = GUIIntercept.ApplyTranslation(gbxSelectedItems.Text, true);
			gbxInventoryItems.Text = GUIIntercept.ApplyTranslation(gbxInventoryItems.Text, true);
		}

		private void UgInventoryItemsMouseDown(object sender, MouseEventArgs e)
		{
			UltraGrid myUltraGrid = (UltraGrid)sender;
			UIElement element = myUltraGrid.DisplayLayout.UIElement.ElementFromPoint(e.Location);
			UltraGridRow myRow = element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
			UltraGridCell myCell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;

			if (myRow != null && myCell != null)
			{
				// Only clicks on the code cell lead to edit mode, and EditNameCell acts only on
				// new rows.
				if (myCell.Column.ToString() == mDataSetRecipeCodeColumnName)
				{
					EditNameCell(myRow);
				}
			}
		}

		/// <summary>
		/// Function that edits the cell of the Name column int the recipe (master) grid. This is
		/// used to allow the user to just use the mouse to add a new item, rather than first create
		/// an item, then left click back in the edit cell.
		/// </summary>
		/// <param name="wRow">UltraGridRow - the row to activate.</param>
		private void EditNameCell(UltraGridRow wRow)
		{
			if (wRow == null) return;
			if (wRow is UltraGridFilterRow) return;
			Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_RECIPERow recipeRow = (Velneto.RISr2.Datastore.WebReference.Inventory.INVENTORY_RECIPERow)((DataRowView)wRow.ListObject).Row;
			UltraGridCell myCell = wRow.Cells[mDataSetRecipeCodeColumnName];

			// If the row clicked is the AddNew row, or is a row that is already being added, then put the name cell
			// into edit mode.
			if (wRow.IsAddRow || recipeRow.RowState == DataRowState.Added)
			{
				ugInventoryRecipes.Selected.Rows.Clear();
				ugInventoryRecipes.Selected.Rows.Add(wRow);
				ugInventoryRecipes.ActiveCell = myCell;
				ugInventoryRecipes.ActiveRow = wRow;
				ugInventoryRecipes.PerformAction(UltraGridAction.EnterEditMode, false, false);
			}
		}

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecipeManagementScreen));
            this.gbxInventoryItems = new Infragistics.Win.Misc.UltraGroupBox();
            this.chkDisplayinActive = new System.Windows.Forms.CheckBox();
            this.btnDeleteRecipe = new System.Windows.Forms.Button();
            this.btnNewRecipe = new System.Windows.Forms.Button();
            this.ugInventoryRecipes = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cntxtMenu_ugInventoryRecipes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxtMenuItem_NewRecipe = new System.Windows.Forms.ToolStripMenuItem();
            this.cntxtMenuItem_DeleteRecipe = new System.Windows.Forms.ToolStripMenuItem();
            this.gbxSelectedItems = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugInventorySelectedItems = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cntxtMenu_ugInventorySelectedItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxtMenuItem_RemoveSelectedItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbxAllItems = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugInventoryItems = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.cntxtMenu_ugInventoryItems = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cntxtMenuItem_AddItemsToSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.panelItemsAndSelectedItems = new System.Windows.Forms.Panel();
            this.RecipeItemsSplitter = new System.Windows.Forms.SplitContainer();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.btnRemoveItem = new System.Windows.Forms.Button();
            this.gbxItemsAndSelectedItems = new System.Windows.Forms.GroupBox();
            this.ItemSplitter = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.gbxInventoryItems)).BeginInit();
            this.gbxInventoryItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugInventoryRecipes)).BeginInit();
            this.cntxtMenu_ugInventoryRecipes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxSelectedItems)).BeginInit();
            this.gbxSelectedItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugInventorySelectedItems)).BeginInit();
            this.cntxtMenu_ugInventorySelectedItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllItems)).BeginInit();
            this.gbxAllItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugInventoryItems)).BeginInit();
            this.cntxtMenu_ugInventoryItems.SuspendLayout();
            this.panelItemsAndSelectedItems.SuspendLayout();
            this.RecipeItemsSplitter.Panel1.SuspendLayout();
            this.RecipeItemsSplitter.Panel2.SuspendLayout();
            this.RecipeItemsSplitter.SuspendLayout();
            this.gbxItemsAndSelectedItems.SuspendLayout();
            this.ItemSplitter.Panel1.SuspendLayout();
            this.ItemSplitter.Panel2.SuspendLayout();
            this.ItemSplitter.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxInventoryItems
            // 
            this.gbxInventoryItems.Controls.Add(this.chkDisplayinActive);
            this.gbxInventoryItems.Controls.Add(this.btnDeleteRecipe);
            this.gbxInventoryItems.Controls.Add(this.btnNewRecipe);
            this.gbxInventoryItems.Controls.Add(this.ugInventoryRecipes);
            this.gbxInventoryItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxInventoryItems.Location = new System.Drawing.Point(0, 0);
            this.gbxInventoryItems.Name = "gbxInventoryItems";
            this.gbxInventoryItems.Size = new System.Drawing.Size(767, 221);
            this.gbxInventoryItems.TabIndex = 2;
            this.gbxInventoryItems.Text = "Recipes";
            // 
            // chkDisplayinActive
            // 
            this.chkDisplayinActive.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.chkDisplayinActive.AutoSize = true;
            this.chkDisplayinActive.Location = new System.Drawing.Point(6, 198);
            this.chkDisplayinActive.Name = "chkDisplayinActive";
            this.chkDisplayinActive.Size = new System.Drawing.Size(137, 17);
            this.chkDisplayinActive.TabIndex = 7;
            this.chkDisplayinActive.Text = "Display inactive recipes";
            this.chkDisplayinActive.UseVisualStyleBackColor = true;
            this.chkDisplayinActive.CheckedChanged += new System.EventHandler(this.ChkDisplayinActiveCheckedChanged);
            // 
            // btnDeleteRecipe
            // 
            this.btnDeleteRecipe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteRecipe.Location = new System.Drawing.Point(676, 195);
            this.btnDeleteRecipe.Name = "btnDeleteRecipe";
            this.btnDeleteRecipe.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteRecipe.TabIndex = 6;
            this.btnDeleteRecipe.Text = "Delete";
            this.btnDeleteRecipe.UseVisualStyleBackColor = true;
            this.btnDeleteRecipe.Click += new System.EventHandler(this.CntxtMenuItemDeleteItemClick);
            // 
            // btnNewRecipe
            // 
            this.btnNewRecipe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNewRecipe.Location = new System.Drawing.Point(595, 195);
            this.btnNewRecipe.Name = "btnNewRecipe";
            this.btnNewRecipe.Size = new System.Drawing.Size(75, 23);
            this.btnNewRecipe.TabIndex = 5;
            this.btnNewRecipe.Text = "New";
            this.btnNewRecipe.UseVisualStyleBackColor = true;
            this.btnNewRecipe.Click += new System.EventHandler(this.CntxtMenuItemNewItemClick);
            // 
            // ugInventoryRecipes
            // 
            this.ugInventoryRecipes.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.ugInventoryRecipes.ContextMenuStrip = this.cntxtMenu_ugInventoryRecipes;
            this.ugInventoryRecipes.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugInventoryRecipes.DisplayLayout.GroupByBox.Hidden = true;
            this.ugInventoryRecipes.DisplayLayout.MaxColScrollRegions = 1;
            this.ugInventoryRecipes.DisplayLayout.MaxRowScrollRegions = 1;
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugInventoryRecipes.DisplayLayout.Override.ActiveCellAppearance = appearance1;
            appearance2.BackColor = System.Drawing.SystemColors.Highlight;
            appearance2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugInventoryRecipes.DisplayLayout.Override.ActiveRowAppearance = appearance2;
            this.ugInventoryRecipes.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.ugInventoryRecipes.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventoryRecipes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugInventoryRecipes.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
            this.ugInventoryRecipes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventoryRecipes.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugInventoryRecipes.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugInventoryRecipes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugInventoryRecipes.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.None;
            this.ugInventoryRecipes.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            this.ugInventoryRecipes.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugInventoryRecipes.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.HeaderIcons;
            this.ugInventoryRecipes.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            this.ugInventoryRecipes.DisplayLayout.Scrollbars = Infragistics.Win.UltraWinGrid.Scrollbars.Vertical;
            this.ugInventoryRecipes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugInventoryRecipes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugInventoryRecipes.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ugInventoryRecipes.Location = new System.Drawing.Point(6, 30);
            this.ugInventoryRecipes.Name = "ugInventoryRecipes";
            this.ugInventoryRecipes.Size = new System.Drawing.Size(746, 163);
            this.ugInventoryRecipes.TabIndex = 4;
            this.ugInventoryRecipes.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.UgInventoryItemsAfterCellUpdate);
            this.ugInventoryRecipes.AfterRowActivate += new System.EventHandler(this.UgInventoryItemsAfterRowActivate);
            this.ugInventoryRecipes.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.UgInventoryItemsBeforeRowsDeleted);
            this.ugInventoryRecipes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UgInventoryItemsMouseDown);
            // 
            // cntxtMenu_ugInventoryRecipes
            // 
            this.cntxtMenu_ugInventoryRecipes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxtMenuItem_NewRecipe,
            this.cntxtMenuItem_DeleteRecipe});
            this.cntxtMenu_ugInventoryRecipes.Name = "cntxtMenu_ugInventoryItems";
            this.cntxtMenu_ugInventoryRecipes.Size = new System.Drawing.Size(108, 48);
            // 
            // cntxtMenuItem_NewRecipe
            // 
            this.cntxtMenuItem_NewRecipe.Name = "cntxtMenuItem_NewRecipe";
            this.cntxtMenuItem_NewRecipe.Size = new System.Drawing.Size(107, 22);
            this.cntxtMenuItem_NewRecipe.Text = "New";
            this.cntxtMenuItem_NewRecipe.Click += new System.EventHandler(this.CntxtMenuItemNewItemClick);
            // 
            // cntxtMenuItem_DeleteRecipe
            // 
            this.cntxtMenuItem_DeleteRecipe.Name = "cntxtMenuItem_DeleteRecipe";
            this.cntxtMenuItem_DeleteRecipe.Size = new System.Drawing.Size(107, 22);
            this.cntxtMenuItem_DeleteRecipe.Text = "Delete";
            this.cntxtMenuItem_DeleteRecipe.Click += new System.EventHandler(this.CntxtMenuItemDeleteItemClick);
            // 
            // gbxSelectedItems
            // 
            this.gbxSelectedItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.gbxSelectedItems.Controls.Add(this.ugInventorySelectedItems);
            this.gbxSelectedItems.Location = new System.Drawing.Point(33, 3);
            this.gbxSelectedItems.Name = "gbxSelectedItems";
            this.gbxSelectedItems.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gbxSelectedItems.Size = new System.Drawing.Size(414, 381);
            this.gbxSelectedItems.TabIndex = 3;
            this.gbxSelectedItems.Text = "Selected Items";
            // 
            // ugInventorySelectedItems
            // 
            this.ugInventorySelectedItems.AllowDrop = true;
            this.ugInventorySelectedItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.ugInventorySelectedItems.ContextMenuStrip = this.cntxtMenu_ugInventorySelectedItems;
            this.ugInventorySelectedItems.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugInventorySelectedItems.DisplayLayout.MaxColScrollRegions = 1;
            this.ugInventorySelectedItems.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugInventorySelectedItems.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.ugInventorySelectedItems.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventorySelectedItems.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugInventorySelectedItems.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugInventorySelectedItems.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.HeaderIcons;
            this.ugInventorySelectedItems.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugInventorySelectedItems.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventorySelectedItems.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugInventorySelectedItems.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugInventorySelectedItems.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            this.ugInventorySelectedItems.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            this.ugInventorySelectedItems.Location = new System.Drawing.Point(6, 28);
            this.ugInventorySelectedItems.Name = "ugInventorySelectedItems";
            this.ugInventorySelectedItems.Size = new System.Drawing.Size(374, 347);
            this.ugInventorySelectedItems.TabIndex = 1;
            this.ugInventorySelectedItems.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.UgInventorySelectedItemsAfterCellUpdate);
            this.ugInventorySelectedItems.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.UgInventorySelectedItemsInitializeLayout);
            this.ugInventorySelectedItems.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.UgInventorySelectedItemsAfterSelectChange);
            this.ugInventorySelectedItems.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.UgInventorySelectedItemsSelectionDrag);
            this.ugInventorySelectedItems.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.UgInventorySelectedItemsDoubleClickRow);
            this.ugInventorySelectedItems.DragDrop += new System.Windows.Forms.DragEventHandler(this.UgInventorySelectedItemsDragDrop);
            this.ugInventorySelectedItems.DragOver += new System.Windows.Forms.DragEventHandler(this.UgInventorySelectedItemsDragOver);
            this.ugInventorySelectedItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.UgInventorySelectedItemsKeyDown);
            // 
            // cntxtMenu_ugInventorySelectedItems
            // 
            this.cntxtMenu_ugInventorySelectedItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxtMenuItem_RemoveSelectedItem});
            this.cntxtMenu_ugInventorySelectedItems.Name = "cntxtMenu_ugInventorySelectedItems";
            this.cntxtMenu_ugInventorySelectedItems.Size = new System.Drawing.Size(118, 26);
            // 
            // cntxtMenuItem_RemoveSelectedItem
            // 
            this.cntxtMenuItem_RemoveSelectedItem.Name = "cntxtMenuItem_RemoveSelectedItem";
            this.cntxtMenuItem_RemoveSelectedItem.Size = new System.Drawing.Size(117, 22);
            this.cntxtMenuItem_RemoveSelectedItem.Text = "Remove";
            this.cntxtMenuItem_RemoveSelectedItem.Click += new System.EventHandler(this.CntxtMenuItemRemoveSelectedItemClick);
            // 
            // gbxAllItems
            // 
            this.gbxAllItems.Controls.Add(this.ugInventoryItems);
            this.gbxAllItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxAllItems.Location = new System.Drawing.Point(0, 0);
            this.gbxAllItems.Name = "gbxAllItems";
            this.gbxAllItems.Size = new System.Drawing.Size(301, 384);
            this.gbxAllItems.TabIndex = 4;
            this.gbxAllItems.Text = "All Items";
            // 
            // ugInventoryItems
            // 
            this.ugInventoryItems.AllowDrop = true;
            this.ugInventoryItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.ugInventoryItems.ContextMenuStrip = this.cntxtMenu_ugInventoryItems;
            this.ugInventoryItems.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugInventoryItems.DisplayLayout.GroupByBox.Hidden = true;
            this.ugInventoryItems.DisplayLayout.MaxColScrollRegions = 1;
            this.ugInventoryItems.DisplayLayout.MaxRowScrollRegions = 1;
            this.ugInventoryItems.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugInventoryItems.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventoryItems.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugInventoryItems.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventoryItems.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.HeaderIcons;
            this.ugInventoryItems.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugInventoryItems.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugInventoryItems.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugInventoryItems.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugInventoryItems.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            this.ugInventoryItems.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugInventoryItems.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugInventoryItems.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ugInventoryItems.Location = new System.Drawing.Point(6, 28);
            this.ugInventoryItems.Name = "ugInventoryItems";
            this.ugInventoryItems.Size = new System.Drawing.Size(289, 347);
            this.ugInventoryItems.TabIndex = 0;
            this.ugInventoryItems.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.UgInventoryItemsAfterSelectChange);
            this.ugInventoryItems.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.UgInventoryItemsSelectionDrag);
            this.ugInventoryItems.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.UgInventoryItemsDoubleClickRow);
            this.ugInventoryItems.DragDrop += new System.Windows.Forms.DragEventHandler(this.UgInventoryItemsDragDrop);
            this.ugInventoryItems.DragOver += new System.Windows.Forms.DragEventHandler(this.UgInventoryItemsDragOver);
            // 
            // cntxtMenu_ugInventoryItems
            // 
            this.cntxtMenu_ugInventoryItems.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cntxtMenuItem_AddItemsToSelected});
            this.cntxtMenu_ugInventoryItems.Name = "contextMenuStrip3";
            this.cntxtMenu_ugInventoryItems.Size = new System.Drawing.Size(97, 26);
            // 
            // cntxtMenuItem_AddItemsToSelected
            // 
            this.cntxtMenuItem_AddItemsToSelected.Name = "cntxtMenuItem_AddItemsToSelected";
            this.cntxtMenuItem_AddItemsToSelected.Size = new System.Drawing.Size(96, 22);
            this.cntxtMenuItem_AddItemsToSelected.Text = "Add";
            this.cntxtMenuItem_AddItemsToSelected.Click += new System.EventHandler(this.CntxtMenuItemAddItemsToSelectedClick);
            // 
            // panelItemsAndSelectedItems
            // 
            this.panelItemsAndSelectedItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.panelItemsAndSelectedItems.Controls.Add(this.RecipeItemsSplitter);
            this.panelItemsAndSelectedItems.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelItemsAndSelectedItems.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.panelItemsAndSelectedItems.Location = new System.Drawing.Point(6, 19);
            this.panelItemsAndSelectedItems.Name = "panelItemsAndSelectedItems";
            this.panelItemsAndSelectedItems.Size = new System.Drawing.Size(755, 384);
            this.panelItemsAndSelectedItems.TabIndex = 9;
            // 
            // RecipeItemsSplitter
            // 
            this.RecipeItemsSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RecipeItemsSplitter.Location = new System.Drawing.Point(0, 0);
            this.RecipeItemsSplitter.Name = "RecipeItemsSplitter";
            // 
            // RecipeItemsSplitter.Panel1
            // 
            this.RecipeItemsSplitter.Panel1.Controls.Add(this.gbxAllItems);
            // 
            // RecipeItemsSplitter.Panel2
            // 
            this.RecipeItemsSplitter.Panel2.Controls.Add(this.gbxSelectedItems);
            this.RecipeItemsSplitter.Panel2.Controls.Add(this.btnAddItem);
            this.RecipeItemsSplitter.Panel2.Controls.Add(this.btnRemoveItem);
            this.RecipeItemsSplitter.Panel2MinSize = 20;
            this.RecipeItemsSplitter.Size = new System.Drawing.Size(755, 384);
            this.RecipeItemsSplitter.SplitterDistance = 301;
            this.RecipeItemsSplitter.TabIndex = 7;
            // 
            // btnAddItem
            // 
            this.btnAddItem.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.btnAddItem.Location = new System.Drawing.Point(0, 60);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(32, 23);
            this.btnAddItem.TabIndex = 5;
            this.btnAddItem.UseVisualStyleBackColor = true;
            this.btnAddItem.Click += new System.EventHandler(this.BtnAddItemClick);
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.btnRemoveItem.Location = new System.Drawing.Point(0, 89);
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(32, 23);
            this.btnRemoveItem.TabIndex = 6;
            this.btnRemoveItem.UseVisualStyleBackColor = true;
            this.btnRemoveItem.Click += new System.EventHandler(this.BtnRemoveItemClick);
            // 
            // gbxItemsAndSelectedItems
            // 
            this.gbxItemsAndSelectedItems.Controls.Add(this.panelItemsAndSelectedItems);
            this.gbxItemsAndSelectedItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxItemsAndSelectedItems.Location = new System.Drawing.Point(0, 0);
            this.gbxItemsAndSelectedItems.Name = "gbxItemsAndSelectedItems";
            this.gbxItemsAndSelectedItems.Size = new System.Drawing.Size(767, 409);
            this.gbxItemsAndSelectedItems.TabIndex = 10;
            this.gbxItemsAndSelectedItems.TabStop = false;
            // 
            // ItemSplitter
            // 
            this.ItemSplitter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ItemSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ItemSplitter.Location = new System.Drawing.Point(0, 0);
            this.ItemSplitter.Name = "ItemSplitter";
            this.ItemSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ItemSplitter.Panel1
            // 
            this.ItemSplitter.Panel1.Controls.Add(this.gbxInventoryItems);
            this.ItemSplitter.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ItemSplitter.Panel1MinSize = 200;
            // 
            // ItemSplitter.Panel2
            // 
            this.ItemSplitter.Panel2.Controls.Add(this.gbxItemsAndSelectedItems);
            this.ItemSplitter.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ItemSplitter.Panel2MinSize = 100;
            this.ItemSplitter.Size = new System.Drawing.Size(771, 642);
            this.ItemSplitter.SplitterDistance = 225;
            this.ItemSplitter.TabIndex = 7;
            // 
            // RecipeManagementScreen
            // 
            this.AccessibleName = "Studio.Inventory.RecipeManagementScreen";
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.ItemSplitter);
            this.DisplayIndex = 380;
            this.DisplayName = "Recipe Editor";
            this.DisplayNameSingular = "Recipe Editor";
            this.GroupName = "Inventory";
            this.IconImage = ((System.Drawing.Image)(resources.GetObject("$this.IconImage")));
            this.Name = "RecipeManagementScreen";
            this.Size = new System.Drawing.Size(771, 645);
            this.Load += new System.EventHandler(this.ItemManagmentScreenLoad);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ItemManagmentScreenLayout);
            ((System.ComponentModel.ISupportInitialize)(this.gbxInventoryItems)).EndInit();
            this.gbxInventoryItems.ResumeLayout(false);
            this.gbxInventoryItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugInventoryRecipes)).EndInit();
            this.cntxtMenu_ugInventoryRecipes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxSelectedItems)).EndInit();
            this.gbxSelectedItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugInventorySelectedItems)).EndInit();
            this.cntxtMenu_ugInventorySelectedItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbxAllItems)).EndInit();
            this.gbxAllItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugInventoryItems)).EndInit();
            this.cntxtMenu_ugInventoryItems.ResumeLayout(false);
            this.panelItemsAndSelectedItems.ResumeLayout(false);
            this.RecipeItemsSplitter.Panel1.ResumeLayout(false);
            this.RecipeItemsSplitter.Panel2.ResumeLayout(false);
            this.RecipeItemsSplitter.ResumeLayout(false);
            this.gbxItemsAndSelectedItems.ResumeLayout(false);
            this.ItemSplitter.Panel1.ResumeLayout(false);
            this.ItemSplitter.Panel2.ResumeLayout(false);
            this.ItemSplitter.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
