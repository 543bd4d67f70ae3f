/*
 * Edits one GUI action row in a WinForms dialog, keeping its settings in pairs of regular and
 * override controls. The constructor fills the pick lists: tab forms found by reflection, .dwc.xml
 * files in the working folder, background-thread methods and rule-set containers. InitFromRow then
 * reads the row's ACTION_PARAMS into those controls, and bIgnoreWhileEditing stays true until both
 * have finished, so loading is never counted as an edit. For non-system rows, OK writes every
 * known key plus any unrecognised ones kept in rmngParameterString. System rows lock the regular
 * group, and users with full override rights get the override group instead. There, Create
 * Overrides writes only the keys whose override value differs from the system value, and Remove
 * Overrides returns OK with mRemoveOverride set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GUI_ACTIONRow = Velneto.RISr2.Datastore.WebReference.GuiScreenDetail.GUI_ACTIONRow;
using System.Reflection;
using Velneto.RISr2.Lib;
using LogWriter = Velneto.RISr2.Lib.LogWriter;
using Velneto.RISr2.Datastore;
using log4net;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.Login;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RisActionEditor 
{
    /// <summary>
    /// Dialog for one action row; after it closes with DialogResult.OK, the caller reads the public
    /// m* fields (mActionParam, mAuthorization, mDescription, mStatusDependend, mIcon,
    /// mStatusDependantChanged, mRemoveOverride) to learn what to save.
    /// </summary>
    public class TabFocusOrCreateForm : GenericRISActionForm 
    {
        /// <summary>
        /// Bytes of the icon to save. It is filled from the row, replaced by either Load Icon
        /// button, cleared by Remove, and set back to null by Create Overrides when it still equals
        /// mIconOrg.
        /// </summary>
        public byte[] mIcon = null;
        /// <summary>
        /// The row's own ICON bytes, kept unchanged so that Create Overrides can tell whether the
        /// icon really differs.
        /// </summary>
        private byte[] mIconOrg = null;
        /// <summary>
        /// Output parameter string: the full "key=value;..." list from OK, or only the differing
        /// keys from Create Overrides (null when nothing differs).
        /// </summary>
        public string mActionParam;
        public string mAuthorization;
        /// <summary>
        /// Set from txtDescription by both OK and Create Overrides, even when validation then stops
        /// the close.
        /// </summary>
        public string mDescription;
        public bool mStatusDependend;
        /// <summary>
        /// Set by Create Overrides: true when the override StatusDependent box differs from the
        /// system one.
        /// </summary>
        public bool mStatusDependantChanged = false;
        /// <summary>
        /// Set only by the Remove Overrides button, which also closes with OK, so the caller must
        /// check this flag before using the other outputs.
        /// </summary>
        public bool mRemoveOverride = false;

        #region members

        /// <summary>
        /// True while the constructor and InitFromRow set override controls, because those
        /// assignments raise the change events wired to setChangesMadeOverride; while true,
        /// setChangesMadeOverride leaves bChangesMade unchanged. Only the row constructor clears
        /// it.
        /// </summary>
        private bool bIgnoreWhileEditing = true;
        /// <summary>
        /// Set by setChangesMadeOverride; Create Overrides closes the dialog only when it is true.
        /// </summary>
        private bool bChangesMade = false;

        /// <summary>
        /// Maps each factory identifier (the text listed in the Tab combo boxes) to the name of its
        /// class; cbxTab_SelectedIndexChanged uses it to find the selected form's type.
        /// </summary>
        Dictionary<string, string> cwfList = null;
        /// <summary>
        /// Full designer size, saved before the constructor shrinks the form to the regular group;
        /// InitFromRow restores it when the override group is shown.
        /// </summary>
        private System.Drawing.Size mOrgFormSize;

        /// <summary>
        /// The row's description at load time; a description equal to it skips the duplicate-name
        /// check.
        /// </summary>
        private string mOrgDescription = string.Empty;

        /// <summary>
        /// The parameters of the row that this dialog has no control for, as "key=value" pairs
        /// joined by ';'. OK keeps them.
        /// </summary>
        private string rmngParameterString = string.Empty;

        /// <summary>
        /// Descriptions of all rows with SYSTEM = 'N' in the dataset passed to the constructor; a
        /// new or changed description must not match any of them.
        /// </summary>
        private List<string> lstExistingDescriptions = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Shared cached logger; used here only for debug messages about ShowNavBar.
        /// </summary>
        public static readonly ILog tabFocusOrCreateLogger = LogWriter.LogManager.GetCachedLogger("RISActionsEditor.TabFocusOrCreate");

        #endregion

        /// <summary>
        /// Each control named ...Override mirrors the regular control of the same name: regular
        /// ones sit in grpBoxRegular and feed OK, override ones sit in grpBoxOverride and feed
        /// Create Overrides.
        /// </summary>
        private CheckBox chkMultiContextsOverride;
        private CheckBox chkAutoSavePreviousNextOverride;
        private CheckBox chkDocumentTogetherOverride;
        private ComboBox cbxRuleSetContainerOverride;
        private Label label1;
        private ComboBox cbxBackgroundThreadOverride;
        private Label label2;
        private CheckBox chkAllowBookingInCloseTimeForWalkinOverride;
        private Label label3;
        private TextBox txtTitleOverride;
        private CheckBox chkStatusDependentOverride;
        private Label label4;
        private TextBox txtDescriptionOverride;
        private Button btnBrowseOverride;
        private PictureBox pbIconOverride;
        private Label label5;
        private TextBox txtAuthorizationOverride;
        private CheckBox chkPullContextFromShellOverride;
        private CheckBox chkReadOnlyOverride;
        private ComboBox cbxDWCNameOverride;
        private ComboBox cbxTabOverride;
        private CheckBox chkAutoPopupOrderScanRequisitionOverride;
        private CheckBox chkAutoPACSSyncOverride;
        private CheckBox chkForceScheduledOverride;
        private CheckBox chkHideCalendarOverride;
        private CheckBox chkLoadPatientHistoryOverride;
        private Label label7;
        private Label label9;
        private Button btnRemoveOverride;
        private Button btnCreateOverrides;
        private Button btnCancelOverride;
        private Button btnRemove;
        private GroupBox grpBoxOverride;
        private GroupBox grpBoxRegular;
        private Label label6;
        private PictureBox pbIcon;
        private Button btnOK;
        private Label label8;
        private CheckBox chkMultiContexts;
        private Button btnBrowse;
        private Button btnCancel;
        private TextBox txtAuthorization;
        private CheckBox chkAutoSavePreviousNext;
        private TextBox txtDescription;
        private Label lblTab;
        private CheckBox chkPullContextFromShell;
        private CheckBox chkDocumentTogether;
        private CheckBox chkReadOnly;
        private Label lblDWC;
        private CheckBox chkStatusDependent;
        private ComboBox cbxRuleSetContainer;
        private ComboBox cbxDWCName;
        private CheckBox chkLoadPatientHistory;
        private TextBox txtTitle;
        private Label lblRuleSetContainer;
        private ComboBox cbxTab;
        private CheckBox chkHideCalendar;
        private Label lblTitle;
        private ComboBox cbxBackgroundThread;
        private CheckBox chkAutoPopupOrderScanRequisition;
        private CheckBox chkForceScheduled;
        private CheckBox chkAllowBookingInCloseTimeForWalkin;
        private Label lblBThread;
        private CheckBox chkAutoPACSSync;
        private Label LabelShowNavBar;
        private Label LabelShowNavBarOverride;
        private ComboBox cbxShowNavBar;
        private ComboBox cbxShowNavBarOverride;
        private CheckBox chkConferencePresentedByDefault;
        private CheckBox chkConferencePresentedByDefaultOverride;
        private CheckBox chkSavePresentationChanges;
        private CheckBox chkSavePresentationChangesOverride;

        /// <summary>
        /// Builds the common UI first, then loads the row, and only then enables change tracking,
        /// so that filling the override controls does not enable Create Overrides.
        /// </summary>
        public TabFocusOrCreateForm(GUI_ACTIONRow aRow, GuiScreenDetail aDsGuiScreenDetail) 
            : this(aDsGuiScreenDetail)
        {
            InitFromRow(aRow);
            bIgnoreWhileEditing = false;
        }

        /// <summary>
        /// Loads a row in two passes. The first reads ACTION_PARAMS into both the regular and
        /// override controls, so the override group starts from the system values. The second, for
        /// system rows only, applies ACTION_PARAMS_OVERRIDE to the override controls alone. Status,
        /// authorization, icon and description follow the same pattern, and any override found
        /// enables Remove Overrides.
        /// </summary>
        private void InitFromRow(GUI_ACTIONRow aRow)
        {
            // Start both ShowNavBar boxes on their first item ("Default"), so a row without
            // ShowNavBar still has an item selected; OK and Create Overrides read SelectedItem.
            cbxShowNavBar.SelectedIndex = 0;
            cbxShowNavBarOverride.SelectedIndex = 0;
            // Keeps the loaded description so that saving an unchanged description is not rejected
            // as a duplicate of itself.
            mOrgDescription = aRow.DESCRIPTION;
            // For system rows the regular group is read-only and OK is disabled. Only users with
            // HasAllRights on the override key get the full-width form with the override group and
            // its buttons; everyone else can only cancel.
            if (aRow.SYSTEM == "Y")
            {
                grpBoxRegular.Enabled = false;
                grpBoxRegular.Text = "System Properties";
                if (AuthorizationManager.GetAuthLevelCurrentUser("Studio.Editors.RISActionEditor.Override") == AuthLevelEnum.HasAllRights)
                {
                    Size = mOrgFormSize;
                    grpBoxOverride.Visible = true;
                    btnCancelOverride.Visible = true;
                    btnRemoveOverride.Visible = true;
                    btnCreateOverrides.Visible = true;
                    btnOK.Enabled = false;
                    btnCancel.Enabled = false;
                }
                else
                {
                    btnOK.Enabled = false;
                    btnCancel.Enabled = true;
                }
            }

            // Two separate parses give two dictionaries: parameterList is read for values, while
            // known keys are removed from rmngParameterList so that only unrecognised keys remain.
            Dictionary<string, string> parameterList = new Dictionary<string, string>();
            Dictionary<string, string> rmngParameterList = new Dictionary<string, string>();
            rmngParameterString = string.Empty;
            if (!aRow.IsACTION_PARAMSNull())
            {
                parameterList = parseActionParameters(aRow.ACTION_PARAMS);
                rmngParameterList = parseActionParameters(aRow.ACTION_PARAMS);

                // A tab name is selected only when it matches a listed factory identifier exactly;
                // otherwise the current selection stays.
                if (parameterList.ContainsKey("Tab"))
                {
                    rmngParameterList.Remove("Tab");
                    // Like every key in this pass, an empty value is ignored, so the control keeps
                    // whatever it held before.
                    if (parameterList["Tab"] != null && parameterList["Tab"] != string.Empty)
                    {
                        // The same index is used for cbxTabOverride because both boxes are bound
                        // to identical sorted key lists.
                        int i = cbxTab.FindStringExact(parameterList["Tab"].ToString());
                        if (i > -1)
                        {
                            cbxTab.SelectedIndex = i;
                            cbxTabOverride.SelectedIndex = i;
                        }
                    }
                }

                // Boolean pattern used for each flag below: "true" in any letter case checks the
                // box, any other non-empty text clears it, and a missing or empty value leaves the
                // designer default. The override twin always gets the same value.
                if (parameterList.ContainsKey("PullContextFromShell"))
                {
                    rmngParameterList.Remove("PullContextFromShell");
                    if (parameterList["PullContextFromShell"] != null && parameterList["PullContextFromShell"] != string.Empty)
                    {
                        if (parameterList["PullContextFromShell"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkPullContextFromShell.Checked = true;
                            chkPullContextFromShellOverride.Checked = true;
                        }
                        else
                        {
                            chkPullContextFromShell.Checked = false;
                            chkPullContextFromShellOverride.Checked = false;
                        }
                    }
                }

                // DWCName must equal an entry from GetDWCList exactly; an unknown name leaves the
                // selection unchanged.
                if (parameterList.ContainsKey("DWCName"))
                {
                    rmngParameterList.Remove("DWCName");
                    if (parameterList["DWCName"] != null && parameterList["DWCName"] != string.Empty)
                    {
                        int i = cbxDWCName.Items.IndexOf(parameterList["DWCName"]);
                        if (i > -1)
                        {
                            cbxDWCName.SelectedIndex = i;
                            cbxDWCNameOverride.SelectedIndex = i;
                        }
                    }
                }
                
                // AutoPACSSync starts checked in the designer, so a missing or empty value leaves
                // it on.
                if (parameterList.ContainsKey("AutoPACSSync"))
                {
                    rmngParameterList.Remove("AutoPACSSync");
                    if (parameterList["AutoPACSSync"] != null && parameterList["AutoPACSSync"] != string.Empty)
                    {
                        if (parameterList["AutoPACSSync"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkAutoPACSSync.Checked = true;
                            chkAutoPACSSyncOverride.Checked = true;
                        }
                        else
                        {
                            chkAutoPACSSync.Checked = false;
                            chkAutoPACSSyncOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("AutoPopupOrderScanRequisition"))
                {
                    rmngParameterList.Remove("AutoPopupOrderScanRequisition");
                    if (parameterList["AutoPopupOrderScanRequisition"] != null && parameterList["AutoPopupOrderScanRequisition"] != string.Empty)
                    {
                        if (parameterList["AutoPopupOrderScanRequisition"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkAutoPopupOrderScanRequisition.Checked = true;
                            chkAutoPopupOrderScanRequisitionOverride.Checked = true;
                        }
                        else
                        {
                            chkAutoPopupOrderScanRequisition.Checked = false;
                            chkAutoPopupOrderScanRequisitionOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("ForceScheduled"))
                {
                    rmngParameterList.Remove("ForceScheduled");
                    if (parameterList["ForceScheduled"] != null && parameterList["ForceScheduled"] != string.Empty)
                    {
                        if (parameterList["ForceScheduled"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkForceScheduled.Checked = true;
                            chkForceScheduledOverride.Checked = true;
                        }
                        else
                        {
                            chkForceScheduled.Checked = false;
                            chkForceScheduledOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("HideCalendar"))
                {
                    rmngParameterList.Remove("HideCalendar");
                    if (parameterList["HideCalendar"] != null && parameterList["HideCalendar"] != string.Empty)
                    {
                        if (parameterList["HideCalendar"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkHideCalendar.Checked = true;
                            chkHideCalendarOverride.Checked = true;
                        }
                        else
                        {
                            chkHideCalendar.Checked = false;
                            chkHideCalendarOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("AllowBookingInCloseTimeForWalkin"))
                {
                    rmngParameterList.Remove("AllowBookingInCloseTimeForWalkin");
                    if (parameterList["AllowBookingInCloseTimeForWalkin"] != null && parameterList["AllowBookingInCloseTimeForWalkin"] != string.Empty)
                    {
                        if (parameterList["AllowBookingInCloseTimeForWalkin"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkAllowBookingInCloseTimeForWalkin.Checked = true;
                            chkAllowBookingInCloseTimeForWalkinOverride.Checked = true;
                        }
                        else
                        {
                            chkAllowBookingInCloseTimeForWalkin.Checked = false;
                            chkAllowBookingInCloseTimeForWalkinOverride.Checked = false;
                        }
                    }
                }

                // LoadPatientHistory also starts checked in the designer, so it stays on unless
                // the value is present and is not "true".
                if (parameterList.ContainsKey("LoadPatientHistory"))
                {
                    rmngParameterList.Remove("LoadPatientHistory");
                    if (parameterList["LoadPatientHistory"] != null && parameterList["LoadPatientHistory"] != string.Empty)
                    {
                        if (parameterList["LoadPatientHistory"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkLoadPatientHistory.Checked = true;
                            chkLoadPatientHistoryOverride.Checked = true;
                        }
                        else
                        {
                            chkLoadPatientHistory.Checked = false;
                            chkLoadPatientHistoryOverride.Checked = false;
                        }
                    }
                }

                // The name must match one of the method names from BackgroundThreadAdapter
                // exactly; otherwise the selection is left as it is.
                if (parameterList.ContainsKey("BackgroundThreadName"))
                {
                    rmngParameterList.Remove("BackgroundThreadName");
                    if (parameterList["BackgroundThreadName"] != null && parameterList["BackgroundThreadName"] != string.Empty)
                    {
                        int i = cbxBackgroundThread.Items.IndexOf(parameterList["BackgroundThreadName"]);
                        if (i > -1)
                        {
                            cbxBackgroundThread.SelectedIndex = i;
                            cbxBackgroundThreadOverride.SelectedIndex = i;
                        }
                    }
                }

                if (parameterList.ContainsKey("DocumentTogether"))
                {
                    rmngParameterList.Remove("DocumentTogether");
                    if (parameterList["DocumentTogether"] != null && parameterList["DocumentTogether"] != string.Empty)
                    {
                        if (parameterList["DocumentTogether"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkDocumentTogether.Checked = true;
                            chkDocumentTogetherOverride.Checked = true;
                        }
                        else
                        {
                            chkDocumentTogether.Checked = false;
                            chkDocumentTogetherOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("MultiContexts"))
                {
                    rmngParameterList.Remove("MultiContexts");
                    if (parameterList["MultiContexts"] != null && parameterList["MultiContexts"] != string.Empty)
                    {
                        if (parameterList["MultiContexts"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkMultiContexts.Checked = true;
                            chkMultiContextsOverride.Checked = true;
                        }
                        else
                        {
                            chkMultiContexts.Checked = false;
                            chkMultiContextsOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("ConferencePresentedByDefault"))
                {
                    rmngParameterList.Remove("ConferencePresentedByDefault");
                    if (parameterList["ConferencePresentedByDefault"] != null && parameterList["ConferencePresentedByDefault"] != string.Empty)
                    {
                        if (parameterList["ConferencePresentedByDefault"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkConferencePresentedByDefault.Checked = true;
                            chkConferencePresentedByDefaultOverride.Checked = true;
                        }
                        else
                        {
                            chkConferencePresentedByDefault.Checked = false;
                            chkConferencePresentedByDefaultOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("SavePresentationChanges"))
                {
                    rmngParameterList.Remove("SavePresentationChanges");
                    if (parameterList["SavePresentationChanges"] != null && parameterList["SavePresentationChanges"] != string.Empty)
                    {
                        if (parameterList["SavePresentationChanges"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkSavePresentationChanges.Checked = true;
                            chkSavePresentationChangesOverride.Checked = true;
                        }
                        else
                        {
                            chkSavePresentationChanges.Checked = false;
                            chkSavePresentationChangesOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("AutoSavePreviousNext"))
                {
                    rmngParameterList.Remove("AutoSavePreviousNext");
                    if (parameterList["AutoSavePreviousNext"] != null && parameterList["AutoSavePreviousNext"] != string.Empty)
                    {
                        if (parameterList["AutoSavePreviousNext"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkAutoSavePreviousNext.Checked = true;
                            chkAutoSavePreviousNextOverride.Checked = true;
                        }
                        else
                        {
                            chkAutoSavePreviousNext.Checked = false;
                            chkAutoSavePreviousNextOverride.Checked = false;
                        }
                    }
                }

                // Selection is made by item value, not by index; the regular and override boxes
                // are bound to separate lists of the same names.
                if (parameterList.ContainsKey("RSCName"))
                {
                    rmngParameterList.Remove("RSCName");
                    string rsc = parameterList["RSCName"];
                    if (!string.IsNullOrEmpty(rsc))
                    {
                        cbxRuleSetContainer.SelectedItem = rsc;
                        cbxRuleSetContainerOverride.SelectedItem = rsc;
                    }
                }

                if (parameterList.ContainsKey("ReadOnly"))
                {
                    rmngParameterList.Remove("ReadOnly");
                    if (parameterList["ReadOnly"] != null && parameterList["ReadOnly"] != string.Empty)
                    {
                        if (parameterList["ReadOnly"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkReadOnly.Checked = true;
                            chkReadOnlyOverride.Checked = true;
                        }
                        else
                        {
                            chkReadOnly.Checked = false;
                            chkReadOnlyOverride.Checked = false;
                        }
                    }
                }

                // An empty Title does not clear the text boxes in this pass.
                if (parameterList.ContainsKey("Title"))
                {
                    rmngParameterList.Remove("Title");
                    if (parameterList["Title"] != null && parameterList["Title"] != string.Empty)
                    {
                        txtTitle.Text = parameterList["Title"];
                        txtTitleOverride.Text = parameterList["Title"];
                    }
                }

                // The stored value is one of the designer items "Default", "Yes" or "No" when it
                // matches; it is logged only when debug logging is on.
                if (parameterList.ContainsKey("ShowNavBar"))
                {
                    rmngParameterList.Remove("ShowNavBar");
                    string sheNavBar = parameterList["ShowNavBar"];
                    if (!string.IsNullOrEmpty(sheNavBar))
                    {
                        cbxShowNavBar.SelectedItem = sheNavBar;
                        cbxShowNavBarOverride.SelectedItem = sheNavBar;

                        if (tabFocusOrCreateLogger.IsDebugEnabled)
                        {
                            tabFocusOrCreateLogger.Debug(string.Format("Show Nav Bar is set to: {0}.", parameterList["ShowNavBar"]));
                        }
                    }
                }

                // Rebuilds the unrecognised keys as "key=value" joined by ';', skipping empty
                // keys. For example, {Foo=1, Bar=2} gives "Foo=1;Bar=2;", and the trailing ';' is
                // then cut, giving "Foo=1;Bar=2". OK appends this string to the parameters it
                // writes.
                rmngParameterString = string.Empty;
                foreach (var rmngParam in rmngParameterList)
                {
                    if (rmngParam.Key != string.Empty)
                    {
                        rmngParameterString += rmngParam.Key + "=" + rmngParam.Value + ";";
                    }
                }
                if (rmngParameterString != string.Empty)
                {
                    rmngParameterString = rmngParameterString.Substring(0, rmngParameterString.Length - 1);
                }
            }

            // Override pass, for system rows only. Here only null values are skipped, so an empty
            // value still applies: an empty flag clears the override box and an empty Title clears
            // txtTitleOverride.
            if (!aRow.IsACTION_PARAMS_OVERRIDENull() && aRow.SYSTEM == "Y")
            {
                parameterList = parseActionParameters(aRow.ACTION_PARAMS_OVERRIDE);
                rmngParameterList = parseActionParameters(aRow.ACTION_PARAMS_OVERRIDE);
                // Having any override enables Remove Overrides, which returns OK with
                // mRemoveOverride set.
                btnRemoveOverride.Enabled = true;

                // Only the override controls change from here on; the regular group keeps showing
                // the system values so the two can be compared.
                if (parameterList.ContainsKey("Tab"))
                {
                    rmngParameterList.Remove("Tab");
                    if (parameterList["Tab"] != null)
                    {
                        int i = cbxTabOverride.FindStringExact(parameterList["Tab"].ToString());
                        if (i > -1)
                        {
                            cbxTabOverride.SelectedIndex = i;
                        }
                    }
                }

                if (parameterList.ContainsKey("PullContextFromShell"))
                {
                    rmngParameterList.Remove("PullContextFromShell");
                    if (parameterList["PullContextFromShell"] != null)
                    {
                        if (parameterList["PullContextFromShell"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkPullContextFromShellOverride.Checked = true;
                        }
                        else
                        {
                            chkPullContextFromShellOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("DWCName"))
                {
                    rmngParameterList.Remove("DWCName");
                    if (parameterList["DWCName"] != null)
                    {
                        int i = cbxDWCNameOverride.Items.IndexOf(parameterList["DWCName"]);
                        if (i > -1)
                        {
                            cbxDWCNameOverride.SelectedIndex = i;
                        }
                    }
                }

                if (parameterList.ContainsKey("AutoPACSSync"))
                {
                    rmngParameterList.Remove("AutoPACSSync");
                    if (parameterList["AutoPACSSync"] != null)
                    {
                        if (parameterList["AutoPACSSync"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkAutoPACSSyncOverride.Checked = true;
                        }
                        else
                        {
                            chkAutoPACSSyncOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("AutoPopupOrderScanRequisition"))
                {
                    rmngParameterList.Remove("AutoPopupOrderScanRequisition");
                    if (parameterList["AutoPopupOrderScanRequisition"] != null)
                    {
                        if (parameterList["AutoPopupOrderScanRequisition"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkAutoPopupOrderScanRequisitionOverride.Checked = true;
                        }
                        else
                        {
                            chkAutoPopupOrderScanRequisitionOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("ForceScheduled"))
                {
                    rmngParameterList.Remove("ForceScheduled");
                    if (parameterList["ForceScheduled"] != null)
                    {
                        if (parameterList["ForceScheduled"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkForceScheduledOverride.Checked = true;
                        }
                        else
                        {
                            chkForceScheduledOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("HideCalendar"))
                {
                    rmngParameterList.Remove("HideCalendar");
                    if (parameterList["HideCalendar"] != null)
                    {
                        if (parameterList["HideCalendar"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkHideCalendarOverride.Checked = true;
                        }
                        else
                        {
                            chkHideCalendarOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("AllowBookingInCloseTimeForWalkin"))
                {
                    rmngParameterList.Remove("AllowBookingInCloseTimeForWalkin");
                    if (parameterList["AllowBookingInCloseTimeForWalkin"] != null)
                    {
                        if (parameterList["AllowBookingInCloseTimeForWalkin"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkAllowBookingInCloseTimeForWalkinOverride.Checked = true;
                        }
                        else
                        {
                            chkAllowBookingInCloseTimeForWalkinOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("LoadPatientHistory"))
                {
                    rmngParameterList.Remove("LoadPatientHistory");
                    if (parameterList["LoadPatientHistory"] != null)
                    {
                        if (parameterList["LoadPatientHistory"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkLoadPatientHistoryOverride.Checked = true;
                        }
                        else
                        {
                            chkLoadPatientHistoryOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("BackgroundThreadName"))
                {
                    rmngParameterList.Remove("BackgroundThreadName");
                    if (parameterList["BackgroundThreadName"] != null)
                    {
                        int i = cbxBackgroundThreadOverride.Items.IndexOf(parameterList["BackgroundThreadName"]);
                        if (i > -1)
                        {
                            cbxBackgroundThreadOverride.SelectedIndex = i;
                        }
                    }
                }

                if (parameterList.ContainsKey("DocumentTogether"))
                {
                    rmngParameterList.Remove("DocumentTogether");
                    if (parameterList["DocumentTogether"] != null)
                    {
                        if (parameterList["DocumentTogether"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkDocumentTogetherOverride.Checked = true;
                        }
                        else
                        {
                            chkDocumentTogetherOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("MultiContexts"))
                {
                    rmngParameterList.Remove("MultiContexts");
                    if (parameterList["MultiContexts"] != null)
                    {
                        if (parameterList["MultiContexts"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkMultiContextsOverride.Checked = true;
                        }
                        else
                        {
                            chkMultiContextsOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("ConferencePresentedByDefault"))
                {
                    rmngParameterList.Remove("ConferencePresentedByDefault");
                    if (parameterList["ConferencePresentedByDefault"] != null)
                    {
                        if (parameterList["ConferencePresentedByDefault"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkConferencePresentedByDefaultOverride.Checked = true;
                        }
                        else
                        {
                            chkConferencePresentedByDefaultOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("SavePresentationChanges"))
                {
                    rmngParameterList.Remove("SavePresentationChanges");
                    if (parameterList["SavePresentationChanges"] != null)
                    {
                        if (parameterList["SavePresentationChanges"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkSavePresentationChangesOverride.Checked = true;
                        }
                        else
                        {
                            chkSavePresentationChangesOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("AutoSavePreviousNext"))
                {
                    rmngParameterList.Remove("AutoSavePreviousNext");
                    if (parameterList["AutoSavePreviousNext"] != null)
                    {
                        if (parameterList["AutoSavePreviousNext"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkAutoSavePreviousNextOverride.Checked = true;
                        }
                        else
                        {
                            chkAutoSavePreviousNextOverride.Checked = false;
                        }
                    }
                }

                // Sets only the override box, and only for a non-empty name.
                if (parameterList.ContainsKey("RSCName"))
                {
                    rmngParameterList.Remove("RSCName");
                    string rsc = parameterList["RSCName"];
                    if (!string.IsNullOrEmpty(rsc))
                    {
                        cbxRuleSetContainerOverride.SelectedItem = rsc;
                    }
                }

                if (parameterList.ContainsKey("ReadOnly"))
                {
                    rmngParameterList.Remove("ReadOnly");
                    if (parameterList["ReadOnly"] != null)
                    {
                        if (parameterList["ReadOnly"].Equals("true", StringComparison.CurrentCultureIgnoreCase))
                        {
                            chkReadOnlyOverride.Checked = true;
                        }
                        else
                        {
                            chkReadOnlyOverride.Checked = false;
                        }
                    }
                }

                if (parameterList.ContainsKey("Title"))
                {
                    rmngParameterList.Remove("Title");
                    if (parameterList["Title"] != null)
                    {
                        txtTitleOverride.Text = parameterList["Title"];
                    }
                }

                // Unlike the first pass, ShowNavBar is matched by index here, and the debug
                // message is logged only when a match is found.
                if (parameterList.ContainsKey("ShowNavBar"))
                {
                    rmngParameterList.Remove("ShowNavBar");
                    if (parameterList["ShowNavBar"] != null)
                    {
                        int i = cbxShowNavBarOverride.Items.IndexOf(parameterList["ShowNavBar"]);
                        if (i > -1)
                        {
                            cbxShowNavBarOverride.SelectedIndex = i;

                            if (tabFocusOrCreateLogger.IsDebugEnabled)
                            {
                                tabFocusOrCreateLogger.Debug(string.Format("Show Nav Bar is set to: {0}. due to override.", parameterList["ShowNavBar"]));
                            }
                        }
                    }
                }

                // The leftover keys of the override string replace the string built in the first
                // pass.
                rmngParameterString = string.Empty;
                foreach (var rmngParam in rmngParameterList)
                {
                    rmngParameterString += rmngParam.Key + "=" + rmngParam.Value + ";";
                }
                if (rmngParameterString != string.Empty)
                {
                    rmngParameterString = rmngParameterString.Substring(0, rmngParameterString.Length - 1);
                }
            }

            // STATUS_DEPENDANT is "Y" or not; anything other than "Y" unchecks both boxes.
            if (aRow.STATUS_DEPENDANT == "Y")
            {
                chkStatusDependent.Checked = true;
                chkStatusDependentOverride.Checked = true;
            }
            else
            {
                chkStatusDependent.Checked = false;
                chkStatusDependentOverride.Checked = false;
            }

            // For system rows, an override value replaces only the override checkbox and enables
            // Remove Overrides.
            if (!aRow.IsSTATUS_DEPENDANT_OVERRIDENull() && aRow.SYSTEM == "Y")
            {
                if (aRow.STATUS_DEPENDANT_OVERRIDE.Equals("Y"))
                {
                    chkStatusDependentOverride.Checked = true;
                }
                else
                {
                    chkStatusDependentOverride.Checked = false;
                }
                btnRemoveOverride.Enabled = true;
            }

            // A null authorization leaves both text boxes empty.
            if (!aRow.IsAUTHORIZATIONNull())
            {
                this.txtAuthorization.Text = aRow.AUTHORIZATION;
                this.txtAuthorizationOverride.Text = aRow.AUTHORIZATION;
            }

            if (!aRow.IsAUTHORIZATION_OVERRIDENull() && aRow.SYSTEM == "Y")
            {
                this.txtAuthorizationOverride.Text = aRow.AUTHORIZATION_OVERRIDE;
                btnRemoveOverride.Enabled = true;
            }

            // Keeps the row icon twice: mIcon may later be replaced, while mIconOrg stays the
            // reference for the comparison in Create Overrides.
            if (!aRow.IsICONNull())
            {
                mIcon = aRow.ICON;
                mIconOrg = aRow.ICON;

                // The MemoryStream is left open because an Image made by Image.FromStream needs
                // its stream for as long as the image is used.
                MemoryStream ms = new MemoryStream(mIcon);
                Image img = Image.FromStream(ms);
                // Both boxes show a thumbnail two pixels smaller than pbIcon; both boxes are 51x50
                // in the designer.
                this.pbIcon.Image = img.GetThumbnailImage(this.pbIcon.Height - 2, this.pbIcon.Width - 2, new Image.GetThumbnailImageAbort(ThumbnailImageAbortDelegate), IntPtr.Zero);
                this.pbIconOverride.Image = img.GetThumbnailImage(this.pbIcon.Height - 2, this.pbIcon.Width - 2, new Image.GetThumbnailImageAbort(ThumbnailImageAbortDelegate), IntPtr.Zero);
            }

            // An override icon replaces mIcon and the override picture only; mIconOrg still holds
            // the system icon.
            if (!aRow.IsICON_OVERRIDENull() && aRow.SYSTEM == "Y")
            {
                mIcon = aRow.ICON_OVERRIDE;

                MemoryStream ms = new MemoryStream(mIcon);
                Image img = Image.FromStream(ms);
                this.pbIconOverride.Image = img.GetThumbnailImage(this.pbIcon.Height - 2, this.pbIcon.Width - 2, new Image.GetThumbnailImageAbort(ThumbnailImageAbortDelegate), IntPtr.Zero);
                btnRemoveOverride.Enabled = true;
            }

            // The override description box is disabled in the designer, so it always shows the
            // row's own description.
            this.txtDescription.Text = aRow.DESCRIPTION;
            this.txtDescriptionOverride.Text = aRow.DESCRIPTION;
        }

        /// <summary>
        /// Builds the parts shared by every use: hides the override UI, shrinks the form, collects
        /// the existing descriptions and binds every pick list. The row constructor calls this one
        /// first.
        /// </summary>
        public TabFocusOrCreateForm(GuiScreenDetail aDsGuiScreenDetail)
        {
            InitializeComponent();
            // The override group and its buttons start hidden; InitFromRow shows them only for
            // system rows and authorized users.
            grpBoxOverride.Visible = false;
            btnCancelOverride.Visible = false;
            btnRemoveOverride.Visible = false;
            btnCreateOverrides.Visible = false;

            // The full size is saved before shrinking. The new width is the regular group's right
            // edge: 380 + 4 = 384 with the designer values.
            mOrgFormSize = new Size(this.Width, this.Height);
            Size = new Size(grpBoxRegular.Width + grpBoxRegular.Location.X, this.Height);

            lstExistingDescriptions = new List<string>();
            // The filter stays set on the passed table's DefaultView after this constructor
            // returns, and the same expression drives the Select call.
            aDsGuiScreenDetail.GUI_ACTION.DefaultView.RowFilter = aDsGuiScreenDetail.GUI_ACTION.SYSTEMColumn.ColumnName + " = 'N'";
            foreach (GUI_ACTIONRow row in aDsGuiScreenDetail.GUI_ACTION.Select(aDsGuiScreenDetail.GUI_ACTION.DefaultView.RowFilter))
            {
                lstExistingDescriptions.Add(row.DESCRIPTION.ToString());
            }

            // The regular and override boxes get separate list objects, because WinForms controls
            // bound to the same list share one current position, and changing one box would then
            // move the other.
            cwfList = GetFormList();
            cbxTab.DataSource = new List<string>(cwfList.Keys.OrderBy(key => key));
            cbxTabOverride.DataSource = new List<string>(cwfList.Keys.OrderBy(key => key));
            cbxDWCName.DataSource = GetDWCList();
            cbxDWCNameOverride.DataSource = GetDWCList();

            // A leading empty entry lets "no background thread" be chosen; it is also the value OK
            // writes when nothing is selected.
            List<string> tbsList = new List<string> { string.Empty };
            tbsList.AddRange(BackgroundThreadAdapter.getInstance().GetMethodList());
            List<string> tbsListOverride = new List<string> { string.Empty };
            tbsListOverride.AddRange(BackgroundThreadAdapter.getInstance().GetMethodList());
            cbxBackgroundThread.DataSource = tbsList;
            cbxBackgroundThreadOverride.DataSource = tbsListOverride;

            getRuleSetContainerNames();
        }

        /// <summary>
        /// Finds the concrete type named ContextAwareForm in the entry assembly, then lists each
        /// non-abstract type in its assembly that is that type, derives from it or implements an
        /// interface with its full name. The result maps each type's factory identifier to its
        /// class name.
        /// </summary>
        private Dictionary<string, string> GetFormList()
        {
            Assembly assy = Assembly.GetEntryAssembly();
            // ToArray()[0] throws when no non-abstract type named ContextAwareForm exists in the
            // entry assembly.
            Type baseType = LoadableTypes(assy).Where(a => a.Name.Equals("ContextAwareForm", StringComparison.CurrentCultureIgnoreCase) && a.IsAbstract == false).ToArray()[0];

            // Create a Dictionary to bind the list box to
            Dictionary<string, string> dList = new Dictionary<string, string>();

            // LoadableTypes is called on the assembly that holds the base type, which need not be
            // the entry assembly.
            Type[] types = LoadableTypes(Assembly.GetAssembly(baseType));

            //Get a list of classes that derive from the base class denoted above
            foreach (Type type in types)
            {
                if ((type.IsSubclassOf(baseType) || type == baseType || type.GetInterface(baseType.ToString()) != null) && type.IsAbstract == false)
                {
                    string classID = "";
                    string classname = type.Name;

                    // The IFactorable check is made once against the base type, not against each
                    // candidate type. When it passes, every candidate is instantiated.
                    if (baseType.GetInterface("IFactorable") != null)
                    {
                        IFactorable cwf = null;
                        //Create an instance of the type to read its factory identifier
                        cwf = (IFactorable)Activator.CreateInstance(type);
                        classID = cwf.getFactoryIdentifier();
                    }
                    else
                    {
                        // Without IFactorable, a static FactoryIdentifier field (public or not)
                        // supplies the identifier; otherwise the type name is used.
                        FieldInfo field = type.GetField("FactoryIdentifier", System.Reflection.BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
                        if (field != null)
                        {
                            classID = field.GetValue(null).ToString();
                        }
                        else
                        {
                            classID = type.Name;
                        }
                    }

                    // An empty identifier stops the whole listing with an exception. Two types
                    // with the same identifier also throw, because Dictionary.Add rejects
                    // duplicate keys.
                    if (classID != null && classID != "")
                    {
                        dList.Add(classID, classname);
                    }
                    else
                    {
                        throw new Exception("Could not determine factory identifier for type: " + type.Name);
                    }
                }
            }

            return dList;
        }

        /// <summary>
        /// Closes without changing any output field.
        /// </summary>
        private void btnCancel_Click (object sender, EventArgs e) 
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close ();
        }

        /// <summary>
        /// Validates the description, then writes the full parameter string from the regular
        /// controls and closes with OK. Validation failures show a message and keep the dialog
        /// open.
        /// </summary>
        private void btnOK_Click (object sender, EventArgs e) 
        {
            // These outputs are assigned before validation, so they hold the edited values even
            // when the dialog stays open.
            mAuthorization = txtAuthorization.Text;
            mDescription = txtDescription.Text;
            mStatusDependend = chkStatusDependent.Checked;
            // A description of only spaces counts as empty.
            if (String.IsNullOrEmpty(txtDescription.Text.Trim()))
            {
                MessageBoxCS.Show("Description cannot be empty");
                return;
            }
            
            // The duplicate check runs only when the text differs from the loaded description, and
            // it compares the trimmed text against descriptions of non-system rows.
            if (!mOrgDescription.Equals(mDescription))
            {
                if (lstExistingDescriptions.Contains(txtDescription.Text.Trim()))
                {
                    MessageBoxCS.Show("This Description already exists");
                    return;
                }
            }

            // The DWCName key is written only when a DWC name is chosen; the empty entry from
            // GetDWCList omits it.
            if (!cbxDWCName.Text.Equals(string.Empty))
            {
                const string action_param = "Tab={0};PullContextFromShell={1};DWCName={2};ReadOnly={3};AutoPACSSync={4};AutoPopupOrderScanRequisition={5};ForceScheduled={6};HideCalendar={7};LoadPatientHistory={8};Title={9};AllowBookingInCloseTimeForWalkin={10};BackgroundThreadName={11};RSCName={12};DocumentTogether={13};AutoSavePreviousNext={14};MultiContexts={15};ShowNavBar = {16};ConferencePresentedByDefault = {17};SavePresentationChanges={18}";

                // Checkbox values are written with bool.ToString ("True" or "False"), which
                // InitFromRow reads back through its case-insensitive "true" test.
                mActionParam = string.Format(
                    action_param,
                    cbxTab.SelectedValue.ToString(),
                    chkPullContextFromShell.Checked.ToString(),
                    cbxDWCName.Text,
                    chkReadOnly.Checked.ToString(),
                    chkAutoPACSSync.Checked.ToString(),
                    chkAutoPopupOrderScanRequisition.Checked.ToString(),
                    chkForceScheduled.Checked.ToString(),
                    chkHideCalendar.Checked.ToString(),
                    chkLoadPatientHistory.Checked.ToString(),
                    txtTitle.Text,
                    chkAllowBookingInCloseTimeForWalkin.Checked.ToString(),
                    cbxBackgroundThread.Text,
                    cbxRuleSetContainer.SelectedValue,
                    chkDocumentTogether.Checked.ToString(),
                    chkAutoSavePreviousNext.Checked.ToString(),
                    chkMultiContexts.Checked.ToString(),
                    cbxShowNavBar.SelectedItem,
                    chkConferencePresentedByDefault.Checked.ToString(),
                    chkSavePresentationChanges.Checked.ToString());
            }
            else
            {
                const string action_param = "Tab={0};PullContextFromShell={1};ReadOnly={2};AutoPACSSync={3};AutoPopupOrderScanRequisition={4};ForceScheduled={5};HideCalendar={6};LoadPatientHistory={7};Title={8};AllowBookingInCloseTimeForWalkin={9};BackgroundThreadName={10};RSCName={11};DocumentTogether={12};AutoSavePreviousNext={13};MultiContexts={14};ShowNavBar = {15};ConferencePresentedByDefault = {16};SavePresentationChanges = {17}";

                mActionParam = string.Format(
                    action_param,
                    cbxTab.SelectedValue.ToString(),
                    chkPullContextFromShell.Checked.ToString(),
                    chkReadOnly.Checked.ToString(),
                    chkAutoPACSSync.Checked.ToString(),
                    chkAutoPopupOrderScanRequisition.Checked.ToString(),
                    chkForceScheduled.Checked.ToString(),
                    chkHideCalendar.Checked.ToString(),
                    chkLoadPatientHistory.Checked.ToString(),
                    txtTitle.Text,
                    chkAllowBookingInCloseTimeForWalkin.Checked.ToString(),
                    cbxBackgroundThread.Text,
                    cbxRuleSetContainer.SelectedValue,
                    chkDocumentTogether.Checked.ToString(),
                    chkAutoSavePreviousNext.Checked.ToString(),
                    chkMultiContexts.Checked.ToString(),
                    cbxShowNavBar.SelectedItem,
                    chkConferencePresentedByDefault.Checked.ToString(),
                    chkSavePresentationChanges.Checked.ToString());
            }
            // Unrecognised keys kept from the loaded row are appended after a ';'. For example,
            // "...;SavePresentationChanges=False" with "Foo=1" kept becomes
            // "...;SavePresentationChanges=False;Foo=1".
            if (rmngParameterString != string.Empty)
            {
                mActionParam += ";" + rmngParameterString;
            }
            this.DialogResult = DialogResult.OK;
            this.Close ();
        }

        /// <summary>
        /// Lists the DWC names taken from the *.dwc.xml files in the current working folder,
        /// followed by an empty entry that means "none".
        /// </summary>
        private List<string> GetDWCList()
        {
            List<string> dwcList = new List<string>();
            string[] fileEntries = Directory.GetFiles(".", "*.dwc.xml");

            //strip off the folder name and ext. to get the name of the dwc
            foreach (string fileName in fileEntries)
            {
                // Takes the text after the first '.' at or after index 3, then drops the last 8
                // characters (".dwc.xml"). For example, ".\x.Foo.dwc.xml" has '.' at index 3,
                // giving "Foo.dwc.xml" and then "Foo".
                string tempString = fileName.Substring(fileName.IndexOf('.',3)+1);
                tempString = tempString.Substring(0, tempString.Length-8);
                dwcList.Add(tempString);
            }

            // The empty entry comes last, so a data-bound box with no row value starts on the
            // first file name, if there is one.
            dwcList.Add(string.Empty);
            return dwcList;
        }
        
        /// <summary>
        /// GetThumbnailImage requires an abort callback; this one never asks to stop.
        /// </summary>
        protected bool ThumbnailImageAbortDelegate()
        {
            return false;
        }

        /// <summary>
        /// Loads a new icon into mIcon and pbIcon and enables OK, even when OK was disabled for a
        /// system row.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            Image img = this.loadIcon();
            if (img != null)
            {
                pbIcon.Image = img.GetThumbnailImage(this.pbIcon.Height - 2, this.pbIcon.Width - 2, new Image.GetThumbnailImageAbort(ThumbnailImageAbortDelegate), IntPtr.Zero);
                btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// Looks up the class behind the selected tab, calls its static GetListOfFlags, falling
        /// back to the one on ContextAwareForm, and enables each checkbox whose text is in the
        /// returned list.
        /// </summary>
        private void cbxTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            Assembly assy = Assembly.GetEntryAssembly();
            // cwfList maps the selected identifier to a class name, which is then matched
            // case-insensitively in the entry assembly; ToArray()[0] throws when no type matches.
            Type t = LoadableTypes(assy).Where(a => a.Name.Equals(cwfList[cbxTab.SelectedItem.ToString()], StringComparison.CurrentCultureIgnoreCase)).ToArray()[0];

            MethodInfo m = t.GetMethod("GetListOfFlags");
            if (m == null)
            {
                t = LoadableTypes(assy).Where(a => a.Name.Equals("ContextAwareForm", StringComparison.CurrentCultureIgnoreCase)).ToArray()[0];
                m = t.GetMethod("GetListOfFlags");
            }

            // Invoke with a null target works only because GetListOfFlags is expected to be
            // static; the result is cast to a list of strings.
            object o = m.Invoke(null, null);
            var retData = o as List<String>;
            // Only the form's direct child controls are examined, and only those that are
            // CheckBoxes are enabled or disabled.
            foreach (Control control in this.Controls)
            {
                if (control is CheckBox)
                {
                    CheckBox c = (CheckBox)control;
                    if (retData.Contains(c.Text))
                    {
                        c.Enabled = true;
                    }
                    else
                    {
                        c.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the rule-set container lookup table through the shared data store and binds
        /// distinct, sorted container names, led by an empty entry, to both rule-set boxes.
        /// </summary>
        private void getRuleSetContainerNames()
        {
            RuleSetEventContainers rsec = new RuleSetEventContainers();
            RISDataStore.getInstance().loadLookupTable(rsec);

            string name;
            List<String> dList = new List<String>();
            // Duplicate container names are added once. For example, rows B, A, B give B, A, which
            // sort to A, B and become "", "A", "B".
            foreach (var row in rsec.RULESET_CONTAINERS.Rows)
            {
                name = ((RuleSetEventContainers.RULESET_CONTAINERSRow)row).CONTAINER_NAME;
                if (!dList.Contains(name))
                    dList.Add(name);
            }
            dList.Sort();
            dList.Insert(0, "");

            cbxRuleSetContainer.DataSource = dList;
            // The override box gets its own copy of the list so that its selection is independent
            // of the regular box.
            cbxRuleSetContainerOverride.DataSource = new List<String>(dList);
        }

        /// <summary>
        /// Loads a new icon for the override side, stores it in mIcon and counts it as an override
        /// change.
        /// </summary>
        private void btnBrowseOverride_Click(object sender, EventArgs e)
        {
            Image img = this.loadIcon();
            if (img != null)
            {
                this.pbIconOverride.Image = img.GetThumbnailImage(this.pbIcon.Height - 2, this.pbIcon.Width - 2, new Image.GetThumbnailImageAbort(ThumbnailImageAbortDelegate), IntPtr.Zero);
                btnCreateOverrides.Enabled = true;
                setChangesMadeOverride();
            }
        }

        /// <summary>
        /// Lets the user pick one .ico, .png or .bmp file, stores its bytes in mIcon and returns it
        /// as an Image; returns null, leaving mIcon as it was, when the dialog is not confirmed.
        /// </summary>
        private Image loadIcon()
        {
            DialogResult result = DialogResult.None;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "RIS Action Icon";
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = "ICON files (*.ico)|*.ico|PNG files (*.png)|*.png|BitMap files (*.bmp)|*.bmp";

            result = openFileDialog.ShowDialog(this);
            if (!result.Equals(DialogResult.OK))
                return null;
            
            string filename = openFileDialog.FileName;
            // FileShare.ReadWrite lets the file be read even while another process has it open for
            // writing.
            FileStream fs = System.IO.File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            Byte[] file = new Byte[fs.Length];
            fs.Read(file, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            // Both Browse buttons share mIcon, so the last icon loaded on either side is the one
            // returned.
            mIcon = file;

            MemoryStream ms = new MemoryStream(mIcon);
            Image img = Image.FromStream(ms);
            return img;
        }

        #region Overrides

        /// <summary>
        /// Closes with Cancel and sets no output.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Appends "name=value;" to mActionParam only when the override value differs from the
        /// system value, ignoring case and surrounding spaces. For example, ("ReadOnly", "True",
        /// "False") appends "ReadOnly=True;", while ("Title", " abc", "ABC") adds nothing.
        /// </summary>
        private void setActionParamsDiff(string paramName, string overrideValue, string systemValue)
        {
            if (!overrideValue.Trim().ToLower().Equals(systemValue.Trim().ToLower()))
            {
                mActionParam += string.Format(paramName + "={0};", overrideValue);
            }
        }

        /// <summary>
        /// Clears the override icon. mIcon stays null at Create Overrides, which then reports no
        /// icon.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            mIcon = null;
            pbIconOverride.Image = null;
            setChangesMadeOverride();
        }

        /// <summary>
        /// Wired to Remove Overrides: closes with OK and sets only mRemoveOverride, which tells the
        /// caller to drop the row's overrides.
        /// </summary>
        private void btnCancelOverride_Click(object sender, EventArgs e)
        {
            mRemoveOverride = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Wired to the override-side Cancel button: closes with Cancel.
        /// </summary>
        private void btnCancelOverride_Click_1(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Builds the override result. The authorization and parameters are compared against the
        /// system values, only the differences are written, and the dialog closes only if an
        /// override control actually changed.
        /// </summary>
        private void btnCreateOverrides_Click(object sender, EventArgs e)
        {
            // Authorization equal to the system value gives null; a cleared box gives a single
            // space, so that an emptied override stays distinct from "no override"; any other text
            // is the override.
            if (txtAuthorizationOverride.Text.Equals(txtAuthorization.Text))
            {
                mAuthorization = null;
            }
            else if (txtAuthorizationOverride.Text.Equals(""))
            {
                mAuthorization = " ";
            }
            else
            {
                mAuthorization = txtAuthorizationOverride.Text;
            }
            // Description and its checks use the regular text box, since the override description
            // box is disabled and holds the same text.
            mDescription = txtDescription.Text;
            mStatusDependend = chkStatusDependentOverride.Checked;
            bool noerrors = true;
            if (String.IsNullOrEmpty(txtDescription.Text.Trim()))
            {
                MessageBoxCS.Show("Description cannot be empty");
                return;
            }
            
            // The duplicate check runs only when the description differs from the loaded one.
            if (!mOrgDescription.Equals(mDescription))
            {
                if (lstExistingDescriptions.Contains(txtDescriptionOverride.Text.Trim()))
                {
                    MessageBoxCS.Show("This Description already exists");
                    return;
                }
            }

            // Starts empty and grows one "key=value;" entry per differing setting. Tab and
            // PullContextFromShell are not compared; their override controls are created disabled.
            mActionParam = string.Empty;
            setActionParamsDiff("DWCName", cbxDWCNameOverride.Text, cbxDWCName.Text);
            setActionParamsDiff("ReadOnly", chkReadOnlyOverride.Checked.ToString(), chkReadOnly.Checked.ToString());
            setActionParamsDiff("AutoPACSSync", chkAutoPACSSyncOverride.Checked.ToString(), chkAutoPACSSync.Checked.ToString());
            setActionParamsDiff("AutoPopupOrderScanRequisition", chkAutoPopupOrderScanRequisitionOverride.Checked.ToString(), chkAutoPopupOrderScanRequisition.Checked.ToString());
            setActionParamsDiff("ForceScheduled", chkForceScheduledOverride.Checked.ToString(), chkForceScheduled.Checked.ToString());
            setActionParamsDiff("HideCalendar", chkHideCalendarOverride.Checked.ToString(), chkHideCalendar.Checked.ToString());
            setActionParamsDiff("LoadPatientHistory", chkLoadPatientHistoryOverride.Checked.ToString(), chkLoadPatientHistory.Checked.ToString());
            setActionParamsDiff("Title", txtTitleOverride.Text, txtTitle.Text);
            setActionParamsDiff("AllowBookingInCloseTimeForWalkin", chkAllowBookingInCloseTimeForWalkinOverride.Checked.ToString(), chkAllowBookingInCloseTimeForWalkin.Checked.ToString());
            setActionParamsDiff("BackgroundThreadName", cbxBackgroundThreadOverride.Text, cbxBackgroundThread.Text);
            setActionParamsDiff("RSCName", cbxRuleSetContainerOverride.Text, cbxRuleSetContainer.Text);
            setActionParamsDiff("DocumentTogether", chkDocumentTogetherOverride.Checked.ToString(), chkDocumentTogether.Checked.ToString());
            setActionParamsDiff("AutoSavePreviousNext", chkAutoSavePreviousNextOverride.Checked.ToString(), chkAutoSavePreviousNext.Checked.ToString());
            setActionParamsDiff("MultiContexts", chkMultiContextsOverride.Checked.ToString(), chkMultiContexts.Checked.ToString());
            setActionParamsDiff("ConferencePresentedByDefault", chkConferencePresentedByDefaultOverride.Checked.ToString(), chkConferencePresentedByDefault.Checked.ToString());
            // SelectedItem is never null here on the row path, because InitFromRow selects
            // "Default" first.
            setActionParamsDiff("ShowNavBar", cbxShowNavBarOverride.SelectedItem.ToString(), cbxShowNavBar.SelectedItem.ToString());
            setActionParamsDiff("SavePresentationChanges", chkSavePresentationChangesOverride.Checked.ToString(), chkSavePresentationChanges.Checked.ToString());
            

            // An empty diff means no parameter override, reported as null.
            if (mActionParam.Equals(string.Empty))
            {
                mActionParam = null;
            }

            // Compared separately because status dependency is saved in its own column, not in the
            // parameter string.
            mStatusDependantChanged = !chkStatusDependentOverride.Checked.ToString().Equals(chkStatusDependent.Checked.ToString());

            // An icon that is byte-for-byte equal to the original is reported as null, meaning no
            // icon override.
            if (mIcon != null)
            {
                if (mIconOrg != null)
                {
                    if (mIcon.SequenceEqual(mIconOrg))
                    {
                        mIcon = null;
                    }
                }
            }

            // Without a tracked change the button does nothing and the dialog stays open.
            if (noerrors && bChangesMade)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Shared by the CheckedChanged, TextChanged and SelectedIndexChanged events of the
        /// editable override controls.
        /// </summary>
        private void genericComboBoxOverride_SelectedIndexChanged(object sender, EventArgs e)
        {
            setChangesMadeOverride();
        }

        /// <summary>
        /// Records an override edit and enables Create Overrides, except while bIgnoreWhileEditing
        /// is set during loading.
        /// </summary>
        private void setChangesMadeOverride()
        {
            if (!bIgnoreWhileEditing)
            {
                bChangesMade = true;
                btnCreateOverrides.Enabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer component container, then lets the base form release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both groups. The regular group is on the left and the override group is on the
        /// right, at x = 390, and hidden at runtime unless allowed. Each editable override control
        /// is hooked to genericComboBoxOverride_SelectedIndexChanged. Remove Overrides is wired to
        /// btnCancelOverride_Click and the override Cancel to btnCancelOverride_Click_1.
        /// cbxTabOverride, chkPullContextFromShellOverride and txtDescriptionOverride start
        /// disabled, while LoadPatientHistory and AutoPACSSync start checked on both sides.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpBoxRegular = new System.Windows.Forms.GroupBox();
            this.chkConferencePresentedByDefault = new System.Windows.Forms.CheckBox();
            this.cbxShowNavBar = new System.Windows.Forms.ComboBox();
            this.LabelShowNavBar = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkMultiContexts = new System.Windows.Forms.CheckBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtAuthorization = new System.Windows.Forms.TextBox();
            this.chkAutoSavePreviousNext = new System.Windows.Forms.CheckBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.lblTab = new System.Windows.Forms.Label();
            this.chkPullContextFromShell = new System.Windows.Forms.CheckBox();
            this.chkDocumentTogether = new System.Windows.Forms.CheckBox();
            this.chkReadOnly = new System.Windows.Forms.CheckBox();
            this.lblDWC = new System.Windows.Forms.Label();
            this.chkStatusDependent = new System.Windows.Forms.CheckBox();
            this.cbxRuleSetContainer = new System.Windows.Forms.ComboBox();
            this.cbxDWCName = new System.Windows.Forms.ComboBox();
            this.chkLoadPatientHistory = new System.Windows.Forms.CheckBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblRuleSetContainer = new System.Windows.Forms.Label();
            this.cbxTab = new System.Windows.Forms.ComboBox();
            this.chkHideCalendar = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cbxBackgroundThread = new System.Windows.Forms.ComboBox();
            this.chkAutoPopupOrderScanRequisition = new System.Windows.Forms.CheckBox();
            this.chkForceScheduled = new System.Windows.Forms.CheckBox();
            this.chkAllowBookingInCloseTimeForWalkin = new System.Windows.Forms.CheckBox();
            this.lblBThread = new System.Windows.Forms.Label();
            this.chkAutoPACSSync = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpBoxOverride = new System.Windows.Forms.GroupBox();
            this.chkConferencePresentedByDefaultOverride = new System.Windows.Forms.CheckBox();
            this.cbxShowNavBarOverride = new System.Windows.Forms.ComboBox();
            this.LabelShowNavBarOverride = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.chkMultiContextsOverride = new System.Windows.Forms.CheckBox();
            this.chkAutoSavePreviousNextOverride = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.chkDocumentTogetherOverride = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxRuleSetContainerOverride = new System.Windows.Forms.ComboBox();
            this.chkLoadPatientHistoryOverride = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkHideCalendarOverride = new System.Windows.Forms.CheckBox();
            this.cbxBackgroundThreadOverride = new System.Windows.Forms.ComboBox();
            this.chkForceScheduledOverride = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkAutoPACSSyncOverride = new System.Windows.Forms.CheckBox();
            this.chkAllowBookingInCloseTimeForWalkinOverride = new System.Windows.Forms.CheckBox();
            this.chkAutoPopupOrderScanRequisitionOverride = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxTabOverride = new System.Windows.Forms.ComboBox();
            this.txtTitleOverride = new System.Windows.Forms.TextBox();
            this.cbxDWCNameOverride = new System.Windows.Forms.ComboBox();
            this.chkStatusDependentOverride = new System.Windows.Forms.CheckBox();
            this.chkReadOnlyOverride = new System.Windows.Forms.CheckBox();
            this.chkPullContextFromShellOverride = new System.Windows.Forms.CheckBox();
            this.txtDescriptionOverride = new System.Windows.Forms.TextBox();
            this.txtAuthorizationOverride = new System.Windows.Forms.TextBox();
            this.btnBrowseOverride = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.pbIconOverride = new System.Windows.Forms.PictureBox();
            this.btnCancelOverride = new System.Windows.Forms.Button();
            this.btnCreateOverrides = new System.Windows.Forms.Button();
            this.btnRemoveOverride = new System.Windows.Forms.Button();
            this.chkSavePresentationChangesOverride = new System.Windows.Forms.CheckBox();
            this.chkSavePresentationChanges = new System.Windows.Forms.CheckBox();
            this.grpBoxRegular.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.grpBoxOverride.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIconOverride)).BeginInit();
            this.SuspendLayout();
            // 
            // grpBoxRegular
            // 
            this.grpBoxRegular.Controls.Add(this.chkSavePresentationChanges);
            this.grpBoxRegular.Controls.Add(this.chkConferencePresentedByDefault);
            this.grpBoxRegular.Controls.Add(this.cbxShowNavBar);
            this.grpBoxRegular.Controls.Add(this.LabelShowNavBar);
            this.grpBoxRegular.Controls.Add(this.label6);
            this.grpBoxRegular.Controls.Add(this.pbIcon);
            this.grpBoxRegular.Controls.Add(this.label8);
            this.grpBoxRegular.Controls.Add(this.chkMultiContexts);
            this.grpBoxRegular.Controls.Add(this.btnBrowse);
            this.grpBoxRegular.Controls.Add(this.txtAuthorization);
            this.grpBoxRegular.Controls.Add(this.chkAutoSavePreviousNext);
            this.grpBoxRegular.Controls.Add(this.txtDescription);
            this.grpBoxRegular.Controls.Add(this.lblTab);
            this.grpBoxRegular.Controls.Add(this.chkPullContextFromShell);
            this.grpBoxRegular.Controls.Add(this.chkDocumentTogether);
            this.grpBoxRegular.Controls.Add(this.chkReadOnly);
            this.grpBoxRegular.Controls.Add(this.lblDWC);
            this.grpBoxRegular.Controls.Add(this.chkStatusDependent);
            this.grpBoxRegular.Controls.Add(this.cbxRuleSetContainer);
            this.grpBoxRegular.Controls.Add(this.cbxDWCName);
            this.grpBoxRegular.Controls.Add(this.chkLoadPatientHistory);
            this.grpBoxRegular.Controls.Add(this.txtTitle);
            this.grpBoxRegular.Controls.Add(this.lblRuleSetContainer);
            this.grpBoxRegular.Controls.Add(this.cbxTab);
            this.grpBoxRegular.Controls.Add(this.chkHideCalendar);
            this.grpBoxRegular.Controls.Add(this.lblTitle);
            this.grpBoxRegular.Controls.Add(this.cbxBackgroundThread);
            this.grpBoxRegular.Controls.Add(this.chkAutoPopupOrderScanRequisition);
            this.grpBoxRegular.Controls.Add(this.chkForceScheduled);
            this.grpBoxRegular.Controls.Add(this.chkAllowBookingInCloseTimeForWalkin);
            this.grpBoxRegular.Controls.Add(this.lblBThread);
            this.grpBoxRegular.Controls.Add(this.chkAutoPACSSync);
            this.grpBoxRegular.Location = new System.Drawing.Point(4, 8);
            this.grpBoxRegular.Name = "grpBoxRegular";
            this.grpBoxRegular.Size = new System.Drawing.Size(380, 492);
            this.grpBoxRegular.TabIndex = 204;
            this.grpBoxRegular.TabStop = false;
            this.grpBoxRegular.Text = "Properties";
            // 
            // chkConferencePresentedByDefault
            // 
            this.chkConferencePresentedByDefault.AutoSize = true;
            this.chkConferencePresentedByDefault.Location = new System.Drawing.Point(25, 438);
            this.chkConferencePresentedByDefault.Name = "chkConferencePresentedByDefault";
            this.chkConferencePresentedByDefault.Size = new System.Drawing.Size(184, 17);
            this.chkConferencePresentedByDefault.TabIndex = 209;
            this.chkConferencePresentedByDefault.Text = "Conference Presented By Default";
            this.chkConferencePresentedByDefault.UseVisualStyleBackColor = true;
            // 
            // cbxShowNavBar
            // 
            this.cbxShowNavBar.FormattingEnabled = true;
            this.cbxShowNavBar.Items.AddRange(new object[] {
            "Default",
            "Yes",
            "No"});
            this.cbxShowNavBar.Location = new System.Drawing.Point(196, 211);
            this.cbxShowNavBar.Name = "cbxShowNavBar";
            this.cbxShowNavBar.Size = new System.Drawing.Size(158, 21);
            this.cbxShowNavBar.TabIndex = 208;
            // 
            // LabelShowNavBar
            // 
            this.LabelShowNavBar.AutoSize = true;
            this.LabelShowNavBar.Location = new System.Drawing.Point(22, 214);
            this.LabelShowNavBar.Name = "LabelShowNavBar";
            this.LabelShowNavBar.Size = new System.Drawing.Size(79, 13);
            this.LabelShowNavBar.TabIndex = 206;
            this.LabelShowNavBar.Text = "Show Nav Bar:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 13);
            this.label6.TabIndex = 92;
            this.label6.Text = "Description:";
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(304, 379);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(51, 50);
            this.pbIcon.TabIndex = 90;
            this.pbIcon.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(22, 40);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 13);
            this.label8.TabIndex = 88;
            this.label8.Text = "Authorization:";
            // 
            // chkMultiContexts
            // 
            this.chkMultiContexts.AutoSize = true;
            this.chkMultiContexts.Location = new System.Drawing.Point(25, 417);
            this.chkMultiContexts.Name = "chkMultiContexts";
            this.chkMultiContexts.Size = new System.Drawing.Size(89, 17);
            this.chkMultiContexts.TabIndex = 170;
            this.chkMultiContexts.Text = "MultiContexts";
            this.chkMultiContexts.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(195, 379);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 140;
            this.btnBrowse.Text = "Load Icon";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtAuthorization
            // 
            this.txtAuthorization.Location = new System.Drawing.Point(195, 33);
            this.txtAuthorization.MaxLength = 500;
            this.txtAuthorization.Name = "txtAuthorization";
            this.txtAuthorization.Size = new System.Drawing.Size(159, 20);
            this.txtAuthorization.TabIndex = 20;
            // 
            // chkAutoSavePreviousNext
            // 
            this.chkAutoSavePreviousNext.AutoSize = true;
            this.chkAutoSavePreviousNext.Location = new System.Drawing.Point(25, 394);
            this.chkAutoSavePreviousNext.Name = "chkAutoSavePreviousNext";
            this.chkAutoSavePreviousNext.Size = new System.Drawing.Size(136, 17);
            this.chkAutoSavePreviousNext.TabIndex = 169;
            this.chkAutoSavePreviousNext.Text = "AutoSavePreviousNext";
            this.chkAutoSavePreviousNext.UseVisualStyleBackColor = true;
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(195, 9);
            this.txtDescription.MaxLength = 200;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(159, 20);
            this.txtDescription.TabIndex = 10;
            // 
            // lblTab
            // 
            this.lblTab.AutoSize = true;
            this.lblTab.Location = new System.Drawing.Point(22, 64);
            this.lblTab.Name = "lblTab";
            this.lblTab.Size = new System.Drawing.Size(29, 13);
            this.lblTab.TabIndex = 59;
            this.lblTab.Text = "Tab:";
            // 
            // chkPullContextFromShell
            // 
            this.chkPullContextFromShell.AutoSize = true;
            this.chkPullContextFromShell.Location = new System.Drawing.Point(25, 301);
            this.chkPullContextFromShell.Name = "chkPullContextFromShell";
            this.chkPullContextFromShell.Size = new System.Drawing.Size(125, 17);
            this.chkPullContextFromShell.TabIndex = 100;
            this.chkPullContextFromShell.Text = "PullContextFromShell";
            this.chkPullContextFromShell.UseVisualStyleBackColor = true;
            // 
            // chkDocumentTogether
            // 
            this.chkDocumentTogether.AutoSize = true;
            this.chkDocumentTogether.Location = new System.Drawing.Point(26, 371);
            this.chkDocumentTogether.Name = "chkDocumentTogether";
            this.chkDocumentTogether.Size = new System.Drawing.Size(118, 17);
            this.chkDocumentTogether.TabIndex = 168;
            this.chkDocumentTogether.Text = "DocumentTogether";
            this.chkDocumentTogether.UseVisualStyleBackColor = true;
            // 
            // chkReadOnly
            // 
            this.chkReadOnly.AutoSize = true;
            this.chkReadOnly.Location = new System.Drawing.Point(25, 255);
            this.chkReadOnly.Name = "chkReadOnly";
            this.chkReadOnly.Size = new System.Drawing.Size(73, 17);
            this.chkReadOnly.TabIndex = 60;
            this.chkReadOnly.Text = "ReadOnly";
            this.chkReadOnly.UseVisualStyleBackColor = true;
            // 
            // lblDWC
            // 
            this.lblDWC.AutoSize = true;
            this.lblDWC.Location = new System.Drawing.Point(22, 88);
            this.lblDWC.Name = "lblDWC";
            this.lblDWC.Size = new System.Drawing.Size(64, 13);
            this.lblDWC.TabIndex = 61;
            this.lblDWC.Text = "DWCName:";
            // 
            // chkStatusDependent
            // 
            this.chkStatusDependent.AutoSize = true;
            this.chkStatusDependent.Location = new System.Drawing.Point(208, 324);
            this.chkStatusDependent.Name = "chkStatusDependent";
            this.chkStatusDependent.Size = new System.Drawing.Size(109, 17);
            this.chkStatusDependent.TabIndex = 130;
            this.chkStatusDependent.Text = "StatusDependent";
            this.chkStatusDependent.UseVisualStyleBackColor = true;
            // 
            // cbxRuleSetContainer
            // 
            this.cbxRuleSetContainer.FormattingEnabled = true;
            this.cbxRuleSetContainer.Location = new System.Drawing.Point(195, 176);
            this.cbxRuleSetContainer.Name = "cbxRuleSetContainer";
            this.cbxRuleSetContainer.Size = new System.Drawing.Size(159, 21);
            this.cbxRuleSetContainer.TabIndex = 167;
            // 
            // cbxDWCName
            // 
            this.cbxDWCName.FormattingEnabled = true;
            this.cbxDWCName.Location = new System.Drawing.Point(195, 82);
            this.cbxDWCName.Name = "cbxDWCName";
            this.cbxDWCName.Size = new System.Drawing.Size(159, 21);
            this.cbxDWCName.TabIndex = 40;
            // 
            // chkLoadPatientHistory
            // 
            this.chkLoadPatientHistory.AutoSize = true;
            this.chkLoadPatientHistory.Checked = true;
            this.chkLoadPatientHistory.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLoadPatientHistory.Location = new System.Drawing.Point(208, 255);
            this.chkLoadPatientHistory.Name = "chkLoadPatientHistory";
            this.chkLoadPatientHistory.Size = new System.Drawing.Size(115, 17);
            this.chkLoadPatientHistory.TabIndex = 70;
            this.chkLoadPatientHistory.Text = "LoadPatientHistory";
            this.chkLoadPatientHistory.UseVisualStyleBackColor = true;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(195, 109);
            this.txtTitle.MaxLength = 500;
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(159, 20);
            this.txtTitle.TabIndex = 50;
            // 
            // lblRuleSetContainer
            // 
            this.lblRuleSetContainer.AutoSize = true;
            this.lblRuleSetContainer.Location = new System.Drawing.Point(22, 179);
            this.lblRuleSetContainer.Name = "lblRuleSetContainer";
            this.lblRuleSetContainer.Size = new System.Drawing.Size(96, 13);
            this.lblRuleSetContainer.TabIndex = 166;
            this.lblRuleSetContainer.Text = "RuleSet Container:";
            // 
            // cbxTab
            // 
            this.cbxTab.FormattingEnabled = true;
            this.cbxTab.Location = new System.Drawing.Point(195, 57);
            this.cbxTab.Name = "cbxTab";
            this.cbxTab.Size = new System.Drawing.Size(159, 21);
            this.cbxTab.TabIndex = 30;
            this.cbxTab.SelectedIndexChanged += new System.EventHandler(this.cbxTab_SelectedIndexChanged);
            // 
            // chkHideCalendar
            // 
            this.chkHideCalendar.AutoSize = true;
            this.chkHideCalendar.Location = new System.Drawing.Point(208, 278);
            this.chkHideCalendar.Name = "chkHideCalendar";
            this.chkHideCalendar.Size = new System.Drawing.Size(90, 17);
            this.chkHideCalendar.TabIndex = 90;
            this.chkHideCalendar.Text = "HideCalendar";
            this.chkHideCalendar.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(22, 112);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(30, 13);
            this.lblTitle.TabIndex = 95;
            this.lblTitle.Text = "Title:";
            // 
            // cbxBackgroundThread
            // 
            this.cbxBackgroundThread.FormattingEnabled = true;
            this.cbxBackgroundThread.Location = new System.Drawing.Point(195, 134);
            this.cbxBackgroundThread.Name = "cbxBackgroundThread";
            this.cbxBackgroundThread.Size = new System.Drawing.Size(159, 21);
            this.cbxBackgroundThread.TabIndex = 165;
            // 
            // chkAutoPopupOrderScanRequisition
            // 
            this.chkAutoPopupOrderScanRequisition.AutoSize = true;
            this.chkAutoPopupOrderScanRequisition.Location = new System.Drawing.Point(25, 324);
            this.chkAutoPopupOrderScanRequisition.Name = "chkAutoPopupOrderScanRequisition";
            this.chkAutoPopupOrderScanRequisition.Size = new System.Drawing.Size(182, 17);
            this.chkAutoPopupOrderScanRequisition.TabIndex = 120;
            this.chkAutoPopupOrderScanRequisition.Text = "AutoPopupOrderScanRequisition";
            this.chkAutoPopupOrderScanRequisition.UseVisualStyleBackColor = true;
            // 
            // chkForceScheduled
            // 
            this.chkForceScheduled.AutoSize = true;
            this.chkForceScheduled.Location = new System.Drawing.Point(25, 278);
            this.chkForceScheduled.Name = "chkForceScheduled";
            this.chkForceScheduled.Size = new System.Drawing.Size(104, 17);
            this.chkForceScheduled.TabIndex = 80;
            this.chkForceScheduled.Text = "ForceScheduled";
            this.chkForceScheduled.UseVisualStyleBackColor = true;
            // 
            // chkAllowBookingInCloseTimeForWalkin
            // 
            this.chkAllowBookingInCloseTimeForWalkin.AutoSize = true;
            this.chkAllowBookingInCloseTimeForWalkin.Location = new System.Drawing.Point(26, 347);
            this.chkAllowBookingInCloseTimeForWalkin.Name = "chkAllowBookingInCloseTimeForWalkin";
            this.chkAllowBookingInCloseTimeForWalkin.Size = new System.Drawing.Size(196, 17);
            this.chkAllowBookingInCloseTimeForWalkin.TabIndex = 161;
            this.chkAllowBookingInCloseTimeForWalkin.Text = "AllowBookingInCloseTimeForWalkin";
            this.chkAllowBookingInCloseTimeForWalkin.UseVisualStyleBackColor = true;
            // 
            // lblBThread
            // 
            this.lblBThread.AutoSize = true;
            this.lblBThread.Location = new System.Drawing.Point(22, 137);
            this.lblBThread.Name = "lblBThread";
            this.lblBThread.Size = new System.Drawing.Size(105, 13);
            this.lblBThread.TabIndex = 164;
            this.lblBThread.Text = "Background Thread:";
            // 
            // chkAutoPACSSync
            // 
            this.chkAutoPACSSync.AutoSize = true;
            this.chkAutoPACSSync.Checked = true;
            this.chkAutoPACSSync.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoPACSSync.Location = new System.Drawing.Point(208, 301);
            this.chkAutoPACSSync.Name = "chkAutoPACSSync";
            this.chkAutoPACSSync.Size = new System.Drawing.Size(100, 17);
            this.chkAutoPACSSync.TabIndex = 110;
            this.chkAutoPACSSync.Text = "AutoPACSSync";
            this.chkAutoPACSSync.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(203, 509);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 150;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(284, 509);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 160;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpBoxOverride
            // 
            this.grpBoxOverride.Controls.Add(this.chkSavePresentationChangesOverride);
            this.grpBoxOverride.Controls.Add(this.chkConferencePresentedByDefaultOverride);
            this.grpBoxOverride.Controls.Add(this.cbxShowNavBarOverride);
            this.grpBoxOverride.Controls.Add(this.LabelShowNavBarOverride);
            this.grpBoxOverride.Controls.Add(this.btnRemove);
            this.grpBoxOverride.Controls.Add(this.label4);
            this.grpBoxOverride.Controls.Add(this.chkMultiContextsOverride);
            this.grpBoxOverride.Controls.Add(this.chkAutoSavePreviousNextOverride);
            this.grpBoxOverride.Controls.Add(this.label9);
            this.grpBoxOverride.Controls.Add(this.chkDocumentTogetherOverride);
            this.grpBoxOverride.Controls.Add(this.label7);
            this.grpBoxOverride.Controls.Add(this.cbxRuleSetContainerOverride);
            this.grpBoxOverride.Controls.Add(this.chkLoadPatientHistoryOverride);
            this.grpBoxOverride.Controls.Add(this.label1);
            this.grpBoxOverride.Controls.Add(this.chkHideCalendarOverride);
            this.grpBoxOverride.Controls.Add(this.cbxBackgroundThreadOverride);
            this.grpBoxOverride.Controls.Add(this.chkForceScheduledOverride);
            this.grpBoxOverride.Controls.Add(this.label2);
            this.grpBoxOverride.Controls.Add(this.chkAutoPACSSyncOverride);
            this.grpBoxOverride.Controls.Add(this.chkAllowBookingInCloseTimeForWalkinOverride);
            this.grpBoxOverride.Controls.Add(this.chkAutoPopupOrderScanRequisitionOverride);
            this.grpBoxOverride.Controls.Add(this.label3);
            this.grpBoxOverride.Controls.Add(this.cbxTabOverride);
            this.grpBoxOverride.Controls.Add(this.txtTitleOverride);
            this.grpBoxOverride.Controls.Add(this.cbxDWCNameOverride);
            this.grpBoxOverride.Controls.Add(this.chkStatusDependentOverride);
            this.grpBoxOverride.Controls.Add(this.chkReadOnlyOverride);
            this.grpBoxOverride.Controls.Add(this.chkPullContextFromShellOverride);
            this.grpBoxOverride.Controls.Add(this.txtDescriptionOverride);
            this.grpBoxOverride.Controls.Add(this.txtAuthorizationOverride);
            this.grpBoxOverride.Controls.Add(this.btnBrowseOverride);
            this.grpBoxOverride.Controls.Add(this.label5);
            this.grpBoxOverride.Controls.Add(this.pbIconOverride);
            this.grpBoxOverride.Location = new System.Drawing.Point(390, 8);
            this.grpBoxOverride.Name = "grpBoxOverride";
            this.grpBoxOverride.Size = new System.Drawing.Size(398, 492);
            this.grpBoxOverride.TabIndex = 203;
            this.grpBoxOverride.TabStop = false;
            this.grpBoxOverride.Text = "Override Properties";
            // 
            // chkConferencePresentedByDefaultOverride
            // 
            this.chkConferencePresentedByDefaultOverride.AutoSize = true;
            this.chkConferencePresentedByDefaultOverride.Location = new System.Drawing.Point(49, 441);
            this.chkConferencePresentedByDefaultOverride.Name = "chkConferencePresentedByDefaultOverride";
            this.chkConferencePresentedByDefaultOverride.Size = new System.Drawing.Size(184, 17);
            this.chkConferencePresentedByDefaultOverride.TabIndex = 210;
            this.chkConferencePresentedByDefaultOverride.Text = "Conference Presented By Default";
            this.chkConferencePresentedByDefaultOverride.UseVisualStyleBackColor = true;
            this.chkConferencePresentedByDefaultOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // cbxShowNavBarOverride
            // 
            this.cbxShowNavBarOverride.FormattingEnabled = true;
            this.cbxShowNavBarOverride.Items.AddRange(new object[] {
            "Default",
            "Yes",
            "No"});
            this.cbxShowNavBarOverride.Location = new System.Drawing.Point(213, 211);
            this.cbxShowNavBarOverride.Name = "cbxShowNavBarOverride";
            this.cbxShowNavBarOverride.Size = new System.Drawing.Size(158, 21);
            this.cbxShowNavBarOverride.TabIndex = 209;
            this.cbxShowNavBarOverride.SelectedIndexChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // LabelShowNavBarOverride
            // 
            this.LabelShowNavBarOverride.AutoSize = true;
            this.LabelShowNavBarOverride.Location = new System.Drawing.Point(38, 219);
            this.LabelShowNavBarOverride.Name = "LabelShowNavBarOverride";
            this.LabelShowNavBarOverride.Size = new System.Drawing.Size(79, 13);
            this.LabelShowNavBarOverride.TabIndex = 208;
            this.LabelShowNavBarOverride.Text = "Show Nav Bar:";
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(256, 423);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 203;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 13);
            this.label4.TabIndex = 184;
            this.label4.Text = "Description:";
            // 
            // chkMultiContextsOverride
            // 
            this.chkMultiContextsOverride.AutoSize = true;
            this.chkMultiContextsOverride.Location = new System.Drawing.Point(48, 417);
            this.chkMultiContextsOverride.Name = "chkMultiContextsOverride";
            this.chkMultiContextsOverride.Size = new System.Drawing.Size(89, 17);
            this.chkMultiContextsOverride.TabIndex = 200;
            this.chkMultiContextsOverride.Text = "MultiContexts";
            this.chkMultiContextsOverride.UseVisualStyleBackColor = true;
            this.chkMultiContextsOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // chkAutoSavePreviousNextOverride
            // 
            this.chkAutoSavePreviousNextOverride.AutoSize = true;
            this.chkAutoSavePreviousNextOverride.Location = new System.Drawing.Point(48, 394);
            this.chkAutoSavePreviousNextOverride.Name = "chkAutoSavePreviousNextOverride";
            this.chkAutoSavePreviousNextOverride.Size = new System.Drawing.Size(136, 17);
            this.chkAutoSavePreviousNextOverride.TabIndex = 199;
            this.chkAutoSavePreviousNextOverride.Text = "AutoSavePreviousNext";
            this.chkAutoSavePreviousNextOverride.UseVisualStyleBackColor = true;
            this.chkAutoSavePreviousNextOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(38, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 176;
            this.label9.Text = "Tab:";
            // 
            // chkDocumentTogetherOverride
            // 
            this.chkDocumentTogetherOverride.AutoSize = true;
            this.chkDocumentTogetherOverride.Location = new System.Drawing.Point(49, 371);
            this.chkDocumentTogetherOverride.Name = "chkDocumentTogetherOverride";
            this.chkDocumentTogetherOverride.Size = new System.Drawing.Size(118, 17);
            this.chkDocumentTogetherOverride.TabIndex = 198;
            this.chkDocumentTogetherOverride.Text = "DocumentTogether";
            this.chkDocumentTogetherOverride.UseVisualStyleBackColor = true;
            this.chkDocumentTogetherOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(38, 88);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 13);
            this.label7.TabIndex = 178;
            this.label7.Text = "DWCName:";
            // 
            // cbxRuleSetContainerOverride
            // 
            this.cbxRuleSetContainerOverride.FormattingEnabled = true;
            this.cbxRuleSetContainerOverride.Location = new System.Drawing.Point(211, 176);
            this.cbxRuleSetContainerOverride.Name = "cbxRuleSetContainerOverride";
            this.cbxRuleSetContainerOverride.Size = new System.Drawing.Size(159, 21);
            this.cbxRuleSetContainerOverride.TabIndex = 197;
            this.cbxRuleSetContainerOverride.SelectedIndexChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // chkLoadPatientHistoryOverride
            // 
            this.chkLoadPatientHistoryOverride.AutoSize = true;
            this.chkLoadPatientHistoryOverride.Checked = true;
            this.chkLoadPatientHistoryOverride.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLoadPatientHistoryOverride.Location = new System.Drawing.Point(231, 255);
            this.chkLoadPatientHistoryOverride.Name = "chkLoadPatientHistoryOverride";
            this.chkLoadPatientHistoryOverride.Size = new System.Drawing.Size(115, 17);
            this.chkLoadPatientHistoryOverride.TabIndex = 179;
            this.chkLoadPatientHistoryOverride.Text = "LoadPatientHistory";
            this.chkLoadPatientHistoryOverride.UseVisualStyleBackColor = true;
            this.chkLoadPatientHistoryOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 179);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 196;
            this.label1.Text = "RuleSet Container:";
            // 
            // chkHideCalendarOverride
            // 
            this.chkHideCalendarOverride.AutoSize = true;
            this.chkHideCalendarOverride.Location = new System.Drawing.Point(231, 278);
            this.chkHideCalendarOverride.Name = "chkHideCalendarOverride";
            this.chkHideCalendarOverride.Size = new System.Drawing.Size(90, 17);
            this.chkHideCalendarOverride.TabIndex = 182;
            this.chkHideCalendarOverride.Text = "HideCalendar";
            this.chkHideCalendarOverride.UseVisualStyleBackColor = true;
            this.chkHideCalendarOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // cbxBackgroundThreadOverride
            // 
            this.cbxBackgroundThreadOverride.FormattingEnabled = true;
            this.cbxBackgroundThreadOverride.Location = new System.Drawing.Point(211, 134);
            this.cbxBackgroundThreadOverride.Name = "cbxBackgroundThreadOverride";
            this.cbxBackgroundThreadOverride.Size = new System.Drawing.Size(159, 21);
            this.cbxBackgroundThreadOverride.TabIndex = 195;
            this.cbxBackgroundThreadOverride.SelectedIndexChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // chkForceScheduledOverride
            // 
            this.chkForceScheduledOverride.AutoSize = true;
            this.chkForceScheduledOverride.Location = new System.Drawing.Point(48, 278);
            this.chkForceScheduledOverride.Name = "chkForceScheduledOverride";
            this.chkForceScheduledOverride.Size = new System.Drawing.Size(104, 17);
            this.chkForceScheduledOverride.TabIndex = 180;
            this.chkForceScheduledOverride.Text = "ForceScheduled";
            this.chkForceScheduledOverride.UseVisualStyleBackColor = true;
            this.chkForceScheduledOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 13);
            this.label2.TabIndex = 194;
            this.label2.Text = "Background Thread:";
            // 
            // chkAutoPACSSyncOverride
            // 
            this.chkAutoPACSSyncOverride.AutoSize = true;
            this.chkAutoPACSSyncOverride.Checked = true;
            this.chkAutoPACSSyncOverride.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoPACSSyncOverride.Location = new System.Drawing.Point(231, 301);
            this.chkAutoPACSSyncOverride.Name = "chkAutoPACSSyncOverride";
            this.chkAutoPACSSyncOverride.Size = new System.Drawing.Size(100, 17);
            this.chkAutoPACSSyncOverride.TabIndex = 187;
            this.chkAutoPACSSyncOverride.Text = "AutoPACSSync";
            this.chkAutoPACSSyncOverride.UseVisualStyleBackColor = true;
            this.chkAutoPACSSyncOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // chkAllowBookingInCloseTimeForWalkinOverride
            // 
            this.chkAllowBookingInCloseTimeForWalkinOverride.AutoSize = true;
            this.chkAllowBookingInCloseTimeForWalkinOverride.Location = new System.Drawing.Point(49, 347);
            this.chkAllowBookingInCloseTimeForWalkinOverride.Name = "chkAllowBookingInCloseTimeForWalkinOverride";
            this.chkAllowBookingInCloseTimeForWalkinOverride.Size = new System.Drawing.Size(196, 17);
            this.chkAllowBookingInCloseTimeForWalkinOverride.TabIndex = 193;
            this.chkAllowBookingInCloseTimeForWalkinOverride.Text = "AllowBookingInCloseTimeForWalkin";
            this.chkAllowBookingInCloseTimeForWalkinOverride.UseVisualStyleBackColor = true;
            this.chkAllowBookingInCloseTimeForWalkinOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // chkAutoPopupOrderScanRequisitionOverride
            // 
            this.chkAutoPopupOrderScanRequisitionOverride.AutoSize = true;
            this.chkAutoPopupOrderScanRequisitionOverride.Location = new System.Drawing.Point(48, 324);
            this.chkAutoPopupOrderScanRequisitionOverride.Name = "chkAutoPopupOrderScanRequisitionOverride";
            this.chkAutoPopupOrderScanRequisitionOverride.Size = new System.Drawing.Size(182, 17);
            this.chkAutoPopupOrderScanRequisitionOverride.TabIndex = 188;
            this.chkAutoPopupOrderScanRequisitionOverride.Text = "AutoPopupOrderScanRequisition";
            this.chkAutoPopupOrderScanRequisitionOverride.UseVisualStyleBackColor = true;
            this.chkAutoPopupOrderScanRequisitionOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 185;
            this.label3.Text = "Title:";
            // 
            // cbxTabOverride
            // 
            this.cbxTabOverride.Enabled = false;
            this.cbxTabOverride.FormattingEnabled = true;
            this.cbxTabOverride.Location = new System.Drawing.Point(211, 57);
            this.cbxTabOverride.Name = "cbxTabOverride";
            this.cbxTabOverride.Size = new System.Drawing.Size(159, 21);
            this.cbxTabOverride.TabIndex = 173;
            // 
            // txtTitleOverride
            // 
            this.txtTitleOverride.Location = new System.Drawing.Point(211, 109);
            this.txtTitleOverride.MaxLength = 500;
            this.txtTitleOverride.Name = "txtTitleOverride";
            this.txtTitleOverride.Size = new System.Drawing.Size(159, 20);
            this.txtTitleOverride.TabIndex = 175;
            this.txtTitleOverride.TextChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // cbxDWCNameOverride
            // 
            this.cbxDWCNameOverride.FormattingEnabled = true;
            this.cbxDWCNameOverride.Location = new System.Drawing.Point(211, 82);
            this.cbxDWCNameOverride.Name = "cbxDWCNameOverride";
            this.cbxDWCNameOverride.Size = new System.Drawing.Size(159, 21);
            this.cbxDWCNameOverride.TabIndex = 174;
            this.cbxDWCNameOverride.SelectedIndexChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // chkStatusDependentOverride
            // 
            this.chkStatusDependentOverride.AutoSize = true;
            this.chkStatusDependentOverride.Location = new System.Drawing.Point(231, 324);
            this.chkStatusDependentOverride.Name = "chkStatusDependentOverride";
            this.chkStatusDependentOverride.Size = new System.Drawing.Size(109, 17);
            this.chkStatusDependentOverride.TabIndex = 189;
            this.chkStatusDependentOverride.Text = "StatusDependent";
            this.chkStatusDependentOverride.UseVisualStyleBackColor = true;
            this.chkStatusDependentOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // chkReadOnlyOverride
            // 
            this.chkReadOnlyOverride.AutoSize = true;
            this.chkReadOnlyOverride.Location = new System.Drawing.Point(48, 255);
            this.chkReadOnlyOverride.Name = "chkReadOnlyOverride";
            this.chkReadOnlyOverride.Size = new System.Drawing.Size(73, 17);
            this.chkReadOnlyOverride.TabIndex = 177;
            this.chkReadOnlyOverride.Text = "ReadOnly";
            this.chkReadOnlyOverride.UseVisualStyleBackColor = true;
            this.chkReadOnlyOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // chkPullContextFromShellOverride
            // 
            this.chkPullContextFromShellOverride.AutoSize = true;
            this.chkPullContextFromShellOverride.Enabled = false;
            this.chkPullContextFromShellOverride.Location = new System.Drawing.Point(48, 301);
            this.chkPullContextFromShellOverride.Name = "chkPullContextFromShellOverride";
            this.chkPullContextFromShellOverride.Size = new System.Drawing.Size(125, 17);
            this.chkPullContextFromShellOverride.TabIndex = 186;
            this.chkPullContextFromShellOverride.Text = "PullContextFromShell";
            this.chkPullContextFromShellOverride.UseVisualStyleBackColor = true;
            // 
            // txtDescriptionOverride
            // 
            this.txtDescriptionOverride.Enabled = false;
            this.txtDescriptionOverride.Location = new System.Drawing.Point(211, 9);
            this.txtDescriptionOverride.MaxLength = 200;
            this.txtDescriptionOverride.Name = "txtDescriptionOverride";
            this.txtDescriptionOverride.Size = new System.Drawing.Size(159, 20);
            this.txtDescriptionOverride.TabIndex = 171;
            // 
            // txtAuthorizationOverride
            // 
            this.txtAuthorizationOverride.Location = new System.Drawing.Point(211, 33);
            this.txtAuthorizationOverride.MaxLength = 500;
            this.txtAuthorizationOverride.Name = "txtAuthorizationOverride";
            this.txtAuthorizationOverride.Size = new System.Drawing.Size(159, 20);
            this.txtAuthorizationOverride.TabIndex = 172;
            this.txtAuthorizationOverride.TextChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // btnBrowseOverride
            // 
            this.btnBrowseOverride.Location = new System.Drawing.Point(256, 394);
            this.btnBrowseOverride.Name = "btnBrowseOverride";
            this.btnBrowseOverride.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseOverride.TabIndex = 190;
            this.btnBrowseOverride.Text = "Load Icon";
            this.btnBrowseOverride.UseVisualStyleBackColor = true;
            this.btnBrowseOverride.Click += new System.EventHandler(this.btnBrowseOverride_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 181;
            this.label5.Text = "Authorization:";
            // 
            // pbIconOverride
            // 
            this.pbIconOverride.Location = new System.Drawing.Point(341, 394);
            this.pbIconOverride.Name = "pbIconOverride";
            this.pbIconOverride.Size = new System.Drawing.Size(51, 50);
            this.pbIconOverride.TabIndex = 183;
            this.pbIconOverride.TabStop = false;
            // 
            // btnCancelOverride
            // 
            this.btnCancelOverride.Location = new System.Drawing.Point(676, 509);
            this.btnCancelOverride.Name = "btnCancelOverride";
            this.btnCancelOverride.Size = new System.Drawing.Size(112, 25);
            this.btnCancelOverride.TabIndex = 201;
            this.btnCancelOverride.Text = "Cancel";
            this.btnCancelOverride.UseVisualStyleBackColor = true;
            this.btnCancelOverride.Click += new System.EventHandler(this.btnCancelOverride_Click_1);
            // 
            // btnCreateOverrides
            // 
            this.btnCreateOverrides.Enabled = false;
            this.btnCreateOverrides.Location = new System.Drawing.Point(440, 509);
            this.btnCreateOverrides.Name = "btnCreateOverrides";
            this.btnCreateOverrides.Size = new System.Drawing.Size(112, 25);
            this.btnCreateOverrides.TabIndex = 191;
            this.btnCreateOverrides.Text = "Create Overrides";
            this.btnCreateOverrides.UseVisualStyleBackColor = true;
            this.btnCreateOverrides.Click += new System.EventHandler(this.btnCreateOverrides_Click);
            // 
            // btnRemoveOverride
            // 
            this.btnRemoveOverride.Enabled = false;
            this.btnRemoveOverride.Location = new System.Drawing.Point(558, 509);
            this.btnRemoveOverride.Name = "btnRemoveOverride";
            this.btnRemoveOverride.Size = new System.Drawing.Size(112, 25);
            this.btnRemoveOverride.TabIndex = 192;
            this.btnRemoveOverride.Text = "Remove Overrides";
            this.btnRemoveOverride.UseVisualStyleBackColor = true;
            this.btnRemoveOverride.Click += new System.EventHandler(this.btnCancelOverride_Click);
            // 
            // chkSavePresentationChangesOverride
            // 
            this.chkSavePresentationChangesOverride.AutoSize = true;
            this.chkSavePresentationChangesOverride.Location = new System.Drawing.Point(50, 462);
            this.chkSavePresentationChangesOverride.Name = "chkSavePresentationChangesOverride";
            this.chkSavePresentationChangesOverride.Size = new System.Drawing.Size(158, 17);
            this.chkSavePresentationChangesOverride.TabIndex = 211;
            this.chkSavePresentationChangesOverride.Text = "Save Presentation Changes";
            this.chkSavePresentationChangesOverride.UseVisualStyleBackColor = true;
            this.chkSavePresentationChangesOverride.CheckedChanged += new System.EventHandler(this.genericComboBoxOverride_SelectedIndexChanged);
            // 
            // chkSavePresentationChanges
            // 
            this.chkSavePresentationChanges.AutoSize = true;
            this.chkSavePresentationChanges.Location = new System.Drawing.Point(25, 461);
            this.chkSavePresentationChanges.Name = "chkSavePresentationChanges";
            this.chkSavePresentationChanges.Size = new System.Drawing.Size(158, 17);
            this.chkSavePresentationChanges.TabIndex = 210;
            this.chkSavePresentationChanges.Text = "Save Presentation Changes";
            this.chkSavePresentationChanges.UseVisualStyleBackColor = true;
            // 
            // TabFocusOrCreateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(811, 555);
            this.Controls.Add(this.grpBoxRegular);
            this.Controls.Add(this.grpBoxOverride);
            this.Controls.Add(this.btnCancelOverride);
            this.Controls.Add(this.btnCreateOverrides);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRemoveOverride);
            this.Name = "TabFocusOrCreateForm";
            this.Text = "TabFocusOrCreateForm";
            this.grpBoxRegular.ResumeLayout(false);
            this.grpBoxRegular.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.grpBoxOverride.ResumeLayout(false);
            this.grpBoxOverride.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIconOverride)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
