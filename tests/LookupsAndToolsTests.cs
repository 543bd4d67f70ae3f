using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    [Collection("RIS server")]
    public class LookupsAndToolsTests
    {
        #region Inventory

        [Fact]
        public void RecipeEditorSavesANewRecipeWithItsItemsAndRemovesOne()
        {
            decimal[] items = AddInventoryItems(Unique("IT"), 2);
            string code = Unique("RC");
            ContentAreaBase screen = TestSupport.OpenScreen("Recipe Editor");
            UltraGrid recipes = TestSupport.Field<UltraGrid>(screen, "ugInventoryRecipes");

            TestSupport.Field<Button>(screen, "btnNewRecipe").PerformClick();
            recipes.ActiveRow.Cells["CODE"].Value = code;
            recipes.ActiveRow.Cells["DESCRIPTION"].Value = "Contrast kit";
            recipes.UpdateData();
            Select(TestSupport.Field<UltraGrid>(screen, "ugInventoryItems"), "INVENTORY_ITEM_KEY", items);
            TestSupport.Field<Button>(screen, "btnAddItem").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());

            Inventory saved = Reload<Inventory>();
            Inventory.INVENTORY_RECIPERow recipe = saved.INVENTORY_RECIPE.Cast<Inventory.INVENTORY_RECIPERow>().Single(r => r.CODE == code);
            Assert.Equal(items, ItemsOf(saved, recipe.INVENTORY_RECIPE_KEY));

            Select(recipes, "INVENTORY_RECIPE_KEY", recipe.INVENTORY_RECIPE_KEY);
            Select(TestSupport.Field<UltraGrid>(screen, "ugInventorySelectedItems"), "INVENTORY_ITEM_KEY", items[0]);
            TestSupport.Field<Button>(screen, "btnRemoveItem").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            Assert.Equal(new[] { items[1] }, ItemsOf(Reload<Inventory>(), recipe.INVENTORY_RECIPE_KEY));
        }

        #endregion

        #region Helpers

        private static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 6).ToUpperInvariant();
        }

        private static T Reload<T>() where T : DataSet, new()
        {
            T data = new T();
            RISDataStore.getInstance().clearLookupTable(data.DataSetName);
            RISDataStore.getInstance().loadLookupTable(data);
            return data;
        }

        /// <summary>Closes the selected tab of the main window without saving.</summary>
        private static void CloseScreen()
        {
            MainShell shell = TestSupport.MainWindow;
            shell.Close(TestSupport.Field<UltraTabControl>(shell, "ultraTabControl1").SelectedTab, false);
        }

        /// <summary>Selects the grid's rows whose column holds one of the values.</summary>
        private static void Select(UltraGrid grid, string column, params decimal[] values)
        {
            grid.Selected.Rows.Clear();
            foreach (UltraGridRow row in grid.Rows.Where(r => values.Contains(Convert.ToDecimal(((DataRowView)r.ListObject)[column]))).ToList())
            {
                row.Activate();
                grid.Selected.Rows.Add(row);
            }
        }

        private static decimal[] AddInventoryItems(string code, int count)
        {
            Inventory inventory = new Inventory();
            for (int i = 0; i < count; i++)
            {
                Inventory.INVENTORY_ITEMRow row = inventory.INVENTORY_ITEM.NewINVENTORY_ITEMRow();
                row.CODE = code + i;
                row.DESCRIPTION = "Item " + code + i;
                row.ACTIVE = "Y";
                inventory.INVENTORY_ITEM.AddINVENTORY_ITEMRow(row);
            }
            RISDataStore.getInstance().updateLookupTable(inventory);
            return inventory.INVENTORY_ITEM.Cast<Inventory.INVENTORY_ITEMRow>().Select(r => r.INVENTORY_ITEM_KEY).ToArray();
        }

        private static decimal[] ItemsOf(Inventory inventory, decimal recipeKey)
        {
            return inventory.INVENTORY_ITEM_X_RECIPE.Cast<Inventory.INVENTORY_ITEM_X_RECIPERow>()
                .Where(r => r.INVENTORY_RECIPE_KEY == recipeKey && r.ACTIVE == "Y").Select(r => r.INVENTORY_ITEM_KEY).OrderBy(k => k).ToArray();
        }

        #endregion
    }
}
