/*
 * Hosts a DWContainer fetched from CachableDWContainer and puts caller-supplied views (SM profile,
 * user preferences, user groups, user roles) into named DataWindow slots inside it. Init must run
 * first: it takes the container out of its cache wrapper and docks it in the panel. Each Display
 * method then searches the container's controls for a DataWindow by name, replaces its contents
 * with the view and hooks the view's editors. A change in any hooked editor walks four Parent
 * steps up from the preferences or groups DataWindow to the enclosing DWContainer and flags it as
 * changed. LoadData, CommitChanges, GetActiveSets and DoValidation pass straight through to the
 * container.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using Velneto.RISr2.r2Common.Controls.ProtocolingOrgStructurePicker;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.r2Common.Login;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;


namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint
{
	/// <summary>
	/// Summary description for UserMaintDataWindowContainer.
	/// </summary>
	public class UserMaintDataWindowContainer : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Backing field for UserConfigContainer. It is null until Init runs, and replacing it
        /// through the property disposes the previous container.
        /// </summary>
        private Velneto.RISr2.DataWindow.DataWindowBase.DWContainer _userConfigContainer = null;
        /// <summary>
        /// The control that received the SmProfileViewer singleton in place of the
        /// "CoreUserSmProfile" DataWindow. It is kept so that later DisplaySmProfile calls skip the
        /// search until it is null or disposed.
        /// </summary>
        private Control _ctrToAddSmTo = null;
        /// <summary>
        /// The "CoreUserPreferences" DataWindow found by DisplayUserPrefView. The change handlers,
        /// including those hooked on the groups view, start their walk up to the DWContainer from
        /// here.
        /// </summary>
        private Velneto.RISr2.DataWindow.DataWindowBase.DataWindow mDwUserPref = null;
        /// <summary>
        /// The "CoreUserGroups" DataWindow. The grid layout handlers of both the groups view and
        /// the roles view validate it and walk up from it.
        /// </summary>
        private Velneto.RISr2.DataWindow.DataWindowBase.DataWindow mDwUserGroup = null;
        /// <summary>
        /// The groups view passed to DisplayUserGroups. The scheduling-settings handler asks it to
        /// refresh, so that handler relies on DisplayUserGroups having run first.
        /// </summary>
        private UserMaintUserGroups mUmug;

        /// <summary>
        /// Designer panel that Init docks the fetched DWContainer into.
        /// </summary>
        private System.Windows.Forms.Panel UserDataWindowContainer;
        /// <summary>
        /// Placeholder label that Init hides when it fetches a container.
        /// </summary>
        private System.Windows.Forms.Label label3;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public UserMaintDataWindowContainer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
		}
        #endregion

        #region class properties
        /// <summary>
        /// Returns the raw field, so callers get null before Init or after the container is
        /// replaced with null.
        /// </summary>
        public DWContainer dwContainer { get { return _userConfigContainer; } }
        #endregion

        #region public functions
        /// <summary>
        /// Fetches a container only when none is held or the held one is disposed; later calls just
        /// re-dock the existing one. The wrapper returned by GetInstance holds the DWContainer as
        /// its first child control.
        /// </summary>
        public void Init()
        {
            if (_userConfigContainer == null || _userConfigContainer.IsDisposed)
            {
                label3.Visible = false;
                CachableDWContainer asd = CachableDWContainer.GetInstance("DataWindow.dll", "DataWindow.dwc.UserConfig");

                // Assigning through the property sends any previous container through
                // CheckedDispose, which skips it if it is already disposed.
                UserConfigContainer = (DWContainer)(asd.Controls[0]);
                // Detaches the container from the wrapper, because disposing a WinForms control
                // also disposes its children and asd.Dispose below would otherwise take the
                // container with it.
                asd.Controls.Clear();
                asd.Dispose();
        }
            // This runs on every Init call, so a re-call with a live container just adds it to the
            // panel again, filling it.
            UserConfigContainer.Dock = DockStyle.Fill;
            UserDataWindowContainer.Controls.Add(UserConfigContainer);
        }
        #endregion

        #region class properties

        /// <summary>
        /// gets or sets DWContainer. If it will change then dispose old DWContainer.
        /// </summary>
        private DWContainer UserConfigContainer
        {
            // Assigning the instance already held does nothing. Any other value, null included,
            // first disposes the old container and then stores the new one.
            set
            {
                if (_userConfigContainer != value)
                {
                    CheckedDispose(_userConfigContainer);
                    _userConfigContainer = value;
                }
            }
            get
            {
                return _userConfigContainer; ///< The DataWindowContainer object.
            }
        }
        #endregion

        /// <summary>
        /// Disposes given control if it was not disposed before.
        /// </summary>
        /// <param name="ctr">a <see cref="Control"/> to be disposed.</param>
        /// <seealso cref="Control.IsDisposed"/>
        /// <seealso cref="Control.Dispose()"/>
        private void CheckedDispose(Control ctr)
        {
            // Accepts null, and skips controls that are already disposed or in the middle of
            // disposing so Dispose is not entered twice.
            if (ctr != null)
            {
                if (!ctr.IsDisposed && !ctr.Disposing)
                {
                    ctr.Dispose();
                }
            }
        }

        /// <summary>
        /// Replaces the "CoreUserSmProfile" DataWindow with the shared SmProfileViewer once per
        /// host, then shows or hides its tab. aSmp is never added to the UI; it only decides tab
        /// visibility, and its editors are hooked for change tracking.
        /// </summary>
        public void DisplaySmProfile(SmProfileViewer aSmp)
        {
            SmProfileViewer lSpv = SmProfileViewer.getInstance();
            // If CoreUserSmProfile of the configured DW is not displayed last time then the parent of SmProfileViewer is null or disposed.
            if (_ctrToAddSmTo == null || _ctrToAddSmTo.IsDisposed)
            {
                // Cleared first so that if no matching DataWindow is found, the next call searches
                // again.
                _ctrToAddSmTo = null;
                if (UserConfigContainer != null)
                {
                    // Searches the controls ControlHelper.GetControls returns for the container;
                    // nothing happens here if Init has not set it.
                    List<Control> lList = ControlHelper.GetControls(UserConfigContainer);
                    foreach (Control lControl in lList)
                    {
                        if (lControl is Velneto.RISr2.DataWindow.DataWindowBase.DataWindow && lControl.Name == "CoreUserSmProfile")
                        {
                            // The DataWindow's parent becomes the host: the DataWindow is removed
                            // and disposed, and the singleton is docked in its place.
                            _ctrToAddSmTo = lControl.Parent;
                            _ctrToAddSmTo.Controls.Remove(lControl);
                            CheckedDispose(lControl);
                            // Adds the SmProfileViewer instance because of the local constructor can be seen in toolbox.
                            _ctrToAddSmTo.Controls.Add(SmProfileViewer.getInstance());
                            SmProfileViewer.getInstance().Dock = DockStyle.Fill;
                            // Only the first matching DataWindow is replaced.
                            break;
                        }
                    }
                }
            }
            // A null profile hides the tab but leaves the viewer in place; a non-null one shows
            // the tab and hooks the profile's editors.
            if (aSmp == null)
            {
                lSpv.ShowSmProfileTab(false);
            }
            else
            {
                lSpv.ShowSmProfileTab(true);
                LookForChangesInChildControl(aSmp);
            }
        }

        #region DisplayUserPrefView functions
        /// <summary>
        /// Disposes whatever the "CoreUserPreferences" DataWindow holds and docks upv in its place.
        /// The DataWindow is kept in mDwUserPref, which the change handlers use as their starting
        /// point. If no match is found, mDwUserPref keeps its earlier value.
        /// </summary>
        public void DisplayUserPrefView(UserPreferencesView upv)
        {
            List<Control> lList = ControlHelper.GetControls(UserConfigContainer);
            foreach (Control lControl in lList)
            {
                if (lControl is Velneto.RISr2.DataWindow.DataWindowBase.DataWindow && lControl.Name == "CoreUserPreferences")
                {
                    mDwUserPref = (Velneto.RISr2.DataWindow.DataWindowBase.DataWindow)lControl;
                    Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers.ControlHelper.ClearControlsWithDispose(mDwUserPref.Controls);
                    mDwUserPref.Controls.Add(upv);
                    upv.Dock = DockStyle.Fill;
                    break;
                }
            }
            // Runs after insertion, so the form passed to AuthorizationManager is the one that now
            // contains upv.
            AuthorizationManager.Register(mDwUserPref.ParentForm);
            // Hooks upv's editors so that edits flag the enclosing DWContainer as changed.
            LookForChangesInChildControl(upv);
        }

        /// <summary>
        /// Subscribes each recognised editor in the view to a handler that flags the container as
        /// changed. Every subscription is preceded by removing an equal delegate, since delegates
        /// compare by target and method, so repeated Display calls leave one subscription rather
        /// than stacking them. Only the first matching type branch applies to a control. A Button
        /// named "btnSchedulingSettings" is not subscribed itself; finding it leads to hooking
        /// upv's OnSchedulingSettingsChanges event instead.
        /// </summary>
        private void LookForChangesInChildControl(Control upv)
        {
            List<Control> lList = ControlHelper.GetControls(upv);
            foreach (Control lControl in lList)
            {
                if (lControl is TextBox)
                {
                    TextBox lTextBox = (TextBox)lControl;
                    lTextBox.TextChanged -= new EventHandler(obj_TextChanged);
                    lTextBox.TextChanged += new EventHandler(obj_TextChanged);
                    // A background colour change on a TextBox is also treated as an edit.
                    lTextBox.BackColorChanged -= new EventHandler(obj_TextChanged);
                    lTextBox.BackColorChanged += new EventHandler(obj_TextChanged);
                }
                else if (lControl is MaskedTextBox)
                {
                    // MaskedTextBox does not derive from TextBox, so it needs its own branch.
                    MaskedTextBox lTextBox = (MaskedTextBox)lControl;
                    lTextBox.TextChanged -= new EventHandler(obj_TextChanged);
                    lTextBox.TextChanged += new EventHandler(obj_TextChanged);
                }
                else if (lControl is CheckBox)
                {
                    CheckBox lCheckBox = (CheckBox)lControl;
                    lCheckBox.CheckedChanged -= new EventHandler(obj_TextChanged);
                    lCheckBox.CheckedChanged += new EventHandler(obj_TextChanged);
                }
                else if (lControl is RadioButton)
                {
                    RadioButton lRadioButton = (RadioButton)lControl;
                    lRadioButton.CheckedChanged -= new EventHandler(obj_TextChanged);
                    lRadioButton.CheckedChanged += new EventHandler(obj_TextChanged);
                }
                else if (lControl is NumericUpDown)
                {
                    NumericUpDown lNud = (NumericUpDown)lControl;
                    lNud.ValueChanged -= new EventHandler(obj_TextChanged);
                    lNud.ValueChanged += new EventHandler(obj_TextChanged);
                }
                else if (lControl is CheckedListBox)
                {
                    CheckedListBox lCheckedListBox = (CheckedListBox)lControl;
                    // ItemCheck has its own delegate type, so it goes to a separate handler. It
                    // fires before the checked state is updated, which is enough here because only
                    // the fact of a change matters.
                    lCheckedListBox.ItemCheck -= new ItemCheckEventHandler(obj_ItemCheckChanged);
                    lCheckedListBox.ItemCheck += new ItemCheckEventHandler(obj_ItemCheckChanged);
                }
                else if (lControl is ComboBox)
                {
                    ComboBox lComboBox = (ComboBox)lControl;
                    lComboBox.SelectedValueChanged -= new EventHandler(obj_TextChanged);
                    lComboBox.SelectedValueChanged += new EventHandler(obj_TextChanged);
                    // Adding or removing child controls of a ComboBox also counts as a change.
                    lComboBox.ControlAdded -= new ControlEventHandler(obj_ControlCollectionChanged);
                    lComboBox.ControlAdded += new ControlEventHandler(obj_ControlCollectionChanged);
                    lComboBox.ControlRemoved -= new ControlEventHandler(obj_ControlCollectionChanged);
                    lComboBox.ControlRemoved += new ControlEventHandler(obj_ControlCollectionChanged);
                }
                else if (lControl is ProtocolingOrgStructurePickerButton)
                {
                    // Picking an org structure is treated as an edit.
                    ProtocolingOrgStructurePickerButton loButton = (ProtocolingOrgStructurePickerButton)lControl;
                    loButton.OnOrgStructureSelected -= new ProtocolingOrgStructurePickerButton.OrgStructureSelected(obj_OnOrgStructureSelected);
                    loButton.OnOrgStructureSelected += new ProtocolingOrgStructurePickerButton.OrgStructureSelected(obj_OnOrgStructureSelected);
                }
                else if (lControl is Button && lControl.Name == "btnSchedulingSettings")
                {
                    (upv as UserPreferencesView).OnSchedulingSettingsChanges -= new Velneto.RISr2.r2Common.Utils.UserPreferencesView.SchedulingSettingsChanges(UserMaintDataWindowContainer_OnSchedulingSettingsChanges);
                    (upv as UserPreferencesView).OnSchedulingSettingsChanges += new Velneto.RISr2.r2Common.Utils.UserPreferencesView.SchedulingSettingsChanges(UserMaintDataWindowContainer_OnSchedulingSettingsChanges);
                }
                else if (lControl is UltraComboEditor)
                {


                    // For Infragistics combo editors, a change of selection counts as an edit.
                    UltraComboEditor lTextBox = (UltraComboEditor)lControl;
                    lTextBox.SelectionChanged -= new EventHandler(obj_TextChanged);
                    lTextBox.SelectionChanged += new EventHandler(obj_TextChanged);
                }
                else if (lControl is UltraGrid)
                {
                    // In grids, an edit is a committed cell update.
                    UltraGrid lUltraGrid = (UltraGrid)lControl;
                    lUltraGrid.AfterCellUpdate -= new CellEventHandler(obj_AfterCellChanged);
                    lUltraGrid.AfterCellUpdate += new CellEventHandler(obj_AfterCellChanged);
                }
            }
        }

        /// <summary>
        /// Refreshes the groups view with the new preferences and then flags the container. The
        /// cast assumes that the fourth ancestor of mDwUserPref is a DWContainer; the checks only
        /// guard against nulls.
        /// </summary>
        private void UserMaintDataWindowContainer_OnSchedulingSettingsChanges(Object sender, EventArgs e)
        {
            //This event is only relevant when the user preferences are in the CoreUserPref DW
            //ie the parent of the mdwUserPref will not be null
            if (mDwUserPref.Parent != null)
            {
                if (mDwUserPref.Parent.Parent != null)
                {
                    if (mDwUserPref.Parent.Parent.Parent != null)
                    {
                        if (mDwUserPref.Parent.Parent.Parent.Parent != null)
                        {
                            mUmug.UpdateAfterChangeInUserPreferences();
                            DWContainer lDWContainer = (DWContainer)mDwUserPref.Parent.Parent.Parent.Parent;
                            // All handlers use this same pair: they notify the container's tabs
                            // that changes were made, then set its changes flag.
                            lDWContainer.dwTabs1_ChangesMade(this, null);
                            lDWContainer.SetHasChanges(true);
                        }
                    }
                }
            }
        }
        #endregion

        #region DisplayUserGroups functions
        /// <summary>
        /// Stores umug, disposes the contents of the "CoreUserGroups" DataWindow and docks umug
        /// there. It then hooks each grid's layout event and the generic editor events.
        /// </summary>
        public void DisplayUserGroups(UserMaintUserGroups umug)
        {
            this.mUmug = umug;
            List<Control> lList = ControlHelper.GetControls(UserConfigContainer);
            foreach (Control lControl in lList)
            {
                if (lControl is Velneto.RISr2.DataWindow.DataWindowBase.DataWindow && lControl.Name == "CoreUserGroups")
                {
                    mDwUserGroup = (Velneto.RISr2.DataWindow.DataWindowBase.DataWindow)lControl;
                    Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers.ControlHelper.ClearControlsWithDispose(mDwUserGroup.Controls);
                    mDwUserGroup.Controls.Add(umug);
                    umug.Dock = DockStyle.Fill;
                    break;
                }
            }

            // Grid layout initialization, which happens when a grid is bound, is treated as a
            // change of the groups data.
            foreach (Control lControl in ControlHelper.GetControls(umug))
            {
                if (lControl is UltraGrid)
                {
                    ((UltraGrid)lControl).InitializeLayout -= new InitializeLayoutEventHandler(UserMaintDataWindowContainer_InitializeLayout);
                    ((UltraGrid)lControl).InitializeLayout += new InitializeLayoutEventHandler(UserMaintDataWindowContainer_InitializeLayout);
                }
            }
            // These handlers walk up from mDwUserPref, not mDwUserGroup, so edits in this view
            // flag the container only after DisplayUserPrefView has set it.
            LookForChangesInChildControl(umug);
        }

        /// <summary>
        /// Handler shared by most editor events. Events that arrive while mDwUserPref is null are
        /// ignored.
        /// </summary>
        private void obj_TextChanged(Object sender, EventArgs e)
        {
            if (mDwUserPref != null)
            {
                if (mDwUserPref != null)
                {
                    if (mDwUserPref.Parent != null)
                    {
                        if (mDwUserPref.Parent.Parent != null)
                        {
                            if (mDwUserPref.Parent.Parent.Parent != null)
                            {
                                if (mDwUserPref.Parent.Parent.Parent.Parent != null)
                                {
                                    // Example: DataWindow → parent → parent → parent → parent.
                                    // That fourth ancestor is the DWContainer whose tabs are
                                    // notified.
                                    DWContainer lDWContainer = (DWContainer)mDwUserPref.Parent.Parent.Parent.Parent;

                                    lDWContainer.dwTabs1_ChangesMade(this, null);
                                    lDWContainer.SetHasChanges(true);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reached from ProtocolingOrgStructurePickerButton selections; it flags the same container
        /// as obj_TextChanged does.
        /// </summary>
        private void obj_OnOrgStructureSelected(Object sender, OrgStructureSelectedEventArgs e)
        {
            if (mDwUserPref.Parent != null)
            {
                if (mDwUserPref.Parent.Parent != null)
                {
                    if (mDwUserPref.Parent.Parent.Parent != null)
                    {
                        if (mDwUserPref.Parent.Parent.Parent.Parent != null)
                        {
                            DWContainer lDWContainer = (DWContainer)mDwUserPref.Parent.Parent.Parent.Parent;

                            lDWContainer.dwTabs1_ChangesMade(this, null);
                            lDWContainer.SetHasChanges(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for CheckedListBox item checks. Like obj_TextChanged, it ignores events while
        /// mDwUserPref is null.
        /// </summary>
        private void obj_ItemCheckChanged(Object sender, ItemCheckEventArgs e)
        {
            if (mDwUserPref != null)
            {
                if (mDwUserPref.Parent != null)
                {
                    if (mDwUserPref.Parent.Parent != null)
                    {
                        if (mDwUserPref.Parent.Parent.Parent != null)
                        {
                            if (mDwUserPref.Parent.Parent.Parent.Parent != null)
                            {
                                DWContainer lDWContainer = (DWContainer)mDwUserPref.Parent.Parent.Parent.Parent;

                                lDWContainer.dwTabs1_ChangesMade(this, null);
                                lDWContainer.SetHasChanges(true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for ComboBox child controls being added or removed. It starts from mDwUserPref
        /// without a null check on the field itself.
        /// </summary>
        private void obj_ControlCollectionChanged(Object sender, ControlEventArgs e)
        {
            if (mDwUserPref.Parent != null)
            {
                if (mDwUserPref.Parent.Parent != null)
                {
                    if (mDwUserPref.Parent.Parent.Parent != null)
                    {
                        if (mDwUserPref.Parent.Parent.Parent.Parent != null)
                        {
                            DWContainer lDWContainer = (DWContainer)mDwUserPref.Parent.Parent.Parent.Parent;

                            lDWContainer.dwTabs1_ChangesMade(this, null);
                            lDWContainer.SetHasChanges(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for UltraGrid cell updates. It flags the same container that the preferences
        /// DataWindow sits in.
        /// </summary>
        private void obj_AfterCellChanged(Object sender, CellEventArgs e)
        {
            if (mDwUserPref.Parent != null)
            {
                if (mDwUserPref.Parent.Parent != null)
                {
                    if (mDwUserPref.Parent.Parent.Parent != null)
                    {
                        if (mDwUserPref.Parent.Parent.Parent.Parent != null)
                        {
                            DWContainer lDWContainer = (DWContainer)mDwUserPref.Parent.Parent.Parent.Parent;

                            lDWContainer.dwTabs1_ChangesMade(this, null);
                            lDWContainer.SetHasChanges(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// On groups-grid layout initialization, it first raises the groups DataWindow's
        /// after-validation event and then flags the container found four parents above
        /// mDwUserGroup.
        /// </summary>
        private void UserMaintDataWindowContainer_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            mDwUserGroup.FireAfterDoValidationEvent(this);
            if (mDwUserGroup.Parent != null)
            {
                if (mDwUserGroup.Parent.Parent != null)
                {
                    if (mDwUserGroup.Parent.Parent.Parent != null)
                    {
                        if (mDwUserGroup.Parent.Parent.Parent.Parent != null)
                        {
                            DWContainer lDWContainer = (DWContainer)mDwUserGroup.Parent.Parent.Parent.Parent;
                            
                            lDWContainer.dwTabs1_ChangesMade(this, null);
                            lDWContainer.SetHasChanges(true);
                        }
                    }
                }
            }
        }

        #endregion

        #region DisplayUserRoles functions
        /// <summary>
        /// Disposes the contents of the "UserRoles" DataWindow and docks umug there. umug is not
        /// stored, and only the layout events of its grids are hooked, so other edits in the roles
        /// view are not tracked here.
        /// </summary>
        public void DisplayUserRoles(UserMaintUserRoles umug)
        {
            List<Control> lList = ControlHelper.GetControls(UserConfigContainer);
            foreach (Control lControl in lList)
            {
                if (lControl is Velneto.RISr2.DataWindow.DataWindowBase.DataWindow && lControl.Name == "UserRoles")
                {
                    ControlHelper.ClearControlsWithDispose(lControl.Controls);
                    lControl.Controls.Add(umug);
                    umug.Dock = DockStyle.Fill;
                    break;
                }
            }

            foreach (Control lControl in ControlHelper.GetControls(umug))
            {
                if (lControl is UltraGrid)
                {
                    ((UltraGrid)lControl).InitializeLayout -= new InitializeLayoutEventHandler(UserMaintDataWindowContainer_DataSourceChanged);
                    ((UltraGrid)lControl).InitializeLayout += new InitializeLayoutEventHandler(UserMaintDataWindowContainer_DataSourceChanged);
                }
            }
        }

        /// <summary>
        /// Despite its name, it handles InitializeLayout on the roles grids. It validates and walks
        /// up from mDwUserGroup, so DisplayUserGroups must have run before the roles grids
        /// initialize.
        /// </summary>
        private void UserMaintDataWindowContainer_DataSourceChanged(object sender, InitializeLayoutEventArgs e)
        {
            mDwUserGroup.FireAfterDoValidationEvent(this);
            if (mDwUserGroup.Parent != null)
            {
                if (mDwUserGroup.Parent.Parent != null)
                {
                    if (mDwUserGroup.Parent.Parent.Parent != null)
                    {
                        if (mDwUserGroup.Parent.Parent.Parent.Parent != null)
                        {
                            DWContainer lDWContainer = (DWContainer)mDwUserGroup.Parent.Parent.Parent.Parent;

                            lDWContainer.dwTabs1_ChangesMade(this, null);
                            lDWContainer.SetHasChanges(true);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Passes the reset to the container and does nothing before Init.
        /// </summary>
        public void resetControl()
        {
            if (_userConfigContainer != null)
            {
                _userConfigContainer.ResetControl();
            }
        }

        /// <summary>
        /// Loads the data into the container, then searches all nested controls for
        /// "txtFirstName1". Only when exactly one match exists does it focus that control and
        /// select its text, treating it as a TextBox.
        /// </summary>
        public void LoadData(ICollection aArray)
        {
            UserConfigContainer.LoadData(aArray);

            Control[] lArray = UserConfigContainer.Controls.Find("txtFirstName1", true);

            if (lArray.Length == 1)
            {
                lArray[0].Focus();
                ((TextBox)lArray[0]).SelectAll();
            }
        }

		public void CommitChanges()
		{
            // Passes the commit to the container; like the other pass-through calls, it needs Init
            // to have run.
            UserConfigContainer.CommitChanges();
		}


        /// <summary>
        /// Gets DWContainer.GetActiveSets.
        /// </summary>
        /// <returns>an <see cref="ICollection"/> of active set names.</returns>
        /// <seealso cref="Velneto.RISr2.DataWindow.DataWindowBase.DWContainer.GetActiveSets()"/>
        public ICollection GetActiveSets()
        {
            // The active set names come straight from the container.
            return UserConfigContainer.GetActiveSets();
        }

		/// <summary>
		/// DoValidation
		/// </summary>
		/// <returns>a Boolean</returns>
		public Boolean DoValidation()
		{
            // The result is whatever the container's own validation returns.
            return UserConfigContainer.DoValidation();
		}



        /// <summary>
        /// Detaches the container from its parent before base disposal. Disposing this control and
        /// its panel then does not dispose the container along with them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _userConfigContainer != null)
            {
                _userConfigContainer.Parent.Controls.Remove(_userConfigContainer);
            }
            if (disposing)
            {
               // Standard disposal of designer components, done only when disposing is true.
               if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.UserDataWindowContainer = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.UserDataWindowContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // UserDataWindowContainer
            // 
            this.UserDataWindowContainer.BackColor = System.Drawing.Color.Transparent;
            this.UserDataWindowContainer.Controls.Add(this.label3);
            this.UserDataWindowContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UserDataWindowContainer.Location = new System.Drawing.Point(0, 0);
            this.UserDataWindowContainer.Name = "UserDataWindowContainer";
            this.UserDataWindowContainer.Size = new System.Drawing.Size(603, 390);
            this.UserDataWindowContainer.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(184, 180);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(232, 25);
            this.label3.TabIndex = 1;
            this.label3.Text = "DataWindow Container";
            // 
            // UserMaintDataWindowContainer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.UserDataWindowContainer);
            this.Name = "UserMaintDataWindowContainer";
            this.Size = new System.Drawing.Size(603, 390);
            this.UserDataWindowContainer.ResumeLayout(false);
            this.UserDataWindowContainer.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
	}
}
