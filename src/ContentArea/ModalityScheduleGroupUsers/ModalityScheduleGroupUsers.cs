/*
 * Edits modality schedule groups. A combo box lists the groups, two grids move patient classes
 * into and out of the selected group, and a third grid holds the modality, study, template and
 * priority rows of that group. All grids bind to views over one typed dataset that is loaded at
 * Load. Its relations are taken off at Load and put back in Save. Save checks that every group has
 * at least one patient class and exactly one default, creates authorization items for new group
 * names, writes and reloads the dataset, then reselects the group. The mbError and mbClassError
 * flags stop the user from changing group while a row is invalid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using Velneto.RISr2.Logging;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls.Grids;
using Velneto.RISr2.r2Common.Utils.DataSet;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ModalityScheduleGroupUsers
{
  /// <summary>
  /// Summary description for ModalityScheduleGroupUsers.
  /// </summary>
  public class ModalityScheduleGroupUsers : ContentAreaBase
  {
    /// <summary>
    /// Static, so it is shared by every open instance. Each instance subscribes in Load and
    /// unsubscribes in Dispose. The payload travels in the sender argument as an object array,
    /// because EventHandler has no typed data slot.
    /// </summary>
    private static event EventHandler DisplayModalityLocation;

    /// <summary>
    /// Packs the modality and group key into a two-element array, in the order string then decimal.
    /// Every subscribed instance unpacks the array by position, so that order must not change.
    /// </summary>
    public static void FireEventDisplay(string modalityLocation, decimal group)
    {
      // Nothing is raised until at least one instance has run its Load handler and subscribed.
      if (DisplayModalityLocation != null)
      {
        DisplayModalityLocation(new object[] { modalityLocation, group }, null);
      }
    }

    #region Private Variables

    /// <summary>
    /// Holds the dataset's relations between Load, which detaches them, and Save, which adds them
    /// back. It is null until Load runs.
    /// </summary>
    private DataRelation[] wRelationCollection;
    /// <summary>
    /// The single working dataset. It holds the groups, the schedule rows and the
    /// group-to-patient-class links, and the views bound to all three grids are built over its
    /// tables.
    /// </summary>
    private ModalityScheduleGroup mdsScheduleGroup = new ModalityScheduleGroup();
    private UltraGrid ugModalitySchedule;
    private ContextMenuStrip contextMenuScheduleGroup;
    private ToolStripMenuItem menuItemAdd;
    private ToolStripMenuItem menuItemDelete;
    private ContextMenuStrip contextMenuStudies;
    private ToolStripMenuItem menuItemEditStudies;
    private ToolStripMenuItem menuItemAddSingle;
    private ToolStripMenuItem menuItemDeleteModality;
    private UltraGroupBox ugbModalityStudyTemplates;
    private UltraGroupBox ugbScheduleGroup;
    private DataWindowBase.CustomControls.Combobox cbxSchedGroup;
    /// <summary>
    /// Passed to Type.GetType to create the string columns of the patient class tables.
    /// </summary>
    private readonly string SYSTEM_STRING = "System.String";
    private PatientClass m_dsPatientClass = new PatientClass();
    private SPSCodes mdsSpsCodes = new SPSCodes();
    private Modality mdsModality = new Modality();
    private ScheduleTemplate mdsSchedTemplate = new ScheduleTemplate();
    /// <summary>
    /// Key of the group selected when Save starts, used to find that group again after the reload.
    /// It is reset to 0 at the end of Save. A value that is not positive makes Save match the group
    /// by name instead.
    /// </summary>
    private decimal mdRowKey = 0;
    /// <summary>
    /// Set whenever a group is accepted in the combo box. getUnAssignedClasses and btnAdd_Click
    /// read it, the second to give new link rows their group.
    /// </summary>
    private decimal mdSelectedGroupKey = 0;
    /// <summary>
    /// The last accepted combo index. The combo box returns to it when a change is refused.
    /// </summary>
    private int miPreviousCBX = 0;
    /// <summary>
    /// Set just before the combo box is reverted in code, so that the SelectedIndexChanged raised
    /// by the revert is ignored once.
    /// </summary>
    private Boolean mbCBXReset = false;
    /// <summary>
    /// True only while the grid adds a blank row, so that the ColumnChanging validation skips the
    /// default values that get filled in.
    /// </summary>
    private bool mbAdding = false;
    /// <summary>
    /// Set by the grid Error handler. Cleared by BeforeCellDeactivate or by removing a detached
    /// row. While it is set, the combo box refuses to change group.
    /// </summary>
    private bool mbError = false;
    /// <summary>
    /// Set by the default-flag validation when more than one patient class in the group is marked
    /// as default. While it is set, it also blocks changing the group.
    /// </summary>
    private bool mbClassError = false;
    private TableLayoutPanel tableLayoutPanel1;
    private Panel panel1;
    private Button btnAdd;
    private Button btnRemove;
    private UltraGroupBox gbxClassesInGroup;
    private UltraGrid ugGroupClasses;
    private UltraGroupBox gbxAllClasses;
    private UltraGrid ugClasses;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private UltraButton ultraButton2;
    private UltraButton ultraButton1;

    #endregion

    #region Article Methods

    /// <summary>
    /// Loads the patient classes here rather than in Load. Both class grids and the
    /// unassigned-class filter read that table.
    /// </summary>
    public ModalityScheduleGroupUsers()
    {
      Logger.Log(101211, "Load Start: " + DateTime.Today.TimeOfDay);
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      RISDataStore.getInstance().loadLookupTable(m_dsPatientClass);
      // Wired in code because the designer section does not hook Opening. The handler refreshes
      // the Delete item each time the menu opens.
      contextMenuScheduleGroup.Opening += contextMenuScheduleGroup_Opening;

    }

    /// <summary>
    /// Enables Delete only when the combo box has items and one of them is selected. An empty list
    /// or a cleared selection leaves the item disabled.
    /// </summary>
    void contextMenuScheduleGroup_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        if ((cbxSchedGroup.Items.Count == 0) || (cbxSchedGroup.SelectedItem == null))
        {
            //If there are no schedule groups, don't allow a deletion
            menuItemDelete.Enabled = false;
        }
        else
        {
            menuItemDelete.Enabled = true;
        }
    }

    /// <summary>
    /// Ignores fileName and returns a fresh instance, which loads its own data when its Load event
    /// fires.
    /// </summary>
    public override ContentAreaBase Open(string fileName)
    {
      return (new ModalityScheduleGroupUsers());
    }

    /// <summary>
    /// Returns false and writes nothing if any check fails. Otherwise it writes the dataset,
    /// reloads it, rebuilds the combo list and reselects the group that was selected before.
    /// </summary>
    public override bool Save()
    {
      Logger.Log(101214);

      // Runs the cell-leave check by hand on the active cell, so that an empty required cell gets
      // its error before the validity checks below. The handler does not read its sender or its
      // event arguments, so passing nulls is harmless.
      ugModalitySchedule_BeforeCellDeactivate(null, null);

      // Stops at the first grid that LookupDatasets.IsValid rejects. Nothing has been changed at
      // that point.
      if(!LookupDatasets.IsValid(ugModalitySchedule))
        return false;

      if (!LookupDatasets.IsValid(ugGroupClasses))
        return false;

      //Validate that before saving the scheduling goup has at least one class associated with it
      //and one of the associated classes must be flagged as the default
      foreach (ModalityScheduleGroup.MODALITY_SCHEDULE_GROUPRow row in mdsScheduleGroup.MODALITY_SCHEDULE_GROUP.Select())
      {
        // The filter string is the column's string form followed by the key, for example
        // "MODALITY_SCHEDULE_GROUP_KEY = 12". A group with no link rows stops the save.
        DataRow[] rows = mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.Select(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.MODALITY_SCHEDULE_GROUP_KEYColumn + " = " + row.MODALITY_SCHEDULE_GROUP_KEY);
        if (rows.Length == 0)
        {
          string notice = GUIIntercept.ApplyTranslation("Schedule Group {0} must include at least one patient class", true);
          MessageBoxCS.Show(string.Format(notice, row.NAME.ToString()), "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Question, false);
          return false;
        }

        // Second pass with ISDEFAULT = 'Y' added. For example, group 12 with two linked classes,
        // both 'N', fails here even though it passed the first check.
        rows = mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.Select(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.MODALITY_SCHEDULE_GROUP_KEYColumn + " = " + row.MODALITY_SCHEDULE_GROUP_KEY + " AND " + mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn + " = 'Y'");
        if (rows.Length == 0)
        {
          string notice = GUIIntercept.ApplyTranslation("You need a default Patient Class for Schedule Group: {0}", true);
          MessageBoxCS.Show(string.Format(notice, row.NAME.ToString()), "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Question, false);
          return false;
        }
      }

      bool isfound = false;
      bool comboeq = false;
      string schedGroupName = "";

      // Captures the key and name before the combo list is rebuilt, because rebuilding replaces
      // the items. If SelectedIndex is -1, mdRowKey stays 0 and the name stays empty.
      if (cbxSchedGroup.SelectedIndex >= 0)
      {
        mdRowKey = Convert.ToDecimal(((cbxSchedGroup.SelectedItem as KeyValuePair).key));
        schedGroupName = (cbxSchedGroup.SelectedItem as KeyValuePair).value.ToString();
      }

      try
      {
        // Puts back the relations removed in Load. They stay attached afterwards, so later saves
        // throw here, and the empty catch ignores that.
        mdsScheduleGroup.Relations.AddRange(wRelationCollection);
      }
      catch (Exception ex)
      {
        //The relations may already belong to the data set; nothing to do
      }

      //Add any new schedule groups to the authorized items list
      foreach (ModalityScheduleGroup.MODALITY_SCHEDULE_GROUPRow row in mdsScheduleGroup.MODALITY_SCHEDULE_GROUP)
      {
        // Checked before the update call, while RowState still marks the groups added in this
        // session.
        if (row.RowState == DataRowState.Added)
        {
          AddScheduleGroupAuthItem(row.NAME);
        }
      }

      // Writes the pending changes, then reloads the dataset so that the combo list rebuilt next
      // reflects what was stored.
      RISDataStore.getInstance().updateLookupTable(mdsScheduleGroup);
      RISDataStore.getInstance().loadLookupTable(mdsScheduleGroup);
      LoadComboboxData();
      // Finds the group again by key when the saved key is positive, otherwise by name. For
      // example, a new group "CT East" with a key that is not positive is matched on the text "CT
      // East".
      for (int j = 0; j < cbxSchedGroup.Items.Count; j++)
      {
        KeyValuePair kvp = cbxSchedGroup.Items[j] as KeyValuePair;
        if (mdRowKey > 0)
        {
          comboeq = (kvp.key.ToString() == mdRowKey.ToString());
        }
        else
        {
          comboeq = (kvp.value.ToString() == schedGroupName);
        }
        if (comboeq)
        {
          // Setting SelectedIndex raises SelectedIndexChanged, which binds the grids. The lines
          // below then bind the schedule grid again with a view filtered on the key of the
          // selected item.
          cbxSchedGroup.SelectedIndex = j;
          DataView dv = new DataView(mdsScheduleGroup.MODALITY_SCHEDULE,
                                   mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName
                                   + "=" + (cbxSchedGroup.SelectedItem as KeyValuePair).key.ToString(),
                                   "", DataViewRowState.CurrentRows);

          // Hooks the same validation handler on both tables, as the combo selection handler does.
          EventHelper.RegisterEvent(mdsScheduleGroup.MODALITY_SCHEDULE, "ColumnChanging", new System.Data.DataColumnChangeEventHandler(this.MODALITY_SCHEDULE_ColumnChanging));
          EventHelper.RegisterEvent(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS, "ColumnChanging", new System.Data.DataColumnChangeEventHandler(this.MODALITY_SCHEDULE_ColumnChanging));
          ugModalitySchedule.DataSource = dv;
          isfound = true;
          break;
        }
      }

      // If the group is not found, for example because two groups share a name or the group was
      // deleted, the first group in the list is selected.
      if (!isfound && cbxSchedGroup.Items.Count > 0)
      {
        cbxSchedGroup.SelectedIndex = 0;
      }

      // Cleared so that the next Save decides again between matching by key and matching by name.
      mdRowKey = 0;
      return true;
    }

    /// <summary>
    /// Loads the four lookup datasets. It then detaches the relations of the group dataset, fills
    /// the combo box and sets up the schedule grid.
    /// </summary>
    private void ModalityScheduleGroupUsers_Load(object sender, EventArgs e)
    {
      RISDataStore.getInstance().loadLookupTable(mdsSpsCodes);
      RISDataStore.getInstance().loadLookupTable(mdsModality);
      RISDataStore.getInstance().loadLookupTable(mdsSchedTemplate);
      RISDataStore.getInstance().loadLookupTable(mdsScheduleGroup);

      // Copies the relations out and then clears them, so the dataset can be edited without them
      // while the control is open. Save adds them back before writing.
      wRelationCollection = new System.Data.DataRelation[mdsScheduleGroup.Relations.Count];
      mdsScheduleGroup.Relations.CopyTo(wRelationCollection, 0);
      mdsScheduleGroup.Relations.Clear();

      // Assigning the list can raise SelectedIndexChanged, which binds the schedule grid and the
      // class grids for the first group.
      LoadComboboxData();
      ugModalitySchedule.DisplayLayout.GroupByBox.Hidden = true;
      ugModalitySchedule.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

      // Subscribe the locatemodality event
      DisplayModalityLocation += ModalityScheduleGroupUsers_DisplayModalityLocation;
      Logger.Log(101212, "Load End: " + DateTime.Today.TimeOfDay);
    }

    /// <summary>
    /// The static event can still reach an instance that is already disposed, so disposed instances
    /// do nothing. The sender holds [modality string, group decimal].
    /// </summary>
    void ModalityScheduleGroupUsers_DisplayModalityLocation(object sender, EventArgs e)
    {
      if (!this.IsDisposed)
      {
        string modality = (string)((object[])sender)[0];
        decimal group = (decimal)((object[])sender)[1];
        DisplayLocation(modality, group);
      }
    }


    /// <summary>
    /// Selects the combo item whose key equals group. If no item matches, the selection stays as it
    /// was. It then clears any grouping and all filters on the schedule grid and filters the
    /// modality column to equal the given modality.
    /// </summary>
    private void DisplayLocation(string modality, decimal group)
    {
      // first select the right group
      foreach (KeyValuePair pair in cbxSchedGroup.Items)
      {
        // Compares the decimal keys, so group 7 matches only an item whose key is exactly 7.
        if (pair.key == group)
        {
          cbxSchedGroup.SelectedItem = pair;
          break;
        }
      }

      // clear all the group by
      ugModalitySchedule.DisplayLayout.Bands[0].ClearGroupByColumns();

      // clear all filters
      ugModalitySchedule.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();

      //select the modality
      ugModalitySchedule.DisplayLayout.Bands[0].ColumnFilters[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName].FilterConditions.Add(FilterComparisionOperator.Equals, modality);
    }

    /// <summary>
    /// Builds a key/name item for each group row that is not deleted, sorts the list with
    /// KeyValuePair's own ordering, and binds it. Rebinding replaces every item, so indexes held
    /// from earlier are no longer valid.
    /// </summary>
    private void LoadComboboxData()
    {
      List<KeyValuePair> list = new List<KeyValuePair>();
      foreach (ModalityScheduleGroup.MODALITY_SCHEDULE_GROUPRow row in mdsScheduleGroup.MODALITY_SCHEDULE_GROUP.Select())
      {
        if (row.RowState != DataRowState.Deleted)
        {
          KeyValuePair kvp = new KeyValuePair();
          kvp.key = row.MODALITY_SCHEDULE_GROUP_KEY;
          kvp.value = row.NAME;
          list.Add(kvp);
        }
      }
      list.Sort();
      cbxSchedGroup.DataSource = list;
    }

    /// <summary>
    /// Runs when the schedule grid receives a new data source. It builds the lookup lists for
    /// study, modality, template and priority, hides key columns and sets defaults for new rows.
    /// </summary>
    private void ultraGridStudyGroups_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
    {
        //Enable the columsn to be able to auto resize if the user wants
        StandardUltraGridLayout.ApplyGridColumnResizeProperties(ugModalitySchedule);

      // Reads the selected group. This handler runs only after a data source has been assigned to
      // the schedule grid, and the combo selection handler assigns one only while an item is
      // selected.
      decimal key = (cbxSchedGroup.SelectedItem as KeyValuePair).key;

      // Studies are shown by description and sorted by description.
      BindableValueList blvStudies = new BindableValueList();
      DataView dvStudies = new DataView(mdsSpsCodes.SPS_CODE, "", mdsSpsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
      blvStudies.DataSource = dvStudies;
      blvStudies.DisplayMember = mdsSpsCodes.SPS_CODE.DESCRIPTIONColumn.ColumnName;
      blvStudies.BindingContext = this.BindingContext;

      BindableValueList blvModalities = new BindableValueList();
      // Modalities come from ModalityLocation's lookup table, not from mdsModality. Only the
      // column names of mdsModality are used, to display CODE and store MODALITY_KEY.
      DataTable dtModalityLoc = ModalityLocation.GetCustomModalityLookupTable();
      DataView dvModalities = new DataView(dtModalityLoc, "", mdsModality.MODALITY.CODEColumn.ColumnName, DataViewRowState.CurrentRows);

      blvModalities.DataSource = dvModalities;
      blvModalities.DisplayMember = mdsModality.MODALITY.CODEColumn.ColumnName;
      blvModalities.ValueMember = mdsModality.MODALITY.MODALITY_KEYColumn.ColumnName;
      blvModalities.BindingContext = this.BindingContext;

      BindableValueList blvTemplates = new BindableValueList();
      // Templates flagged RESOURCE_TEMPLATE_FLAG = 'Y' are left out of the list, and the rest are
      // sorted by name.
      DataView dvSchedTemp = new DataView(mdsSchedTemplate.SCHEDULE_TEMPLATE, mdsSchedTemplate.SCHEDULE_TEMPLATE.RESOURCE_TEMPLATE_FLAGColumn + " <> 'Y'", mdsSchedTemplate.SCHEDULE_TEMPLATE.NAMEColumn.ColumnName, DataViewRowState.CurrentRows);
      blvTemplates.DataSource = dvSchedTemp;
      blvTemplates.DisplayMember = mdsSchedTemplate.SCHEDULE_TEMPLATE.NAMEColumn.ColumnName;
      blvTemplates.BindingContext = this.BindingContext;

      //Setup priority drop down
      if (!e.Layout.ValueLists.Exists("Priority"))
      {
        // Created only once per layout, because the Exists check guards it on later layout passes.
        e.Layout.ValueLists.Add("Priority");
        // Adds the priorities 1 to 9; the loop stops before 10.
        for (int i = 1; i < 10; i++)
        {
          e.Layout.ValueLists["Priority"].ValueListItems.Add(i.ToString(), i.ToString());
        }
        // Adds -1 as "Manual Only". ValidateDataRowCell accepts -1 as the only priority that is
        // not positive.
        e.Layout.ValueLists["Priority"].ValueListItems.Add(-1, "Manual Only");
      }

      // Hide unnecessary columns
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_KEYColumn.ColumnName].Hidden = true;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName].Hidden = true;
      // New rows take the key of the selected group as their default, so an added row belongs to
      // the group on screen.
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName].DefaultCellValue = key;
      // New rows start at priority 1, the first item of the Priority list.
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.PRIORITYColumn.ColumnName].DefaultCellValue = 1;

      // SPS lookup
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].ValueList = blvStudies;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Header.Caption = "Study";
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Header.VisiblePosition = 1;
      // DropDownList only accepts values from the list, so no free text can reach the study key.
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList; // Strictly compare against list

      // Modality Lookup
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName].ValueList = blvModalities;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName].Header.Caption = "Modality";
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName].Header.VisiblePosition = 2;
      // Same strict list for the modality key.
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList; // Strictly compare against list

      // Schedule template lookup
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].ValueList = blvTemplates;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Header.Caption = "Availability template";
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Header.VisiblePosition = 3;
      // Same strict list for the template key.
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Style = ColumnStyle.DropDownList; // Strictly compare against list

      // Priority ValueList
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.PRIORITYColumn.ColumnName].ValueList = e.Layout.ValueLists["Priority"];
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.PRIORITYColumn.ColumnName].Header.Caption = "Priority";
      // Restricts priority to 1 to 9 or -1.
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.PRIORITYColumn.ColumnName].Style = ColumnStyle.DropDownList; // Strictly compare against list

      //Sort study column
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].SortIndicator = SortIndicator.Ascending;
      // Hides the timestamp column.
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MODALITY_SCHEDULE.LAST_UPDATEDColumn.ColumnName].Hidden = true;

      // Clicking a cell selects the whole row, which the remove and right-click handlers rely on.
      e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;

      StandardUltraGridLayout.PerformColumnAutoResize(ugModalitySchedule);
    }

    /// <summary>
    /// Reports a change only when the object != test between the cell's original and current values
    /// is true.
    /// </summary>
    private void ultraGridStudyGroups_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
    {
      Logger.Log(101217);
      if (e.Cell.OriginalValue != e.Cell.Value)
      {
        FireDataChange();
      }
    }

    #endregion Article Methods

    #region Context Menu Methods

    /// <summary>
    /// Opens the group name dialog, giving it the dataset. On OK it adds a group row with only the
    /// name set, rebuilds the combo list and selects the new entry.
    /// </summary>
    private void menuItemAdd_Click(object sender, EventArgs e)
    {
      Logger.Log(101218);
      ScheduleGroupEditForm editF = new ScheduleGroupEditForm(mdsScheduleGroup);
      editF.ShowDialog();
      if (editF.DialogResult == DialogResult.OK)
      {
        DataRow newRow = mdsScheduleGroup.MODALITY_SCHEDULE_GROUP.NewMODALITY_SCHEDULE_GROUPRow();
        newRow[mdsScheduleGroup.MODALITY_SCHEDULE_GROUP.NAMEColumn] = editF.txtScheduleGroup.Text.ToString();
        // The group is stored only at the next Save. That Save also creates its authorization
        // item, because the row is still in the Added state.
        mdsScheduleGroup.MODALITY_SCHEDULE_GROUP.Rows.Add(newRow);
        FireDataChange();
        LoadComboboxData();

        // Finds the new group by name. If another group already has that name, the first match in
        // sorted order is selected.
        for (int i = 0; i < cbxSchedGroup.Items.Count; i++)
        {
          if ((cbxSchedGroup.Items[i] as KeyValuePair).value == newRow[mdsScheduleGroup.MODALITY_SCHEDULE_GROUP.NAMEColumn].ToString())
          {
            cbxSchedGroup.SelectedIndex = i;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Adds a new schedule group name as an authorized item. This is needed since most R2 Studio users do not 
    /// have permissions to add authorized items.
    /// </summary>
    /// <param name="schedulingGroupName"></param>
    private static void AddScheduleGroupAuthItem(string schedulingGroupName)
    {
      // Makes sure every user group has Full access to the new group. For example, "CT East"
      // becomes "UI.Scheduling.SchedulingGroups.CT_East". If the item already exists the method
      // returns; otherwise it adds the item, writes and reloads it to read its key, and assigns
      // the Full level to each user group.
      string authItemName = "UI.Scheduling.SchedulingGroups." + schedulingGroupName.Replace(" ", "_");
      // Quotes are doubled only for the Select filter, while the stored name keeps single quotes.
      // For example, a name containing O'Neil is filtered as O''Neil.
      string filterName = authItemName.Replace("'", "''");
      AuthItem authItemDs = new AuthItem();
      RISDataStore.getInstance().loadLookupTable(authItemDs);
      if (authItemDs.AUTH_ITEM.Select(string.Format("NAME = '{0}'", filterName)).Length > 0)
        return;

      AuthItem.AUTH_ITEMRow newAIRow = authItemDs.AUTH_ITEM.NewAUTH_ITEMRow();
      newAIRow.NAME = authItemName;
      newAIRow.DESCRIPTION = authItemName;
      newAIRow.ACTIVE = "Y";
      newAIRow.AUTH_ITEM_FLAG = "Y";
      authItemDs.AUTH_ITEM.AddAUTH_ITEMRow(newAIRow);

      // The reload after the write is what makes the stored row, with its key, available to the
      // lookup below.
      RISDataStore.getInstance().updateLookupTable(authItemDs);
      RISDataStore.getInstance().loadLookupTable(authItemDs);

      //Set the authorization level to Full for every user group
      decimal authItemKey = ((AuthItem.AUTH_ITEMRow)authItemDs.AUTH_ITEM.Select(string.Format("NAME = '{0}'", filterName))[0]).AUTH_ITEM_KEY;

      AuthLevel authLevelDs = (AuthLevel)RISDataStore.getInstance().getLookupTable("AuthLevel");

      // Uses the level named 'Full'. The [0] index assumes the AuthLevel table has such a row.
      decimal authLevelKey = ((AuthLevel.AUTH_LEVELRow)authLevelDs.AUTH_LEVEL.Select("Name = 'Full'")[0]).AUTH_LEVEL_KEY;

      AuthAssignment authAssignDs = new AuthAssignment();
      RISDataStore.getInstance().loadLookupTable(authAssignDs);

      UserGroup userGroupDs = (UserGroup)RISDataStore.getInstance().getLookupTable("UserGroup");

      // Adds one assignment per user group row, with no check for an existing assignment, so every
      // group gets the same item and level.
      foreach (UserGroup.USER_GROUPRow userGroupRow in userGroupDs.USER_GROUP.Rows)
      {
        AuthAssignment.AUTH_ASSIGNMENTRow assgnRow = authAssignDs.AUTH_ASSIGNMENT.NewAUTH_ASSIGNMENTRow();
        assgnRow.AUTH_ITEM_KEY = authItemKey;
        assgnRow.AUTH_LEVEL_KEY = authLevelKey;
        assgnRow.USER_GROUP_KEY = userGroupRow.USER_GROUP_KEY;

        authAssignDs.AUTH_ASSIGNMENT.AddAUTH_ASSIGNMENTRow(assgnRow);
      }

      RISDataStore.getInstance().updateLookupTable(authAssignDs);
      RISDataStore.getInstance().loadLookupTable(authAssignDs);
    }

    /// <summary>
    /// Opens the multiple-study dialog, preset to the modality currently filtered in the grid. On
    /// OK it adds one schedule row per chosen study for the selected group. Studies that the group
    /// already has with the chosen modality are skipped.
    /// </summary>
    private void menuItemEditStudies_Click(object sender, EventArgs e)
    {
      Logger.Log(101219);
      EditModalityStudyList editList = new EditModalityStudyList();
      editList.modalityString = "";

      ColumnFilter modalityFilter = ugModalitySchedule.DisplayLayout.Bands[0].ColumnFilters[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName];
      // If the modality filter has several conditions, the last one with a compare value wins.
      // With no filter the dialog gets an empty string.
      foreach (FilterCondition filter in modalityFilter.FilterConditions)
      {
        if (filter.CompareValue != null)
        {
          editList.modalityString = filter.CompareValue.ToString();
        }
      }
      // Captured before the dialog opens. The dialog is modal, so the selection cannot change
      // while it is open.
      decimal groupKey = (cbxSchedGroup.SelectedItem as KeyValuePair).key;

      //Getting study keys for selected group
      List<decimal> studyKeys = new List<decimal>();
      foreach (ModalityScheduleGroup.MODALITY_SCHEDULERow row in (ModalityScheduleGroup.MODALITY_SCHEDULERow[])mdsScheduleGroup.MODALITY_SCHEDULE.Select(mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn + "=" + groupKey.ToString()))
      {
        studyKeys.Add(row.SPS_CODE_KEY);
      }

      if (editList.ShowDialog() == DialogResult.OK)
      {
        // Scans the group's current schedule rows so that the chosen studies the group already has
        // with the chosen modality are dropped.
        foreach (ModalityScheduleGroup.MODALITY_SCHEDULERow row in (ModalityScheduleGroup.MODALITY_SCHEDULERow[])mdsScheduleGroup.MODALITY_SCHEDULE.Select(mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn + "=" + groupKey.ToString()))
        {
          string eListMods = editList.cmbModality.SelectedValue.ToString();
          // The dialog's modality value must parse as a decimal, and it is compared with
          // MODALITY_KEY below.
          decimal eListModsDec = decimal.Parse(eListMods);
          decimal top5list = row.SPS_CODE_KEY;
          // Rows whose study was not chosen in the dialog have nothing to drop.
          if (editList.SelectedStudyKeys.IndexOf(top5list) == -1) continue;
          // Drops the study when the row already pairs the chosen modality with it. For example,
          // with studies {5, 8} chosen and the group already holding modality 3 with study 5, only
          // study 8 is added.
          if (row.MODALITY_KEY == eListModsDec && row.SPS_CODE_KEY == top5list)
          {
            editList.SelectedStudyKeys.Remove(top5list);
          }
        }

        // Every remaining study gets the dialog's modality, priority and template, and belongs to
        // the selected group.
        foreach (decimal tempkey in editList.SelectedStudyKeys)
        {
          DataRow newrow = mdsScheduleGroup.MODALITY_SCHEDULE.NewMODALITY_SCHEDULERow();
          newrow[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn] = editList.cmbModality.SelectedValue;
          newrow[mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn] = tempkey;
          newrow[mdsScheduleGroup.MODALITY_SCHEDULE.PRIORITYColumn] = editList.numericPriority.Value;
          newrow[mdsScheduleGroup.MODALITY_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn] = editList.cmbScheduleTemplate.SelectedValue;
          newrow[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn] = groupKey;
          mdsScheduleGroup.MODALITY_SCHEDULE.Rows.Add(newrow);
        }
        FireDataChange();
      }
    }

    /// <summary>
    /// Pressing Delete in the combo box goes through the same confirmation and checks as the Delete
    /// menu item.
    /// </summary>
    private void cbxSchedGroup_KeyUp(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
        menuItemDelete_Click(sender, e);
    }

    /// <summary>
    /// Asks for confirmation. It refuses if any application user is assigned to the group;
    /// otherwise it deletes the group's schedule rows and the group row, then rebuilds the combo
    /// list.
    /// </summary>
    private void menuItemDelete_Click(object sender, EventArgs e)
    {
      Logger.Log(101221);
      if (cbxSchedGroup.SelectedIndex >= 0)
      {
        decimal keyValue = (cbxSchedGroup.SelectedItem as KeyValuePair).key;
        string groupName = (cbxSchedGroup.SelectedItem as KeyValuePair).value;

        DialogResult result = MessageBoxCS.Show("Are you sure you want to delete this Schedule Group?", "Delete Schedule Group", MessageBoxButtons.OKCancel);

        if (result == DialogResult.OK)
        {
            //Make sure no one is assigned to this scheduling group.  If so, then don't allow this deletion
            ApplicationUser dsAppUser = new ApplicationUser();
            // Fills dsAppUser with only the users whose MODALITY_SCHEDULE_GROUP_KEY equals the
            // selected key.
            RISDataStore.getInstance().getLookupTable(dsAppUser, dsAppUser.APPLICATION_USER,
                                           dsAppUser.APPLICATION_USER.MODALITY_SCHEDULE_GROUP_KEYColumn, keyValue);
            
            if (dsAppUser.APPLICATION_USER.Rows.Count > 0)
            {
                string notice = GUIIntercept.ApplyTranslation("Cannot delete Scheduling Group {0} because it has been assigned to one or more current user(s).");
                MessageBoxCS.Show(string.Format(notice, (cbxSchedGroup.SelectedItem as KeyValuePair).value), "Vue RIS", false);
                return;
            }

          // Walks from the end, because deleting a row that was added in this session removes it
          // from the table and shifts the later indexes.
          for (int i = mdsScheduleGroup.MODALITY_SCHEDULE.Count - 1; i >= 0; i--)
          {
            ModalityScheduleGroup.MODALITY_SCHEDULERow row = mdsScheduleGroup.MODALITY_SCHEDULE[i];
            if (row.RowState != DataRowState.Deleted)
            {
              if (row[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName].ToString().Trim() == groupName.Trim())
              {
                row.Delete();
              }
            }
          }

          // Select skips rows that are already marked deleted, so only this group's live schedule
          // rows are deleted here.
          DataRow[] childRows = mdsScheduleGroup.MODALITY_SCHEDULE.Select(mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName + " = " + keyValue);
          foreach (ModalityScheduleGroup.MODALITY_SCHEDULERow row in childRows)
          {
            row.Delete();
          }

          // Finds the group by primary key. Its Delete is kept as a pending deletion until Save
          // writes it.
          ModalityScheduleGroup.MODALITY_SCHEDULE_GROUPRow group = mdsScheduleGroup.MODALITY_SCHEDULE_GROUP.FindByMODALITY_SCHEDULE_GROUP_KEY(keyValue);

          group.Delete();
          FireDataChange();
          // The rebuilt list no longer contains the deleted group, and the selection moves to
          // whatever the new list provides.
          LoadComboboxData();
        }
      }
      else
      {
        MessageBoxCS.Show("You will need to select a Schedule Group to remove.", "Delete Schedule Group");
        //Sometimes when selecting the scheduling group within the combo box, the ContextMenuStrip to delete the
        //scheduling group would pop up even if there is no scheduling group selected.  Therefore, I just moved this message
        //into the delete else check (as done above) instead of having this message at the top of the delete function.
     }
    }

    /// <summary>
    /// Adds a blank schedule row and puts the cursor in its study cell. If the active row has Index
    /// above 0 and is missing its modality, study or template, it refuses instead.
    /// </summary>
    private void menuItemAddSingle_Click(object sender, EventArgs e)
    {
      Logger.Log(101224);
      if (ugModalitySchedule.ActiveRow != null && ugModalitySchedule.ActiveRow.Index > 0)
      {
        UltraGridRow activerow = ugModalitySchedule.ActiveRow;

        if (
          !(activerow.Cells[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName].Value != System.DBNull.Value &&
             activerow.Cells[mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Value != System.DBNull.Value) ||
          activerow.Cells[mdsScheduleGroup.MODALITY_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName].Value == System.DBNull.Value)
        {
          MessageBoxCS.Show("Please complete current work before continuing.", "Vue RIS");
          return;
        }
      }

      // Suppresses the ColumnChanging validation while AddNew fills the default values.
      mbAdding = true;
      ugModalitySchedule.Rows.Band.AddNew();
      mbAdding = false;

      // Menu items stay disabled until validation or a row commit enables them again.
      disable_buttons();
      ugModalitySchedule.Focus();

      //Set the last row as the active row to set focus on the row
      ugModalitySchedule.Rows[ugModalitySchedule.Rows.Count - 1].Activate();

      //default the activecell to the spscode-study column (index 4)
      ugModalitySchedule.Rows[ugModalitySchedule.Rows.Count - 1].Cells[4].Activate();
      // Focuses the grid before entering edit mode on the activated study cell.
      ugModalitySchedule.Select();

      //Set the first column as the focus for the new row
      ugModalitySchedule.PerformAction(UltraGridAction.EnterEditMode, false, true);
    }

    /// <summary>
    /// After a cancelled edit, the menu items are enabled again only when no rows are selected.
    /// </summary>
    private void ugModalitySchedule_AfterRowCancelUpdate(object sender, Infragistics.Win.UltraWinGrid.RowEventArgs e)
    {
      if (ugModalitySchedule.Selected.Rows.Count == 0)//If nothing is selected in the grid
      {
        enable_buttons();
      }
    }

    /// <summary>
    /// Disables all four context menu items, both for the group menu and for the grid menu.
    /// </summary>
    private void disable_buttons()
    {
      menuItemAdd.Enabled = false;
      menuItemDelete.Enabled = false;
      menuItemAddSingle.Enabled = false;
      menuItemEditStudies.Enabled = false;
    }

    /// <summary>
    /// Before a schedule row is committed, it cancels the commit if another live row in the table
    /// has the same modality, study and group. Rows still missing modality, study or group return
    /// early without being checked.
    /// </summary>
    private void ugModalitySchedule_BeforeRowUpdate(object sender, Infragistics.Win.UltraWinGrid.CancelableRowEventArgs e)
    {
      Logger.Log(101226);
      UltraGridRow activerow = ugModalitySchedule.ActiveRow;

      if (
        !(activerow.Cells[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName].Value != System.DBNull.Value &&
           activerow.Cells[mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Value != System.DBNull.Value) ||
        activerow.Cells[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName].Value == System.DBNull.Value)
      {
        return;
      }

      // Scans the whole table, not only the filtered view, but requires the same group key, so the
      // same study may exist in other groups.
      foreach (ModalityScheduleGroup.MODALITY_SCHEDULERow row in mdsScheduleGroup.MODALITY_SCHEDULE)
      {
        // Deleted rows cannot be read by column, so they are skipped.
        if (row.RowState == DataRowState.Deleted)
          continue;

        else if ((decimal) activerow.Cells[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_KEYColumn.ColumnName].Value != (decimal)row[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_KEYColumn])
        {
            // For example, with row A (modality 3, study 5, group 12) already present, committing
            // B with the same three values is cancelled.
            if (
                 (decimal)activerow.Cells[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName].Value == (decimal)row[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn] &&
                 (decimal)activerow.Cells[mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName].Value == (decimal)row[mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn] &&
                 (decimal)activerow.Cells[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName].Value == (decimal)row[mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName]
               )
            {
                //Show the modality and study already exist
                MessageBoxCS.Show("This Modality and Study already exists for this Modality Schedule Group.");
                e.Cancel = true;
                break;
            }
        }
      }

      // Runs whether or not the commit was cancelled, so the menu items are enabled in both cases.
      enable_buttons();
    }

    private void enable_buttons()
    {
      menuItemAdd.Enabled = true;
      menuItemDelete.Enabled = true;
      menuItemAddSingle.Enabled = true;
      menuItemEditStudies.Enabled = true;
    }

    #endregion Context Methods

    /// <summary>
    /// Keeps Remove enabled only while a real row is active.
    /// </summary>
    void UgModalitySchedule_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
    {
      UpdateDeleteModalityMenuState();
    }

    /// <summary>
    /// Asks for confirmation and then removes the selected schedule rows. Several rows go through
    /// the grid; a single row is deleted through its DataRowView, which keeps the grid from
    /// selecting the row below it.
    /// </summary>
    private void menuItemDeleteModality_Click(object sender, EventArgs e)
    {
        Logger.Log(101228);

        // Does nothing when no row is selected.
        if (ugModalitySchedule.Selected.Rows.Count == 0)
        {
            return;
        }

        DialogResult result = MessageBoxCS.Show("Are you sure you want to remove this row(s)?", "Remove row(s)",
                                   MessageBoxButtons.YesNo);
          if (result == DialogResult.Yes)
        {
             //If more than one row, then process all of them for removal
            if (ugModalitySchedule.Selected.Rows.Count > 1)
            {
                //Delete the rows that were selected
                ugModalitySchedule.DeleteSelectedRows(false);
            }
            else //otherwise just process one row.  This prevent infragistics from selecting row that was below the selected row
            {
                DataRowView drvDelRow = ugModalitySchedule.ActiveRow.ListObject as DataRowView;

                if (drvDelRow.Row.RowState != DataRowState.Deleted)
                {
                    // A Detached row is the blank row that was never committed. It is taken out
                    // through the grid, and the error flag it caused is cleared.
                    if (drvDelRow.Row.RowState == DataRowState.Detached)
                    //only call this to get rid of new blank line at bottom of grid
                    {
                        ugModalitySchedule.DeleteSelectedRows(false);
                        mbError = false;
                        
                    }
                    drvDelRow.Row.Delete();
                    
                }
            }
        }

        enable_buttons();
        // Reports a change even if the user answered No.
        FireDataChange();
    }

    /// <summary>
    /// On a right click, makes the row under the pointer active and, unless it is already selected,
    /// the only selected row, so the context menu acts on the row that was clicked. Right-clicking
    /// inside a multi-row selection keeps that selection.
    /// </summary>
    private void ugModalitySchedule_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        Point point = new Point(e.X, e.Y);

        UIElement uiElement = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(point);

        // GetContext returns null over headers and empty space, and then the selection is left
        // unchanged.
        UltraGridCell cell = uiElement.GetContext(typeof(UltraGridCell)) as UltraGridCell;

        if (cell != null)
        {
          ugModalitySchedule.ActiveRow = cell.Row;

          if (!cell.Row.Selected)
          {
            ugModalitySchedule.Selected.Rows.Clear();
            cell.Row.Selected = true;
          }
        }
      }
      // Runs for every mouse button, since a left click can also change the active row.
      UpdateDeleteModalityMenuState();
    }

    #region Update Context Menu State
    private void UpdateDeleteModalityMenuState()
    {
      // Remove is enabled only when there is an active row and it is not the filter row, which
      // holds filter criteria rather than data.
      menuItemDeleteModality.Enabled = ugModalitySchedule.DisplayLayout.ActiveRow != null && !ugModalitySchedule.DisplayLayout.ActiveRow.IsFilterRow;
    }
    #endregion

    #region Schedule Group Combo Box

    /// <summary>
    /// Handles three cases. A programmatic revert is ignored once. A change made while a row error
    /// is pending is undone with a message. Otherwise the grids are rebound to the new group.
    /// </summary>
    private void cbxSchedGroup_SelectedIndexChanged(object sender, EventArgs e)
    {
      Logger.Log(101215);
      if (mbCBXReset)
        mbCBXReset = false;
      else if (mbError || mbClassError)
      {
        // Set before reverting, because assigning SelectedIndex raises this handler again.
        mbCBXReset = true;
        cbxSchedGroup.SelectedIndex = miPreviousCBX;
        MessageBoxCS.Show("Please complete current work before continuing.", "Vue RIS");
      }
      else
      {
        // Stores the original caption in Tag the first time, so that each change builds from it.
        // For example, the caption becomes "... template for: CT East" rather than growing a
        // longer suffix every time.
        if (ugbModalityStudyTemplates.Tag == null)
          ugbModalityStudyTemplates.Tag = ugbModalityStudyTemplates.Text;

        ugbModalityStudyTemplates.Text = ugbModalityStudyTemplates.Tag.ToString();
        {
          if (cbxSchedGroup.SelectedIndex >= 0)
          {
            ugbModalityStudyTemplates.Text = GUIIntercept.ApplyTranslation("Associated modality, study and availability template for", true) + ": " + (cbxSchedGroup.SelectedItem as KeyValuePair).value.ToString();
            // Parsed from the key's string form. This is the key that unassigned-class filtering
            // and btnAdd_Click use.
            mdSelectedGroupKey = decimal.Parse((cbxSchedGroup.SelectedItem as KeyValuePair).key.ToString());
            // The filter uses the column name from the link table, which is applied to
            // MODALITY_SCHEDULE's column of the same name.
            DataView dv = new DataView(mdsScheduleGroup.MODALITY_SCHEDULE,
                                     mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName
                                     + "=" + mdSelectedGroupKey.ToString(),
                                     "", DataViewRowState.CurrentRows);

            EventHelper.RegisterEvent(mdsScheduleGroup.MODALITY_SCHEDULE, "ColumnChanging", new System.Data.DataColumnChangeEventHandler(this.MODALITY_SCHEDULE_ColumnChanging));
            EventHelper.RegisterEvent(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS, "ColumnChanging", new System.Data.DataColumnChangeEventHandler(this.MODALITY_SCHEDULE_ColumnChanging));
            // Assigning the view triggers InitializeLayout, which reads the selected item for the
            // default group key.
            ugModalitySchedule.DataSource = dv;
            // Must run after mdSelectedGroupKey is set, because the class lists depend on it.
            loadClasses();
            enable_buttons();
          }
          // Also records -1 when the list has no selection.
          miPreviousCBX = cbxSchedGroup.SelectedIndex;
        }
      }
    }

    /// <summary>
    /// The order matters: the assigned grid must be bound first, because the unassigned list is
    /// built by reading that grid's rows.
    /// </summary>
    private void loadClasses()
    {
      LoadAssignedGroups();
      LoadUnAssignedGroups();
    }

    private void LoadAssignedGroups()
    {
      DataView dv = new DataView();
      // A live view, so link rows added or deleted later appear or disappear without rebinding.
      dv = new DataView(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS,
                        mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName + "=" + (cbxSchedGroup.SelectedItem as KeyValuePair).key.ToString(),
                        "", DataViewRowState.CurrentRows);

      ugGroupClasses.DataSource = dv;
      // Sorts by the second column by position, not by name.
      ugGroupClasses.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
    }

    #endregion

    #region Standard Data Table Config
    private DataTable getAssignedClasses()
    {
      // Returns an empty table with a string key column of up to 50 characters and a string
      // description column of up to 200, the same shape getUnAssignedClasses fills.
      DataTable dt = new DataTable();
      DataColumn column = new DataColumn(m_dsPatientClass.PATIENT_CLASS.PATIENT_CLASS_KEYColumn.ColumnName, Type.GetType(SYSTEM_STRING));
      column.MaxLength = 50;
      dt.Columns.Add(column);
      column = new DataColumn(m_dsPatientClass.PATIENT_CLASS.DESCRIPTIONColumn.ColumnName, Type.GetType(SYSTEM_STRING));
      column.MaxLength = 200;
      dt.Columns.Add(column);
      return dt;
    }
    #endregion

    #region LoadServers
    private void LoadUnAssignedGroups()
    {
      DataView dv = new DataView();
      dv.Table = m_dsPatientClass.PATIENT_CLASS;

      // The grid is bound to a new table each time, so rows selected earlier in ugClasses are lost
      // on refresh.
      DataTable dt = getUnAssignedClasses();
      ugClasses.DataSource = dt;
      ugClasses.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
    }

    // Returns the active patient classes that are not yet in the selected group
    private DataTable getUnAssignedClasses()
    {
      // Builds a table of the active patient classes not already shown in the assigned grid.
      DataTable dt = new DataTable();
      decimal i_selKey = mdSelectedGroupKey;

      DataColumn column = new DataColumn(m_dsPatientClass.PATIENT_CLASS.PATIENT_CLASS_KEYColumn.ColumnName, Type.GetType(SYSTEM_STRING));
      column.MaxLength = 50;
      dt.Columns.Add(column);
      column = new DataColumn(m_dsPatientClass.PATIENT_CLASS.DESCRIPTIONColumn.ColumnName, Type.GetType(SYSTEM_STRING));
      column.MaxLength = 200;
      dt.Columns.Add(column);

      foreach (PatientClass.PATIENT_CLASSRow i_rw in m_dsPatientClass.PATIENT_CLASS)
      {
        // Only classes with ACTIVE = "Y" are offered. Inactive classes already linked stay visible
        // in the assigned grid.
        if (i_rw.ACTIVE == "Y")
        {
          bool add = true;
          // For example, with active classes 1, 2 and 3 and class 2 in the assigned grid, the
          // result holds 1 and 3. Each key is compared against every assigned row.
          foreach (UltraGridRow i_row in ugGroupClasses.Rows)
                  {
              if (i_rw.PATIENT_CLASS_KEY == decimal.Parse((i_row.Cells[m_dsPatientClass.PATIENT_CLASS.PATIENT_CLASS_KEYColumn.ColumnName].Value).ToString()))
                      {
                          add = false;
                          break;
                      }
                  }
                  if (add)
                  {
              dt.Rows.Add(new object[] { i_rw.PATIENT_CLASS_KEY, i_rw.DESCRIPTION.ToString() });
            }
              }
          }
      return dt;
    }
    #endregion

    #region General methods
    /// <summary>
    /// Runs for column changes on both the schedule table and the link table. It skips validation
    /// only while a blank row is being added.
    /// </summary>
    private void MODALITY_SCHEDULE_ColumnChanging(object sender, System.Data.DataColumnChangeEventArgs e)
    {
      if (!mbAdding)
      {
        ValidateDataRowCell(e.Row, e.Column, e.ProposedValue);
      }
    }

    // Validates the proposed value of a key, priority or default column and flags errors on the row
    private void ValidateDataRowCell(DataRow row, DataColumn column, object value)
    {
      // A DBNull proposed value turns into an empty string and takes the "Is required." branch.
      string svalue = value.ToString();
      bool mbExists = false;

      // Each key column goes through the same steps: empty gives "Is required.", text that is not
      // a number gives "Must be a valid number.", and a value of 0 or less gives "Must be greater
      // than 0.". For example, "0" fails and "12" clears the error.
      if (column.ColumnName == mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName)
      {
        decimal _valNum;
        _valNum = 0;
        if (svalue.Length == 0)
        {
          row.SetColumnError(column, "Is required.");
          ClearChanges();
        }
        else if (!decimal.TryParse(svalue, out _valNum))
        {
          row.SetColumnError(column, "Must be a valid number.");
          ClearChanges();
        }
        else if (decimal.TryParse(svalue, out _valNum))
        {
          if (_valNum <= 0)
          {
            row.SetColumnError(column, "Must be greater than 0.");
            ClearChanges();
        }      else
          {
            // A valid value clears the error on this column only; errors on other columns of the
            // row stay in place.
            row.SetColumnError(column, "");
            enable_buttons();
            // Scans the rows visible in the grid. A change is reported only when none of them
            // still has an error.
            for (int j = 0; j < ugModalitySchedule.Rows.Count; j++)
            {
              DataRowView dv = (DataRowView)ugModalitySchedule.Rows[j].ListObject;
              DataRow dr = dv.Row;
              if (dr.HasErrors)
        {
                mbExists = true;
                break;
        }
      }
            if (!mbExists) FireDataChange();
        }
      }
        }
      else if (column.ColumnName == mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName)
      {
        // Same checks for the modality key.
        decimal _valNum;
        _valNum = 0;
        if (svalue.Length == 0)
        {
          row.SetColumnError(column, "Is required.");
          ClearChanges();
    }     else if (!decimal.TryParse(svalue, out _valNum))
      {
          row.SetColumnError(column, "Must be a valid number.");
          ClearChanges();
      }    else if (decimal.TryParse(svalue, out _valNum))
      {
          if (_valNum <= 0)
          {
              row.SetColumnError(column, "Must be greater than 0.");
              ClearChanges();
          }    else
          {
              row.SetColumnError(column, "");
              enable_buttons();
              for (int j = 0; j < ugModalitySchedule.Rows.Count; j++)
              {
                  DataRowView dv = (DataRowView)ugModalitySchedule.Rows[j].ListObject;
                  DataRow dr = dv.Row;
                  if (dr.HasErrors)
                  {
                      mbExists = true;
                      break;
                  }
              }
              if (!mbExists) FireDataChange();
          }
      }
    }
      else if (column.ColumnName == mdsScheduleGroup.MODALITY_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName)
      {
        // Same checks for the template key.
        decimal _valNum;
        _valNum = 0;
        if (svalue.Length == 0)
        {
          row.SetColumnError(column, "Is required.");
          ClearChanges();
    }      else if (!decimal.TryParse(svalue, out _valNum))
      {
        row.SetColumnError(column, "Must be a valid number.");
        ClearChanges();
      }      else if (decimal.TryParse(svalue, out _valNum))
        {
          if (_valNum <= 0)
          {
            row.SetColumnError(column, "Must be greater than 0.");
            ClearChanges();
    }        else
      {
        row.SetColumnError(column, "");
              enable_buttons();
              for (int j = 0; j < ugModalitySchedule.Rows.Count; j++)
              {
                DataRowView dv = (DataRowView)ugModalitySchedule.Rows[j].ListObject;
                DataRow dr = dv.Row;
                if (dr.HasErrors)
                {
                  mbExists = true;
                  break;
      }
    }
              if (!mbExists) FireDataChange();
          }
        }
      }
      else if (column.ColumnName == mdsScheduleGroup.MODALITY_SCHEDULE.PRIORITYColumn.ColumnName)
      {

        decimal _valNum;
        _valNum = 0;
        if (svalue.Length == 0)
    {
      row.SetColumnError(column, "Is required.");
          ClearChanges();
    }        else if (!decimal.TryParse(svalue, out _valNum))
    {
      row.SetColumnError(column, "Must be a valid number.");
      ClearChanges();
    }        else if (decimal.TryParse(svalue, out _valNum))
          {
              // Priority also accepts -1. For example, -1 and 5 pass, while 0 and -3 fail with
              // "Must be greater than 0 or Manual Only".
              if ((_valNum <= 0) && (_valNum != -1))
              {
                  row.SetColumnError(column, "Must be greater than 0 or Manual Only");
                  ClearChanges();
              }    else
        {
                  row.SetColumnError(column, "");
                  enable_buttons();
                  for (int j = 0; j < ugModalitySchedule.Rows.Count; j++)
        {
                      DataRowView dv = (DataRowView)ugModalitySchedule.Rows[j].ListObject;
                      DataRow dr = dv.Row;
                      if (dr.HasErrors)
            {
                          mbExists = true;
                          break;
            }
          }
                  if (!mbExists) FireDataChange();
              }
      }
    }
      else if (column.ColumnName == mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName)
      {
          // The default flag is checked against the other rows in the assigned grid. Errors are
          // put on those other rows, while the row being edited always has its error cleared.
          mbClassError = false;
          row.SetColumnError(column, "");
          Boolean bFirstYFound = false;
          
          //Enforce only one default, and set the flag if error found
          if (svalue == "Y")
          {
              // Setting Y flags the first other row already set to Y and then stops. For example,
              // if A is Y and B is set to Y, A gets the error and mbClassError blocks changing
              // group.
              for (int i = 0; i < ugGroupClasses.Rows.Count; i++)
              {
                  DataRowView dv = (DataRowView)ugGroupClasses.Rows[i].ListObject;
                  DataRow dr = dv.Row;
                  dr.SetColumnError(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName, "");
                  // Equals here compares the two DataRow references, so only the row being edited
                  // is skipped.
                  if ((!dv.Row.Equals(row)) && (dr[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName].ToString() == "Y"))
                  {
                      mbClassError = true;
                      mbExists = true;
                      bFirstYFound = true;
                      dr.SetColumnError(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName, "There can only be one default value.");
                      break;
                  }
              }
          }
          else //user is trying to reset the Y to N.  Only allow that if we don't find a 'Y' already or only one Y is found
          {
              // Setting N clears the errors and flags an error only when two other rows are still
              // Y. For example, with A and B both Y and C set to N, A sets the flag and B gets the
              // error.
              for (int i = 0; i < ugGroupClasses.Rows.Count; i++)
              {
                  DataRowView dv = (DataRowView)ugGroupClasses.Rows[i].ListObject;
                  DataRow dr = dv.Row;
                  dr.SetColumnError(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName, "");
                  if (!row.Equals(dr))
                  {
                      if ((bFirstYFound) && (dr[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName].ToString() == "Y"))
                      {
                          mbClassError = true;
                          mbExists = true;
                          dr.SetColumnError(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName, "There can only be one default value.");
                          break;
                      }
                      else if (dr[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName].ToString() == "Y")
                      {
                          bFirstYFound = true;
                      }

                  }
              }
          }                 

          // No change is reported while a duplicate default remains.
          if (!mbExists)
          {
              FireDataChange();
          }
      }
    }

    #endregion

    #region Grid Events

    /// <summary>
    /// Suppresses the grid's error dialog and instead puts the error on the active row. A null
    /// violation names its column, while invalid values are recorded on the priority column. Both
    /// cases set mbError.
    /// </summary>
    private void ugModalitySchedule_Error(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
    {
      e.Cancel = true; // Don't want to dialog...
      DataRowView item = (DataRowView)ugModalitySchedule.ActiveRow.ListObject;
      DataRow row = item.Row;

      if (e.ErrorText.Contains("does not allow nulls"))
      {
        string sourceText = e.ErrorText;
        int iFirstQuote = sourceText.IndexOf("\'");
        int iSecondQuote = sourceText.IndexOf("\'", iFirstQuote + 1);
        // Takes the text between the first two single quotes as the column name. For example,
        // "Column 'MODALITY_KEY' does not allow nulls." has quotes at 7 and 20, which gives a
        // length of 12 and the text "MODALITY_KEY".
        sourceText = sourceText.Substring(iFirstQuote + 1, iSecondQuote - iFirstQuote - 1);
        row.SetColumnError(sourceText, "Is Required.");
        mbError = true;
        // The menu items stay disabled until a later validation enables them again.
        disable_buttons();
      }
      else if (e.ErrorText.Contains("not valid") || e.ErrorText.Contains(mdsScheduleGroup.MODALITY_SCHEDULE.PRIORITYColumn.ColumnName))
      {
        mbError = true;
        row.SetColumnError(mdsScheduleGroup.MODALITY_SCHEDULE.PRIORITYColumn.ColumnName, "Must be a positive number.");
        mbError = true;
        // Unlike the null case, this branch leaves the menu items enabled.
        enable_buttons();
      }
    }

    /// <summary>
    /// When a cell is left, marks an empty study, modality or template cell as required and
    /// disables the menu items. Otherwise it clears a pending priority error or enables the menu
    /// items. Save also calls it to check the active cell.
    /// </summary>
    private void ugModalitySchedule_BeforeCellDeactivate(object sender, CancelEventArgs e)
    {
      if (ugModalitySchedule.ActiveRow == null)
        return;

      DataRowView item = (DataRowView)ugModalitySchedule.ActiveRow.ListObject;

      if (item != null)
      {
        DataRow row = item.Row;
        if (ugModalitySchedule.ActiveCell == null) return;
        // The column's string form is compared with the data column names below.
        string sColName = ugModalitySchedule.ActiveCell.Column.ToString();

        if (sColName == mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName && row[sColName].ToString().Equals(""))
        {
          row.SetColumnError(mdsScheduleGroup.MODALITY_SCHEDULE.SPS_CODE_KEYColumn.ColumnName, "Is Required");
          disable_buttons();
        }
        else if (sColName == mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName && row[sColName].ToString().Equals(""))
        {
          row.SetColumnError(mdsScheduleGroup.MODALITY_SCHEDULE.MODALITY_KEYColumn.ColumnName, "Is Required");
          disable_buttons();
        }
        else if (sColName == mdsScheduleGroup.MODALITY_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName && row[sColName].ToString().Equals(""))
        {
          row.SetColumnError(mdsScheduleGroup.MODALITY_SCHEDULE.SCHEDULE_TEMPLATE_KEYColumn.ColumnName, "Is Required");
          disable_buttons();
        }
        else if (mbError)
        {
          // existing mbError clean up
          row.SetColumnError(mdsScheduleGroup.MODALITY_SCHEDULE.PRIORITYColumn.ColumnName, "");
          // Reports a change once the earlier grid error has been cleared away.
          FireDataChange();
          mbError = false;
        }
        else
        {
          enable_buttons();
        }
      }
    }

    #endregion

    #region group buttons
    /// <summary>
    /// Links each selected class in the all-classes grid to the selected group, skipping any pair
    /// that already exists. It then refreshes the unassigned list and selects its first row.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      try
      {
        if (ugClasses.Selected.Rows.Count == 0)
        {
          MessageBoxCS.Show("No Patient Class has been selected.");
        }
        else
        {
        decimal i_selKey = mdSelectedGroupKey;
        int cnt = 0;

        foreach (UltraGridRow i_row in ugClasses.Selected.Rows)
        {
          // Reads the row by counter from Selected.Rows in the same order as the loop. The key
          // must parse as an int.
          int scodeKey = Convert.ToInt32((ugClasses.Selected.Rows[cnt].Cells[m_dsPatientClass.PATIENT_CLASS.PATIENT_CLASS_KEYColumn.ColumnName].Value).ToString());
          cnt = cnt + 1;
          //enforce no duplicate
          if (mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.Select(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.PATIENT_CLASS_KEYColumn.ColumnName + " = " + scodeKey 
                                                                + " AND " + mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName + " = " + i_selKey).Length == 0)
            {
              ModalityScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASSRow row = mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.NewMOD_SCHED_GRP_X_PAT_CLASSRow();
              // Uses the group chosen at the last accepted combo change.
              row.MODALITY_SCHEDULE_GROUP_KEY = i_selKey;
              row.PATIENT_CLASS_KEY = scodeKey;
              mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.AddMOD_SCHED_GRP_X_PAT_CLASSRow(row);
            }
        }

        FireDataChange();
        }
      }
      catch
      {
        // Any exception in the loop ends up here. Links added before the failure stay in the
        // dataset.
        MessageBoxCS.Show("An error has occured.");
      }

      // The newly linked classes disappear from this list, because the assigned grid's live view
      // already shows them.
      LoadUnAssignedGroups(); //refresh

      if (ugClasses.Rows.Count > 0 && ugClasses.Selected.Rows.Count == 0)
      {
        UltraGridRow first_row = ugClasses.Rows[0];
        first_row.Activate();
        ugClasses.Selected.Rows.Add(first_row);
      }
    }

    /// <summary>
    /// Shows only the description column. Clicking selects the whole row, which btnAdd_Click reads.
    /// </summary>
    private void ugClasses_InitializeLayout(object sender, InitializeLayoutEventArgs e)
    {
      e.Layout.GroupByBox.Hidden = true;

      e.Layout.Bands[0].Override.AllowRowFiltering = DefaultableBoolean.False;
      e.Layout.Bands[0].Columns[m_dsPatientClass.PATIENT_CLASS.PATIENT_CLASS_KEYColumn.ColumnName].Hidden = true;
      e.Layout.Bands[0].Columns[m_dsPatientClass.PATIENT_CLASS.DESCRIPTIONColumn.ColumnName].Header.Caption = "Description";
      ugClasses.DisplayLayout.Bands[0].Columns[m_dsPatientClass.PATIENT_CLASS.DESCRIPTIONColumn.ColumnName].CellClickAction = CellClickAction.RowSelect;

      ugClasses.DisplayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.CheckOnDisplay;

      //Shows the indentation lines for the child rows
      ugClasses.DisplayLayout.RowConnectorStyle = RowConnectorStyle.Dotted;

      //Indent child bands a little
      ugClasses.DisplayLayout.Bands[0].Indentation = 0;
    }
    /// <summary>
    /// Hides the key, group and timestamp columns. It shows the class through a lookup list, as
    /// read-only, followed by the default checkbox, the override list and the days-in-advance mask.
    /// </summary>
    private void ugGroupClasses_InitializeLayout(object sender, InitializeLayoutEventArgs e)
    {
      e.Layout.GroupByBox.Hidden = true;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.MOD_SCHED_GRP_X_PAT_CLASS_KEYColumn.ColumnName].Hidden = true;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.MODALITY_SCHEDULE_GROUP_KEYColumn.ColumnName].Hidden = true;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.LAST_UPDATEDColumn.ColumnName].Hidden = true;

      //Populate the drop-down menus
      BindableValueList blvPatientClass = new BindableValueList();
      // The list is not filtered by ACTIVE, so links to inactive classes still display their
      // description.
      DataView dvPatientClass = new DataView(m_dsPatientClass.PATIENT_CLASS, "", m_dsPatientClass.PATIENT_CLASS.DESCRIPTIONColumn.ColumnName, DataViewRowState.CurrentRows);
      blvPatientClass.DataSource = dvPatientClass;
      blvPatientClass.DisplayMember = m_dsPatientClass.PATIENT_CLASS.DESCRIPTIONColumn.ColumnName;
      blvPatientClass.BindingContext = this.BindingContext;

      //Set up the Description column... prevent this column from being edited (to achieve this effect I
      //have disabled the CellClickAction, and have set the CellActivation to NoEdit).
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.PATIENT_CLASS_KEYColumn.ColumnName].CellClickAction = CellClickAction.RowSelect;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.PATIENT_CLASS_KEYColumn.ColumnName].Header.Caption = "Description";
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.PATIENT_CLASS_KEYColumn.ColumnName].ValueList = blvPatientClass;
      // NoEdit together with RowSelect keeps the class itself read-only while the row can still be
      // selected for removal.
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.PATIENT_CLASS_KEYColumn.ColumnName].CellActivation = Activation.NoEdit;

      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName].Header.Caption = "Default";
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName].Width = 45;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName].Style = ColumnStyle.CheckBox;
      // The checkbox value goes through CheckEditorDataFilter. The default validation compares the
      // stored text with "Y".
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName].Editor.DataFilter = new CheckEditorDataFilter();
      // Moves Default to the last visible position.
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.ISDEFAULTColumn.ColumnName].Header.VisiblePosition = e.Layout.Bands[0].Columns.Count - 1;

      if (!e.Layout.ValueLists.Exists("Override"))
      {
        e.Layout.ValueLists.Add("Override");
        // The blank entry maps to null, so the override can be left unset; 'Y' and 'N' are added
        // as characters.
        e.Layout.ValueLists["Override"].ValueListItems.Add(null, "   ");
        e.Layout.ValueLists["Override"].ValueListItems.Add('Y', "Yes");
        e.Layout.ValueLists["Override"].ValueListItems.Add('N', "No");
      }

      //Set up the Override Scheduling Priority column to be a yes/no combobox
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.OVERRIDE_SCHEDULING_PRIORITYColumn.ColumnName].ValueList = e.Layout.ValueLists["Override"];
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.OVERRIDE_SCHEDULING_PRIORITYColumn.ColumnName].Header.Caption = "Override Schedule Priority";
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.OVERRIDE_SCHEDULING_PRIORITYColumn.ColumnName].Style = ColumnStyle.DropDownList; // Strictly compare against list

      //Set the Schedule Days in Advance column to only accept numbers
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.SCHEDULE_DAYS_IN_ADVANCEColumn.ColumnName].Header.Caption = "Scheule Day In Advance";
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.SCHEDULE_DAYS_IN_ADVANCEColumn.ColumnName].Style = ColumnStyle.MaskedEdit;
      // Together with MaxLength 2 and the mask "nn", this limits the column to whole numbers from
      // 0 to 99.
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.SCHEDULE_DAYS_IN_ADVANCEColumn.ColumnName].MinValue = 0;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.SCHEDULE_DAYS_IN_ADVANCEColumn.ColumnName].MaxValue = 99;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.SCHEDULE_DAYS_IN_ADVANCEColumn.ColumnName].MaxLength = 2;
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.SCHEDULE_DAYS_IN_ADVANCEColumn.ColumnName].MaskInput = "nn";
      e.Layout.Bands[0].Columns[mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.SCHEDULE_DAYS_IN_ADVANCEColumn.ColumnName].PromptChar = ' ';

      //Indent child bands a little
      ugGroupClasses.DisplayLayout.Bands[0].Indentation = 0;
    }

    /// <summary>
    /// Deletes the link row of each selected class, then refreshes the unassigned list and
    /// reselects the first assigned row.
    /// </summary>
    private void btnRemove_Click(object sender, EventArgs e)
    {
      if (ugGroupClasses.Selected.Rows.Count == 0)
      {
        MessageBoxCS.Show("There are no rows to remove", "No Patient Class selected");
      }
      else
      {
      int cnt = ugGroupClasses.Selected.Rows.Count - 1;
      // Walks the selection backward, since each deletion can remove that row from the grid's
      // selection.
      for (int i = cnt; i >= 0; i--)
      {
        UltraGridRow i_row = ugGroupClasses.Selected.Rows[i];
        string keyColumnName = mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS.MOD_SCHED_GRP_X_PAT_CLASS_KEYColumn.ColumnName;
        // The link key is read as a decimal and is the only thing used to find the rows to delete.
        decimal keyValue = (decimal)i_row.Cells[keyColumnName].Value;
        DeleteRows(mdsScheduleGroup.MOD_SCHED_GRP_X_PAT_CLASS, keyValue, keyColumnName);

      }
      FireDataChange();
      }
      LoadUnAssignedGroups(); //refresh

      if (ugGroupClasses.Rows.Count > 0 && ugGroupClasses.Selected.Rows.Count == 0)
      {
        UltraGridRow first_row = ugGroupClasses.Rows[0];
        first_row.Activate();
        ugGroupClasses.Selected.Rows.Add(first_row);
      }
    }


    /// <summary>
    /// Collects the matches first, then removes them. Rows added in this session are removed
    /// outright because nothing is stored for them yet; other rows are marked Deleted so that Save
    /// writes the deletion.
    /// </summary>
    private void DeleteRows(DataTable dt, decimal keyValue, string keyColumnName)
    {
      List<DataRow> rowsToDelete = new List<DataRow>();
      foreach (DataRow row in dt.Select(keyColumnName + " = " + keyValue.ToString()))
      {
        rowsToDelete.Add(row);
      }
      foreach (DataRow row in rowsToDelete)
      {
        if (row.RowState == DataRowState.Added)
          row.Table.Rows.Remove(row);
        else
          row.Delete();
      }
    }
    #endregion

    #region GridEvents

    private void ugGroupClasses_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
    {
      if (e.Cell.OriginalValue != e.Cell.Value)
      {
        FireDataChange();
      }
    }

    private void ugGroupClasses_BeforeRowUpdate(object sender, Infragistics.Win.UltraWinGrid.CancelableRowEventArgs e)
    {
      // Reports a change on every commit in the assigned grid, without any checks.
      FireDataChange();
    }

    private void ugGroupClasses_Error(object sender, Infragistics.Win.UltraWinGrid.ErrorEventArgs e)
    {

    }

    private void ugGroupClasses_BeforeCellDeactivate(object sender, CancelEventArgs e)
    {

    }

    #endregion

    private void ultraButton1_Click(object sender, EventArgs e)
    {
      // Reuses the menu handler, which does not use its arguments.
      menuItemAdd_Click(null, null);
    }

    private void ultraButton2_Click(object sender, EventArgs e)
    {
      // Runs the same confirmation and user-assignment check as the Delete menu item.
      menuItemDelete_Click(null, null);
    }

    /// <summary>
    /// Translates the captions on every layout pass.
    /// </summary>
    private void ModalityScheduleGroupUsers_Layout(object sender, LayoutEventArgs e)
    {
      gbxAllClasses.Text = GUIIntercept.ApplyTranslation(gbxAllClasses.Text, true);
      gbxClassesInGroup.Text = GUIIntercept.ApplyTranslation(gbxClassesInGroup.Text, true);
      menuItemAdd.Text = GUIIntercept.ApplyTranslation(menuItemAdd.Text, true);
      menuItemAddSingle.Text = GUIIntercept.ApplyTranslation(menuItemAddSingle.Text, true);
      menuItemDelete.Text = GUIIntercept.ApplyTranslation(menuItemDelete.Text, true);
      menuItemDeleteModality.Text = GUIIntercept.ApplyTranslation(menuItemDeleteModality.Text, true);
      menuItemEditStudies.Text = GUIIntercept.ApplyTranslation(menuItemEditStudies.Text, true);
      ugbScheduleGroup.Text = GUIIntercept.ApplyTranslation(ugbScheduleGroup.Text, true);
        ultraButton1.Text = GUIIntercept.ApplyTranslation(ultraButton1.Text, true);
        ultraButton2.Text = GUIIntercept.ApplyTranslation(ultraButton2.Text, true);
    }

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      Logger.Log(101232);
      // Unsubscribes from the static event. Otherwise the event keeps this instance reachable and
      // calls it after disposal.
      DisplayModalityLocation -= ModalityScheduleGroupUsers_DisplayModalityLocation;
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion End Dispose

    #region Component Designer generated code

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
      this.ugModalitySchedule = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.contextMenuStudies = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuItemEditStudies = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemAddSingle = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemDeleteModality = new System.Windows.Forms.ToolStripMenuItem();
      this.contextMenuScheduleGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.menuItemAdd = new System.Windows.Forms.ToolStripMenuItem();
      this.menuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.ugbModalityStudyTemplates = new Infragistics.Win.Misc.UltraGroupBox();
      this.ugbScheduleGroup = new Infragistics.Win.Misc.UltraGroupBox();
      this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
      this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
      this.cbxSchedGroup = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.btnAdd = new System.Windows.Forms.Button();
      this.btnRemove = new System.Windows.Forms.Button();
      this.gbxClassesInGroup = new Infragistics.Win.Misc.UltraGroupBox();
      this.ugGroupClasses = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.gbxAllClasses = new Infragistics.Win.Misc.UltraGroupBox();
      this.ugClasses = new Infragistics.Win.UltraWinGrid.UltraGrid();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      ((System.ComponentModel.ISupportInitialize)(this.ugModalitySchedule)).BeginInit();
      this.contextMenuStudies.SuspendLayout();
      this.contextMenuScheduleGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ugbModalityStudyTemplates)).BeginInit();
      this.ugbModalityStudyTemplates.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ugbScheduleGroup)).BeginInit();
      this.ugbScheduleGroup.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gbxClassesInGroup)).BeginInit();
      this.gbxClassesInGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ugGroupClasses)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gbxAllClasses)).BeginInit();
      this.gbxAllClasses.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ugClasses)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.SuspendLayout();
      // 
      // ugModalitySchedule
      // 
      this.ugModalitySchedule.ContextMenuStrip = this.contextMenuStudies;
      appearance88.BackColor = System.Drawing.SystemColors.Window;
      appearance88.BorderColor = System.Drawing.SystemColors.InactiveCaption;
      this.ugModalitySchedule.DisplayLayout.Appearance = appearance88;
      this.ugModalitySchedule.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      this.ugModalitySchedule.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
      appearance89.BackColor = System.Drawing.SystemColors.ActiveBorder;
      appearance89.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance89.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
      appearance89.BorderColor = System.Drawing.SystemColors.Window;
      this.ugModalitySchedule.DisplayLayout.GroupByBox.Appearance = appearance89;
      appearance90.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ugModalitySchedule.DisplayLayout.GroupByBox.BandLabelAppearance = appearance90;
      this.ugModalitySchedule.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
      appearance91.BackColor = System.Drawing.SystemColors.ControlLightLight;
      appearance91.BackColor2 = System.Drawing.SystemColors.Control;
      appearance91.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance91.ForeColor = System.Drawing.SystemColors.GrayText;
      this.ugModalitySchedule.DisplayLayout.GroupByBox.PromptAppearance = appearance91;
      this.ugModalitySchedule.DisplayLayout.MaxColScrollRegions = 1;
      this.ugModalitySchedule.DisplayLayout.MaxRowScrollRegions = 1;
      appearance92.BackColor = System.Drawing.SystemColors.Window;
      appearance92.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ugModalitySchedule.DisplayLayout.Override.ActiveCellAppearance = appearance92;
      appearance93.BackColor = System.Drawing.SystemColors.Highlight;
      appearance93.ForeColor = System.Drawing.SystemColors.HighlightText;
      this.ugModalitySchedule.DisplayLayout.Override.ActiveRowAppearance = appearance93;
      this.ugModalitySchedule.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
      this.ugModalitySchedule.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
      this.ugModalitySchedule.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
      appearance94.BackColor = System.Drawing.SystemColors.Window;
      this.ugModalitySchedule.DisplayLayout.Override.CardAreaAppearance = appearance94;
      appearance95.BorderColor = System.Drawing.Color.Silver;
      appearance95.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
      this.ugModalitySchedule.DisplayLayout.Override.CellAppearance = appearance95;
      this.ugModalitySchedule.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
      this.ugModalitySchedule.DisplayLayout.Override.CellPadding = 0;
      this.ugModalitySchedule.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.RowAndCellAreas;
      this.ugModalitySchedule.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
      appearance96.BackColor = System.Drawing.SystemColors.Control;
      appearance96.BackColor2 = System.Drawing.SystemColors.ControlDark;
      appearance96.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
      appearance96.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance96.BorderColor = System.Drawing.SystemColors.Window;
      this.ugModalitySchedule.DisplayLayout.Override.GroupByRowAppearance = appearance96;
      appearance97.TextHAlignAsString = "Left";
      this.ugModalitySchedule.DisplayLayout.Override.HeaderAppearance = appearance97;
      this.ugModalitySchedule.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ugModalitySchedule.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
      appearance98.BackColor = System.Drawing.SystemColors.Window;
      appearance98.BorderColor = System.Drawing.Color.Silver;
      this.ugModalitySchedule.DisplayLayout.Override.RowAppearance = appearance98;
      this.ugModalitySchedule.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
      this.ugModalitySchedule.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
      this.ugModalitySchedule.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ugModalitySchedule.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
      this.ugModalitySchedule.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
      appearance99.BackColor = System.Drawing.SystemColors.ControlLight;
      this.ugModalitySchedule.DisplayLayout.Override.TemplateAddRowAppearance = appearance99;
      this.ugModalitySchedule.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ugModalitySchedule.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ugModalitySchedule.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ugModalitySchedule.Location = new System.Drawing.Point(3, 16);
      this.ugModalitySchedule.Name = "ugModalitySchedule";
      this.ugModalitySchedule.Size = new System.Drawing.Size(768, 480);
      this.ugModalitySchedule.TabIndex = 0;
      this.ugModalitySchedule.Text = "Modality Schedule Group";
      this.ugModalitySchedule.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.ugModalitySchedule_BeforeRowUpdate);
      this.ugModalitySchedule.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.ugModalitySchedule_Error);
      this.ugModalitySchedule.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ugModalitySchedule_MouseDown);
      this.ugModalitySchedule.AfterRowCancelUpdate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.ugModalitySchedule_AfterRowCancelUpdate);
      this.ugModalitySchedule.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridStudyGroups_InitializeLayout);
      this.ugModalitySchedule.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.ugModalitySchedule_BeforeCellDeactivate);
      this.ugModalitySchedule.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridStudyGroups_AfterCellUpdate);
      this.ugModalitySchedule.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.UgModalitySchedule_AfterSelectChange);
      // 
      // contextMenuStudies
      // 
      this.contextMenuStudies.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditStudies,
            this.menuItemAddSingle,
            this.menuItemDeleteModality});
      this.contextMenuStudies.Name = "contextMenuStudies";
      this.contextMenuStudies.Size = new System.Drawing.Size(144, 70);
      // 
      // menuItemEditStudies
      // 
      this.menuItemEditStudies.Name = "menuItemEditStudies";
      this.menuItemEditStudies.Size = new System.Drawing.Size(143, 22);
      this.menuItemEditStudies.Text = "Add Multiple";
      this.menuItemEditStudies.Click += new System.EventHandler(this.menuItemEditStudies_Click);
      // 
      // menuItemAddSingle
      // 
      this.menuItemAddSingle.Name = "menuItemAddSingle";
      this.menuItemAddSingle.Size = new System.Drawing.Size(143, 22);
      this.menuItemAddSingle.Text = "Add Single";
      this.menuItemAddSingle.Click += new System.EventHandler(this.menuItemAddSingle_Click);
      // 
      // menuItemDeleteModality
      // 
      this.menuItemDeleteModality.Name = "menuItemDeleteModality";
      this.menuItemDeleteModality.Size = new System.Drawing.Size(143, 22);
      this.menuItemDeleteModality.Text = "Remove";
      this.menuItemDeleteModality.Click += new System.EventHandler(this.menuItemDeleteModality_Click);
      // 
      // contextMenuScheduleGroup
      // 
      this.contextMenuScheduleGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAdd,
            this.menuItemDelete});
      this.contextMenuScheduleGroup.Name = "contextMenuScheduleGroup";
      this.contextMenuScheduleGroup.Size = new System.Drawing.Size(117, 48);
      // 
      // menuItemAdd
      // 
      this.menuItemAdd.Name = "menuItemAdd";
      this.menuItemAdd.Size = new System.Drawing.Size(116, 22);
      this.menuItemAdd.Text = "New";
      this.menuItemAdd.Click += new System.EventHandler(this.menuItemAdd_Click);
      // 
      // menuItemDelete
      // 
      this.menuItemDelete.Name = "menuItemDelete";
      this.menuItemDelete.Size = new System.Drawing.Size(116, 22);
      this.menuItemDelete.Text = "Delete";
      this.menuItemDelete.Click += new System.EventHandler(this.menuItemDelete_Click);
      // 
      // ugbModalityStudyTemplates
      // 
      this.ugbModalityStudyTemplates.Controls.Add(this.ugModalitySchedule);
      this.ugbModalityStudyTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ugbModalityStudyTemplates.Location = new System.Drawing.Point(0, 0);
      this.ugbModalityStudyTemplates.Name = "ugbModalityStudyTemplates";
      this.ugbModalityStudyTemplates.Size = new System.Drawing.Size(774, 499);
      this.ugbModalityStudyTemplates.TabIndex = 2;
      this.ugbModalityStudyTemplates.Text = "Associated modality, study and availability template for";
      // 
      // ugbScheduleGroup
      // 
      this.ugbScheduleGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
      this.ugbScheduleGroup.ContextMenuStrip = this.contextMenuScheduleGroup;
      this.ugbScheduleGroup.Controls.Add(this.ultraButton2);
      this.ugbScheduleGroup.Controls.Add(this.ultraButton1);
      this.ugbScheduleGroup.Controls.Add(this.cbxSchedGroup);
      this.ugbScheduleGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ugbScheduleGroup.Location = new System.Drawing.Point(3, 6);
      this.ugbScheduleGroup.Name = "ugbScheduleGroup";
      this.ugbScheduleGroup.Size = new System.Drawing.Size(211, 130);
      this.ugbScheduleGroup.TabIndex = 3;
      this.ugbScheduleGroup.Text = "Schedule group";
      // 
      // ultraButton2
      // 
      this.ultraButton2.Location = new System.Drawing.Point(123, 56);
      this.ultraButton2.Name = "ultraButton2";
      this.ultraButton2.Size = new System.Drawing.Size(75, 23);
      this.ultraButton2.TabIndex = 6;
      this.ultraButton2.Text = "Delete";
      this.ultraButton2.Click += new System.EventHandler(this.ultraButton2_Click);
      // 
      // ultraButton1
      // 
      this.ultraButton1.Location = new System.Drawing.Point(7, 56);
      this.ultraButton1.Name = "ultraButton1";
      this.ultraButton1.Size = new System.Drawing.Size(75, 23);
      this.ultraButton1.TabIndex = 5;
      this.ultraButton1.Text = "New";
      this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
      // 
      // cbxSchedGroup
      // 
      this.cbxSchedGroup.ContextMenuStrip = this.contextMenuScheduleGroup;
      this.cbxSchedGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxSchedGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.cbxSchedGroup.FormattingEnabled = true;
      this.cbxSchedGroup.Location = new System.Drawing.Point(6, 28);
      this.cbxSchedGroup.Name = "cbxSchedGroup";
      this.cbxSchedGroup.Size = new System.Drawing.Size(192, 21);
      this.cbxSchedGroup.TabIndex = 4;
      this.cbxSchedGroup.SelectedIndexChanged += new System.EventHandler(this.cbxSchedGroup_SelectedIndexChanged);
      this.cbxSchedGroup.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbxSchedGroup_KeyUp);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.gbxClassesInGroup, 2, 0);
      this.tableLayoutPanel1.Controls.Add(this.gbxAllClasses, 0, 0);
      this.tableLayoutPanel1.Location = new System.Drawing.Point(217, 3);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(557, 135);
      this.tableLayoutPanel1.TabIndex = 8;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.btnAdd);
      this.panel1.Controls.Add(this.btnRemove);
      this.panel1.Location = new System.Drawing.Point(261, 3);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(34, 77);
      this.panel1.TabIndex = 8;
      // 
      // btnAdd
      // 
      this.btnAdd.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
      this.btnAdd.Location = new System.Drawing.Point(1, 3);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(32, 23);
      this.btnAdd.TabIndex = 5;
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // btnRemove
      // 
      this.btnRemove.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
      this.btnRemove.Location = new System.Drawing.Point(1, 32);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(32, 23);
      this.btnRemove.TabIndex = 6;
      this.btnRemove.UseVisualStyleBackColor = true;
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // gbxClassesInGroup
      // 
      this.gbxClassesInGroup.Controls.Add(this.ugGroupClasses);
      this.gbxClassesInGroup.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbxClassesInGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbxClassesInGroup.Location = new System.Drawing.Point(301, 3);
      this.gbxClassesInGroup.Name = "gbxClassesInGroup";
      this.gbxClassesInGroup.Size = new System.Drawing.Size(253, 129);
      this.gbxClassesInGroup.TabIndex = 3;
      this.gbxClassesInGroup.Text = "Selected patient types";
      // 
      // ugGroupClasses
      // 
      this.ugGroupClasses.AllowDrop = true;
      this.ugGroupClasses.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
      this.ugGroupClasses.DisplayLayout.MaxColScrollRegions = 1;
      this.ugGroupClasses.DisplayLayout.MaxRowScrollRegions = 1;
      this.ugGroupClasses.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
      this.ugGroupClasses.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.ugGroupClasses.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
      this.ugGroupClasses.DisplayLayout.Override.AllowRowSummaries = Infragistics.Win.UltraWinGrid.AllowRowSummaries.False;
      this.ugGroupClasses.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
      this.ugGroupClasses.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnDisplay;
      this.ugGroupClasses.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ugGroupClasses.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      this.ugGroupClasses.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ugGroupClasses.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ugGroupClasses.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
      this.ugGroupClasses.DisplayLayout.Override.SummaryDisplayArea = Infragistics.Win.UltraWinGrid.SummaryDisplayAreas.Default;
      this.ugGroupClasses.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
      this.ugGroupClasses.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Dotted;
      this.ugGroupClasses.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ugGroupClasses.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ugGroupClasses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ugGroupClasses.Location = new System.Drawing.Point(3, 16);
      this.ugGroupClasses.Name = "ugGroupClasses";
      this.ugGroupClasses.Size = new System.Drawing.Size(247, 110);
      this.ugGroupClasses.TabIndex = 1;
      this.ugGroupClasses.BeforeRowUpdate += new Infragistics.Win.UltraWinGrid.CancelableRowEventHandler(this.ugGroupClasses_BeforeRowUpdate);
      this.ugGroupClasses.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.ugGroupClasses_Error);
      this.ugGroupClasses.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugGroupClasses_InitializeLayout);
      this.ugGroupClasses.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.ugGroupClasses_BeforeCellDeactivate);
      this.ugGroupClasses.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugGroupClasses_AfterCellUpdate);
      // 
      // gbxAllClasses
      // 
      this.gbxAllClasses.Controls.Add(this.ugClasses);
      this.gbxAllClasses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbxAllClasses.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbxAllClasses.Location = new System.Drawing.Point(3, 3);
      this.gbxAllClasses.Name = "gbxAllClasses";
      this.gbxAllClasses.Size = new System.Drawing.Size(252, 129);
      this.gbxAllClasses.TabIndex = 4;
      this.gbxAllClasses.Text = "All patient types";
      // 
      // ugClasses
      // 
      this.ugClasses.AllowDrop = true;
      this.ugClasses.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
      this.ugClasses.DisplayLayout.MaxColScrollRegions = 1;
      this.ugClasses.DisplayLayout.MaxRowScrollRegions = 1;
      this.ugClasses.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
      this.ugClasses.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
      this.ugClasses.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
      this.ugClasses.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
      this.ugClasses.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
      this.ugClasses.DisplayLayout.Override.FilterOperatorDefaultValue = Infragistics.Win.UltraWinGrid.FilterOperatorDefaultValue.Contains;
      this.ugClasses.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
      this.ugClasses.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
      this.ugClasses.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
      this.ugClasses.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ugClasses.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
      this.ugClasses.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
      this.ugClasses.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
      this.ugClasses.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
      this.ugClasses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ugClasses.Location = new System.Drawing.Point(3, 16);
      this.ugClasses.Name = "ugClasses";
      this.ugClasses.Size = new System.Drawing.Size(246, 110);
      this.ugClasses.TabIndex = 0;
      this.ugClasses.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugClasses_InitializeLayout);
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
      this.splitContainer1.Panel1.Controls.Add(this.ugbScheduleGroup);
      this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
      this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.ugbModalityStudyTemplates);
      this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.splitContainer1.Panel2MinSize = 30;
      this.splitContainer1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.splitContainer1.Size = new System.Drawing.Size(774, 643);
      this.splitContainer1.SplitterDistance = 140;
      this.splitContainer1.TabIndex = 9;
      // 
      // ModalityScheduleGroupUsers
      // 
      this.AccessibleName = "Studio.SchedulingEditors.ModalityToStudyMap";
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.splitContainer1);
      this.DisplayIndex = 210;
      this.DisplayName = "Modality to study map";
      this.DisplayNameSingular = "Modality to study map";
      this.GroupName = "Scheduling Editors";
      this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.ModalityToStudy;
      this.Name = "ModalityScheduleGroupUsers";
      this.Size = new System.Drawing.Size(774, 643);
      this.Load += new System.EventHandler(this.ModalityScheduleGroupUsers_Load);
      this.Layout += new System.Windows.Forms.LayoutEventHandler(this.ModalityScheduleGroupUsers_Layout);
      ((System.ComponentModel.ISupportInitialize)(this.ugModalitySchedule)).EndInit();
      this.contextMenuStudies.ResumeLayout(false);
      this.contextMenuScheduleGroup.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ugbModalityStudyTemplates)).EndInit();
      this.ugbModalityStudyTemplates.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ugbScheduleGroup)).EndInit();
      this.ugbScheduleGroup.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gbxClassesInGroup)).EndInit();
      this.gbxClassesInGroup.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ugGroupClasses)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gbxAllClasses)).EndInit();
      this.gbxAllClasses.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ugClasses)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion End Component designer generated code
  }
}
