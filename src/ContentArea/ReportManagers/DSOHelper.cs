/*
 * Embeds a word-processor proxy (Wp, an IReportingSystem) in a content area and keeps the report
 * template, its document map and the field lookups in step with it. AddDSO must run first, after
 * ContentArea is set: it creates Wp and hooks the save-request, Layout and Disposed events. The
 * first Layout while the content area is visible writes Contents to FileName, opens it with Map,
 * computes the valid field nodes and docks the editor control. ValidateDocumentMap,
 * ShowNodesForDWC and RefreshWithTemplate act on that open document, and RemoveDSO or Dispose
 * tears it down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using r2Common.Fields;
using WordProxyInf;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers
{
    /// <summary>
    /// helper class to deal with making a report accellerated document accessible to more than one content management class. 
    /// </summary>
    public class DSOHelper : IDisposable
    {
        /// <summary>
        /// Returns "" when there is no Wp or when reading the name throws. Setting it does nothing
        /// without a Wp. OpenTemplate relies on the empty result to apply its default.
        /// </summary>
        public string DWCName
        {
            get { if (Wp == null) return ""; else
                  {
                      try
                      {
                          return Wp.DWCName;
                      }
                      catch { return ""; }
                  }
            }
            set { if (Wp != null)
                  {
                      Wp.DWCName = value;
                  }
            }
        }
        /// <summary>
        /// Has no null guard, so it needs AddDSO to have created Wp.
        /// </summary>
        public string BaseTemplate
        {
            get { return Wp.BaseTemplate; }
        }
        /// <summary>
        /// Must be set before AddDSO, because events are registered on it and the editor is hosted
        /// in it.
        /// </summary>
        public ContentAreaBase ContentArea = null;

        /// <summary>
        /// When set, the editor control is added here instead of to ContentArea.
        /// </summary>
        public Control ParentControl = null;
        /// <summary>
        /// Template bytes and serialized document map used by OpenTemplate. Set by the caller or by
        /// RefreshWithTemplate.
        /// </summary>
        public byte[] Contents = null;
        public string Map = null;
        /// <summary>
        /// Path that OpenTemplate overwrites with Contents before opening it.
        /// </summary>
        public string FileName = null;
        public IReportingSystem Wp = null;
        /// <summary>
        /// Null until the first visible layout, then Boolean.FalseString. OpenTemplate computes
        /// valid nodes only when it equals that string, so a template opened earlier skips node
        /// setup.
        /// </summary>
        private string strBlnOldReportFormat = null;

        public DSOHelper()
        {
            
        }
        /// <summary>
        /// Registered by ListenForDocumentChanges. It forwards every document edit to the content
        /// area as a data change.
        /// </summary>
        private void wp_WordDocumentChanged(object sender, EventArgs e)
        {            
            Logger.Log(101305);
            ContentArea.FireDataChange();
        }

        /// <summary>
        /// Also called directly with null arguments by AddDSO.
        /// </summary>
        private void ParentControl_SizeChanged(object sender, EventArgs e)
        {
            if (Wp != null)
            {
                Wp.ReDraw();
            }
        }

        /// <summary>
        /// Climbs to the top-level control. It saves only when that control is the MainShell;
        /// otherwise the request is ignored.
        /// </summary>
        private void wp_DocumentSaveRequested(object sender, EventArgs e)
        {
            Logger.Log(101302);

            Control c = ContentArea;
            while (c.Parent != null)
            {
                c = c.Parent;
            }

            if (c is Forms.MainShell)
            {
                Forms.MainShell.FindInstance(null).Save();
            }

        }
        /// <summary>
        /// Editor control supplied by Wp at the first visible layout. It is disposed either here or
        /// in RemoveDSO.
        /// </summary>
        Control editorControl = null;
        /// <summary>
        /// Closes Wp but leaves the field set, so later members still see a Wp instance.
        /// </summary>
        private void ParentControl_Disposed(object sender, EventArgs e)
        {
            Logger.Log(101329);
            if (Wp != null) Wp.Close();
            
            if (editorControl != null) editorControl.Dispose();
        }

        #region mapping to data
        public bool ValidateDocumentMap()
        {
            return ValidateDocumentMap(Wp);
        }

        /// <summary>
        /// Two checks. A data field is valid only when its DataWindow is a tab listed in
        /// STND_REPORT_ITEMS.dwc and "DataWindowWithoutSpaces.XPath" is in ValidNodes; for example
        /// "Patient Info" with "Name" is looked up as "PatientInfo.Name". Any field whose START
        /// bookmark is missing from the document is deleted from the map. Returns true only when
        /// both checks find nothing; otherwise it shows one error box and returns false.
        /// </summary>
        public static bool ValidateDocumentMap(IReportingSystem aWP)
        {
            List<string> bookMarkIDS = aWP.GetBookmarkIDs();
            List<string> validNodes = aWP.ValidNodes;

            List<string> standardReportsDWNames = new List<string>();
            standardReportsDWNames.AddRange(GetDwNamesFromDwcXml("STND_REPORT_ITEMS.dwc"));

            List<Field> notVaildNodes = new List<Field>();
            List<string> deletedNodes = new List<string>();

            // Names split on "\n" can keep a trailing "\r", so only the text before it is kept.
            // For example, "Exam\r" becomes "Exam".
            for (int i = 0; i < standardReportsDWNames.Count; i++) //pre trim names
            {
                standardReportsDWNames[i] = standardReportsDWNames[i].Split('\r')[0];
            }
            // A field whose DataWindow is not a standard tab name is reported even if its path is
            // in ValidNodes.
            foreach (DataField df in aWP.DocumentMap.DataFields)
            {
                if (standardReportsDWNames.Contains(df.DataWindow))
                {                    
                    if (validNodes.Contains(df.DataWindow.Replace(" ", "") + "." + df.XPathExpression)) // new full .xml node path
                    {
                        continue;
                    }
                }
                notVaildNodes.Add(df);
            }


            //delete all nodes that don't exsit in the document from docmap
            for (int i = (aWP.DocumentMap.Fields.Count) - 1; i >= 0; i--)
            {
                if (!bookMarkIDS.Contains("START" + aWP.DocumentMap.Fields[i].Id))
                {
                    deletedNodes.Add(aWP.DocumentMap.Fields[i].Name);
                    aWP.DocumentMap.DeleteField(aWP.DocumentMap.Fields[i]);
                }
            }

            //push up message box saying x,y,z mappings were bad and x,y,z didn't exsist in the document and were deleted
            if (deletedNodes.Count == 0)
            {
                if (notVaildNodes.Count == 0)
                {
                    return true;
                }
            }
            string message = "";
            if (notVaildNodes.Count > 0)
            {
                message += GUIIntercept.ApplyTranslation("The following fields have invalid mappings:", true) + "\n\n";
                foreach (Field d in notVaildNodes)
                {
                    message += d.Name + "\n";
                }
                message += "\n";
            }
            if (deletedNodes.Count > 0)
            {
                message += GUIIntercept.ApplyTranslation("The following fields didn't exist in the document. They have been removed from the document map:") + "\n\n";
                foreach (string s in deletedNodes)
                {
                    message += s + "\n";
                }
                message += "\n";
            }
            message += "\n " + GUIIntercept.ApplyTranslation("Please review these fields.", true);
            MessageBoxCS.Show(message, "Errors Found in Document Map", MessageBoxButtons.OK, MessageBoxIcon.Error, false);
            return false;
        }

        /// <summary>
        /// Loads the REPORT_SCHEMA_ELEMENT lookup and adds a row for each field name in the
        /// document that the lookup lacks. Each new name is added to fieldNames too, so a name
        /// repeated in the document yields one row.
        /// </summary>
        public void SaveNodesInGlobalFieldsLookup()
        {
            Logger.Log(101303);

            ReportSchemaElement ds = new ReportSchemaElement();
            RISDataStore.getInstance().loadLookupTable(ds);
            List<string> fieldNames = new List<string>();

            foreach (DataRow dr in ds.REPORT_SCHEMA_ELEMENT.Rows)
            {
                fieldNames.Add(dr[ds.REPORT_SCHEMA_ELEMENT.NAMEColumn].ToString());
            }


            List<string> openfieldNames = Wp.GetFieldNamesInDocument();
            ReportSchemaElement rse1 = null;

            try
            {
                foreach (string fieldName in openfieldNames)
                {
                    if (!fieldNames.Contains(fieldName))
                    {
                        // The dataset is created lazily on the first missing name. EndLoadData
                        // runs in finally even if adding a row throws.
                        if (rse1 == null)
                        {
                            rse1 = new ReportSchemaElement();
                            rse1.REPORT_SCHEMA_ELEMENT.BeginLoadData();
                        }
                        ReportSchemaElement.REPORT_SCHEMA_ELEMENTRow rcre = rse1.REPORT_SCHEMA_ELEMENT.NewREPORT_SCHEMA_ELEMENTRow();
                        rcre.NAME = fieldName;
                        rse1.REPORT_SCHEMA_ELEMENT.AddREPORT_SCHEMA_ELEMENTRow(rcre);
                        fieldNames.Add(fieldName);
                    }
                }
            }
            finally
            {
                if (rse1 != null)
                {
                    rse1.REPORT_SCHEMA_ELEMENT.EndLoadData();
                }
            }

            // The data store is updated only when at least one new name was found.
            if (rse1 != null)
            {
                RISDataStore.getInstance().updateLookupTable(rse1);
            }
        }

        #endregion



        /// <summary>
        /// Registered on Layout by AddDSO. It does the setup only on a layout where ContentArea is
        /// visible, and then unhooks itself so later layouts do not embed a second editor. Layouts
        /// while hidden leave it registered.
        /// </summary>
        public void ParentControl_Layout(object sender, LayoutEventArgs e)
        {
            Logger.Log(101304);

            if (ContentArea.Visible)
            {
                EventHelper.RegisterEvent(ContentArea, "SizeChanged", new EventHandler(this.ParentControl_SizeChanged));
                // Set before OpenTemplate so that opening computes the valid nodes.
                if (strBlnOldReportFormat == null)
                {
                    strBlnOldReportFormat = Boolean.FalseString;
                }
                // Opens the stored bytes only if Wp has no file yet. A document already opened,
                // for example by RefreshWithTemplate, is kept.
                if (string.IsNullOrEmpty(Wp.FileName))
                {
                    if (Contents != null && Contents.Length != 0)
                    {
                        OpenTemplate(Contents);
                    }
                }
                ContentArea.Layout -= this.ParentControl_Layout;
                ContentArea.SuspendLayout();
                editorControl = Wp.ProvideEditorControl();
                editorControl.Name = "WP";
                editorControl.Dock = DockStyle.Fill;
                if (ParentControl != null)
                    ParentControl.Controls.Add(editorControl);
                else
                    ContentArea.Controls.Add(editorControl);
                // Keeps the fill-docked editor above the host's other children.
                editorControl.BringToFront();
            }
            ListenForDocumentChanges();
            ContentArea.ResumeLayout();
        }

        /* Should be called anytime report is loaded or reloaded */
        public void ListenForDocumentChanges()
        {
            EventHelper.RegisterEvent(Wp, "WordDocumentChanged", new EventHandler(this.wp_WordDocumentChanged));
        }
        /* Should be called anytime report currently being saved or the changes are being ignored */
        public void IgnoreDocumentChanges()
        {
            EventHelper.UnRegisterEvent(Wp, "WordDocumentChanged", new EventHandler(this.wp_WordDocumentChanged));
        }


        /// <summary>
        /// Overwrites FileName with the bytes, deserializes Map and then opens the file, so
        /// FileName and Map must be set first. The parameter hides the Contents field.
        /// </summary>
        public void OpenTemplate(byte[] Contents)
        {
            Logger.Log(101305);

            File.WriteAllBytes(FileName, Contents);
            Wp.DocumentMap = DocumentMap.Deserialize(Map);
            Wp.Open(FileName, true);
            //set ValidNodes    - this is the list of the possible 
            //DataGrids, controls, tabpages that are available from the dwc.xml
            if (strBlnOldReportFormat == Boolean.FalseString)
            {
                if (DWCName.Length == 0) DWCName = "STND_REPORT_ITEMS.dwc";
                ShowNodesForDWC(DWCName);
            }
        }

        /// <summary>
        /// Creates the proxy and registers the save, Layout and Disposed handlers. The immediate
        /// size call redraws the new proxy.
        /// </summary>
        internal void AddDSO()
        {
            Logger.Log(101327);

            Wp = WordProxyFactory.CreateInstance();
            EventHelper.RegisterEvent(Wp, "DocumentSaveRequested", new EventHandler(this.wp_DocumentSaveRequested));
            EventHelper.RegisterEvent(ContentArea, "Layout", new LayoutEventHandler(this.ParentControl_Layout));
            ParentControl_SizeChanged(null, null);

            EventHelper.RegisterEvent(ContentArea, "Disposed", new EventHandler(ParentControl_Disposed));
        }

        /// <summary>
        /// Does nothing when there is no Wp or no open document; otherwise it closes, unhosts and
        /// disposes the editor and proxy.
        /// </summary>
        internal void RemoveDSO()
        {
            Logger.Log(101330);

            if (Wp == null || Wp.Document == null)
            {
                return;
            }

            Wp.Close();

            //get it off the screen
            if (editorControl != null && editorControl.Parent != null)
            {
                // Removes the editor from its parent before disposing it, to take it off the
                // screen.
                editorControl.Parent.Controls.Remove(editorControl);
                editorControl.Dispose();
            }

            Wp.Dispose();
            // With Wp null, DWCName reads "" and RemoveDSO returns early on later calls.
            Wp = null;
        }

        /// <summary>
        /// Same as the one-argument overload, except that the flag is passed to GetListOfFields,
        /// which then sets the container tabs read-only before loading. Unknown document field
        /// names are saved to the lookup first. The wait cursor is restored in finally even when
        /// loading throws.
        /// </summary>
        internal void ShowNodesForDWC(string dwcName, bool IsSTND_REPORT_ITEMSdwc)
        {
            Logger.Log(101332, "dwcName: " + dwcName);
            Cursor.Current = Cursors.WaitCursor;
            
            try
            {
                SaveNodesInGlobalFieldsLookup();

                List<string> validNodes = GetListOfFields(dwcName, IsSTND_REPORT_ITEMSdwc);                                                           
                validNodes.Sort();

                // retrieve all possibilities
                List<string> allGlobals = WordProxyFactory.GetAllGlobalSchemaNodes();

                // the validNodes are the list of valid mapppings for a report based on DWC
                Wp.ValidNodes = validNodes;
                Wp.DWCName = dwcName;
                Wp.Saved = true;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        internal void ShowNodesForDWC(string dwcName)
        {
            Logger.Log(101332, "dwcName: " + dwcName);
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveNodesInGlobalFieldsLookup();
                List<string> validNodes = GetListOfFields(dwcName, false);                                     
                validNodes.Sort();
                // retrieve all possibilities
                List<string> allGlobals = WordProxyFactory.GetAllGlobalSchemaNodes();
                // the validNodes are the list of valid mapppings for a report based on DWC
                Wp.ValidNodes = validNodes;
                Wp.DWCName = dwcName;
                Wp.Saved = true;

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Loads the cached container "DataWindow.dwc.&lt;name without extension&gt;". For each tab
        /// whose first control is a DataWindow, it yields "TabText.ControlName" with spaces
        /// removed. Grids and controls linked to a grid row are skipped. For example, tab "Exam
        /// Info" with control "Exam Date" gives "ExamInfo.ExamDate", the form ValidateDocumentMap
        /// looks for.
        /// </summary>
        private List<string> GetListOfFields(string dwcName, bool IsSTND_REPORT_ITEMSdwc)
        {
            List<string> valid = new List<string>();
            DWContainer dwcontainer = ((Control)CachableDWContainer.GetInstance("DataWindow.dll", "DataWindow.dwc." + Path.GetFileNameWithoutExtension(dwcName))).Controls[0] as DWContainer;
            if (IsSTND_REPORT_ITEMSdwc)
            {
                dwcontainer.dwTabs1.ReadOnly = true;
            }
            dwcontainer.LoadData(null);
            
            // Check each tabpage for its controls
            foreach (TabPage tp in dwcontainer.dwTabs1.tabControl1.TabPages)
            {
                DataWindowBase.DataWindow dw = tp.Controls[0] as DataWindowBase.DataWindow;
                if (dw == null) continue;
                foreach (Control c in dw.mControlsCachedExcludingLables)
                {
                    if (TypeHelper.IsNullOrEmpty(dw.fieldInfoProvider.GetLinkedToDataGridRow(c)))
                    {
                        if (!(c is DataGrid))
                        {
                            string dwNameWSpaces = tp.Text.Replace(" ", "") + "." + c.Name.Replace(" ", "");
                            valid.Add(dwNameWSpaces);
                        }
                    }
                }
            }
            
            return valid;
        }

        /// <summary>
        /// Builds a colon-separated chain of grid names by following filters of the form "{c:Name}"
        /// to their source grid and prepending it. For example, grid B filtered by "{c:A}" gives
        /// "A:B". Once the text passes 1000 characters it stops recursing, which bounds filter
        /// chains that loop.
        /// </summary>
        private string GetPrefix(DataWindowBase.DataWindow dw, DataGrid dg, StringBuilder prefex)
        {
            if (prefex.Length > 0)
            {
                prefex.Insert(0, dg.Name + ":");
            }
            else
            {
                prefex.Append(dg.Name);
            }

            if (prefex.Length > 1000)
            {
                return prefex.ToString();
            }

            string filter = dw.fieldInfoProvider.GetFilterValue(dg);
            if (!TypeHelper.IsNullOrEmpty(filter))
            {
                if (filter.StartsWith("{c:"))
                {
                    // Strips the leading "{c:" and the final character to get the control name.
                    Control filterSource = ControlHelper.FindControlByName(filter.Substring(3, filter.Length - 4), dw);
                    if (filterSource is DataGrid)
                    {
                        GetPrefix(dw, (DataGrid)filterSource, prefex);
                    }
                }
            }
            return prefex.ToString();
        }

        /// <summary>
        /// Returns the lines between the DWCTabs property tag and the next closing Property tag in
        /// "DataWindow.&lt;dwcName&gt;.xml", with empty lines dropped. Lines can still end in "\r".
        /// </summary>
        public static string[] GetDwNamesFromDwcXml(string dwcName)
        {
            string Q = "<Property name=\"DWCTabs\">";
            string fileText = GetFileText("DataWindow." + dwcName + ".xml");
            int startIndex = fileText.IndexOf(Q) + Q.Length;
            fileText = fileText.Substring(startIndex, (fileText.IndexOf("</Property>", startIndex) - startIndex));

            string[] dwNames = fileText.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

            return dwNames;
        }
        /// <summary>
        /// The returned text is the copy fetched from the data store. It is written to a temporary
        /// file, read back and deleted in finally.
        /// </summary>
        private static string GetFileText(string aFilename)
        {
            Logger.Log(101337, "FileText: " + aFilename);

            string text;
            if (File.Exists(aFilename)) text = File.ReadAllText(aFilename);

            byte[] b = RISDataStore.getInstance().getConfigurationFile(aFilename, -1);
            string tempFileName = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(tempFileName, b);
                text = File.ReadAllText(tempFileName);
            }
            finally
            {
                File.Delete(tempFileName);
            }
            return text;
        }

        /// <summary>
        /// Captures user inputs as RTF (an empty table when no document is open). It then finds the
        /// first REPORT_TEMPLATE or AUTO_TEXT row whose NAME equals p and takes its contents and
        /// map. Finally it reopens the document and restores the inputs. If no name matches,
        /// Contents and Map keep their previous values and those are reopened.
        /// </summary>
        internal void RefreshWithTemplate(string p, bool bUseTemplates)
        {
            Logger.Log(101339, "Template: " + p);

            /**** Get user values from document if there was one **/
            Hashtable values = Wp.Document == null ? new Hashtable() : Wp.GetUserInputsAsRTF();

            if (bUseTemplates)
            {
                ReportTemplate rt = new ReportTemplate();
                RISDataStore.getInstance().loadLookupTable(rt);
                foreach (ReportTemplate.REPORT_TEMPLATERow reportTemplateRow in rt.REPORT_TEMPLATE)
                {
                    if (reportTemplateRow.NAME == p)
                    {
                        Contents = reportTemplateRow.CONTENTS;
                        Map = reportTemplateRow.MAP;
                        break;
                    }
                }

            }
            else
            {
                AutoText autoText = new AutoText();
                RISDataStore.getInstance().loadLookupTable(autoText);
                foreach (AutoText.AUTO_TEXTRow autoTextRow in autoText.AUTO_TEXT)
                {
                    if (autoTextRow.NAME == p)
                    {
                        // Auto-text bytes and map come from a second lookup by key; the first
                        // result is used.
                        AutoTextDetails atd = RISDataStore.getInstance().getAutoTextByAutoTextKeys(new decimal[] { autoTextRow.AUTO_TEXT_KEY })[0];
                        Contents = atd.Doc;
                        Map = atd.Map;
                        break;
                    }
                }
            }

            // Nothing is reopened when Contents is still null.
            if (Contents != null)
            {
                if (Wp.Document != null)
                {
                    Wp.Close();
                }

                OpenTemplate(Contents);
                Wp.SetUserInput(values);
            }
        }

        /// <summary>
        /// Tears down the proxy, then asks EventHelper to drop this instance's event registrations.
        /// </summary>
        public void Dispose()
        {
            RemoveDSO();
            EventHelper.UnRegisterAllEvents(this);
        }

    }

}
