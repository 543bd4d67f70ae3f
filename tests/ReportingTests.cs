/*
 * Exercises the reporting screens against the server: Document Manager, the decision tree, Voice
 * Commands, and the autotext and report-template editors. Each test signs in through Store and
 * seeds its own uniquely named rows through RISDataStore. It then drives the screen's controls or
 * handlers, saves through the main window, and loads the server tables into a fresh DataSet to
 * check what was stored. The class fixture runs TestSupport.Sync once before the first test.
 * NewDocument builds saved documents with fields for tests that need one outside any screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using r2Common.Fields;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Prototyping;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportingTree;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.VoiceCommandManager;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Word;
using WordProxyInf;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    [Collection("RIS server")]
    public class ReportingTests : IClassFixture<ReportingTests.StandardReportItems>
    {
        /// <summary>
        /// The standard report items container the reporting screens map fields from, as a user has
        /// it after Data Windows > Sync: the server's forms built into the folder's DataWindow.dll.
        /// </summary>
        public sealed class StandardReportItems
        {
            /// <summary>
            /// xUnit builds this once for the whole class before its first test, so Sync runs once
            /// per class and not once per test.
            /// </summary>
            public StandardReportItems()
            {
                TestSupport.Sync();
            }
        }

        #region Helpers

        private static RISDataStore Store()
        {
            // Signing in on every call lets each test run alone or in any order.
            TestSupport.SignIn("admin", "admin");
            return RISDataStore.getInstance();
        }

        private static string Unique(string prefix)
        {
            // Eight hex characters of a new GUID keep names from different runs apart on the
            // shared server.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Closes the selected tab of the main window without saving.</summary>
        private static void CloseScreen()
        {
            MainShell shell = TestSupport.MainWindow;
            // The false argument closes the selected tab without saving, discarding its unsaved
            // edits.
            shell.Close(TestSupport.Field<UltraTabControl>(shell, "ultraTabControl1").SelectedTab, false);
        }

        /// <summary>
        /// Opens an item of a hidden editor as the main window does, and lays the screen out as its
        /// shown tab does; returns the screen.
        /// </summary>
        private static ContentAreaBase OpenItem(ContentAreaBase editor, string name, object key)
        {
            MainShell shell = TestSupport.MainWindow;
            shell.DoOpen(editor, name, key);
            // PerformLayout and DoEvents lay the screen out and handle queued messages, as a shown
            // tab would, before the test touches its controls.
            shell.ActiveContentArea.PerformLayout();
            Application.DoEvents();
            return shell.ActiveContentArea;
        }

        private static UltraGridRow Row(UltraGrid grid, string column, object value)
        {
            // First takes the first match. The comparison uses the cell value's Equals, so the
            // value must be of the column's type, such as decimal for keys.
            return grid.Rows.First(r => ((DataRowView)r.ListObject)[column].Equals(value));
        }

        /// <summary>Moves the picker's rows of those keys with its button: "&gt;" adds, "&lt;" removes.</summary>
        private static void Pick(DocumentManagerMultiSPSPicker picker, string button, string column, params decimal[] keys)
        {
            // ">" takes rows from the source grid, and any other text takes them from the target
            // grid.
            UltraGrid grid = TestSupport.Field<UltraGrid>(picker, button == ">" ? "mSourceGrid" : "mTargetGrid");
            grid.Selected.Rows.Clear();
            // The matching rows are copied to a list before being selected; the button is then
            // found by its text in the mButtons panel.
            foreach (UltraGridRow row in grid.Rows.Where(r => keys.Contains((decimal)((DataRowView)r.ListObject)[column])).ToList())
            {
                grid.Selected.Rows.Add(row);
            }
            TestSupport.Field<Panel>(picker, "mButtons").Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        private static decimal[] AddSpsCodes(RISDataStore store, string name, int count)
        {
            SPSCodes codes = new SPSCodes();
            for (int i = 0; i < count; i++)
            {
                SPSCodes.SPS_CODERow row = codes.SPS_CODE.NewSPS_CODERow();
                row.CODE = name + i;
                row.DESCRIPTION = "Procedure step " + name + i;
                codes.SPS_CODE.AddSPS_CODERow(row);
            }
            // All codes go to the server in one update. Their keys are read back from the same
            // rows in the order added, name0, name1 and so on.
            store.updateLookupTable(codes);
            return codes.SPS_CODE.Rows.Cast<SPSCodes.SPS_CODERow>().Select(r => r.SPS_CODE_KEY).ToArray();
        }

        private static DocumentType.DOCUMENT_TYPERow AddDocumentType(RISDataStore store, string name)
        {
            DocumentType types = new DocumentType();
            DocumentType.DOCUMENT_TYPERow type = types.DOCUMENT_TYPE.NewDOCUMENT_TYPERow();
            type.NAME = name;
            type.AUTO_TEXT_TYPE_KEY = 1;
            type.REPORT_TEMPLATE_TYPE_KEY = 1;
            types.DOCUMENT_TYPE.AddDOCUMENT_TYPERow(type);
            store.updateLookupTable(types);
            return type;
        }

        private static decimal AddAutoText(RISDataStore store, string name, WordProxy document)
        {
            AutoText texts = new AutoText();
            AutoText.AUTO_TEXTRow row = texts.AUTO_TEXT.NewAUTO_TEXTRow();
            row.NAME = name;
            row.DESCRIPTION = "Standard answer " + name;
            row.AUTO_TEXT_TYPE_KEY = 1;
            row.PRIVATE = "N";
            row.ACTIVE = "Y";
            texts.AUTO_TEXT.AddAUTO_TEXTRow(row);
            List<AutoTextDetails> documents = new List<AutoTextDetails>();
            // With a document, its file bytes and serialized field map go along with the row; with
            // null, only the row is written.
            if (document != null)
            {
                documents.Add(new AutoTextDetails { Key = row.AUTO_TEXT_KEY, Doc = File.ReadAllBytes(document.FileName), Map = document.DocumentMap.Serialize() });
            }
            store.updateAutoText(texts, documents);
            return row.AUTO_TEXT_KEY;
        }

        /// <summary>A saved report document: its lines, with a field after each line named in fields.</summary>
        private static WordProxy NewDocument(string text, params Field[] fields)
        {
            WordProxy document = (WordProxy)WordProxyFactory.CreateInstance();
            document.OpenNew();
            document.ProvideEditorControl();
            WordDocument content = (WordDocument)document.Document;
            // The text goes at the start of the empty document, and each field is inserted at the
            // end of the text. For example, "Findings: " with a Body field reads "Findings:
            // «Body»".
            content.Replace(0, 0, text);
            document.Window.ShowDocument();
            foreach (Field field in fields)
            {
                document.Window.Select(content.Text.Length, 0);
                document.InsertField(field);
            }
            // Saving to a unique temp path gives the document the FileName that AddAutoText and
            // the autotext test read.
            document.SaveAs(Path.Combine(Path.GetTempPath(), Unique("doc") + ".doc"));
            return document;
        }

        private static string Text(IReportingSystem document)
        {
            return ((WordDocument)document.Document).Text;
        }

        #endregion

        #region Document Manager

        [Fact]
        public void DocumentManagerMakesASecondDocumentFromTheSeededOneAndPreviewsItInWord()
        {
            RISDataStore store = Store();
            string name = Unique("Second ");
            decimal step = AddSpsCodes(store, name, 1)[0];
            ContentAreaBase screen = TestSupport.OpenScreen("Document Manager");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");
            // The seeded row described "Standard report" is the one copied; its keys are copied
            // into the new row below.
            DataRow seeded = ((DataRowView)Row(grid, "DESCRIPTION", "Standard report").ListObject).Row;
            // The grid is scanned down its middle, pixel by pixel, for the first point whose UI
            // element belongs to the seeded row, so the right-click lands on that row.
            Point onSeeded = Enumerable.Range(0, grid.Height).Select(y => new Point(grid.Width / 2, y)).First(p =>
                (grid.DisplayLayout.UIElement.ElementFromPoint(p).GetContext(typeof(UltraGridRow)) as UltraGridRow)?.ListObject is DataRowView view && view.Row == seeded);
            // Calling the MouseDown handler with a right click at that point must make the Add
            // menu item available.
            TestSupport.Invoke(screen, "ultraGrid1_MouseDown", grid, new MouseEventArgs(MouseButtons.Right, 1, onSeeded.X, onSeeded.Y, 0));
            ToolStripMenuItem newItem = TestSupport.Field<ToolStripMenuItem>(screen, "addToolStripMenuItem");
            Assert.True(newItem.Available);
            newItem.PerformClick();
            // The new document reuses the seeded row's type, autotext, template and language keys;
            // only DESCRIPTION differs.
            foreach (string column in new[] { "DOCUMENT_TYPE_KEY", "AUTO_TEXT_KEY", "REPORT_TEMPLATE_KEY", "LANGUAGE_KEY" })
            {
                grid.ActiveRow.Cells[column].Value = seeded[column];
            }
            grid.ActiveRow.Cells["DESCRIPTION"].Value = name;
            grid.UpdateData();
            Assert.True(TestSupport.MainWindow.Save());
            // The active row is found again by description after each Save, so the link and the
            // preview act on the new document.
            grid.ActiveRow = Row(grid, "DESCRIPTION", name);
            Pick(TestSupport.Field<DocumentManagerMultiSPSPicker>(screen, "templateManagerMultiSPSPicker1"), ">", "SPS_CODE_KEY", step);
            Assert.True(TestSupport.MainWindow.Save());
            grid.ActiveRow = Row(grid, "DESCRIPTION", name);
            string previewed = null;
            List<string> fields = null;
            // Preview opens a dialog. While it is open, the callback reads the text and field list
            // from the screen's helper, then closes it.
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<Button>(screen, "btnPreviewDocument").PerformClick(), form =>
            {
                IReportingSystem word = TestSupport.Field<DSOHelper>(screen, "_DSOHelper").Wp;
                previewed = Text(word);
                fields = word.ValidNodes;
                form.Close();
                return true;
            });
            CloseScreen();

            Document saved = new Document();
            store.loadLookupTable(saved);
            Document.DOCUMENTRow document = saved.DOCUMENT.Rows.Cast<Document.DOCUMENTRow>().Single(d => name.Equals(d["DESCRIPTION"]));
            Assert.Equal(new[] { step }, document.GetDOCUMENT_X_SPS_CODERows().Select(l => l.SPS_CODE_KEY));
            Assert.Equal(seeded["AUTO_TEXT_KEY"], document.AUTO_TEXT_KEY);
            // The preview shows the seeded autotext with its field in « », and must offer these
            // four fields in this order.
            Assert.Equal("Patient: \u00abExamInfo.txtLastName\u00bb\nFindings: No abnormality detected.", previewed);
            Assert.Equal(new[] { "ExamInfo.txtAccessionNumber", "ExamInfo.txtFirstName", "ExamInfo.txtLastName", "ExamInfo.txtPatientId" }, fields);
        }

        [Fact]
        public void DocumentManagerLinksADocumentToProcedureStepsAndSavesTheLinks()
        {
            RISDataStore store = Store();
            string name = Unique("D");
            decimal[] steps = AddSpsCodes(store, name, 2);
            Document documents = new Document();
            Document.DOCUMENTRow document = documents.DOCUMENT.NewDOCUMENTRow();
            document.DESCRIPTION = name;
            // The document gets its own type and an autotext with no file, so it shares nothing
            // with other tests.
            document.DOCUMENT_TYPE_KEY = AddDocumentType(store, name).DOCUMENT_TYPE_KEY;
            document.AUTO_TEXT_KEY = AddAutoText(store, name, null);
            documents.DOCUMENT.AddDOCUMENTRow(document);
            store.updateLookupTable(documents);

            ContentAreaBase screen = TestSupport.OpenScreen("Document Manager");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");
            grid.ActiveRow = Row(grid, "DOCUMENT_KEY", document.DOCUMENT_KEY);
            DocumentManagerMultiSPSPicker picker = TestSupport.Field<DocumentManagerMultiSPSPicker>(screen, "templateManagerMultiSPSPicker1");
            Pick(picker, ">", "SPS_CODE_KEY", steps);
            // Moving steps marks the screen as changed before any Save.
            Assert.True(screen.HasChanges);
            Assert.True(TestSupport.MainWindow.Save());
            Pick(picker, "<", "SPS_CODE_KEY", steps[0]);
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            Document saved = new Document();
            store.loadLookupTable(saved);
            Assert.Equal(new decimal[] { steps[1] }, saved.DOCUMENT.FindByDOCUMENT_KEY(document.DOCUMENT_KEY).GetDOCUMENT_X_SPS_CODERows().Select(l => l.SPS_CODE_KEY));
        }

        [Fact]
        public void DocumentManagerNeedsATypeAndDeletesADocumentWithItsProcedureLinks()
        {
            RISDataStore store = Store();
            string name = Unique("D");
            decimal step = AddSpsCodes(store, name, 1)[0];
            DocumentType.DOCUMENT_TYPERow type = AddDocumentType(store, name);
            Document documents = new Document();
            Document.DOCUMENTRow document = documents.DOCUMENT.NewDOCUMENTRow();
            document.DESCRIPTION = name;
            document.DOCUMENT_TYPE_KEY = type.DOCUMENT_TYPE_KEY;
            document.AUTO_TEXT_KEY = AddAutoText(store, name, null);
            documents.DOCUMENT.AddDOCUMENTRow(document);
            store.updateLookupTable(documents);
            Document.DOCUMENT_X_SPS_CODERow link = documents.DOCUMENT_X_SPS_CODE.NewDOCUMENT_X_SPS_CODERow();
            link.DOCUMENT_KEY = document.DOCUMENT_KEY;
            link.SPS_CODE_KEY = step;
            documents.DOCUMENT_X_SPS_CODE.AddDOCUMENT_X_SPS_CODERow(link);
            store.updateLookupTable(documents);

            ContentAreaBase screen = TestSupport.OpenScreen("Document Manager");
            UltraGrid grid = TestSupport.Field<UltraGrid>(screen, "ultraGrid1");
            UltraGridRow row = Row(grid, "DOCUMENT_KEY", document.DOCUMENT_KEY);
            grid.ActiveRow = row;
            DataRow shown = ((DataRowView)row.ListObject).Row;
            // Clearing the type sets a column error at once, before any Save. Setting the type
            // back empties the error again.
            row.Cells["DOCUMENT_TYPE_KEY"].Value = DBNull.Value;
            Assert.StartsWith("Is Required", shown.GetColumnError("DOCUMENT_TYPE_KEY"));
            row.Cells["DOCUMENT_TYPE_KEY"].Value = type.DOCUMENT_TYPE_KEY;
            Assert.Equal("", shown.GetColumnError("DOCUMENT_TYPE_KEY"));

            grid.Selected.Rows.Clear();
            grid.Selected.Rows.Add(row);
            // The context-menu Delete removes the document, and after Save its link to the step
            // must be gone from the server as well.
            TestSupport.Field<ToolStripMenuItem>(screen, "miDelete").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            Document saved = new Document();
            store.loadLookupTable(saved);
            Assert.Null(saved.DOCUMENT.FindByDOCUMENT_KEY(document.DOCUMENT_KEY));
            Assert.DoesNotContain(saved.DOCUMENT_X_SPS_CODE.Rows.Cast<Document.DOCUMENT_X_SPS_CODERow>(), l => l.SPS_CODE_KEY == step);
        }

        [Fact]
        public void WordDocumentTakesAnAutotextWithItsFieldsIntoTheBodyOfATemplate()
        {
            WordProxy template = NewDocument("Report\nFindings: ", new InternalField { Name = "Body" });
            WordProxy answer = NewDocument("Heart size normal. ", new InternalField { Name = "JumpPoint" });
            // The answer's field map is written next to its file under the same name with an .xml
            // extension.
            File.WriteAllText(Path.ChangeExtension(answer.FileName, ".xml"), answer.DocumentMap.Serialize());

            Field body = template.DocumentMap.GetFieldsByName("Body", typeof(InternalField)).Single();
            // Body is emptied and the cursor moved to it. The answer's fields are then added to
            // the template's map under the parent field id, the file's text is inserted, and the
            // old bookmarks are renamed to the inserted fields.
            template.SetFieldValue(body, "");
            template.MoveToField(body);
            List<Field> inserted = template.DocumentMap.InsertDocumentMap(template.GetParentFieldID(), answer.FileName);
            template.InsertFileOutsideEditor(answer.FileName);
            template.RenameBookmarks(template.DocumentMap.OldFields, inserted);

            // The answer, JumpPoint included, now follows "Findings: ". Body stays in the map as
            // JumpPoint's parent.
            Assert.Equal("Report\nFindings: Heart size normal. \u00abJumpPoint\u00bb", Text(template));
            Field jumpPoint = inserted.Single();
            Assert.Equal(body.Id, jumpPoint.ParentId);
            // Each field has one bookmark, named START plus its id.
            Assert.Equal(new string[] { "START" + body.Id, "START" + jumpPoint.Id }, template.GetBookmarkIDs().OrderBy(n => n));
            Assert.Equal(new string[] { "Body", "JumpPoint" }, template.GetFieldNamesInDocument());
        }

        #endregion

        #region Decision Tree

        [Fact]
        public void DecisionTreeAddsRenamesAndLinksDecisionsOfAProcedureStep()
        {
            RISDataStore store = Store();
            string name = Unique("T");
            decimal step = AddSpsCodes(store, name, 1)[0];
            decimal answer = AddAutoText(store, name, null);

            NormalDecisionTreeMngr screen = (NormalDecisionTreeMngr)TestSupport.OpenScreen("Decision Tree");
            UltraGrid steps = TestSupport.Field<UltraGrid>(screen, "ugrdSPSCodes");
            steps.Selected.Rows.Clear();
            steps.Selected.Rows.Add(Row(steps, "SPS_CODE_KEY", step));
            // A step seeded just now has no tree yet.
            Assert.Equal(0, screen.msDecisionTree.Nodes.Count);

            // With no node selected, the first Add makes a root. The second becomes that root's
            // child, as the lookups below require.
            screen.msDecisionTree.SelectedNode = null;
            AddOrRename(screen, "tsmiAddTemplate", "Chest");
            AddOrRename(screen, "tsmiAddTemplate", "Normal");
            TreeNode root = screen.msDecisionTree.Nodes[0];
            TreeNode child = root.Nodes[0];
            UltraGrid answers = TestSupport.Field<UltraGrid>(screen, "ugrdStandardReports");
            answers.Selected.Rows.Clear();
            answers.Selected.Rows.Add(Row(answers, "AUTO_TEXT_KEY", answer));
            // The drop point is two pixels inside the child's bounds, converted to screen
            // coordinates as DragEventArgs carries them. After the drop, the child shows the
            // autotext name in brackets.
            Point drop = screen.msDecisionTree.PointToScreen(new Point(child.Bounds.X + 2, child.Bounds.Y + 2));
            TestSupport.Invoke(screen, "msDecisionTree_DragDrop", screen.msDecisionTree, new DragEventArgs(null, 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.Move));
            Assert.Equal("Normal - (" + name + ")", child.Text);
            screen.msDecisionTree.SelectedNode = root;
            AddOrRename(screen, "tsmiRenameTemplate", "Chest X-Ray");
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            AutotextTree saved = new AutotextTree();
            store.loadLookupTable(saved);
            // The header row is found by step, and its root key leads to the root row. The child
            // is the one row whose PARENT_KEY is the root's key.
            AutotextTree.AUTO_TEXT_TRUNCRow header = saved.AUTO_TEXT_TRUNC.Rows.Cast<AutotextTree.AUTO_TEXT_TRUNCRow>().Single(t => t.SPS_CODE_KEY == step);
            AutotextTree.AUTO_TEXT_TREERow rootRow = saved.AUTO_TEXT_TREE.FindByAUTO_TEXT_TREE_KEY(header.AUTO_TEXT_TREE_ROOT_KEY);
            Assert.Equal("Chest X-Ray", rootRow.NAME);
            AutotextTree.AUTO_TEXT_TREERow childRow = saved.AUTO_TEXT_TREE.Rows.Cast<AutotextTree.AUTO_TEXT_TREERow>().Single(t => !t.IsPARENT_KEYNull() && t.PARENT_KEY == rootRow.AUTO_TEXT_TREE_KEY);
            Assert.Equal("Normal", childRow.NAME);
            Assert.Equal(answer, childRow.AUTO_TEXT_KEY);
        }

        [Fact]
        public void DecisionTreeRefusesADecisionWithoutAProcedureStepAndSavesUnlinksAndDeletes()
        {
            RISDataStore store = Store();
            string name = Unique("T");
            decimal step = AddSpsCodes(store, name, 1)[0];
            AutotextTree trees = new AutotextTree();
            AutotextTree.AUTO_TEXT_TREERow root = trees.AUTO_TEXT_TREE.NewAUTO_TEXT_TREERow();
            root.NAME = "Root";
            trees.AUTO_TEXT_TREE.AddAUTO_TEXT_TREERow(root);
            // The root is saved first, so its key exists before the leaf and the header refer to
            // it.
            store.updateLookupTable(trees);
            AutotextTree.AUTO_TEXT_TREERow leaf = trees.AUTO_TEXT_TREE.NewAUTO_TEXT_TREERow();
            leaf.NAME = "Leaf";
            leaf.PARENT_KEY = root.AUTO_TEXT_TREE_KEY;
            leaf.AUTO_TEXT_KEY = AddAutoText(store, name, null);
            trees.AUTO_TEXT_TREE.AddAUTO_TEXT_TREERow(leaf);
            AutotextTree.AUTO_TEXT_TRUNCRow header = trees.AUTO_TEXT_TRUNC.NewAUTO_TEXT_TRUNCRow();
            header.AUTO_TEXT_TREE_ROOT_KEY = root.AUTO_TEXT_TREE_KEY;
            header.ORG_STRUCTURE_KEY = 1;
            header.SPS_CODE_KEY = step;
            trees.AUTO_TEXT_TRUNC.AddAUTO_TEXT_TRUNCRow(header);
            store.updateLookupTable(trees);

            NormalDecisionTreeMngr screen = (NormalDecisionTreeMngr)TestSupport.OpenScreen("Decision Tree");
            UltraGrid steps = TestSupport.Field<UltraGrid>(screen, "ugrdSPSCodes");
            steps.Selected.Rows.Clear();
            // With no step selected, Add is refused with a single message and the screen stays
            // unchanged.
            List<string> refused = TestSupport.AnswerMessages(() => TestSupport.Field<ToolStripMenuItem>(screen, "tsmiAddTemplate").PerformClick());
            Assert.Equal(new string[] { "You must select a valid row in the SPS Codes Grid before adding a new node." }, refused);
            Assert.False(screen.HasChanges);

            steps.Selected.Rows.Add(Row(steps, "SPS_CODE_KEY", step));
            TreeNode leafNode = screen.msDecisionTree.Nodes[0].Nodes[0];
            screen.msDecisionTree.SelectedNode = leafNode;
            // Unlink keeps the node's plain name, and after Save the leaf's AUTO_TEXT_KEY is null
            // on the server.
            TestSupport.Field<ToolStripMenuItem>(screen, "unlinkToolStripMenuItem").PerformClick();
            Assert.Equal("Leaf", leafNode.Text);
            Assert.True(TestSupport.MainWindow.Save());
            AutotextTree saved = new AutotextTree();
            store.loadLookupTable(saved);
            Assert.True(saved.AUTO_TEXT_TREE.FindByAUTO_TEXT_TREE_KEY(leaf.AUTO_TEXT_TREE_KEY).IsAUTO_TEXT_KEYNull());

            // Deleting the leaf and saving removes only that row; the root row stays.
            screen.msDecisionTree.SelectedNode = screen.msDecisionTree.Nodes[0].Nodes[0];
            TestSupport.Field<ToolStripMenuItem>(screen, "tsmiDeleteTemplate").PerformClick();
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            saved = new AutotextTree();
            store.loadLookupTable(saved);
            Assert.Null(saved.AUTO_TEXT_TREE.FindByAUTO_TEXT_TREE_KEY(leaf.AUTO_TEXT_TREE_KEY));
            Assert.NotNull(saved.AUTO_TEXT_TREE.FindByAUTO_TEXT_TREE_KEY(root.AUTO_TEXT_TREE_KEY));
        }

        /// <summary>Runs the Add or Rename menu item of the decision tree, typing the name asked for.</summary>
        private static void AddOrRename(NormalDecisionTreeMngr screen, string menuItem, string decisionName)
        {
            TestSupport.WhileDialogsOpen(() => TestSupport.Field<ToolStripMenuItem>(screen, menuItem).PerformClick(), form =>
            {
                NameEditForm dialog = (NameEditForm)form;
                // The dialog's text box gets the name before OK is pressed.
                dialog.textBox1.Text = decisionName;
                TestSupport.Field<Button>(dialog, "btnOK").PerformClick();
                return true;
            });
        }

        #endregion

        #region Voice Commands

        [Fact]
        public void VoiceCommandsListGrammarFilesFromTheServerAndDeleteOne()
        {
            RISDataStore store = Store();
            string first = Unique("grammar") + ".xml";
            string second = Unique("grammar") + ".xml";
            // Both grammar files are stored with type SPEECHMAGIC before the screen lists them.
            store.updateConfigurationFile(first, true, Encoding.UTF8.GetBytes("<grammar>open report</grammar>"), "SPEECHMAGIC");
            store.updateConfigurationFile(second, true, Encoding.UTF8.GetBytes("<grammar>sign report</grammar>"), "SPEECHMAGIC");

            ContentAreaBase screen = TestSupport.OpenScreen("Voice Commands");
            ListBox files = TestSupport.Field<ListBox>(screen, "lstbxGrammars");
            // button1 loads the file list from the server.
            TestSupport.Field<Button>(screen, "button1").PerformClick();
            Assert.Contains(first, files.Items.Cast<string>());
            Assert.Contains(second, files.Items.Cast<string>());
            files.SelectedItem = first;
            TestSupport.Field<Button>(screen, "btnDelete").PerformClick();
            Assert.DoesNotContain(first, files.Items.Cast<string>());
            Assert.Contains(second, files.Items.Cast<string>());
            CloseScreen();

            // On the server, the deleted file reports max version 0, and the kept one reports 1.
            Assert.Equal(0m, store.getConfigurationFileMaxVersion(first));
            Assert.Equal(1m, store.getConfigurationFileMaxVersion(second));
        }

        [Fact]
        public void VoiceCommandsListOnlyFilesOfTheChosenTypeAndKeepTheTypeOnceLoaded()
        {
            RISDataStore store = Store();
            string grammar = Unique("grammar") + ".xml";
            string style = Unique("style") + ".xml";
            store.updateConfigurationFile(grammar, true, Encoding.UTF8.GetBytes("<grammar/>"), "SPEECHMAGIC");
            // A THEME file is stored as well and must be left out of the loaded list.
            store.updateConfigurationFile(style, true, Encoding.UTF8.GetBytes("<style/>"), "THEME");

            ContentAreaBase screen = TestSupport.OpenScreen("Voice Commands");
            ListBox files = TestSupport.Field<ListBox>(screen, "lstbxGrammars");
            TestSupport.Field<Button>(screen, "button1").PerformClick();
            Assert.Contains(grammar, files.Items.Cast<string>());
            Assert.DoesNotContain(style, files.Items.Cast<string>());
            // Once the list is loaded, both type radio buttons are disabled, so the type can no
            // longer change.
            Assert.False(TestSupport.Field<RadioButton>(screen, "rbSpeech").Enabled);
            Assert.False(TestSupport.Field<RadioButton>(screen, "rbStyles").Enabled);
            CloseScreen();
        }

        #endregion

        #region Autotexts and report templates

        [Fact]
        public void AutotextEditorSavesTheDocumentAndItsMapAndOpensThemAgain()
        {
            RISDataStore store = Store();
            string name = Unique("A");
            decimal key = AddAutoText(store, name, null);

            // The autotext starts with no document and is opened in a new editor by name and key.
            AutoTextEditor screen = (AutoTextEditor)OpenItem(new AutoTextEditor(), name, key);
            WordProxy document = (WordProxy)screen.Wp;
            Assert.Contains("ExamInfo.txtLastName", document.ValidNodes);
            ((WordDocument)document.Document).Replace(0, 0, "Patient ");
            document.Window.ShowDocument();
            // 8 is the length of "Patient ", so the field goes at the end of the text.
            document.Window.Select(8, 0);
            ToolStrip bar = TestSupport.Field<ToolStrip>(document.ProvideEditorControl(), "mBar");
            // The toolbar's first item is the field combo. It is filled with the valid nodes
            // before the one to insert is picked.
            ToolStripComboBox nodes = (ToolStripComboBox)bar.Items[0];
            nodes.Items.AddRange(document.ValidNodes.ToArray());
            nodes.SelectedItem = "ExamInfo.txtLastName";
            bar.Items.Cast<ToolStripItem>().Single(i => i.Text == "Insert Field").PerformClick();
            Assert.True(screen.HasChanges);
            Assert.True(screen.Save());
            CloseScreen();

            AutoTextDetails saved = store.getAutoTextByAutoTextKeys(new decimal[] { key })[0];
            // The saved map holds one data field, with "ExamInfo.txtLastName" split into
            // DataWindow ExamInfo and XPathExpression txtLastName.
            DataField field = (DataField)DocumentMap.Deserialize(saved.Map).Fields.Single();
            Assert.Equal("ExamInfo", field.DataWindow);
            Assert.Equal("txtLastName", field.XPathExpression);
            // The document comes back as RTF bytes, read as ASCII.
            Assert.Equal("Patient \u00abExamInfo.txtLastName\u00bb", WordDocument.FromRtf(Encoding.ASCII.GetString(saved.Doc)).Text);

            // Reopening must show the same text and a single START bookmark carrying the saved
            // field's id.
            AutoTextEditor again = (AutoTextEditor)OpenItem(new AutoTextEditor(), name, key);
            Assert.Equal("Patient \u00abExamInfo.txtLastName\u00bb", Text(again.Wp));
            Assert.Equal(new string[] { "START" + field.Id }, again.Wp.GetBookmarkIDs());
            CloseScreen();
        }

        [Fact]
        public void AutotextUsedByADocumentCannotBeDeletedButCanBeRenamed()
        {
            RISDataStore store = Store();
            string name = Unique("A");
            decimal key = AddAutoText(store, name, null);
            Document documents = new Document();
            Document.DOCUMENTRow document = documents.DOCUMENT.NewDOCUMENTRow();
            document.DOCUMENT_TYPE_KEY = AddDocumentType(store, name).DOCUMENT_TYPE_KEY;
            document.AUTO_TEXT_KEY = key;
            documents.DOCUMENT.AddDOCUMENTRow(document);
            store.updateLookupTable(documents);

            AutoTextEditor editors = new AutoTextEditor();
            bool deleted = true;
            // A document uses this autotext, so Delete returns false with one refusal message,
            // while Rename still succeeds.
            List<string> refused = TestSupport.AnswerMessages(() => deleted = editors.Delete(key.ToString()));
            Assert.False(deleted);
            Assert.Equal(new string[] { "This autotext is used to define a document. Deleting this autotext is not permitted." }, refused);
            Assert.True(editors.Rename(key.ToString(), name + "X"));

            AutoText saved = new AutoText();
            store.loadLookupTable(saved);
            Assert.Equal(name + "X", saved.AUTO_TEXT.FindByAUTO_TEXT_KEY(key).NAME);
        }

        [Fact]
        public void ReportTemplateEditorSavesTheTemplateItsMapAndContainer()
        {
            RISDataStore store = Store();
            string name = Unique("r");

            // CreateNew makes the template. OpenItem then opens it by name with no key, and its
            // container must be STND_REPORT_ITEMS.dwc.
            new ReportTemplateEditor().CreateNew(name);
            ReportTemplateEditor shown = (ReportTemplateEditor)OpenItem(new ReportTemplateEditor(), name, null);
            Assert.Equal("STND_REPORT_ITEMS.dwc", TestSupport.Field<ComboBox>(shown, "cbxDWContainers").SelectedItem);
            WordProxy document = (WordProxy)TestSupport.Field<DSOHelper>(shown, "dsoCabHelper").Wp;
            ((WordDocument)document.Document).Replace(0, 0, "Findings: ");
            document.Window.ShowDocument();
            // 10 is the length of "Findings: ", so Body is inserted at the end of the text.
            document.Window.Select(10, 0);
            TestSupport.Field<ToolStrip>(document.ProvideEditorControl(), "mBar").Items.Cast<ToolStripItem>().Single(i => i.Text == "Insert Body").PerformClick();
            TestSupport.Field<TextBox>(shown, "txtDescription").Text = "Chest template";
            Assert.True(TestSupport.MainWindow.Save());
            CloseScreen();

            ReportTemplate saved = new ReportTemplate();
            store.loadLookupTable(saved);
            ReportTemplate.REPORT_TEMPLATERow row = saved.REPORT_TEMPLATE.Rows.Cast<ReportTemplate.REPORT_TEMPLATERow>().Single(r => r.NAME == name);
            Assert.Equal("Chest template", row.DESCRIPTION);
            Field body = DocumentMap.Deserialize(row.MAP).GetFieldsByName("Body", typeof(InternalField)).Single();
            // The template's document is fetched by name from the configuration files. It must
            // hold the Body field, the DWCName variable naming the container, and Body's START
            // bookmark.
            WordDocument content = WordDocument.FromRtf(Encoding.ASCII.GetString(store.getConfigurationFile(name, -1)));
            Assert.Equal("Findings: \u00abBody\u00bb", content.Text);
            Assert.Equal("STND_REPORT_ITEMS.dwc", content.Variables["DWCName"]);
            Assert.NotNull(content.Bookmark("START" + body.Id));
        }

        [Fact]
        public void ReportTemplateNamesAreKeptInLowerCaseAndDeletedByName()
        {
            RISDataStore store = Store();
            string name = Unique("r");
            ReportTemplate templates = new ReportTemplate();
            ReportTemplate.REPORT_TEMPLATERow row = templates.REPORT_TEMPLATE.NewREPORT_TEMPLATERow();
            row.NAME = name;
            row.CONTENTS = new byte[0];
            templates.REPORT_TEMPLATE.AddREPORT_TEMPLATERow(row);
            store.updateLookupTable(templates);

            ReportTemplateEditor editors = new ReportTemplateEditor();
            // Rename stores the new name in lower case: Unique gives lower-case hex, so
            // name+"UPPER" is listed as name+"upper". Delete then fails under the old name and
            // succeeds only under the lower-case one.
            Assert.True(editors.Rename(name, name + "UPPER"));
            Assert.Contains(editors.GetExplorerItems(), n => n.Text == name + "upper");
            Assert.False(editors.Delete(name));
            Assert.True(editors.Delete(name + "upper"));
            Assert.DoesNotContain(editors.GetExplorerItems(), n => n.Text == name + "upper");
        }

        #endregion
    }
}
