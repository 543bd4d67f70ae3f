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

        [Fact]
        public void ARecipeRepeatingTheCodeOfAnotherIsNotSaved()
        {
            string code = Unique("RC");
            AddRecipes(code, 1);
            ContentAreaBase screen = TestSupport.OpenScreen("Recipe Editor");
            UltraGrid recipes = TestSupport.Field<UltraGrid>(screen, "ugInventoryRecipes");
            int saved = Reload<Inventory>().INVENTORY_RECIPE.Count;

            TestSupport.Field<Button>(screen, "btnNewRecipe").PerformClick();
            recipes.ActiveRow.Cells["CODE"].Value = code + "0";
            recipes.UpdateData();
            bool result = true;
            var messages = TestSupport.AnswerMessages(() => result = TestSupport.MainWindow.Save());
            CloseScreen();

            Assert.False(result);
            Assert.Equal(new[] { "Please resolve duplicate Inventory Item names before proceeding." }, messages);
            Assert.Equal(saved, Reload<Inventory>().INVENTORY_RECIPE.Count);
        }

        [Fact]
        public void RecipeToProcedureMapLinksRecipesToAProcedureAndUnlinksOne()
        {
            decimal procedure = AddProcedureCode(Unique("PR"));
            decimal[] recipes = AddRecipes(Unique("RC"), 2);
            ContentAreaBase screen = TestSupport.OpenScreen("Recipe To Procedure map");
            UltraGrid procedures = TestSupport.Field<UltraGrid>(screen, "ugInventoryProcedures");

            Select(procedures, "PROCEDURE_CODE_KEY", procedure);
            Select(TestSupport.Field<UltraGrid>(screen, "ugInventoryRecepies"), "INVENTORY_RECIPE_KEY", recipes);
            TestSupport.Field<Button>(screen, "btnAddRecipe").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());
            Assert.Equal(recipes, RecipesOf(Reload<Inventory>(), procedure));

            Select(procedures, "PROCEDURE_CODE_KEY", procedure);
            Select(TestSupport.Field<UltraGrid>(screen, "ugInventorySelectedRecepies"), "INVENTORY_RECIPE_KEY", recipes[1]);
            TestSupport.Field<Button>(screen, "btnRemoveRecipe").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            Assert.Equal(new[] { recipes[0] }, RecipesOf(Reload<Inventory>(), procedure));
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

        private static decimal[] AddRecipes(string code, int count)
        {
            Inventory inventory = new Inventory();
            for (int i = 0; i < count; i++)
            {
                Inventory.INVENTORY_RECIPERow row = inventory.INVENTORY_RECIPE.NewINVENTORY_RECIPERow();
                row.CODE = code + i;
                row.DESCRIPTION = "Recipe " + code + i;
                row.ACTIVE = "Y";
                inventory.INVENTORY_RECIPE.AddINVENTORY_RECIPERow(row);
            }
            RISDataStore.getInstance().updateLookupTable(inventory);
            return inventory.INVENTORY_RECIPE.Cast<Inventory.INVENTORY_RECIPERow>().Select(r => r.INVENTORY_RECIPE_KEY).ToArray();
        }

        private static decimal AddProcedureCode(string code)
        {
            ProcedureCodes codes = new ProcedureCodes();
            ProcedureCodes.PROCEDURE_CODERow row = codes.PROCEDURE_CODE.NewPROCEDURE_CODERow();
            row.CODE = code;
            row.DESCRIPTION = "Procedure " + code;
            row.ACTIVE = "Y";
            codes.PROCEDURE_CODE.AddPROCEDURE_CODERow(row);
            RISDataStore.getInstance().updateLookupTable(codes);
            return row.PROCEDURE_CODE_KEY;
        }

        private static decimal[] RecipesOf(Inventory inventory, decimal procedureKey)
        {
            return inventory.INVENTORY_RECIPE_X_PROC.Cast<Inventory.INVENTORY_RECIPE_X_PROCRow>()
                .Where(r => r.PROCEDURE_CODE_KEY == procedureKey).Select(r => r.INVENTORY_RECIPE_KEY).OrderBy(k => k).ToArray();
        }

        private static decimal[] ItemsOf(Inventory inventory, decimal recipeKey)
        {
            return inventory.INVENTORY_ITEM_X_RECIPE.Cast<Inventory.INVENTORY_ITEM_X_RECIPERow>()
                .Where(r => r.INVENTORY_RECIPE_KEY == recipeKey && r.ACTIVE == "Y").Select(r => r.INVENTORY_ITEM_KEY).OrderBy(k => k).ToArray();
        }

        #endregion
    }
}
