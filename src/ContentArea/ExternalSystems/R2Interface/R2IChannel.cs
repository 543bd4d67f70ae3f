/*
 * Edits one interface channel's configuration inside a typed dataset that the caller passes in and
 * shares: the channel's name and flags, its profiles and variables, one inbound and one outbound
 * IO manager instance with their attributes, and its connectors with their attributes. The
 * constructor makes sure the channel has an IN and an OUT instance row and subscribes to
 * column-changing and row-change events on the related tables. The Load handler then binds the
 * controls and points each grid at its table. Each grid shows a whole shared table but filters it
 * to the rows of this channel, IO instance or active connector, and sets a default key so new rows
 * attach to the right parent. Proposed values pass through one validator that sets column errors
 * and error flags; these flags and the row-change events drive the parent editor's enabled state
 * and change notification, and Dispose removes every dataset subscription again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface
{
    /// <summary>
    /// Expects to sit two levels below an R2InterfaceConfig control. Several handlers cast
    /// Parent.Parent to that type to toggle its utR2IConfig control, set bAllowSaveChannel, or call
    /// FireDataChange or ClearChanges, so hosting it anywhere else makes those casts fail.
    /// </summary>
    public class R2IChannel : UserControl
    {

        /// <summary>
        /// Channel row being edited. Its R2I_CHANNEL_KEY is the filter value for the profile,
        /// variable and connector grids and the default key for their new rows.
        /// </summary>
        private Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CHANNELRow mCurrentChannel;
        /// <summary>
        /// Drop-down items (attribute-list key as string, attribute name) for the inbound attribute
        /// grid's attribute column. They are rebuilt whenever the inbound IO type is loaded or
        /// changed.
        /// </summary>
        private Infragistics.Win.ValueList vlIOInAttribList = new Infragistics.Win.ValueList();
        /// <summary>
        /// Outbound counterpart of vlIOInAttribList, rebuilt from the outbound instance's IO type.
        /// </summary>
        private Infragistics.Win.ValueList vlIOOutAttribList = new Infragistics.Win.ValueList();
        /// <summary>
        /// Connector type key-to-name items for the connector grid's Type column, filled once in
        /// FormatControls from every R2I_CNTR_TYPE row.
        /// </summary>
        private Infragistics.Win.ValueList vlConnectorType = new Infragistics.Win.ValueList();
        /// <summary>
        /// Attribute choices for the active connector, refilled in
        /// ugConnectorSelector_AfterCellActivate from the attribute-list rows of that connector's
        /// type.
        /// </summary>
        private Infragistics.Win.ValueList vlConnectorAttribute = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList vlConnectorSelector = new Infragistics.Win.ValueList();
        /// <summary>
        /// One flag per validated column, set or cleared by ValidateDataRowCell. Each flag reflects
        /// only the most recent validation of its column, not all rows together, and the flags are
        /// combined at the end of each validation to enable or disable the parent's utility
        /// control.
        /// </summary>
        bool mbIOMInstanceNameErrors = false;
        bool mbVariableNameErrors = false;
        bool mbVariableSourceErrors = false;
        bool mbProfileErrors = false;
        bool mbProfileReplyErrors = false;
        bool mbConnectorSenderErrors = false;
        bool mbConnectorTypeErrors = false;
        bool mbConnectorAttributeErrors = false;
        bool mbConnectorValueErrors = false;
        /// <summary>
        /// Inbound (DIRECTION 'IN') IO manager instance of this channel, found or created in the
        /// constructor. Its key filters the inbound attribute grid and is the default key for its
        /// new rows.
        /// </summary>
        Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_INSTANCERow mCurrentIOIn;
        /// <summary>
        /// Outbound (DIRECTION 'OUT') instance, found or created together with the inbound one.
        /// </summary>
        Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_INSTANCERow mCurrentIOOut;
        /// <summary>
        /// Dataset passed in by the caller and shared with it. This control adds, edits and deletes
        /// rows in it directly, and it contains no save call, so the changes stay in the dataset
        /// for the parent to handle.
        /// </summary>
        private R2iConfig dsR2IConfig;
        private bool ignoreChanges;
        /// <summary>
        /// IO type key captured when the inbound combo opens. AfterCloseUp compares it with the
        /// picked key to tell whether the type really changed, and restores it if the user
        /// declines.
        /// </summary>
        private decimal currentIOInType;
        /// <summary>
        /// Outbound counterpart of currentIOInType.
        /// </summary>
        private decimal currentIOOutType;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugVariables;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugProfiles;
        private GroupBox gbVariables;
        private GroupBox gbProfiles;
        private Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Search.SearchDataSetsRowCountsCache searchDataSetsRowCountsCache;
        private System.Windows.Forms.BindingSource rowCountDataBindingSource;
        private GroupBox gbChannelSettings;
        private CheckBox cbLoggingEnabled;
        private TextBox txtName;
        private Label lblName;
        private GroupBox gbConnectors;
        private UltraGrid ugConnectorAttributes;
        private UltraGrid ugConnectorSelector;
        private UltraGrid ugIOInAttribute;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboIOInType;
        private Label lblIOInType;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor comboIOOutType;
        private Label label1;
        private UltraGrid ugIOOutAttribute;
        private System.Windows.Forms.ContextMenuStrip contextMenuProfiles;
        private ContextMenuStrip contextMenuVariables;
        private ToolStripMenuItem deleteVariableToolStripMenuItem;
        private ToolStripMenuItem deleteProfileToolStripMenuItem;
        private GroupBox gbIOIn;
        private TabControl tabControl;
        private TabPage tabGeneral;
        private TabPage tabIOIn;
        private TabPage tabIOOut;
        private GroupBox groupBox1;
        private TabPage tabConnectors;
        /// <summary>
        /// Shows name errors raised by ControlTextChanged. Its error text is read back to decide
        /// bAllowSaveChannel and, in txtName_Validating, the parent's utility control.
        /// </summary>
        private ErrorProvider epName;
        private ContextMenuStrip contextMenuConnectorSelector;
        private ToolStripMenuItem deleteConnectorToolStripMenuItem;
        private ContextMenuStrip contextMenuConnectorAttributes;
        private ToolStripMenuItem deleteConnectorAttribsToolStripMenuItem;
        private CheckBox cbActive;
        private CheckBox cbWaitForReply;
        private ContextMenuStrip contextMenuIOOutManager;
        private ToolStripMenuItem deleteIOOutAttributesToolStripMenuItem;
        private ContextMenuStrip contextMenuIOInManager;
        private ToolStripMenuItem deleteIOInAttributesToolStripMenuItem;
        private Button btnViewMessages;
        private CheckBox chkLogMessagesToTable;
        /// <summary>
        /// Statistics panel that the constructor points at this channel before asking it to update.
        /// </summary>
        private Statistics statisticsErrorMessages;
        private System.ComponentModel.IContainer components = null;

        #region "standard code"

        //-----------------------------------------
        // Standard Constructor.
        //
        public R2IChannel(Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CHANNELRow aCurrentChannel, R2iConfig aR2iConfig)
        {

            // Must run first, because the lines below already use the designer-created checkbox
            // and statistics panel.
            InitializeComponent();

            ignoreChanges = true;

            this.mCurrentChannel = aCurrentChannel;
            this.dsR2IConfig = aR2iConfig;
            // Only the exact value "Y" checks the box. This runs before the row-change
            // subscriptions below, so the CheckedChanged write-back that it may trigger does not
            // reach Table_RowChanged.
            chkLogMessagesToTable.Checked = mCurrentChannel.DEBUG_LOGGING_ENABLED == "Y";

            // The number of IO instance rows chooses the branch. With 2, both directions already
            // exist and are looked up; with fewer than 2, fresh IN and OUT rows are built. A count
            // above 2 takes neither branch and leaves both instance fields unset.
            int channelIOCount = mCurrentChannel.GetR2I_IOM_INSTANCERows().Length;

            //Check if we already have I/O records
            if (channelIOCount == 2)
            {
                // Builds a filter such as "R2I_CHANNEL_KEY=12 AND DIRECTION='IN'", with the
                // channel key compared as a number and the direction as a quoted string.
                Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_INSTANCERow[] dataInRowArray = (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_INSTANCERow[])this.dsR2IConfig.R2I_IOM_INSTANCE.Select(this.dsR2IConfig.R2I_IOM_INSTANCE.R2I_CHANNEL_KEYColumn.ColumnName + "=" + mCurrentChannel.R2I_CHANNEL_KEY.ToString() + " AND " + dsR2IConfig.R2I_IOM_INSTANCE.DIRECTIONColumn.ColumnName + "='IN'");
                Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_INSTANCERow[] dataOutRowArray = (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_INSTANCERow[])this.dsR2IConfig.R2I_IOM_INSTANCE.Select(this.dsR2IConfig.R2I_IOM_INSTANCE.R2I_CHANNEL_KEYColumn.ColumnName + "=" + mCurrentChannel.R2I_CHANNEL_KEY.ToString() + " AND " + dsR2IConfig.R2I_IOM_INSTANCE.DIRECTIONColumn.ColumnName + "='OUT'");
                // Takes the first match of each direction as the instance this control edits.
                mCurrentIOIn = dataInRowArray[0];
                mCurrentIOOut = dataOutRowArray[0];
            }
            else if (channelIOCount < 2)
            {
                // A lone existing instance is deleted rather than reused, so this branch always
                // ends with a freshly created IN/OUT pair.
                if (channelIOCount == 1)
                {
                    Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_INSTANCERow[] dataRowArray = mCurrentChannel.GetR2I_IOM_INSTANCERows();
                    dataRowArray[0].Delete();
                }

                // Every IO type, in table order. The first becomes the initial type of both new
                // instances, so an empty type table makes the index below throw.
                Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_TYPERow[] foundRows = (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_TYPERow[])this.dsR2IConfig.R2I_IOM_TYPE.Select();

                // Both rows are added to the shared dataset before the RowChanged subscriptions
                // below exist, so creating them does not notify the parent.
                mCurrentIOIn = dsR2IConfig.R2I_IOM_INSTANCE.AddR2I_IOM_INSTANCERow(mCurrentChannel, foundRows[0], "IN", "Y");
                mCurrentIOOut = dsR2IConfig.R2I_IOM_INSTANCE.AddR2I_IOM_INSTANCERow(mCurrentChannel, foundRows[0], "OUT", "Y");

            }

            // Each ColumnChanging handler forwards to ValidateDataRowCell before the value is
            // stored. These handlers and the RowChanged/RowDeleted ones below are attached to the
            // shared tables and must be removed in Dispose using the same handler methods.
            dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.ColumnChanging += new DataColumnChangeEventHandler(R2I_IOM_INSTANCE_ATTRIB_ColumnChanging);
            dsR2IConfig.R2I_PROFILE.ColumnChanging += new DataColumnChangeEventHandler(R2I_PROFILE_ColumnChanging);
            dsR2IConfig.R2I_VARIABLE.ColumnChanging += new DataColumnChangeEventHandler(R2I_VARIABLE_ColumnChanging);
            dsR2IConfig.R2I_CNTR.ColumnChanging += new DataColumnChangeEventHandler(R2I_CNTR_ColumnChanging);
            dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.ColumnChanging += new DataColumnChangeEventHandler(R2I_CNTR_INSTANCE_ATTRIB_ColumnChanging);
            // Every change to the channel row, and every change or deletion in the child tables,
            // notifies the parent through Table_RowChanged. That handler needs Parent.Parent to be
            // set whenever one of these events fires.
            mCurrentChannel.Table.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_PROFILE.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_PROFILE.RowDeleted += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_VARIABLE.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_VARIABLE.RowDeleted += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_IOM_INSTANCE.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_IOM_INSTANCE.RowDeleted += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.RowDeleted += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_CNTR.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_CNTR.RowDeleted += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.RowChanged += new DataRowChangeEventHandler(Table_RowChanged);
            dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.RowDeleted += new DataRowChangeEventHandler(Table_RowChanged);

            statisticsErrorMessages.Text = "Errors in last 24 hours";
            // The panel is given this channel's key and entity type before UpdateStatistics, so it
            // reports on this channel.
            statisticsErrorMessages.Key = aCurrentChannel.R2I_CHANNEL_KEY;
            statisticsErrorMessages.R2IEntityType = EntityType.r2iChannel;
            statisticsErrorMessages.UpdateStatistics();
        }

/// <summary>
/// Runs once, from the Load handler. It binds the channel fields, points each grid and combo at its
/// table, and fills the value lists that the InitializeLayout handlers attach to grid columns. A
/// second call would add a second binding for the same control property, which WinForms rejects,
/// and would attach CellChange twice.
/// </summary>
private void FormatControls()
{

// formattingEnabled is true on every binding here, so the Format and Parse events below are
// raised.
Binding nameBinding = new Binding("Text", this.mCurrentChannel, dsR2IConfig.R2I_CHANNEL.NAMEColumn.ColumnName, true);
txtName.DataBindings.Add(nameBinding);

// LOGGING_ENABLED, ACTIVE and WAIT_FOR_REPLY hold "Y"/"N" strings. logBinding_Format and
// logBinding_Parse convert them to and from the bool Checked property.
Binding loggingBinding = new Binding("Checked", this.mCurrentChannel, dsR2IConfig.R2I_CHANNEL.LOGGING_ENABLEDColumn.ColumnName, true);
// On a freshly created Binding the removals do nothing; the pair simply guarantees that each
// handler ends up attached exactly once.
loggingBinding.Format -= new ConvertEventHandler(logBinding_Format);
loggingBinding.Parse -= new ConvertEventHandler(logBinding_Parse);

loggingBinding.Format += new ConvertEventHandler(logBinding_Format);
loggingBinding.Parse += new ConvertEventHandler(logBinding_Parse);
cbLoggingEnabled.DataBindings.Add(loggingBinding);

Binding activeBinding = new Binding("Checked", this.mCurrentChannel, dsR2IConfig.R2I_CHANNEL.ACTIVEColumn.ColumnName, true);
activeBinding.Format -= new ConvertEventHandler(logBinding_Format);
activeBinding.Parse -= new ConvertEventHandler(logBinding_Parse);

activeBinding.Format += new ConvertEventHandler(logBinding_Format);
activeBinding.Parse += new ConvertEventHandler(logBinding_Parse);
cbActive.DataBindings.Add(activeBinding);

Binding replyBinding = new Binding("Checked", this.mCurrentChannel, dsR2IConfig.R2I_CHANNEL.WAIT_FOR_REPLYColumn.ColumnName, true);
replyBinding.Format -= new ConvertEventHandler(logBinding_Format);
replyBinding.Parse -= new ConvertEventHandler(logBinding_Parse);

replyBinding.Format += new ConvertEventHandler(logBinding_Format);
replyBinding.Parse += new ConvertEventHandler(logBinding_Parse);
cbWaitForReply.DataBindings.Add(replyBinding);

//Profile databinding
this.ugProfiles.DataSource = dsR2IConfig.R2I_PROFILE;
//Variable databinding
this.ugVariables.DataSource = dsR2IConfig.R2I_VARIABLE;
//IO Combos
comboIOInType.DataSource = dsR2IConfig.R2I_IOM_TYPE;
// The combo shows type NAME and stores R2I_IOM_TYPE_KEY, so its Value is a decimal key; the
// AfterCloseUp handlers unbox it as decimal.
comboIOInType.DisplayMember = dsR2IConfig.R2I_IOM_TYPE.NAMEColumn.ColumnName;
comboIOInType.ValueMember = dsR2IConfig.R2I_IOM_TYPE.R2I_IOM_TYPE_KEYColumn.ColumnName;
// Both combos share the IO type table as their list but bind Value to different instance rows, so
// each edits only its own direction's type key.
Binding inBinding = new Binding("Value", this.mCurrentIOIn, dsR2IConfig.R2I_IOM_INSTANCE.R2I_IOM_TYPE_KEYColumn.ColumnName, true);
comboIOInType.DataBindings.Add(inBinding);

comboIOOutType.DataSource = dsR2IConfig.R2I_IOM_TYPE;
comboIOOutType.DisplayMember = dsR2IConfig.R2I_IOM_TYPE.NAMEColumn.ColumnName;
comboIOOutType.ValueMember = dsR2IConfig.R2I_IOM_TYPE.R2I_IOM_TYPE_KEYColumn.ColumnName;
Binding outBinding = new Binding("Value", this.mCurrentIOOut, dsR2IConfig.R2I_IOM_INSTANCE.R2I_IOM_TYPE_KEYColumn.ColumnName, true);
comboIOOutType.DataBindings.Add(outBinding);

//Atribute Grid
this.ugIOInAttribute.DataSource = this.dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB;
// Items pair each attribute-list key with its name, limited to the inbound instance's current
// type. The column's ToString gives its name, so type 3 yields the filter "R2I_IOM_TYPE_KEY = 3".
// The grid column holds this same ValueList object, so items added after DataSource was set still
// appear.
vlIOInAttribList.ValueListItems.Clear();
foreach (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_ATTRIB_LISTRow dr in this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.Select(dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_TYPE_KEYColumn + " = " + mCurrentIOIn.R2I_IOM_TYPE_KEY))
{
    vlIOInAttribList.ValueListItems.Add(dr[this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_ATTRIB_LIST_KEYColumn].ToString(), dr[this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.NAMEColumn].ToString());
}
// Inbound and outbound grids share one attribute table; each grid's InitializeLayout narrows it to
// its own instance key.
this.ugIOOutAttribute.DataSource = this.dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB;
vlIOOutAttribList.ValueListItems.Clear();
foreach (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_ATTRIB_LISTRow dr in this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.Select(dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_TYPE_KEYColumn + " = " + mCurrentIOOut.R2I_IOM_TYPE_KEY))
{
    vlIOOutAttribList.ValueListItems.Add(dr[this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_ATTRIB_LIST_KEYColumn].ToString(), dr[this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.NAMEColumn].ToString());
}

//Connector
this.ugConnectorSelector.DataSource = this.dsR2IConfig.R2I_CNTR;
// Every connector type is listed, regardless of channel.
vlConnectorType.ValueListItems.Clear();
foreach (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_TYPERow dr in this.dsR2IConfig.R2I_CNTR_TYPE.Rows)
{
    vlConnectorType.ValueListItems.Add(dr[this.dsR2IConfig.R2I_CNTR_TYPE.R2I_CNTR_TYPE_KEYColumn].ToString(), dr[this.dsR2IConfig.R2I_CNTR_TYPE.NAMEColumn].ToString());
}
// CellChange is wired here rather than in InitializeComponent, so it exists only after Load.
ugConnectorSelector.CellChange += new CellEventHandler(ugConnectorSelector_CellChange);
}

/// <summary>
/// Reacts to edits in the connector grid's Type cell. If the active connector already has visible
/// attribute rows, the user must confirm: No cancels the edit, while Yes deletes all of that
/// connector's attribute rows, commits the edit and rebuilds the attribute view. With no attribute
/// rows, the edit is committed and the view rebuilt directly, which for a typed connector pre-fills
/// its required attributes.
/// </summary>
void ugConnectorSelector_CellChange(object sender, CellEventArgs e)
{

// Column.ToString() gives the column key, which is compared with the type column's name.
// CellChange fires while the cell is being edited, before the value is committed to the row.
if(e.Cell.Column.ToString() == dsR2IConfig.R2I_CNTR.R2I_CNTR_TYPE_KEYColumn.ColumnName)
{
//first check if there are attribs already
int intAttribCount = ugConnectorAttributes.Rows.FilteredInRowCount;
if(intAttribCount > 0){
    //ask the user to confirm the change
    DialogResult dr = Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("This action will delete the attributes associated to the previous item.  Would you like to continue?", "Confirmation", MessageBoxButtons.YesNo);
    if(dr == DialogResult.No)
    {
    e.Cell.CancelUpdate();
    }
    if(dr == DialogResult.Yes)
    {
    decimal connectorTypeDec;
    // Reads the active row's first cell and parses it as the connector key used in the
    // R2I_CNTR_KEY filter below.
    connectorTypeDec = Convert.ToDecimal(this.ugConnectorSelector.ActiveRow.Cells[0].Value.ToString());
    Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_INSTANCE_ATTRIBRow[] foundRows = (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_INSTANCE_ATTRIBRow[])this.dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.Select(dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_KEYColumn + " = " + connectorTypeDec);
    foreach (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_INSTANCE_ATTRIBRow dr2 in foundRows)
    {
    dr2.Delete();
    }
    // UpdateData commits the pending cell edit to the dataset, so the rebuild that follows reads
    // the new type.
    this.ugConnectorSelector.UpdateData();
    // Called with null arguments; the handler reads only grid state, never its parameters.
    ugConnectorSelector_AfterCellActivate(null, null);
    }
}
else{
        this.ugConnectorSelector.UpdateData();
        ugConnectorSelector_AfterCellActivate(null, null);
}
}

}

//-------------------------------------------------------------------------
// This function does the validating of the row data
//-------------------------------------------------------------------------
private void R2I_CNTR_ColumnChanging(System.Object sender, System.Data.DataColumnChangeEventArgs e)
{
    // Runs before the proposed value is stored. The validator only records errors and flags; it
    // never rejects the value, so invalid values still reach the row.
    this.ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
}

private void R2I_CNTR_INSTANCE_ATTRIB_ColumnChanging(System.Object sender, System.Data.DataColumnChangeEventArgs e)
{
    this.ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
}

private void R2I_IOM_INSTANCE_ATTRIB_ColumnChanging(System.Object sender, System.Data.DataColumnChangeEventArgs e)
{
    this.ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
}

private void R2I_PROFILE_ColumnChanging(System.Object sender, System.Data.DataColumnChangeEventArgs e)
{
    this.ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
}

private void R2I_VARIABLE_ColumnChanging(System.Object sender, System.Data.DataColumnChangeEventArgs e)
{
    this.ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
}
/// <summary>
/// Checks one proposed value, chosen by column name and, for most columns, also by table name,
/// because several tables share names such as VALUE, NAME and SOURCE. A failing check sets a column
/// error, which grids with SupportDataErrorInfo show on the cell, and raises the matching flag; a
/// passing check clears both. A null value skips everything, including the enable step at the end,
/// while DBNull converts to "" and so counts as empty.
/// </summary>
private void ValidateDataRowCell(DataRow row, DataColumn column, object value)
{
    //we want to find a not null key and handle for it
    if (value != null)
    {

        //convert the value object to a string
        string strValue = value.ToString();

        //[1.1 Change] Handle the value key by itself
        //it is a not null key
        if (column.ColumnName == dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.VALUEColumn.ColumnName && row.Table.TableName == "R2I_IOM_INSTANCE_ATTRIB")
        {
            // Length is measured after Trim, so "   " counts as empty and surrounding spaces do
            // not count toward the 50-character limit.
            if (strValue.Trim().Length == 0)
            {
                row.SetColumnError(column, "Is required.");
                mbIOMInstanceNameErrors = true;
            }
            else if (strValue.Trim().Length > 50)
            {
                row.SetColumnError(column, "Must be 50 or less characters in length.");
                mbIOMInstanceNameErrors = true;
            }
            else
            {
                row.SetColumnError(column, "");
                mbIOMInstanceNameErrors = false;
            }
        }
        else if (column.ColumnName == dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName)
        {
            // Matches this column name in any table. A positive key clears an earlier error, and
            // the unboxing cast requires the value to be a boxed decimal.
            if ((decimal)value > 0)
            {
                row.SetColumnError(column, "");
            }
        }
        else if (column.ColumnName == dsR2IConfig.R2I_VARIABLE.NAMEColumn.ColumnName && row.Table.TableName == "R2I_VARIABLE")
        {
            // Variable names allow at most 25 trimmed characters: 25 passes, 26 fails.
            if (strValue.Trim().Length == 0)
            {
                row.SetColumnError(column, "Is required.");
                mbVariableNameErrors = true;
            }
            else if (strValue.Trim().Length > 25)
            {
                row.SetColumnError(column, "Must be 25 or less characters in length.");
                mbVariableNameErrors = true;
            }
            else
            {
                row.SetColumnError(column, "");
                mbVariableNameErrors = false;
            }
        }
        else if (column.ColumnName == dsR2IConfig.R2I_VARIABLE.SOURCEColumn.ColumnName && row.Table.TableName == "R2I_VARIABLE")
        {
            if (strValue.Trim().Length == 0)
            {
                row.SetColumnError(column, "Is required.");
                mbVariableSourceErrors = true;
            }
            else if (strValue.Trim().Length > 50)
            {
                row.SetColumnError(column, "Must be 50 or less characters in length.");
                mbVariableSourceErrors = true;
            }
            else
            {
                row.SetColumnError(column, "");
                mbVariableSourceErrors = false;
            }
        }
        else if (column.ColumnName == dsR2IConfig.R2I_PROFILE.PROFILEColumn.ColumnName && row.Table.TableName == "R2I_PROFILE")
        {
            if (strValue.Trim().Length == 0)
            {
                row.SetColumnError(column, "Is required.");
                mbProfileErrors = true;
            }
            else if (strValue.Trim().Length > 50)
            {
                row.SetColumnError(column, "Must be 50 or less characters in length.");
                mbProfileErrors = true;
            }
            else
            {
                row.SetColumnError(column, "");
                mbProfileErrors = false;
            }
        }
        else if (column.ColumnName == dsR2IConfig.R2I_PROFILE.REPLY_PROFILEColumn.ColumnName && row.Table.TableName == "R2I_PROFILE")
        {
            if (strValue.Trim().Length == 0)
            {
                row.SetColumnError(column, "Is required.");
                mbProfileReplyErrors = true;
            }
            else if (strValue.Trim().Length > 50)
            {
                row.SetColumnError(column, "Must be 50 or less characters in length.");
                mbProfileReplyErrors = true;
            }
            else
            {
                row.SetColumnError(column, "");
                mbProfileReplyErrors = false;
            }
        }
        else if (column.ColumnName == dsR2IConfig.R2I_CNTR.SENDERColumn.ColumnName)
        {
            // SENDER is matched in any table with that column name and is checked only for
            // emptiness, with no length limit.
            if (strValue.Trim().Length == 0)
            {
                row.SetColumnError(column, "Is required.");
                mbConnectorSenderErrors = true;
            }
            else
            {
                row.SetColumnError(column, "");
                mbConnectorSenderErrors = false;
            }
        }
        else if (column.ColumnName == dsR2IConfig.R2I_CNTR.R2I_CNTR_TYPE_KEYColumn.ColumnName)
        {
            // A connector with no type chosen (empty or DBNull) is marked as required.
            if (strValue.Trim().Length == 0)
            {
                row.SetColumnError(column, "Is required.");
                mbConnectorTypeErrors = true;
            }
            else
            {
                row.SetColumnError(column, "");
                mbConnectorTypeErrors = false;
            }
        }
        else if (column.ColumnName == dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_ATTRIB_LIST_KEYColumn.ColumnName)
        {
            //now that we have one, check for another
            //wait one, lets make sure this isnt blank
            if (strValue.Trim().Length == 0)
            {
                row.SetColumnError(column, "");
                row.SetColumnError(column, "Is required.");
                mbConnectorAttributeErrors = true;
            }
            else
            {
                // A duplicate is another non-deleted attribute row with the same attribute key and
                // the same connector key, both compared as strings.
                if (this.CheckForUniqueKeyConstraintViolations(value.ToString(), row[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_KEYColumn].ToString()))
                {
                    row.SetColumnError(column, "");
                    row.SetColumnError(column, "Is duplicate.");
                    mbConnectorAttributeErrors = true;
                }
                else
                {
                    row.SetColumnError(column, "");
                    mbConnectorAttributeErrors = false;
                }

            }
        }
        else if (column.ColumnName == dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.VALUEColumn.ColumnName && row.Table.TableName == "R2I_IOM_INSTANCE_ATTRIB")
        {
            if (strValue.Trim().Length == 0)
            {
                row.SetColumnError(column, "Is required.");
                mbConnectorValueErrors = true;
            }
            else if (strValue.Trim().Length > 200)
            {
                row.SetColumnError(column, "Must be 50 or less characters in length.");
                mbConnectorValueErrors = true;
            }
            else
            {
                row.SetColumnError(column, "");
                mbConnectorValueErrors = false;
            }
        }


        // After each non-null validation, the parent's utility control is enabled, and
        // FireDataChange is called, only when all seven of these flags are clear. Without a
        // parent, nothing happens.
        if (mbIOMInstanceNameErrors == false && mbVariableNameErrors == false && mbVariableSourceErrors == false && mbProfileErrors == false && mbProfileReplyErrors == false && mbConnectorTypeErrors == false && mbConnectorSenderErrors == false)
        {
            if (this.Parent != null)
            {
                ((R2InterfaceConfig)this.Parent.Parent).utR2IConfig.Enabled = true;
                ((R2InterfaceConfig)this.Parent.Parent).FireDataChange();
            }
        }
        else
        {
            if (this.Parent != null)
            {
                ((R2InterfaceConfig)this.Parent.Parent).utR2IConfig.Enabled = false;
            }
        }
    }
}

/// <summary>
/// Scans every connector attribute row and returns true at the first live row whose attribute key
/// and connector key both match as strings; ("5", "12") matches a row with keys 5 and 12. Deleted
/// rows are skipped because reading their current values throws.
/// </summary>
private bool CheckForUniqueKeyConstraintViolations(string sConnectorType, string sConnectorKey)
{

    foreach (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_INSTANCE_ATTRIBRow attribdr in dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB)
    {
        //we only care about non deleted rows
        if (attribdr.RowState != DataRowState.Deleted)
        {
            if (sConnectorType == attribdr.R2I_CNTR_ATTRIB_LIST_KEY.ToString() && sConnectorKey == attribdr.R2I_CNTR_KEY.ToString())
            {
                return true;
            }
        }
    }

    return false;

}
/// <summary>
/// Forwards each subscribed row change or deletion to the parent. It casts Parent.Parent
/// unconditionally, so it relies on the control being hosted whenever rows change.
/// </summary>
private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
{
    ((R2InterfaceConfig)this.Parent.Parent).FireDataChange();
}

/// <summary>
/// Turns the checkbox's bool into "Y" or "N" before it is written to the row; it acts only when the
/// target type is string.
/// </summary>
private void logBinding_Parse(object sender, ConvertEventArgs e)
{
    if (e.DesiredType == typeof(string))
    {
        e.Value = (bool)e.Value ? "Y" : "N";
    }
}

/// <summary>
/// Turns a stored "Y" or "N" into a bool for Checked. Any other value, such as DBNull, is left as
/// it is for the binding to handle.
/// </summary>
private void logBinding_Format(object sender, ConvertEventArgs e)
{
    if (e.DesiredType == typeof(bool))
    {
        if (e.Value.ToString() == "Y")
        {
            e.Value = true;
        }
        else if (e.Value.ToString() == "N")
        {
            e.Value = false;
        }
    }
}

/// <summary>
/// Shared handler for the name box, the file-logging checkbox, both IO type combos and the
/// connector grid's text. An empty name is an error; otherwise a live channel of the same device
/// with the same name and a different key is an error. The resulting error sets the parent's
/// bAllowSaveChannel, and the channel's pending edit is then ended.
/// </summary>
private void ControlTextChanged(object sender, EventArgs e)
{
    //check for name errors
    if (txtName.Text == "")
    {
        this.epName.SetError(txtName, Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("A name must be supplied.", true));
    }
    //Check for the same name on another row in the channel table.
    else
    {
        foreach (R2iConfig.R2I_CHANNELRow dr in this.dsR2IConfig.R2I_CHANNEL.Rows)
        {
            if (dr.RowState != DataRowState.Deleted)
            {
                // The comparison is case-sensitive, but txtName_Leave upper-cases the text, so
                // "abc" becomes "ABC" and then matches an existing "ABC".
                if (dr.NAME == txtName.Text && dr.R2I_DEVICE_KEY == mCurrentChannel.R2I_DEVICE_KEY && dr.R2I_CHANNEL_KEY != mCurrentChannel.R2I_CHANNEL_KEY)
                {
                    this.epName.SetError(txtName, Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("A channel for this device already has this name.", true));
                    break;
                }
            }
            this.epName.Clear();
        }
    }

    //if there are errors, then we shouldnt set the allow save to true
    if (this.epName.GetError(txtName) != "")
    {
        if (this.Parent != null)
        {
            ((R2InterfaceConfig)this.Parent.Parent).bAllowSaveChannel = false;
        }
    }
    else
    {
        if (this.Parent != null)
        {

            ((R2InterfaceConfig)this.Parent.Parent).bAllowSaveChannel = true;
        }
    }


    // Commits pending values of controls bound to the channel row, so the row reflects what was
    // just typed or ticked.
    this.BindingContext[mCurrentChannel].EndCurrentEdit();

}

private void R2IChannel_Load(object sender, EventArgs e)
{
    // Binding happens on Load, once for the control's lifetime; focus then goes to the name box.
    FormatControls();
    txtName.Focus();
    ignoreChanges = false;

}
        /// <summary>
        /// Users cannot filter, but a column filter on R2I_CHANNEL_KEY in AllRowsInBand mode hides
        /// the profiles of other channels. New rows default to this channel's key, and the key
        /// columns are hidden.
        /// </summary>
        private void ugProfiles_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Bands[0].Override.RowFilterMode = RowFilterMode.AllRowsInBand;
            e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            //[1.1 Change] Filter to show only profiles associated to the selected channel.
            e.Layout.Bands[0].ColumnFilters[dsR2IConfig.R2I_PROFILE.R2I_CHANNEL_KEYColumn.ColumnName].FilterConditions.Add(FilterComparisionOperator.Equals, this.mCurrentChannel.R2I_CHANNEL_KEY);
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_PROFILE.R2I_CHANNEL_KEYColumn.ColumnName].DefaultCellValue = this.mCurrentChannel.R2I_CHANNEL_KEY.ToString();
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_PROFILE.R2I_CHANNEL_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_PROFILE.R2I_PROFILE_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_PROFILE.VALUEColumn.ColumnName].Header.Caption = "Value";
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_PROFILE.SOURCEColumn.ColumnName].Header.Caption = "Source";
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_PROFILE.REPLY_PROFILEColumn.ColumnName].Header.Caption = "Reply Profile";
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_PROFILE.PROFILEColumn.ColumnName].Header.Caption = "Profile";
        }

        /// <summary>
        /// Same channel filter, default key and hidden keys as the profiles grid, applied to
        /// R2I_VARIABLE.
        /// </summary>
        private void ugVariables_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Bands[0].Override.RowFilterMode = RowFilterMode.AllRowsInBand;
            e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            //[1.1 Change] Filter to show only variables associated to the selected channel.
            e.Layout.Bands[0].ColumnFilters[dsR2IConfig.R2I_VARIABLE.R2I_CHANNEL_KEYColumn.ColumnName].FilterConditions.Add(FilterComparisionOperator.Equals, this.mCurrentChannel.R2I_CHANNEL_KEY);
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_VARIABLE.R2I_CHANNEL_KEYColumn.ColumnName].DefaultCellValue = this.mCurrentChannel.R2I_CHANNEL_KEY.ToString();
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_VARIABLE.R2I_CHANNEL_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_VARIABLE.R2I_VARIABLE_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_VARIABLE.NAMEColumn.ColumnName].Header.Caption = "Name";
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_VARIABLE.SOURCEColumn.ColumnName].Header.Caption = "Source";
        }

        /// <summary>
        /// Narrows the shared attribute table to the inbound instance's rows. The attribute key is
        /// shown through vlIOInAttribList as a drop-down list, so users pick names while the row
        /// stores keys.
        /// </summary>
        private void ugIOInAttribute_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Bands[0].Override.RowFilterMode = RowFilterMode.AllRowsInBand;
            e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

            // [1.1 Change] Filter to show only IOManager Inbound associated to the selected channel.
            e.Layout.Bands[0].ColumnFilters[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_KEYColumn.ColumnName].FilterConditions.Add(FilterComparisionOperator.Equals, this.mCurrentIOIn.R2I_IOM_INSTANCE_KEY);
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_KEYColumn.ColumnName].DefaultCellValue = this.mCurrentIOIn.R2I_IOM_INSTANCE_KEY.ToString();
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_ATTRIB_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName].Header.Caption = "Attribute";
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.VALUEColumn.ColumnName].Header.Caption = "Value";

            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName].ValueList = vlIOInAttribList;
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
        }

        /// <summary>
        /// Mirror of the inbound layout, filtered by the outbound instance key and using
        /// vlIOOutAttribList.
        /// </summary>
        private void ugIOOutAttribute_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            e.Layout.Bands[0].Override.RowFilterMode = RowFilterMode.AllRowsInBand;
            e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            e.Layout.Bands[0].ColumnFilters[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_KEYColumn.ColumnName].FilterConditions.Add(FilterComparisionOperator.Equals, this.mCurrentIOOut.R2I_IOM_INSTANCE_KEY);
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_KEYColumn.ColumnName].DefaultCellValue = this.mCurrentIOOut.R2I_IOM_INSTANCE_KEY.ToString();
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_ATTRIB_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_KEYColumn.ColumnName].Hidden = true;
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName].Header.Caption = "Attribute";
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.VALUEColumn.ColumnName].Header.Caption = "Value";

            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName].ValueList = vlIOOutAttribList;
            e.Layout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
        }

        private void deleteProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delete(false) removes the row without the grid's confirmation prompt, and the
            // RowDeleted subscription then notifies the parent. The menu item is enabled only when
            // an active, visible row exists.
            this.ugProfiles.ActiveRow.Delete(false);
        }

        private void deleteVariableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ugVariables.ActiveRow.Delete(false);
        }

        /// <summary>
        /// When the picked type differs from the one captured on drop-down, the user confirms: Yes
        /// deletes every attribute row of the inbound instance, and No puts the old key back. In
        /// every case the attribute value list is rebuilt for the combo's current type and
        /// reassigned to the column.
        /// </summary>
        private void comboIOInType_AfterCloseUp(object sender, EventArgs e)
        {

            //[1.1 Change] used to see if change will actually occur before asking the user to confirm
            if (currentIOInType != (decimal)comboIOInType.Value)
            {
                //ask the user already!
                DialogResult YesNo = MessageBoxCS.Show("Changing the IO type will delete all current attribute settings. Continue?", "IO Type Change", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (YesNo == DialogResult.Yes)
                {
                    //there is a problem with the sub rows - they dont update their values to the new key, so to be safe we delete them

                    for (int i = 0; i < ugIOInAttribute.Rows.Count; i++)
                    {
                        // Rows without an instance key are skipped before the decimal unboxing.
                        // Rows holds rows filtered out for other instances too, which is why the
                        // key is compared.
                        if (ugIOInAttribute.Rows[i].Cells[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_KEYColumn.ColumnName].Value != System.DBNull.Value)
                        {
                            if ((decimal)ugIOInAttribute.Rows[i].Cells[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_KEYColumn.ColumnName].Value == mCurrentIOIn.R2I_IOM_INSTANCE_KEY)
                            {

                                //we have to update and delete individually
                                ugIOInAttribute.Rows[i].Delete(false);
                                // Deleting shrinks the row collection, so stepping back keeps the
                                // next row from being skipped: with A at 0 and B at 1, deleting A
                                // moves B to 0, and i returns to 0.
                                i--;
                            }
                        }
                    }
                }
                else if (YesNo == DialogResult.No)
                {
                    //set the combos back to what they were
                    comboIOInType.Value = this.currentIOInType;
                }
            }

            vlIOInAttribList.ValueListItems.Clear();

            // Uses the combo's current value, which after a declined change is the restored old
            // key.
            foreach (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_ATTRIB_LISTRow dr in this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.Select(this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_TYPE_KEYColumn.ColumnName + " = " + (decimal)this.comboIOInType.Value))
            {
                vlIOInAttribList.ValueListItems.Add(dr[this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_ATTRIB_LIST_KEYColumn].ToString(), dr[this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.NAMEColumn].ToString());
            }
            //this hack updates the ID value as they dont appear to work
            this.ugIOInAttribute.DisplayLayout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName].ValueList = null;
            this.ugIOInAttribute.DisplayLayout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName].ValueList = vlIOInAttribList;
        }

private void comboIOOutType_AfterCloseUp(object sender, EventArgs e)
{

    //[1.1 Change] used to see if change will actually occur before asking the user to confirm
    if (currentIOOutType != (decimal)comboIOOutType.Value)
    {

        //ask the user already!
        DialogResult YesNo = MessageBoxCS.Show("Changing the IO type will delete all current attribute settings. Continue?", "IO Type Change", MessageBoxButtons.YesNo,MessageBoxIcon.Question);

        if (YesNo == DialogResult.Yes)
        {
            //there is a problem with the sub rows - they dont update their values to the new key, so to be safe we delete them

            for (int i = 0; i < ugIOOutAttribute.Rows.Count; i++)
            {
                if (ugIOOutAttribute.Rows[i].Cells[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_KEYColumn.ColumnName].Value != System.DBNull.Value)
                {
                    if ((decimal)ugIOOutAttribute.Rows[i].Cells[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_INSTANCE_KEYColumn.ColumnName].Value == mCurrentIOOut.R2I_IOM_INSTANCE_KEY)
                    {

                            //we have to update and delete individually
                            ugIOOutAttribute.Rows[i].Delete(false);
                            // Same step back after a delete as in the inbound loop.
                            i--;

                    }
                }
            }
        }
        else if (YesNo == DialogResult.No)
        {
            //set the combos back to what they were
            comboIOOutType.Value = this.currentIOOutType;
        }
    }

    vlIOOutAttribList.ValueListItems.Clear();

    foreach (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_IOM_ATTRIB_LISTRow dr in this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.Select(this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_TYPE_KEYColumn.ColumnName + " = " + (decimal)this.comboIOOutType.Value))
    {
        vlIOOutAttribList.ValueListItems.Add(dr[this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_ATTRIB_LIST_KEYColumn].ToString(), dr[this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.NAMEColumn].ToString());
    }
    //this hack updates the ID value as they dont appear to work
    this.ugIOOutAttribute.DisplayLayout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName].ValueList = null;
    this.ugIOOutAttribute.DisplayLayout.Bands[0].Columns[dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName].ValueList = vlIOOutAttribList;
}

private void comboIOOutType_BeforeDropDown(object sender, CancelEventArgs e)
{
    // Captured from the instance row rather than the combo, so AfterCloseUp compares the pick with
    // the stored type.
    currentIOOutType = mCurrentIOOut.R2I_IOM_TYPE_KEY;
}

private void comboIOInType_BeforeDropDown(object sender, CancelEventArgs e)
{
    currentIOInType = mCurrentIOIn.R2I_IOM_TYPE_KEY;
}

/// <summary>
/// Single-character columns become checkboxes with a data filter that maps between the stored text
/// and the check state. The grid is filtered to this channel's connectors, the first visible one is
/// activated, and the nested child band is hidden because attributes have their own grid.
/// </summary>
private void ugConnectorSelector_InitializeLayout(object sender, InitializeLayoutEventArgs e)
{
    foreach (UltraGridColumn col in e.Layout.Bands[0].Columns)
    {
        if (col.MaxLength == 1)
        {
            col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            col.Editor.DataFilter = new Velneto.RISr2.r2Common.Controls.Grids.CheckEditorDataFilter();
        }


    }
    e.Layout.Bands[0].Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
    e.Layout.Bands[0].Override.RowFilterMode = RowFilterMode.AllRowsInBand;
    e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

    //[1.1 Change]
    e.Layout.Bands[0].ColumnFilters[dsR2IConfig.R2I_CNTR.R2I_CHANNEL_KEYColumn.ColumnName].FilterConditions.Add(FilterComparisionOperator.Equals, this.mCurrentChannel.R2I_CHANNEL_KEY);

    // The first connector is activated only when the channel key is zero or more.
    if (this.mCurrentChannel.R2I_CHANNEL_KEY >= 0)
    {
        foreach (UltraGridRow dr in this.ugConnectorSelector.Rows)
        {
            if (dr.IsFilteredOut == false)
            {
                // Setting ActiveRow raises AfterRowActivate, which is wired to
                // ugConnectorSelector_AfterCellActivate and loads that connector's attributes.
                this.ugConnectorSelector.ActiveRow = dr;
                break;
            }
        }
    }


    e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR.R2I_CHANNEL_KEYColumn.ColumnName].DefaultCellValue = this.mCurrentChannel.R2I_CHANNEL_KEY.ToString();
    e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR.R2I_CHANNEL_KEYColumn.ColumnName].Hidden = true;
    e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR.R2I_CNTR_KEYColumn.ColumnName].Hidden = true;
    e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR.SENDERColumn.ColumnName].Header.Caption = "Sender";
    e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR.ACTIVEColumn.ColumnName].Header.Caption = "Active";
    e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR.R2I_CNTR_TYPE_KEYColumn.ColumnName].Header.Caption = "Type";

    e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR.R2I_CNTR_TYPE_KEYColumn.ColumnName].ValueList = vlConnectorType;
    e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR.R2I_CNTR_TYPE_KEYColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;

    e.Layout.Bands[1].Hidden = true;

}

/// <summary>
/// Adds a hidden, unbound REQUIRED column that is filled per row from the attribute list; the
/// delete menu and BeforeRowsDeleted read it to protect required attributes. The connector filter
/// is set elsewhere, in ugConnectorSelector_AfterCellActivate.
/// </summary>
private void ugConnectorAttributes_InitializeLayout(object sender, InitializeLayoutEventArgs e)
    {
        e.Layout.Bands[0].Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        e.Layout.Bands[0].Override.RowFilterMode = RowFilterMode.AllRowsInBand;
        e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;


        e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_KEYColumn.ColumnName].Hidden = true;
        e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_INSTANCE_ATTRIB_KEYColumn.ColumnName].Hidden = true;
        
        //hide REQUIRED
        e.Layout.Bands[0].Columns.Add("REQUIRED");
        e.Layout.Bands[0].Columns["REQUIRED"].Hidden = true;
        
        e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.VALUEColumn.ColumnName].Header.Caption = "Value";
        e.Layout.Bands[0].Columns[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_ATTRIB_LIST_KEYColumn.ColumnName].Header.Caption = "Attribute";

  }

private void ugConnectorAttributes_AfterRowUpdate(object sender, RowEventArgs e)
{
    if (e.Row.IsAddRow)
    {
        // A row entered through the template receives the active connector's key once it is
        // committed.
        e.Row.Cells[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_KEYColumn.ColumnName].Value = this.ugConnectorSelector.ActiveRow.Cells[dsR2IConfig.R2I_CNTR.R2I_CNTR_KEYColumn.ColumnName].Value;
    }
}
/// <summary>
/// Rebuilds the attribute grid for the active, visible connector; it is wired to AfterCellActivate
/// and AfterRowActivate and is also called directly after a type change. On first use it binds the
/// grid and fills REQUIRED for every row; later it only replaces the connector filter. A typed
/// connector with no visible attributes gets one row per attribute of its type, and the
/// non-required rows are deleted again, leaving only required attributes pre-filled with their
/// defaults.
/// </summary>
private void ugConnectorSelector_AfterCellActivate(object sender, EventArgs e)
{
if (this.ugConnectorSelector.ActiveRow != null)
   {
       if(!this.ugConnectorSelector.ActiveRow.IsFilteredOut){
        if (this.ugConnectorAttributes.DataSource == null)
        {
            ugConnectorAttributes.DataSource = dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB;
            //REQUIRED
            foreach (UltraGridRow dr in ugConnectorAttributes.Rows)
            {
                R2iConfig.R2I_CNTR_ATTRIB_LISTRow connectorAttribRow = dsR2IConfig.R2I_CNTR_ATTRIB_LIST.FindByR2I_CNTR_ATTRIB_LIST_KEY(Convert.ToDecimal(dr.Cells[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_ATTRIB_LIST_KEYColumn.ColumnName].Value));
                // REQUIRED copies the attribute list row's flag as "Y" or "N"; dr.Update commits
                // the unbound cell.
                if (connectorAttribRow.REQUIRED == "Y")
                {
                    dr.Cells["REQUIRED"].Value = "Y";
                }
                else
                {
                    dr.Cells["REQUIRED"].Value = "N";
                }
                dr.Update();   
            }
        }
        else
        {
            // Only the connector-key filter is reset, so the condition added next replaces the
            // previous connector's filter instead of adding to it.
            this.ugConnectorAttributes.DisplayLayout.Bands[0].ColumnFilters[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_KEYColumn.ColumnName].FilterConditions.Clear();
        }
        this.ugConnectorAttributes.DisplayLayout.Bands[0].ColumnFilters[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_KEYColumn.ColumnName].FilterConditions.Add(FilterComparisionOperator.Equals, this.ugConnectorSelector.ActiveRow.Cells[dsR2IConfig.R2I_CNTR.R2I_CNTR_KEYColumn.ColumnName].Value);
        // New attribute rows typed into the template default to the active connector's key.
        this.ugConnectorAttributes.DisplayLayout.Bands[0].Columns[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_KEYColumn.ColumnName].DefaultCellValue = this.ugConnectorSelector.ActiveRow.Cells[dsR2IConfig.R2I_CNTR.R2I_CNTR_KEYColumn.ColumnName].Value;
        this.vlConnectorAttribute.ValueListItems.Clear();

        // An untyped connector gets an empty value list and no new rows.
        if (this.ugConnectorSelector.ActiveRow.Cells[dsR2IConfig.R2I_CNTR.R2I_CNTR_TYPE_KEYColumn.ColumnName].Value.ToString() != "")
        {
       
         // Zero visible rows means this connector has no attributes yet, for example one that was
         // just given a type.
         if (ugConnectorAttributes.Rows.FilteredInNonGroupByRowCount == 0)
         {
        //we want to filter the valuelist by the selected connector
        foreach (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_ATTRIB_LISTRow dr in (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_ATTRIB_LISTRow[])this.dsR2IConfig.R2I_CNTR_ATTRIB_LIST.Select(this.dsR2IConfig.R2I_CNTR_ATTRIB_LIST.R2I_CNTR_TYPE_KEYColumn + " = " + this.ugConnectorSelector.ActiveRow.Cells[dsR2IConfig.R2I_CNTR.R2I_CNTR_TYPE_KEYColumn.ColumnName].Value.ToString()))
        {
             //this is kind of nasty, but if we have a new row we want to make sure that we always populate with the required attribs
             Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_INSTANCE_ATTRIBRow r = this.dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.NewR2I_CNTR_INSTANCE_ATTRIBRow();
             r.R2I_CNTR_ATTRIB_LISTRow = dr;
             r.R2I_CNTR_KEY = (decimal)this.ugConnectorSelector.ActiveRow.Cells[dsR2IConfig.R2I_CNTR.R2I_CNTR_KEYColumn.ColumnName].Value;
             r.VALUE = dr.DEFAULT_VALUE;
             // Each new row carries the list attribute's DEFAULT_VALUE. Adding it raises
             // RowChanged and so notifies the parent through Table_RowChanged.
             this.dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.AddR2I_CNTR_INSTANCE_ATTRIBRow(r);

                vlConnectorAttribute.ValueListItems.Add(dr[this.dsR2IConfig.R2I_CNTR_ATTRIB_LIST.R2I_CNTR_ATTRIB_LIST_KEYColumn].ToString(), dr[this.dsR2IConfig.R2I_CNTR_ATTRIB_LIST.NAMEColumn].ToString());
        }

         // Deletions are collected first and done after the loop, so the row collection is not
         // changed while foreach walks it.
         List<UltraGridRow> dgRowsToRemove = new List<UltraGridRow>();
         //REQUIRED
         foreach (UltraGridRow dr in ugConnectorAttributes.Rows)
         {
             if (!dr.IsFilteredOut)
             {
                 R2iConfig.R2I_CNTR_ATTRIB_LISTRow connectorAttribRow = dsR2IConfig.R2I_CNTR_ATTRIB_LIST.FindByR2I_CNTR_ATTRIB_LIST_KEY(Convert.ToDecimal(dr.Cells[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_ATTRIB_LIST_KEYColumn.ColumnName].Value));
                 if (connectorAttribRow.REQUIRED == "Y")
                 {
                     dr.Cells["REQUIRED"].Value = "Y";
                 }
                 else
                 {
                     dr.Cells["REQUIRED"].Value = "N";
                     dgRowsToRemove.Add(dr);                    
                 }
                 dr.Update();
             }
         }
         foreach (UltraGridRow dgRowToRemove in dgRowsToRemove)
         {
             dgRowToRemove.Delete(false);
         }
         
         }
         else
         {
             
        //we want to filter the valuelist by the selected connector
        foreach (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_ATTRIB_LISTRow dr in (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_ATTRIB_LISTRow[])this.dsR2IConfig.R2I_CNTR_ATTRIB_LIST.Select(this.dsR2IConfig.R2I_CNTR_ATTRIB_LIST.R2I_CNTR_TYPE_KEYColumn + " = " + this.ugConnectorSelector.ActiveRow.Cells[dsR2IConfig.R2I_CNTR.R2I_CNTR_TYPE_KEYColumn.ColumnName].Value.ToString()))
         {
             vlConnectorAttribute.ValueListItems.Add(dr[this.dsR2IConfig.R2I_CNTR_ATTRIB_LIST.R2I_CNTR_ATTRIB_LIST_KEYColumn].ToString(), dr[this.dsR2IConfig.R2I_CNTR_ATTRIB_LIST.NAMEColumn].ToString());
         }
    
        }
        }
        
        // The value list and drop-down style are reassigned on every activation, even when the
        // list is empty.
        this.ugConnectorAttributes.DisplayLayout.Bands[0].Columns[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_ATTRIB_LIST_KEYColumn.ColumnName].ValueList = vlConnectorAttribute;
        this.ugConnectorAttributes.DisplayLayout.Bands[0].Columns[dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_ATTRIB_LIST_KEYColumn.ColumnName].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
}
}
}

private void ugIOInAttribute_Error(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
{
    // Errors that mention the attribute-list key column are left out of the column-error path and
    // end in the generic message.
    UltraGridErrorHandler(sender, e, this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName);
}

private void ugIOOutAttribute_Error(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
{
    UltraGridErrorHandler(sender, e, this.dsR2IConfig.R2I_IOM_ATTRIB_LIST.R2I_IOM_ATTRIB_LIST_KEYColumn.ColumnName);
}
        

private void UltraGridErrorHandler(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
{
    // With no filter text, any "does not allow nulls" error on an active row becomes a column
    // error.
    UltraGridErrorHandler(sender, e, null);
}


/// <summary>
/// Cancels the grid's own error dialog every time. A "does not allow nulls" error on an active row
/// that does not mention the filter text becomes an "Is Required." error on that column of the
/// underlying DataRow, and the parent's ClearChanges is called. Every other error shows one fixed
/// message box.
/// </summary>
private void UltraGridErrorHandler(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e, string TextToFilterErrorsBy)
{
   UltraGrid ultraGrid = sender as UltraGrid;
    e.Cancel = true;

    //TextToFilterErrorsBy causes this handler to skip errors that contain the given string
    if(ultraGrid.ActiveRow !=null && (TextToFilterErrorsBy == null || !e.ErrorText.Contains(TextToFilterErrorsBy)) && e.ErrorText.Contains("does not allow nulls"))
    {
    string strError = e.ErrorText;
    int firstTickMarkPos = strError.IndexOf("'");
    int secondTickMarkPos = strError.IndexOf("'",firstTickMarkPos+1);
    // The column name is the text between the first two single quotes, so "Column 'SOURCE' does
    // not allow nulls." yields SOURCE.
    strError = strError.Substring(firstTickMarkPos+1, secondTickMarkPos-firstTickMarkPos-1);

            // A grid row bound to a DataTable has a DataRowView as its ListObject, and its Row is
            // the DataRow that receives the error.
            DataRow errorDataRow = ((DataRowView)ultraGrid.ActiveRow.ListObject).Row;
            errorDataRow.SetColumnError(strError, "Is Required.");
            ((R2InterfaceConfig)this.Parent.Parent).ClearChanges();
    }
    else
    {

       MessageBoxCS.Show("There is an error in another channel. Please fix the error and try again.", "Edit Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
}

private void deleteConnectorToolStripMenuItem_Click(object sender, EventArgs e)
{
    if (this.ugConnectorSelector.ActiveRow != null)
    {
    
    // Removes the connector's attribute rows first, with a filter such as "R2I_CNTR_KEY = 7", and
    // then the connector itself, so no attribute rows are left with the deleted connector's key.
    Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_INSTANCE_ATTRIBRow[] foundRows = (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_INSTANCE_ATTRIBRow[])this.dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.Select(this.dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.R2I_CNTR_KEYColumn + " = " + this.ugConnectorSelector.ActiveRow.Cells[dsR2IConfig.R2I_CNTR.R2I_CNTR_KEYColumn.ColumnName].Value);
    foreach (Velneto.RISr2.Datastore.WebReference.R2iConfig.R2I_CNTR_INSTANCE_ATTRIBRow dr in foundRows)
    {
        dr.Delete();
    }
    this.ugConnectorSelector.ActiveRow.Delete(false);
}
}

/// <summary>
/// Required rows cannot be deleted through this item: the menu is disabled for them, and
/// BeforeRowsDeleted cancels the delete.
/// </summary>
private void deleteConnectorAttribsToolStripMenuItem_Click(object sender, EventArgs e)
{
    //Checking for null shouldnt be necessary
    this.ugConnectorAttributes.ActiveRow.Delete(false);
}

private void deleteIOOutAttributes_Click(object sender, EventArgs e)
{
    // Enabled only when the outbound grid has an active, visible row.
    this.ugIOOutAttribute.ActiveRow.Delete(false);
}

private void deleteIOInAttributes_Click(object sender, EventArgs e)
{
    // Enabled only when the inbound grid has an active, visible row.
    this.ugIOInAttribute.ActiveRow.Delete(false);
}

/// <summary>
/// Copies epName's current name error to the parent's utility control when the name box validates.
/// It never sets e.Cancel, so focus can leave even when there is an error.
/// </summary>
private void txtName_Validating(object sender, CancelEventArgs e)
{
   //if there is an error in name, then do no allow utility functions
if (this.epName.GetError(txtName) != "")
{
    ((R2InterfaceConfig)this.Parent.Parent).utR2IConfig.Enabled = false;

}
else
{
    ((R2InterfaceConfig)this.Parent.Parent).utR2IConfig.Enabled = true;
}
}

private void txtName_Leave(object sender, EventArgs e)
{
    
    // Changing the text raises TextChanged, so ControlTextChanged checks the upper-cased name
    // again for duplicates.
    this.txtName.Text = this.txtName.Text.ToUpper();
}

/// <summary>
/// Chooses a masked or plain editor for the Value cell from the row's attribute. Rows with no
/// attribute key, or with a key missing from the list, keep their current editor.
/// </summary>
private void ugConnectorAttributes_InitializeRow(object sender, InitializeRowEventArgs e)
{

    object attribKeyValue = e.Row.Cells["R2I_CNTR_ATTRIB_LIST_KEY"].Value;
    if (attribKeyValue == null || attribKeyValue == DBNull.Value)
    {
        return;
    }
    R2iConfig.R2I_CNTR_ATTRIB_LISTRow connectorAttribRow = dsR2IConfig.R2I_CNTR_ATTRIB_LIST.FindByR2I_CNTR_ATTRIB_LIST_KEY(Convert.ToDecimal(attribKeyValue));
    if (connectorAttribRow != null)
    {
        HandlePasswordStyle(e.Row, connectorAttribRow);
    }

}

private void ugConnectorAttributes_AfterCellUpdate(object sender, CellEventArgs e)
{
    // The column is recognised by its header caption, so the "Attribute" caption set in
    // ugConnectorAttributes_InitializeLayout must stay in step. Choosing an attribute overwrites
    // Value with that attribute's default and updates the masking.
    if (e.Cell.Column.Header.Caption == "Attribute")
    {
        R2iConfig.R2I_CNTR_ATTRIB_LISTRow connectorAttribRow = dsR2IConfig.R2I_CNTR_ATTRIB_LIST.FindByR2I_CNTR_ATTRIB_LIST_KEY(Convert.ToDecimal(e.Cell.Value));

        e.Cell.Row.Cells["Value"].Value = connectorAttribRow.DEFAULT_VALUE;
        HandlePasswordStyle(e.Cell.Row, connectorAttribRow);
    }
}

/// <summary>
/// Attributes whose name ends in "password", in any letter case (for example "SmtpPassword" or
/// "PASSWORD"), get a new text editor that shows '*' for each character. All others have the cell's
/// editor reset to the column default. Only the display is masked; the stored value is unchanged.
/// </summary>
public static void HandlePasswordStyle(UltraGridRow ugRow, R2iConfig.R2I_CNTR_ATTRIB_LISTRow attribListRow)
{

    if (attribListRow.NAME.EndsWith("password", StringComparison.InvariantCultureIgnoreCase))
    {
        Infragistics.Win.UltraWinEditors.UltraTextEditor editor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
        editor.PasswordChar = '*';
        ugRow.Cells["Value"].EditorComponent = editor;
    }
    else
    {
        ugRow.Cells["Value"].EditorComponent = null;
    }
}
private void ugConnectorSelector_InitializeRow(object sender, InitializeRowEventArgs e)
{
    // Only the template add-row is touched. When either flag column is empty, both are given
    // starting values together.
    if (e.Row.IsAddRow)
    {
        if (e.Row.Cells[dsR2IConfig.R2I_CNTR.ACTIVEColumn.ColumnName].Value.ToString() == "" || e.Row.Cells[dsR2IConfig.R2I_CNTR.SENDERColumn.ColumnName].Value.ToString() == "")
        {
            e.Row.Cells[dsR2IConfig.R2I_CNTR.ACTIVEColumn.ColumnName].Value = "Y";
            e.Row.Cells[dsR2IConfig.R2I_CNTR.SENDERColumn.ColumnName].Value = "N";
        }
    }
}

//Utility function to select the row at a given point in a grid when right-clicking.
private void RightClickSelectRow(Object sender, System.Windows.Forms.MouseEventArgs e)
{


    // Grab a reference to the underlying control and its Grid Layout.
    Infragistics.Win.UltraWinGrid.UltraGrid ugrd = (Infragistics.Win.UltraWinGrid.UltraGrid)sender;
    // Identify the grid element from the point that was right-clicked.
    System.Drawing.Point aPoint = new System.Drawing.Point(e.X, e.Y);
    // Hit-tests the click point in grid coordinates. A right-click on a cell, or on a row
    // selector, selects and activates that row, so the context menu's Delete acts on the clicked
    // row.
    Infragistics.Win.UIElement aUIElement = ugrd.DisplayLayout.UIElement.ElementFromPoint(aPoint);
    // GetContext returns null when no cell lies under the point, for example on a header.
    Infragistics.Win.UltraWinGrid.UltraGridCell aCell = aUIElement.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridCell)) as Infragistics.Win.UltraWinGrid.UltraGridCell;

    // Check if a cell is pressed
    if (aCell != null)
    {
        // Select the Row.
        aCell.Row.Selected = true;
        aCell.Row.Activate();
    }

    {
        // Select the pressed 'Row Selector'
        Infragistics.Win.UltraWinGrid.RowSelectorUIElement rowSelector = aUIElement.GetAncestor(typeof(Infragistics.Win.UltraWinGrid.RowSelectorUIElement)) as Infragistics.Win.UltraWinGrid.RowSelectorUIElement;
        if (rowSelector != null)
        {
            rowSelector.Row.Selected = true;
            rowSelector.Row.Activate();

        }

    }
}

private void ugConnectorAttributes_MouseDown(object sender, MouseEventArgs e)
{
    // Right button only; left clicks keep the grid's normal behaviour. The same pattern is
    // repeated for each of the six grids.
    if (e.Button == MouseButtons.Right)
    {
        RightClickSelectRow(sender, e);
    }
}

private void ugConnectorSelector_MouseDown(object sender, MouseEventArgs e)
{
    if (e.Button == MouseButtons.Right)
    {
        RightClickSelectRow(sender, e);
    }
}

private void ugIOOutAttribute_MouseDown(object sender, MouseEventArgs e)
{
    if (e.Button == MouseButtons.Right)
    {
        RightClickSelectRow(sender, e);
    }
}

private void ugIOInAttribute_MouseDown(object sender, MouseEventArgs e)
{
    if (e.Button == MouseButtons.Right)
    {
        RightClickSelectRow(sender, e);
    }
}

private void ugProfiles_MouseDown(object sender, MouseEventArgs e)
{
    if (e.Button == MouseButtons.Right)
    {
        RightClickSelectRow(sender, e);
    }
}

private void ugVariables_MouseDown(object sender, MouseEventArgs e)
{
    if (e.Button == MouseButtons.Right)
    {
        RightClickSelectRow(sender, e);
    }
}

//Moved setting checkboxes' "Text" from the designer to the Layout
//event to avoid character conversion issues.  The strings in the designer
//were not properly converted when ApplyTranslation was used.
private void R2IChannel_Layout(object sender, LayoutEventArgs e)
{
    cbActive.Text = GUIIntercept.ApplyTranslation(cbActive.Text,true);
    cbLoggingEnabled.Text = GUIIntercept.ApplyTranslation(cbLoggingEnabled.Text,true);
    chkLogMessagesToTable.Text = GUIIntercept.ApplyTranslation(chkLogMessagesToTable.Text,true);
    cbWaitForReply.Text = GUIIntercept.ApplyTranslation(cbWaitForReply.Text,true);
    deleteProfileToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(deleteProfileToolStripMenuItem.Text, true);
    deleteConnectorToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(deleteConnectorToolStripMenuItem.Text, true);
    deleteConnectorAttribsToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(deleteConnectorAttribsToolStripMenuItem.Text, true);
    deleteVariableToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(deleteVariableToolStripMenuItem.Text, true);
    gbChannelSettings.Text = GUIIntercept.ApplyTranslation(gbChannelSettings.Text, true);
    gbConnectors.Text = GUIIntercept.ApplyTranslation(gbConnectors.Text, true);
    gbIOIn.Text = GUIIntercept.ApplyTranslation(gbIOIn.Text, true);
    gbProfiles.Text = GUIIntercept.ApplyTranslation(gbProfiles.Text, true);
    gbVariables.Text = GUIIntercept.ApplyTranslation(gbVariables.Text, true);
    groupBox1.Text = GUIIntercept.ApplyTranslation(groupBox1.Text, true);
    label1.Text = GUIIntercept.ApplyTranslation(label1.Text, true);
    lblIOInType.Text = GUIIntercept.ApplyTranslation(lblIOInType.Text, true);
    lblName.Text = GUIIntercept.ApplyTranslation(lblName.Text, true);
    tabConnectors.Text = GUIIntercept.ApplyTranslation(tabConnectors.Text, true);
    tabGeneral.Text = GUIIntercept.ApplyTranslation(tabGeneral.Text, true);
    tabIOIn.Text = GUIIntercept.ApplyTranslation(tabIOIn.Text, true);
    tabIOOut.Text = GUIIntercept.ApplyTranslation(tabIOOut.Text, true);
}

        // Methods for automatic disabling of "Delete" options in the ContextMenus.

        private void contextMenuProfiles_Opening(object sender, CancelEventArgs e)
        {
            // Each Opening handler sets its single Delete item from the state of its own grid.
            EnableOrDisableDeleteContextMenuItem(ugProfiles, deleteProfileToolStripMenuItem);
        }

        private void contextMenuVariables_Opening(object sender, CancelEventArgs e)
        {
            EnableOrDisableDeleteContextMenuItem(ugVariables, deleteVariableToolStripMenuItem);
        }

        private void contextMenuConnectorSelector_Opening(object sender, CancelEventArgs e)
        {
            EnableOrDisableDeleteContextMenuItem(ugConnectorSelector, deleteConnectorToolStripMenuItem);
        }

        private void contextMenuIOOutManager_Opening(object sender, CancelEventArgs e)
        {
            EnableOrDisableDeleteContextMenuItem(ugIOOutAttribute, deleteIOOutAttributesToolStripMenuItem);
        }

        private void contextMenuIOInManager_Opening(object sender, CancelEventArgs e)
        {
            EnableOrDisableDeleteContextMenuItem(ugIOInAttribute, deleteIOInAttributesToolStripMenuItem);
        }

        /// <summary>
        /// Enabled only for an active row that is not filtered out. Each grid still holds rows of
        /// other channels, instances or connectors, so this keeps those hidden rows from being
        /// targeted.
        /// </summary>
        private void EnableOrDisableDeleteContextMenuItem(UltraGrid ugToExamine, ToolStripMenuItem deleteMenuItemToEnableOrDisable)
        {
            if ((ugToExamine.ActiveRow != null) && (ugToExamine.ActiveRow.IsFilteredOut == false))
            {
                deleteMenuItemToEnableOrDisable.Enabled = true;
            }
            else
            {
                deleteMenuItemToEnableOrDisable.Enabled = false;
            }
        }

        private void contextMenuConnectorAttributes_Opening(object sender, CancelEventArgs e)
        {
            // Same rule as EnableOrDisableDeleteContextMenuItem, and also disabled when the active
            // row's REQUIRED cell is "Y".
            if ((ugConnectorAttributes.ActiveRow == null) || (ugConnectorAttributes.ActiveRow.IsFilteredOut) || ((string)ugConnectorAttributes.ActiveRow.Cells["REQUIRED"].Value == "Y"))
            {
                deleteConnectorAttribsToolStripMenuItem.Enabled = false;
            }
            else
            {
                deleteConnectorAttribsToolStripMenuItem.Enabled = true;
            }
        }

        private void ugConnectorAttributes_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Only the first row of the batch is checked; the grid allows single row selection,
            // and the menu deletes one active row.
            if ((string)e.Rows[0].Cells["REQUIRED"].Value == "Y")
            {
                MessageBoxCS.Show("The attribute you are trying to delete is required. Delete failed.", "Delete Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        private void btnViewMessages_Click(object sender, EventArgs e)
        {
            // Opens the message search dialog modally for this channel, its device and that
            // device's server, and disposes it after it closes.
            MessageFilterDialog dlgFilter = new MessageFilterDialog(mCurrentChannel.R2I_CHANNEL_KEY, mCurrentChannel.R2I_DEVICE_KEY, mCurrentChannel.R2I_DEVICERow.R2I_SERVER_KEY);
            dlgFilter.ShowDialog();
            dlgFilter.Dispose();
        }

        private void chkLogMessagesToTable_CheckedChanged(object sender, EventArgs e)
        {
            // Writes directly to DEBUG_LOGGING_ENABLED rather than through a Binding. After the
            // constructor's subscriptions exist, the row change reaches the parent through
            // Table_RowChanged.
            if (chkLogMessagesToTable.Checked)
            {
                mCurrentChannel.DEBUG_LOGGING_ENABLED = "Y";
            }
            else
            {
                mCurrentChannel.DEBUG_LOGGING_ENABLED = "N";
            }
        }
#endregion

protected override void Dispose(bool disposing)
{
    // Removes every dataset subscription made in the constructor, so the shared tables no longer
    // call into this control. Delegates built from the same method and instance compare equal, so
    // these new delegates remove the originals. This runs whether disposing is true or false.
    mCurrentChannel.Table.RowChanged -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_PROFILE.RowChanged -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_PROFILE.RowDeleted -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_VARIABLE.RowChanged -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_VARIABLE.RowDeleted -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_IOM_INSTANCE.RowChanged -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_IOM_INSTANCE.RowDeleted -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.RowChanged -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.RowDeleted -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_CNTR.RowChanged -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_CNTR.RowDeleted -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.RowChanged -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.RowDeleted -= new DataRowChangeEventHandler(Table_RowChanged);
    dsR2IConfig.R2I_IOM_INSTANCE_ATTRIB.ColumnChanging -= new DataColumnChangeEventHandler(R2I_IOM_INSTANCE_ATTRIB_ColumnChanging);
    dsR2IConfig.R2I_PROFILE.ColumnChanging -= new DataColumnChangeEventHandler(R2I_PROFILE_ColumnChanging);
    dsR2IConfig.R2I_VARIABLE.ColumnChanging -= new DataColumnChangeEventHandler(R2I_VARIABLE_ColumnChanging);
    dsR2IConfig.R2I_CNTR.ColumnChanging -= new DataColumnChangeEventHandler(R2I_CNTR_ColumnChanging);
    dsR2IConfig.R2I_CNTR_INSTANCE_ATTRIB.ColumnChanging -= new DataColumnChangeEventHandler(R2I_CNTR_INSTANCE_ATTRIB_ColumnChanging);
    if (disposing && (components != null))
    {
        components.Dispose();
    }
    base.Dispose(disposing);
}

#region Component Designer generated code

        ///<summary> 
        ///Required method for Designer support - do not modify 
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            this.ugVariables = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuVariables = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteVariableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ugProfiles = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuProfiles = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbProfiles = new System.Windows.Forms.GroupBox();
            this.gbVariables = new System.Windows.Forms.GroupBox();
            this.searchDataSetsRowCountsCache = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Search.SearchDataSetsRowCountsCache();
            this.rowCountDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gbChannelSettings = new System.Windows.Forms.GroupBox();
            this.chkLogMessagesToTable = new System.Windows.Forms.CheckBox();
            this.cbWaitForReply = new System.Windows.Forms.CheckBox();
            this.cbActive = new System.Windows.Forms.CheckBox();
            this.cbLoggingEnabled = new System.Windows.Forms.CheckBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.ugIOInAttribute = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.comboIOInType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblIOInType = new System.Windows.Forms.Label();
            this.ugIOOutAttribute = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuIOOutManager = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteIOOutAttributesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comboIOOutType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.gbConnectors = new System.Windows.Forms.GroupBox();
            this.ugConnectorAttributes = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuConnectorAttributes = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteConnectorAttribsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ugConnectorSelector = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuConnectorSelector = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteConnectorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbIOIn = new System.Windows.Forms.GroupBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.statisticsErrorMessages = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface.Statistics();
            this.btnViewMessages = new System.Windows.Forms.Button();
            this.tabIOIn = new System.Windows.Forms.TabPage();
            this.tabIOOut = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tabConnectors = new System.Windows.Forms.TabPage();
            this.epName = new System.Windows.Forms.ErrorProvider(this.components);
            this.contextMenuIOInManager = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteIOInAttributesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.ugVariables)).BeginInit();
            this.contextMenuVariables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugProfiles)).BeginInit();
            this.contextMenuProfiles.SuspendLayout();
            this.gbProfiles.SuspendLayout();
            this.gbVariables.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchDataSetsRowCountsCache)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowCountDataBindingSource)).BeginInit();
            this.gbChannelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugIOInAttribute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboIOInType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugIOOutAttribute)).BeginInit();
            this.contextMenuIOOutManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboIOOutType)).BeginInit();
            this.gbConnectors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugConnectorAttributes)).BeginInit();
            this.contextMenuConnectorAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugConnectorSelector)).BeginInit();
            this.contextMenuConnectorSelector.SuspendLayout();
            this.gbIOIn.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabIOIn.SuspendLayout();
            this.tabIOOut.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabConnectors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.epName)).BeginInit();
            this.contextMenuIOInManager.SuspendLayout();
            this.SuspendLayout();
            // 
            // ugVariables
            // 
            this.ugVariables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ugVariables.ContextMenuStrip = this.contextMenuVariables;
            appearance51.BackColor = System.Drawing.SystemColors.Window;
            appearance51.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugVariables.DisplayLayout.Appearance = appearance51;
            this.ugVariables.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugVariables.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance6.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.BorderColor = System.Drawing.SystemColors.Window;
            this.ugVariables.DisplayLayout.GroupByBox.Appearance = appearance6;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugVariables.DisplayLayout.GroupByBox.BandLabelAppearance = appearance7;
            this.ugVariables.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugVariables.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            this.ugVariables.DisplayLayout.MaxColScrollRegions = 1;
            this.ugVariables.DisplayLayout.MaxRowScrollRegions = 1;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugVariables.DisplayLayout.Override.ActiveCellAppearance = appearance9;
            appearance10.BackColor = System.Drawing.SystemColors.Highlight;
            appearance10.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugVariables.DisplayLayout.Override.ActiveRowAppearance = appearance10;
            this.ugVariables.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
            this.ugVariables.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ugVariables.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ugVariables.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugVariables.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            this.ugVariables.DisplayLayout.Override.CardAreaAppearance = appearance12;
            appearance11.BorderColor = System.Drawing.Color.Silver;
            appearance11.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugVariables.DisplayLayout.Override.CellAppearance = appearance11;
            this.ugVariables.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugVariables.DisplayLayout.Override.CellPadding = 0;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance13.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance13.BorderColor = System.Drawing.SystemColors.Window;
            this.ugVariables.DisplayLayout.Override.GroupByRowAppearance = appearance13;
            appearance15.TextHAlignAsString = "Left";
            this.ugVariables.DisplayLayout.Override.HeaderAppearance = appearance15;
            this.ugVariables.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugVariables.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance17.BackColor = System.Drawing.SystemColors.Window;
            appearance17.BorderColor = System.Drawing.Color.Silver;
            this.ugVariables.DisplayLayout.Override.RowAppearance = appearance17;
            this.ugVariables.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugVariables.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance18.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugVariables.DisplayLayout.Override.TemplateAddRowAppearance = appearance18;
            this.ugVariables.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugVariables.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugVariables.Location = new System.Drawing.Point(6, 19);
            this.ugVariables.Name = "ugVariables";
            this.ugVariables.Size = new System.Drawing.Size(432, 136);
            this.ugVariables.TabIndex = 6;
            this.ugVariables.Text = "ultraGrid2";
            this.ugVariables.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.UltraGridErrorHandler);
            this.ugVariables.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugVariables_MouseDown);
            this.ugVariables.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugVariables_InitializeLayout);
            // 
            // contextMenuVariables
            // 
            this.contextMenuVariables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteVariableToolStripMenuItem});
            this.contextMenuVariables.Name = "contextMenuVariables";
            this.contextMenuVariables.Size = new System.Drawing.Size(147, 26);
            this.contextMenuVariables.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuVariables_Opening);
            // 
            // deleteVariableToolStripMenuItem
            // 
            this.deleteVariableToolStripMenuItem.Name = "deleteVariableToolStripMenuItem";
            this.deleteVariableToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
            this.deleteVariableToolStripMenuItem.Text = "Delete Variable";
            this.deleteVariableToolStripMenuItem.Click += new System.EventHandler(this.deleteVariableToolStripMenuItem_Click);
            // 
            // ugProfiles
            // 
            this.ugProfiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ugProfiles.ContextMenuStrip = this.contextMenuProfiles;
            appearance19.BackColor = System.Drawing.SystemColors.Window;
            appearance19.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugProfiles.DisplayLayout.Appearance = appearance19;
            this.ugProfiles.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugProfiles.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance20.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance20.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance20.BorderColor = System.Drawing.SystemColors.Window;
            this.ugProfiles.DisplayLayout.GroupByBox.Appearance = appearance20;
            appearance21.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugProfiles.DisplayLayout.GroupByBox.BandLabelAppearance = appearance21;
            this.ugProfiles.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance22.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance22.BackColor2 = System.Drawing.SystemColors.Control;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance22.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugProfiles.DisplayLayout.GroupByBox.PromptAppearance = appearance22;
            this.ugProfiles.DisplayLayout.MaxColScrollRegions = 1;
            this.ugProfiles.DisplayLayout.MaxRowScrollRegions = 1;
            appearance23.BackColor = System.Drawing.SystemColors.Window;
            appearance23.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugProfiles.DisplayLayout.Override.ActiveCellAppearance = appearance23;
            appearance24.BackColor = System.Drawing.SystemColors.Highlight;
            appearance24.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugProfiles.DisplayLayout.Override.ActiveRowAppearance = appearance24;
            this.ugProfiles.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
            this.ugProfiles.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ugProfiles.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ugProfiles.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugProfiles.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance25.BackColor = System.Drawing.SystemColors.Window;
            this.ugProfiles.DisplayLayout.Override.CardAreaAppearance = appearance25;
            appearance26.BorderColor = System.Drawing.Color.Silver;
            appearance26.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugProfiles.DisplayLayout.Override.CellAppearance = appearance26;
            this.ugProfiles.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugProfiles.DisplayLayout.Override.CellPadding = 0;
            appearance27.BackColor = System.Drawing.SystemColors.Control;
            appearance27.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance27.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance27.BorderColor = System.Drawing.SystemColors.Window;
            this.ugProfiles.DisplayLayout.Override.GroupByRowAppearance = appearance27;
            appearance29.TextHAlignAsString = "Left";
            this.ugProfiles.DisplayLayout.Override.HeaderAppearance = appearance29;
            this.ugProfiles.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugProfiles.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance30.BackColor = System.Drawing.SystemColors.Window;
            appearance30.BorderColor = System.Drawing.Color.Silver;
            this.ugProfiles.DisplayLayout.Override.RowAppearance = appearance30;
            this.ugProfiles.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugProfiles.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance31.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugProfiles.DisplayLayout.Override.TemplateAddRowAppearance = appearance31;
            this.ugProfiles.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugProfiles.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugProfiles.Location = new System.Drawing.Point(6, 19);
            this.ugProfiles.Name = "ugProfiles";
            this.ugProfiles.Size = new System.Drawing.Size(375, 136);
            this.ugProfiles.TabIndex = 3;
            this.ugProfiles.Text = "ultraGrid1";
            this.ugProfiles.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.UltraGridErrorHandler);
            this.ugProfiles.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugProfiles_MouseDown);
            this.ugProfiles.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugProfiles_InitializeLayout);
            // 
            // contextMenuProfiles
            // 
            this.contextMenuProfiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteProfileToolStripMenuItem});
            this.contextMenuProfiles.Name = "contextMenuProfiles";
            this.contextMenuProfiles.Size = new System.Drawing.Size(139, 26);
            this.contextMenuProfiles.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuProfiles_Opening);
            // 
            // deleteProfileToolStripMenuItem
            // 
            this.deleteProfileToolStripMenuItem.Name = "deleteProfileToolStripMenuItem";
            this.deleteProfileToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.deleteProfileToolStripMenuItem.Text = "Delete Profile";
            this.deleteProfileToolStripMenuItem.Click += new System.EventHandler(this.deleteProfileToolStripMenuItem_Click);
            // 
            // gbProfiles
            // 
            this.gbProfiles.Controls.Add(this.ugProfiles);
            this.gbProfiles.Location = new System.Drawing.Point(6, 62);
            this.gbProfiles.Name = "gbProfiles";
            this.gbProfiles.Size = new System.Drawing.Size(387, 161);
            this.gbProfiles.TabIndex = 7;
            this.gbProfiles.TabStop = false;
            this.gbProfiles.Text = "Profiles";
            // 
            // gbVariables
            // 
            this.gbVariables.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbVariables.Controls.Add(this.ugVariables);
            this.gbVariables.Location = new System.Drawing.Point(399, 62);
            this.gbVariables.Name = "gbVariables";
            this.gbVariables.Size = new System.Drawing.Size(444, 161);
            this.gbVariables.TabIndex = 8;
            this.gbVariables.TabStop = false;
            this.gbVariables.Text = "Variables";
            // 
            // searchDataSetsRowCountsCache
            // 
            this.searchDataSetsRowCountsCache.DataSetName = "SearchDataSetsRowCountsCache";
            this.searchDataSetsRowCountsCache.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // rowCountDataBindingSource
            // 
            this.rowCountDataBindingSource.DataMember = "RowCountData";
            this.rowCountDataBindingSource.DataSource = this.searchDataSetsRowCountsCache;
            // 
            // gbChannelSettings
            // 
            this.gbChannelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbChannelSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbChannelSettings.Controls.Add(this.chkLogMessagesToTable);
            this.gbChannelSettings.Controls.Add(this.cbWaitForReply);
            this.gbChannelSettings.Controls.Add(this.cbActive);
            this.gbChannelSettings.Controls.Add(this.cbLoggingEnabled);
            this.gbChannelSettings.Controls.Add(this.lblName);
            this.gbChannelSettings.Controls.Add(this.txtName);
            this.gbChannelSettings.Location = new System.Drawing.Point(6, 6);
            this.gbChannelSettings.Name = "gbChannelSettings";
            this.gbChannelSettings.Size = new System.Drawing.Size(837, 52);
            this.gbChannelSettings.TabIndex = 1;
            this.gbChannelSettings.TabStop = false;
            this.gbChannelSettings.Text = "Channel Settings";
            // 
            // chkLogMessagesToTable
            // 
            this.chkLogMessagesToTable.AutoSize = true;
            this.chkLogMessagesToTable.Location = new System.Drawing.Point(523, 24);
            this.chkLogMessagesToTable.Name = "chkLogMessagesToTable";
            this.chkLogMessagesToTable.Size = new System.Drawing.Size(131, 17);
            this.chkLogMessagesToTable.TabIndex = 7;
            this.chkLogMessagesToTable.Text = "Filter Logging Enabled";
            this.chkLogMessagesToTable.UseVisualStyleBackColor = true;
            this.chkLogMessagesToTable.CheckedChanged += new System.EventHandler(this.chkLogMessagesToTable_CheckedChanged);
            // 
            // cbWaitForReply
            // 
            this.cbWaitForReply.AutoSize = true;
            this.cbWaitForReply.Location = new System.Drawing.Point(678, 24);
            this.cbWaitForReply.Name = "cbWaitForReply";
            this.cbWaitForReply.Size = new System.Drawing.Size(96, 17);
            this.cbWaitForReply.TabIndex = 6;
            this.cbWaitForReply.Text = "Wait For Reply";
            this.cbWaitForReply.UseVisualStyleBackColor = true;
            // 
            // cbActive
            // 
            this.cbActive.AutoSize = true;
            this.cbActive.Location = new System.Drawing.Point(294, 24);
            this.cbActive.Name = "cbActive";
            this.cbActive.Size = new System.Drawing.Size(56, 17);
            this.cbActive.TabIndex = 5;
            this.cbActive.Text = "Active";
            this.cbActive.UseVisualStyleBackColor = true;
            // 
            // cbLoggingEnabled
            // 
            this.cbLoggingEnabled.AutoSize = true;
            this.cbLoggingEnabled.Location = new System.Drawing.Point(374, 24);
            this.cbLoggingEnabled.Name = "cbLoggingEnabled";
            this.cbLoggingEnabled.Size = new System.Drawing.Size(125, 17);
            this.cbLoggingEnabled.TabIndex = 2;
            this.cbLoggingEnabled.Text = "File Logging Enabled";
            this.cbLoggingEnabled.UseVisualStyleBackColor = true;
            this.cbLoggingEnabled.CheckedChanged += new System.EventHandler(this.ControlTextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 25);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(107, 22);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(150, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.ControlTextChanged);
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            this.txtName.Validating += new System.ComponentModel.CancelEventHandler(this.txtName_Validating);
            // 
            // ugIOInAttribute
            // 
            this.ugIOInAttribute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ugIOInAttribute.ContextMenuStrip = this.contextMenuIOInManager;
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            appearance32.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugIOInAttribute.DisplayLayout.Appearance = appearance32;
            this.ugIOInAttribute.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugIOInAttribute.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugIOInAttribute.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance33.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance33.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance33.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance33.BorderColor = System.Drawing.SystemColors.Window;
            this.ugIOInAttribute.DisplayLayout.GroupByBox.Appearance = appearance33;
            appearance34.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugIOInAttribute.DisplayLayout.GroupByBox.BandLabelAppearance = appearance34;
            this.ugIOInAttribute.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance35.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance35.BackColor2 = System.Drawing.SystemColors.Control;
            appearance35.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance35.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugIOInAttribute.DisplayLayout.GroupByBox.PromptAppearance = appearance35;
            this.ugIOInAttribute.DisplayLayout.MaxColScrollRegions = 1;
            this.ugIOInAttribute.DisplayLayout.MaxRowScrollRegions = 1;
            appearance36.BackColor = System.Drawing.SystemColors.Window;
            appearance36.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugIOInAttribute.DisplayLayout.Override.ActiveCellAppearance = appearance36;
            appearance37.BackColor = System.Drawing.SystemColors.Highlight;
            appearance37.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugIOInAttribute.DisplayLayout.Override.ActiveRowAppearance = appearance37;
            this.ugIOInAttribute.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
            this.ugIOInAttribute.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ugIOInAttribute.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ugIOInAttribute.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugIOInAttribute.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance38.BackColor = System.Drawing.SystemColors.Window;
            this.ugIOInAttribute.DisplayLayout.Override.CardAreaAppearance = appearance38;
            appearance39.BorderColor = System.Drawing.Color.Silver;
            appearance39.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugIOInAttribute.DisplayLayout.Override.CellAppearance = appearance39;
            this.ugIOInAttribute.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugIOInAttribute.DisplayLayout.Override.CellPadding = 0;
            appearance40.BackColor = System.Drawing.SystemColors.Control;
            appearance40.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance40.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance40.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance40.BorderColor = System.Drawing.SystemColors.Window;
            this.ugIOInAttribute.DisplayLayout.Override.GroupByRowAppearance = appearance40;
            appearance41.TextHAlignAsString = "Left";
            this.ugIOInAttribute.DisplayLayout.Override.HeaderAppearance = appearance41;
            this.ugIOInAttribute.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugIOInAttribute.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance42.BackColor = System.Drawing.SystemColors.Window;
            appearance42.BorderColor = System.Drawing.Color.Silver;
            this.ugIOInAttribute.DisplayLayout.Override.RowAppearance = appearance42;
            this.ugIOInAttribute.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugIOInAttribute.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance43.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugIOInAttribute.DisplayLayout.Override.TemplateAddRowAppearance = appearance43;
            this.ugIOInAttribute.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugIOInAttribute.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugIOInAttribute.Location = new System.Drawing.Point(6, 49);
            this.ugIOInAttribute.Name = "ugIOInAttribute";
            this.ugIOInAttribute.Size = new System.Drawing.Size(615, 162);
            this.ugIOInAttribute.TabIndex = 15;
            this.ugIOInAttribute.Text = "ultraGrid1";
            this.ugIOInAttribute.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.ugIOInAttribute_Error);
            this.ugIOInAttribute.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugIOInAttribute_MouseDown);
            this.ugIOInAttribute.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugIOInAttribute_InitializeLayout);
            // 
            // comboIOInType
            // 
            this.comboIOInType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboIOInType.Location = new System.Drawing.Point(107, 22);
            this.comboIOInType.Name = "comboIOInType";
            this.comboIOInType.Size = new System.Drawing.Size(150, 21);
            this.comboIOInType.TabIndex = 14;
            this.comboIOInType.AfterCloseUp += new System.EventHandler(this.comboIOInType_AfterCloseUp);
            this.comboIOInType.ValueChanged += new System.EventHandler(this.ControlTextChanged);
            this.comboIOInType.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.comboIOInType_BeforeDropDown);
            // 
            // lblIOInType
            // 
            this.lblIOInType.AutoSize = true;
            this.lblIOInType.Location = new System.Drawing.Point(6, 25);
            this.lblIOInType.Name = "lblIOInType";
            this.lblIOInType.Size = new System.Drawing.Size(60, 13);
            this.lblIOInType.TabIndex = 12;
            this.lblIOInType.Text = "IO In Type:";
            // 
            // ugIOOutAttribute
            // 
            this.ugIOOutAttribute.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ugIOOutAttribute.ContextMenuStrip = this.contextMenuIOOutManager;
            appearance44.BackColor = System.Drawing.SystemColors.Window;
            appearance44.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugIOOutAttribute.DisplayLayout.Appearance = appearance44;
            this.ugIOOutAttribute.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugIOOutAttribute.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugIOOutAttribute.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance45.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance45.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance45.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance45.BorderColor = System.Drawing.SystemColors.Window;
            this.ugIOOutAttribute.DisplayLayout.GroupByBox.Appearance = appearance45;
            appearance46.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugIOOutAttribute.DisplayLayout.GroupByBox.BandLabelAppearance = appearance46;
            this.ugIOOutAttribute.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance47.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance47.BackColor2 = System.Drawing.SystemColors.Control;
            appearance47.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance47.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugIOOutAttribute.DisplayLayout.GroupByBox.PromptAppearance = appearance47;
            this.ugIOOutAttribute.DisplayLayout.MaxColScrollRegions = 1;
            this.ugIOOutAttribute.DisplayLayout.MaxRowScrollRegions = 1;
            appearance48.BackColor = System.Drawing.SystemColors.Window;
            appearance48.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugIOOutAttribute.DisplayLayout.Override.ActiveCellAppearance = appearance48;
            appearance49.BackColor = System.Drawing.SystemColors.Highlight;
            appearance49.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugIOOutAttribute.DisplayLayout.Override.ActiveRowAppearance = appearance49;
            this.ugIOOutAttribute.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
            this.ugIOOutAttribute.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ugIOOutAttribute.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ugIOOutAttribute.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugIOOutAttribute.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance50.BackColor = System.Drawing.SystemColors.Window;
            this.ugIOOutAttribute.DisplayLayout.Override.CardAreaAppearance = appearance50;
            appearance52.BorderColor = System.Drawing.Color.Silver;
            appearance52.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugIOOutAttribute.DisplayLayout.Override.CellAppearance = appearance52;
            this.ugIOOutAttribute.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugIOOutAttribute.DisplayLayout.Override.CellPadding = 0;
            appearance53.BackColor = System.Drawing.SystemColors.Control;
            appearance53.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance53.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance53.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance53.BorderColor = System.Drawing.SystemColors.Window;
            this.ugIOOutAttribute.DisplayLayout.Override.GroupByRowAppearance = appearance53;
            appearance54.TextHAlignAsString = "Left";
            this.ugIOOutAttribute.DisplayLayout.Override.HeaderAppearance = appearance54;
            this.ugIOOutAttribute.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugIOOutAttribute.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance55.BackColor = System.Drawing.SystemColors.Window;
            appearance55.BorderColor = System.Drawing.Color.Silver;
            this.ugIOOutAttribute.DisplayLayout.Override.RowAppearance = appearance55;
            this.ugIOOutAttribute.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugIOOutAttribute.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance56.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugIOOutAttribute.DisplayLayout.Override.TemplateAddRowAppearance = appearance56;
            this.ugIOOutAttribute.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugIOOutAttribute.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugIOOutAttribute.Location = new System.Drawing.Point(6, 49);
            this.ugIOOutAttribute.Name = "ugIOOutAttribute";
            this.ugIOOutAttribute.Size = new System.Drawing.Size(614, 162);
            this.ugIOOutAttribute.TabIndex = 18;
            this.ugIOOutAttribute.Text = "ultraGrid2";
            this.ugIOOutAttribute.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.ugIOOutAttribute_Error);
            this.ugIOOutAttribute.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugIOOutAttribute_MouseDown);
            this.ugIOOutAttribute.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugIOOutAttribute_InitializeLayout);
            // 
            // contextMenuIOOutManager
            // 
            this.contextMenuIOOutManager.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteIOOutAttributesToolStripMenuItem});
            this.contextMenuIOOutManager.Name = "contextMenuIOOutManager";
            this.contextMenuIOOutManager.Size = new System.Drawing.Size(106, 26);
            this.contextMenuIOOutManager.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuIOOutManager_Opening);
            // 
            // deleteIOOutAttributesToolStripMenuItem
            // 
            this.deleteIOOutAttributesToolStripMenuItem.Name = "deleteIOOutAttributes";
            this.deleteIOOutAttributesToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteIOOutAttributesToolStripMenuItem.Text = "Delete";
            this.deleteIOOutAttributesToolStripMenuItem.Click += new System.EventHandler(this.deleteIOOutAttributes_Click);
            // 
            // comboIOOutType
            // 
            this.comboIOOutType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.comboIOOutType.Location = new System.Drawing.Point(107, 22);
            this.comboIOOutType.Name = "comboIOOutType";
            this.comboIOOutType.Size = new System.Drawing.Size(150, 21);
            this.comboIOOutType.TabIndex = 17;
            this.comboIOOutType.AfterCloseUp += new System.EventHandler(this.comboIOOutType_AfterCloseUp);
            this.comboIOOutType.ValueChanged += new System.EventHandler(this.ControlTextChanged);
            this.comboIOOutType.BeforeDropDown += new System.ComponentModel.CancelEventHandler(this.comboIOOutType_BeforeDropDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "IO Out Type:";
            // 
            // gbConnectors
            // 
            this.gbConnectors.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbConnectors.Controls.Add(this.ugConnectorAttributes);
            this.gbConnectors.Controls.Add(this.ugConnectorSelector);
            this.gbConnectors.Location = new System.Drawing.Point(6, 6);
            this.gbConnectors.Name = "gbConnectors";
            this.gbConnectors.Size = new System.Drawing.Size(626, 217);
            this.gbConnectors.TabIndex = 10;
            this.gbConnectors.TabStop = false;
            this.gbConnectors.Text = "Connectors";
            // 
            // ugConnectorAttributes
            // 
            this.ugConnectorAttributes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ugConnectorAttributes.ContextMenuStrip = this.contextMenuConnectorAttributes;
            appearance57.BackColor = System.Drawing.SystemColors.Window;
            appearance57.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugConnectorAttributes.DisplayLayout.Appearance = appearance57;
            this.ugConnectorAttributes.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugConnectorAttributes.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance58.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance58.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance58.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance58.BorderColor = System.Drawing.SystemColors.Window;
            this.ugConnectorAttributes.DisplayLayout.GroupByBox.Appearance = appearance58;
            appearance59.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugConnectorAttributes.DisplayLayout.GroupByBox.BandLabelAppearance = appearance59;
            this.ugConnectorAttributes.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance60.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance60.BackColor2 = System.Drawing.SystemColors.Control;
            appearance60.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance60.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugConnectorAttributes.DisplayLayout.GroupByBox.PromptAppearance = appearance60;
            this.ugConnectorAttributes.DisplayLayout.MaxColScrollRegions = 1;
            this.ugConnectorAttributes.DisplayLayout.MaxRowScrollRegions = 1;
            appearance61.BackColor = System.Drawing.SystemColors.Window;
            appearance61.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugConnectorAttributes.DisplayLayout.Override.ActiveCellAppearance = appearance61;
            appearance62.BackColor = System.Drawing.SystemColors.Highlight;
            appearance62.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugConnectorAttributes.DisplayLayout.Override.ActiveRowAppearance = appearance62;
            this.ugConnectorAttributes.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
            this.ugConnectorAttributes.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ugConnectorAttributes.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ugConnectorAttributes.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugConnectorAttributes.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance63.BackColor = System.Drawing.SystemColors.Window;
            this.ugConnectorAttributes.DisplayLayout.Override.CardAreaAppearance = appearance63;
            appearance65.BorderColor = System.Drawing.Color.Silver;
            appearance65.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugConnectorAttributes.DisplayLayout.Override.CellAppearance = appearance65;
            this.ugConnectorAttributes.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugConnectorAttributes.DisplayLayout.Override.CellPadding = 0;
            appearance66.BackColor = System.Drawing.SystemColors.Control;
            appearance66.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance66.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance66.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance66.BorderColor = System.Drawing.SystemColors.Window;
            this.ugConnectorAttributes.DisplayLayout.Override.GroupByRowAppearance = appearance66;
            appearance67.TextHAlignAsString = "Left";
            this.ugConnectorAttributes.DisplayLayout.Override.HeaderAppearance = appearance67;
            this.ugConnectorAttributes.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugConnectorAttributes.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance68.BackColor = System.Drawing.SystemColors.Window;
            appearance68.BorderColor = System.Drawing.Color.Silver;
            this.ugConnectorAttributes.DisplayLayout.Override.RowAppearance = appearance68;
            this.ugConnectorAttributes.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugConnectorAttributes.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugConnectorAttributes.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance69.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugConnectorAttributes.DisplayLayout.Override.TemplateAddRowAppearance = appearance69;
            this.ugConnectorAttributes.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugConnectorAttributes.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugConnectorAttributes.Location = new System.Drawing.Point(315, 19);
            this.ugConnectorAttributes.Name = "ugConnectorAttributes";
            this.ugConnectorAttributes.Size = new System.Drawing.Size(305, 192);
            this.ugConnectorAttributes.TabIndex = 1;
            this.ugConnectorAttributes.Text = "ultraGrid2";
            this.ugConnectorAttributes.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.UltraGridErrorHandler);
            this.ugConnectorAttributes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugConnectorAttributes_MouseDown);
            this.ugConnectorAttributes.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugConnectorAttributes_AfterCellUpdate);
            this.ugConnectorAttributes.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ugConnectorAttributes_BeforeRowsDeleted);
            this.ugConnectorAttributes.AfterRowUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ugConnectorAttributes_AfterRowUpdate);
            this.ugConnectorAttributes.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugConnectorAttributes_InitializeLayout);
            this.ugConnectorAttributes.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugConnectorAttributes_InitializeRow);
            // 
            // contextMenuConnectorAttributes
            // 
            this.contextMenuConnectorAttributes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteConnectorAttribsToolStripMenuItem});
            this.contextMenuConnectorAttributes.Name = "contextMenuConnectorAttributes";
            this.contextMenuConnectorAttributes.Size = new System.Drawing.Size(106, 26);
            this.contextMenuConnectorAttributes.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuConnectorAttributes_Opening);
            // 
            // deleteConnectorAttribsToolStripMenuItem
            // 
            this.deleteConnectorAttribsToolStripMenuItem.Name = "deleteConnectorAttribsToolStripMenuItem";
            this.deleteConnectorAttribsToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteConnectorAttribsToolStripMenuItem.Text = "Delete";
            this.deleteConnectorAttribsToolStripMenuItem.Click += new System.EventHandler(this.deleteConnectorAttribsToolStripMenuItem_Click);
            // 
            // ugConnectorSelector
            // 
            this.ugConnectorSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ugConnectorSelector.ContextMenuStrip = this.contextMenuConnectorSelector;
            appearance70.BackColor = System.Drawing.SystemColors.Window;
            appearance70.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugConnectorSelector.DisplayLayout.Appearance = appearance70;
            this.ugConnectorSelector.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugConnectorSelector.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance71.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance71.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance71.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance71.BorderColor = System.Drawing.SystemColors.Window;
            this.ugConnectorSelector.DisplayLayout.GroupByBox.Appearance = appearance71;
            appearance72.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugConnectorSelector.DisplayLayout.GroupByBox.BandLabelAppearance = appearance72;
            this.ugConnectorSelector.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance73.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance73.BackColor2 = System.Drawing.SystemColors.Control;
            appearance73.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance73.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugConnectorSelector.DisplayLayout.GroupByBox.PromptAppearance = appearance73;
            this.ugConnectorSelector.DisplayLayout.MaxColScrollRegions = 1;
            this.ugConnectorSelector.DisplayLayout.MaxRowScrollRegions = 1;
            appearance74.BackColor = System.Drawing.SystemColors.Window;
            appearance74.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ugConnectorSelector.DisplayLayout.Override.ActiveCellAppearance = appearance74;
            appearance75.BackColor = System.Drawing.SystemColors.Highlight;
            appearance75.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugConnectorSelector.DisplayLayout.Override.ActiveRowAppearance = appearance75;
            this.ugConnectorSelector.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
            this.ugConnectorSelector.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.ugConnectorSelector.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ugConnectorSelector.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugConnectorSelector.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance76.BackColor = System.Drawing.SystemColors.Window;
            this.ugConnectorSelector.DisplayLayout.Override.CardAreaAppearance = appearance76;
            appearance77.BorderColor = System.Drawing.Color.Silver;
            appearance77.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugConnectorSelector.DisplayLayout.Override.CellAppearance = appearance77;
            this.ugConnectorSelector.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugConnectorSelector.DisplayLayout.Override.CellPadding = 0;
            appearance78.BackColor = System.Drawing.SystemColors.Control;
            appearance78.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance78.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance78.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance78.BorderColor = System.Drawing.SystemColors.Window;
            this.ugConnectorSelector.DisplayLayout.Override.GroupByRowAppearance = appearance78;
            appearance79.TextHAlignAsString = "Left";
            this.ugConnectorSelector.DisplayLayout.Override.HeaderAppearance = appearance79;
            this.ugConnectorSelector.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugConnectorSelector.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance80.BackColor = System.Drawing.SystemColors.Window;
            appearance80.BorderColor = System.Drawing.Color.Silver;
            this.ugConnectorSelector.DisplayLayout.Override.RowAppearance = appearance80;
            this.ugConnectorSelector.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.ugConnectorSelector.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance81.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugConnectorSelector.DisplayLayout.Override.TemplateAddRowAppearance = appearance81;
            this.ugConnectorSelector.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugConnectorSelector.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugConnectorSelector.Location = new System.Drawing.Point(6, 19);
            this.ugConnectorSelector.Name = "ugConnectorSelector";
            this.ugConnectorSelector.Size = new System.Drawing.Size(303, 192);
            this.ugConnectorSelector.TabIndex = 0;
            this.ugConnectorSelector.Text = "ultraGrid1";
            this.ugConnectorSelector.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.UltraGridErrorHandler);
            this.ugConnectorSelector.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugConnectorSelector_MouseDown);
            this.ugConnectorSelector.AfterCellActivate += new System.EventHandler(this.ugConnectorSelector_AfterCellActivate);
            this.ugConnectorSelector.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugConnectorSelector_InitializeRow);
            this.ugConnectorSelector.TextChanged += new System.EventHandler(this.ControlTextChanged);
            this.ugConnectorSelector.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugConnectorSelector_InitializeLayout);
            this.ugConnectorSelector.AfterRowActivate += new System.EventHandler(this.ugConnectorSelector_AfterCellActivate);
            // 
            // contextMenuConnectorSelector
            // 
            this.contextMenuConnectorSelector.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteConnectorToolStripMenuItem});
            this.contextMenuConnectorSelector.Name = "contextMenuConnectorSelector";
            this.contextMenuConnectorSelector.Size = new System.Drawing.Size(106, 26);
            this.contextMenuConnectorSelector.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuConnectorSelector_Opening);
            // 
            // deleteConnectorToolStripMenuItem
            // 
            this.deleteConnectorToolStripMenuItem.Name = "deleteConnectorToolStripMenuItem";
            this.deleteConnectorToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteConnectorToolStripMenuItem.Text = "Delete";
            this.deleteConnectorToolStripMenuItem.Click += new System.EventHandler(this.deleteConnectorToolStripMenuItem_Click);
            // 
            // gbIOIn
            // 
            this.gbIOIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbIOIn.Controls.Add(this.lblIOInType);
            this.gbIOIn.Controls.Add(this.comboIOInType);
            this.gbIOIn.Controls.Add(this.ugIOInAttribute);
            this.gbIOIn.Location = new System.Drawing.Point(6, 6);
            this.gbIOIn.Name = "gbIOIn";
            this.gbIOIn.Size = new System.Drawing.Size(626, 217);
            this.gbIOIn.TabIndex = 8;
            this.gbIOIn.TabStop = false;
            this.gbIOIn.Text = "IO Manager Inbound";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabIOIn);
            this.tabControl.Controls.Add(this.tabIOOut);
            this.tabControl.Controls.Add(this.tabConnectors);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(854, 600);
            this.tabControl.TabIndex = 11;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.statisticsErrorMessages);
            this.tabGeneral.Controls.Add(this.btnViewMessages);
            this.tabGeneral.Controls.Add(this.gbChannelSettings);
            this.tabGeneral.Controls.Add(this.gbProfiles);
            this.tabGeneral.Controls.Add(this.gbVariables);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(846, 574);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // statisticsErrorMessages
            // 
            this.statisticsErrorMessages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statisticsErrorMessages.EntityName = null;
            this.statisticsErrorMessages.Key = ((decimal)(0m));
            this.statisticsErrorMessages.Location = new System.Drawing.Point(6, 229);
            this.statisticsErrorMessages.Name = "statisticsErrorMessages";
            this.statisticsErrorMessages.R2IEntityType = Velneto.RISr2.Datastore.WebReference.EntityType.r2iNone;
            this.statisticsErrorMessages.Size = new System.Drawing.Size(837, 310);
            this.statisticsErrorMessages.TabIndex = 11;
            // 
            // btnViewMessages
            // 
            this.btnViewMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewMessages.Location = new System.Drawing.Point(731, 545);
            this.btnViewMessages.Name = "btnViewMessages";
            this.btnViewMessages.Size = new System.Drawing.Size(106, 23);
            this.btnViewMessages.TabIndex = 10;
            this.btnViewMessages.Text = "Message Search";
            this.btnViewMessages.UseVisualStyleBackColor = true;
            this.btnViewMessages.Click += new System.EventHandler(this.btnViewMessages_Click);
            // 
            // tabIOIn
            // 
            this.tabIOIn.Controls.Add(this.gbIOIn);
            this.tabIOIn.Location = new System.Drawing.Point(4, 22);
            this.tabIOIn.Name = "tabIOIn";
            this.tabIOIn.Padding = new System.Windows.Forms.Padding(3);
            this.tabIOIn.Size = new System.Drawing.Size(846, 574);
            this.tabIOIn.TabIndex = 1;
            this.tabIOIn.Text = "IO In";
            this.tabIOIn.UseVisualStyleBackColor = true;
            // 
            // tabIOOut
            // 
            this.tabIOOut.Controls.Add(this.groupBox1);
            this.tabIOOut.Location = new System.Drawing.Point(4, 22);
            this.tabIOOut.Name = "tabIOOut";
            this.tabIOOut.Size = new System.Drawing.Size(846, 574);
            this.tabIOOut.TabIndex = 2;
            this.tabIOOut.Text = "IO Out";
            this.tabIOOut.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.ugIOOutAttribute);
            this.groupBox1.Controls.Add(this.comboIOOutType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(626, 217);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IO Manager Outbound";
            // 
            // tabConnectors
            // 
            this.tabConnectors.Controls.Add(this.gbConnectors);
            this.tabConnectors.Location = new System.Drawing.Point(4, 22);
            this.tabConnectors.Name = "tabConnectors";
            this.tabConnectors.Size = new System.Drawing.Size(846, 574);
            this.tabConnectors.TabIndex = 3;
            this.tabConnectors.Text = "Connectors";
            this.tabConnectors.UseVisualStyleBackColor = true;
            // 
            // epName
            // 
            this.epName.ContainerControl = this;
            // 
            // contextMenuIOInManager
            // 
            this.contextMenuIOInManager.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteIOInAttributesToolStripMenuItem});
            this.contextMenuIOInManager.Name = "contextMenuIOInManager";
            this.contextMenuIOInManager.Size = new System.Drawing.Size(106, 26);
            this.contextMenuIOInManager.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuIOInManager_Opening);
            // 
            // deleteIOInAttributesToolStripMenuItem
            // 
            this.deleteIOInAttributesToolStripMenuItem.Name = "deleteIOInAttributes";
            this.deleteIOInAttributesToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteIOInAttributesToolStripMenuItem.Text = "Delete";
            this.deleteIOInAttributesToolStripMenuItem.Click += new System.EventHandler(this.deleteIOInAttributes_Click);
            // 
            // R2IChannel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.tabControl);
            this.Name = "R2IChannel";
            this.Size = new System.Drawing.Size(857, 603);
            this.Load += new System.EventHandler(this.R2IChannel_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.R2IChannel_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.ugVariables)).EndInit();
            this.contextMenuVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugProfiles)).EndInit();
            this.contextMenuProfiles.ResumeLayout(false);
            this.gbProfiles.ResumeLayout(false);
            this.gbVariables.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.searchDataSetsRowCountsCache)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rowCountDataBindingSource)).EndInit();
            this.gbChannelSettings.ResumeLayout(false);
            this.gbChannelSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugIOInAttribute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboIOInType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugIOOutAttribute)).EndInit();
            this.contextMenuIOOutManager.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboIOOutType)).EndInit();
            this.gbConnectors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugConnectorAttributes)).EndInit();
            this.contextMenuConnectorAttributes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugConnectorSelector)).EndInit();
            this.contextMenuConnectorSelector.ResumeLayout(false);
            this.gbIOIn.ResumeLayout(false);
            this.gbIOIn.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabIOIn.ResumeLayout(false);
            this.tabIOOut.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabConnectors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.epName)).EndInit();
            this.contextMenuIOInManager.ResumeLayout(false);
            this.ResumeLayout(false);

    }
#endregion
}
}
