/*
 * Lets the user set the row filter of one join step in a table-path tree: the chosen tree node's
 * Tag holds a TablePathStepProperties whose Filter is read in the constructor and written back on
 * OK. The constructor parses an existing filter into either sequence mode or expression mode.
 * Every radio, text, operator or number change calls SetStatusFilter, which rebuilds SelectedValue
 * from whichever radio button is active. The OK handler saves SelectedValue as the Filter and
 * relabels the node.
 */
using System;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.Controls;
using  System.Text.RegularExpressions;
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.Worklist.ColumnDefinitionContext
{
    public partial class FilterPicker : FormCS
    {
        /// <summary>
        /// Its Tag must be a TablePathStepProperties, since both the constructor and the OK handler
        /// cast it without checking.
        /// </summary>
        private TreeNode SelectedTreeNode;
        /// <summary>
        /// The set of mutually exclusive modes that EnableOnly walks to uncheck the inactive ones.
        /// </summary>
        private RadioButton[] RadioButtons;
        /// <summary>
        /// The filter text that OK will store; null stands for no filter.
        /// </summary>
        public string SelectedValue;
        private RadioButton ActivatedRadioButton; //the radio button that is activated - whether is expression,sequence,none.....
        public FilterPicker(TreeNode m_SelectedTreeNode,bool SequenceIDExists)
        {
            //The tag of the relevant node will have the current info of the filter 
            //first initialize the controls 
            InitializeComponent();
            SelectedTreeNode = m_SelectedTreeNode;
            this.Location = m_SelectedTreeNode.Bounds.Location;

            if (SequenceIDExists)
                RadioSequence.Enabled = true;

            RadioButtons = new RadioButton[] { RadioExpression, RadioSequence, RadioDontFilter };
            TablePathStepProperties ThisNodeProperties = (TablePathStepProperties)SelectedTreeNode.Tag;
            if (!string.IsNullOrEmpty(ThisNodeProperties.Filter))
            {
                    //check whether this is a sequenceid
                    Match SequenceExpression = Regex.Match(ThisNodeProperties.Filter, @"^\s*sequence_id\s*([\>\=\<])\s*(\d+)\s*$");
                    if (SequenceExpression.Success)
                    {
                        // This is set before the operator index changes, because that change
                        // raises SelectedIndexChanged, and SetStatusFilter reads
                        // ActivatedRadioButton.Name.
                        ActivatedRadioButton = RadioSequence;
                        switch (SequenceExpression.Groups[1].Value)
                        {
                            case ">":
                                this.SequenceIDOperation.SelectedIndex = 0;
                                break;
                            case "=":
                                this.SequenceIDOperation.SelectedIndex = 1;
                                break;
                            case "<":
                                this.SequenceIDOperation.SelectedIndex = 2;
                                break;
                        }
                        //set the value of the comobox to be the number in the expression 
                        ComboSequence.Value = int.Parse(SequenceExpression.Groups[2].Value);
                        RadioSequence.Checked = true;
                    }
                    else
                    {
                        //if it isnt a Sequence , its probably an expression
                        ActivatedRadioButton = RadioExpression;
                        // Setting the text raises TextChanged, which runs SetStatusFilter in
                        // expression mode and so fills SelectedValue with this filter.
                        txtExpression.Text = ThisNodeProperties.Filter;
                    }
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // An empty expression is treated the same as choosing no filter.
            if (SelectedValue == "")//this is Dont Filter..
                SelectedValue = null;
            
            ((TablePathStepProperties)SelectedTreeNode.Tag).Filter = SelectedValue; //Null JUST MEANS DONTFILTER...
            TablePathStepProperties thisNode = (TablePathStepProperties)SelectedTreeNode.Tag;
            // The label is rebuilt from the table name. For example, table "OBR" with filter
            // "sequence_id>5" becomes "OBR(sequence_id>5)"; with no filter it is just "OBR".
            SelectedTreeNode.Text = thisNode.TableName;
            if (SelectedValue != null)
                SelectedTreeNode.Text = SelectedTreeNode.Text + "(" + thisNode.Filter + ")";
            this.Close();
        }


        private void SetStatusFilter() //this is a READER that READS the status filter..
        {
            // Clears the previous result first, so a mode that produces no value leaves
            // SelectedValue null.
            SelectedValue=null;
            FilterStatus.Text = "";
            Match MatchExpression;
            switch (ActivatedRadioButton.Name)
            {
                case "RadioDontFilter":
                    //null means dont filter...
                    SelectedValue = null;
                    break;
                case "RadioExpression":
                    //check that the exprssion doesnt contain ROWNUM ,because this is not really something that can be filtered by 
                    //a SQL query , and it will conflict with the consept of VUE...
                    MatchExpression = Regex.Match(this.txtExpression.Text, @"(ROWNUM|\.)", RegexOptions.IgnoreCase);
                    if (MatchExpression.Success) //this means that this is not a valid filter..
                    {
                        MessageBoxCS.Show("The expression cannot contain'" + MatchExpression.Groups[1].Value + "'", 
                            "Vue RIS", System.Windows.Forms.MessageBoxButtons.OK, 
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        // Removes every occurrence of the exact matched text. Changing Text raises
                        // TextChanged, which runs this method again on what remains. For example,
                        // "a.bROWNUM" loses its dot, is checked again, warns about ROWNUM, and
                        // ends as "ab" with SelectedValue "ab".
                        this.txtExpression.Text = this.txtExpression.Text.Replace(MatchExpression.Groups[1].Value, "");
                        return;
                    }
                    SelectedValue = this.txtExpression.Text;
                    break;
                case "RadioSequence":
                    SelectedValue = "sequence_id";
                    switch (SequenceIDOperation.SelectedItem.ToString())
                    {
                        case "GREATER THAN":
                            SelectedValue = SelectedValue + ">";
                            break;
                        case "EQUALS":
                            SelectedValue = SelectedValue + "=";
                            break;
                        case "SMALLER THAN":
                            SelectedValue = SelectedValue + "<";
                            break;
                    }
                    // The number is appended without spaces. For example, EQUALS with 12 gives
                    // "sequence_id=12", and the status label shows it.
                    SelectedValue = SelectedValue + this.ComboSequence.Value;
                    FilterStatus.Text = SelectedValue;
                    break;
            }

        }

        /// <summary>
        /// Records the mode and unchecks the others. Their CheckedChanged handlers then take their
        /// unchecked branches and disable their inputs.
        /// </summary>
        private void EnableOnly(RadioButton enabledradiobutton)
        {
            ActivatedRadioButton = enabledradiobutton;
            foreach (RadioButton thisradbutton in RadioButtons)
            {
                if (thisradbutton != ActivatedRadioButton)
                    thisradbutton.Checked = false;
            }
        }
        private void RadioExpression_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioExpression.Checked)
            {
                this.txtExpression.Enabled = true;
                EnableOnly(RadioExpression);
                // Recomputes SelectedValue from whatever text is already in the box.
                SetStatusFilter(); //reset all values to null
            }
            else
                this.txtExpression.Enabled = false;

        }

        private void RadioSequence_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioSequence.Checked)
            {
                EnableOnly(RadioSequence);
                this.SequenceIDOperation.Enabled = true;
                this.ComboSequence.Enabled = true;
                // Builds the value from the operator and number already selected.
                SetStatusFilter(); //reset all values to null
            }
            else
            {
                this.SequenceIDOperation.Enabled = false;
                this.ComboSequence.Enabled = false;
            }
        }

        /// <summary>
        /// Nothing needs disabling when this is unchecked, so there is no else branch.
        /// </summary>
        private void RadioDontFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (RadioDontFilter.Checked)
            {
                EnableOnly(RadioDontFilter);
                SetStatusFilter(); //reset all values to null
            }
        }

        private void FilterPicker_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This handler and the two below keep SelectedValue in step with the inputs, so OK always
        /// saves what the controls currently show.
        /// </summary>
        private void txtExpression_TextChanged(object sender, EventArgs e)
        {
            SetStatusFilter();
        }

        private void ComboSequence_ValueChanged(object sender, EventArgs e)
        {
            SetStatusFilter();
        }

        private void SequenceIDOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SetStatusFilter();
        }
    } //end of class 
}
