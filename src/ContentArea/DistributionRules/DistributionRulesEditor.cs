/*
 * Edits one distribution rule row and its organization link rows, then sends the rule and its
 * schedule to the RIS data store. Load fills dsRules and the lookup tables, binds a
 * CurrencyManager to the rule view, moves it to the row whose name equals the base Key, and fills
 * each control from that row. A user edit only marks the editor dirty. Save validates the
 * controls, copies them back into the current row, brings the ordering-organization and
 * org-structure link rows in line with the chosen location filter, then sends the whole dataset
 * and reloads it. Delete, Rename, Clone and CreateNew load the rules themselves before writing,
 * and a lookup-change event merges rule changes made elsewhere into the open editor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Lib.ApplicationServer;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.r2Common.Properties;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.DistributionRules
{
    public partial class DistributionRulesEditor : ContentAreaBase, IClonableCA
    {
        /// <summary>
        /// Separates org-structure keys inside lsbPerforming.Tag, so keys 5 and 12 are held as
        /// "5;12". The tree-dialog handler and InitPerformingFacility build this string; Save and
        /// ValidateInput split it.
        /// </summary>
        private const char cOrgStructKeyDelimiter = ';';
        /// <summary>
        /// A rule name must start with a character that is neither a digit nor in FORBIDDEN_CHARS,
        /// and every later character must also be outside FORBIDDEN_CHARS. So "Rule1" passes, while
        /// "1Rule" and "A;B" fail. An empty name fails because the pattern needs at least one
        /// character. The const can be used here because constants are not instance members.
        /// </summary>
        private string strValidationRegex = string.Format(@"^([^0-9{0}][^{0}]*)$", FORBIDDEN_CHARS);
        /// <summary>
        /// Separates the failure-notification addresses in txtFailedRecipients. ValidateInput
        /// splits on it, and drops one trailing occurrence first.
        /// </summary>
        private const char cEmailDelimiter = ';';
        /// <summary>
        /// Escaped for use inside a regex character class, because it is placed between square
        /// brackets in strValidationRegex. The set includes ';' and the apostrophe, so a name that
        /// passes the pattern contains neither.
        /// </summary>
        private const string FORBIDDEN_CHARS = "!@#$%\\^*()\\?;:<>=+\\\\{}\\[\\]\\~\\`\\'\\´\\׳/";

        /// <summary>
        /// Bound to dsRules.DISTRIBUTION_RULE.DefaultView in Load, and null before that and after
        /// dispose. Save and ValidateInput test it to tell whether this instance is a loaded, bound
        /// editor.
        /// </summary>
        private CurrencyManager cmCurrencyManager = null;
        /// <summary>
        /// The rule row being edited. Load takes it from the CurrencyManager's current item, and
        /// after each save Save points it at the reloaded row that has the same name.
        /// </summary>
        private DistributionRule.DISTRIBUTION_RULERow cmCurrentRow = null;

        /// <summary>
        /// The lookup datasets start as empty instances so their DataSetName can be passed to
        /// getLookupTable. Load replaces them with the data store's copies, and CreateNewRule and
        /// ValidateInput refresh some of them. dsRules, in contrast, is filled in place by
        /// loadLookupTable.
        /// </summary>
        private OrganizationStructure dsOrgStructure = new OrganizationStructure();
        private WorklistSpec dsWorklists = new WorklistSpec();
        private WorklistViewGroup dsViewGroup = new WorklistViewGroup();
        private OrderingOrganization dsOderingOrg = new OrderingOrganization();
        private UserGroup dsUserGroup = new UserGroup();
        private Printer dsPrinters = new Printer();
        private DistributionRule dsRules = new DistributionRule();
        private DocumentType dsDocType = new DocumentType();
        private DeliveryMethod dsDelivery = new DeliveryMethod();

        /// <summary>
        /// The place where the panel of the active location filter is moved, just below the
        /// Location Filter combo.
        /// </summary>
        private Point pntLocationFilterPoint = new Point(11, 253);
        /// <summary>
        /// Filled from the designer layout in the constructor. The panels of filters that are not
        /// in use are moved back to these positions.
        /// </summary>
        private Point pntOrderingSide = new Point();
        private Point pntPerformingSide = new Point();
        private Point pntPatientSide = new Point();


        #region Construction and Initialization

        /// <summary>
        /// Hooks Disposed, builds the controls, and then records where the designer placed each
        /// filter panel, before any filter switch can move them. It also turns on the select-all
        /// buttons of both multi-select lists, overriding the designer setting. Each weekday box is
        /// tagged with its DayOfWeek; Load, Save and ValidateInput read the tags back by walking
        /// pnlWeek.Controls.
        /// </summary>
        public DistributionRulesEditor()
        {
            Disposed += DistributionRulesEditor_Disposed;

            InitializeComponent();

            // Must come after InitializeComponent, because the Location values read here are the
            // ones the designer assigns.
            pntOrderingSide = pnlOrdering.Location;
            pntPatientSide = pnlPatientLocation.Location;
            pntPerformingSide = pnlPerforming.Location;

            ddlOrderingOrg.ShowSelectAllDeselectAllButtons = true;
            ddlPatientLocation.ShowSelectAllDeselectAllButtons = true;

            // Save turns the tags of the checked boxes directly into the weekly trigger's day
            // list, so each box's Tag must hold a DayOfWeek.
            cbMon.Tag = DayOfWeek.Monday;
            cbTues.Tag = DayOfWeek.Tuesday;
            cbWed.Tag = DayOfWeek.Wednesday;
            cbThurs.Tag = DayOfWeek.Thursday;
            cbFri.Tag = DayOfWeek.Friday;
            cbSat.Tag = DayOfWeek.Saturday;
            cbSun.Tag = DayOfWeek.Sunday;
        }

        /// <summary>
        /// Returns the pattern built from FORBIDDEN_CHARS. Clone hands the same string to its
        /// new-name dialog.
        /// </summary>
        public override string NameValidationRegex
        {
            get { return strValidationRegex; }
        }

        /// <summary>
        /// Returns a new editor named after the rule, or null when the name equals this type's full
        /// name. No data is read here; the new editor's Load does the reading. HasChanges is
        /// cleared on the instance this method is called on, not on the returned one.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            Logger.Log(125227, String.Format("Open called, file name: {0}", fileName));

            DistributionRulesEditor openDrEditor = null;
            if (fileName != GetType().ToString())
            {
                openDrEditor = new DistributionRulesEditor();
                openDrEditor.Name = fileName;
                HasChanges = false;
            }

            return openDrEditor;
        }

        /// <summary>
        /// Loads the rules into this instance's dsRules and finds the first live row whose NAME
        /// equals fileName exactly. It marks that rule's org-structure and ordering-org link rows
        /// deleted, then the rule itself, and returns Save's result. When no row matches, the
        /// exception thrown below is caught here, so the caller gets a message box and false, not
        /// an exception.
        /// </summary>
        public override bool Delete(string fileName)
        {
            Logger.Log(125227, String.Format("Delete called, file name: {0}", fileName));

            try
            {
                RISDataStore.getInstance().loadLookupTable(dsRules);

                bool blnDeleted = false;

                foreach (DistributionRule.DISTRIBUTION_RULERow dr in dsRules.DISTRIBUTION_RULE.Rows)
                {
                    // Deleted rows are skipped, because reading NAME from a row in the Deleted
                    // state throws.
                    if (dr.RowState != DataRowState.Deleted && dr.RowState != DataRowState.Detached)
                    {
                        if (dr.NAME == fileName)
                        {
                            Logger.Log(125227, "Rule found, deleting rule_X_org_structure rows");
                            blnDeleted = true;

                            //Deleting the rule_X_org_struct rows
                            DistributionRule.RULE_X_ORG_STRUCTURERow[] rule_X_org_structure = dr.GetRULE_X_ORG_STRUCTURERows();
                            // The link rows are marked deleted on their own, before the parent, so
                            // all these deletions reach the store in the single dataset Save
                            // sends.
                            foreach (DistributionRule.RULE_X_ORG_STRUCTURERow el in rule_X_org_structure)
                            {
                                el.Delete();
                            }

                            Logger.Log(125227, "Deleting rule_X_ordering_org rows");
                            //Deleting the rule_X_ordering_org rows
                            DistributionRule.RULE_X_ORDERING_ORGRow[] rule_X_ordering_org = dr.GetRULE_X_ORDERING_ORGRows();
                            foreach (DistributionRule.RULE_X_ORDERING_ORGRow el in rule_X_ordering_org)
                            {
                                el.Delete();
                            }

                            Logger.Log(125227, "Deleting rule");
                            //Deleting the rule
                            dr.Delete();

                            Logger.Log(125227, "Calling save");
                            // Returns from inside the loop, so only the first matching rule is
                            // removed. Save then sends dsRules with its deleted rows to the data
                            // store.
                            return Save();
                        }
                    }
                }

                if (!blnDeleted)
                {
                    throw (new Exception(GUIIntercept.ApplyTranslation("Could not find rule row: ") + fileName));
                }
            }
            catch (Exception e)
            {
                Logger.Log(125228, e);
                MessageBoxCS.ShowException(e);
            }

            return false;
        }

        /// <summary>
        /// Builds one tree node per rule, sorted by name. The node's Name holds the rule key and
        /// its Text holds the rule name. It uses its own DistributionRule instance, so the sort set
        /// on that table's DefaultView does not change the view this editor is bound to.
        /// </summary>
        public override List<TreeNode> GetExplorerItems()
        {
            Logger.Log(125227, "GetExplorerItems called");

            DistributionRule lookupTable = new DistributionRule();
            RISDataStore.getInstance().loadLookupTable(lookupTable);

            List<TreeNode> l = new List<TreeNode>();
            ((DataTable)lookupTable.DISTRIBUTION_RULE).DefaultView.Sort = lookupTable.DISTRIBUTION_RULE.NAMEColumn.ColumnName;

            foreach (DataRowView dr in ((DataTable)lookupTable.DISTRIBUTION_RULE).DefaultView)
            {
                TreeNode dn = new TreeNode();
                dn.Name = dr[lookupTable.DISTRIBUTION_RULE.RULE_KEYColumn.ColumnName].ToString();
                dn.Text = dr[lookupTable.DISTRIBUTION_RULE.NAMEColumn.ColumnName].ToString();
                l.Add(dn);
            }

            return l;
        }

        /// <summary>
        /// Opens an editor for the new name, then has that editor add and save a default rule row.
        /// The returned editor therefore already has a stored row for its Load to find.
        /// </summary>
        public override ContentAreaBase CreateNew(string fileName)
        {
            Logger.Log(125227, String.Format("CreateNew called, file name: {0}", fileName));

            DistributionRulesEditor createDrEditor = null;

            createDrEditor = (DistributionRulesEditor)Open(fileName);

            createDrEditor.CreateNewRule(fileName);

            return createDrEditor;
        }

        /// <summary>
        /// Builds a default rule for the given name and saves it. At least one server printer must
        /// exist, because SEND_TO takes the first printer's path; with none, an exception goes to
        /// CreateNew's caller. Delivery method, baseline worklist and document type each look for a
        /// preferred row and fall back to the first row of their lookup. Save runs before this
        /// instance is loaded, so it skips its bound-row block and mainly sends dsRules to the
        /// store.
        /// </summary>
        private void CreateNewRule(string fileName)
        {
            dsPrinters = (Printer)RISDataStore.getInstance().getLookupTable(dsPrinters.DataSetName);

            if (dsPrinters.PRINTER.Count > 0)
            {
                Logger.Log(125227, String.Format("Creating new rule with default values and name: {0}", fileName));

                RISDataStore.getInstance().loadLookupTable(dsRules);
                dsWorklists = (WorklistSpec)RISDataStore.getInstance().getLookupTable(dsWorklists.DataSetName);
                dsDelivery = (DeliveryMethod)RISDataStore.getInstance().getLookupTable(dsDelivery.DataSetName);
                dsDocType = (DocumentType)RISDataStore.getInstance().getLookupTable(dsDocType.DataSetName);

                DistributionRule.DISTRIBUTION_RULERow dr = dsRules.DISTRIBUTION_RULE.NewDISTRIBUTION_RULERow();
                dr.NAME = fileName;
                dr.CODE = fileName;
                dr.ACTIVE = 'Y';
                dr.SEND_TO = dsPrinters.PRINTER[0].FULL_PATH;
                dr.COPIES = (decimal)1;
                dr.OWNER_PERSON_KEY = UserContext.getInstance().userPersonKey;

                // The first run is set two hours from now on a daily trigger. The trigger is
                // stored in SCHEDULE_TRIGGER as its string form, which Load parses back with
                // AppServTriggerFactory.
                ScheduleAppServTrigger sat = new ScheduleAppServTrigger(AppServTriggerType.DAILT_TRIGGER_TYPE, DateTime.Now.AddHours(2), (decimal)1);
                dr.SCHEDULE_TRIGGER = sat.ToString();

                // The starting value does not matter: TryParse always assigns its out argument,
                // and only a successful parse is used.
                decimal DelMethKey = new decimal(-1, -1, -1, true, (byte)0);
                DeliveryMethod.DELIVERY_METHODRow[] delMetRows = (DeliveryMethod.DELIVERY_METHODRow[])dsDelivery.DELIVERY_METHOD.Select(String.Format("{0} = 'P'", dsDelivery.DELIVERY_METHOD.CODEColumn.ColumnName));

                // Reading the key through ToString and TryParse means a DBNull key becomes an
                // empty string, fails to parse and goes to the fallback.
                if (delMetRows.Length != 0 && decimal.TryParse(delMetRows[0][dsDelivery.DELIVERY_METHOD.DELIVERY_METHOD_KEYColumn].ToString(), out DelMethKey))
                {
                    dr.DELIVERY_METHOD_KEY = DelMethKey;
                }
                else
                {
                    Logger.Log(125228, "Print delivery method could not be found. Delivery method code: 'P'");
                    // The fallback needs the delivery-method lookup to have at least one row.
                    dr.DELIVERY_METHOD_KEY = dsDelivery.DELIVERY_METHOD[0].DELIVERY_METHOD_KEY;
                }

                decimal WLKey = new decimal(-1, -1, -1, true, (byte)0);
                WorklistSpec.WORKLIST_SPECRow[] wlRows = (WorklistSpec.WORKLIST_SPECRow[])dsWorklists.WORKLIST_SPEC.Select(String.Format("{0} = 'Exam Done WL'", dsWorklists.WORKLIST_SPEC.WORKLIST_NAMEColumn.ColumnName));

                if (wlRows.Length != 0 && decimal.TryParse(wlRows[0][dsWorklists.WORKLIST_SPEC.WORKLIST_SPEC_KEYColumn.ColumnName].ToString(), out WLKey))
                {
                    dr.BASELINE_WL_QUERY_KEY = WLKey;
                }
                else
                {
                    Logger.Log(125228, "Exam Done WL could not be found");
                    // Same fallback pattern as for delivery: row 0 of the worklist lookup is used
                    // when 'Exam Done WL' is missing.
                    dr.BASELINE_WL_QUERY_KEY = dsWorklists.WORKLIST_SPEC[0].WORKLIST_SPEC_KEY;
                }

                decimal DocTypeKey = new decimal(-1, -1, -1, true, (byte)0);
                DocumentType.DOCUMENT_TYPERow[] docTypeRows = (DocumentType.DOCUMENT_TYPERow[])dsDocType.DOCUMENT_TYPE.Select(String.Format("{0} = 'DIAGNOSTIC REPORT'", dsDocType.DOCUMENT_TYPE.NAMEColumn.ColumnName));

                if (docTypeRows.Length != 0 && decimal.TryParse(docTypeRows[0][dsDocType.DOCUMENT_TYPE.DOCUMENT_TYPE_KEYColumn].ToString(), out DocTypeKey))
                {
                    dr.DOCUMENT_TYPE_KEY = DocTypeKey;
                }
                else
                {
                    Logger.Log(125228, "DIAGNOSTIC REPORT document type could not be found");
                    dr.DOCUMENT_TYPE_KEY = dsDocType.DOCUMENT_TYPE[0].DOCUMENT_TYPE_KEY;
                }

                dsRules.DISTRIBUTION_RULE.AddDISTRIBUTION_RULERow(dr);

                Logger.Log(125227, "Calling save");
                try
                {
                    // Save's exceptions are shown here and not rethrown, so CreateNew still
                    // returns the editor when the store rejects the new row.
                    Save();
                }
                catch (Exception e)
                {
                    Logger.Log(125228, e);
                    MessageBoxCS.ShowException(e);
                }
            }
            else
            {
                throw new Exception("There are no server printers defined in the PRINTER lookup. Can't create a new rule");
            }
        }

        #endregion

        #region Overrides and Current row handling

        /// <summary>
        /// Copies the controls into cmCurrentRow, syncs the link rows, and sends dsRules through
        /// updateDistributionRuleAndScheduleTask. When the editor is in a form, it then reloads the
        /// rules and moves back to this rule. It returns false only when validation fails, and then
        /// nothing is sent. Store or parse failures are logged and rethrown after the cursor is
        /// reset. The bound-row block is skipped when the editor is not loaded or is disposing, so
        /// Delete, Rename and CreateNewRule can use Save just to send dsRules.
        /// </summary>
        public override bool Save()
        {
            Logger.Log(125227, "Save Called");

            this.Cursor = Cursors.WaitCursor;

            try
            {
                if (!Disposing && !IsDisposed && cmCurrencyManager != null)
                {
                    // BeginEdit opens an edit on the row. The EndEdit on the current DataRowView
                    // after this block commits both the bound text-box values and the fields set
                    // by code below.
                    cmCurrentRow.BeginEdit();

                    // A row deleted or detached elsewhere skips the copy-back, but the edit is
                    // still ended and the dataset is still sent.
                    if (cmCurrentRow.RowState != DataRowState.Deleted && cmCurrentRow.RowState != DataRowState.Detached)
                    {
                        StringBuilder strError = new StringBuilder();
                        if (!ValidateInput(ref strError))
                        {
                            Logger.Log(125227, String.Format("Validation failed, errors: {0}", strError));
                            this.Cursor = Cursors.Default;
                            MessageBoxCS.Show(strError.ToString(), "Validation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error, false);
                            return false;
                        }

                        Logger.Log(125227, "Validation succeded, saving");

                        // CODE is kept equal to NAME on every save. CreateNewRule, Clone and
                        // Rename also set the two together.
                        cmCurrentRow.CODE = cmCurrentRow.NAME;
                        cmCurrentRow.OWNER_PERSON_KEY = UserContext.getInstance().userPersonKey;

                        // ValidateInput has already rejected a missing document type and a missing
                        // worklist, so the unboxing casts here and for ddlWL get a value.
                        KeyValuePair<decimal, string> selectedDocType = (KeyValuePair<decimal, string>)ddlDocType.SelectedItem;
                        cmCurrentRow.DOCUMENT_TYPE_KEY = selectedDocType.Key;

                        // The delivery method is set to print (code 'P') on every save, whatever
                        // radio button is checked. Row 0 of the lookup is the fallback.
                        decimal DelMethKey = new decimal(-1, -1, -1, true, (byte)0);
                        DeliveryMethod.DELIVERY_METHODRow[] delMetRows = (DeliveryMethod.DELIVERY_METHODRow[])dsDelivery.DELIVERY_METHOD.Select(String.Format("{0} = 'P'", dsDelivery.DELIVERY_METHOD.CODEColumn.ColumnName));

                        if (delMetRows.Length != 0 && decimal.TryParse(delMetRows[0][dsDelivery.DELIVERY_METHOD.DELIVERY_METHOD_KEYColumn].ToString(), out DelMethKey))
                        {
                            cmCurrentRow.DELIVERY_METHOD_KEY = DelMethKey;
                        }
                        else
                        {
                            Logger.Log(125228, "Print delivery method could not be found");
                            cmCurrentRow.DELIVERY_METHOD_KEY = dsDelivery.DELIVERY_METHOD[0].DELIVERY_METHOD_KEY;
                        }

                        // With no printer selected, SEND_TO keeps its stored value. Validation
                        // demands a printer only when rbPrint is checked.
                        if (ddlPrinter.SelectedItem != null)
                        {
                            KeyValuePair<string, string> selectedPrinter = (KeyValuePair<string, string>)ddlPrinter.SelectedItem;
                            cmCurrentRow.SEND_TO = selectedPrinter.Key;
                        }

                        cmCurrentRow.COPIES = udCopies.Value;

                        KeyValuePair<decimal, string> selectedWL = (KeyValuePair<decimal, string>)ddlWL.SelectedItem;
                        cmCurrentRow.BASELINE_WL_QUERY_KEY = selectedWL.Key;

                        // The blank entry that ddlWL_SelectedIndexChanged adds (key 0, empty text)
                        // means "no group view". It clears the column; the key 0 is never stored.
                        if (ddlGroupView.SelectedItem != null && !((KeyValuePair<decimal, string>)ddlGroupView.SelectedItem).Value.IsNullEmptyOrSpaces())
                        {
                            KeyValuePair<decimal, string> selectedVG = (KeyValuePair<decimal, string>)ddlGroupView.SelectedItem;

                            cmCurrentRow.WL_GROUP_VIEW_KEY = selectedVG.Key;
                        }
                        else
                        {
                            cmCurrentRow.SetWL_GROUP_VIEW_KEYNull();
                        }

                        // "None" or a blank item clears GROUP_BY. Any other item stores its
                        // untranslated key, such as "Referring Physician", not the translated text
                        // shown.
                        if (ddlGroupBy.SelectedItem != null && ((KeyValuePair<string, string>)ddlGroupBy.SelectedItem).Key != "None" && !ddlGroupBy.SelectedItem.ToString().IsNullEmptyOrSpaces())
                        {
                            KeyValuePair<string, string> selectedGB = (KeyValuePair<string, string>)ddlGroupBy.SelectedItem;

                            cmCurrentRow.GROUP_BY = selectedGB.Key;
                        }
                        else
                        {
                            cmCurrentRow.SetGROUP_BYNull();
                        }

                        // ACTIVE holds 'Y' or 'N'. Load checks the box only for 'Y'.
                        if (cbActive.Checked)
                        {
                            cmCurrentRow.ACTIVE = 'Y';
                        }
                        else
                        {
                            cmCurrentRow.ACTIVE = 'N';
                        }
                        
                        BaseAppServTrigger bTrigger = null;
                        // Only the picker's time of day is kept, and it is placed on today's date.
                        // A picker showing 14:30:00 gives today at 14:30:00, and that time goes
                        // into the trigger string.
                        DateTime dtmTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, this.dtpTime.Value.TimeOfDay.Hours, this.dtpTime.Value.TimeOfDay.Minutes, this.dtpTime.Value.TimeOfDay.Seconds);
                        if (rbDaily.Checked)
                        {
                            bTrigger = new ScheduleAppServTrigger(AppServTriggerType.DAILT_TRIGGER_TYPE, dtmTime, 1);
                        }
                        else if (rbWeekly.Checked)
                        {
                            // The days come from the Tag of each checked box, in pnlWeek's control
                            // order. Monday and Friday checked give {Monday, Friday}.
                            List<DayOfWeek> dows = new List<DayOfWeek>();
                            foreach (Control c in pnlWeek.Controls)
                            {
                                if (c is CheckBox)
                                {
                                    if (((CheckBox)c).Checked)
                                    {
                                        dows.Add((DayOfWeek)c.Tag);
                                    }
                                }
                            }

                            bTrigger = new WeeklyAppServTrigger(dtmTime, 1, dows.ToArray());
                        }

                        cmCurrentRow.SCHEDULE_TRIGGER = bTrigger.ToString();

                        // With "NO" or no selection, the else branch below clears LOCATION_FILTER
                        // and removes both kinds of link row.
                        if (ddlLocationFilter.SelectedItem != null && ((KeyValuePair<string, string>)ddlLocationFilter.SelectedItem).Key != "NO")
                        {
                            cmCurrentRow.LOCATION_FILTER = ((KeyValuePair<string, string>)ddlLocationFilter.SelectedItem).Key;

                            // Ordering organization and patient location share the
                            // RULE_X_ORDERING_ORG link table; only the source list differs. msd is
                            // set to whichever multi-select matches the filter.
                            if (cmCurrentRow.LOCATION_FILTER == "OO" || cmCurrentRow.LOCATION_FILTER == "PL")
                            {
                                MultiSelectDropDown msd = ddlOrderingOrg;
                                if (cmCurrentRow.LOCATION_FILTER == "PL")
                                {
                                    msd = ddlPatientLocation;
                                }

                                // The first pass removes links whose organization is no longer
                                // checked. blnFound stays true while no checked row matches, so
                                // true means delete. With links {10, 20} and checked {20, 30}, the
                                // link to 10 is deleted.
                                object[] selectedOrgs = msd.GetCheckedRows();
                                {
                                    DistributionRule.RULE_X_ORDERING_ORGRow[] currentRows = cmCurrentRow.GetRULE_X_ORDERING_ORGRows();
                                    for (int i = 0; i < currentRows.Length; i++)
                                    {
                                        bool blnFound = true;
                                        for (int j = 0; j < selectedOrgs.Length; j++)
                                        {
                                            if (currentRows[i].ORDERING_ORG_KEY == decimal.Parse(((DataRowView)selectedOrgs[j])[dsOderingOrg.ORDERING_ORGANIZATION.ORDERING_ORGANIZATION_KEYColumn.ColumnName].ToString()))
                                            {
                                                blnFound = false;
                                                break;
                                            }
                                        }

                                        if (blnFound)
                                        {
                                            // The link is found again by its own key in dsRules
                                            // before Delete. For a row loaded from the store,
                                            // Delete marks it deleted, so the store receives the
                                            // removal.
                                            dsRules.RULE_X_ORDERING_ORG.FindByRULE_X_ORDERING_ORG_KEY(currentRows[i].RULE_X_ORDERING_ORG_KEY).Delete();
                                        }
                                    }
                                }

                                {
                                    // The second pass adds a link for each checked organization
                                    // that is not linked yet. Continuing the example, 20 is kept
                                    // and a new link to 30 is created with this rule's key.
                                    DistributionRule.RULE_X_ORDERING_ORGRow[] currentRows = cmCurrentRow.GetRULE_X_ORDERING_ORGRows();
                                    foreach (object selectedOrg in (object[])msd.GetCheckedRows())
                                    {
                                        bool blnFound = false;
                                        foreach (DistributionRule.RULE_X_ORDERING_ORGRow row in currentRows)
                                        {
                                            if (decimal.Parse(((DataRowView)selectedOrg)[dsOderingOrg.ORDERING_ORGANIZATION.ORDERING_ORGANIZATION_KEYColumn.ColumnName].ToString()) == row.ORDERING_ORG_KEY)
                                            {
                                                blnFound = true;
                                            }
                                        }

                                        if (!blnFound)
                                        {
                                            DistributionRule.RULE_X_ORDERING_ORGRow r = dsRules.RULE_X_ORDERING_ORG.NewRULE_X_ORDERING_ORGRow();
                                            r.RULE_KEY = cmCurrentRow.RULE_KEY;
                                            r.ORDERING_ORG_KEY = decimal.Parse(((DataRowView)selectedOrg)[dsOderingOrg.ORDERING_ORGANIZATION.ORDERING_ORGANIZATION_KEYColumn.ColumnName].ToString());

                                            dsRules.RULE_X_ORDERING_ORG.AddRULE_X_ORDERING_ORGRow(r);
                                        }
                                    }
                                }

                                // A rule keeps links for one location kind at a time, so choosing
                                // an organization filter drops every org-structure link.
                                foreach (DistributionRule.RULE_X_ORG_STRUCTURERow row in cmCurrentRow.GetRULE_X_ORG_STRUCTURERows())
                                {
                                    row.Delete();
                                }
                            }
                            else if (cmCurrentRow.LOCATION_FILTER == "OS")
                            {
                                // The performing-facility keys are the ';'-joined string in
                                // lsbPerforming.Tag. ValidateInput rejects an empty Tag for this
                                // filter, so the string split here is not empty.
                                string[] lstRgroups = lsbPerforming.Tag.ToString().Split(cOrgStructKeyDelimiter);

                                DistributionRule.RULE_X_ORG_STRUCTURERow[] currentRows = cmCurrentRow.GetRULE_X_ORG_STRUCTURERows();
                                // Same two passes as for organizations: first remove links whose
                                // key is not in Tag, then add links for keys not yet present. Tag
                                // "5;12" over links {5, 7} deletes the link to 7 and adds one to
                                // 12.
                                for (int i = 0; i < currentRows.Length; i++)
                                {
                                    bool blnFound = true;
                                    for (int j = 0; j < lstRgroups.Length; j++)
                                    {
                                        if (currentRows[i].ORG_STRUCTURE_KEY == decimal.Parse(lstRgroups[j]))
                                        {
                                            blnFound = false;
                                            break;
                                        }
                                    }

                                    if (blnFound)
                                    {
                                        dsRules.RULE_X_ORG_STRUCTURE.FindByRULE_X_ORG_STRUCTURE_KEY(currentRows[i].RULE_X_ORG_STRUCTURE_KEY).Delete();
                                    }
                                }

                                currentRows = cmCurrentRow.GetRULE_X_ORG_STRUCTURERows();
                                foreach (string strRgrp in lstRgroups)
                                {
                                    bool blnFound = false;
                                    foreach (DistributionRule.RULE_X_ORG_STRUCTURERow row in currentRows)
                                    {
                                        // The add pass uses the text after the last '_' of each
                                        // entry. An entry without '_' is used whole, because Split
                                        // then returns the entire string.
                                        if (decimal.Parse(strRgrp.Split('_').Last()) == row.ORG_STRUCTURE_KEY)
                                        {
                                            blnFound = true;
                                        }
                                    }

                                    if (!blnFound)
                                    {
                                        DistributionRule.RULE_X_ORG_STRUCTURERow rUsage = dsRules.RULE_X_ORG_STRUCTURE.NewRULE_X_ORG_STRUCTURERow();
                                        rUsage.RULE_KEY = cmCurrentRow.RULE_KEY;
                                        rUsage.ORG_STRUCTURE_KEY = decimal.Parse(strRgrp.Split('_').Last());

                                        dsRules.RULE_X_ORG_STRUCTURE.AddRULE_X_ORG_STRUCTURERow(rUsage);
                                    }
                                }

                                // Choosing performing facility likewise drops every
                                // ordering-organization and patient-location link.
                                foreach (DistributionRule.RULE_X_ORDERING_ORGRow row in cmCurrentRow.GetRULE_X_ORDERING_ORGRows())
                                {
                                    row.Delete();
                                }
                            }
                        }
                        else
                        {
                            // With no filter, the column is set to null and both link tables are
                            // emptied for this rule.
                            cmCurrentRow.SetLOCATION_FILTERNull();

                            foreach (DistributionRule.RULE_X_ORDERING_ORGRow row in cmCurrentRow.GetRULE_X_ORDERING_ORGRows())
                            {
                                row.Delete();
                            }

                            foreach (DistributionRule.RULE_X_ORG_STRUCTURERow row in cmCurrentRow.GetRULE_X_ORG_STRUCTURERows())
                            {
                                row.Delete();
                            }
                        }
                    }

                    ((DataRowView)cmCurrencyManager.Current).EndEdit();
                }

                Logger.Log(125227, "Calling updateDistributionRuleAndScheduleTask");
                // The whole dsRules dataset is sent, so link-row changes and deletions made by
                // Delete, Rename or the sync above go in the same call.
                RISDataStore.getInstance().updateDistributionRuleAndScheduleTask(dsRules);

                // The reload happens only when the editor is in a form. New editors built by
                // CreateNew skip it.
                if (this.ParentForm != null)
                {
                    RISDataStore.getInstance().loadLookupTable(dsRules);

                    if (!Disposing && !IsDisposed && cmCurrencyManager != null)
                    {
                        foreach (DistributionRule.DISTRIBUTION_RULERow row in dsRules.DISTRIBUTION_RULE.Rows)
                        {
                            // Matches on the control's Name, which Open set to the rule name; the
                            // last matching row wins. setCurrencyManagerPosition then matches on
                            // base.Key.
                            if (row.NAME == Name)
                            {
                                cmCurrentRow = row;
                            }
                        }

                        Logger.Log(125227, "Setting the currency manager");
                        setCurrencyManagerPosition();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(125228, ex);
                this.Cursor = Cursors.Default;
                // The cursor is reset before the rethrow, and HasChanges stays set, so the editor
                // still shows unsaved work.
                throw;
            }

            HasChanges = false;
            this.Cursor = Cursors.Default;

            return true;
        }

        /// <summary>
        /// Copies the named rule and both kinds of link row under a new name chosen in a dialog,
        /// stores them, and opens the copy in a new tab. It works on a freshly loaded
        /// DistributionRule instance, so this editor's bound data is not changed. The
        /// duplicate-name check, however, scans this editor's dsRules.
        /// </summary>
        public void Clone(string Name)
        {
            Logger.Log(125227, String.Format("Clone Called, original rule: {0}", Name));

            DistributionRule lt = new DistributionRule();
            RISDataStore.getInstance().loadLookupTable(lt);

            DistributionRule.DISTRIBUTION_RULERow[] drRows = (DistributionRule.DISTRIBUTION_RULERow[])lt.DISTRIBUTION_RULE.Select(String.Format("{0} = '{1}'", lt.DISTRIBUTION_RULE.NAMEColumn.ColumnName, Name));

            // Exactly one rule must have the name. An unknown name, or several rules sharing it,
            // end the method with no message.
            if (drRows.Length == 1)
            {
                DistributionRule.DISTRIBUTION_RULERow drrow = drRows[0];

                //getting a new name
                FrmNewDataWindow nd = new FrmNewDataWindow();
                nd.mNewComponentTypeName = DisplayNameSingular;
                nd.mMask = NewNameMask;
                nd.FormBorderStyle = FormBorderStyle.FixedDialog;
                nd.NameValidationRegex = strValidationRegex;

                if (nd.ShowDialog() == DialogResult.OK)
                {
                    string strRuleName = nd.input.Text.Trim();

                    bool blnExists = false;
                    foreach (DistributionRule.DISTRIBUTION_RULERow row in dsRules.DISTRIBUTION_RULE.Rows)
                    {
                        // The comparison ignores case, so "rule a" is refused when "Rule A"
                        // exists.
                        if (row.NAME.ToUpper() == strRuleName.ToUpper())
                        {
                            blnExists = true;
                        }
                    }

                    if (blnExists)
                    {
                        Logger.Log(125227, "A distribution rule with the name '" + strRuleName + "' already exists");
                        MessageBoxCS.Show(String.Format("A distribution rule with the name '{0}' already exists", strRuleName), "Clone Failed", MessageBoxButtons.OK, MessageBoxIcon.Error, false);
                    }
                    else
                    {
                        Logger.Log(125227, "Cloning, new rule name: " + strRuleName);

                        //clone the DistributionRule.DISTRIBUTION_RULERow. (make new row, copy data, assign a new primary key, assign new name)
                        DistributionRule.DISTRIBUTION_RULERow cloneRow = lt.DISTRIBUTION_RULE.NewDISTRIBUTION_RULERow();
                        // NewDISTRIBUTION_RULERow gives the new row its own RULE_KEY. That key is
                        // kept aside, the source values are copied over the whole row, and the
                        // kept key is written back, so the copy does not reuse the source's key.
                        decimal rule_key = cloneRow.RULE_KEY;
                        cloneRow.ItemArray = drrow.ItemArray;
                        cloneRow.RULE_KEY = rule_key;

                        cloneRow.NAME = strRuleName;
                        cloneRow.CODE = strRuleName;

                        lt.DISTRIBUTION_RULE.AddDISTRIBUTION_RULERow(cloneRow);

                        //clone the usages  (make new row, copy data, assign new primary key)
                        Logger.Log(125227, "Cloning rule_X_org_struture");
                        // Link rows are selected by the source rule key and pointed at the clone's
                        // key. Each keeps its own new primary key through the same keep, copy and
                        // restore steps.
                        foreach (DistributionRule.RULE_X_ORG_STRUCTURERow r in lt.RULE_X_ORG_STRUCTURE.Select(String.Format("{0} = {1}", lt.RULE_X_ORG_STRUCTURE.RULE_KEYColumn.ColumnName, drrow.RULE_KEY)))
                        {
                            DistributionRule.RULE_X_ORG_STRUCTURERow newRow = lt.RULE_X_ORG_STRUCTURE.NewRULE_X_ORG_STRUCTURERow();
                            decimal rule_x_org_key = newRow.RULE_X_ORG_STRUCTURE_KEY;
                            newRow.ItemArray = r.ItemArray;
                            newRow.RULE_X_ORG_STRUCTURE_KEY = rule_x_org_key;
                            newRow.RULE_KEY = cloneRow.RULE_KEY;

                            lt.RULE_X_ORG_STRUCTURE.AddRULE_X_ORG_STRUCTURERow(newRow);
                        }

                        //clone the ordering organization usages  (make new row, copy data, assign new primary key)
                        Logger.Log(125227, "Cloning rule_X_ordering_org");
                        foreach (DistributionRule.RULE_X_ORDERING_ORGRow r in lt.RULE_X_ORDERING_ORG.Select(String.Format("{0} = {1}", lt.RULE_X_ORDERING_ORG.RULE_KEYColumn.ColumnName, drrow.RULE_KEY)))
                        {
                            DistributionRule.RULE_X_ORDERING_ORGRow newRow = lt.RULE_X_ORDERING_ORG.NewRULE_X_ORDERING_ORGRow();
                            decimal rule_x_org_key = newRow.RULE_X_ORDERING_ORG_KEY;
                            newRow.ItemArray = r.ItemArray;
                            newRow.RULE_X_ORDERING_ORG_KEY = rule_x_org_key;
                            newRow.RULE_KEY = cloneRow.RULE_KEY;

                            lt.RULE_X_ORDERING_ORG.AddRULE_X_ORDERING_ORGRow(newRow);
                        }

                        try
                        {
                            //save
                            Logger.Log(125227, "Calling updateDistributionRuleAndScheduleTask");
                            // The store is updated and reloaded before the new tab opens, so the
                            // new editor's Load can find the cloned row by name. A failure is
                            // shown, and no tab is opened.
                            RISDataStore.getInstance().updateDistributionRuleAndScheduleTask(lt);
                            RISDataStore.getInstance().loadLookupTable(lt);

                            //open the new distribution rule
                            MainShell.FindInstance(this).DoOpen(Open(strRuleName), strRuleName);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(125228, ex);
                            MessageBoxCS.ShowException(ex);
                        }


                        // This message is logged after the open attempt, whether or not it
                        // succeeded.
                        Logger.Log(125227, "Opening the new rule's tab");
                    }
                }
            }
        }

        /// <summary>
        /// Renames each loaded rule whose NAME equals keyOrPrevText exactly and saves it. It
        /// returns false when nothing matches or Save fails. When this editor is bound, Save first
        /// validates the controls and copies them into the current row.
        /// </summary>
        public override bool Rename(string keyOrPrevText, string newText)
        {
            Logger.Log(125227, "Rename called");

            bool blnSaved = false;

            RISDataStore.getInstance().loadLookupTable(dsRules);

            foreach (DistributionRule.DISTRIBUTION_RULERow dr in dsRules.DISTRIBUTION_RULE.Rows)
            {
                if (dr.NAME == keyOrPrevText)
                {
                    dr.NAME = newText;
                    dr.CODE = newText;

                    Logger.Log(125227, "Calling save");
                    try
                    {
                        blnSaved = Save();
                    }
                    catch (Exception e)
                    {
                        Logger.Log(125228, e);
                        blnSaved = false;
                        MessageBoxCS.ShowException(e);
                    }
                }
            }

            return blnSaved;
        }

        #endregion

        #region Element Events

        /// <summary>
        /// Setting the currency manager to null makes a later Save skip its bound-row block.
        /// Removing the handler stops the data-store singleton from calling into this disposed
        /// control.
        /// </summary>
        private void DistributionRulesEditor_Disposed(object sender, EventArgs e)
        {
            Logger.Log(125227, "Disposed event raised");

            cmCurrencyManager = null;
            RISDataStore.getInstance().LookupTableChanged -= DistributionRulesEditor_LookupTableChanged;
            Disposed -= DistributionRulesEditor_Disposed;
        }

        /// <summary>
        /// Runs on every layout pass and sends the texts of labels, check boxes and radio buttons
        /// through GUIIntercept.
        /// </summary>
        private void DistributionRulesEditor_Layout(object sender, LayoutEventArgs e)
        {
            Logger.Log(125227, "Layout event raised");

            ControlsApplyTranslation(this);
        }

        /// <summary>
        /// Reads all data, then fills the controls in a fixed order. It binds the currency manager,
        /// then the text fields, delivery and copies, document types, worklists (which also fills
        /// the group-view list), group view, group-by, location filter, printers and schedule. Any
        /// failure is logged and shown, and the controls after the failing step stay unfilled.
        /// </summary>
        private void DistributionRulesEditor_Load(object sender, EventArgs e)
        {
            Logger.Log(125227, "Load event raised");

            RISDataStore.getInstance().loadLookupTable(dsRules);

            dsOrgStructure = (OrganizationStructure)RISDataStore.getInstance().getLookupTable(dsOrgStructure.DataSetName);
            dsWorklists = (WorklistSpec)RISDataStore.getInstance().getLookupTable(dsWorklists.DataSetName);
            dsViewGroup = (WorklistViewGroup)RISDataStore.getInstance().getLookupTable(dsViewGroup.DataSetName);
            dsOderingOrg = (OrderingOrganization)RISDataStore.getInstance().getLookupTable(dsOderingOrg.DataSetName);
            dsUserGroup = (UserGroup)RISDataStore.getInstance().getLookupTable(dsUserGroup.DataSetName);
            dsPrinters = (Printer)RISDataStore.getInstance().getLookupTable(dsPrinters.DataSetName);
            dsDocType = (DocumentType)RISDataStore.getInstance().getLookupTable(dsDocType.DataSetName);
            dsDelivery = (DeliveryMethod)RISDataStore.getInstance().getLookupTable(dsDelivery.DataSetName);

            // Removing the handler before adding it keeps a single subscription when Load runs
            // more than once.
            RISDataStore.getInstance().LookupTableChanged -= DistributionRulesEditor_LookupTableChanged;
            RISDataStore.getInstance().LookupTableChanged += DistributionRulesEditor_LookupTableChanged;

            try
            {
                // BindingContext returns the CurrencyManager for this view. The text boxes bound
                // below use the same view, so setting its Position shows this rule in them.
                cmCurrencyManager = (CurrencyManager)BindingContext[dsRules.DISTRIBUTION_RULE.DefaultView];
                setCurrencyManagerPosition();
                cmCurrentRow = (DistributionRule.DISTRIBUTION_RULERow)((DataRowView)cmCurrencyManager.Current).Row;
                ddlGroupView.Items.Add(string.Empty);

                if (cmCurrentRow.ACTIVE == 'Y')
                    cbActive.Checked = true;
                else
                    cbActive.Checked = false;

                txtRuleName.DataBindings.Add("Text", dsRules.DISTRIBUTION_RULE.DefaultView, dsRules.DISTRIBUTION_RULE.NAMEColumn.ColumnName);
                txtDescription.DataBindings.Add("Text", dsRules.DISTRIBUTION_RULE.DefaultView, dsRules.DISTRIBUTION_RULE.DESCRIPTIONColumn.ColumnName);
                txtFailedRecipients.DataBindings.Add("Text", dsRules.DISTRIBUTION_RULE.DefaultView, dsRules.DISTRIBUTION_RULE.FAILED_RECIPIENTSColumn.ColumnName);

                // The delivery code decides which radio button is checked; a code other than P, E
                // or F leaves all three unchecked. The rule's delivery key must exist in the
                // lookup, or FindBy returns null.
                switch (dsDelivery.DELIVERY_METHOD.FindByDELIVERY_METHOD_KEY(cmCurrentRow.DELIVERY_METHOD_KEY).CODE)
                {
                    case "P":
                        rbPrint.Checked = true;
                        break;
                    case "E":
                        rbEmail.Checked = true;
                        break;
                    case "F":
                        rbFax.Checked = true;
                        break;
                    default:
                        break;
                }

                // A null COPIES keeps the designer default of 1. The designer limits the value to
                // 1 through 1000.
                if (!cmCurrentRow.IsCOPIESNull())
                {
                    udCopies.Value = cmCurrentRow.COPIES;
                }

                // Only document types named DIAGNOSTIC REPORT, in any letter case, are offered. A
                // rule stored with another type is not shown with that type.
                Dictionary<decimal, string> docTypeDic = new Dictionary<decimal, string>();
                foreach (DocumentType.DOCUMENT_TYPERow dtr in dsDocType.DOCUMENT_TYPE.Rows)
                {
                    if (dtr.NAME.ToUpper().Equals("DIAGNOSTIC REPORT"))
                    {
                        docTypeDic.Add(dtr.DOCUMENT_TYPE_KEY, dtr.NAME);
                    }
                }

                if (docTypeDic.Count > 0)
                {
                    docTypeDic = docTypeDic.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
                    ddlDocType.DataSource = new BindingSource(docTypeDic, null);
                    ddlDocType.DisplayMember = "Value";
                    ddlDocType.ValueMember = "Key";



                    // The stored key is looked up again to rebuild the exact key and name pair.
                    // Contains then finds the bound item only when both parts match.
                    DocumentType.DOCUMENT_TYPERow[] docTypeRows = (DocumentType.DOCUMENT_TYPERow[])dsDocType.DOCUMENT_TYPE.Select(String.Format("{0} = {1}", dsDocType.DOCUMENT_TYPE.DOCUMENT_TYPE_KEYColumn.ColumnName, cmCurrentRow.DOCUMENT_TYPE_KEY));
                    if (docTypeRows.Length != 0)
                    {
                        decimal DocTypeKey = decimal.Parse(docTypeRows[0][dsDocType.DOCUMENT_TYPE.DOCUMENT_TYPE_KEYColumn].ToString());
                        string DocTypeName = docTypeRows[0][dsDocType.DOCUMENT_TYPE.NAMEColumn].ToString();

                        KeyValuePair<decimal, string> selectedDocType = new KeyValuePair<decimal, string>(DocTypeKey, DocTypeName);

                        //using the key to check if the value is contained in the collection won't work because the collection contains key-value pairs.
                        if (!cmCurrentRow.IsNull(dsRules.DISTRIBUTION_RULE.DOCUMENT_TYPE_KEYColumn) && ddlDocType.Items.Contains(selectedDocType))
                        {
                            ddlDocType.SelectedValue = DocTypeKey;
                        }
                    }
                }

                // Every worklist is offered, sorted by name.
                Dictionary<decimal, string> wlDic = new Dictionary<decimal, string>();
                foreach (WorklistSpec.WORKLIST_SPECRow wrow in dsWorklists.WORKLIST_SPEC.Rows)
                {
                    wlDic.Add(wrow.WORKLIST_SPEC_KEY, wrow.WORKLIST_NAME);
                }

                if (wlDic.Count > 0)
                {
                    wlDic = wlDic.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
                    ddlWL.DataSource = new BindingSource(wlDic, null);
                    ddlWL.DisplayMember = "Value";
                    ddlWL.ValueMember = "Key";

                    // The stored baseline worklist is selected only when it exists in the lookup
                    // and the column is not null.
                    WorklistSpec.WORKLIST_SPECRow[] wlrRows = (WorklistSpec.WORKLIST_SPECRow[])dsWorklists.WORKLIST_SPEC.Select(String.Format("{0} = {1}", dsWorklists.WORKLIST_SPEC.WORKLIST_SPEC_KEYColumn.ColumnName, cmCurrentRow.BASELINE_WL_QUERY_KEY));
                    if (wlrRows.Length != 0)
                    {
                        decimal WLKey = decimal.Parse(wlrRows[0][dsWorklists.WORKLIST_SPEC.WORKLIST_SPEC_KEYColumn].ToString());
                        string WLName = wlrRows[0][dsWorklists.WORKLIST_SPEC.WORKLIST_NAMEColumn].ToString();
                        KeyValuePair<decimal, string> selectedWL = new KeyValuePair<decimal, string>(WLKey, WLName);

                        //using the key to check if the value is contained in the collection won't work because the collection contains key-value pairs.
                        if (!cmCurrentRow.IsNull(dsRules.DISTRIBUTION_RULE.BASELINE_WL_QUERY_KEYColumn) && ddlWL.Items.Contains(selectedWL))
                        {
                            ddlWL.SelectedValue = WLKey;
                        }
                    }

                    // Called directly so ddlGroupView holds the view groups of the selected
                    // worklist before the stored group view is matched below. The combo has no
                    // focus here, so the call does not mark the editor changed.
                    ddlWL_SelectedIndexChanged(null, null);
                }

                if (!cmCurrentRow.IsNull(dsRules.DISTRIBUTION_RULE.WL_GROUP_VIEW_KEYColumn))
                {
                    WorklistViewGroup.WORKLIST_VIEW_GROUPRow[] viewRows = (WorklistViewGroup.WORKLIST_VIEW_GROUPRow[])dsViewGroup.WORKLIST_VIEW_GROUP.Select(String.Format("{0} = {1}", dsViewGroup.WORKLIST_VIEW_GROUP.WORKLIST_VIEW_GROUP_KEYColumn.ColumnName, cmCurrentRow.WL_GROUP_VIEW_KEY));
                    if (viewRows.Length != 0)
                    {
                        decimal viewGroupKey = decimal.Parse(viewRows[0][dsViewGroup.WORKLIST_VIEW_GROUP.WORKLIST_VIEW_GROUP_KEYColumn].ToString());
                        // Builds the text as "user group - layout", the same form
                        // ddlWL_SelectedIndexChanged uses, so Contains can find the pair. User
                        // group "Readers" with layout "Main" gives "Readers - Main".
                        string vieGroupUser = dsUserGroup.USER_GROUP.FindByUSER_GROUP_KEY(decimal.Parse(viewRows[0][dsViewGroup.WORKLIST_VIEW_GROUP.USER_GROUP_KEYColumn].ToString()))[dsUserGroup.USER_GROUP.NAMEColumn].ToString();
                        string vieGroupLayout = String.Format("{0} - {1}", vieGroupUser, viewRows[0][dsViewGroup.WORKLIST_VIEW_GROUP.LAYOUT_NAMEColumn].ToString());

                        KeyValuePair<decimal, string> selectedViewGroup = new KeyValuePair<decimal, string>(viewGroupKey, vieGroupLayout);

                        //using the key to check if the value is contained in the collection won't work because the collection contains key-value pairs.
                        if (!cmCurrentRow.IsNull(dsRules.DISTRIBUTION_RULE.WL_GROUP_VIEW_KEYColumn) && ddlGroupView.Items.Contains(selectedViewGroup))
                        {
                            ddlGroupView.SelectedValue = viewGroupKey;
                        }
                    }
                }

                // The keys stay untranslated because Save stores the key; only the shown value is
                // translated.
                KeyValuePair<string, string> noGB = new KeyValuePair<string, string>("None", GUIIntercept.ApplyTranslation("None"));
                KeyValuePair<string, string> orderingGB = new KeyValuePair<string, string>("Ordering Organization", GUIIntercept.ApplyTranslation("Ordering Organization"));
                KeyValuePair<string, string> patientlGB = new KeyValuePair<string, string>("Patient Location", GUIIntercept.ApplyTranslation("Patient Location"));
                KeyValuePair<string, string> patientGB = new KeyValuePair<string, string>("Patient Type", GUIIntercept.ApplyTranslation("Patient Type"));
                KeyValuePair<string, string> refphyGB = new KeyValuePair<string, string>("Referring Physician", GUIIntercept.ApplyTranslation("Referring Physician"));

                ddlGroupBy.Items.Add(noGB);
                ddlGroupBy.Items.Add(orderingGB);

                // Patient Location is offered only when a patient-location column mapping is set
                // in the configuration.
                if (!GUIConfiguration.getInstance().PatientLocationColumnMapping.IsNullEmptyOrSpaces())
                {
                    ddlGroupBy.Items.Add(patientlGB);
                }
                ddlGroupBy.Items.Add(patientGB);
                ddlGroupBy.Items.Add(refphyGB);

                ddlGroupBy.DisplayMember = "Value";
                ddlGroupBy.ValueMember = "Key";

                // When the stored GROUP_BY matches no item, the loop selects nothing.
                if (!cmCurrentRow.IsNull(dsRules.DISTRIBUTION_RULE.GROUP_BYColumn))
                {
                    foreach (KeyValuePair<string, string> kvp in ddlGroupBy.Items)
                    {
                        if (kvp.Key == cmCurrentRow.GROUP_BY)
                        {
                            if (kvp.Key == "Patient Location")
                            {
                                if (!GUIConfiguration.getInstance().PatientLocationColumnMapping.IsNullEmptyOrSpaces())
                                {
                                    ddlGroupBy.SelectedItem = kvp;
                                }
                                else
                                {
                                    ddlGroupBy.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                ddlGroupBy.SelectedItem = kvp;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    ddlGroupBy.SelectedIndex = 0;
                }

                KeyValuePair<string, string> OOLFilter = new KeyValuePair<string, string>("OO", GUIIntercept.ApplyTranslation("Ordering Organization"));
                KeyValuePair<string, string> PLLFilter = new KeyValuePair<string, string>("PL", GUIIntercept.ApplyTranslation("Patient Location"));
                KeyValuePair<string, string> POLFilter = new KeyValuePair<string, string>("OS", GUIIntercept.ApplyTranslation("Performing Facility"));

                // NO, OO, PL and OS are the values LOCATION_FILTER stores. The PL entry depends on
                // the same configuration check as for group-by.
                ddlLocationFilter.Items.Add(new KeyValuePair<string, string>("NO", GUIIntercept.ApplyTranslation("None")));
                ddlLocationFilter.Items.Add(OOLFilter);
                if (!GUIConfiguration.getInstance().PatientLocationColumnMapping.IsNullEmptyOrSpaces())
                {
                    ddlLocationFilter.Items.Add(PLLFilter);
                }
                ddlLocationFilter.Items.Add(POLFilter);
                ddlLocationFilter.DisplayMember = "Value";
                ddlLocationFilter.ValueMember = "Key";

                if (cmCurrentRow.IsLOCATION_FILTERNull())
                {
                    ddlLocationFilter.SelectedIndex = 0;
                }
                else
                {
                    // Setting SelectedItem raises ddlLocationFilter_SelectedIndexChanged. That
                    // handler also moves the chosen panel into place and fills its list; the
                    // visibility set here matches what it sets.
                    switch (cmCurrentRow.LOCATION_FILTER)
                    {
                        case "OO":
                            ddlLocationFilter.SelectedItem = OOLFilter;

                            pnlOrdering.Visible = true;
                            pnlPerforming.Visible = false;
                            pnlPatientLocation.Visible = false;
                            InitOrderingOrg(ddlOrderingOrg, "OO");
                            break;
                        case "OS":
                            ddlLocationFilter.SelectedItem = POLFilter;

                            pnlPerforming.Visible = true;
                            pnlOrdering.Visible = false;
                            pnlPatientLocation.Visible = false;
                            InitPerformingFacility();
                            break;
                        case "PL":
                            ddlLocationFilter.SelectedItem = PLLFilter;

                            pnlPatientLocation.Visible = true;
                            pnlOrdering.Visible = false;
                            pnlPerforming.Visible = false;
                            break;
                        default:
                            ddlLocationFilter.SelectedIndex = 0;
                            break;
                    }
                }

                // Printers are listed only for print rules. For other delivery codes, ddlPrinter
                // keeps the item list from the designer.
                if (dsDelivery.DELIVERY_METHOD.FindByDELIVERY_METHOD_KEY(cmCurrentRow.DELIVERY_METHOD_KEY).CODE == "P")
                {
                    Dictionary<string, string> printerDic = new Dictionary<string, string>();
                    foreach (Printer.PRINTERRow pr in dsPrinters.PRINTER.Rows)
                    {
                        // Keyed by FULL_PATH, the value SEND_TO stores; a printer named "Front"
                        // with path "Q1" shows as "Front (Q1)". Two printers with the same
                        // FULL_PATH make Add throw.
                        printerDic.Add(pr.FULL_PATH, String.Format("{0} ({1})", pr.NAME_IN_RIS, pr.FULL_PATH));
                    }

                    if (printerDic.Count > 0)
                    {
                        printerDic = printerDic.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
                        ddlPrinter.DataSource = new BindingSource(printerDic, null);
                        ddlPrinter.DisplayMember = "Value";
                        ddlPrinter.ValueMember = "Key";

                        Printer.PRINTERRow[] printerRows = (Printer.PRINTERRow[])dsPrinters.PRINTER.Select(String.Format("{0} = '{1}'", dsPrinters.PRINTER.FULL_PATHColumn.ColumnName, cmCurrentRow.SEND_TO));
                        if (printerRows.Length != 0)
                        {
                            string PrinterName = printerRows[0].FULL_PATH;
                            string PrinterDisplay = String.Format("{0} ({1})", printerRows[0].NAME_IN_RIS, printerRows[0].FULL_PATH);
                            KeyValuePair<string, string> selectedPrinter = new KeyValuePair<string, string>(PrinterName, PrinterDisplay);

                            if (!cmCurrentRow.IsNull(dsRules.DISTRIBUTION_RULE.SEND_TOColumn) && ddlPrinter.Items.Contains(selectedPrinter))
                            {
                                ddlPrinter.SelectedValue = PrinterName;
                            }
                        }
                    }
                }

                // The stored trigger string sets the time and the recurrence. The week panel is
                // shown here directly, because rbWeekly_CheckedChanged reacts only to a focused
                // button.
                BaseAppServTrigger sched = AppServTriggerFactory.FromString(cmCurrentRow.SCHEDULE_TRIGGER);
                dtpTime.Value = sched.Time;
                if (sched.TriggerType == AppServTriggerType.DAILT_TRIGGER_TYPE)
                {
                    rbDaily.Select();
                }
                else if (sched.TriggerType == AppServTriggerType.WEEKLY_TRIGGER_TYPE)
                {
                    rbWeekly.Select();
                    // Each stored day checks the weekday box whose Tag equals that day.
                    foreach (DayOfWeek dow in ((WeeklyAppServTrigger)sched).Days)
                    {
                        foreach (Control c in pnlWeek.Controls)
                        {
                            if (c is CheckBox)
                            {
                                if (((DayOfWeek)c.Tag) == dow)
                                {
                                    ((CheckBox)c).Checked = true;
                                }
                            }
                        }
                    }
                    pnlWeek.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(125228, ex);
                MessageBoxCS.ShowException(ex);
            }
        }

        /// <summary>
        /// Handles lookup changes raised by the data store, but only while the editor is in a form.
        /// For each changed name that contains DISTRIBUTIONRULE, it loads a fresh copy, merges it
        /// into dsRules with constraints off, and moves back to the current rule. HasChanges is
        /// then reset to its earlier value, so the merge does not count as a user edit.
        /// </summary>
        private void DistributionRulesEditor_LookupTableChanged(List<string> lookups)
        {
            Logger.Log(125227, "LookupTableChanged event raised");

            if (this.ParentForm != null)
            {
                try
                {
                    bool blnOldHasChanges = this.HasChanges;

                    foreach (string drLookup in lookups)
                    {
                        if (drLookup.ToUpper().Contains("DISTRIBUTIONRULE"))
                        {
                            DistributionRule lt = new DistributionRule();
                            RISDataStore.getInstance().loadLookupTable(lt);

                            Logger.Log(125227, "Mereging changes");
                            lt.EnforceConstraints = false;
                            dsRules.Merge(lt);

                            if (!Disposing && !IsDisposed && cmCurrentRow != null)
                            {
                                setCurrencyManagerPosition();
                            }

                            this.HasChanges = blnOldHasChanges;
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(125228, e);
                    MessageBoxCS.ShowException(e);
                }
            }
        }

        /// <summary>
        /// Both recurrence handlers act only for a focused, checked button, so selecting a button
        /// from code in Load neither toggles the panel nor marks the editor changed.
        /// </summary>
        private void rbWeekly_CheckedChanged(object sender, EventArgs e)
        {
            if (rbWeekly.Focused && rbWeekly.Checked)
            {
                pnlWeek.Visible = true;
                FireDataChange();
            }
        }

        private void rbDaily_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDaily.Focused && rbDaily.Checked)
            {
                pnlWeek.Visible = false;
                FireDataChange();
            }
        }

        /// <summary>
        /// Marks the editor changed before the dialog opens, even if it is cancelled. On OK, Tag is
        /// rebuilt from the chosen nodes' keys and the list from their texts. Keys "5" and "12"
        /// give "5;12;", and the trailing delimiter is cut to leave "5;12". An empty selection
        /// leaves Tag empty, which ValidateInput rejects for the performing-facility filter.
        /// </summary>
        private void btnShowTree_Click(object sender, EventArgs e)
        {
            FireDataChange();
            string[] keysDelimited = lsbPerforming.Tag.ToString().Split(cOrgStructKeyDelimiter);

            OrgStructureMultiSelect ocs = new OrgStructureMultiSelect(keysDelimited);
            ocs.StartPosition = FormStartPosition.CenterParent;
            ocs.ShowDialog(this);
            Logger.Log(125227, "Org structure selection form opened");

            if (ocs.DialogResult == DialogResult.OK)
            {
                lsbPerforming.Tag = String.Empty;

                List<string> displays = new List<string>();


                foreach (KeyValuePair<string, string> node in ocs.SelectedOrgStructure)
                {
                    lsbPerforming.Tag += node.Key + cOrgStructKeyDelimiter;
                    displays.Add(node.Value);
                }

                Logger.Log(125227, "Updating org structure list");
                lsbPerforming.Items.Clear();
                lsbPerforming.Items.AddRange(displays.ToArray());
                lsbPerforming.DisplayMember = "Value";

                if (!lsbPerforming.Tag.ToString().IsNullEmptyOrSpaces())
                {
                    lsbPerforming.Tag = lsbPerforming.Tag.ToString().Remove(lsbPerforming.Tag.ToString().Length - 1);
                }
            }
        }

        /// <summary>
        /// Rebuilds the view-group list for the selected worklist on every selection change. It
        /// marks the editor changed only when the combo has focus.
        /// </summary>
        private void ddlWL_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlWL.Focused)
            {
                FireDataChange();
            }

            if (ddlWL.SelectedItem != null)
            {
                Logger.Log(125227, "Populating view group list by selected WL");
                Dictionary<decimal, string> vgDic = new Dictionary<decimal, string>();
                // A blank entry with key 0 is always present and sorts first by its empty text.
                // Save treats it as "no group view".
                vgDic.Add((decimal)0, String.Empty);
                // View groups are matched by worklist name. Apostrophes are doubled, so a name
                // such as CT's list stays a valid quoted DataTable filter literal.
                foreach (WorklistViewGroup.WORKLIST_VIEW_GROUPRow row in dsViewGroup.WORKLIST_VIEW_GROUP.Select(String.Format("{0} = '{1}'", dsViewGroup.WORKLIST_VIEW_GROUP.WORKLIST_NAMEColumn.ColumnName, ((KeyValuePair<decimal, string>)ddlWL.SelectedItem).Value.Replace("'", "''"))))
                {
                    // Each view group's user group must exist in dsUserGroup, or
                    // FindByUSER_GROUP_KEY returns null.
                    vgDic.Add(row.WORKLIST_VIEW_GROUP_KEY, String.Format("{0} - {1}", dsUserGroup.USER_GROUP.FindByUSER_GROUP_KEY(row.USER_GROUP_KEY)[dsUserGroup.USER_GROUP.NAMEColumn].ToString(), row.LAYOUT_NAME));
                }

                if (vgDic.Count > 0)
                {
                    vgDic = vgDic.OrderBy(x => x.Value).ToDictionary(x => x.Key, x => x.Value);
                    ddlGroupView.DataSource = new BindingSource(vgDic, null);
                    ddlGroupView.DisplayMember = "Value";
                    ddlGroupView.ValueMember = "Key";
                }
                else
                {
                    ddlGroupView.DataSource = null;
                }
            }
        }

        /// <summary>
        /// Shows the chosen filter's panel at pntLocationFilterPoint, moves the other two back to
        /// their side positions, and fills the chosen list. PL reuses InitOrderingOrg with
        /// ddlPatientLocation. NO hides all three panels and leaves the link rows alone; Save
        /// removes them later.
        /// </summary>
        private void ddlLocationFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlLocationFilter.Focused)
            {
                FireDataChange();
            }

            KeyValuePair<string, string> pickedItem = (KeyValuePair<string, string>)ddlLocationFilter.SelectedItem;

            switch (pickedItem.Key)
            {
                case "OO":
                    Logger.Log(125227, "Location filter selected - ordering organization");
                    pnlPerforming.Visible = false;
                    pnlPatientLocation.Visible = false;
                    pnlOrdering.Visible = true;

                    pnlOrdering.Location = pntLocationFilterPoint;
                    pnlPerforming.Location = pntPerformingSide;
                    pnlPatientLocation.Location = pntPatientSide;

                    InitOrderingOrg(ddlOrderingOrg, "OO");
                    break;
                case "OS":
                    Logger.Log(125227, "Location filter selected - performing facility");
                    pnlOrdering.Visible = false;
                    pnlPatientLocation.Visible = false;
                    pnlPerforming.Visible = true;

                    pnlPerforming.Location = pntLocationFilterPoint;
                    pnlOrdering.Location = pntOrderingSide;
                    pnlPatientLocation.Location = pntPatientSide;

                    InitPerformingFacility();
                    break;
                case "PL":
                    Logger.Log(125227, "Location filter selected - patient location");
                    pnlOrdering.Visible = false;
                    pnlPerforming.Visible = false;
                    pnlPatientLocation.Visible = true;

                    pnlPatientLocation.Location = pntLocationFilterPoint;
                    pnlOrdering.Location = pntOrderingSide;
                    pnlPerforming.Location = pntPerformingSide;

                    InitPatientLocation();
                    break;
                case "NO":
                    Logger.Log(125227, "Location filter selected - none");
                    pnlOrdering.Visible = false;
                    pnlPerforming.Visible = false;
                    pnlPatientLocation.Visible = false;

                    pnlPerforming.Location = pntPerformingSide;
                    pnlPatientLocation.Location = pntPatientSide;
                    pnlOrdering.Location = pntOrderingSide;
                    break;
            }
        }

        #endregion

        #region Helper functions

        /// <summary>
        /// Walks the rule view in its current order and sets the currency manager to the index of
        /// the row named base.Key. With view rows A, B, C and key C, the position becomes 2. It
        /// throws when no row matches, and cmCurrencyManager must already be set.
        /// </summary>
        private void setCurrencyManagerPosition()
        {
            Logger.Log(125227, "setCurrencyManagerPosition Called");

            string ruleName = base.Key;
            int position = 0;
            bool foundit = false;
            foreach (DataRowView drv in dsRules.DISTRIBUTION_RULE.DefaultView)
            {
                if (((DistributionRule.DISTRIBUTION_RULERow)drv.Row).NAME == ruleName)
                {
                    cmCurrencyManager.Position = position;
                    foundit = true;
                    break;
                }
                position++;
            }

            if (!foundit)
            {
                Logger.Log(125228, String.Format("Could not find rule row: {0}", ruleName));
                throw (new Exception(GUIIntercept.ApplyTranslation("Could not find rule row: ") + ruleName));
            }
        }

        /// <summary>
        /// Adds a DESCRIPTION column to the ordering-organization table once, filled with "CODE
        /// (NAME)" such as "ER (Emergency)". It returns the column name for use as display member
        /// and sort column. Later calls find the column already there and return at once. The
        /// parameter hides the field of the same name.
        /// </summary>
        private string CreateOrderingOrganizationDescription(OrderingOrganization dsOderingOrg)
        {
            Logger.Log(125227, "CreateOrderingOrganizationDescription Called");

            string descColumnName = "DESCRIPTION";
            if (!dsOderingOrg.ORDERING_ORGANIZATION.Columns.Contains(descColumnName))
            {
                dsOderingOrg.ORDERING_ORGANIZATION.Columns.Add(descColumnName);
                foreach (OrderingOrganization.ORDERING_ORGANIZATIONRow row in dsOderingOrg.ORDERING_ORGANIZATION)
                {
                    row[descColumnName] = String.Format("{0} ({1})", row.CODE, row.NAME);
                }
            }

            return descColumnName;
        }

        /// <summary>
        /// Same pattern for org structures: DISPLAY_NAME holds "CODE (DESCRIPTION)".
        /// </summary>
        private string CreateOrgStructureDsiplayName(OrganizationStructure dsOrgStruct)
        {
            Logger.Log(125227, "CreateOrgStructureDsiplayName Called");

            string descColumnName = "DISPLAY_NAME";
            if (!dsOrgStruct.ORG_STRUCTURE.Columns.Contains(descColumnName))
            {
                dsOrgStruct.ORG_STRUCTURE.Columns.Add(descColumnName);
                foreach (OrganizationStructure.ORG_STRUCTURERow row in dsOrgStruct.ORG_STRUCTURE)
                {
                    row[descColumnName] = String.Format("{0} ({1})", row.CODE, row.DESCRIPTION);
                }
            }

            return descColumnName;
        }

        /// <summary>
        /// Binds the multi-select to the active ordering organizations sorted by description, then
        /// checks those linked to the rule. Both lists bind the same DefaultView, so its filter and
        /// sort apply to both. Links are checked only when the rule has no filter or its stored
        /// filter equals strLocationFilter. A rule stored with OO links and switched to PL
        /// therefore shows an empty patient-location list.
        /// </summary>
        private void InitOrderingOrg(MultiSelectDropDown ddlInitControl, string strLocationFilter)
        {
            Logger.Log(125227, "InitOrderingOrg Called");

            ddlInitControl.Init();
            ddlInitControl.DisplayToolTip = true;

            string descColumnName = CreateOrderingOrganizationDescription(dsOderingOrg);
            dsOderingOrg.ORDERING_ORGANIZATION.DefaultView.RowFilter = String.Format("{0} = 'Y'", dsOderingOrg.ORDERING_ORGANIZATION.ACTIVEColumn.ColumnName);
            dsOderingOrg.ORDERING_ORGANIZATION.DefaultView.Sort = String.Format("{0} ASC", descColumnName);

            ddlInitControl.DataSource = dsOderingOrg.ORDERING_ORGANIZATION.DefaultView;
            ddlInitControl.DisplayMember = descColumnName;
            ddlInitControl.ValueMember = dsOderingOrg.ORDERING_ORGANIZATION.ORDERING_ORGANIZATION_KEYColumn.ColumnName;
            ddlInitControl.DropDownHeight = 250;

            if (cmCurrentRow.IsLOCATION_FILTERNull() || strLocationFilter == cmCurrentRow.LOCATION_FILTER)
            {
                DistributionRule.RULE_X_ORDERING_ORGRow[] ruleOrgRows = cmCurrentRow.GetRULE_X_ORDERING_ORGRows();
                if (ruleOrgRows.Length != 0)
                {
                    for (int i = 0; i < ruleOrgRows.Length; i++)
                    {
                        string oOrgKey = ruleOrgRows[i][dsRules.RULE_X_ORDERING_ORG.ORDERING_ORG_KEYColumn].ToString();
                        OrderingOrganization.ORDERING_ORGANIZATIONRow[] orderOrgRows = (OrderingOrganization.ORDERING_ORGANIZATIONRow[])dsOderingOrg.ORDERING_ORGANIZATION.Select(String.Format("{0} = {1}", dsOderingOrg.ORDERING_ORGANIZATION.ORDERING_ORGANIZATION_KEYColumn.ColumnName, oOrgKey));

                        if (orderOrgRows.Length != 0)
                        {
                            decimal ooKey = decimal.Parse(orderOrgRows[0][dsOderingOrg.ORDERING_ORGANIZATION.ORDERING_ORGANIZATION_KEYColumn].ToString());
                            string ooName = orderOrgRows[0][descColumnName].ToString();

                            ddlInitControl.SetItemChecked(ddlInitControl.GetItemIndexByValueAndDisplay(ooName, ooKey), true);
                            ddlInitControl.UpdateText();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds lsbPerforming and its ';'-joined Tag from the rule's org-structure links. Links
        /// whose structure is missing from the lookup are skipped. Links to 5 and 12 give Tag
        /// "5;12" and two display lines.
        /// </summary>
        private void InitPerformingFacility()
        {
            Logger.Log(125227, "InitPerformingFacility Called");

            // Tag is built by appending, so it is reset first.
            lsbPerforming.Tag = String.Empty;
            string descColumnName = CreateOrgStructureDsiplayName(dsOrgStructure);

            DistributionRule.RULE_X_ORG_STRUCTURERow[] orgStructUsageRows = cmCurrentRow.GetRULE_X_ORG_STRUCTURERows();
            List<string> orgStructDisplays = new List<string>();

            if (orgStructUsageRows.Length != 0)
            {
                for (int i = 0; i < orgStructUsageRows.Length; i++)
                {
                    string orgStructKey = orgStructUsageRows[i][dsRules.RULE_X_ORG_STRUCTURE.ORG_STRUCTURE_KEYColumn].ToString();
                    OrganizationStructure.ORG_STRUCTURERow[] orgStructRows = (OrganizationStructure.ORG_STRUCTURERow[])dsOrgStructure.ORG_STRUCTURE.Select(String.Format("{0} = {1}", dsOrgStructure.ORG_STRUCTURE.ORG_STRUCTURE_KEYColumn.ColumnName, orgStructKey));

                    if (orgStructRows.Length != 0)
                    {
                        decimal osKey = decimal.Parse(orgStructRows[0][dsOrgStructure.ORG_STRUCTURE.ORG_STRUCTURE_KEYColumn].ToString());
                        lsbPerforming.Tag += osKey.ToString() + cOrgStructKeyDelimiter;
                        orgStructDisplays.Add(orgStructRows[0][descColumnName].ToString());
                    }
                }
            }

            lsbPerforming.Items.Clear();
            lsbPerforming.Items.AddRange(orgStructDisplays.ToArray());
            lsbPerforming.DisplayMember = "Value";

            if (!lsbPerforming.Tag.ToString().IsNullEmptyOrSpaces())
            {
                lsbPerforming.Tag = lsbPerforming.Tag.ToString().Remove(lsbPerforming.Tag.ToString().Length - 1);
            }
        }

        private void InitPatientLocation()
        {
            Logger.Log(125227, "InitPatientLocation Called, calling InitOrderingOrg");
            InitOrderingOrg(ddlPatientLocation, "PL");
        }

        /// <summary>
        /// Runs every check and adds one translated line to strError for each problem; focus ends
        /// on the last failing control. When the editor is not bound, no check runs and the result
        /// is true.
        /// </summary>
        private bool ValidateInput(ref StringBuilder strError)
        {
            Logger.Log(125227, "Validating user input");

            // Refreshes the view-group lookup so the check below compares against current store
            // data.
            dsViewGroup = (WorklistViewGroup)RISDataStore.getInstance().getLookupTable(dsViewGroup.DataSetName);

            bool blnIsValid = true;
            if (cmCurrencyManager != null)
            {
                if (String.IsNullOrWhiteSpace(txtRuleName.Text))
                {
                    blnIsValid = false;
                    strError.Append(GUIIntercept.ApplyTranslation("Missing rule name") + "\n");
                    txtRuleName.Focus();
                }

                if (ddlDocType.SelectedItem == null)
                {
                    blnIsValid = false;
                    strError.Append(GUIIntercept.ApplyTranslation("Please select a document type") + "\n");
                    ddlDocType.Focus();
                }

                if (ddlWL.SelectedItem == null)
                {
                    blnIsValid = false;
                    strError.Append(GUIIntercept.ApplyTranslation("Please select a baseline worklist") + "\n");
                    ddlWL.Focus();
                }


                // A chosen group view must belong to the chosen worklist, compared by worklist
                // name. The selected view group must still exist in the refreshed lookup.
                if (ddlGroupView.SelectedItem != null && !((KeyValuePair<decimal, string>)ddlGroupView.SelectedItem).Value.IsNullEmptyOrSpaces() && ddlWL.SelectedItem != null)
                {
                    string wlName = dsViewGroup.WORKLIST_VIEW_GROUP.FindByWORKLIST_VIEW_GROUP_KEY(((KeyValuePair<decimal, string>)ddlGroupView.SelectedItem).Key).WORKLIST_NAME;

                    if (wlName != ((KeyValuePair<decimal, string>)ddlWL.SelectedItem).Value)
                    {
                        blnIsValid = false;
                        strError.Append(GUIIntercept.ApplyTranslation("The selected view group does not match the selected worklist") + "\n");
                        ddlGroupView.Focus();
                    }
                }


                // Each filter needs at least one selection. For OS, the ';'-joined Tag of
                // lsbPerforming counts as the selection.
                if (ddlLocationFilter.SelectedItem != null && ((KeyValuePair<string, string>)ddlLocationFilter.SelectedItem).Key != "NO")
                {
                    switch (((KeyValuePair<string, string>)ddlLocationFilter.SelectedItem).Key)
                    {
                        case "OO":
                            if (((object[])ddlOrderingOrg.GetCheckedRows()).Length < 1)
                            {
                                blnIsValid = false;
                                strError.Append(GUIIntercept.ApplyTranslation("Ordering organization was selected as location filter, but no organizations were selected") + "\n");
                                ddlOrderingOrg.Focus();
                            }
                            break;
                        case "OS":
                            if (lsbPerforming.Tag.ToString().IsNullEmptyOrSpaces())
                            {
                                blnIsValid = false;
                                strError.Append(GUIIntercept.ApplyTranslation("Performing facility was selected as location filter, but no organizations were selected") + "\n");
                                lsbPerforming.Focus();
                            }
                            break;
                        case "PL":
                            if (((object[])ddlPatientLocation.GetCheckedRows()).Length < 1)
                            {
                                blnIsValid = false;
                                strError.Append(GUIIntercept.ApplyTranslation("Patient location was selected as location filter, but no organizations were selected") + "\n");
                                ddlPatientLocation.Focus();
                            }
                            break;
                        default:
                            break;
                    }
                }

                if (rbPrint.Checked)
                {
                    if (ddlPrinter.SelectedItem == null)
                    {
                        blnIsValid = false;
                        strError.Append(GUIIntercept.ApplyTranslation("Please select a printer") + "\n");
                        ddlPrinter.Focus();
                    }
                }

                // A weekly recurrence needs at least one checked weekday box in pnlWeek.
                if (rbWeekly.Checked)
                {
                    bool blnChecked = false;
                    foreach (Control c in pnlWeek.Controls)
                    {
                        if (c is CheckBox)
                        {
                            if (((CheckBox)c).Checked)
                            {
                                blnChecked = true;
                            }
                        }
                    }

                    if (!blnChecked)
                    {
                        blnIsValid = false;
                        strError.Append(GUIIntercept.ApplyTranslation("A weekly recurrence was selected, but no days were selected") + "\n");
                    }
                }

                // When the trimmed text ends with ';', the last character of the text is removed
                // and written back to the box. Each ';'-separated piece must then match
                // EmailValidationRegex; the first piece that fails adds one message and stops the
                // loop.
                if (!txtFailedRecipients.Text.IsNullEmptyOrSpaces())
                {
                    if (txtFailedRecipients.Text.Trim().EndsWith(cEmailDelimiter.ToString()))
                    {
                        txtFailedRecipients.Text = txtFailedRecipients.Text.Remove(txtFailedRecipients.Text.Length - 1);
                    }

                    foreach (string eAddr in txtFailedRecipients.Text.Trim().Split(cEmailDelimiter))
                    {
                        if (!Regex.IsMatch(eAddr, r2Common.Properties.Resources.EmailValidationRegex))
                        {
                            blnIsValid = false;
                            strError.Append(GUIIntercept.ApplyTranslation("One or more of the failed recipients email addresses are invalid"));
                            break;
                        }
                    }
                }
            }

            return blnIsValid;
        }

        /// <summary>
        /// Translates leaf controls depth-first. Containers are only walked into, and text boxes,
        /// buttons, combos, pickers, numeric boxes and lists keep their text as entered.
        /// </summary>
        private void ControlsApplyTranslation(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.Controls.Count > 0)
                {
                    ControlsApplyTranslation(c);
                }
                else
                {
                    if (!(c is TextBox) && !(c is Button) && !(c is ComboBox) && !(c is DateTimePicker) && !(c is NumericUpDown) && !(c is ListBox))
                    {
                        c.Text = GUIIntercept.ApplyTranslation(c.Text);
                    }
                }
            }
        }

        #endregion

        #region Fire Data Change

        /// <summary>
        /// Each handler in this group except the two multi-select ones marks the editor changed
        /// only when its control has focus. Values set by Load or by code therefore do not count as
        /// user edits.
        /// </summary>
        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            if (txtDescription.Focused)
            {
                FireDataChange();
            }
        }

        private void ddlDocType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlDocType.Focused)
            {
                FireDataChange();
            }
        }

        private void ddlGroupView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlGroupView.Focused)
            {
                FireDataChange();
            }
        }

        private void ddlGroupBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlGroupBy.Focused)
            {
                FireDataChange();
            }
        }

        private void cbActive_CheckedChanged(object sender, EventArgs e)
        {
            if (cbActive.Focused)
            {
                FireDataChange();
            }
        }

        /// <summary>
        /// Tests btnShowTree's focus, not the focus of a text box.
        /// </summary>
        private void txtPerforming_TextChanged(object sender, EventArgs e)
        {
            if (btnShowTree.Focused)
            {
                FireDataChange();
            }
        }

        private void ddlPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlPrinter.Focused)
            {
                FireDataChange();
            }
        }

        private void udCopies_ValueChanged(object sender, EventArgs e)
        {
            if (udCopies.Focused)
            {
                FireDataChange();
            }
        }

        private void rbPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPrint.Focused)
            {
                FireDataChange();
            }
        }

        private void rbEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (rbEmail.Focused)
            {
                FireDataChange();
            }
        }

        private void rbFax_CheckedChanged(object sender, EventArgs e)
        {
            if (rbFax.Focused)
            {
                FireDataChange();
            }
        }

        private void dtpTime_ValueChanged(object sender, EventArgs e)
        {
            if (dtpTime.Focused)
            {
                FireDataChange();
            }
        }

        private void txtFailedRecipients_TextChanged(object sender, EventArgs e)
        {
            if (txtFailedRecipients.Focused)
            {
                FireDataChange();
            }
        }

        /// <summary>
        /// The multi-select handlers mark the editor changed on every check change, with no focus
        /// test.
        /// </summary>
        private void ddlOrderingOrg_OnCheckedChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        private void ddlPatientLocation_OnCheckedChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        private void cbMon_CheckedChanged(object sender, EventArgs e)
        {
            if (cbMon.Focused)
            {
                FireDataChange();
            }
        }

        private void cbTues_CheckedChanged(object sender, EventArgs e)
        {
            if (cbTues.Focused)
            {
                FireDataChange();
            }
        }

        private void cbWed_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWed.Focused)
            {
                FireDataChange();
            }
        }

        private void cbThurs_CheckedChanged(object sender, EventArgs e)
        {
            if (cbThurs.Focused)
            {
                FireDataChange();
            }
        }

        private void cbFri_CheckedChanged(object sender, EventArgs e)
        {
            if (cbFri.Focused)
            {
                FireDataChange();
            }
        }

        private void cbSat_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSat.Focused)
            {
                FireDataChange();
            }
        }

        private void cbSun_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSun.Focused)
            {
                FireDataChange();
            }
        }

        #endregion

        #region Combo Key handling

        /// <summary>
        /// The test is true for every key except Up, because Down and Return are also not Up. So
        /// any other key, typing included, closes the open list. All six combo handlers use the
        /// same test.
        /// </summary>
        private void ddlDocType_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.KeyCode.Equals(Keys.Up) || e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Return))
            {
                ddlDocType.DroppedDown = false;
            }
        }

        private void ddlWL_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.KeyCode.Equals(Keys.Up) || e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Return))
            {
                ddlWL.DroppedDown = false;
            }
        }

        private void ddlGroupView_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.KeyCode.Equals(Keys.Up) || e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Return))
            {
                ddlGroupView.DroppedDown = false;
            }
        }

        private void ddlGroupBy_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.KeyCode.Equals(Keys.Up) || e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Return))
            {
                ddlGroupBy.DroppedDown = false;
            }
        }

        private void ddlLocationFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.KeyCode.Equals(Keys.Up) || e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Return))
            {
                ddlLocationFilter.DroppedDown = false;
            }
        }

        private void ddlPrinter_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.KeyCode.Equals(Keys.Up) || e.KeyCode.Equals(Keys.Down) || e.KeyCode.Equals(Keys.Return))
            {
                ddlPrinter.DroppedDown = false;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Disposes the designer's component container, then lets the base class dispose the
        /// controls. This raises the Disposed event hooked in the constructor, which runs the
        /// cleanup handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
