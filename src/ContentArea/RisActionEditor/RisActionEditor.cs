/*
 * Shows the stored GUI_ACTION records in a grid and lets the user add, edit and delete them
 * through a separate dialog for each shell-action type, writing the results into one shared typed
 * dataset. Load creates and fills that dataset and binds a sorted view of it to the grid. The
 * grid's layout and row handlers, the edit and new paths, delete, and the selection handler all
 * read the same dataset, so they only work once Load has run. Each change made through a dialog
 * goes into the in-memory rows, and FireDataChange is called. Save then sends the dataset to the
 * datastore and reloads it. Rows whose SYSTEM value is "Y" are read-only, except for the
 * OpenWorkList and TabFocusOrCreate types, where edits go to the *_OVERRIDE columns instead of the
 * base columns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Utils;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor
{
    public partial class RisActionEditor : ContentAreaBase
    {
        #region LocalVariables

        /// <summary>
        /// Typed dataset whose GUI_ACTION table backs the grid. It stays null until
        /// RisActionEditor_Load assigns it, so any handler that reaches it before Load would
        /// dereference null.
        /// </summary>
        private Datastore.WebReference.GuiScreenDetail dsGUIScreenDetail = null;
        #endregion

        public RisActionEditor()
        {
            InitializeComponent();
            if(!DesignTime.Check)
            {
            }

            // Asks for keyboard focus on the New button, so the first key press goes to creating
            // an action rather than to the empty grid.
            btnNew.Focus();
        }

        /// <summary>
        /// Ignores fileName and returns a fresh editor. The new instance fetches its own copy of
        /// the lookup table when its Load event fires, not here.
        /// </summary>
        public override ContentAreaBase Open(string fileName)
        {
            return new RisActionEditor();
        }

        /// <summary>
        /// Returns true only when neither updateLookupTable nor the reload after it throws. Any
        /// exception from either call is reported as the child-data message below, whatever its
        /// actual cause.
        /// </summary>
        public override bool Save()
        {
            //The lookup table is reloaded after a failed save, e.g. when deleted
            //RISActions still have child data attached.
            try
            {
                // The update runs before the reload so that the reload reads back the stored
                // state, including what was just written, into the dataset the grid is bound to.
                Datastore.RISDataStore.getInstance().updateLookupTable(dsGUIScreenDetail);
                Datastore.RISDataStore.getInstance().loadLookupTable(dsGUIScreenDetail);
                return true;
            }
            catch
            {
                MessageBoxCS.Show("One or more of the RISActions you " +
                    "deleted have child data attached.  You're changes " +
                    "have not been saved.", true);
                // Reloads into the same dataset instance so that the grid's DataView stays bound
                // to it after the failure.
                Datastore.RISDataStore.getInstance().loadLookupTable(dsGUIScreenDetail);
                return false;
            }
        }

        /// <summary>
        /// Builds the grid's data source. The dataset must be assigned before SetDataBinding,
        /// because binding raises InitializeLayout and InitializeRow, and both read column names
        /// from dsGUIScreenDetail.
        /// </summary>
        private void RisActionEditor_Load(object sender, EventArgs e)
        {
            dsGUIScreenDetail = new Datastore.WebReference.GuiScreenDetail();
            Datastore.RISDataStore.getInstance().loadLookupTable(dsGUIScreenDetail);

            // A separate DataView is used so that the sort order applies to the grid without
            // changing the table itself. A DataView of this kind shows current rows only, so rows
            // marked deleted drop out of the grid.
            DataView dv = new DataView();
            dv.Table = dsGUIScreenDetail.GUI_ACTION;
            // Initial order is by DESCRIPTION. Header clicks can still re-sort, because the
            // designer sets multi-column sorting on header click.
            dv.Sort = dsGUIScreenDetail.GUI_ACTION.DESCRIPTIONColumn.ColumnName;

            // Restricts the grid to the top band, so child relations of GUI_ACTION in the dataset
            // never appear as nested bands under each action.
            ugRisActions.DisplayLayout.MaxBandDepth = 1;
            // An empty data member binds the grid to the DataView itself.
            ugRisActions.SetDataBinding(dv, "");
        }

        /// <summary>
        /// Runs when the grid is bound. Cell clicks select the whole row, in-grid editing is turned
        /// off so that all changes go through the dialogs, and only DESCRIPTION and SHELL_ACTION
        /// remain visible.
        /// </summary>
        private void ugRisActions_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;

            e.Layout.Bands[0].Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;

            // Every column is hidden first, so any further column in GUI_ACTION stays invisible
            // unless it is shown explicitly below.
            using (Infragistics.Win.UltraWinGrid.ColumnEnumerator enumerator = e.Layout.Bands[0].Columns.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Infragistics.Win.UltraWinGrid.UltraGridColumn c = enumerator.Current;
                    c.Hidden = true;
                }
            }

            e.Layout.Bands[0].Columns[dsGUIScreenDetail.GUI_ACTION.SHELL_ACTIONColumn.ColumnName.ToString()].Hidden = false;
            e.Layout.Bands[0].Columns[dsGUIScreenDetail.GUI_ACTION.DESCRIPTIONColumn.ColumnName.ToString()].Hidden = false;
            // Puts DESCRIPTION at position 0 and SHELL_ACTION at 1, whatever their order in the
            // table. DESCRIPTION gets a fixed width of 400, and SHELL_ACTION is sized to its
            // content.
            e.Layout.Bands[0].Columns[dsGUIScreenDetail.GUI_ACTION.DESCRIPTIONColumn.ColumnName.ToString()].Header.VisiblePosition = 0;
            e.Layout.Bands[0].Columns[dsGUIScreenDetail.GUI_ACTION.SHELL_ACTIONColumn.ColumnName.ToString()].Header.VisiblePosition = 1;
            e.Layout.Bands[0].Columns[dsGUIScreenDetail.GUI_ACTION.DESCRIPTIONColumn.ColumnName.ToString()].Width = 400;
            e.Layout.Bands[0].Columns[dsGUIScreenDetail.GUI_ACTION.SHELL_ACTIONColumn.ColumnName.ToString()].PerformAutoResize();

            // Replaces the designer's single-row selection with extended selection, so several
            // rows can be selected for delete. editEvent still accepts only one.
            ugRisActions.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
        }
        
        /// <summary>
        /// Shared by the Edit button, the Edit menu item and a row double-click. With no selection
        /// it does nothing. With more than one selected row it shows a warning. With exactly one,
        /// it opens the dialog that matches that row's SHELL_ACTION.
        /// </summary>
        private void editEvent(object sender, EventArgs e)
        {
            if (ugRisActions.Selected.Rows.Count == 0)
            {
                return;
            }
            else if (ugRisActions.Selected.Rows.Count == 1)
            {
                // The key cell's value is cast directly to decimal, so the GUI_ACTION_KEY column
                // must hold decimal values. The typed row is then looked up by that key, so the
                // changes go to the dataset rather than to the grid cell.
                decimal index = (decimal)ugRisActions.Selected.Rows[0].Cells[dsGUIScreenDetail.GUI_ACTION.GUI_ACTION_KEYColumn.ColumnName].Value;
                Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.FindByGUI_ACTION_KEY(index);

                // If no row has that key, the method returns without showing anything.
                if (row != null)
                {
                    string mAction_Param = string.Empty;
                    string mAuthorization = string.Empty;
                    Byte[] mIcon = null;

                    if (!row.IsAUTHORIZATIONNull())
                    {
                        mAuthorization = row.AUTHORIZATION;
                    }
                    if (!row.IsACTION_PARAMSNull())
                    {
                        mAction_Param = row.ACTION_PARAMS;
                    }
                    if (!row.IsICONNull())
                    {
                        mIcon = row.ICON;
                    }
                    
                    // Decides whether the row may be edited. Example: SYSTEM "Y" with OpenWorkList
                    // opens the editor, SYSTEM "Y" with ChangeStatusTo shows the read-only
                    // message, and SYSTEM "N" with ChangeStatusTo opens ChangeStatusToActionEdit.
                    // A non-system row whose SHELL_ACTION matches none of the branches below opens
                    // nothing.
                    if ((row.SYSTEM != "Y") ||
                        (row.SHELL_ACTION.ToString().Equals("OpenWorkList")) ||
                        (row.SHELL_ACTION.ToString().Equals("TabFocusOrCreate")))
                    {
                        // The edit dialogs receive both the row and the dataset. On OK their
                        // public fields are copied back into the row. On Cancel the row is left
                        // unchanged and no change is signalled.
                        if (row.SHELL_ACTION.ToString().Equals("OpenWorkList"))
                        {                          
                            RisActionEditForm ed = new RisActionEditForm(row, dsGUIScreenDetail);
                            ed.Text = GUIIntercept.ApplyTranslation("Edit RIS Action", true);

                            if (ed.ShowDialog() == DialogResult.OK)
                            {
                                if (row.SYSTEM != "Y")// if it is not part of sys :- we can edit else only override
                                {
                                    row.DESCRIPTION = ed.mDescription;
                                    row.AUTHORIZATION = ed.mAuthorization;
                                    row.ACTION_PARAMS = ed.mAction_Param;
                                    row.STATUS_DEPENDANT = ed.mStatusDependant;
                                    row.ICON = ed.mIcon;
                                }
                                else
                                {
                                    // Removing the override sets all four override columns to null
                                    // together, and leaves the base columns untouched.
                                    if (ed.mRemoveOverride)
                                    {
                                        row.ACTION_PARAMS_OVERRIDE = null;
                                        row.ICON_OVERRIDE = null;
                                        row.AUTHORIZATION_OVERRIDE = null;
                                        row.STATUS_DEPENDANT_OVERRIDE = null;
                                    }
                                    else
                                    {
                                        // For a system row, the dialog's values go only into the
                                        // override columns. DESCRIPTION is not written for system
                                        // rows.
                                        row.ACTION_PARAMS_OVERRIDE = ed.mAction_Param;
                                        row.ICON_OVERRIDE = ed.mIcon;
                                        row.AUTHORIZATION_OVERRIDE = ed.mAuthorization;
                                        row.STATUS_DEPENDANT_OVERRIDE = ed.mStatusDependant;
                                    }
                                }
                                // Refresh repaints the grid with the changed row values.
                                // FireDataChange is called only on this OK path.
                                ugRisActions.Refresh();
                                FireDataChange();
                            }
                            // A form shown with ShowDialog is not disposed when it closes, so it
                            // is disposed here whether the user pressed OK or Cancel.
                            ed.Dispose();
                        }
                        else if (row.SHELL_ACTION.ToString().Equals("ChangeStatusTo"))
                        {                         
                            // Only non-system rows reach this branch, so the base columns are
                            // written directly, and STATUS_DEPENDANT is always stored as "N" for
                            // this type.
                            ChangeStatusToActionEdit ed = new ChangeStatusToActionEdit(row, dsGUIScreenDetail);
                            ed.Text = GUIIntercept.ApplyTranslation("Edit RIS Action", true);

                            if (ed.ShowDialog() == DialogResult.OK)
                            {
                                row.DESCRIPTION = ed.mDescription;
                                row.AUTHORIZATION = ed.mAuthorization;
                                row.ACTION_PARAMS = ed.mAction_Param;
                                row.STATUS_DEPENDANT = "N";
                                row.ICON = ed.mIcon;
                                ugRisActions.Refresh();
                                FireDataChange();
                            }
                            ed.Dispose();
                        }
                        else if (row.SHELL_ACTION.ToString().Equals("LaunchExternalApp"))
                        {                                                     
                            // Follows the same pattern as ChangeStatusTo: base columns are copied
                            // from the dialog, and STATUS_DEPENDANT is fixed at "N".
                            ExternalAppActionEdit ed = new ExternalAppActionEdit(row, dsGUIScreenDetail);
                            ed.Text = GUIIntercept.ApplyTranslation("Edit RIS Action", true);

                            if (ed.ShowDialog() == DialogResult.OK)
                            {
                                row.DESCRIPTION = ed.mDescription;
                                row.AUTHORIZATION = ed.mAuthorization;
                                row.ACTION_PARAMS = ed.mAction_Param;
                                row.STATUS_DEPENDANT = "N";
                                row.ICON = ed.mIcon;
                                ugRisActions.Refresh();
                                FireDataChange();
                            }
                            ed.Dispose();
                        }
                        else if (row.SHELL_ACTION.ToString().Equals("LabelsAndFormsActions"))
                        {
                            // Same pattern again. The labels-and-forms dialog fills DESCRIPTION,
                            // AUTHORIZATION, ACTION_PARAMS and ICON, and STATUS_DEPENDANT is fixed
                            // at "N".
                            LabelsAndFormsActionForm ed = new LabelsAndFormsActionForm(row ,dsGUIScreenDetail);
		    ed.Text = GUIIntercept.ApplyTranslation("Edit RIS Action", true);

                            if (ed.ShowDialog() == DialogResult.OK)
                            {
                                row.DESCRIPTION = ed.mDescription;
                                row.AUTHORIZATION = ed.mAuthorization;
                                row.ACTION_PARAMS = ed.mAction_Param;
                                row.STATUS_DEPENDANT = "N";
                                row.ICON = ed.mIcon;
                                ugRisActions.Refresh();
                                FireDataChange();
                            }

                            ed.Dispose();
                        }
                        else if (row.SHELL_ACTION.ToString().Equals("AcquireScanAction"))
                        {
                            // Same write-back as the other non-system types. Only the dialog class
                            // differs, and STATUS_DEPENDANT is fixed at "N".
                            AcquireScanActionForm ed = new AcquireScanActionForm(row, dsGUIScreenDetail);
                            ed.Text = GUIIntercept.ApplyTranslation("Edit RIS Action", true);

                            if (ed.ShowDialog() == DialogResult.OK)
                            {
                                row.DESCRIPTION = ed.mDescription;
                                row.AUTHORIZATION = ed.mAuthorization;
                                row.ACTION_PARAMS = ed.mAction_Param;
                                row.STATUS_DEPENDANT = "N";
                                row.ICON = ed.mIcon;
                                ugRisActions.Refresh();
                                FireDataChange();
                            }
                            ed.Dispose();
                        }
                        else if(row.SHELL_ACTION.ToString().Equals("ViewScanAction"))
                        {
                            // Same write-back as AcquireScanAction, using the view-scan dialog.
                            ViewScanActionForm ed = new ViewScanActionForm(row, dsGUIScreenDetail);
                            ed.Text = GUIIntercept.ApplyTranslation("Edit RIS Action", true);

                            if (ed.ShowDialog() == DialogResult.OK)
                            {
                                row.DESCRIPTION = ed.mDescription;
                                row.AUTHORIZATION = ed.mAuthorization;
                                row.ACTION_PARAMS = ed.mAction_Param;
                                row.STATUS_DEPENDANT = "N";
                                row.ICON = ed.mIcon;
                                ugRisActions.Refresh();
                                FireDataChange();
                            }
                            ed.Dispose();
                        }

                        else if (row.SHELL_ACTION.ToString().Equals("TabFocusOrCreate"))
                        {
                            

                            // This dialog names its parameter field mActionParam rather than
                            // mAction_Param, and reports status dependence as a bool that is
                            // stored as "Y" or "N".
                            TabFocusOrCreateForm ed = new TabFocusOrCreateForm( row,dsGUIScreenDetail);
                            ed.Text = GUIIntercept.ApplyTranslation("Edit RIS Action", true);

                            if (ed.ShowDialog() == DialogResult.OK)
                            {
                                if (row.SYSTEM != "Y")
                                {
                                    row.ACTION_PARAMS = ed.mActionParam;
                                    row.ICON = ed.mIcon;
                                    row.AUTHORIZATION = ed.mAuthorization;
                                    row.DESCRIPTION = ed.mDescription;
                                    if (ed.mStatusDependend)
                                    {
                                        row.STATUS_DEPENDANT = "Y";
                                    }
                                    else
                                    {
                                        row.STATUS_DEPENDANT = "N";
                                    }
                                    
                                }
                                else
                                {
                                    if (ed.mRemoveOverride)
                                    {
                                        row.ACTION_PARAMS_OVERRIDE = null;
                                        row.ICON_OVERRIDE = null;
                                        row.AUTHORIZATION_OVERRIDE = null;
                                       row.STATUS_DEPENDANT_OVERRIDE = null;
                                    }
                                    else
                                    {
                                        row.ACTION_PARAMS_OVERRIDE = ed.mActionParam;
                                        row.ICON_OVERRIDE = ed.mIcon;
                                        row.AUTHORIZATION_OVERRIDE = ed.mAuthorization;
                                        // The status override is written only when the dialog
                                        // reports that the value changed. Example: changed and
                                        // true gives "Y", changed and false gives "N", and
                                        // unchanged gives null whatever mStatusDependend holds.
                                        if (ed.mStatusDependantChanged)
                                        {
                                            if (ed.mStatusDependend)
                                            {
                                                row.STATUS_DEPENDANT_OVERRIDE = "Y";
                                            }
                                            else
                                            {
                                                row.STATUS_DEPENDANT_OVERRIDE = "N";
                                            }
                                        }
                                        else
                                        {
                                            row.STATUS_DEPENDANT_OVERRIDE = null;
                                        }
                                    }
                                }
                                ugRisActions.Refresh();
                                FireDataChange();
                            }
                            ed.Dispose();
                        }
                        else if (row.SHELL_ACTION.ToString().Equals("DynamicTabFocusOrCreate"))
                        {                           
                            // Non-system only. The dynamic tab dialog fills the base columns, and
                            // STATUS_DEPENDANT is fixed at "N".
                            DynamicTabFocusOrCreateForm ed = new DynamicTabFocusOrCreateForm(row, dsGUIScreenDetail);
                            ed.Text = GUIIntercept.ApplyTranslation("Edit RIS Action", true);

                            if (ed.ShowDialog() == DialogResult.OK)
                            {
                                row.ACTION_PARAMS = ed.mActionParam;
                                row.ICON = ed.mIcon;
                                row.AUTHORIZATION = ed.mAuthorization;
                                row.DESCRIPTION = ed.mDescription;
                                row.STATUS_DEPENDANT = "N";
                                ugRisActions.Refresh();
                                FireDataChange();
                            }
                            ed.Dispose();
                        }
                        else if (row.SHELL_ACTION.ToString().Equals("MassSchedulingApplication"))
                        {
                            // The mass-scheduling dialog has no icon field, so ICON is left as it
                            // was when an existing row is edited.
                            MassSchedulingApplicationCreationForm Ed = new MassSchedulingApplicationCreationForm(row, dsGUIScreenDetail);
                            Ed.Text = GUIIntercept.ApplyTranslation("Edit RIS Action", true);

                            if (Ed.ShowDialog() == DialogResult.OK)
                            {
                                row.ACTION_PARAMS = Ed.mActionParam;
                                row.AUTHORIZATION = Ed.mAuthorization;
                                row.DESCRIPTION = Ed.mDescription;
                                row.STATUS_DEPENDANT = "N";
                                ugRisActions.Refresh();
                                FireDataChange();
                            }
                            Ed.Dispose();
                        }
                    }
                    else
                    {
                        // The read-only message shows the row's ACTION_PARAMS, with a translated
                        // prefix and a translated title.
                        MessageBoxCS.Show(this, GUIIntercept.ApplyTranslation("ACTION_PARAMS: ", true) + row.ACTION_PARAMS,
                            GUIIntercept.ApplyTranslation("This RISAction is Read Only", true));
                    }
                }
            }
            else
            {
                // Reached when two or more rows are selected, which the extended selection set in
                // InitializeLayout allows.
                MessageBoxCS.Show("Please select a single valid row.", "Vue RIS",MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }//end of editEvent

        /// <summary>
        /// Asks first for the action type, then opens that type's dialog without a row. On OK it
        /// builds a new GUI_ACTION row and adds it to the table, where the DataView shows it in
        /// description order. New rows always get SYSTEM "N" and ACTIVE "Y", and SHELL_ACTION is
        /// set to the chosen type string.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            AddRISActionTypeForm dlg = new AddRISActionTypeForm();

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                
                // The type string is matched with exact, case-sensitive comparisons. A value that
                // matches none of the branches adds no row.
                String selectedType = dlg.getRISActionType();

                if (selectedType.Equals("OpenWorkList"))
                {					
                    RisActionEditForm ed = new RisActionEditForm( dsGUIScreenDetail);

                    if (ed.ShowDialog() == DialogResult.OK)
                    {
                        // NewGUI_ACTIONRow creates a detached row with the table's schema. Nothing
                        // reaches the grid until AddGUI_ACTIONRow attaches it, so a cancelled
                        // dialog leaves the table unchanged.
                        Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.NewGUI_ACTIONRow();
                        row.DESCRIPTION = ed.mDescription;
                        row.ACTION_PARAMS = ed.mAction_Param;
                        // OpenWorkList is the only new-row type whose STATUS_DEPENDANT comes from
                        // its dialog as a string. TabFocusOrCreate maps a bool, and every other
                        // type stores "N".
                        row.STATUS_DEPENDANT = ed.mStatusDependant;
                        row.AUTHORIZATION = ed.mAuthorization;
                        row.ICON = ed.mIcon;
                        row.ACTIVE = "Y";
                        row.SHELL_ACTION = "OpenWorkList";
                        row.SYSTEM = "N";
                        dsGUIScreenDetail.GUI_ACTION.AddGUI_ACTIONRow(row);
                    }
                    ed.Dispose();
                }
                else if (selectedType.Equals("ChangeStatusTo"))
                {
                    ChangeStatusToActionEdit ed = new ChangeStatusToActionEdit(dsGUIScreenDetail);

                    if (ed.ShowDialog() == DialogResult.OK)
                    {
                        Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.NewGUI_ACTIONRow();
                        row.DESCRIPTION = ed.mDescription;
                        row.ACTION_PARAMS = ed.mAction_Param;
                        row.STATUS_DEPENDANT = "N";
                        row.AUTHORIZATION = ed.mAuthorization;
                        row.ICON = ed.mIcon;
                        row.ACTIVE = "Y";
                        row.SHELL_ACTION = "ChangeStatusTo";
                        row.SYSTEM = "N";
                        dsGUIScreenDetail.GUI_ACTION.AddGUI_ACTIONRow(row);
                    }
                    ed.Dispose();
                }
                else if (selectedType.Equals("LaunchExternalApp"))
                {					
                    ExternalAppActionEdit ed = new ExternalAppActionEdit(dsGUIScreenDetail);

                    if (ed.ShowDialog() == DialogResult.OK)
                    {
                        Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.NewGUI_ACTIONRow();
                        row.DESCRIPTION = ed.mDescription;
                        row.ACTION_PARAMS = ed.mAction_Param;
                        row.STATUS_DEPENDANT = "N";
                        row.AUTHORIZATION = ed.mAuthorization;
                        row.ICON = ed.mIcon;
                        row.ACTIVE = "Y";
                        row.SHELL_ACTION = "LaunchExternalApp";
                        row.SYSTEM = "N";
                        dsGUIScreenDetail.GUI_ACTION.AddGUI_ACTIONRow(row);
                    }
                    ed.Dispose();
                }
                else if (selectedType.Equals("LabelsAndFormsActions"))
                {
                    LabelsAndFormsActionForm ed = new LabelsAndFormsActionForm( dsGUIScreenDetail);

                    if (ed.ShowDialog() == DialogResult.OK)
                    {
                        Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.NewGUI_ACTIONRow();
                        row.DESCRIPTION = ed.mDescription;
                        row.ACTION_PARAMS = ed.mAction_Param;
                        row.STATUS_DEPENDANT = "N";
                        row.AUTHORIZATION = ed.mAuthorization;
                        row.ICON = ed.mIcon;
                        row.ACTIVE = "Y";
                        row.SHELL_ACTION = "LabelsAndFormsActions";
                        row.SYSTEM = "N";
                        dsGUIScreenDetail.GUI_ACTION.AddGUI_ACTIONRow(row);
                    }

                    ed.Dispose();
                }
                else if (selectedType.Equals("AcquireScanAction"))
                {
                    AcquireScanActionForm ed = new AcquireScanActionForm(dsGUIScreenDetail);

                    if (ed.ShowDialog() == DialogResult.OK)
                    {
                        Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.NewGUI_ACTIONRow();
                        row.DESCRIPTION = ed.mDescription;
                        row.ACTION_PARAMS = ed.mAction_Param;
                        row.STATUS_DEPENDANT = "N";
                        row.AUTHORIZATION = ed.mAuthorization;
                        row.ICON = ed.mIcon;
                        row.ACTIVE = "Y";
                        row.SHELL_ACTION = "AcquireScanAction";
                        row.SYSTEM = "N";
                        dsGUIScreenDetail.GUI_ACTION.AddGUI_ACTIONRow(row);
                    }
                    ed.Dispose();
                }
                else if (selectedType.Equals("ViewScanAction"))
                {
                    ViewScanActionForm ed = new ViewScanActionForm(dsGUIScreenDetail);

                    if (ed.ShowDialog() == DialogResult.OK)
                    {
                        Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.NewGUI_ACTIONRow();
                        row.DESCRIPTION = ed.mDescription; 
                        row.ACTION_PARAMS = ed.mAction_Param; 
                        row.STATUS_DEPENDANT = "N"; 
                        row.AUTHORIZATION = ed.mAuthorization; 
                        row.ICON = ed.mIcon; 
                        row.ACTIVE = "Y";
                        row.SHELL_ACTION = "ViewScanAction"; 
                        row.SYSTEM = "N"; 
                        dsGUIScreenDetail.GUI_ACTION.AddGUI_ACTIONRow(row);
                    }
                    ed.Dispose();
                }
                else if (selectedType.Equals("TabFocusOrCreate"))
                {
                    TabFocusOrCreateForm ed = new TabFocusOrCreateForm(dsGUIScreenDetail);

                    if (ed.ShowDialog() == DialogResult.OK)
                    {
                        Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.NewGUI_ACTIONRow();
                        row.SHELL_ACTION = "TabFocusOrCreate";
                        row.SYSTEM = "N";
                        row.ACTIVE = "Y";
                        row.ACTION_PARAMS = ed.mActionParam;
                        row.ICON = ed.mIcon;
                        row.AUTHORIZATION = ed.mAuthorization;
                        row.DESCRIPTION = ed.mDescription;
                        // Maps the dialog's bool onto the table's "Y"/"N" flag.
                        if (ed.mStatusDependend)
                        {
                            row.STATUS_DEPENDANT = "Y";
                        }
                        else
                        {
                            row.STATUS_DEPENDANT = "N";
                        }
                        
                        dsGUIScreenDetail.GUI_ACTION.AddGUI_ACTIONRow(row);
                    }
                    ed.Dispose();
                }
                else if (selectedType.Equals("DynamicTabFocusOrCreate"))
                {
                    DynamicTabFocusOrCreateForm ed = new DynamicTabFocusOrCreateForm();

                    if (ed.ShowDialog() == DialogResult.OK)
                    {
                        Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.NewGUI_ACTIONRow();
                        row.SHELL_ACTION = "DynamicTabFocusOrCreate";
                        row.SYSTEM = "N";
                        row.ACTIVE = "Y";
                        row.ACTION_PARAMS = ed.mActionParam;
                        row.ICON = ed.mIcon;
                        row.AUTHORIZATION = ed.mAuthorization;
                        row.DESCRIPTION = ed.mDescription;
                        row.STATUS_DEPENDANT = "N";
                        dsGUIScreenDetail.GUI_ACTION.AddGUI_ACTIONRow(row);
                    }
                    ed.Dispose();
                }
                else if (selectedType.Equals("MassSchedulingApplication"))
                {
                    // The mass-scheduling row is built without an ICON value.
                    MassSchedulingApplicationCreationForm Ed = new MassSchedulingApplicationCreationForm();

                    if (Ed.ShowDialog() == DialogResult.OK)
                    {
                        Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.NewGUI_ACTIONRow();
                        row.SHELL_ACTION = "MassSchedulingApplication";
                        row.SYSTEM = "N";
                        row.ACTIVE = "Y";
                        row.ACTION_PARAMS = Ed.mActionParam;
                        row.AUTHORIZATION = Ed.mAuthorization;
                        row.DESCRIPTION = Ed.mDescription;
                        row.STATUS_DEPENDANT = "N";
                        dsGUIScreenDetail.GUI_ACTION.AddGUI_ACTIONRow(row);
                    }
                    Ed.Dispose();
                }

                // Called whenever the type dialog returned OK, including when the type-specific
                // dialog was then cancelled and no row was added.
                FireDataChange();
            }
            dlg.Dispose();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            editEvent(sender, e);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // The active row's index is remembered before deleting, so that a neighbouring row can
            // be selected once the deleted rows have left the view.
            int selectedIndex = 0;
            if(ugRisActions.Selected.Rows.Count > 0)
            {
                selectedIndex = ugRisActions.ActiveRow.Index;
            }

            Infragistics.Win.UltraWinGrid.SelectedRowsCollection selectedRows = ugRisActions.Selected.Rows;

            if (selectedRows.Count > 0)
            {
                // One confirmation covers the whole multi-row selection.
                if (Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(this, "Are you sure you want to delete this Ris Action?",
                        "Delete Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // delete all selected RIS actions
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow ugr in new System.Collections.ArrayList(selectedRows))
                    {
                        // The loop runs over an ArrayList copy of the selection, because deleting
                        // rows removes them from the grid's live selected-rows collection while it
                        // is being enumerated. Each row is found by its decimal key and deleted in
                        // the dataset.
                        decimal index = (decimal)ugr.Cells[dsGUIScreenDetail.GUI_ACTION.GUI_ACTION_KEYColumn.ColumnName].Value;
                        Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow row = dsGUIScreenDetail.GUI_ACTION.FindByGUI_ACTION_KEY(index);
                        
                        try
                        {
                            string DescVal = row.DESCRIPTION.ToString();
                            // Delete only marks a stored row as deleted, so the change reaches the
                            // datastore on Save. The DataView stops showing the row at once.
                            row.Delete();
                        }
                        catch (System.Data.InvalidConstraintException) //Data still exists in states.  A likely errors so we check for it specially.
                        {
                            // Stops at the first row that fails. Rows deleted earlier in the loop
                            // stay deleted, and Refresh and FireDataChange are skipped.
                            Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("This Ris Action is currently being referenced and cannot be deleted.", "Cannot Delete", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return;
                        }
                    }
                    ugRisActions.Refresh();

                    // Clamps the remembered index into the remaining rows. Example: 5 rows with
                    // index 4 selected, deleting one leaves 4 rows, and 4 equals the count, so row
                    // 3 is selected. Example: 6 rows with index 4, deleting three leaves 3 rows, 4
                    // is not 3, but 4 is at least 3, so row 2 is selected.
                    if (ugRisActions.Rows.Count > 0)
                    {
                        if (ugRisActions.Rows.Count == selectedIndex)
                        {
                            selectedIndex--;
                        }
                        if (selectedIndex >= ugRisActions.Rows.Count)
                        {
                            selectedIndex = ugRisActions.Rows.Count - 1;
                        }
                        ugRisActions.Rows[selectedIndex].Selected = true;
                        ugRisActions.Rows[selectedIndex].Activate();
                        ugRisActions.Rows[selectedIndex].Selected = true;
                        ugRisActions.Rows[selectedIndex].Activate();
                    }
                    
                    FireDataChange();
                }
            }

        }

        /// <summary>
        /// Keeps the buttons and context-menu items in step with the selection. New is never
        /// disabled here. Edit is enabled for any selection, because editEvent itself handles
        /// read-only rows and multiple rows.
        /// </summary>
        private void ugRisActions_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            if (ugRisActions.Selected.Rows.Count == 0)
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
                editToolStripMenuItem.Enabled = false;
                deleteToolStripMenuItem.Enabled = false;
            }

            if (ugRisActions.Selected.Rows.Count > 0)
            {
                btnEdit.Enabled = true;
                editToolStripMenuItem.Enabled = true;

                // Delete is enabled only when the active row's SYSTEM value is "N". Every
                // selected row must have SYSTEM "N" as well.
                if (ugRisActions.ActiveRow != null &&
                    ugRisActions.ActiveRow.Cells[dsGUIScreenDetail.GUI_ACTION.SYSTEMColumn.ColumnName.ToString()].Value.ToString() == "N" &&
                    SelectedRowsAreNonSystem())
                {
                    // btnDelete_Click and the Delete menu item do no SYSTEM check of their own.
                    // This enablement is the only place that rule is applied.
                    btnDelete.Enabled = true;
                    deleteToolStripMenuItem.Enabled = true;
                }
                else
                {
                    btnDelete.Enabled = false;
                    deleteToolStripMenuItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Returns true for an empty selection. A SYSTEM cell holding DBNull converts to an empty
        /// string, which is not "N", so such a row counts as a system row here.
        /// </summary>
        private bool SelectedRowsAreNonSystem()
        {
            foreach (Infragistics.Win.UltraWinGrid.UltraGridRow ugr in ugRisActions.Selected.Rows)
            {
                if (ugr.Cells[dsGUIScreenDetail.GUI_ACTION.SYSTEMColumn.ColumnName.ToString()].Value.ToString() != "N")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Makes right-click act on the row under the pointer. If that row is not already selected,
        /// it becomes the only selected and active row before the context menu opens. If it is
        /// already selected, a multi-row selection is kept. Left clicks pass through unchanged.
        /// </summary>
        private void ugRisActions_MouseDown(object sender, MouseEventArgs e)
        {
            // Intrepret location of mouse click
            System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);

            // Locate user interface element
            Infragistics.Win.UIElement element = ((Infragistics.Win.UltraWinGrid.UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(point);

            // ElementFromPoint returns null when the point hits no grid element. The row context
            // is null over headers or empty space, and the selection is then left alone.
            if (element != null)
            {
                // Get row object
                Infragistics.Win.UltraWinGrid.UltraGridRow ugRow = element.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow)) as Infragistics.Win.UltraWinGrid.UltraGridRow;

                // Select row in grid if right-clicked outside current selection
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    if (ugRow != null)
                    {
                        if (ugRow.Selected == false)
                        {
                            ugRisActions.Selected.Rows.Clear();
                            ugRisActions.ActiveRow = ugRow;
                            ugRow.Selected = true;
                        }
                    }
                }
			}
        }

		/// <summary>
		/// Double-clicking a row takes the same path as the Edit button, acting on the current
		/// selection.
		/// </summary>
		private void ugRisActions_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
		{
			
            editEvent(sender, e);
		}

        /// <summary>
        /// The context-menu items delegate to the same handlers as the buttons, so both stay in
        /// step with the enablement rules in AfterSelectChange.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnNew_Click(sender, e);
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editEvent(sender, e);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            btnDelete_Click(sender, e);
        }

        /// <summary>
        /// Runs on every Layout event and passes each button, menu-item and group-box caption
        /// through GUIIntercept.ApplyTranslation. The grid's column headers are not covered here.
        /// </summary>
        private void RisActionEditor_Layout(object sender, LayoutEventArgs e)
        {
            this.btnDelete.Text = GUIIntercept.ApplyTranslation(this.btnDelete.Text, true);
            this.btnEdit.Text = GUIIntercept.ApplyTranslation(this.btnEdit.Text, true);
            this.btnNew.Text = GUIIntercept.ApplyTranslation(this.btnNew.Text, true);
            this.deleteToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(this.deleteToolStripMenuItem.Text, true);
            this.editToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(this.editToolStripMenuItem.Text, true);
            this.gbxRisActions.Text = GUIIntercept.ApplyTranslation(this.gbxRisActions.Text, true);
            this.newToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(this.newToolStripMenuItem.Text, true);
            
        }

        /// <summary>
        /// Shows rows with SYSTEM "Y" in italics, matching the rows that editEvent treats as
        /// read-only. The Exists check keeps rows from being looked up by a column the band lacks.
        /// A DBNull SYSTEM value does not equal "Y", so such rows keep the normal font.
        /// </summary>
        private void ugRisActions_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // turn italic font on for System generated Risaction

            if (((Infragistics.Win.UltraWinGrid.UltraGrid)sender).DisplayLayout.Bands[0].Columns.Exists(dsGUIScreenDetail.GUI_ACTION.SYSTEMColumn.ColumnName.ToString()))
            {
                Infragistics.Win.UltraWinGrid.UltraGridRow ugRow = e.Row;

                if (ugRow.Cells[dsGUIScreenDetail.GUI_ACTION.SYSTEMColumn.ColumnName.ToString()].Value.Equals("Y"))
                {
                    ugRow.Appearance.FontData.Italic = Infragistics.Win.DefaultableBoolean.True;
                }
            }
        }
    }
}
