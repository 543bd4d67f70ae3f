/*
 * Edits one report template, a stored REPORT_TEMPLATE row plus its document, inside the designer's
 * content area. The constructor loads the row by name and the document bytes into dsoCabHelper;
 * TabActivated later creates the word-processor control (Wp) and picks a data window container.
 * Save writes the document to disk, to the configuration store and to the lookup table, then
 * reloads the row. Changes to the description or the container selection raise FireDataChange. The
 * static members, explorer operations (Delete, Rename, CreateNew, GetExplorerItems) and the
 * jump-point window all go through the same lookup-table calls or through the Wp instance held by
 * dsoCabHelper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;


namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Prototyping
{   
    public partial class ReportTemplateEditor : ContentAreaBase
    {

        public static void InitToFixBug()
        {
        }


        /// <summary>
        /// Every control on the sending form is expected to be a ReportTemplateEditor; each one has
        /// TabActivated called, which creates its Wp on the first activation.
        /// </summary>
        static void frm_Load(object sender, EventArgs e)
        {
            Form frm= (Form)sender;

            foreach (ReportTemplateEditor cabs in frm.Controls)
            {
                cabs.TabActivated();
            } 

            //set  timer to restore their widths
            Timer tmr = new Timer();
            // The timer is given the form as its Tag and fires after 3000 ms; tmr_Tick disposes
            // it, so it ticks only once.
            tmr.Tick += new EventHandler(tmr_Tick);
            tmr.Interval = 3000;
            tmr.Enabled = true;
            tmr.Tag = frm;
        }

        static void tmr_Tick(object sender, EventArgs e)
        {
            Timer tmr = (Timer)sender;

            tmr.Dispose();
        }

        /// <summary>
        /// Built with the parameterless constructor, so only the designer layout exists: no
        /// template row is loaded and dsoCabHelper has no ContentArea.
        /// </summary>
        public static ReportTemplateEditor ParentCAB=new ReportTemplateEditor();
        Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DSOHelper dsoCabHelper = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DSOHelper();
        /// <summary>
        /// Holds the edited template row. MyInit takes it from a dataset holding only this row, and
        /// Save replaces it with a freshly loaded one.
        /// </summary>
        Datastore.WebReference.ReportTemplate.REPORT_TEMPLATERow mRTcurRow = null;

        public System.Windows.Forms.Form mJPEditor = null;

        public ReportTemplateEditor()
        {
            InitializeComponent();  
        }
        public ReportTemplateEditor(string fileName)
        {
            InitializeComponent();
            // Name must be set before MyInit, because MyInit finds the template row by Name.
            Name = fileName;
            dsoCabHelper.ContentArea = this;
            MyInit();            
            dsoCabHelper.FileName = Velneto.RISr2.r2Common.Reporting.ReportingSettings.ReportingTemplatesPath + fileName + ".doc";
            try
            {
                // The stored configuration file (version argument -1) is preferred; if that call
                // throws for any reason, the bytes in the row's CONTENTS column are used instead.
                dsoCabHelper.Contents = Datastore.RISDataStore.getInstance().getConfigurationFile(mRTcurRow.NAME, -1);
            }
            catch 
            {
                dsoCabHelper.Contents = mRTcurRow.CONTENTS;
            }
            // A null MAP column becomes an empty string, so dsoCabHelper.Map is never null after
            // construction.
            if (!mRTcurRow.IsMAPNull())
            {
                dsoCabHelper.Map = mRTcurRow.MAP;
            }
            else
            { 
                dsoCabHelper.Map ="";
            }

        }
        public override void TabDeActivated()
        {
        }

        public override void TabActivated()
        {            
            // Runs only while Wp is null, so after the first activation later activations do
            // nothing.
            if (dsoCabHelper.Wp == null)
            {
                dsoCabHelper.AddDSO();
                if (dsoCabHelper.Contents.Length == 0)
                    dsoCabHelper.Wp.OpenNew();

                // A document that already names a container keeps it; otherwise
                // STND_REPORT_ITEMS.dwc is selected. The handler is then called with this as
                // sender, so FireDataChange is raised and the template shows as changed.
                if (dsoCabHelper.Wp.DWCName.Length > 0)
                {
                    cbxDWContainers.SelectedItem = dsoCabHelper.Wp.DWCName;
                }
                else 
                {
                    if (dsoCabHelper.Contents.Length == 0)
                    {
                        dsoCabHelper.Wp.OpenNew();
                        dsoCabHelper.Wp.DocumentMap = new global::r2Common.Fields.DocumentMap();
                    }
                    cbxDWContainers.SelectedItem = "STND_REPORT_ITEMS.dwc";
                    cbxDWContainers_SelectionChangeCommitted(this, null);
                }
            }
        }
        public override ContentAreaBase Open(string fileName)
        {
            return new ReportTemplateEditor(fileName);
        }

        public override bool DeleteAllowed(string fileName)
        {
            return true;
        }

        public override bool Delete(string fileName)
        {
            Datastore.WebReference.ReportTemplate rt = new Datastore.WebReference.ReportTemplate();
            Datastore.RISDataStore.getInstance().loadLookupTable(rt);
            // The name is escaped before it goes into the DataTable.Select filter. Only the first
            // matching row is deleted; no match returns false and nothing is written.
            DataRow[] rows = rt.REPORT_TEMPLATE.Select(rt.REPORT_TEMPLATE.NAMEColumn.ColumnName + " = '" + Velneto.RISr2.UI.Utils.UtilsLib.EscapeChars(fileName.ToString()) + "'");
            if (rows.Length > 0)
            {
                rows[0].Delete();
                Datastore.RISDataStore.getInstance().updateLookupTable(rt);
                return true;

            }
            
            return false;
        }

        public override bool Rename(string prevText, string newText)
        {
            // The new name is stored lower-cased. The old name must match a row, or rows[0]
            // throws.
            newText = newText.ToLower();
            //prev text won' be a file name but it should be unique. The owner of this object correctly decided it will identify the row based on this.
            Datastore.WebReference.ReportTemplate templates = new Datastore.WebReference.ReportTemplate();

            Datastore.RISDataStore.getInstance().loadLookupTable(templates);
            Datastore.WebReference.ReportTemplate newTemplate = new Datastore.WebReference.ReportTemplate();

            DataRow[] rows= templates.REPORT_TEMPLATE.Select(templates.REPORT_TEMPLATE.NAMEColumn.ColumnName + " = '" + Velneto.RISr2.UI.Utils.UtilsLib.EscapeChars(prevText.ToString()) + "'");
            decimal key = (decimal)rows[0][templates.REPORT_TEMPLATE.REPORT_TEMPLATE_KEYColumn.ColumnName];

            newTemplate.Merge(rows);

            
            // AcceptChanges marks the copied row as unchanged, so the name change below is sent as
            // an update of that one row instead of an insert.
            newTemplate.AcceptChanges();
            newTemplate.REPORT_TEMPLATE[0].NAME = newText;
            Datastore.RISDataStore.getInstance().updateLookupTable(newTemplate);

            return true;
        }

        public override ContentAreaBase CreateNew(string fileName)
        {

            Datastore.WebReference.ReportTemplate rt = new Datastore.WebReference.ReportTemplate();
            Datastore.WebReference.ReportTemplate.REPORT_TEMPLATERow row = rt.REPORT_TEMPLATE.NewREPORT_TEMPLATERow();
            row.NAME = fileName;
            // An empty byte array is stored here; this is the CONTENTS value the constructor falls
            // back to, and TabActivated calls OpenNew when Contents has length zero.
            row.CONTENTS = new byte[0]; //store it as empty for now.
            rt.REPORT_TEMPLATE.AddREPORT_TEMPLATERow(row);
            Datastore.RISDataStore.getInstance().updateLookupTable(rt);
            
            return Open(fileName);
        }

        public override List<System.Windows.Forms.TreeNode> GetExplorerItems()
        {
            List<TreeNode> lnodes = new List<TreeNode>();

            Datastore.WebReference.ReportTemplate templates = new Datastore.WebReference.ReportTemplate();
            Datastore.RISDataStore.getInstance().loadLookupTable(templates);

            foreach (Datastore.WebReference.ReportTemplate.REPORT_TEMPLATERow row in templates.REPORT_TEMPLATE)
            {
                TreeNode n = new TreeNode(row.NAME);
                lnodes.Add(n);
            }
            return lnodes;
        }

        public override bool Save()
        {
            dsoCabHelper.SaveNodesInGlobalFieldsLookup();
            // An existing file on disk is saved in place; otherwise the document is saved as the
            // template name plus ".doc" under the templates path, which sets the path read back
            // below.
            if (dsoCabHelper.Wp.FileName != "" && System.IO.File.Exists(dsoCabHelper.Wp.FileName))
            { 
                dsoCabHelper.Wp.Save();
            }
            else
            {
                dsoCabHelper.Wp.SaveAs(Velneto.RISr2.r2Common.Reporting.ReportingSettings.ReportingTemplatesPath + Name + ".doc");
            }
            // The saved file is read back, so the row, the helper and the configuration store all
            // get the same bytes.
            mRTcurRow.CONTENTS = Velneto.RISr2.Lib.util.FileHelper.ReadAllBytes(dsoCabHelper.Wp.FileName);
            dsoCabHelper.Contents = mRTcurRow.CONTENTS;
            Datastore.RISDataStore.getInstance().updateConfigurationFile(mRTcurRow.NAME, false, Velneto.RISr2.Lib.util.FileHelper.ReadAllBytes(dsoCabHelper.Wp.FileName), "REPORT_TEMPLATE");
            mRTcurRow.MAP = dsoCabHelper.Wp.DocumentMap.Serialize();
            dsoCabHelper.Map = mRTcurRow.MAP;
            // Because the row came from a dataset holding just this template, only this template
            // is sent in the update.
            Datastore.RISDataStore.getInstance().updateLookupTable(mRTcurRow.Table.DataSet);
            //re-load and reset the row.
            Datastore.WebReference.ReportTemplate templates = new Datastore.WebReference.ReportTemplate();
            Datastore.RISDataStore.getInstance().loadLookupTable(templates);
            // Reloading by key gives a row that matches the stored data, so a later Save updates
            // it again from a clean state.
            mRTcurRow = templates.REPORT_TEMPLATE.FindByREPORT_TEMPLATE_KEY(mRTcurRow.REPORT_TEMPLATE_KEY);
            // A null sender shows the nodes for the selected container without raising
            // FireDataChange, so the template is not marked as changed straight after saving.
            cbxDWContainers_SelectionChangeCommitted(null, null);
            return true;
        }
        #region MyMethods

        private void MyInit()
        {
            // DropDownList limits the choice to the container names added below.
            cbxDWContainers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Host.DWCHostControl h = new Velneto.RISr2.DataWindow.FormDesigner.Host.DWCHostControl();
            

            foreach (TreeNode n in h.GetExplorerItems())
            {
                cbxDWContainers.Items.Add(n.Text);
            }

            cbxDWContainers.SelectionChangeCommitted += new EventHandler(cbxDWContainers_SelectionChangeCommitted);


            //get the lookup
            //build the dropdown
            //add the submit handler
            //fire content area updates as the dwc changes. (Target dsoCabHelper.ShowNodesForDWC(dwc);)
            Datastore.WebReference.ReportTemplate templates = new Datastore.WebReference.ReportTemplate();
            Datastore.RISDataStore.getInstance().loadLookupTable(templates);
            Datastore.WebReference.ReportTemplate splitRecord = new Datastore.WebReference.ReportTemplate();
            // Only rows whose NAME equals this editor's Name are copied into splitRecord, and
            // index 0 below needs at least one of them.
            splitRecord.Merge(templates.REPORT_TEMPLATE.Select(templates.REPORT_TEMPLATE.NAMEColumn.ColumnName + " = '" + Velneto.RISr2.UI.Utils.UtilsLib.EscapeChars(Name.ToString()) + "'"));

            mRTcurRow = splitRecord.REPORT_TEMPLATE[0];

            if (mRTcurRow.IsDESCRIPTIONNull())
            {
                mRTcurRow.DESCRIPTION = "";
            }

            txtDescription.Text = mRTcurRow.DESCRIPTION;
            // The text box length is limited to the column's MaxLength.
            txtDescription.MaxLength = mRTcurRow.Table.Columns[templates.REPORT_TEMPLATE.DESCRIPTIONColumn.ColumnName].MaxLength;
            //add the event
            txtDescription.TextChanged += new EventHandler(txtDescription_TextChanged);


        }

        void txtDescription_TextChanged(object sender, EventArgs e)
        {
            mRTcurRow.DESCRIPTION = txtDescription.Text;
            FireDataChange();
        }

        
        void cbxDWContainers_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is chosen yet; in that case no nodes are shown.
            if (cbxDWContainers.SelectedItem == null)
            {
                //do nothing, its called via Activated which happens b4 its even on a form.
            }
            else
            {
                // Only a non-null sender raises FireDataChange: user picks and the call from
                // TabActivated do, the call from Save does not.
                if (sender != null)
                {
                    //this is a dirty trick, I couldn't figure out why the file was always dirty.
                    FireDataChange();
                }
                dsoCabHelper.ShowNodesForDWC((string)cbxDWContainers.SelectedItem);
            }
        }
        #endregion

        private void btnJumpPoints_Click(object sender, EventArgs e)
        {

            System.Reflection.AssemblyName jpAssemblyName = null;
            System.Reflection.Assembly jpAssembly = null;


            // The first assembly referenced by the entry assembly whose full name contains
            // "r2ReportingController" is used; if there is none, the button does nothing.
            foreach (System.Reflection.AssemblyName a in System.Reflection.Assembly.GetEntryAssembly().GetReferencedAssemblies())
            {
                //Heavy assumption.
                if (a.FullName.Contains("r2ReportingController"))
                {
                    jpAssemblyName = a;
                    break;
                }
            }

            if (jpAssemblyName != null)
            {
                jpAssembly = System.Reflection.Assembly.Load(jpAssemblyName);
                System.Type[] asmTypes = jpAssembly.GetTypes();

                foreach (Type t in asmTypes)
                {
                    // Each type whose name contains "JumpPointControl" is created as a
                    // UserControl, given this editor's Wp through its Wp property, and shown in
                    // its own top-most tool window. mJPEditor keeps the last window opened.
                    if (t.Name.Contains("JumpPointControl"))
                    {
                        UserControl uc = (UserControl)Activator.CreateInstance(t);
                        
                        t.GetProperty("Wp").SetValue(uc,dsoCabHelper.Wp,null);



                        mJPEditor = new System.Windows.Forms.Form();
                        mJPEditor.AutoSize = true;
                        mJPEditor.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
                        mJPEditor.MaximizeBox = false;
                        mJPEditor.MinimizeBox = false;
                        mJPEditor.Name = "JPEditor";
                        mJPEditor.ShowIcon = false;
                        mJPEditor.ShowInTaskbar = false;
                        mJPEditor.TopMost = true;
                        mJPEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                        mJPEditor.Controls.Add(uc);

                        mJPEditor.Show();
                    }
                }

            }
        }

        private void ReportTemplateEditor_Leave(object sender, EventArgs e)
        {
            // Closes the jump-point window that mJPEditor refers to when focus leaves the editor.
            if (mJPEditor != null)
                mJPEditor.Close();

        }
    }
}
