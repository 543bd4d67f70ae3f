/*
 * Provides a content-area screen for editing document records and the links that tie each document
 * to procedure step codes, study series and requested procedure codes. On load it fills a set of
 * lookup datasets from the RISDataStore singleton, and four radio buttons choose what the main
 * grid lists: documents, or one of the three code types. The pickers on the lower tab show the
 * other side of the links for the active grid row, and their DataChanged handlers compare the
 * picker selection with the existing link rows, adding or deleting rows in the document dataset's
 * link tables. Save writes the whole document dataset back, reloads it and rebuilds the current
 * view with the user's filters and sorts restored. A preview button builds a modal form that hosts
 * a word-processing control through _DSOHelper and merges the document body into its report
 * template. Most handlers read the grid's active row, so they depend on the grid having one.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.DSDetails;
using Velneto.RISr2.DataWindow.FormDesigner.Properties;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using WebReferences = Velneto.RISr2.Datastore.WebReference;
using System.IO;
using System.Collections.Generic;
using r2Common.Fields;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Controls.Grids;
using Velneto.RISr2.r2Common.Utils;
using Infragistics.Win;
using System.Drawing;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers
{
    /// <summary>
    /// The Document Manager form.
    /// </summary>
    public class DocumentManager : Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ContentAreaBase
    {
        #region private members


        // local datasources
        private DSOHelper _DSOHelper = new DSOHelper();
        /// <summary>
        /// Holds the DOCUMENT table and the three link tables DOCUMENT_X_SPS_CODE,
        /// DOCUMENT_X_STUDY_SERIES and DOCUMENT_X_RP_CODE; it is the only dataset that Save writes
        /// back to the store, while the datasets below serve as lookups and grid sources.
        /// </summary>
        private WebReferences.Document _DocumentDS = new WebReferences.Document();
        /// <summary>
        /// Procedure step codes: the grid source in procedure-step view, and the rows shown as
        /// selected in the main picker in document view.
        /// </summary>
        private WebReferences.SPSCodes _SPSCodesDS = new WebReferences.SPSCodes();
        /// <summary>
        /// Languages, bound to the ucLanguage editor used by the LANGUAGE_KEY column.
        /// </summary>
        private WebReferences.Language _LanguageDS = new WebReferences.Language();
        /// <summary>
        /// Organization structures, bound to ucOrg for the ORG_STRUCTURE_KEY column.
        /// </summary>
        private WebReferences.OrganizationStructure _OrganizationStructureDS = new WebReferences.OrganizationStructure();
        /// <summary>
        /// Study series; after loading it is cut down by RemovePreviousSeriesVersions so that it
        /// holds only the newest active version of each series name.
        /// </summary>
        private WebReferences.StudySeries _SeriesDS = new WebReferences.StudySeries();
        /// <summary>
        /// Requested procedure codes, the grid source in requested-procedure view and the rows
        /// shown in _RPCodePicker.
        /// </summary>
        private WebReferences.RPCodes _RPCodesDS = new WebReferences.RPCodes();
        /// <summary>
        /// Document types, bound to ultraComboEditor2; the DOCUMENT_TYPE_KEY of a row also decides
        /// which bodies and templates its dropdowns offer.
        /// </summary>
        private WebReferences.DocumentType _DocumentTypeDS = new WebReferences.DocumentType();
        /// <summary>
        /// Document bodies, bound to ultraDropDown2 and filtered by auto text type when that
        /// dropdown opens.
        /// </summary>
        private WebReferences.AutoText _AutotextDS = new WebReferences.AutoText();
        /// <summary>
        /// Report templates, bound to ultraDropDown5 and filtered by template type when it opens.
        /// </summary>
        private WebReferences.ReportTemplate _ReportTemplateDS = new WebReferences.ReportTemplate();

        /// <summary>
        /// Column names are taken from the DocumentDS schema, so DataRow indexers and the text of
        /// Select filters built below follow that schema rather than hand-typed strings.
        /// </summary>
        private string TEMPLATE_KEY = DocumentDS.DOCUMENT.REPORT_TEMPLATE_KEYColumn.ColumnName;
        private string DOCUMENT_KEY = DocumentDS.DOCUMENT.DOCUMENT_KEYColumn.ColumnName;
        private string DOCUMENT_TYPE_KEY = DocumentDS.DOCUMENT.DOCUMENT_TYPE_KEYColumn.ColumnName;
        private string AUTO_TEXT_KEY = DocumentDS.DOCUMENT.AUTO_TEXT_KEYColumn.ColumnName;
        private string LANGUAGE_KEY = DocumentDS.DOCUMENT.LANGUAGE_KEYColumn.ColumnName;
        /// <summary>
        /// Taken from the link table but also used to index SPS_CODE rows, so the column must carry
        /// the same name in both tables.
        /// </summary>
        private string SPS_CODE_KEY = DocumentDS.DOCUMENT_X_SPS_CODE.SPS_CODE_KEYColumn.ColumnName;
        private string ORG_STRUCTURE_KEY = DocumentDS.DOCUMENT.ORG_STRUCTURE_KEYColumn.ColumnName;
        /// <summary>
        /// Name of the link table's own key column.
        /// </summary>
        private string DOCUMENT_X_SPS_CODE_KEY = DocumentDS.DOCUMENT_X_SPS_CODE.DOCUMENT_X_SPS_CODE_KEYColumn.ColumnName;

        /// <summary>
        /// These two names are used on the link rows and on the series and RP code rows alike,
        /// which relies on the columns sharing one name in both places.
        /// </summary>
        private string STUDY_SERIES_KEY = Velneto.RISr2.Datastore.DSDetails.StudySeries.STUDY_SERIES.STUDY_SERIES_KEYColumn.ColumnName;
        private string RP_CODE_KEY = Velneto.RISr2.Datastore.DSDetails.RPCodes.RP_CODE.RP_CODE_KEYColumn.ColumnName;

        /// <summary>
        /// Set by the grid's Error handler when a required column is left null, and cleared again
        /// in BeforeCellDeactivate.
        /// </summary>
        private bool mbError = false;

        /// <summary>
        /// True only while addToolStripMenuItem_Click is adding a row, so the AfterRowActivate
        /// raised by AddNew returns before trying to load picker values for a row that has no links
        /// yet.
        /// </summary>
        private bool _AddNewRow = false;

        #endregion private members

        #region public interface

        /// <summary>
        /// Constructor.
        /// </summary>
        public DocumentManager()
        {
            // InitializeComponent wires the designer event handlers, including each radio button's
            // CheckedChanged, so they are live before Load runs.
            InitializeComponent();

            // set the Load event
            this.Load += new EventHandler(DocumentManager_Load);

        }

        /// <summary>
        /// The form load event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DocumentManager_Load(object sender, EventArgs e)
        {
            //load the lookup tables
            RISDataStore.getInstance().loadLookupTable(_DocumentTypeDS); //this is needed to be loaded before the documentds..otherwise tons of spshelper error/messages


            // The remaining lookups load here; their order matters only where a later step reads
            // an earlier table, as with the series trim just below.
            RISDataStore.getInstance().loadLookupTable(_AutotextDS);
            RISDataStore.getInstance().loadLookupTable(_SPSCodesDS);
            RISDataStore.getInstance().loadLookupTable(_LanguageDS);
            RISDataStore.getInstance().loadLookupTable(_SeriesDS);
            // Must run straight after the series load and before anything binds _SeriesDS, so the
            // grid and pickers only ever see the trimmed table.
            RemovePreviousSeriesVersions();
            RISDataStore.getInstance().loadLookupTable(_RPCodesDS);

            // Documents load after their lookups so editors and pickers can resolve the keys they
            // hold.
            RISDataStore.getInstance().loadLookupTable(_DocumentDS);
            RISDataStore.getInstance().loadLookupTable(_ReportTemplateDS);
            RISDataStore.getInstance().loadLookupTable(_OrganizationStructureDS);

            //set radio buttons
            radByDoc.Checked = true;
            // Setting radByDoc.Checked above already raised radByDoc_CheckedChanged, which built
            // the document view before these editors were bound; the view is built again below
            // once they are.
            InitializeDropDowns();

            // Only radByDoc is checked at this point, so the document branch runs; the same
            // four-way choice is repeated in Save to rebuild whichever view is current.
            InitDisplayLayout();
            if (radByDoc.Checked)
                InitForDocumentView();
            else if (radByProc.Checked)
                InitForProcedureStepView();
            else if (radBySeries.Checked)
                InitForSeriesView();
            else if (radByRPCode.Checked)
                InitForRPCodeView();

            //User Control events
            EventHelper.RegisterEvent(templateManagerMultiSPSPicker1, "DataChanged", new EventHandler(templateManagerMultiSPSPicker1_DataChanged));
        }

        /// <summary>
        /// Keeps, for each series name, only the first active row when sorted by version
        /// descending, that is the highest version. Example: active rows (A, 1), (A, 3), (B, 2)
        /// sort as A 3, A 1, B 2, so the keys of A 3 and B 2 are kept. Inactive rows never appear
        /// in the filtered view, so their keys are never kept and they are removed as well.
        /// </summary>
        private void RemovePreviousSeriesVersions()
        {//ugly, but need it to only to see the latest series version in the picker

            // Sorting by NAME first groups equal names together; VERSION desc puts the newest
            // version at the head of each group.
            _SeriesDS.STUDY_SERIES.DefaultView.Sort = "NAME, VERSION desc";
            // Only rows with ACTIVE = 'Y' are walked, so an inactive newest version does not hide
            // an older active one.
            _SeriesDS.STUDY_SERIES.DefaultView.RowFilter = _SeriesDS.STUDY_SERIES.ACTIVEColumn.ColumnName.ToString() + " = 'Y'";
            // Starts as null, and Convert.ToString never returns null for a row value, so the
            // first row in the view is always kept.
            string tempName = null;
            List<decimal> keysToKeep = new List<decimal>();
            

            // The view is read in sorted order; the underlying table order is unaffected.
            foreach (DataRowView rowView in _SeriesDS.STUDY_SERIES.DefaultView)
            {                
                // A name different from the previous row's marks the start of a group, whose first
                // row is its newest version.
                if (tempName != Convert.ToString(rowView.Row["NAME"]))
                {
                    //keep the first one
                    keysToKeep.Add(Convert.ToDecimal(rowView.Row["STUDY_SERIES_KEY"]));
                }
                
                // Remembered after the check so the next row is compared with this one.
                tempName = Convert.ToString(rowView.Row["NAME"]);
            }



            //all other rows remove
            for (int i = _SeriesDS.STUDY_SERIES.Count - 1; i >= 0; i--)
            {
                // Walks the table backwards because removing a row shifts the indexes of every row
                // after it.
                if (!keysToKeep.Contains((decimal)_SeriesDS.STUDY_SERIES[i].STUDY_SERIES_KEY))
                {
                    // Rows.Remove takes the row out of the table completely rather than marking it
                    // deleted.
                    _SeriesDS.STUDY_SERIES.Rows.Remove(_SeriesDS.STUDY_SERIES[i]);
                }

            }
        }

        /// <summary>
        /// Keeps the link tables in step with the main picker. What the picker holds depends on the
        /// view: SPS codes in document view, documents in the other three. In each branch, picker
        /// rows with no matching link row get a new link row, then link rows whose partner is no
        /// longer in the picker are deleted. Nothing happens unless the picker reports HasChanges.
        /// </summary>
        private void templateManagerMultiSPSPicker1_DataChanged(object sender, EventArgs e)
        {
            if (templateManagerMultiSPSPicker1.HasChanges)
            {
                // The active grid row: a DOCUMENT row in document view, otherwise an SPS_CODE,
                // STUDY_SERIES or RP_CODE row; this throws if the grid has no active row.
                DataRow dr = ((DataRowView)this.ultraGrid1.ActiveRow.ListObject).Row;

                // Only one radio button is checked at a time, so exactly one branch runs.
                if (radByDoc.Checked)
                {
                    // Links of the active document gathered through the typed child relation; the
                    // array is a snapshot, so rows added in the next loop are not seen by the
                    // deletion pass.
                    WebReferences.Document.DOCUMENT_X_SPS_CODERow[] relRows = _DocumentDS.DOCUMENT.FindByDOCUMENT_KEY((decimal)dr[DOCUMENT_KEY]).GetDOCUMENT_X_SPS_CODERows();

                    //the main loop is the selected item on the picker, so we need to add whats there
                    foreach (WebReferences.SPSCodes.SPS_CODERow row in ((WebReferences.SPSCodes)templateManagerMultiSPSPicker1.SelectedItemsDS).SPS_CODE.Rows)
                    {
                        // Add pass: a linear search of the existing links for each selected picker
                        // row, so cost grows with the product of the two counts.
                        bool found = false;
                        foreach (WebReferences.Document.DOCUMENT_X_SPS_CODERow relRow in relRows)
                        {
                            // Keys are compared by their text form.
                            if (row.SPS_CODE_KEY.ToString() == relRow.SPS_CODE_KEY.ToString())
                            {
                                // A match means the link already exists.
                                found = true;
                                break;
                            }
                        }

                        // Existing links are left untouched, so picking the same item twice
                        // creates no duplicate.
                        if (found)
                            continue;   //already exists, ignore...
                        else
                        {
                            //add this spscode to doc correlation;
                            WebReferences.Document.DOCUMENT_X_SPS_CODERow newRow = _DocumentDS.DOCUMENT_X_SPS_CODE.NewDOCUMENT_X_SPS_CODERow();
                            // The new link takes its SPS code from the picker row and its document
                            // from the active grid row.
                            newRow.SPS_CODE_KEY = row.SPS_CODE_KEY;
                            newRow.DOCUMENT_KEY = (decimal)dr[DOCUMENT_KEY];

                            // Adding the row marks it Added, to be sent to the store on the next
                            // Save.
                            _DocumentDS.DOCUMENT_X_SPS_CODE.AddDOCUMENT_X_SPS_CODERow(newRow);
                        }
                    }

                    //handle deletions                    
                    for (int i = relRows.Length - 1; i >= 0; i--)
                    {
                        // Deletion pass: walks the snapshot backwards and looks up each link's SPS
                        // code in the current picker selection.
                        bool found = false;
                        foreach (WebReferences.SPSCodes.SPS_CODERow styp in ((WebReferences.SPSCodes)templateManagerMultiSPSPicker1.SelectedItemsDS).SPS_CODE.Rows)
                        {
                            // Same text comparison as in the add pass.
                            if (relRows[i].SPS_CODE_KEY.ToString() == styp.SPS_CODE_KEY.ToString())
                            {
                                // Still selected, so this link stays.
                                found = true;
                                break;
                            }
                        }

                        // A link not found in the picker has been deselected.
                        if (!found)
                        {//exists in base table but not selected, so remove from correlation                        
                            // Delete marks the link row deleted so Save can remove it from the
                            // store; a link added since the last save is dropped outright.
                            _DocumentDS.DOCUMENT_X_SPS_CODE.FindByDOCUMENT_X_SPS_CODE_KEY(relRows[i].DOCUMENT_X_SPS_CODE_KEY).Delete();
                        }
                    }
                }
                else if (radByProc.Checked)
                {//ugh...this one is a more difficult 

                    //first need to get all existing rows in correlation for this sps_code
                    WebReferences.Document.DOCUMENT_X_SPS_CODERow[] relRows =
                        (WebReferences.Document.DOCUMENT_X_SPS_CODERow[])_DocumentDS.DOCUMENT_X_SPS_CODE.Select(this.SPS_CODE_KEY + "=" + dr[SPS_CODE_KEY]);

                    //select rows are the ones we want to exist
                    //the main loop is the selected item on the picker, so we need to add whats there
                    foreach (WebReferences.Document.DOCUMENTRow row in ((WebReferences.Document)templateManagerMultiSPSPicker1.SelectedItemsDS).DOCUMENT.Rows)
                    {
                        // In procedure-step view the picker lists documents; links for the active
                        // SPS code were found by a Select filter, not by a relation.
                        bool found = false;
                        foreach (WebReferences.Document.DOCUMENT_X_SPS_CODERow relRow in relRows)
                        {
                            // A document already linked to this SPS code is skipped.
                            if (row.DOCUMENT_KEY.ToString() == relRow.DOCUMENT_KEY.ToString())
                            {
                                found = true;
                                break;
                            }
                        }

                        // Only documents with no existing link fall through to create one.
                        if (found)
                            continue;   //already exists, ignore...
                        else
                        {
                            //add this scr
                            WebReferences.Document.DOCUMENT_X_SPS_CODERow newRow = _DocumentDS.DOCUMENT_X_SPS_CODE.NewDOCUMENT_X_SPS_CODERow();
                            // The SPS key comes from the active grid row, the document key from
                            // the picker row.
                            newRow.SPS_CODE_KEY = (decimal)dr[SPS_CODE_KEY];
                            newRow.DOCUMENT_KEY = row.DOCUMENT_KEY;
                            // Added to the same link table used by document view, so both views
                            // edit one set of links.
                            _DocumentDS.DOCUMENT_X_SPS_CODE.AddDOCUMENT_X_SPS_CODERow(newRow);
                        }
                    }

                    //handle deletions
                    for (int i = relRows.Length - 1; i >= 0; i--)
                    {
                        // Deletion pass for links of this SPS code whose document is no longer
                        // selected.
                        bool found = false;
                        foreach (WebReferences.Document.DOCUMENTRow styp in ((WebReferences.Document)templateManagerMultiSPSPicker1.SelectedItemsDS).DOCUMENT.Rows)
                        {
                            // Compares document keys as text.
                            if (relRows[i].DOCUMENT_KEY.ToString() == styp.DOCUMENT_KEY.ToString())
                            {
                                found = true;
                                break;
                            }
                        }

                        // Not found among selected documents.
                        if (!found)
                        {//exists in base table but not selected, so remove from correlation
                            // Located again by the link's own key before being marked deleted.
                            _DocumentDS.DOCUMENT_X_SPS_CODE.FindByDOCUMENT_X_SPS_CODE_KEY(relRows[i].DOCUMENT_X_SPS_CODE_KEY).Delete();
                        }
                    }
                }
                else if (radBySeries.Checked)
                {
                    //first need to get all existing rows in correlation for this series
                    WebReferences.Document.DOCUMENT_X_STUDY_SERIESRow[] relRows =
                        (WebReferences.Document.DOCUMENT_X_STUDY_SERIESRow[])_DocumentDS.DOCUMENT_X_STUDY_SERIES.Select(this.STUDY_SERIES_KEY + "=" + dr[dr.Table.PrimaryKey[0]]);

                    //select rows are the ones we want to exist
                    //the main loop is the selected item on the picker, so we need to add whats there
                    foreach (WebReferences.Document.DOCUMENTRow row in ((WebReferences.Document)templateManagerMultiSPSPicker1.SelectedItemsDS).DOCUMENT.Rows)
                    {
                        // Series view: links for the active series were found by filtering on its
                        // primary key value.
                        bool found = false;
                        foreach (WebReferences.Document.DOCUMENT_X_STUDY_SERIESRow relRow in relRows)
                        {
                            // A document already linked to this series is skipped.
                            if (row.DOCUMENT_KEY.ToString() == relRow.DOCUMENT_KEY.ToString())
                            {
                                found = true;
                                break;
                            }
                        }

                        // Only new document picks create link rows.
                        if (found)
                            continue;   //already exists, ignore...
                        else
                        {
                            //add this scr
                            WebReferences.Document.DOCUMENT_X_STUDY_SERIESRow newRow = _DocumentDS.DOCUMENT_X_STUDY_SERIES.NewDOCUMENT_X_STUDY_SERIESRow();
                            // The series key is read from the active series row by column name.
                            newRow.STUDY_SERIES_KEY = (decimal)dr[STUDY_SERIES_KEY];
                            newRow.DOCUMENT_KEY = row.DOCUMENT_KEY;
                            // New rows go into the series link table of _DocumentDS.
                            _DocumentDS.DOCUMENT_X_STUDY_SERIES.AddDOCUMENT_X_STUDY_SERIESRow(newRow);
                        }
                    }

                    //handle deletions
                    for (int i = relRows.Length - 1; i >= 0; i--)
                    {
                        // Deletion pass for series links whose document was deselected.
                        bool found = false;
                        foreach (WebReferences.Document.DOCUMENTRow styp in ((WebReferences.Document)templateManagerMultiSPSPicker1.SelectedItemsDS).DOCUMENT.Rows)
                        {
                            // Document keys compared as text.
                            if (relRows[i].DOCUMENT_KEY.ToString() == styp.DOCUMENT_KEY.ToString())
                            {
                                found = true;
                                break;
                            }
                        }

                        // Deselected, so the link is removed.
                        if (!found)
                        {//exists in base table but not selected, so remove from correlation
                            // Marked deleted for the next Save.
                            _DocumentDS.DOCUMENT_X_STUDY_SERIES.FindByDOCUMENT_X_STUDY_SERIES_KEY(relRows[i].DOCUMENT_X_STUDY_SERIES_KEY).Delete();
                        }
                    }
                }
                else if (radByRPCode.Checked)
                {
                    //first need to get all existing rows in correlation for this rp_code
                    WebReferences.Document.DOCUMENT_X_RP_CODERow[] relRows =
                        (WebReferences.Document.DOCUMENT_X_RP_CODERow[])_DocumentDS.DOCUMENT_X_RP_CODE.Select(this.RP_CODE_KEY + "=" + dr[dr.Table.PrimaryKey[0]]);

                    //select rows are the ones we want to exist
                    //the main loop is the selected item on the picker, so we need to add whats there
                    foreach (WebReferences.Document.DOCUMENTRow row in ((WebReferences.Document)templateManagerMultiSPSPicker1.SelectedItemsDS).DOCUMENT.Rows)
                    {
                        // Requested-procedure view: links for the active RP code came from a
                        // Select on its primary key value.
                        bool found = false;
                        foreach (WebReferences.Document.DOCUMENT_X_RP_CODERow relRow in relRows)
                        {
                            // A document already linked to this RP code is skipped.
                            if (row.DOCUMENT_KEY.ToString() == relRow.DOCUMENT_KEY.ToString())
                            {
                                found = true;
                                break;
                            }
                        }

                        // Only documents with no link get a new one.
                        if (found)
                            continue;   //already exists, ignore...
                        else
                        {
                            //add this scr
                            WebReferences.Document.DOCUMENT_X_RP_CODERow newRow = _DocumentDS.DOCUMENT_X_RP_CODE.NewDOCUMENT_X_RP_CODERow();
                            // The RP code key comes from the active grid row.
                            newRow.RP_CODE_KEY = (decimal)dr[RP_CODE_KEY];
                            newRow.DOCUMENT_KEY = row.DOCUMENT_KEY;
                            // Added to the RP code link table.
                            _DocumentDS.DOCUMENT_X_RP_CODE.AddDOCUMENT_X_RP_CODERow(newRow);
                        }
                    }

                    //handle deletions
                    for (int i = relRows.Length - 1; i >= 0; i--)
                    {
                        // Deletion pass for RP code links whose document was deselected.
                        bool found = false;
                        foreach (WebReferences.Document.DOCUMENTRow styp in ((WebReferences.Document)templateManagerMultiSPSPicker1.SelectedItemsDS).DOCUMENT.Rows)
                        {
                            // Document keys compared as text.
                            if (relRows[i].DOCUMENT_KEY.ToString() == styp.DOCUMENT_KEY.ToString())
                            {
                                found = true;
                                break;
                            }
                        }

                        // Not selected any more.
                        if (!found)
                        {//exists in base table but not selected, so remove from correlation
                            // Marked deleted, to be removed on Save.
                            _DocumentDS.DOCUMENT_X_RP_CODE.FindByDOCUMENT_X_RP_CODE_KEY(relRows[i].DOCUMENT_X_RP_CODE_KEY).Delete();
                        }
                    }
                }


                // FireDataChange is raised only on the first change since the last save, so the
                // base class is notified once per unsaved batch.
                if (!this.HasChanges)
                    this.FireDataChange();
            }
        }

        /// <summary>
        /// Initialize all dropdown controls
        /// </summary>
        private void InitializeDropDowns()
        {
            //document bodies
            this.ultraDropDown2.DataSource = _AutotextDS.AUTO_TEXT;

            // Every column is hidden first, then only key, name and description are shown in the
            // body dropdown.
            HideAllColumns(this.ultraDropDown2.DisplayLayout.Bands[0].Columns);
            this.ultraDropDown2.DisplayLayout.Bands[0].Columns[_AutotextDS.AUTO_TEXT.AUTO_TEXT_KEYColumn.ColumnName].Hidden = false;
            this.ultraDropDown2.DisplayLayout.Bands[0].Columns[_AutotextDS.AUTO_TEXT.NAMEColumn.ColumnName].Hidden = false;
            this.ultraDropDown2.DisplayLayout.Bands[0].Columns[_AutotextDS.AUTO_TEXT.DESCRIPTIONColumn.ColumnName].Hidden = false;

            // The key is what the grid cell stores and the name is what it displays, so a DOCUMENT
            // row keeps AUTO_TEXT_KEY while the user sees a body name.
            this.ultraDropDown2.ValueMember = _AutotextDS.AUTO_TEXT.AUTO_TEXT_KEYColumn.ColumnName;
            this.ultraDropDown2.DisplayMember = _AutotextDS.AUTO_TEXT.NAMEColumn.ColumnName;

            //document templates
            this.ultraDropDown5.DataSource = this._ReportTemplateDS;

            // The template dropdown is bound to the whole dataset rather than a table; its columns
            // are still looked up by REPORT_TEMPLATE column names.
            HideAllColumns(this.ultraDropDown5.DisplayLayout.Bands[0].Columns);
            this.ultraDropDown5.DisplayLayout.Bands[0].Columns[_ReportTemplateDS.REPORT_TEMPLATE.NAMEColumn.ColumnName].Hidden = false;
            this.ultraDropDown5.DisplayLayout.Bands[0].Columns[_ReportTemplateDS.REPORT_TEMPLATE.DESCRIPTIONColumn.ColumnName].Hidden = false;
            this.ultraDropDown5.DisplayLayout.Bands[0].Columns[_ReportTemplateDS.REPORT_TEMPLATE.REPORT_TEMPLATE_KEYColumn.ColumnName].Hidden = false;

            // Stores the template key in the cell and shows the template name.
            this.ultraDropDown5.ValueMember = _ReportTemplateDS.REPORT_TEMPLATE.REPORT_TEMPLATE_KEYColumn.ColumnName;
            this.ultraDropDown5.DisplayMember = _ReportTemplateDS.REPORT_TEMPLATE.NAMEColumn.ColumnName;


            //Document type
            this.ultraComboEditor2.DataSource = _DocumentTypeDS.DOCUMENT_TYPE;
            // DataMember is cleared because the source is already a table.
            this.ultraComboEditor2.DataMember = "";
            // The combo shows type names and hands back DOCUMENT_TYPE_KEY values.
            this.ultraComboEditor2.DisplayMember = _DocumentTypeDS.DOCUMENT_TYPE.NAMEColumn.ColumnName;
            this.ultraComboEditor2.ValueMember = _DocumentTypeDS.DOCUMENT_TYPE.DOCUMENT_TYPE_KEYColumn.ColumnName;


            //Language
            this.ucLanguage.DataSource = _LanguageDS.LANGUAGE;
            // Language key is stored, language text is shown.
            this.ucLanguage.ValueMember = _LanguageDS.LANGUAGE.LANGUAGE_KEYColumn.ColumnName;
            this.ucLanguage.DisplayMember = _LanguageDS.LANGUAGE.LANGUAGEColumn.ColumnName;


            //Organization Structure
            this.ucOrg.DataSource = _OrganizationStructureDS.ORG_STRUCTURE;
            // Cleared for the same reason as the document type combo.
            this.ucOrg.DataMember = "";
            this.ucOrg.ValueMember = _OrganizationStructureDS.ORG_STRUCTURE.ORG_STRUCTURE_KEYColumn.ColumnName;
            // Organization structures are shown by description.
            this.ucOrg.DisplayMember = _OrganizationStructureDS.ORG_STRUCTURE.DESCRIPTIONColumn.ColumnName;
        }

        /// <summary>
        /// Sets the visibilty of all columns to false
        /// </summary>
        /// <param name="aColumnsCollection"></param>
        private void HideAllColumns(ColumnsCollection aColumnsCollection)
        {
            // Used both on the dropdowns and on the main grid before each view shows the few
            // columns it needs.
            foreach (UltraGridColumn column in aColumnsCollection)
            {
                column.Hidden = true;
            }
        }

        /// <summary>
        /// Open a new content area of this type with no rows highlighted.
        /// This method is typically called when the user clicks on the Reports > Documents menu item.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public override ContentAreaBase Open(string fileName)
        {
            // Returns a new, unloaded instance; the file name is not used, and loading happens
            // when the new form's Load event runs.
            return new DocumentManager();
        }

        /// <summary>
        /// Save all content changes.
        /// </summary>
        /// <returns>True if saved successfully, otherwise false.</returns>
        public override bool Save()
        {
            // -1 stays the key when there is no active row or the current view has no DOCUMENT_KEY
            // column, as in the three code views.
            decimal KEY = -1;
            // Cells.Exists is checked first because indexing a missing cell key would throw.
            if (this.ultraGrid1.ActiveRow != null && this.ultraGrid1.ActiveRow.Cells.Exists("DOCUMENT_KEY"))
                KEY = (decimal)this.ultraGrid1.ActiveRow.Cells["DOCUMENT_KEY"].Value;

            // Writes the document dataset, link tables included, then reloads it so the grid shows
            // the stored state, including keys assigned by the store.
            RISDataStore.getInstance().updateLookupTable(_DocumentDS);
            RISDataStore.getInstance().loadLookupTable(_DocumentDS);

            //save current filter setting and sorts
            List<FilterConditionAndLogicalOp> gridFilterSett;
            Dictionary<int, bool> gridSortSett;
            // Filters and sorts are captured now because the view rebuild below resets the grid
            // layout and would lose them.
            UltraGridFilterHelper.GetGridFiltersAndSorts(this.ultraGrid1, out gridFilterSett, out gridSortSett);

            // Rebinds the grid to the reloaded data in whichever view is current, using the same
            // choice as the Load handler.
            if (radByDoc.Checked)
                InitForDocumentView();
            else if (radByProc.Checked)
                InitForProcedureStepView();
            else if (radBySeries.Checked)
                InitForSeriesView();
            else if (radByRPCode.Checked)
                InitForRPCodeView();

            //reload the stettings, such as filters and sorts
            UltraGridFilterHelper.ReloadGridFiltersAndSorts(this.ultraGrid1, gridFilterSett, gridSortSett);

            //set back the active row. this is important is the person creates a new doc and goes back to doc view..
            //we dont want to loose the new doc highlight
            foreach (UltraGridRow row in this.ultraGrid1.Rows.GetFilteredInNonGroupByRows())
            {
                // The captured key is matched against each visible row so a newly saved document
                // stays highlighted after the rebuild; the first match ends the search.
                if (this.ultraGrid1.ActiveRow.Cells.Exists("DOCUMENT_KEY"))
                    if ((decimal)row.Cells["DOCUMENT_KEY"].Value == KEY)
                    {
                        // Setting ActiveRow raises AfterRowActivate, which reloads the pickers for
                        // that document.
                        this.ultraGrid1.ActiveRow = row;
                        row.Selected = true;
                        break;
                    }
            }

            // Clears the change flag so the next edit raises FireDataChange again; the method
            // reports success without checking the store update.
            HasChanges = false;
            return true;

        }



        /// <summary>
        /// Any edit in a real or new row marks the screen changed; group-by and other non-data rows
        /// are ignored.
        /// </summary>
        private void ultraGrid1_CellChange(object sender, CellEventArgs e)
        {
            if (e.Cell.Row.IsDataRow || e.Cell.Row.IsAddRow)
            {
                if (!HasChanges)
                    this.FireDataChange();
            }
        }

        /// <summary>
        /// Deleting rows through the grid also marks the screen changed.
        /// </summary>
        private void ultraGrid1_AfterRowsDeleted(object sender, EventArgs e)
        {
            if (!HasChanges)
                this.FireDataChange();
        }

        /// <summary>
        /// Deletes the selected rows, or the active row when nothing is selected.
        /// </summary>
        private void miDelete_Click(object sender, EventArgs e)
        {
            // Turns a single active row into a selection so the loop below has something to
            // delete.
            if (ultraGrid1.Selected.Rows.Count == 0 && this.ultraGrid1.ActiveRow != null)
            {
                ultraGrid1.Selected.Rows.Add(this.ultraGrid1.ActiveRow);
            }

            // Walks backwards because each deleted row leaves the Selected collection.
            for (int i = ultraGrid1.Selected.Rows.Count - 1; i >= 0; i--)
            {
                // In document view the source is the DOCUMENT table, whose string form is its
                // table name; the code views bind whole datasets, so they do not reach the
                // DOCUMENT case.
                switch (ultraGrid1.DataSource.ToString())
                {
                    case "DOCUMENT":
                        // The grid row's list object is a DataRowView over the typed document row.
                        WebReferences.Document.DOCUMENTRow aRow = (WebReferences.Document.DOCUMENTRow)((DataRowView)ultraGrid1.Selected.Rows[i].ListObject).Row;
                        // Links from this document to SPS codes are found with a Select filter on
                        // its key.
                        System.Data.DataRow[] rels = _DocumentDS.DOCUMENT_X_SPS_CODE.Select(this.DOCUMENT_KEY + "=" + aRow.DOCUMENT_KEY);
                        foreach (DataRow row in rels)
                        {
                            // Each link is marked deleted before the document itself.
                            row.Delete();
                        }
                        break;
                    case "SPS_CODE":
                        break;
                }

                // false suppresses the grid's own delete confirmation.
                ultraGrid1.Selected.Rows[i].Delete(false);
            }


        }

        /// <summary>
        /// Refreshes the pickers for the newly active row. The view-building methods also call this
        /// directly with null arguments after detaching and reattaching the handler, so it must not
        /// use sender or e.
        /// </summary>
        private void ultraGrid1_AfterRowActivate(object sender, EventArgs e)
        {
            // With no active row there is nothing to link, so all three pickers are disabled.
            if (ultraGrid1.ActiveRow == null)
            {
                templateManagerMultiSPSPicker1.Enabled = false;
                _StudySeriesPicker.Enabled = false;
                _RPCodePicker.Enabled = false;
                return;
            }

            // Template add rows and new rows lock the view switch and preview until the row is
            // committed.
            if (ultraGrid1.ActiveRow.IsTemplateAddRow || ultraGrid1.ActiveRow.IsAddRow)
                DisableItems();
            else
                EnableItems();

            // While a row is being added the pickers are cleared by the add handler itself.
            if (_AddNewRow)
                return;

            // Unmodified template add rows count as data rows here only if changed, so an empty
            // placeholder row does not load pickers.
            if (ultraGrid1.ActiveRow.IsDataRow && !ultraGrid1.ActiveRow.IsUnmodifiedTemplateAddRow)
            {


                templateManagerMultiSPSPicker1.Enabled = true;
                _StudySeriesPicker.Enabled = true;
                _RPCodePicker.Enabled = true;

                // The grid row's underlying DataRow supplies the key used to find its links.
                DataRow dr = ((DataRowView)this.ultraGrid1.ActiveRow.ListObject).Row;
                List<DataRow> drs = new List<DataRow>();

                // In document view all three pickers are filled from the document's child link
                // rows.
                if (radByDoc.Checked) //we have correlations
                {
                    // The three link sets are read through the typed relations of the active
                    // document.
                    WebReferences.Document.DOCUMENT_X_SPS_CODERow[] relRows = _DocumentDS.DOCUMENT.FindByDOCUMENT_KEY((decimal)dr[DOCUMENT_KEY]).GetDOCUMENT_X_SPS_CODERows();
                    WebReferences.Document.DOCUMENT_X_STUDY_SERIESRow[] relStudyRows = _DocumentDS.DOCUMENT.FindByDOCUMENT_KEY((decimal)dr[DOCUMENT_KEY]).GetDOCUMENT_X_STUDY_SERIESRows();
                    WebReferences.Document.DOCUMENT_X_RP_CODERow[] relRPCodeRows = _DocumentDS.DOCUMENT.FindByDOCUMENT_KEY((decimal)dr[DOCUMENT_KEY]).GetDOCUMENT_X_RP_CODERows();

                    foreach (DataRow relRow in relRows)
                    {
                        // Each link is turned into its SPS_CODE row, which the picker shows as
                        // selected.
                        drs.Add(_SPSCodesDS.SPS_CODE.FindBySPS_CODE_KEY((decimal)relRow[SPS_CODE_KEY]));
                    }

                    // InitValues receives the rows to show as selected for this document.
                    templateManagerMultiSPSPicker1.InitValues(typeof(WebReferences.SPSCodes), "SPS_CODE", drs.ToArray(), "", 0);

                    //4 DOC-SERIES CORRELATION DOCUMENT_X_STUDY_SERIES
                    drs.Clear();
                    foreach (DataRow relRow in relStudyRows)
                    {
                        // Links to series versions removed by RemovePreviousSeriesVersions find no
                        // row and are left out of the picker.
                        WebReferences.StudySeries.STUDY_SERIESRow seriesRow = _SeriesDS.STUDY_SERIES.FindBySTUDY_SERIES_KEY((decimal)relRow[STUDY_SERIES_KEY]);
                        if (seriesRow != null)
                            drs.Add(seriesRow);
                    }

                    // The series picker shows only series that survived the trim.
                    _StudySeriesPicker.InitValues(typeof(WebReferences.StudySeries), "STUDY_SERIES", drs.ToArray(), "", 0);


                    //5 DOC-RP_CODE CORRELATION DOCUMENT_X_RP_CODE
                    drs.Clear();
                    foreach (DataRow relRow in relRPCodeRows)
                    {
                        // Each RP code link is mapped to its RP_CODE row.
                        drs.Add(_RPCodesDS.RP_CODE.FindByRP_CODE_KEY((decimal)relRow[RP_CODE_KEY]));
                    }

                    // Fills the requested-procedure picker with this document's RP codes.
                    _RPCodePicker.InitValues(typeof(WebReferences.RPCodes), "RP_CODE", drs.ToArray(), "", 0);

                }


                else if (radByProc.Checked)
                {
                    // In procedure-step view, links for the active SPS code are found by filtering
                    // on its primary key value.
                    WebReferences.Document.DOCUMENT_X_SPS_CODERow[] relRows =
                        (WebReferences.Document.DOCUMENT_X_SPS_CODERow[])_DocumentDS.DOCUMENT_X_SPS_CODE.Select(this.SPS_CODE_KEY + "=" + dr[dr.Table.PrimaryKey[0]].ToString());

                    foreach (DataRow relRow in relRows)
                    {
                        // Each link is mapped back to its document row for the picker.
                        drs.Add(_DocumentDS.DOCUMENT.FindByDOCUMENT_KEY((decimal)relRow[DOCUMENT_KEY]));
                    }

                    // The main picker now lists documents rather than SPS codes.
                    templateManagerMultiSPSPicker1.InitValues(typeof(WebReferences.Document), "DOCUMENT", drs.ToArray(), "", 0);
                }
                else if (radBySeries.Checked)
                {
                    // Series view filters series links by the active series' primary key value.
                    WebReferences.Document.DOCUMENT_X_STUDY_SERIESRow[] relRows =
                        (WebReferences.Document.DOCUMENT_X_STUDY_SERIESRow[])_DocumentDS.DOCUMENT_X_STUDY_SERIES.Select(this.STUDY_SERIES_KEY + "=" + dr[dr.Table.PrimaryKey[0]].ToString());

                    foreach (DataRow relRow in relRows)
                    {
                        // Maps each link to its document.
                        drs.Add(_DocumentDS.DOCUMENT.FindByDOCUMENT_KEY((decimal)relRow[DOCUMENT_KEY]));
                    }

                    // Shows the linked documents as selected.
                    templateManagerMultiSPSPicker1.InitValues(typeof(WebReferences.Document), "DOCUMENT", drs.ToArray(), "", 0);
                }
                else if (radByRPCode.Checked)
                {
                    // Requested-procedure view filters RP code links by the active code's primary
                    // key value.
                    WebReferences.Document.DOCUMENT_X_RP_CODERow[] relRows =
                        (WebReferences.Document.DOCUMENT_X_RP_CODERow[])_DocumentDS.DOCUMENT_X_RP_CODE.Select(this.RP_CODE_KEY + "=" + dr[dr.Table.PrimaryKey[0]].ToString());

                    foreach (DataRow relRow in relRows)
                    {
                        // Maps each link to its document.
                        drs.Add(_DocumentDS.DOCUMENT.FindByDOCUMENT_KEY((decimal)relRow[DOCUMENT_KEY]));
                    }

                    // Shows the linked documents as selected.
                    templateManagerMultiSPSPicker1.InitValues(typeof(WebReferences.Document), "DOCUMENT", drs.ToArray(), "", 0);
                }

            }
            else
            {
                // Group-by rows and unmodified placeholder rows leave every picker disabled.
                templateManagerMultiSPSPicker1.Enabled = false;
                _StudySeriesPicker.Enabled = false;
                _RPCodePicker.Enabled = false;
            }
        }


        /// <summary>
        /// CheckedChanged fires both when this button is checked and when it is unchecked, so the
        /// view is built only in the checked case.
        /// </summary>
        private void radByDoc_CheckedChanged(object sender, EventArgs e)
        {

            // The required-value check is attached through EventHelper here; the other three view
            // handlers detach it.
            EventHelper.RegisterEvent(_DocumentDS.DOCUMENT, "ColumnChanging", new System.Data.DataColumnChangeEventHandler(DOCUMENT_ColumnChanging));

            if (radByDoc.Checked)
            {
                InitForDocumentView();
            }

        }

        /// <summary>
        /// For columns that do not allow nulls, a blank proposed value sets an "Is Required" error
        /// on the row, and a non-blank value clears it by setting an empty error.
        /// </summary>
        private void DOCUMENT_ColumnChanging(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            if (!e.Column.AllowDBNull)
            {
                // DBNull and empty strings both have empty text, so both count as blank.
                if (string.IsNullOrEmpty(e.ProposedValue.ToString()))
                {
                    e.Row.SetColumnError(e.Column, "Is Required");
                }
                else
                {
                    // An empty error string removes the error icon shown by the grid.
                    e.Row.SetColumnError(e.Column, "");

                }
            }
        }

        /// <summary>
        /// Runs on both check and uncheck; detaches the document required-value check before any
        /// rebuild.
        /// </summary>
        private void radBySeries_CheckedChanged(object sender, EventArgs e)
        {
            EventHelper.UnRegisterEvent(_DocumentDS.DOCUMENT, "ColumnChanging", new System.Data.DataColumnChangeEventHandler(DOCUMENT_ColumnChanging));

            // Only the newly checked button rebuilds the view.
            if (radBySeries.Checked)
            {
                InitForSeriesView();
            }

        }

        /// <summary>
        /// Builds document view: translated headings, preview enabled, fresh grid layout bound to
        /// the DOCUMENT table, editors attached to key columns, and all three pickers set up. The
        /// steps run in this order because column settings need the columns created by binding, and
        /// the pickers must be initialized before AfterRowActivate fills them.
        /// </summary>
        private void InitForDocumentView()
        {
            //set up header text
            this.ugbMainItems.Text = GUIIntercept.ApplyTranslation("Documents", true);
            // The first tab's caption changes with the view, since its picker lists SPS codes here
            // and documents in the other views.
            ultraTabControl1.Tabs[0].Text = GUIIntercept.ApplyTranslation("Procedure Step Codes", true);

            // Preview is available only in document view; the other views hide the button.
            btnPreviewDocument.Enabled = true;
            btnPreviewDocument.Visible = true;

            // ResetDisplayLayout discards the previous view's columns and settings, so
            // InitDisplayLayout must reapply the shared ones.
            ultraGrid1.ResetDisplayLayout();
            InitDisplayLayout();

            // Binding to the DataTable creates band 0 with the DOCUMENT columns used below.
            this.ultraGrid1.DataSource = _DocumentDS.DOCUMENT;
            if (this.ultraGrid1.Rows.Count > 0)
            {
                // The handler is detached so activating the first row does not fill pickers that
                // have not been initialized for this view yet.
                this.ultraGrid1.AfterRowActivate -= new EventHandler(ultraGrid1_AfterRowActivate);
                this.ultraGrid1.ActiveRow = this.ultraGrid1.Rows[0];
                this.ultraGrid1.AfterRowActivate += new EventHandler(ultraGrid1_AfterRowActivate);
                // Selecting the first row lets the context menu and delete act on it immediately.
                this.ultraGrid1.Rows[0].Selected = true;
            }

            // Starts from all columns hidden and reveals only those configured below.
            HideAllColumns(this.ultraGrid1.DisplayLayout.Bands[0].Columns);

            //Document type
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[DOCUMENT_TYPE_KEY].Style = ColumnStyle.DropDownList;
            // The document type column edits through the combo bound to document types.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[DOCUMENT_TYPE_KEY].EditorControl = this.ultraComboEditor2;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[DOCUMENT_TYPE_KEY].Hidden = false;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[DOCUMENT_TYPE_KEY].Header.Caption = "DOCUMENT_TYPE";

            //document body
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[AUTO_TEXT_KEY].Style = ColumnStyle.DropDownList;
            // The body column uses the auto text dropdown as its value list, whose BeforeDropDown
            // filters by document type.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[AUTO_TEXT_KEY].ValueList = this.ultraDropDown2;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[AUTO_TEXT_KEY].Hidden = false;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[AUTO_TEXT_KEY].Header.Caption = "BODY";

            //document template
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[TEMPLATE_KEY].Style = ColumnStyle.DropDownList;
            // The template column uses the template dropdown, filtered the same way.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[TEMPLATE_KEY].ValueList = this.ultraDropDown5;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[TEMPLATE_KEY].Hidden = false;
            // Places the template column at position 2 among the visible columns.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[TEMPLATE_KEY].Header.VisiblePosition = 2;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[TEMPLATE_KEY].Header.Caption = "TEMPLATE";

            //Language
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[LANGUAGE_KEY].Style = ColumnStyle.DropDown;
            // Language is edited through its combo editor with a free-typing dropdown style.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[LANGUAGE_KEY].EditorControl = this.ucLanguage;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[LANGUAGE_KEY].Hidden = false;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[LANGUAGE_KEY].Header.Caption = "LANGUAGE";

            //Organizational Structure
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[ORG_STRUCTURE_KEY].Style = ColumnStyle.DropDown;
            // Organization structure uses the ucOrg combo.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[ORG_STRUCTURE_KEY].EditorControl = this.ucOrg;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[ORG_STRUCTURE_KEY].Hidden = false;

            //Remove checkbox text
            Infragistics.Win.UltraWinEditors.UltraComboEditor checkEdit = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            checkEdit.Items.Add("Y");
            checkEdit.Items.Add("N");
            // ACTIVE is shown as a checkbox, with CheckEditorDataFilter placed between the cell
            // value and the checkbox editor.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["ACTIVE"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["ACTIVE"].Editor.DataFilter = new CheckEditorDataFilter();

            this.ultraGrid1.DisplayLayout.Bands[0].Columns["ACTIVE"].Hidden = false;
            // New rows start inactive.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["ACTIVE"].DefaultCellValue = "N";
            // The filter row offers only equals and not-equals for ACTIVE.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["ACTIVE"].FilterOperatorDropDownItems = FilterOperatorDropDownItems.Equals | FilterOperatorDropDownItems.NotEquals;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["ACTIVE"].FilterOperatorDefaultValue = FilterOperatorDefaultValue.NotEquals;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["ACTIVE"].FilterOperandStyle = FilterOperandStyle.Combo;

            // Description is shown and moved toward the right.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["DESCRIPTION"].Hidden = false;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns["DESCRIPTION"].Header.VisiblePosition = 10;

            // The code views turn updates and deletes off, so document view turns them back on.
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = DefaultableBoolean.True;

            //procedure step picker set up
            List<string> columns = new List<string>();
            // The main picker lists SPS codes by key, code and description.
            columns.Add(Velneto.RISr2.Datastore.DSDetails.SPSCodes.SPS_CODE.SPS_CODE_KEYColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.SPSCodes.SPS_CODE.CODEColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.SPSCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName);

            // No column mappings are passed here because SPS code columns need no editors.
            this.templateManagerMultiSPSPicker1.Initialize(typeof(WebReferences.SPSCodes), "SPS_CODE", columns.ToArray(), null);


            //series picker;
            columns.Clear();
            // Series picker columns: key, name and description.
            columns.Add(Velneto.RISr2.Datastore.DSDetails.StudySeries.STUDY_SERIES.STUDY_SERIES_KEYColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.StudySeries.STUDY_SERIES.NAMEColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.StudySeries.STUDY_SERIES.DESCRIPTIONColumn.ColumnName);
            this._StudySeriesPicker.Initialize(typeof(WebReferences.StudySeries), "STUDY_SERIES", columns.ToArray(), null);
            // The series tab is shown only in document view.
            this.ultraTabControl1.Tabs["Study Series"].Visible = true;
            this._StudySeriesPicker.Enabled = true;

            //Requested Procedure step picker set up
            columns.Clear();
            // RP code picker columns: key, code and description.
            columns.Add(Velneto.RISr2.Datastore.DSDetails.RPCodes.RP_CODE.RP_CODE_KEYColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.RPCodes.RP_CODE.CODEColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.RPCodes.RP_CODE.DESCRIPTIONColumn.ColumnName);
            this._RPCodePicker.Initialize(typeof(WebReferences.RPCodes), "RP_CODE", columns.ToArray(), null);
            // The requested-procedures tab is shown only in document view.
            this.ultraTabControl1.Tabs["Requested Procedures"].Visible = true;
            this._RPCodePicker.Enabled = true;

            // Called directly because the handler was detached when the first row became active.
            this.ultraGrid1_AfterRowActivate(this, null);
        }

        /// <summary>
        /// Syncs series links from the series picker; only document view is handled, since the
        /// series tab is hidden in the other views. Links are added for newly picked series and
        /// deleted for deselected ones.
        /// </summary>
        private void wSeriesPicker_DataChanged(object sender, EventArgs e)
        {
            // Does nothing unless the picker reports changes.
            if (this._StudySeriesPicker.HasChanges)
            {
                // The active row here is always a DOCUMENT row.
                DataRow dr = ((DataRowView)this.ultraGrid1.ActiveRow.ListObject).Row;

                if (radByDoc.Checked)
                {
                    // Snapshot of the document's series links, taken before new links are added.
                    WebReferences.Document.DOCUMENT_X_STUDY_SERIESRow[] relRows = _DocumentDS.DOCUMENT.FindByDOCUMENT_KEY((decimal)dr[DOCUMENT_KEY]).GetDOCUMENT_X_STUDY_SERIESRows();

                    //the main loop is the selected item on the picker, so we need to add whats there
                    foreach (WebReferences.StudySeries.STUDY_SERIESRow row in ((WebReferences.StudySeries)_StudySeriesPicker.SelectedItemsDS).STUDY_SERIES.Rows)
                    {
                        // Searches the existing links for each picked series.
                        bool found = false;
                        foreach (WebReferences.Document.DOCUMENT_X_STUDY_SERIESRow relRow in relRows)
                        {
                            // Series keys compared as text.
                            if (row.STUDY_SERIES_KEY.ToString() == relRow.STUDY_SERIES_KEY.ToString())
                            {
                                found = true;
                                break;
                            }
                        }

                        // Already linked series are skipped.
                        if (found)
                            continue;   //already exists, ignore...
                        else
                        {
                            //add this scr
                            WebReferences.Document.DOCUMENT_X_STUDY_SERIESRow newRow = _DocumentDS.DOCUMENT_X_STUDY_SERIES.NewDOCUMENT_X_STUDY_SERIESRow();
                            // The new link pairs the picked series with the active document.
                            newRow.STUDY_SERIES_KEY = row.STUDY_SERIES_KEY;
                            newRow.DOCUMENT_KEY = (decimal)dr[DOCUMENT_KEY];
                            // Marked Added for the next Save.
                            _DocumentDS.DOCUMENT_X_STUDY_SERIES.AddDOCUMENT_X_STUDY_SERIESRow(newRow);
                        }
                    }

                    //handle deletions
                    for (int i = relRows.Length - 1; i >= 0; i--)
                    {
                        // Deletion pass over the snapshot, walked backwards.
                        bool found = false;
                        foreach (WebReferences.StudySeries.STUDY_SERIESRow styp in ((WebReferences.StudySeries)this._StudySeriesPicker.SelectedItemsDS).STUDY_SERIES.Rows)
                        {
                            // Keys compared as text.
                            if (relRows[i].STUDY_SERIES_KEY.ToString() == styp.STUDY_SERIES_KEY.ToString())
                            {
                                found = true;
                                break;
                            }
                        }

                        // Links to series versions not held in _SeriesDS are never shown in the picker, so they are kept.
                        if (!found && _SeriesDS.STUDY_SERIES.FindBySTUDY_SERIES_KEY(relRows[i].STUDY_SERIES_KEY) != null)
                        {//exists in base table but not selected, so remove from correlation
                            // Marks the deselected link deleted.
                            _DocumentDS.DOCUMENT_X_STUDY_SERIES.FindByDOCUMENT_X_STUDY_SERIES_KEY(relRows[i].DOCUMENT_X_STUDY_SERIES_KEY).Delete();
                        }
                    }
                }

                // Notifies the base class once per unsaved batch.
                if (!this.HasChanges)
                    this.FireDataChange();
            }
        }


        /// <summary>
        /// Detaches the document required-value check; the view is built only when this button
        /// becomes checked.
        /// </summary>
        private void radByProc_CheckedChanged(object sender, EventArgs e)
        {
            EventHelper.UnRegisterEvent(_DocumentDS.DOCUMENT, "ColumnChanging", new System.Data.DataColumnChangeEventHandler(DOCUMENT_ColumnChanging));

            if (radByProc.Checked)
            {
                InitForProcedureStepView();
            }
        }

        /// <summary>
        /// Builds procedure-step view: the grid lists SPS codes read-only, and the main picker
        /// lists documents linked to the active code. The series and RP tabs are hidden because
        /// links in this view go only through the SPS link table.
        /// </summary>
        private void InitForProcedureStepView()
        {
            //set up header text
            this.ugbMainItems.Text = GUIIntercept.ApplyTranslation("Procedure Step Codes", true);
            // The first tab now holds documents.
            ultraTabControl1.Tabs[0].Text = GUIIntercept.ApplyTranslation("Documents", true);

            // Preview needs a document row, so it is hidden here.
            btnPreviewDocument.Enabled = false;
            btnPreviewDocument.Visible = false;


            // Clears the document view's column settings before rebinding.
            ultraGrid1.ResetDisplayLayout();
            InitDisplayLayout();

            // Bound to the whole SPS dataset; band 0 then shows its SPS_CODE rows.
            this.ultraGrid1.DataSource = _SPSCodesDS;
            if (this.ultraGrid1.Rows.Count > 0)
            {
                // Detached so activating row 0 does not fill the picker before it is
                // reinitialized.
                this.ultraGrid1.AfterRowActivate -= new EventHandler(ultraGrid1_AfterRowActivate);
                this.ultraGrid1.ActiveRow = this.ultraGrid1.Rows[0];
                this.ultraGrid1.AfterRowActivate += new EventHandler(ultraGrid1_AfterRowActivate);
                this.ultraGrid1.Rows[0].Selected = true;
            }

            // All columns hidden, then the first three shown by position.
            HideAllColumns(this.ultraGrid1.DisplayLayout.Bands[0].Columns);

            // The code rows themselves cannot be edited or deleted here, only their links.
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            // Columns are chosen by index, so the column order of the SPS dataset decides what
            // appears.
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[0].Hidden = false;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[1].Hidden = false;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[2].Hidden = false;

            List<string> columns = new List<string>();

            // Document columns the picker shows: body key, type key and description.
            columns.Add(Velneto.RISr2.Datastore.DSDetails.DocumentDS.DOCUMENT.AUTO_TEXT_KEYColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.DocumentDS.DOCUMENT.DOCUMENT_TYPE_KEYColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.DocumentDS.DOCUMENT.DESCRIPTIONColumn.ColumnName);

            // Mappings let the picker display the body and type keys through the same editors the
            // document grid uses.
            List<DocumentManagerMultiSPSPicker.ColumnMapping> mappings = new List<DocumentManagerMultiSPSPicker.ColumnMapping>();
            mappings.Add(new DocumentManagerMultiSPSPicker.ColumnMapping(DOCUMENT_TYPE_KEY, this.ultraComboEditor2));
            mappings.Add(new DocumentManagerMultiSPSPicker.ColumnMapping(AUTO_TEXT_KEY, this.ultraDropDown2));


            // The picker now works on DOCUMENT rows, matching the casts in
            // templateManagerMultiSPSPicker1_DataChanged.
            this.templateManagerMultiSPSPicker1.Initialize(typeof(WebReferences.Document), "DOCUMENT", columns.ToArray(), mappings);

            // Series and RP tabs are hidden and their pickers disabled.
            this.ultraTabControl1.Tabs["Study Series"].Visible = false;
            this._StudySeriesPicker.Enabled = false;
            this.ultraTabControl1.Tabs["Requested Procedures"].Visible = false;
            this._RPCodePicker.Enabled = false;

            // Fills the picker for the row activated above.
            this.ultraGrid1_AfterRowActivate(this, null);



        }

        /// <summary>
        /// Builds series view the same way as procedure-step view, but over the trimmed series
        /// dataset: series are listed read-only and the main picker lists documents linked to the
        /// active series.
        /// </summary>
        private void InitForSeriesView()
        {
            //set up header text
            this.ugbMainItems.Text = GUIIntercept.ApplyTranslation("Study Series", true);
            // The first tab now holds documents.
            ultraTabControl1.Tabs[0].Text = GUIIntercept.ApplyTranslation("Documents", true);


            // Preview is hidden outside document view.
            btnPreviewDocument.Enabled = false;
            btnPreviewDocument.Visible = false;


            // Discards previous column settings.
            ultraGrid1.ResetDisplayLayout();
            InitDisplayLayout();

            // Only the newest active version of each series is listed, because of the trim done on
            // load.
            this.ultraGrid1.DataSource = _SeriesDS;
            if (this.ultraGrid1.Rows.Count > 0)
            {
                // Detached while activating the first row.
                this.ultraGrid1.AfterRowActivate -= new EventHandler(ultraGrid1_AfterRowActivate);
                this.ultraGrid1.ActiveRow = this.ultraGrid1.Rows[0];
                this.ultraGrid1.AfterRowActivate += new EventHandler(ultraGrid1_AfterRowActivate);
                this.ultraGrid1.Rows[0].Selected = true;
            }

            // Hides all columns, then shows the first three by position.
            HideAllColumns(this.ultraGrid1.DisplayLayout.Bands[0].Columns);

            // Series rows are read-only here.
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[0].Hidden = false;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[1].Hidden = false;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[2].Hidden = false;

            List<string> columns = new List<string>();

            // Same document columns as in procedure-step view.
            columns.Add(Velneto.RISr2.Datastore.DSDetails.DocumentDS.DOCUMENT.AUTO_TEXT_KEYColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.DocumentDS.DOCUMENT.DOCUMENT_TYPE_KEYColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.DocumentDS.DOCUMENT.DESCRIPTIONColumn.ColumnName);

            // Same editor mappings for type and body keys.
            List<DocumentManagerMultiSPSPicker.ColumnMapping> mappings = new List<DocumentManagerMultiSPSPicker.ColumnMapping>();
            mappings.Add(new DocumentManagerMultiSPSPicker.ColumnMapping(DOCUMENT_TYPE_KEY, this.ultraComboEditor2));
            mappings.Add(new DocumentManagerMultiSPSPicker.ColumnMapping(AUTO_TEXT_KEY, this.ultraDropDown2));

            // Switches the picker to DOCUMENT rows.
            this.templateManagerMultiSPSPicker1.Initialize(typeof(WebReferences.Document), "DOCUMENT", columns.ToArray(), mappings);

            // Series and RP tabs hidden.
            this.ultraTabControl1.Tabs["Study Series"].Visible = false;
            this._StudySeriesPicker.Enabled = false;
            this.ultraTabControl1.Tabs["Requested Procedures"].Visible = false;
            this._RPCodePicker.Enabled = false;

            // Fills the picker for the active series.
            this.ultraGrid1_AfterRowActivate(this, null);
        }

        /// <summary>
        /// Grid settings shared by all four views, reapplied after each ResetDisplayLayout.
        /// </summary>
        private void InitDisplayLayout()
        {
            this.ultraGrid1.DisplayLayout.CaptionVisible = DefaultableBoolean.False;

            // Allow groupby grid filtering for this control type
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;// For the filter-row UI to appear, the InitializeLayout event must have occurred.

            // One band only, so related tables in a bound dataset are not shown as child bands.
            this.ultraGrid1.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
            this.ultraGrid1.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // Extended selection allows several rows to be selected for delete.
            this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = SelectType.Extended;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = CellClickAction.Default;

            this.ultraGrid1.DisplayLayout.TabNavigation = TabNavigation.NextCell;

            this.ultraGrid1.DisplayLayout.Override.TipStyleScroll = TipStyle.Hide;
            this.ultraGrid1.DisplayLayout.ScrollStyle = ScrollStyle.Immediate;

            // New rows follow the grid's default add-row behavior.
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = AllowAddNew.Default;
            // Row column errors, such as the "Is Required" errors set here, show as cell icons.
            this.ultraGrid1.DisplayLayout.Override.SupportDataErrorInfo = SupportDataErrorInfo.MaintainStateAndShowCellIcon;
            // Clicking headers sorts by several columns; Save preserves these sorts across its
            // rebuild.
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
        }


        /// <summary>
        /// On right-click, selects the row under the pointer and decides which context menu items
        /// appear. In document view, Delete shows for the selected active row and New shows only
        /// when that row is not a new row; in the other views both items are hidden.
        /// </summary>
        private void ultraGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                UltraGrid aGrid = sender as UltraGrid;
                // Finds the UI element under the mouse and from it the grid row, which is null
                // over headers or empty space.
                UIElement elmt = aGrid.DisplayLayout.UIElement.ElementFromPoint(e.Location);
                UltraGridRow nRow = elmt.GetContext(typeof(UltraGridRow)) as UltraGridRow;

                // The bound source's type name tells document view apart from the dataset-bound
                // code views.
                switch (this.ultraGrid1.DataSource.GetType().Name)
                {
                    case "DOCUMENTDataTable":
                        if (nRow != null && nRow.IsDataRow)
                        {
                            // An unselected row replaces the current selection and becomes active,
                            // so the menu acts on the clicked row.
                            if (!nRow.Selected)
                            {
                                aGrid.Selected.Rows.Clear();
                                aGrid.Selected.Rows.Add(nRow);
                                aGrid.ActiveRow = nRow;
                            }

                            // After the steps above the row is normally both selected and active.
                            if (nRow.Selected && nRow.Activated)
                            {
                                // A row still being added can be deleted but no second new row is
                                // offered.
                                if (nRow.IsAddRow)
                                {
                                    miDelete.Visible = true; addToolStripMenuItem.Visible = false;
                                }
                                else
                                {
                                    miDelete.Visible = true; addToolStripMenuItem.Visible = true;
                                }
                            }
                            else
                            {
                                // Otherwise neither item is offered.
                                miDelete.Visible = false; addToolStripMenuItem.Visible = false;
                            }
                        }
                        else
                        { addToolStripMenuItem.Visible = false; miDelete.Visible = false; }
                        break;
                    default:
                        // In the code views the row is still selected on right-click, but nothing
                        // can be added or deleted.
                        if (nRow != null && nRow.IsDataRow)
                        {
                            if (!nRow.Selected)
                            {
                                aGrid.Selected.Rows.Clear();
                                aGrid.Selected.Rows.Add(nRow);
                                aGrid.ActiveRow = nRow;
                            }
                        }
                        // Both items hidden for the code views.
                        addToolStripMenuItem.Visible = false; miDelete.Visible = false;
                        break;
                }
            }
        }



        /// <summary>
        /// Builds a modal preview of the active document: loads its template and body by key, hosts
        /// a word-processing control through _DSOHelper in a new form, inserts the body into the
        /// template's Body field, and shows the form. Temporary files for the body are written
        /// before insertion and deleted before the form is shown.
        /// </summary>
        private void btnPreviewDocument_Click(object sender, EventArgs e)
        {
            // No row or no bound object means nothing to preview.
            if (this.ultraGrid1.ActiveRow == null)
                return;

            if (this.ultraGrid1.ActiveRow.ListObject == null)
                return;

            Form wPreview = new Form();

            // Read from the active DOCUMENT row; decimal.Parse below throws if its template or
            // body key is blank.
            DataRow dr = ((DataRowView)this.ultraGrid1.ActiveRow.ListObject).Row;

            WebReferences.ReportTemplate rtDS = new WebReferences.ReportTemplate();
            // Fetches the template row by key into a fresh dataset; indexing [0] assumes the key
            // was found.
            RISDataStore.getInstance().getLookupTable(rtDS, rtDS.REPORT_TEMPLATE, rtDS.REPORT_TEMPLATE.REPORT_TEMPLATE_KEYColumn, decimal.Parse(dr["REPORT_TEMPLATE_KEY"].ToString()));
            Velneto.RISr2.Datastore.WebReference.ReportTemplate.REPORT_TEMPLATERow rtRow = rtDS.REPORT_TEMPLATE[0];

            WebReferences.AutoText atDS = new WebReferences.AutoText();
            // Fetches the body row by key the same way.
            RISDataStore.getInstance().getLookupTable(atDS, atDS.AUTO_TEXT, atDS.AUTO_TEXT.AUTO_TEXT_KEYColumn, decimal.Parse(dr[AUTO_TEXT_KEY].ToString()));
            Velneto.RISr2.Datastore.WebReference.AutoText.AUTO_TEXTRow atRow = atDS.AUTO_TEXT[0];

            byte[] ReportTemplateContent = rtRow.CONTENTS;
            string ReportTemplateMap = rtRow.MAP;
            string AutoTextFileName = atRow.NAME;


            // Fixed 800 by 600 dialog centered on this control's form.
            wPreview.Size = new System.Drawing.Size(800, 600);
            wPreview.Text = GUIIntercept.ApplyTranslation("Document Preview", true);
            wPreview.FormBorderStyle = FormBorderStyle.FixedDialog;
            wPreview.StartPosition = FormStartPosition.CenterParent;
            // Closing the form removes the hosted control.
            wPreview.FormClosing += new FormClosingEventHandler(wPreview_FormClosing);


            DataRow aRow = ((DataRowView)this.ultraGrid1.ActiveRow.ListObject).Row;

            // The helper is reused across previews, so its owner, host form, file name and content
            // are set each time.
            _DSOHelper.ContentArea = this;
            _DSOHelper.ParentControl = wPreview;
            // The temporary template file name includes the document key, so previews of different
            // documents get different names.
            _DSOHelper.FileName = Velneto.RISr2.r2Common.Reporting.ReportingSettings.ReportingPath + "PREVIEW_TEMPLATE_" + dr[Velneto.RISr2.Datastore.DSDetails.DocumentDS.DOCUMENT.DOCUMENT_KEYColumn.ColumnName].ToString() + ".doc";
            _DSOHelper.Contents = rtRow.CONTENTS;

            // A blank map is stored as an empty string.
            if (!string.IsNullOrEmpty(rtRow["MAP"].ToString()))
            {
                _DSOHelper.Map = rtRow["MAP"].ToString();
            }
            else
                _DSOHelper.Map = "";

            // A control left from an earlier preview is removed before a new one is added.
            if (_DSOHelper.Wp != null)
            {
                _DSOHelper.RemoveDSO();
            }

            // Adds the control to the host form, then tells it to disregard changes while loading.
            _DSOHelper.AddDSO();
            _DSOHelper.IgnoreDocumentChanges();

            if (_DSOHelper.Wp.Document == null)   // document not was opened by WorkspaceItem.
            {
                //report templates have never been saved before, they will not have any contents
                // in this case, open a new one
                if (_DSOHelper.Contents.Length != 0)
                {
                    _DSOHelper.OpenTemplate(_DSOHelper.Contents);
                }
                else
                    _DSOHelper.Wp.OpenNew();
            }

            //init the dwp and dwc...
            _DSOHelper.Wp.DWCName = "STND_REPORT_ITEMS.dwc";
            _DSOHelper.Wp.FileName = _DSOHelper.FileName;
            _DSOHelper.ShowNodesForDWC(_DSOHelper.Wp.DWCName);

            //Show the dsimages map viewer in the same form
            AddDocumentMapViewerToForm(wPreview);

            //Attempt to hide the save prompt.
            _DSOHelper.Wp.Saved = true;

            //put body field into the body of the document
            string bodyFil = Velneto.RISr2.r2Common.Reporting.ReportingSettings.ReportingAutoTextPath + "PREVIEW_AUTOTEXT_" + dr[DocumentDS.DOCUMENT.AUTO_TEXT_KEYColumn.ColumnName].ToString() + ".doc";
            string bodyMapFil = Velneto.RISr2.r2Common.Reporting.ReportingSettings.ReportingAutoTextPath + "PREVIEW_AUTOTEXT_" + dr[DocumentDS.DOCUMENT.AUTO_TEXT_KEYColumn.ColumnName].ToString() + ".xml";
            // Fetches the body's document bytes and map; the first result is used.
            Velneto.RISr2.Datastore.WebReference.AutoTextDetails abDS = (Velneto.RISr2.Datastore.WebReference.AutoTextDetails)
                       RISDataStore.getInstance().getAutoTextByAutoTextKeys(new decimal[] { decimal.Parse(dr[AUTO_TEXT_KEY].ToString()) })[0];

            // Overwrites any earlier file of the same name.
            File.WriteAllBytes(bodyFil, abDS.Doc);
            File.WriteAllText(bodyMapFil, abDS.Map);

            // Looks up internal fields named Body in the template's document map; the body is
            // inserted only if at least one exists.
            List<Field> bodyFields = _DSOHelper.Wp.DocumentMap.GetFieldsByName("Body", typeof(InternalField));
            // Forces a layout pass so the control sizes to the host form.
            _DSOHelper.ParentControl_Layout(this, null);

            if (bodyFields.Count > 0)
            {
                // The first Body field is emptied and the cursor moved to it so the insertion
                // lands there.
                _DSOHelper.Wp.SetFieldValue(bodyFields[0], "");
                _DSOHelper.Wp.MoveToField(bodyFields[0]);

                //inserts imapge into word doc, but doesnt rename the bookmarks
                List<Field> newFields = _DSOHelper.Wp.DocumentMap.InsertDocumentMap(_DSOHelper.Wp.GetParentFieldID(), bodyFil);


                //hence this code


                if (System.IO.File.Exists(bodyFil))
                {
                    // The file is inserted only if it exists and the control still holds a
                    // document.
                    if (_DSOHelper.Wp != null && _DSOHelper.Wp.Document != null)
                    {
                        _DSOHelper.Wp.InsertFileOutsideEditor(bodyFil);
                        // Renames bookmarks from the old fields to the newly inserted ones.
                        _DSOHelper.Wp.RenameBookmarks(_DSOHelper.Wp.DocumentMap.OldFields, newFields);
                    }
                }
                // Protects the merged document so the preview cannot be edited.
                _DSOHelper.Wp.Protect();
            }

            //begin cleanup
            File.Delete(bodyFil);
            // Both temporary files are removed once the document holds the body.
            File.Delete(bodyMapFil);


            // Change tracking is disabled again before showing, then ShowDialog blocks until the
            // user closes the preview.
            _DSOHelper.IgnoreDocumentChanges();
            wPreview.ShowDialog(this);
            // The form is disposed after it closes; FormClosing has already removed the hosted
            // control.
            wPreview.Dispose();
            wPreview = null;
        }

        /// <summary>
        /// Removes the hosted control when the preview closes.
        /// </summary>
        private void wPreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            _DSOHelper.RemoveDSO();
        }


        /// <summary>
        /// Looks among the entry assembly's referenced assemblies for one whose full name contains
        /// "r2ReportingController", loads it, and creates the first type whose name contains
        /// "DocumentMapViewer". The viewer is docked left in the preview form and given the
        /// helper's Wp through reflection; if no assembly or type is found, nothing is added.
        /// </summary>
        private void AddDocumentMapViewerToForm(Form wPreview)
        {
            System.Reflection.AssemblyName dVApName = null;
            foreach (System.Reflection.AssemblyName aPn in System.Reflection.Assembly.GetEntryAssembly().GetReferencedAssemblies())
            {
                // The first matching reference is used.
                if (((System.Reflection.AssemblyName)aPn).FullName.Contains("r2ReportingController"))
                {
                    dVApName = aPn;
                    break;
                }
            }

            if (dVApName != null)
            {
                // Loads by the referenced assembly name, as the entry assembly would.
                System.Reflection.Assembly drVAp = System.Reflection.Assembly.Load(dVApName);
                Type[] exportedTypes = drVAp.GetTypes();
                foreach (Type type in exportedTypes)
                {
                    if (type.Name.Contains("DocumentMapViewer"))
                    {
                        // Activator needs a parameterless constructor, and the cast assumes the
                        // type is a UserControl.
                        UserControl aMapView = (UserControl)Activator.CreateInstance(type);
                        wPreview.Controls.Add(aMapView);
                        // Docked left beside the document control.
                        aMapView.Dock = DockStyle.Left;

                        // Sets the viewer's Wp property so it shows the same document; this throws
                        // if the type has no such property.
                        type.GetProperty("Wp").SetValue(aMapView, _DSOHelper.Wp, null);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handle errors.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraGrid1_Error(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
        {
            // Handles grid errors by turning a null-constraint failure into a column error instead
            // of the standard dialog. The column name is taken from between the first two single
            // quotes of the message. Example: "Column 'NAME' does not allow nulls." has quotes at
            // 7 and 12, giving Substring(8, 4) = "NAME".
            UltraGridRow gRow = this.ultraGrid1.ActiveRow;
            DataRowView rowView = (DataRowView)gRow.ListObject;
            DataRow dr = rowView.Row;

            // Test for required data errors.
            if (e.ErrorText.Contains("does not allow nulls"))
            {
                // Cancel the event so we don't see the standard error dialog box.
                e.Cancel = true;

                // Other error kinds fall through to the grid's default handling.
                string s = e.ErrorText;
                int start = s.IndexOf("'");
                // Searches for the closing quote after the opening one.
                int end = s.IndexOf("'", start + 1);
                // Length is end minus start minus one so neither quote is included.
                s = s.Substring(start + 1, end - start - 1);

                // Set the error message.
                dr.SetColumnError(s, "Is Required.");

                // Records that a required-value error occurred.
                mbError = true;

                // Locks view switching and preview until the row is fixed.
                DisableItems();

            }
        }

        /// <summary>
        /// DisableItems
        /// </summary>
        private void DisableItems()
        {
            // Locks the view radio buttons and preview while the active row is new or invalid.
            radByDoc.Enabled = false;
            radByProc.Enabled = false;
            radBySeries.Enabled = false;

            btnPreviewDocument.Enabled = false;
        }
        /// <summary>
        /// Reverses DisableItems once a committed data row is active again.
        /// </summary>
        private void EnableItems()
        {
            radByDoc.Enabled = true;
            radByProc.Enabled = true;
            radBySeries.Enabled = true;

            btnPreviewDocument.Enabled = true;
        }

        /// <summary>
        /// When leaving the document type or body cell of a row with a blank value, marks the
        /// column required and locks view switching. Other columns are not checked here.
        /// </summary>
        private void ultraGrid1_BeforeCellDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.ultraGrid1.ActiveRow == null)
            {
                return;
            }

            // ListObject can be null, for instance for rows not bound to data.
            DataRowView rowView = (DataRowView)this.ultraGrid1.ActiveRow.ListObject;

            if (rowView != null)
            {
                DataRow dr = rowView.Row;
                // No active cell means no cell is being left.
                if (this.ultraGrid1.ActiveCell == null)
                    return;

                // The active cell's column string is compared with the document column names.
                string curCol = this.ultraGrid1.ActiveCell.Column.ToString();

                if (curCol == _DocumentDS.DOCUMENT.DOCUMENT_TYPE_KEYColumn.ColumnName)
                {
                    // DBNull and empty text are both treated as missing.
                    if (string.IsNullOrEmpty(dr[curCol].ToString()))
                    {
                        // The error shows as a cell icon because the grid maintains data error
                        // info.
                        dr.SetColumnError(_DocumentDS.DOCUMENT.DOCUMENT_TYPE_KEYColumn.ColumnName, "Is Required");
                        DisableItems();
                    }
                }
                else if (curCol == _DocumentDS.DOCUMENT.AUTO_TEXT_KEYColumn.ColumnName)
                {
                    // Same required check for the body column.
                    if (string.IsNullOrEmpty(dr[curCol].ToString()))
                    {
                        dr.SetColumnError(_DocumentDS.DOCUMENT.AUTO_TEXT_KEYColumn.ColumnName, "Is Required");
                        DisableItems();
                    }
                }

                // Clears the error flag after any cell is left.
                if (mbError)
                    mbError = false;

            }
        }

        private void ultraGrid1_AfterRowCancelUpdate(object sender, RowEventArgs e)
        {
        }

        /// <summary>
        /// Adds a new grid row and clears and disables the pickers, since a row without a stored
        /// key cannot be linked yet. _AddNewRow is raised around AddNew so the AfterRowActivate it
        /// triggers skips loading pickers.
        /// </summary>
        private void addToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _AddNewRow = true;

            // AddNew also makes the new row active.
            this.ultraGrid1.Rows.Band.AddNew();
            this.ultraGrid1.Selected.Rows.Clear();
            // The new row becomes the only selection.
            this.ultraGrid1.Selected.Rows.Add(this.ultraGrid1.ActiveRow);

            _AddNewRow = false;

            // Empty arrays clear each picker's selection.
            this._StudySeriesPicker.InitValues(typeof(WebReferences.StudySeries), "STUDY_SERIES", new DataRow[0], "", 0);
            this.templateManagerMultiSPSPicker1.InitValues(typeof(WebReferences.SPSCodes), "SPS_CODE", new DataRow[0], "", 0);
            this._RPCodePicker.InitValues(typeof(WebReferences.RPCodes), "RP_CODE", new DataRow[0], "", 0);

            // Pickers stay disabled until a later activation of a committed row enables them.
            this.templateManagerMultiSPSPicker1.Enabled = false;
            this._StudySeriesPicker.Enabled = false;
            this._RPCodePicker.Enabled = false;
        }

        /// <summary>
        /// Before the body dropdown opens, clears its filter on AUTO_TEXT_TYPE_KEY and refilters it
        /// to the body type of the active row's document type. Example: if the chosen document type
        /// has AUTO_TEXT_TYPE_KEY 3, only bodies of type 3 are listed. If no document type is
        /// chosen, the user is told to pick one and the dropdown is cancelled.
        /// </summary>
        private void ultraDropDown2_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removes the previous row's condition so conditions do not pile up between openings.
            ControlHelper.ClearControlsWithDispose(this.ultraDropDown2.DisplayLayout.Bands[0].ColumnFilters[this.ultraDropDown2.DisplayLayout.Bands[0].Columns[_AutotextDS.AUTO_TEXT.AUTO_TEXT_TYPE_KEYColumn.ColumnName]].FilterConditions);

            // Reads the active grid row, which the dropdown belongs to.
            DataRow aRow = ((DataRowView)ultraGrid1.ActiveRow.ListObject).Row;

            if (!aRow.IsNull(DOCUMENT_TYPE_KEY))
            {
                WebReferences.DocumentType typeDS = new WebReferences.DocumentType();

                // A fresh type dataset is loaded and then the chosen type is fetched by key; [0]
                // assumes the key exists.
                RISDataStore.getInstance().loadLookupTable(typeDS);
                RISDataStore.getInstance().getLookupTable(typeDS, typeDS.DOCUMENT_TYPE, typeDS.DOCUMENT_TYPE.DOCUMENT_TYPE_KEYColumn, (decimal)aRow[DOCUMENT_TYPE_KEY]);

                // The auto text type key from the document type becomes the filter value.
                string temp = typeDS.DOCUMENT_TYPE[0].AUTO_TEXT_TYPE_KEY.ToString();
                this.ultraDropDown2.DisplayLayout.Bands[0].ColumnFilters[this.ultraDropDown2.DisplayLayout.Bands[0].Columns[_AutotextDS.AUTO_TEXT.AUTO_TEXT_TYPE_KEYColumn.ColumnName]].FilterConditions.Add(FilterComparisionOperator.Equals, temp);
            }
            else
            {
                MessageBoxCS.Show("Please select document type first");
                // Cancelling keeps the dropdown closed.
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Same as the body dropdown, but filters templates by the document type's
        /// REPORT_TEMPLATE_TYPE_KEY.
        /// </summary>
        private void ultraDropDown5_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Clears the earlier template type condition.
            ControlHelper.ClearControlsWithDispose(this.ultraDropDown5.DisplayLayout.Bands[0].ColumnFilters[this.ultraDropDown5.DisplayLayout.Bands[0].Columns[_ReportTemplateDS.REPORT_TEMPLATE.REPORT_TEMPLATE_TYPE_KEYColumn.ColumnName]].FilterConditions);

            DataRow aRow = ((DataRowView)ultraGrid1.ActiveRow.ListObject).Row;

            if (!aRow.IsNull(DOCUMENT_TYPE_KEY))
            {
                WebReferences.DocumentType typeDS = new WebReferences.DocumentType();

                // Loads document types and fetches the active row's type by key.
                RISDataStore.getInstance().loadLookupTable(typeDS);
                RISDataStore.getInstance().getLookupTable(typeDS, typeDS.DOCUMENT_TYPE, typeDS.DOCUMENT_TYPE.DOCUMENT_TYPE_KEYColumn, (decimal)aRow[DOCUMENT_TYPE_KEY]);

                // Template type key of the chosen document type.
                string temp = typeDS.DOCUMENT_TYPE[0].REPORT_TEMPLATE_TYPE_KEY.ToString();
                this.ultraDropDown5.DisplayLayout.Bands[0].ColumnFilters[this.ultraDropDown5.DisplayLayout.Bands[0].Columns[_ReportTemplateDS.REPORT_TEMPLATE.REPORT_TEMPLATE_TYPE_KEYColumn.ColumnName]].FilterConditions.Add(FilterComparisionOperator.Equals, temp);
            }
            else
            {
                MessageBoxCS.Show("Please select document type first");
                // Keeps the template dropdown closed until a type is chosen.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Syncs RP code links from the RP picker in document view, the only view in which that tab
        /// is visible. Picked codes without a link get one, and links to deselected codes are
        /// deleted.
        /// </summary>
        private void _RPCodePicker_DataChanged(object sender, EventArgs e)
        {
            if (this._RPCodePicker.HasChanges)
            {
                // The active row is a DOCUMENT row.
                DataRow dr = ((DataRowView)this.ultraGrid1.ActiveRow.ListObject).Row;

                if (radByDoc.Checked)
                {
                    // Snapshot of the document's RP code links before additions.
                    WebReferences.Document.DOCUMENT_X_RP_CODERow[] relRows = _DocumentDS.DOCUMENT.FindByDOCUMENT_KEY((decimal)dr[DOCUMENT_KEY]).GetDOCUMENT_X_RP_CODERows();

                    //the main loop is the selected item on the picker, so we need to add whats there
                    foreach (WebReferences.RPCodes.RP_CODERow row in ((WebReferences.RPCodes)_RPCodePicker.SelectedItemsDS).RP_CODE.Rows)
                    {
                        // Searches existing links for each picked code.
                        bool found = false;
                        foreach (WebReferences.Document.DOCUMENT_X_RP_CODERow relRow in relRows)
                        {
                            // RP code keys compared as text.
                            if (row.RP_CODE_KEY.ToString() == relRow.RP_CODE_KEY.ToString())
                            {
                                found = true;
                                break;
                            }
                        }

                        // Already linked codes are skipped.
                        if (found)
                            continue;   //already exists, ignore...
                        else
                        {
                            //add this scr
                            WebReferences.Document.DOCUMENT_X_RP_CODERow newRow = _DocumentDS.DOCUMENT_X_RP_CODE.NewDOCUMENT_X_RP_CODERow();
                            // Pairs the picked code with the active document.
                            newRow.RP_CODE_KEY = row.RP_CODE_KEY;
                            newRow.DOCUMENT_KEY = (decimal)dr[DOCUMENT_KEY];
                            // Marked Added for the next Save.
                            _DocumentDS.DOCUMENT_X_RP_CODE.AddDOCUMENT_X_RP_CODERow(newRow);
                        }
                    }

                    //handle deletions
                    for (int i = relRows.Length - 1; i >= 0; i--)
                    {
                        // Deletion pass over the snapshot, walked backwards.
                        bool found = false;
                        foreach (WebReferences.RPCodes.RP_CODERow styp in ((WebReferences.RPCodes)_RPCodePicker.SelectedItemsDS).RP_CODE.Rows)
                        {
                            // Keys compared as text.
                            if (relRows[i].RP_CODE_KEY.ToString() == styp.RP_CODE_KEY.ToString())
                            {
                                found = true;
                                break;
                            }
                        }

                        // Deselected codes lose their link.
                        if (!found)
                        {//exists in base table but not selected, so remove from correlation
                            // Marked deleted for the next Save.
                            _DocumentDS.DOCUMENT_X_RP_CODE.FindByDOCUMENT_X_RP_CODE_KEY(relRows[i].DOCUMENT_X_RP_CODE_KEY).Delete();
                        }
                    }
                }

                // Notifies the base class once per unsaved batch.
                if (!this.HasChanges)
                    this.FireDataChange();
            }
        }

        /// <summary>
        /// Detaches the document required-value check and builds RP code view when this button
        /// becomes checked.
        /// </summary>
        private void radByRPCode_CheckedChanged(object sender, EventArgs e)
        {
            EventHelper.UnRegisterEvent(_DocumentDS.DOCUMENT, "ColumnChanging", new System.Data.DataColumnChangeEventHandler(DOCUMENT_ColumnChanging));

            if (radByRPCode.Checked)
            {
                InitForRPCodeView();
            }
        }

        /// <summary>
        /// Builds requested-procedure view like the other code views: RP codes listed read-only by
        /// their first three columns, and the main picker lists documents linked to the active
        /// code.
        /// </summary>
        private void InitForRPCodeView()
        {
            //set up header text
            this.ugbMainItems.Text = GUIIntercept.ApplyTranslation("Requested Procedures", true);
            // The first tab holds documents.
            ultraTabControl1.Tabs[0].Text = GUIIntercept.ApplyTranslation("Documents", true);

            // Preview hidden outside document view.
            btnPreviewDocument.Enabled = false;
            btnPreviewDocument.Visible = false;

            // Clears the previous view's columns.
            this.ultraGrid1.ResetDisplayLayout();
            InitDisplayLayout();

            // Bound to the whole RP code dataset.
            this.ultraGrid1.DataSource = _RPCodesDS;
            if (this.ultraGrid1.Rows.Count > 0)
            {
                // Detached while activating the first row.
                this.ultraGrid1.AfterRowActivate -= new EventHandler(ultraGrid1_AfterRowActivate);
                this.ultraGrid1.ActiveRow = this.ultraGrid1.Rows[0];
                this.ultraGrid1.AfterRowActivate += new EventHandler(ultraGrid1_AfterRowActivate);
                this.ultraGrid1.Rows[0].Selected = true;
            }

            // Hides all columns, then shows the first three by position.
            HideAllColumns(this.ultraGrid1.DisplayLayout.Bands[0].Columns);

            // Code rows are read-only here.
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[0].Hidden = false;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[1].Hidden = false;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[2].Hidden = false;

            List<string> columns = new List<string>();

            // Same document columns as the other code views.
            columns.Add(Velneto.RISr2.Datastore.DSDetails.DocumentDS.DOCUMENT.AUTO_TEXT_KEYColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.DocumentDS.DOCUMENT.DOCUMENT_TYPE_KEYColumn.ColumnName);
            columns.Add(Velneto.RISr2.Datastore.DSDetails.DocumentDS.DOCUMENT.DESCRIPTIONColumn.ColumnName);

            // Same editor mappings for type and body keys.
            List<DocumentManagerMultiSPSPicker.ColumnMapping> mappings = new List<DocumentManagerMultiSPSPicker.ColumnMapping>();
            mappings.Add(new DocumentManagerMultiSPSPicker.ColumnMapping(DOCUMENT_TYPE_KEY, this.ultraComboEditor2));
            mappings.Add(new DocumentManagerMultiSPSPicker.ColumnMapping(AUTO_TEXT_KEY, this.ultraDropDown2));

            // Switches the picker to DOCUMENT rows.
            this.templateManagerMultiSPSPicker1.Initialize(typeof(WebReferences.Document), "DOCUMENT", columns.ToArray(), mappings);

            // Series and RP tabs hidden.
            this.ultraTabControl1.Tabs["Study Series"].Visible = false;
            this._StudySeriesPicker.Enabled = false;
            this.ultraTabControl1.Tabs["Requested Procedures"].Visible = false;
            this._RPCodePicker.Enabled = false;

            // Fills the picker for the active code.
            this.ultraGrid1_AfterRowActivate(this, null);

        }

        /// <summary>
        /// Passes the visible texts through the translation helper on each layout pass; tabs are
        /// found by their keys, which stay fixed while their texts change.
        /// </summary>
        private void DocumentManager_Layout(object sender, LayoutEventArgs e)
        {
            addToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(addToolStripMenuItem.Text, true);
            btnPreviewDocument.Text = GUIIntercept.ApplyTranslation(btnPreviewDocument.Text, true);
            groupBox2.Text = GUIIntercept.ApplyTranslation(groupBox2.Text, true);
            miDelete.Text = GUIIntercept.ApplyTranslation(miDelete.Text, true);
            radByDoc.Text = GUIIntercept.ApplyTranslation(radByDoc.Text, true);
            radByProc.Text = GUIIntercept.ApplyTranslation(radByProc.Text, true);
            radByRPCode.Text = GUIIntercept.ApplyTranslation(radByRPCode.Text, true);
            radBySeries.Text = GUIIntercept.ApplyTranslation(radBySeries.Text, true);
            ugbMainItems.Text = GUIIntercept.ApplyTranslation(ugbMainItems.Text, true);
            // These three calls use the overload without the second argument.
            ultraTabControl1.Tabs["Procedure Step Codes"].Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(ultraTabControl1.Tabs["Procedure Step Codes"].Text);
            ultraTabControl1.Tabs["Study Series"].Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(ultraTabControl1.Tabs["Study Series"].Text);
            ultraTabControl1.Tabs["Requested Procedures"].Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(ultraTabControl1.Tabs["Requested Procedures"].Text);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The helper is disposed and released whether or not managed disposal was requested.
            if (_DSOHelper != null)
            {
                _DSOHelper.Dispose();
                _DSOHelper = null;
            }
            // Designer components are disposed only on managed disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }


            // The base class finishes disposal last.
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentManager));
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance133 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance134 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance106 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance107 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ucOrg = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.templateManagerMultiSPSPicker1 = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._StudySeriesPicker = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this._RPCodePicker = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReportManagers.DocumentManagerMultiSPSPicker();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ultraComboEditor2 = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraDropDown5 = new Infragistics.Win.UltraWinGrid.UltraDropDown();
            this.ucLanguage = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraDropDown2 = new Infragistics.Win.UltraWinGrid.UltraDropDown();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ugbMainItems = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radByRPCode = new System.Windows.Forms.RadioButton();
            this.btnPreviewDocument = new System.Windows.Forms.Button();
            this.radBySeries = new System.Windows.Forms.RadioButton();
            this.radByProc = new System.Windows.Forms.RadioButton();
            this.radByDoc = new System.Windows.Forms.RadioButton();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOrg)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            this.ultraTabPageControl4.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDropDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucLanguage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDropDown2)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbMainItems)).BeginInit();
            this.ugbMainItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ucOrg);
            this.ultraTabPageControl1.Controls.Add(this.templateManagerMultiSPSPicker1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(826, 315);
            // 
            // ucOrg
            // 
            this.ucOrg.Location = new System.Drawing.Point(173, 81);
            this.ucOrg.Name = "ucOrg";
            this.ucOrg.Size = new System.Drawing.Size(144, 21);
            this.ucOrg.TabIndex = 7;
            this.ucOrg.Text = "ucOrg";
            this.ucOrg.Visible = false;
            // 
            // templateManagerMultiSPSPicker1
            // 
            this.templateManagerMultiSPSPicker1.AllowRowUpdatesInTargetGrid = false;
            this.templateManagerMultiSPSPicker1.CallingClass = null;
            this.templateManagerMultiSPSPicker1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateManagerMultiSPSPicker1.DriverSourceDataSets = ((System.Collections.Generic.List<System.Data.DataSet>)(resources.GetObject("templateManagerMultiSPSPicker1.DriverSourceDataSets")));
            this.templateManagerMultiSPSPicker1.Location = new System.Drawing.Point(0, 0);
            this.templateManagerMultiSPSPicker1.Name = "templateManagerMultiSPSPicker1";
            this.templateManagerMultiSPSPicker1.RPPlan = null;
            this.templateManagerMultiSPSPicker1.Size = new System.Drawing.Size(826, 315);
            this.templateManagerMultiSPSPicker1.TabIndex = 6;
            this.templateManagerMultiSPSPicker1.UltraGridTargetIsInEditMode = false;
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this._StudySeriesPicker);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(826, 315);
            // 
            // _StudySeriesPicker
            // 
            this._StudySeriesPicker.AllowRowUpdatesInTargetGrid = false;
            this._StudySeriesPicker.CallingClass = null;
            this._StudySeriesPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this._StudySeriesPicker.DriverSourceDataSets = ((System.Collections.Generic.List<System.Data.DataSet>)(resources.GetObject("_StudySeriesPicker.DriverSourceDataSets")));
            this._StudySeriesPicker.Location = new System.Drawing.Point(0, 0);
            this._StudySeriesPicker.Name = "_StudySeriesPicker";
            this._StudySeriesPicker.RPPlan = null;
            this._StudySeriesPicker.Size = new System.Drawing.Size(826, 315);
            this._StudySeriesPicker.TabIndex = 7;
            this._StudySeriesPicker.UltraGridTargetIsInEditMode = false;
            this._StudySeriesPicker.DataChanged += new System.EventHandler(this.wSeriesPicker_DataChanged);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this._RPCodePicker);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(826, 315);
            // 
            // _RPCodePicker
            // 
            this._RPCodePicker.AllowRowUpdatesInTargetGrid = false;
            this._RPCodePicker.CallingClass = null;
            this._RPCodePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this._RPCodePicker.DriverSourceDataSets = ((System.Collections.Generic.List<System.Data.DataSet>)(resources.GetObject("_RPCodePicker.DriverSourceDataSets")));
            this._RPCodePicker.Location = new System.Drawing.Point(0, 0);
            this._RPCodePicker.Name = "_RPCodePicker";
            this._RPCodePicker.RPPlan = null;
            this._RPCodePicker.Size = new System.Drawing.Size(826, 315);
            this._RPCodePicker.TabIndex = 0;
            this._RPCodePicker.UltraGridTargetIsInEditMode = false;
            this._RPCodePicker.DataChanged += new System.EventHandler(this._RPCodePicker_DataChanged);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(561, 315);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.miDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(117, 48);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.addToolStripMenuItem.Text = "New";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // miDelete
            // 
            this.miDelete.Name = "miDelete";
            this.miDelete.Size = new System.Drawing.Size(116, 22);
            this.miDelete.Text = "Delete";
            this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ultraComboEditor2);
            this.groupBox2.Controls.Add(this.ultraDropDown5);
            this.groupBox2.Controls.Add(this.ucLanguage);
            this.groupBox2.Controls.Add(this.ultraDropDown2);
            this.groupBox2.Location = new System.Drawing.Point(0, 115);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(528, 61);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Procedure Step Codes";
            this.groupBox2.Visible = false;
            // 
            // ultraComboEditor2
            // 
            this.ultraComboEditor2.Location = new System.Drawing.Point(114, 26);
            this.ultraComboEditor2.Name = "ultraComboEditor2";
            this.ultraComboEditor2.Size = new System.Drawing.Size(144, 21);
            this.ultraComboEditor2.TabIndex = 4;
            this.ultraComboEditor2.Text = "ultraComboEditor2";
            // 
            // ultraDropDown5
            // 
            appearance106.BackColor = System.Drawing.SystemColors.Window;
            appearance106.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraDropDown5.DisplayLayout.Appearance = appearance106;
            this.ultraDropDown5.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraDropDown5.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance107.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance107.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance107.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance107.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraDropDown5.DisplayLayout.GroupByBox.Appearance = appearance107;
            appearance67.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraDropDown5.DisplayLayout.GroupByBox.BandLabelAppearance = appearance67;
            this.ultraDropDown5.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance60.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance60.BackColor2 = System.Drawing.SystemColors.Control;
            appearance60.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance60.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraDropDown5.DisplayLayout.GroupByBox.PromptAppearance = appearance60;
            this.ultraDropDown5.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraDropDown5.DisplayLayout.MaxRowScrollRegions = 1;
            appearance64.BackColor = System.Drawing.SystemColors.Window;
            appearance64.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraDropDown5.DisplayLayout.Override.ActiveCellAppearance = appearance64;
            appearance87.BackColor = System.Drawing.SystemColors.Highlight;
            appearance87.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraDropDown5.DisplayLayout.Override.ActiveRowAppearance = appearance87;
            this.ultraDropDown5.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ultraDropDown5.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraDropDown5.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance66.BackColor = System.Drawing.SystemColors.Window;
            this.ultraDropDown5.DisplayLayout.Override.CardAreaAppearance = appearance66;
            appearance86.BorderColor = System.Drawing.Color.Silver;
            appearance86.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraDropDown5.DisplayLayout.Override.CellAppearance = appearance86;
            this.ultraDropDown5.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraDropDown5.DisplayLayout.Override.CellPadding = 0;
            this.ultraDropDown5.DisplayLayout.Override.FilterEvaluationTrigger = Infragistics.Win.UltraWinGrid.FilterEvaluationTrigger.KeyPress;
            appearance85.BackColor = System.Drawing.SystemColors.Control;
            appearance85.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance85.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance85.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance85.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraDropDown5.DisplayLayout.Override.GroupByRowAppearance = appearance85;
            appearance65.TextHAlignAsString = "Left";
            this.ultraDropDown5.DisplayLayout.Override.HeaderAppearance = appearance65;
            this.ultraDropDown5.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraDropDown5.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance61.BackColor = System.Drawing.SystemColors.Window;
            appearance61.BorderColor = System.Drawing.Color.Silver;
            this.ultraDropDown5.DisplayLayout.Override.RowAppearance = appearance61;
            this.ultraDropDown5.DisplayLayout.Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
            this.ultraDropDown5.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance69.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraDropDown5.DisplayLayout.Override.TemplateAddRowAppearance = appearance69;
            this.ultraDropDown5.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraDropDown5.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraDropDown5.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraDropDown5.Location = new System.Drawing.Point(0, 19);
            this.ultraDropDown5.Name = "ultraDropDown5";
            this.ultraDropDown5.Size = new System.Drawing.Size(108, 34);
            this.ultraDropDown5.TabIndex = 3;
            this.ultraDropDown5.Text = "ultraDropDown1";
            this.ultraDropDown5.Visible = false;
            this.ultraDropDown5.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.ultraDropDown5_BeforeDropDown);
            // 
            // ucLanguage
            // 
            this.ucLanguage.Location = new System.Drawing.Point(192, 20);
            this.ucLanguage.Name = "ucLanguage";
            this.ucLanguage.Size = new System.Drawing.Size(144, 21);
            this.ucLanguage.TabIndex = 6;
            this.ucLanguage.Text = "ultraComboEditor1";
            // 
            // ultraDropDown2
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraDropDown2.DisplayLayout.Appearance = appearance1;
            this.ultraDropDown2.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraDropDown2.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance5.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance5.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraDropDown2.DisplayLayout.GroupByBox.Appearance = appearance5;
            appearance12.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraDropDown2.DisplayLayout.GroupByBox.BandLabelAppearance = appearance12;
            this.ultraDropDown2.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance15.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance15.BackColor2 = System.Drawing.SystemColors.Control;
            appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance15.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraDropDown2.DisplayLayout.GroupByBox.PromptAppearance = appearance15;
            this.ultraDropDown2.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraDropDown2.DisplayLayout.MaxRowScrollRegions = 1;
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraDropDown2.DisplayLayout.Override.ActiveCellAppearance = appearance2;
            appearance11.BackColor = System.Drawing.SystemColors.Highlight;
            appearance11.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraDropDown2.DisplayLayout.Override.ActiveRowAppearance = appearance11;
            this.ultraDropDown2.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ultraDropDown2.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraDropDown2.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance4.BackColor = System.Drawing.SystemColors.Window;
            this.ultraDropDown2.DisplayLayout.Override.CardAreaAppearance = appearance4;
            appearance8.BorderColor = System.Drawing.Color.Silver;
            appearance8.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraDropDown2.DisplayLayout.Override.CellAppearance = appearance8;
            this.ultraDropDown2.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraDropDown2.DisplayLayout.Override.CellPadding = 0;
            this.ultraDropDown2.DisplayLayout.Override.FilterEvaluationTrigger = Infragistics.Win.UltraWinGrid.FilterEvaluationTrigger.KeyPress;
            appearance25.BackColor = System.Drawing.SystemColors.Control;
            appearance25.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance25.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance25.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraDropDown2.DisplayLayout.Override.GroupByRowAppearance = appearance25;
            appearance7.TextHAlignAsString = "Left";
            this.ultraDropDown2.DisplayLayout.Override.HeaderAppearance = appearance7;
            this.ultraDropDown2.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraDropDown2.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance3.BackColor = System.Drawing.SystemColors.Window;
            appearance3.BorderColor = System.Drawing.Color.Silver;
            this.ultraDropDown2.DisplayLayout.Override.RowAppearance = appearance3;
            this.ultraDropDown2.DisplayLayout.Override.RowFilterMode = Infragistics.Win.UltraWinGrid.RowFilterMode.AllRowsInBand;
            this.ultraDropDown2.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance9.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraDropDown2.DisplayLayout.Override.TemplateAddRowAppearance = appearance9;
            this.ultraDropDown2.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraDropDown2.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraDropDown2.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraDropDown2.Location = new System.Drawing.Point(0, 19);
            this.ultraDropDown2.Name = "ultraDropDown2";
            this.ultraDropDown2.Size = new System.Drawing.Size(108, 34);
            this.ultraDropDown2.TabIndex = 3;
            this.ultraDropDown2.Text = "ultraDropDown1";
            this.ultraDropDown2.Visible = false;
            this.ultraDropDown2.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.ultraDropDown2_BeforeDropDown);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ugbMainItems);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ultraTabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer1.Size = new System.Drawing.Size(830, 571);
            this.splitContainer1.SplitterDistance = 226;
            this.splitContainer1.TabIndex = 3;
            this.splitContainer1.TabStop = false;
            // 
            // ugbMainItems
            // 
            this.ugbMainItems.Controls.Add(this.ultraGrid1);
            this.ugbMainItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbMainItems.Location = new System.Drawing.Point(0, 24);
            this.ugbMainItems.Name = "ugbMainItems";
            this.ugbMainItems.Size = new System.Drawing.Size(830, 202);
            this.ugbMainItems.TabIndex = 5;
            this.ugbMainItems.Text = "Documents";
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.ContextMenuStrip = this.contextMenuStrip1;
            appearance14.BackColor = System.Drawing.SystemColors.Window;
            appearance14.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGrid1.DisplayLayout.Appearance = appearance14;
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ultraGrid1.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGrid1.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance62.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance62.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance62.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance62.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.GroupByBox.Appearance = appearance62;
            appearance133.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.BandLabelAppearance = appearance133;
            this.ultraGrid1.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance94.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance94.BackColor2 = System.Drawing.SystemColors.Control;
            appearance94.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance94.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGrid1.DisplayLayout.GroupByBox.PromptAppearance = appearance94;
            this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            appearance98.BackColor = System.Drawing.SystemColors.Window;
            appearance98.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGrid1.DisplayLayout.Override.ActiveCellAppearance = appearance98;
            appearance97.BackColor = System.Drawing.SystemColors.Highlight;
            appearance97.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGrid1.DisplayLayout.Override.ActiveRowAppearance = appearance97;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGrid1.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance92.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance92;
            appearance99.BorderColor = System.Drawing.Color.Silver;
            appearance99.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGrid1.DisplayLayout.Override.CellAppearance = appearance99;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            this.ultraGrid1.DisplayLayout.Override.CellPadding = 0;
            this.ultraGrid1.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
            appearance93.BackColor = System.Drawing.SystemColors.Control;
            appearance93.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance93.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance93.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance93.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGrid1.DisplayLayout.Override.GroupByRowAppearance = appearance93;
            appearance100.TextHAlignAsString = "Left";
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance100;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGrid1.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance95.BackColor = System.Drawing.SystemColors.Window;
            appearance95.BorderColor = System.Drawing.Color.Silver;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance95;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ultraGrid1.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.MaintainStateAndShowCellIcon;
            appearance134.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance134;
            this.ultraGrid1.DisplayLayout.Override.TipStyleScroll = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextCell;
            this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid1.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(3, 16);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(824, 183);
            this.ultraGrid1.TabIndex = 2;
            this.ultraGrid1.Text = "ultraGrid1";
            this.ultraGrid1.AfterRowsDeleted += new System.EventHandler(this.ultraGrid1_AfterRowsDeleted);
            this.ultraGrid1.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.ultraGrid1_Error);
            this.ultraGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ultraGrid1_MouseDown);
            this.ultraGrid1.AfterRowCancelUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ultraGrid1_AfterRowCancelUpdate);
            this.ultraGrid1.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.ultraGrid1_BeforeCellDeactivate);
            this.ultraGrid1.AfterRowActivate += new System.EventHandler(this.ultraGrid1_AfterRowActivate);
            this.ultraGrid1.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_CellChange);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radByRPCode);
            this.panel1.Controls.Add(this.btnPreviewDocument);
            this.panel1.Controls.Add(this.radBySeries);
            this.panel1.Controls.Add(this.radByProc);
            this.panel1.Controls.Add(this.radByDoc);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(830, 24);
            this.panel1.TabIndex = 4;
            // 
            // radByRPCode
            // 
            this.radByRPCode.AutoSize = true;
            this.radByRPCode.Location = new System.Drawing.Point(452, 3);
            this.radByRPCode.Name = "radByRPCode";
            this.radByRPCode.Size = new System.Drawing.Size(148, 17);
            this.radByRPCode.TabIndex = 5;
            this.radByRPCode.TabStop = true;
            this.radByRPCode.Text = "by Requested Procedures";
            this.radByRPCode.UseVisualStyleBackColor = true;
            this.radByRPCode.CheckedChanged += new System.EventHandler(this.radByRPCode_CheckedChanged);
            // 
            // btnPreviewDocument
            // 
            this.btnPreviewDocument.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnPreviewDocument.Location = new System.Drawing.Point(749, 1);
            this.btnPreviewDocument.Name = "btnPreviewDocument";
            this.btnPreviewDocument.Size = new System.Drawing.Size(75, 23);
            this.btnPreviewDocument.TabIndex = 4;
            this.btnPreviewDocument.Text = "Preview";
            this.btnPreviewDocument.UseVisualStyleBackColor = true;
            this.btnPreviewDocument.Click += new System.EventHandler(this.btnPreviewDocument_Click);
            // 
            // radBySeries
            // 
            this.radBySeries.AutoSize = true;
            this.radBySeries.Location = new System.Drawing.Point(304, 3);
            this.radBySeries.Name = "radBySeries";
            this.radBySeries.Size = new System.Drawing.Size(98, 17);
            this.radBySeries.TabIndex = 2;
            this.radBySeries.Text = "by Study Series";
            this.radBySeries.UseVisualStyleBackColor = true;
            this.radBySeries.CheckedChanged += new System.EventHandler(this.radBySeries_CheckedChanged);
            // 
            // radByProc
            // 
            this.radByProc.AutoSize = true;
            this.radByProc.Location = new System.Drawing.Point(141, 3);
            this.radByProc.Name = "radByProc";
            this.radByProc.Size = new System.Drawing.Size(113, 17);
            this.radByProc.TabIndex = 2;
            this.radByProc.Text = "by Procedure Step";
            this.radByProc.UseVisualStyleBackColor = true;
            this.radByProc.CheckedChanged += new System.EventHandler(this.radByProc_CheckedChanged);
            // 
            // radByDoc
            // 
            this.radByDoc.AutoSize = true;
            this.radByDoc.Location = new System.Drawing.Point(3, 3);
            this.radByDoc.Name = "radByDoc";
            this.radByDoc.Size = new System.Drawing.Size(88, 17);
            this.radByDoc.TabIndex = 3;
            this.radByDoc.Text = "by Document";
            this.radByDoc.UseVisualStyleBackColor = true;
            this.radByDoc.CheckedChanged += new System.EventHandler(this.radByDoc_CheckedChanged);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(830, 341);
            this.ultraTabControl1.TabIndex = 3;
            ultraTab1.Key = "Procedure Step Codes";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Procedure Step Codes";
            ultraTab2.Key = "Study Series";
            ultraTab2.TabPage = this.ultraTabPageControl3;
            ultraTab2.Text = "Study Series";
            ultraTab3.Key = "Requested Procedures";
            ultraTab3.TabPage = this.ultraTabPageControl4;
            ultraTab3.Text = "Requested Procedures";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(826, 315);
            // 
            // DocumentManager
            // 
            this.AccessibleName = "Studio.ReportingDocuments.DocumentManager";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.DisplayIndex = 801;
            this.DisplayName = "Document Manager";
            this.DisplayNameSingular = "Document Manager";
            this.GroupName = "Reporting/Documents";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.document_convert;
            this.Name = "DocumentManager";
            this.Size = new System.Drawing.Size(830, 571);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.DocumentManager_Layout);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.ultraTabPageControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucOrg)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            this.ultraTabPageControl4.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraComboEditor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDropDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucLanguage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDropDown2)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbMainItems)).EndInit();
            this.ugbMainItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Body value list for the AUTO_TEXT_KEY column.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraDropDown ultraDropDown2;
        /// <summary>
        /// Template value list for the REPORT_TEMPLATE_KEY column.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraDropDown ultraDropDown5;
        /// <summary>
        /// Document type editor for the DOCUMENT_TYPE_KEY column, also mapped into the picker in
        /// the code views.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem miDelete;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Checked on load, selecting document view.
        /// </summary>
        private System.Windows.Forms.RadioButton radByDoc;
        private System.Windows.Forms.RadioButton radByProc;
        private Infragistics.Win.Misc.UltraGroupBox ugbMainItems;
        /// <summary>
        /// Main grid, rebound to a different source by each view method.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        /// <summary>
        /// Main picker; lists SPS codes in document view and documents in the other views.
        /// </summary>
        private DocumentManagerMultiSPSPicker templateManagerMultiSPSPicker1;
        private System.Windows.Forms.Button btnPreviewDocument;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private System.Windows.Forms.RadioButton radBySeries;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        /// <summary>
        /// Series picker, used only in document view.
        /// </summary>
        private DocumentManagerMultiSPSPicker _StudySeriesPicker;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        /// <summary>
        /// RP code picker, used only in document view.
        /// </summary>
        private DocumentManagerMultiSPSPicker _RPCodePicker;
        private System.Windows.Forms.RadioButton radByRPCode;
        /// <summary>
        /// Language editor for the LANGUAGE_KEY column.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucLanguage;
        /// <summary>
        /// Organization editor for the ORG_STRUCTURE_KEY column.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraComboEditor ucOrg;
        #endregion

        #endregion public interface

    }

}
