/*
 * Edits the validation rules held in the "OrderRules" lookup table: a tree on the left lists the
 * rules and a detail panel on the right edits the one chosen. On Load, firstInit reads the lookup
 * table, the event types and the sequence-rule query, fills the combo boxes and builds the tree.
 * Double-clicking a node runs changeSelection, which offers to save pending edits and then calls
 * updateData to copy the row into the controls. Save checks the inputs and the SQL, writes the
 * fields and the event links back into the row, and sends the whole dataset through updateDS.
 * updateDS also reloads the table, so rows are always looked up again by _currentRuleKey rather
 * than kept.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker;

using Velneto.RISr2.Configuration;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.r2Common.Controls;
using System.Data.SqlClient;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ValidationRules
{
    public partial class ValidationRulesEditor : ContentAreaBase
    {
        /// <summary>
        /// RULE_KEY of the rule shown in the detail panel; 0, the default, means no rule is
        /// selected, and deleteRule treats 0 as nothing to delete.
        /// </summary>
        private decimal _currentRuleKey;
        /// <summary>
        /// Events linked to the current rule, rebuilt by fillEventTypes with the same one-column
        /// schema as _dsAllEvents.
        /// </summary>
        private DataSet _dsSelectedEvents;

        /// <summary>
        /// Local copy of the lookup table; it is replaced by a fresh copy after every updateDS
        /// call.
        /// </summary>
        private Velneto.RISr2.Datastore.WebReference.OrderRules _dsOrderRules;
        /// <summary>
        /// Every event type offered in the picker, in a single EVENT column of table EVENT_RULES.
        /// </summary>
        private DataSet _dsAllEvents;

        /// <summary>
        /// Set while updateData fills the controls, so that DataChange does not report those
        /// programmatic edits as user changes.
        /// </summary>
        private bool inSwitchingMode = false;
        /// <summary>
        /// Rules whose SQL_EXP equals this configured query are left out of the tree.
        /// </summary>
        private string _sequenceRuleQuery;

        /// <summary>
        /// Tree node of the current rule, renamed live as the description is typed.
        /// </summary>
        private TreeNode _currentTreeNode;

        /// <summary>
        /// DisplayNameSingular must be set for all Content Areas.
        /// </summary>

        public ValidationRulesEditor()
        {
            // The detail panel stays hidden until changeSelection shows it for a chosen rule.
            InitializeComponent();
            //hide panel until rule is selected
            splitContainer1.Panel2.Hide();
        }

        /// <summary>
        /// will be done once at initialization
        /// </summary>
        private void firstInit()
        {
            // Must be read before populateNodes, which filters on it.
            _sequenceRuleQuery = getSequnceRuleQuery();

            _dsOrderRules = (Velneto.RISr2.Datastore.WebReference.OrderRules)RISDataStore.getInstance().getLookupTable("OrderRules");

            // Built by hand so the picker gets a table whose EVENT column matches the one
            // fillEventTypes fills.
            _dsAllEvents = new DataSet();
            _dsAllEvents.Tables.Add("EVENT_RULES");
            _dsAllEvents.Tables[0].Columns.Add("EVENT");

            string[] eventTypes = RISDataStore.getInstance().GetEventTypes();
            foreach (string eType in eventTypes)
            {
                // The "NA" event type is never offered.
                if (eType!="NA")
                    _dsAllEvents.Tables[0].Rows.Add(new object[] { eType });
            }

            fillSeverityComboBox();
            fillUserTypeComboBox();

            // Runs last because it needs both _dsOrderRules and _sequenceRuleQuery.
            populateNodes();
        }

        private void _sequenceRuleControlHandler_dataChangedEvent()
        {
            FireDataChange();
        }

        public override ContentAreaBase Open(String fileName)
        {
            return new ValidationRulesEditor();
        }

        /// <summary>
        /// Rebuilds the tree from the current rows, storing each RULE_KEY in the node Tag, which
        /// later code casts back to decimal. Because the nodes are new objects, _currentTreeNode is
        /// pointed again at the node whose key matches _currentRuleKey.
        /// </summary>
        public void populateNodes()
        {
            msOrderRulesTree.Nodes.Clear();
            for (int i = 0; i < _dsOrderRules.ORDER_RULES.Rows.Count; i++)
            {
                OrderRules.ORDER_RULESRow r = _dsOrderRules.ORDER_RULES[i];
                if (r.SQL_EXP == _sequenceRuleQuery)   // do not use the sequence rules in this Editor
                    continue;

                TreeNode tn = new TreeNode(r.DESCRIPTION.ToString());
                tn.Tag = r.RULE_KEY;
                msOrderRulesTree.Nodes.Add(tn);

                if (_currentRuleKey == r.RULE_KEY)
                    _currentTreeNode = tn;
             }
        }

        /// <summary>
        /// Items are anonymous objects; getValueFromAnonType reads their ID back, so every item
        /// must keep this exact shape (a string Display, then an int ID).
        /// </summary>
        private void fillSeverityComboBox()
        {
            cbxSeverity.Items.Add(new { Display = "Warning", ID = 1 });
            cbxSeverity.Items.Add(new { Display = "Error", ID = 2 });

            cbxSeverity.ValueMember = "ID";
            cbxSeverity.DisplayMember = "Display";

        }
        private void fillUserTypeComboBox()
        {
            cbxUserType.Items.Add(new { Display = "Everyone", ID = 0 });
            cbxUserType.Items.Add(new { Display = "R2IUser", ID = 1 });
            cbxUserType.Items.Add(new { Display = "Application User", ID = 2 });
            cbxUserType.ValueMember = "ID";
            cbxUserType.DisplayMember = "Display";
        }

        /// <summary>
        /// Clone copies the schema without rows, so the selected set starts empty and gets one row
        /// per EVENT_RULES row of the current rule. The picker then receives both tables keyed on
        /// EVENT.
        /// </summary>
        private void fillEventTypes()
        {
            _dsSelectedEvents = _dsAllEvents.Clone();
            Velneto.RISr2.Datastore.WebReference.OrderRules.EVENT_RULESRow[] selectedEvents = (Velneto.RISr2.Datastore.WebReference.OrderRules.EVENT_RULESRow[])_dsOrderRules.EVENT_RULES.Select("RULE_KEY=" + _currentRuleKey);
            foreach (Velneto.RISr2.Datastore.WebReference.OrderRules.EVENT_RULESRow selectedEvent in selectedEvents)
                _dsSelectedEvents.Tables[0].Rows.Add(new object[] {selectedEvent.EVENT });

            multiselectionPicker1.changesMade += new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.MultiselectionPicker.MultiselectionPicker.changedMadeDelegate(ugPickerEvents_changesMade);
            multiselectionPicker1.loadData(_dsAllEvents.Tables["EVENT_RULES"], _dsSelectedEvents.Tables["EVENT_RULES"], null, false, "EVENT", "EVENT");
        }

        private void ugPickerEvents_changesMade()
        {
            FireDataChange();
        }

        /// <summary>
        /// Copies the row of _currentRuleKey into the controls, using an empty text or an unchecked
        /// box for null columns; ACTIVE counts as checked only when it is "Y". The combo boxes are
        /// set through their ID values. ClearChanges runs after all controls are filled, so loading
        /// a rule leaves no pending changes.
        /// </summary>
        private void updateData()
        {
            inSwitchingMode = true;
            Velneto.RISr2.Datastore.WebReference.OrderRules.ORDER_RULESRow orderRuleRow = _dsOrderRules.ORDER_RULES.FindByRULE_KEY(_currentRuleKey);
            if (!orderRuleRow.IsDESCRIPTIONNull())
                txtDescription.Text = orderRuleRow.DESCRIPTION;
            else
                txtDescription.Text = "";


            if (!orderRuleRow.IsSQL_EXPNull())
                txtSqlExpression.Text = orderRuleRow.SQL_EXP;
            else
                txtSqlExpression.Text = "";

            if (!orderRuleRow.IsWARNING_MSGNull())
                txtWarningMessage.Text = orderRuleRow.WARNING_MSG;
            else
                txtWarningMessage.Text = "";

            if (!orderRuleRow.IsACTIVENull())
                chkActive.Checked = (orderRuleRow.ACTIVE == "Y" ? true : false);
            else
                chkActive.Checked = false;

            setValueForCbx(cbxSeverity, (int)orderRuleRow.WARNING_SEVERITY);

            setValueForCbx(cbxUserType, (int)orderRuleRow.USER_TYPE);

            fillEventTypes();

            ClearChanges();
            txtDescription.Focus();
            inSwitchingMode = false;
        }

        /// <summary>
        /// Selects the first item whose ID equals value; if no item matches, the current selection
        /// stays as it was.
        /// </summary>
        private void setValueForCbx(Combobox cbx, int value)
        {
            for (Int32 i = 0; i < cbx.Items.Count; i++)
            {
                if (getValueFromAnonType(cbx.Items[i]) == value)
                {
                    cbx.SelectedIndex = i;
                    break;
                }
            }

        }

        /// <summary>
        /// The local anonymous object only supplies its type. The C# compiler gives anonymous types
        /// with the same property names, types and order in one assembly a single type, so Cast can
        /// unbox the combo items as that type. Any other item type throws InvalidCastException.
        /// </summary>
        private int getValueFromAnonType(Object obj)
        {
            var stringInt = new { Display = "", ID = 0 };//anontype
            stringInt = Cast(stringInt, obj);
            return stringInt.ID;
        }

        T Cast<T>(T typeHolder, Object x)
        {
            return (T)x;
        }

        private string getSequnceRuleQuery()
        {
            return GUIConfiguration.getInstance().getString("OrderRulesSequenceQuery");
        }

        /// <summary>
        /// Every edit control is wired to this handler; changes are reported only when they come
        /// from the user.
        /// </summary>
        private void DataChange(object sender, EventArgs e)
        {
            if (!inSwitchingMode)
                FireDataChange();
        }

        private void btnAddNewOrderRule_Click(object sender, EventArgs e)
        {
            addNewRule();
        }

        /// <summary>
        /// Logic:
        ///     0)  check if the changes were made
        ///     1)  if changes done - ask 'do you want to save them?'
        ///         and return the answer (Yes, No or Cancel)
        ///     2) no changes - return No
        /// </summary>
        private DialogResult showMsgIfChangesMade()
        {
            // Returns Yes, No or Cancel from the prompt, or No when nothing has changed. The
            // prompt shows the stored description, not the text being edited.
            DialogResult ret;
            if (this.HasChanges)
            {
 
                string message = "'{0}' has changes. Do you want to save them?";
                ret = MessageBoxCS.Show(string.Format(message, _dsOrderRules.ORDER_RULES.FindByRULE_KEY(_currentRuleKey).DESCRIPTION), "Closing",
                    MessageBoxButtons.YesNoCancel, false);
                return ret;
            }
            return DialogResult.No;
        }

           
        /// <summary>
        /// Starts from "New OrderRule"; on each clash with a node text it moves to the next
        /// numbered name ("New OrderRule 2", then 3, and so on) and keeps scanning.
        /// </summary>
        private string getNewDescriptionName()
        {
            string newName = "New OrderRule";

            string tryName = newName;
            int i = 2;

            for (int x = 0; x < msOrderRulesTree.Nodes.Count; x++)
            {
                if (msOrderRulesTree.Nodes[x].Text == tryName)
                {
                    tryName = newName + " " + i;
                    i++;
                    x = 0;
                }
      
            }
            return tryName;
        }

        /// <summary>
        ///  add new rule
        ///  
        /// </summary>
        private void addNewRule()
        {
            // Stays empty when the dialog is closed with anything but OK, which ends the method
            // without adding a row.
            string newDescription = "";

            FrmNewDataWindow frm = new FrmNewDataWindow();
            frm.mNewComponentTypeName = "Rule";

            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.mMaxLength = 30;
            frm.StartPosition = FormStartPosition.CenterScreen;
            // The dialog is shown again after each name clash until a unique name is entered or
            // the user cancels.
            while (frm.ShowDialog() == DialogResult.OK)
            {
                bool descriptionUnique = true ; // new name is unique by default

                //check against all old descriptions
                for(int x=0; x<msOrderRulesTree.Nodes.Count;x++)
                    if (msOrderRulesTree.Nodes[x].Text == frm.input.Text)
                    {
                        descriptionUnique = false;  // not unique
                        MessageBoxCS.Show("An existing Validation Rule already exists with that name", false);
                        break;
                    }
                
                //we have unique description
                if (descriptionUnique)
                {
                    newDescription = frm.input.Text;
                    break;
                }
                
                //else - not unique...try again
                
            }
            if (newDescription == "")
                return;

            // New rows get default values, including a query that returns no rows. They are saved
            // at once so the reloaded table can supply the key.
            _dsOrderRules.ORDER_RULES.AddORDER_RULESRow("Y", "SELECT 'TRUE' from dual where 0=1", "Default warning message", DateTime.Now, 1,0, newDescription);
            updateDS();
            populateNodes();
            // The new rule is taken to be the last node after the tree is rebuilt from the
            // reloaded table.
            changeSelection(msOrderRulesTree.Nodes[msOrderRulesTree.Nodes.Count-1]);
        }

        private void deleteRows(DataRow[] rowsToDelete)
        {
            for (int i = 0; i < rowsToDelete.Length; i++)
            {
                rowsToDelete[i].Delete();
            }
        }

        /// <summary>
        /// Delete Rule
        /// </summary>
        /// <param name="ruleKeyToDelete"></param>
        private void deleteRule(decimal ruleKeyToDelete)
        {
            // Key 0 means no rule.
            if (ruleKeyToDelete == 0)
                return;

            if (MessageBoxCS.Show(String.Format("Are you sure you want to delete the item {0}?", msOrderRulesTree.SelectedNode.Text), "Deletion of Sequence Rules",
                    MessageBoxButtons.YesNo, false) != DialogResult.Yes)
                return;

            OrderRules.ORDER_RULESRow orRow = _dsOrderRules.ORDER_RULES.FindByRULE_KEY(ruleKeyToDelete);
            OrderRules.EVENT_RULESRow[] eventRows = (OrderRules.EVENT_RULESRow[])orRow.GetEVENT_RULESRows();

            // Child EVENT_RULES rows are removed before their ORDER_RULES parent row.
            deleteRows(eventRows);
            orRow.Delete();

            updateDS();

            populateNodes();

            // If the shown rule was deleted, the panel is hidden and its pending changes are
            // dropped.
            if (_currentRuleKey == ruleKeyToDelete)
            {
                splitContainer1.Panel2.Hide();
                ClearChanges();
            }
            else 
            {
                // populateNodes rebuilt the current node from the stored description, so it gets
                // back any unsaved text still in the text box.
                if (_currentRuleKey != 0)
                    _currentTreeNode.Text = txtDescription.Text;
            }
 
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            DataChange(sender, e);
            // Keeps the tree label in step with the text box; Save depends on this when it counts
            // duplicate descriptions.
            _currentTreeNode.Text = txtDescription.Text;
        }

        private void btnValidateSql_Click(object sender, EventArgs e)
        {
            var result = validateSQl();
            // An empty result counts as success.
            if (result == "")
            {
                MessageBoxCS.Show("SQL was successfully validated");
            }
            else
            {
                MessageBoxCS.Show("SQL is invalid. Details: \n\n"+result,false);
            }
        }
        /// <summary>
        /// Returns an error text, or the server's result for the SQL with its binding variables
        /// removed. The regex finds each colon followed by word characters; for example
        /// ":order_key" becomes ":ORDER_KEY" and passes, while ":FOO" fails at once.
        /// </summary>
        private string validateSQl()
        {
            var bindingVars = new List<string> {":ORDER_KEY", ":PATIENT_PERSON_KEY", ":VISIT_KEY", ":REPORT_KEY", ":USER_PERSON_KEY", ":RULE_KEY" };

            var regex = new System.Text.RegularExpressions.Regex(@":(\w+)");
            var matches = regex.Matches(txtSqlExpression.Text);
            foreach (var match in matches)
            {
                if (!bindingVars.Contains(match.ToString().ToUpper()))
                {
                    return $"Invalid binding variable {match.ToString()}. The available binding variables are: ORDER_KEY, PATIENT_PERSON_KEY, VISIT_KEY, REPORT_KEY, USER_PERSON_KEY, RULE_KEY.";
                }
            }

            //the function validateSQLFunction will not take a form that is beginning with a binding var, so strip all binds off.
            var sqlWithoutBinds = new StringBuilder();
            // A colon writes '0' and starts skipping. Skipping ends only at a space, '(' or ')',
            // and that character is kept. So "KEY = :ORDER_KEY)" becomes "KEY = 0)".
            var inBind = false;
            for (int i = 0; i < txtSqlExpression.Text.Length; i++)
            {
                char curr = txtSqlExpression.Text[i];
                if (curr == ':')
                {
                    inBind = true;
                    sqlWithoutBinds.Append('0');
                }
                else if (curr == ' ' || curr == '(' || curr == ')')
                {
                    inBind = false;
                }

                if (!inBind)
                {
                    sqlWithoutBinds.Append(curr);
                }
            }

            return RISDataStore.getInstance().validateSQLFunction(sqlWithoutBinds.ToString());
        }

        private void addNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addNewRule();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (msOrderRulesTree.SelectedNode == null)
                return;
            // Tag holds the RULE_KEY set by populateNodes.
            deleteRule((decimal)msOrderRulesTree.SelectedNode.Tag);
        }

        private void msOrderRulesTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Right-clicking does not select a node by itself, so this makes the context menu act
            // on the clicked node.
            msOrderRulesTree.SelectedNode = e.Node;
        }

        private void msOrderRulesTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
                changeSelection(e.Node);
        }

        /// <summary>
        /// Clicking the current rule again does nothing. Otherwise a Yes answer must lead to a
        /// successful Save before the switch, Cancel stays on the current rule, and No drops the
        /// edits. Those edits were never written to the row, so updateData later reloads the stored
        /// values.
        /// </summary>
        private void changeSelection(TreeNode node)
        {
            splitContainer1.Panel2.Show();
            decimal newRuleKey = (decimal)node.Tag;

            if (_currentRuleKey != newRuleKey)
            {
                DialogResult result = showMsgIfChangesMade();
                if (result == DialogResult.Yes && !Save())
                    return;
                else if (result == DialogResult.Cancel)
                    return;

                ClearChanges();
            }
            else
                return;

            _currentRuleKey = newRuleKey;
            _currentTreeNode = node;

            updateData();
        }

        private void ValidationRulesEditor_Load(object sender, EventArgs e)
        {
            firstInit();
        }
        /// <summary>
        /// Gathers every input problem into one message and returns false without writing anything
        /// if there is any. Otherwise it updates the row and the event links, sends the dataset,
        /// and reloads the panel.
        /// </summary>
        public override Boolean Save()
        {
            //first check the requirements
            StringBuilder txt = new StringBuilder();      //for joined fields

            if (txtDescription.Text == "")
                txt.Append("Please insert description\n");
            else
            {
                // The current node already carries the typed text, so one match is expected; only
                // a second match means a duplicate.
                int descrCount = 0;
                for (int i = 0; i < msOrderRulesTree.Nodes.Count; i++)
                {
                    if (msOrderRulesTree.Nodes[i].Text == txtDescription.Text)
                        descrCount++;
                }
                if (descrCount > 1)
                    txt.Append("Description already exists\n\n");
            }
            if (txtWarningMessage.Text == "")
                txt.Append("Please insert warning message\n\n");

            if (txtSqlExpression.Text == "")
                txt.Append("Please insert SQL expression\n\n");

            string sql = validateSQl();
            if (!string.IsNullOrEmpty(sql))
                txt.Append("SQL is invalid. Details: \n\n" + sql);


            if (txt.Length != 0)//if any error display message
            {
                MessageBoxCS.Show(txt.ToString(), false);
                return false;
            }
            //else save
            /*
             *  _currentRuleKey
             *  RULE_KEY, ACTIVE, DESCRIPTION, SQL_EXP, USER_TYPE, WARNING_MSG, WARNING_SEVERITY
             */
            OrderRules.ORDER_RULESRow orderRuleRow = _dsOrderRules.ORDER_RULES.FindByRULE_KEY(_currentRuleKey);

            Decimal userTypeID = (decimal)getValueFromAnonType(cbxUserType.SelectedItem);
            Decimal warningSeverityID = (decimal)getValueFromAnonType(cbxSeverity.SelectedItem);
            string active = chkActive.Checked ? "Y" : "N";

            // Each column is written only when it is null or differs from the control value.
            if (orderRuleRow.IsACTIVENull()||orderRuleRow.ACTIVE != active)
                orderRuleRow.ACTIVE = active;

            if (orderRuleRow.IsDESCRIPTIONNull()||orderRuleRow.DESCRIPTION != txtDescription.Text)
                orderRuleRow.DESCRIPTION = txtDescription.Text;

            if (orderRuleRow.IsSQL_EXPNull()||orderRuleRow.SQL_EXP != txtSqlExpression.Text)
                orderRuleRow.SQL_EXP = txtSqlExpression.Text;

            if (orderRuleRow.IsUSER_TYPENull()||orderRuleRow.USER_TYPE != userTypeID)
                orderRuleRow.USER_TYPE = userTypeID;

            if (orderRuleRow.IsWARNING_MSGNull()||orderRuleRow.WARNING_MSG != txtWarningMessage.Text)
                orderRuleRow.WARNING_MSG = txtWarningMessage.Text;

            if (orderRuleRow.IsWARNING_SEVERITYNull()||orderRuleRow.WARNING_SEVERITY != warningSeverityID)
                orderRuleRow.WARNING_SEVERITY = warningSeverityID;

            DataTable ugTable = multiselectionPicker1.getSelectedDataDT();

            // DataTable.Select returns only current rows by default, so rows deleted here no
            // longer match the lookups below.
            DataRow[] existingEvents = _dsOrderRules.EVENT_RULES.Select("RULE_KEY=" + _currentRuleKey);

            bool found = false;

            // Deletes each stored event of this rule that is no longer selected in the picker;
            // found is reset for every row.
            for (int i = 0; i < existingEvents.Length; i++)
            {
                for (int j = 0; j < ugTable.Rows.Count; j++)
                {
                    if ((string)existingEvents[i]["EVENT"] == (string)ugTable.Rows[j]["EVENT"])
                    {
                        found = true;
                        break;
                    }
                }

                if (found==false)
                    existingEvents[i].Delete();
                else
                    found = false;

            }

            // Adds a row for each selected event not yet stored for this rule; existing links are
            // left unchanged.
            for (int i = 0; i < ugTable.Rows.Count; i++)
            {
                string evnt = (string)ugTable.Rows[i]["EVENT"];
                DataRow[] arr = _dsOrderRules.EVENT_RULES.Select("RULE_KEY=" + _currentRuleKey+" AND EVENT='"+evnt+"'");
                if(arr.Length>1)
                {
                    continue;                
                }
                else if(arr.Length==0)
                {
                    OrderRules.EVENT_RULESRow eventRule = _dsOrderRules.EVENT_RULES.NewEVENT_RULESRow();
                    eventRule.EVENT = evnt;
                    eventRule.RULE_KEY = _currentRuleKey;
                    _dsOrderRules.EVENT_RULES.AddEVENT_RULESRow(eventRule);
                    continue;
                }
            }
                
            updateDS();

            // The reset comes before updateData so that reloading starts with no pending changes.
            HasChanges = false;
            updateData();
            return true;
        }

        /// <summary>
        /// Sends all pending changes of the dataset, then replaces it with a fresh copy; any row
        /// held from before is no longer part of _dsOrderRules.
        /// </summary>
        private void updateDS()
        {
            RISDataStore.getInstance().updateLookupTable(_dsOrderRules);
            _dsOrderRules = (Velneto.RISr2.Datastore.WebReference.OrderRules)RISDataStore.getInstance().getLookupTable("OrderRules");
        }

    }
}
