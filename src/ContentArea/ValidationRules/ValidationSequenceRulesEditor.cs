/*
 * Edits the order rules whose SQL_EXP equals a query string taken from configuration, and treats
 * each one as a sequence rule. On load, firstInit reads the SPS codes, the OrderRules dataset and
 * the event types, then builds the tree from the matching rows. Double-clicking a node runs
 * changeSelection, and updateData copies that rule's rows into the controls while inSwitchingMode
 * stops change events from firing. Save validates the controls and copies them back into the
 * ORDER_RULES, EVENT_RULES and SEQUENCE_RULES rows. updateDS then writes the dataset and reads it
 * back, and updateData refreshes the panel. _currentRuleKey and _currentTreeNode hold the rule
 * being shown and are shared by almost every method.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ValidationRules
{
    public partial class ValidationSequenceRulesEditor : ContentAreaBase
    {
        #region Data Members
        /// <summary>
        /// Key of the rule shown in the right panel. It stays 0 until a rule is chosen, and
        /// deleteRule and the tree-rebuild code treat 0 as meaning no rule is open.
        /// </summary>
        decimal _currentRuleKey;
        /// <summary>
        /// Set for the whole of updateData, so that filling the controls programmatically does not
        /// raise FireDataChange through DataChange.
        /// </summary>
        bool inSwitchingMode = false;
        /// <summary>
        /// Holds the selected events for the current rule. It has the same single-table,
        /// single-column shape as _dsAllEvents, so the events picker can compare the two.
        /// </summary>
        DataSet _dsSelectedEvents;
        /// <summary>
        /// Replaced by a fresh copy from the datastore after every updateDS. Row objects taken from
        /// it before a save belong to the old copy.
        /// </summary>
        OrderRules _dsOrderRules;
        DataSet _dsAllEvents;
        /// <summary>
        /// Value of SQL_EXP that marks a rule as a sequence rule. It is used both to filter the
        /// tree and to stamp new rules.
        /// </summary>
        string _sequenceRuleQuery;
        DataTable _dtAllSPS;
        /// <summary>
        /// Tree node of the rule being shown. txtDescription_TextChanged writes the description
        /// into it, so it must be set before the description box is filled.
        /// </summary>
        TreeNode _currentTreeNode;
        #endregion

        #region Code
        //// <summary>
        ////  Constructor
        //// </summary> 
        public ValidationSequenceRulesEditor()
        {
            InitializeComponent();
            // The detail panel stays hidden until a rule is chosen, so nothing can be edited while
            // _currentRuleKey is still 0.
            splitContainer1.Panel2.Hide();
        }

        //// <summary>
        ////  The first time that the ValidationSequenceRulesEditor is loaded - The data should only be read
        //// once from the datastore since it is not going to change when navigating away and bakc to the form.
        //// </summary> 
        private void firstInit()
        {
            // SPS code table used as the full list for both sequence pickers and as the schema
            // template in fillDTWithSPS.
            _dtAllSPS = RISDataStore.getInstance().getLookupTable("SPSCodes").Tables["SPS_CODE"];
            // Must be read before populateNodes runs, because populateNodes only shows rows whose
            // SQL_EXP equals this string.
            _sequenceRuleQuery = getSequnceRuleQuery();
            _dsOrderRules = (OrderRules)RISDataStore.getInstance().getLookupTable("OrderRules");

            // Builds a one-column table named EVENT_RULES so the events picker can match rows on
            // the EVENT column against the rule's selected events.
            _dsAllEvents = new DataSet();
            _dsAllEvents.Tables.Add("EVENT_RULES");
            _dsAllEvents.Tables[0].Columns.Add("EVENT");

            string[] allEvevents = ((ServiceWse)RISDataStore.getInstance()).GetEventTypes();

            foreach (string eventType in allEvevents)
            {
                // The "NA" event type is never offered for selection.
                if (eventType != "NA") //if the event type is not asosciated with anything
                {
                    _dsAllEvents.Tables[0].Rows.Add(new object[] { eventType });
                }
            }
            // The combo boxes are filled here, before any rule is opened, because setValueForCbx
            // can only select among items that already exist.
            fillSeverityComboBox();
            fillUserTypeComboBox();
            populateNodes();
        }

        public override ContentAreaBase Open(string fileName)
        {
            // Each call returns a new, unloaded editor, and the file name is not used.
            return new ValidationSequenceRulesEditor();
        }

        private void ValidationSequenceRulesEditor_Load(object sender, EventArgs e)
        {
            firstInit();
        }

        #region tranferring ds to UI
        ////<summary>
        //// Iterating over the ds and inserting the rule into the treeView
        ////</summary> 
        public void populateNodes()
        {
            // The tree is rebuilt from scratch. _currentTreeNode is re-pointed at the new node
            // carrying _currentRuleKey, if that rule is still in the dataset.
            msOrderRulesTree.Nodes.Clear();
            for (int i = 0; i < _dsOrderRules.ORDER_RULES.Rows.Count; i++)
            {
                OrderRules.ORDER_RULESRow orderRuleRow = _dsOrderRules.ORDER_RULES[i];
                // Rules of other kinds share ORDER_RULES and are left out of this editor.
                if (orderRuleRow.SQL_EXP != _sequenceRuleQuery)
                {
                    continue;
                }
                TreeNode node = new TreeNode(orderRuleRow.DESCRIPTION.ToString());
                // The tag carries the decimal RULE_KEY, which changeSelection and the delete menu
                // cast back to decimal.
                node.Tag = orderRuleRow.RULE_KEY;
                msOrderRulesTree.Nodes.Add(node);
                if (_currentRuleKey == orderRuleRow.RULE_KEY)
                    _currentTreeNode = node;
            }
        }

        private void fillSeverityComboBox()
        {
            ((ComboBox)cbxSeverity).Items.Add(new { Display = "Warning", ID = 1 });
            ((ComboBox)cbxSeverity).Items.Add(new { Display = "Error", ID = 2 });
            cbxSeverity.ValueMember = "ID";
            cbxSeverity.DisplayMember = "Display";
            
        }

        private void fillUserTypeComboBox()
        {
            ((ComboBox)cbxUserType).Items.Add(new { Display = "Everyone", ID = 0 });
            ((ComboBox)cbxUserType).Items.Add(new { Display = "R2IUser", ID = 1 });
            ((ComboBox)cbxUserType).Items.Add(new { Display = "Application User", ID = 2 });
            cbxUserType.ValueMember = "ID";
            cbxUserType.DisplayMember = "Display";
        }

        private void fillEventTypes()
        {
            // Clone copies only the table schema, so the selection starts empty and is then filled
            // with the EVENT values of the current rule's EVENT_RULES rows.
            _dsSelectedEvents = _dsAllEvents.Clone();
            OrderRules.EVENT_RULESRow[] re = (OrderRules.EVENT_RULESRow[])_dsOrderRules.EVENT_RULES.Select("RULE_KEY=" + _currentRuleKey);
            foreach (OrderRules.EVENT_RULESRow row in re)
                _dsSelectedEvents.Tables[0].Rows.Add(new object[] { row.EVENT });
            multiselectionPicker1.changesMade += new MultiselectionPicker.changedMadeDelegate(ugPickerEvents_changesMade);
            // The picker receives all events and the rule's selected events, and matches them on
            // the EVENT column.
            multiselectionPicker1.loadData(_dsAllEvents.Tables["EVENT_RULES"], _dsSelectedEvents.Tables["EVENT_RULES"], null, false, "EVENT", "EVENT");
        }

        void ugPickerEvents_changesMade()
        {
            FireDataChange();
        }

        private void fillSPSUgs()
        {
            // Each rule is expected to own SEQUENCE_RULES rows with SEQ_ORDER 1 and 2, as
            // addNewRule creates them. Rows with other orders are ignored.
            OrderRules.SEQUENCE_RULESRow[] sequenceRowsOrder = _dsOrderRules.ORDER_RULES.FindByRULE_KEY(_currentRuleKey).GetSEQUENCE_RULESRows();
            for (int i = 0; i < sequenceRowsOrder.Length; i++)
            {
                // Order 1 feeds the first picker only. A null SPS becomes "", which loads an empty
                // selection.
                if (sequenceRowsOrder[i].SEQ_ORDER == 1)
                    fillSPSUG(mspFirstSPS, sequenceRowsOrder[i].IsSPSNull() == false ? sequenceRowsOrder[i].SPS : "");
                else
                    if (sequenceRowsOrder[i].SEQ_ORDER == 2)
                    {
                        fillSPSUG(mspSecondSPS, sequenceRowsOrder[i].IsSPSNull() == false ? sequenceRowsOrder[i].SPS : "");
                        // Minimum time and unit are kept on the order-2 row. NumericUpDown raises
                        // an exception for a value outside its Minimum and Maximum, so MIN_TIME
                        // must fall in that range.
                        numMinTime.Value = sequenceRowsOrder[i].MIN_TIME;
                        // Setting Text on a DropDownList combo selects the matching item, for
                        // example "HOURS". A value that is not in the list leaves no matching
                        // selection.
                        cboTimeUnit.Text = sequenceRowsOrder[i].TIME_UNIT;
                    }
            }
        }

        private void fillSPSUG(MultiselectionPicker pickerToUpdate, string spsTXT)
        {
            // The selection table holds only keys. The picker is told to match on SPS_CODE_KEY
            // against _dtAllSPS, which supplies the displayed code and description.
            DataTable dtToLoad = fillDTWithSPS(spsTXT);
            pickerToUpdate.loadData(_dtAllSPS, dtToLoad, new string[] { "SPS_CODE_KEY", "DESCRIPTION" }, false, "SPS_CODE_KEY");
        }

        void msp_changesMade()
        {
            FireDataChange();
        }
        #endregion

        #region SPS
        ////<summary>
        //// This function converts a string with sps keys into a dt with records of sps (based on _dtAllSPS)
        ////</summary> 
        private DataTable fillDTWithSPS(string spsTXT)
        {
            // The result has the same columns as _dtAllSPS. CODE and DESCRIPTION are left blank
            // because only the key is used for matching.
            DataTable res = _dtAllSPS.Clone();
            // For example, "12,7" yields rows with keys 12 and 7.
            string[] spsKeysToAdd = spsTXT.Split(',');
            foreach (string st_keyToAdd in spsKeysToAdd)
            {
                // The default "," that addNewRule stores on the second sequence row splits into
                // two empty strings. Both are skipped here, giving an empty selection.
                if (String.IsNullOrEmpty(st_keyToAdd)) { continue; }
                DataRow newRow = res.NewRow();
                // A piece that is not an integer makes int.Parse throw a FormatException.
                newRow["SPS_CODE_KEY"] = int.Parse(st_keyToAdd);
                newRow["CODE"] = "";
                newRow["DESCRIPTION"] = "";
                res.Rows.Add(newRow);
            }
            return res;
        }

        ////<summary>
        //// This function converts a table with sps's records into a string.
        ////</summary> 
        private string fillStringWithSPS(DataTable dataTable)
        {
            // This reverses fillDTWithSPS. For example, rows with keys 12 and 7 give "12,7", and
            // an empty table gives "".
            StringBuilder changesSpsToDs = new StringBuilder();
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                DataRow dr = dataTable.Rows[i];
                // The SPS_CODE_KEY column of the picker's table must hold decimal values, or this
                // unboxing cast throws.
                changesSpsToDs.Append(((decimal)dr["SPS_CODE_KEY"]).ToString());
                if (i < dataTable.Rows.Count - 1)
                    changesSpsToDs.Append(",");
            }
            return changesSpsToDs.ToString();
        }
        #endregion

        ////<summary>
        //// This function transfers the data from the dataset to the UI.
        ////</summary> 
        private void updateData()
        {
            // From here to the end of the method, control events only run their UI side effects
            // and report no changes.
            inSwitchingMode = true;
            // The rule is looked up by key in the current dataset copy, so this also works
            // straight after updateDS has replaced _dsOrderRules.
            OrderRules.ORDER_RULESRow orderRow = _dsOrderRules.ORDER_RULES.FindByRULE_KEY(_currentRuleKey);

            if (!orderRow.IsDESCRIPTIONNull())
                txtDescription.Text = orderRow.DESCRIPTION;
            else
                txtDescription.Text = "";
            if (!orderRow.IsWARNING_MSGNull())
                txtWarningMessage.Text = orderRow.WARNING_MSG;
            else
                txtWarningMessage.Text = "";
            // Only "Y" counts as active. Any other value, or null, leaves the box unchecked.
            if (orderRow.IsACTIVENull() == false)
                chkActive.Checked = (orderRow.ACTIVE == "Y") ? true : false;
            else
                chkActive.Checked = false;
            // WARNING_SEVERITY and USER_TYPE are decimal columns and are cast to int to match the
            // combo item IDs.
            setValueForCbx(cbxSeverity, (int)orderRow.WARNING_SEVERITY);
            setValueForCbx(cbxUserType, (int)orderRow.USER_TYPE);
            fillEventTypes();
            fillSPSUgs();
            // Filling the controls may already have marked changes, so the change state is reset
            // before editing starts.
            ClearChanges();
            txtDescription.Focus();
            inSwitchingMode = false;
        }

        ////<summary>
        //// Select the right value for a cbx by giving it a match numeric value.
        ////</summary> 
        private void setValueForCbx(Combobox cbx, int value)
        {
            // The loop selects the first item whose ID equals the value. If no item matches, the
            // current selection is left as it was.
            for (int i = 0; i < cbx.Items.Count; i++)
            {
                if (getValueFromAnonType(cbx.Items[i]) == value)
                {
                    cbx.SelectedIndex = i;
                    return;
                }
            }
        }

        ////<summary>
        //// Retrieves the numeric value from a cbx
        ////</summary> 
        private int getValueFromAnonType(object obj)
        {
            // This instance only supplies a type. C# gives anonymous types with the same property
            // names, types and order in one assembly the same type, so the cast to the combo
            // items' type succeeds.
            var typeHolder = new { Display = "", ID = 0 };
            typeHolder = Cast(typeHolder, obj);
            return typeHolder.ID;
        }

        // Cast with type inference.
        T Cast<T>(T typeHolder, object x)
        {
            // T is inferred from the holder argument, which lets the code name the anonymous type
            // in a cast.
            return (T)x;
        }

        #region tranferring UI to DS
        ////<summary>
        //// When save is clicked we check that the ui is valid, and transfer all the data from the UI into the _dsOrderRules.
        //// Then we call updateLookupTable to apply the changes.
        ////</summary> 
        public override bool Save()
        {
            // All validation messages are collected and shown together in one box, and nothing is
            // written unless the list stays empty.
            StringBuilder sbOrderRulesErrors = new StringBuilder();
            if (txtDescription.Text == "")
                sbOrderRulesErrors.Append("Please insert description\n");
            else
            {
                //check that the description isn't dup
                int sameDescriptionCount = 0;
                // The current rule's own node already shows this description, because
                // txtDescription_TextChanged keeps it in sync. A duplicate therefore means a count
                // above 1.
                for (int curNodeToCheck = 0; curNodeToCheck < msOrderRulesTree.Nodes.Count; curNodeToCheck++)
                {
                    if (msOrderRulesTree.Nodes[curNodeToCheck].Text == txtDescription.Text)
                        sameDescriptionCount++;
                }
                if (sameDescriptionCount > 1)
                    sbOrderRulesErrors.Append("Description already exists\n");
            }
            if (txtWarningMessage.Text == "")
                sbOrderRulesErrors.Append("Please insert warning message\n");

            // Either both pickers have selections or both are empty. Exactly one empty picker is
            // rejected.
            if( ((mspFirstSPS.getSelectedCount() == 0) && (mspSecondSPS.getSelectedCount() > 0)) 
                || ((mspFirstSPS.getSelectedCount() > 0) && (mspSecondSPS.getSelectedCount() == 0)))
                sbOrderRulesErrors.Append("Please select both sequence exams\n");

            if (sbOrderRulesErrors.Length > 0)
            {
                MessageBoxCS.Show(sbOrderRulesErrors.ToString());
                return false;
            }
            //Get ORDER_RULES row and update fields
            OrderRules.ORDER_RULESRow orderRow = _dsOrderRules.ORDER_RULES.FindByRULE_KEY(_currentRuleKey);
            // Combo IDs are ints and are widened to decimal to compare with the row columns.
            decimal userType = (decimal)getValueFromAnonType(((ComboBox)cbxUserType).SelectedItem);
            decimal severity = (decimal)getValueFromAnonType(((ComboBox)cbxSeverity).SelectedItem);
            string StatusStr = chkActive.Checked ? "Y" : "N";
            // Each field is assigned only when it is null or differs from the control's value.
            if (orderRow.IsACTIVENull() || orderRow.ACTIVE != StatusStr)
                orderRow.ACTIVE = StatusStr;
            if (orderRow.IsDESCRIPTIONNull() || orderRow.DESCRIPTION != txtDescription.Text)
                orderRow.DESCRIPTION = txtDescription.Text;
            if (orderRow.IsUSER_TYPENull() || orderRow.USER_TYPE != userType)
                orderRow.USER_TYPE = userType;
            if (orderRow.IsWARNING_MSGNull() || orderRow.WARNING_MSG != txtWarningMessage.Text)
                orderRow.WARNING_MSG = txtWarningMessage.Text;
            if (orderRow.IsWARNING_SEVERITYNull() || orderRow.WARNING_SEVERITY != severity)
                orderRow.WARNING_SEVERITY = severity;

            #region EVENT_RULES
            //taking care of the events multiselectionpicker
            DataTable selectedEvents = multiselectionPicker1.getSelectedDataDT();
            // The first pass deletes this rule's EVENT_RULES rows whose EVENT is no longer
            // selected in the picker.
            DataRow[] events_rules = _dsOrderRules.EVENT_RULES.Select("RULE_KEY=" + _currentRuleKey);
            // Reset after each stored row, so every row is checked against the selection on its
            // own.
            bool foundEqual = false; //did found an event at the ds in the uis selected events
            for (int i = 0; i < events_rules.Length; i++)
            {
                for (int j = 0; j < selectedEvents.Rows.Count; j++)
                {
                    if ((string)events_rules[i]["EVENT"] == (string)selectedEvents.Rows[j]["EVENT"])
                    {
                        foundEqual = true;
                        break;
                    }
                }
                if (!foundEqual)
                    events_rules[i].Delete();
                else
                    foundEqual = false;
            }

            // The second pass adds a row for each selected event that has no row for this rule
            // yet.
            for(int i = 0; i < selectedEvents.Rows.Count; i++)
            {
                string curEventType = (string)selectedEvents.Rows[i]["EVENT"];
                // Single quotes are doubled so that an event name containing a quote stays one
                // string literal in the DataTable filter expression.
                if (_dsOrderRules.EVENT_RULES.Select("RULE_KEY=" + _currentRuleKey + " AND EVENT='" + curEventType.Replace("'", "''") + "'").Length == 1)
                    continue;
                else if (_dsOrderRules.EVENT_RULES.Select("RULE_KEY=" + _currentRuleKey + " AND EVENT='" + curEventType.Replace("'", "''") + "'").Length == 0)
                {
                    OrderRules.EVENT_RULESRow newRule = _dsOrderRules.EVENT_RULES.NewEVENT_RULESRow();
                    newRule.EVENT = curEventType;
                    newRule.RULE_KEY = _currentRuleKey;
                    _dsOrderRules.EVENT_RULES.AddEVENT_RULESRow(newRule);
                }
            }
            #endregion

            #region SEQUENCE_RULES
            //taking care of the the 2 separate multiselectionpickers
            OrderRules.SEQUENCE_RULESRow[] sequenceRowsOrder = orderRow.GetSEQUENCE_RULESRows();
            // Writes the pickers back as comma-separated key strings. Order 1 gets the first
            // picker; order 2 gets the second picker plus the minimum time and unit.
            for (int i = 0; i < sequenceRowsOrder.Length; i++)
            {
                if (sequenceRowsOrder[i].SEQ_ORDER == 1)
                    sequenceRowsOrder[i].SPS = fillStringWithSPS(mspFirstSPS.getSelectedDataDT());
                else if (sequenceRowsOrder[i].SEQ_ORDER == 2)
                {
                    sequenceRowsOrder[i].MIN_TIME = numMinTime.Value;
                    sequenceRowsOrder[i].TIME_UNIT = cboTimeUnit.Text;
                    sequenceRowsOrder[i].SPS = fillStringWithSPS(mspSecondSPS.getSelectedDataDT());
                }
            }
            #endregion
            // This writes and reloads the dataset. orderRow and the other rows used above belong
            // to the copy that is replaced here.
            updateDS();
            HasChanges = false;
            // Refills the panel from the reloaded data and resets the change state.
            updateData();
            return true;
        }



        ////<summary>
        //// This function updates the _dsOrderRules in the datastore and reads it again.
        ////</summary> 
        private void updateDS()
        {
            // Sends all pending row changes to the datastore. The dataset is then read again, so
            // local state matches what was stored.
            RISDataStore.getInstance().updateLookupTable(_dsOrderRules);
            _dsOrderRules = (OrderRules)RISDataStore.getInstance().getLookupTable("OrderRules");
        }
        #endregion
        #endregion

        #region Events
        ////<summary>
        //// if the ds changed, we send the behind the scenes data change event
        ////</summary> 
        private void _sequenceRuleControlHandler_dataChangedEvent()
        {
            FireDataChange();
        }

        ////<summary>
        //// Checks if the UI value changed the for check the valid values of the control. called from multiple events.
        ////</summary> 
        private void DataChange(object sender, EventArgs e)
        {
            // Changes made while updateData fills the controls are not reported.
            if (!inSwitchingMode)
                FireDataChange();
        }

        private void btnAddNewOrderRule_Click(object sender, EventArgs e)
        {
            addNewRule();
        }

        ////<summary>
        //// Checks if any changes exists and aske the user whether to save the changes or not 
        ////</summary> 
        private DialogResult showMsgIfChangesMade()
        {
            // With no pending changes this returns No, and changeSelection then moves on without
            // prompting.
            if (HasChanges)
            {
                string message = "'{0}' has changes. Do you want to save them?";

                // The prompt names the rule by its stored DESCRIPTION from the dataset, not by the
                // text currently typed in the box.
                return MessageBoxCS.Show(String.Format(message, _dsOrderRules.ORDER_RULES.FindByRULE_KEY(_currentRuleKey).DESCRIPTION), "Closing", MessageBoxButtons.YesNoCancel);
            }
            else
                return DialogResult.No;
        }

        ////<summary>
        //// Given a set of rows, delete all of them.
        ////</summary> 
        private void deleteRows(DataRow[] rowsToDelete)
        {
            // Delete only marks each row. Removal is sent to the datastore later by updateDS.
            for (int j = 0; j < rowsToDelete.Length; j++)
                rowsToDelete[j].Delete();
        }

        ////<summary>
        //// Given a rule, delete it from the ds and the UI.
        ////</summary> 
        private void deleteRule(decimal ruleKeyToDelete)
        {
            // A tag of 0 cannot match a stored rule, so nothing is asked or deleted.
            if (ruleKeyToDelete == 0) //didn't click on an exisiting node., so return
                return;
            // The prompt uses the selected node's text. The caller has already checked that a node
            // is selected.
            if (MessageBoxCS.Show(String.Format("Are you sure you want to delete the item {0}?", msOrderRulesTree.SelectedNode.Text), "Deletion of Sequence Rules", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            OrderRules.ORDER_RULESRow rowToDelete = _dsOrderRules.ORDER_RULES.FindByRULE_KEY(ruleKeyToDelete);
            OrderRules.SEQUENCE_RULESRow[] srRowsToDelete = rowToDelete.GetSEQUENCE_RULESRows();
            OrderRules.EVENT_RULESRow[] erRowsToDelete = rowToDelete.GetEVENT_RULESRows();
            // Child EVENT_RULES and SEQUENCE_RULES rows are marked before the parent ORDER_RULES
            // row.
            deleteRows(erRowsToDelete);
            deleteRows(srRowsToDelete);
            rowToDelete.Delete();
            updateDS();
            // The tree is rebuilt without the deleted rule, and _currentTreeNode moves to the
            // rebuilt node of the open rule.
            populateNodes();
            // If the open rule was deleted, the panel is hidden and its changes dropped. Otherwise
            // the rebuilt node shows the stored description, so it is overwritten with the typed
            // text to keep any unsaved rename visible.
            if (_currentRuleKey == ruleKeyToDelete) //the deleted rule is the rule that is presetlyu shown
            {
                splitContainer1.Panel2.Hide();
                ClearChanges();
            }
            else if (_currentRuleKey != 0) //to preven the new rule bug
                _currentTreeNode.Text = txtDescription.Text;
        }

        ////<summary>
        //// On the description change - set the change in the UI and alert the user if necessary.
        ////</summary> 
        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            // Reports the edit, unless updateData is filling the box.
            DataChange(sender, e);
            // Renames the open rule's node as the user types. _currentTreeNode must already point
            // at that node.
            _currentTreeNode.Text = txtDescription.Text;
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //deleting case
            if (msOrderRulesTree.SelectedNode == null)
                return;
            // The tag holds the decimal RULE_KEY set in populateNodes.
            deleteRule((decimal)msOrderRulesTree.SelectedNode.Tag);
        }

        private void addNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addNewRule();
        }
        #endregion

        #region Add New
        ////<summary>
        //// Gets a new default name of rule for adding
        ////</summary> 
        private string getNewDescriptionName()
        {
            // Appends the first free number starting at 2. For example, with "New Sequence Rule"
            // and "New Sequence Rule 2" already in the tree, the result is "New Sequence Rule 3".
            string prefix = "New Sequence Rule";
            string st_nameToCheck = prefix;
            int index = 2;
            for (int i = 0; i < msOrderRulesTree.Nodes.Count; i++)
            {
                if (msOrderRulesTree.Nodes[i].Text == st_nameToCheck)
                {
                    st_nameToCheck = prefix + " " + (index);
                    index++;
                    // Restarts the scan, since an earlier node could match the new candidate.
                    i = -1;
                }
            }
            return st_nameToCheck;
        }

        ////<summary>
        ////Opens the input window to allow the user to type a description and updates the ds with the new rule.
        ////</summary> 
        private void addNewRule()
        {
            string description = "";
            
            // The dialog asks for a rule name of at most 30 characters.
            FrmNewDataWindow frmNewValidationRule = new FrmNewDataWindow();
            frmNewValidationRule.mNewComponentTypeName = "Rule";
            frmNewValidationRule.FormBorderStyle = FormBorderStyle.FixedDialog;
            frmNewValidationRule.mMaxLength = 30;
            frmNewValidationRule.StartPosition = FormStartPosition.CenterScreen;
           
            // The dialog is shown again after each name that matches an existing node, and the
            // loop ends once a name is unique or the dialog is not confirmed with OK.
            while (frmNewValidationRule.ShowDialog() == DialogResult.OK)
            {
                bool found = true;
                for (int i = 0; i < msOrderRulesTree.Nodes.Count; i++)
                {
                    if (msOrderRulesTree.Nodes[i].Text == frmNewValidationRule.input.Text)
                    {
                        found = false;
                        MessageBoxCS.Show("An existing Validation Rule already exists with that name");
                        break;
                    }

                }
                if (found)
                {
                    description = frmNewValidationRule.input.Text;
                    break;
                }
            }
            

            // Cancelling the dialog, or confirming it with an empty name, leaves description as
            // "", and no rule is created.
            if (description == "")  //didn't provide new description, so we shoudn't create a new rule
                return;

            // A new rule starts active, with severity 1, user type 0 and a placeholder warning
            // message. It gets the sequence query so populateNodes lists it.
            OrderRules.ORDER_RULESRow newOrder = _dsOrderRules.ORDER_RULES.NewORDER_RULESRow();
            newOrder.ACTIVE = "Y";
            newOrder.SQL_EXP = _sequenceRuleQuery;
            newOrder.WARNING_MSG = "Default warning message";
            newOrder.WARNING_SEVERITY = 1;
            newOrder.USER_TYPE = 0;
            newOrder.DESCRIPTION = description;
            _dsOrderRules.ORDER_RULES.AddORDER_RULESRow(newOrder);

            //defalut inserting 2 sequences rules
            for (int i = 0; i < 2; i++)
            {
                // Creates the two rows that fillSPSUgs and Save expect, with SEQ_ORDER 1 and 2,
                // linked to the new rule through ORDER_RULESRow.
                OrderRules.SEQUENCE_RULESRow sequencerule = _dsOrderRules.SEQUENCE_RULES.NewSEQUENCE_RULESRow();
                sequencerule.ORDER_RULESRow = newOrder;
				sequencerule.SEQ_ORDER = i + 1;
                if (i == 1)
                {
                    // Only the order-2 row gets an SPS value and the defaults of 30 MINUTES.
                    // MIN_TIME is read from that row alone.
                    sequencerule.SPS = ",";
                    sequencerule.TIME_UNIT = "MINUTES";
                    sequencerule.MIN_TIME = 30;
                }
                _dsOrderRules.SEQUENCE_RULES.AddSEQUENCE_RULESRow(sequencerule);
            }

            // The rule is stored first and then reloaded, so the tree and selection use the key
            // returned by the datastore.
            updateDS();
            populateNodes();
            // The new rule is taken to be the last node after the rebuild. changeSelection still
            // prompts about unsaved changes on the rule that was open.
            changeSelection(msOrderRulesTree.Nodes[msOrderRulesTree.Nodes.Count - 1]);
        }
        #endregion

        ////<summary>
        //// On Enter event - Marking the text that the user can erase it easily.
        ////</summary> 
        private void txtEnter_Enter(object sender, EventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        #region selection changes
        ////<summary>
        //// On Enter event - Marking the text that the user can erase it easily.
        ////</summary> 
        private void richTxtEnter_Enter(object sender, EventArgs e)
        {
            ((RichTextBox)sender).SelectAll();
        }

        private void msOrderRulesTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A TreeView does not select a node on right-click by itself, so the click selects it
            // here and the context menu's Delete acts on the clicked node.
            msOrderRulesTree.SelectedNode = e.Node;
        }

        private void msOrderRulesTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only a left double-click opens a rule.
            if (e.Button == MouseButtons.Left)
                changeSelection(e.Node);
        }

        ////<summary>
        //// Changing the selection ot another rule:
        ////</summary> 
        private void changeSelection(TreeNode node)
        {
            // The panel is shown before the checks below, so it also becomes visible when the same
            // rule is chosen again.
            splitContainer1.Panel2.Show();
            decimal newKey = (decimal)node.Tag;
            // Choosing the rule that is already open does nothing more.
            if (_currentRuleKey != newKey)
            {
                // Yes saves first and stays on the current rule if validation fails. Cancel stays
                // on the current rule. No discards the edits.
                DialogResult dr = showMsgIfChangesMade();
                if (dr == DialogResult.Yes)
                {
                    if (!Save())
                        return;
                }
                else if (dr == DialogResult.Cancel)
                    return;
                // Whichever way the prompt was answered, no change state carries over to the next
                // rule.
                ClearChanges();
            }
            else // clicking on the existing row
                return;
            // Key and node are set before updateData, because filling txtDescription renames
            // _currentTreeNode.
            _currentRuleKey = newKey;
            _currentTreeNode = node;
            updateData();
        }

        #endregion

        private string getSequnceRuleQuery()
        {
            // The configured OrderRulesSequenceQuery string identifies sequence rules by their
            // SQL_EXP value.
            return ((SystemConfiguration)GUIConfiguration.getInstance()).getString("OrderRulesSequenceQuery");
        }
    }

}
