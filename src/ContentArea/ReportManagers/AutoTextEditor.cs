/*
 * Hosts an editor tab for autotext records. It loads the autotext lookup through the data store
 * singleton, pairs the chosen row with its stored document bytes and map, and hands both to a
 * DSOHelper that owns the word-processing control. Constructors fill the helper's Contents, Map
 * and FileName. TabActivated later creates the control on first activation and binds it to the
 * standard report items DWC. Save writes the document to disk, compresses its bytes and sends them
 * to the store with the serialized map. Delete, Rename and CreateNew each load a fresh lookup and
 * push back only a separate dataset holding the rows they change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Velneto.RISr2.Configuration;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Reporting;
using Velneto.RISr2.r2Common.Utils;
using r2lib;
using Infragistics.Win.UltraWinTabControl;
using ICSharpCode.SharpZipLib.BZip2;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers
{
    /// <summary>
    /// Summary description for AutoTextEditor.
    /// </summary>
    public class AutoTextEditor : ContentAreaBase
    {
        /// <summary>
        /// Creates the helper only when the configured reporting type is anything other than "RTF".
        /// With "RTF" the field stays null, and TabActivated and Dispose check for that before
        /// using it.
        /// </summary>
        private void MyCompontentInit()
        {
            if (((SystemConfiguration)GUIConfiguration.getInstance()).ReportingType != "RTF")
            {
                dsoCabHelper = new DSOHelper();
            }
        }

        /// <summary>
        /// Owns the word-processing control and its document state; Document, FileName, Wp and Save
        /// all read through it.
        /// </summary>
        private DSOHelper dsoCabHelper = null;
        #region Form Designer Variables For Auto_Text

        private AutoText.AUTO_TEXTRow rpRow = null; //current report

        /// <summary>
        /// Closed, disposed and cleared whenever this control loses focus, in AutoTextEditor_Leave.
        /// </summary>
        public Form mJPEditor = null;	// JuxtaPoz CAB editor

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors...
        public AutoTextEditor()
        {
            Logger.Log(101277, "Load Start: " + DateTime.Today.TimeOfDay);
            InitializeComponent();
            MyCompontentInit();
            Logger.Log(101279, "Load End: " + DateTime.Today.TimeOfDay);
        }

        /// <summary>
        /// Opens an existing autotext by key. fileName is the key as text; it becomes the control
        /// Name, which MyInit parses as a decimal. A non-negative key pulls the stored document and
        /// map from the store; otherwise the helper starts with an empty byte array and an empty
        /// map. The target path is the configured autotext folder plus the key and ".doc".
        /// </summary>
        public AutoTextEditor(string fileName)
        {
            Logger.Log(101277, "load Start: " + DateTime.Today.TimeOfDay);
            InitializeComponent();
            MyCompontentInit();
            this.Name = fileName;
            dsoCabHelper.ContentArea = this;

            MyInit();

            if (this.rpRow.AUTO_TEXT_KEY >= 0)
            {
                // Asks for a one-element key array and indexes the first result, so the store is
                // expected to return an entry for this key.
                AutoTextDetails atd = RISDataStore.getInstance().getAutoTextByAutoTextKeys(new decimal[] { decimal.Parse(fileName)})[0];
                dsoCabHelper.Contents = atd.Doc;
                dsoCabHelper.Map = atd.Map;
            }
            else
            {
                dsoCabHelper.Contents = new Byte[0];
                dsoCabHelper.Map = "";
            }
            //handling nested maps in autotexts requires the physical DOC to exist and be opened 
            //prior to setting the DWC
            dsoCabHelper.FileName = ReportingSettings.ReportingAutoTextPath + fileName + ".doc";
            Logger.Log(101279, "Load End: " + DateTime.Today.TimeOfDay);
        }
        /// <summary>
        /// Builds the editor from a row the caller already holds. Here the document path uses the
        /// row's NAME rather than its key, and rpRow is assigned only in the negative-key branch.
        /// </summary>
        public AutoTextEditor(AutoText.AUTO_TEXTRow aRow)
        {
            Logger.Log(101277, "load Start: " + DateTime.Today.TimeOfDay);
            InitializeComponent();
            MyCompontentInit();
            dsoCabHelper.ContentArea = this;
            
            if (aRow.AUTO_TEXT_KEY >= 0)
            {
                //this goes and gets the physcial file
                AutoTextDetails atd = RISDataStore.getInstance().getAutoTextByAutoTextKeys(new decimal[] {aRow.AUTO_TEXT_KEY})[0];
                dsoCabHelper.Contents = atd.Doc;
                dsoCabHelper.Map = atd.Map;
            }
            else
            {
                this.rpRow = aRow;
                dsoCabHelper.Contents = new Byte[0];
                dsoCabHelper.Map = "";
            }
            //handling nested maps in autotexts requires the physical DOC to exist and be opened 
            //prior to setting the DWC
            dsoCabHelper.FileName = ReportingSettings.ReportingAutoTextPath + aRow.NAME + ".doc";
            Logger.Log(101279, "Load End: " + DateTime.Today.TimeOfDay);
        }

        #endregion

        #region overrides

        public override void TabDeActivated()
        {
        }

        /// <summary>
        /// Creates the control lazily. When Wp is still null, the helper adds it, opens a blank
        /// document if none is loaded, fixes the DWC name to STND_REPORT_ITEMS.dwc and shows the
        /// field nodes for that DWC. Later activations leave the existing control untouched.
        /// </summary>
        public override void TabActivated()
        {
            if (dsoCabHelper != null)
            {
                if (dsoCabHelper.Wp == null)
                {
                    dsoCabHelper.AddDSO();
                    if (dsoCabHelper.Wp.Document == null)
                        dsoCabHelper.Wp.OpenNew();
                    dsoCabHelper.Wp.DWCName = "STND_REPORT_ITEMS.dwc";
                    dsoCabHelper.ShowNodesForDWC(dsoCabHelper.Wp.DWCName);
                }
            }
        }

        /// <summary>
        /// Returns a new editor instance rather than reloading this one. fileName must be key text,
        /// because the constructor parses it as a decimal.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            Logger.Log(101283, "fileName: " + fileName);

            return new AutoTextEditor(fileName);
        }

        /// <summary>
        /// Permits every request; the check that blocks deleting an autotext used by a document is
        /// done inside Delete.
        /// </summary>
        public override Boolean DeleteAllowed(string fileName)
        {
            return true;
        }

        /// <summary>
        /// fileName is parsed as the key. If any DOCUMENT row references that key, a warning box is
        /// shown and false is returned once it returns OK. Otherwise the AUTO_TEXT row and its
        /// AUTO_TEXT_X_PERSON and AUTO_TEXT_X_SPS rows are copied into a separate dataset and
        /// marked deleted there, and only that copy is sent for update.
        /// </summary>
        public override Boolean Delete(string fileName)
        {
            Logger.Log(101284, "fileName: " + fileName);
            DataRow[] deleteRows;

            AutoText lookup = new AutoText();
            RISDataStore.getInstance().loadLookupTable(lookup);

            AutoText.AUTO_TEXTRow row =
              lookup.AUTO_TEXT.FindByAUTO_TEXT_KEY(decimal.Parse(fileName));

            Document docLookup = new Document();
            RISDataStore.getInstance().loadLookupTable(docLookup);
            // Builds a filter of the form "<key column> = 42" from the column name and the key
            // value; any match means the autotext backs a document definition.
            deleteRows = docLookup.DOCUMENT.Select(docLookup.DOCUMENT.AUTO_TEXT_KEYColumn.ColumnName + " = " + row.AUTO_TEXT_KEY.ToString());
            if (deleteRows.Length > 0)
            {
                if (MessageBoxCS.Show("This autotext is used to define a document. Deleting this autotext is not permitted.", "Autotext used in document definition", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    return false;
                }           
            }
           
            AutoText lookupClone = new AutoText();
            lookupClone.Merge(new DataRow[] { row });

            deleteRows = lookup.AUTO_TEXT_X_PERSON.Select(lookup.AUTO_TEXT_X_PERSON.AUTO_TEXT_KEYColumn.ColumnName + " = " + row.AUTO_TEXT_KEY.ToString());
            lookupClone.Merge(deleteRows);

            deleteRows = lookup.AUTO_TEXT_X_SPS.Select(lookup.AUTO_TEXT_X_SPS.AUTO_TEXT_KEYColumn.ColumnName + " = " + row.AUTO_TEXT_KEY.ToString());
            lookupClone.Merge(deleteRows);

            lookupClone.AcceptChanges();   // set row states back to unchanged, then call the delete methods

            // Because the copied rows are Unchanged, Delete marks each one Deleted instead of
            // removing it outright, so the update can issue a delete for every link row.
            foreach (DataRow dr in lookupClone.AUTO_TEXT_X_PERSON.Rows)
            {
                dr.Delete();
            }

            foreach (DataRow dr in lookupClone.AUTO_TEXT_X_SPS.Rows)
            {
                dr.Delete();
            }

            // The autotext row is the only row in the clone's AUTO_TEXT table, and it is marked
            // deleted after its link rows.
            lookupClone.AUTO_TEXT[0].Delete();

            RISDataStore.getInstance().updateLookupTable(lookupClone);

            return true;
        }

        /// <summary>
        /// The row is copied into a separate dataset and reset to Unchanged, so setting NAME leaves
        /// it Modified and the update sends just that change. Returns true once the update call
        /// returns.
        /// </summary>
        public override Boolean Rename(string key, string newText)
        {
            string logMessage = "key: " + key + "\r\nnewText: " + newText;

            Logger.Log(101285, logMessage);

            AutoText lookup = new AutoText();
            RISDataStore.getInstance().loadLookupTable(lookup);

            AutoText updateLookup = new AutoText();

            AutoText.AUTO_TEXTRow row =
              lookup.AUTO_TEXT.FindByAUTO_TEXT_KEY(decimal.Parse(key));

            updateLookup.Merge(new DataRow[] { row });
            updateLookup.AcceptChanges();   //set out row state
            updateLookup.AUTO_TEXT[0].NAME = newText;

            RISDataStore.getInstance().updateLookupTable(updateLookup);

            return true;
        }

        /// <summary>
        /// Reloads the lookup and finds the row whose key is this control's Name. rpRow is then
        /// swapped for the copy held in a one-row clone, so Save passes a dataset containing only
        /// this autotext. A null DESCRIPTION is set to an empty string on that copy.
        /// </summary>
        private void MyInit()
        {

            AutoText lookup = new AutoText();
            RISDataStore.getInstance().loadLookupTable(lookup);

            this.rpRow =
              lookup.AUTO_TEXT.FindByAUTO_TEXT_KEY(decimal.Parse(this.Name));

            AutoText clonedLookup = new AutoText();
            clonedLookup.Merge(new DataRow[]{this.rpRow});

            this.rpRow = clonedLookup.AUTO_TEXT[0];


            if (this.rpRow.IsDESCRIPTIONNull())
            {
                this.rpRow.DESCRIPTION = "";
            }
                        
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Order matters: field nodes are saved first, then the document is written to disk so its
        /// bytes can be read back. An existing file is saved in place; otherwise the document is
        /// saved in the autotext folder under a random name with a .doc extension.
        /// </summary>
        public override Boolean Save()
        {
            Logger.Log(101290);

            // deal with the stand items
            dsoCabHelper.SaveNodesInGlobalFieldsLookup();

            //save the cab
            if (dsoCabHelper.Wp.FileName != "" && System.IO.File.Exists(dsoCabHelper.Wp.FileName))
            {
                //save
                dsoCabHelper.Wp.Save();
            }
            else
            {
                //save as
                dsoCabHelper.Wp.SaveAs(ReportingSettings.ReportingAutoTextPath + System.IO.Path.ChangeExtension(System.IO.Path.GetRandomFileName(), ".doc"));
            }

            AutoTextDetails atd = new AutoTextDetails();
            // Reads Wp.FileName after saving, so a path chosen by the save-as branch is the one
            // read and compressed.
            atd.Doc = DataCompression.Compress(FileHelper.ReadAllBytes(this.Wp.FileName));
            atd.Map = this.Wp.DocumentMap.Serialize();
            atd.Key = this.rpRow.AUTO_TEXT_KEY;
            List<AutoTextDetails> atdList = new List<AutoTextDetails>();
            atdList.Add(atd);
            
            // Sends rpRow's one-row dataset together with the document details keyed by rpRow's
            // key.
            RISDataStore.getInstance().updateAutoText(
                       this.rpRow.Table.DataSet, atdList);


            // Requests the lookup again by the clone dataset's name; the result is not kept here.
            RISDataStore.getInstance().getLookupTable(this.rpRow.Table.DataSet.DataSetName);
            // Redraws the field nodes for the current DWC so they reflect what was just saved.
            dsoCabHelper.ShowNodesForDWC(dsoCabHelper.Wp.DWCName);
             
            return true;
        }

        #endregion

        #region Properties...

        /// <summary>
        /// Valid only after TabActivated has created the control, since it reads straight from the
        /// helper's Wp.
        /// </summary>
        public object Document
        {
            get { return dsoCabHelper.Wp.Document; }
        }

        public string FileName
        {
            get { return dsoCabHelper.Wp.FileName; }
        }
        public WordProxyInf.IReportingSystem Wp
        {
            get { return dsoCabHelper.Wp; }
        }
                                
        /// <summary>
        /// Write-only; replaces rpRow, whose key and dataset Save sends to the store.
        /// </summary>
        public AutoText.AUTO_TEXTRow DataRow
        {
            set
            {
                this.rpRow = value;
            }
        }

        #endregion

        /// <summary>
        /// Inserts a public, active AUTO_TEXT row whose NAME, PHONETIC and DESCRIPTION are all
        /// fileName. It writes the row, then reloads the lookup to learn the stored key. The first
        /// row with that name and PRIVATE "N" is opened by its key, which may be an earlier
        /// autotext with the same name. If none matches, Open receives the name itself.
        /// </summary>
        public override ContentAreaBase CreateNew(string fileName)
        {
            Logger.Log(101292, "fileName: " + fileName);

            //merge with a blank autotext dataset to create new autotext.
            AutoText lookup = new AutoText();
            AutoText.AUTO_TEXTRow newRow = lookup.AUTO_TEXT.NewAUTO_TEXTRow();

            newRow.NAME = fileName;
            newRow.PRIVATE = "N";
            newRow.PHONETIC = fileName;
            newRow.DESCRIPTION = fileName;
            newRow.ACTIVE = "Y";

            lookup.AUTO_TEXT.AddAUTO_TEXTRow(newRow);
            
            RISDataStore.getInstance().updateLookupTable(lookup);

            RISDataStore.getInstance().loadLookupTable(lookup);

            foreach (AutoText.AUTO_TEXTRow ttr in lookup.AUTO_TEXT.Rows)
            {
                if (ttr.NAME == fileName
                    && ttr.PRIVATE == "N")
                {
                    return Open(ttr.AUTO_TEXT_KEY.ToString());
                }
            }

            return Open(fileName);
        }

        /// <summary>
        /// Builds one node per AUTO_TEXT row. The node text is NAME and the Tag is the key as text,
        /// the same form that Open, Delete and Rename parse with decimal.Parse.
        /// </summary>
        public override List<TreeNode> GetExplorerItems()
        {
            List<TreeNode> tnl = new List<TreeNode>();
            AutoText lookup = new AutoText();
            RISDataStore.getInstance().loadLookupTable(lookup);


            foreach (AutoText.AUTO_TEXTRow row in lookup.AUTO_TEXT)
            {
                TreeNode tn = new TreeNode(row.NAME);
                tn.Tag = row.AUTO_TEXT_KEY.ToString();
                tnl.Add(tn);
            }
            return tnl;
        }

        /// <summary>
        /// Closes and disposes the separate editor form whenever this control loses focus. The
        /// field is then cleared so a later Leave does nothing.
        /// </summary>
        private void AutoTextEditor_Leave(object sender, System.EventArgs e)
        {
            if (mJPEditor != null)
            {
                mJPEditor.Close();
                mJPEditor.Dispose();
                mJPEditor = null;
            }
        }

        //disposes of the reports
        protected override void Dispose(bool disposing)
        {
            // Disposes the helper whatever the disposing flag, before the designer components and
            // the base control. The field is cleared so a repeated Dispose skips it.
            Logger.Log(101295);
            if (dsoCabHelper != null)
            {
                dsoCabHelper.Dispose();
                dsoCabHelper = null;
            }
           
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoTextEditor));
            this.SuspendLayout();
            // 
            // AutoTextEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.DisplayName = "Autotexts";
            this.DisplayNameSingular = "Autotext Editor";
            this.GroupName = "HIDE";
            this.IconImage = ((System.Drawing.Image)(resources.GetObject("$this.IconImage")));
            this.Name = "AutoTextEditor";
            this.ShowInSolutionExplorer = true;
            this.Size = new System.Drawing.Size(645, 443);
            this.Suffix = "AutoText";
            this.Leave += new System.EventHandler(this.AutoTextEditor_Leave);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
