/*
 * Panel that edits one user's speech-server profile: the contexts and input channels kept on the
 * server, a default input channel, and dictation and command grammar lists kept in the user's
 * preferences. One instance is shared through getInstance and counted by numOfReferences, and the
 * working state and server values are static, so every holder sees the same online or offline
 * state. LoadData must run first: it clears the controls, fetches the server values and the
 * grammar file list, then the user's server values and stored grammars. Checking a context lists
 * its matching input channels, and checking a channel adds it to the default drop-down, so loading
 * relies on that event chain. saveValues turns the checked items back into SMUSERVALUES for the
 * server and writes the grammars and default channel into the preference row.
 */
using Infragistics.Win.Misc;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint
{

    /// <summary>
    /// Only reachable through getInstance, because the constructor has no access modifier and is
    /// therefore private. Field initializers such as sSMEnabledUsers run before the constructor
    /// body, which already adds to that list.
    /// </summary>
    public class SmProfileViewer : DataWindowBase.DataWindow
        {

        #region "Properties"
      

        /// <summary>
        /// Returns the server-side values for the user last loaded or prepared for saving; null
        /// until loadUserValuesFromSmServer or saveValues has run.
        /// </summary>
        public Velneto.RISr2.Datastore.WebReference.SMUSERVALUES getSmUserValues()
        {
            return mSMUserValues;
        }

        /// <summary>
        /// Both the getter and the setter enable oth3, the contexts and channels group, only when
        /// online, so even reading the property changes the UI. The backing field is static, so
        /// setting it here also changes Online and Offline for every caller.
        /// </summary>
        public WORKINGSTATE WorkingState
        {
            get
            {
                if (mWorkingState == WORKINGSTATE.Online)
                { oth3.Enabled = true; }
                else
                { oth3.Enabled = false; }
                return mWorkingState;
            }

            set
            {
                mWorkingState = value;
                if (value == WORKINGSTATE.Online)
                { oth3.Enabled = true; }
                else
                { oth3.Enabled = false; }
            }
        }
        #endregion

        #region "Member Fields"
   
        /// <summary>
        /// Shared instance handed out by getInstance. Dispose sets it back to null on the last
        /// release so that the next call builds a new panel.
        /// </summary>
        private static SmProfileViewer _instance = null;

        private Velneto.RISr2.r2Common.Utils.GUIConfiguration mGUIConfig = Velneto.RISr2.r2Common.Utils.GUIConfiguration.getInstance();

        /// <summary>
        /// Counts getInstance calls not yet matched by Dispose. It is static, so it spans all
        /// callers.
        /// </summary>
        private static int numOfReferences = 0;

        /// <summary>
        /// Server values fetched in loadSystemValues; null until the first successful fetch. Its
        /// null check there decides whether the panel goes offline. It is static, so it is kept
        /// across instances.
        /// </summary>
        private static Velneto.RISr2.Datastore.WebReference.SMSERVERVALUES mSMServerValues = null;

        private static Velneto.RISr2.Datastore.RISDataStore mWebServices = null;

        private Velneto.RISr2.Datastore.WebReference.ApplicationUser mApplicationUser = null;

        /// <summary>
        /// Read by markContextsChecked, which needs it set beforehand.
        /// </summary>
        public Velneto.RISr2.SpeechMagic.SMApi.SMUSERVALUES mSMUserValuesFromDB =null;

        public Velneto.RISr2.SpeechMagic.SMApi.SMUSERVALUES mOriginalSMUserValuesFromDB = null;

        private Velneto.RISr2.r2Common.Utils.UserPreferenceContainer mUserPrefsContainer = null;

        /// <summary>
        /// Values for the user being edited. The ItemCheck, CheckedChanged and
        /// SelectionChangeCommitted handlers write lastUpdated on it, so it must be non-null
        /// whenever mUpdateTimeStamp is true.
        /// </summary>
        private Velneto.RISr2.Datastore.WebReference.SMUSERVALUES mSMUserValues = null;

        /// <summary>
        /// Maps InputTypeCoordinates keys to channel descriptions for
        /// lookupInputTypeCoords_ByDescription; emptied on every online load.
        /// </summary>
        private Hashtable mSMServerInputChannelsMap = new Hashtable();

        /// <summary>
        /// Trimmed texts of the contexts currently checked. chklstbxContexts_ItemCheck adds and
        /// removes them, and InsertGrammersIntoGuiControls starts it empty for each load.
        /// </summary>
        private List<string> languages = new List<string>();

        private string mSMUserName = null;
        private const int MAXRETRIES = 3;

        /// <summary>
        /// Tab control cached by ShowSmProfileTab, so that the panel's page can be put back after
        /// it has been removed and no longer has a parent.
        /// </summary>
        private System.Windows.Forms.TabControl mSMTab = null;

        /// <summary>
        /// False while loadUserValues fills the lists, so that checks made by the code do not stamp
        /// lastUpdated; true afterwards, so that user edits do.
        /// </summary>
        private bool mUpdateTimeStamp = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static working state shared by all instances. It starts Online and is switched to
        /// Offline by loadSystemValues when no server values are available.
        /// </summary>
        private static WORKINGSTATE mWorkingState = WORKINGSTATE.Online;
        #endregion

        #region "Constructors"
        /// <summary>
        /// Class constructor.
        /// </summary>
        SmProfileViewer()
            : base()
        {
            Velneto.RISr2.Logging.Logger.Log(101564m,
        $"load Start: {DateTime.Today.TimeOfDay}");

            InitializeComponent();


            ControlEnhancement();

            BackColor = System.Drawing.Color.Transparent;

            this.DWAutoResize = false;
            
            // The static web service reference is reset to the shared data store on every
            // construction.
            mWebServices = Datastore.RISDataStore.getInstance();

            //UI should always be enabled at the start since its webservice check
            //is called when other modules or controls are hit. 
            if (mGUIConfig.SMOnlineSync)
            {
                // Forces Online even when an earlier instance left the static state Offline.
                // Assigning through the property also enables oth3, which the designer creates
                // disabled.
                mWorkingState = WORKINGSTATE.Online;
                this.WorkingState = mWorkingState;
            }

            Velneto.RISr2.Datastore.WebReference.ApplicationUser sma = new Velneto.RISr2.Datastore.WebReference.ApplicationUser();
            // The cached lookup table is merged into a fresh ApplicationUser dataset, so the
            // Select below runs on this local copy.
            sma.Merge(Datastore.RISDataStore.getInstance().getLookupTable(sma.DataSetName));

            // A user's speech user name is added only when the row is flagged SM_ENABLED = 'Y' and
            // the user's preferences also report SMEnabled. InsertGrammersIntoGuiControls later
            // uses this list to tell first-time users apart.
            Velneto.RISr2.Datastore.WebReference.ApplicationUser.APPLICATION_USERRow[] row = (Velneto.RISr2.Datastore.WebReference.ApplicationUser.APPLICATION_USERRow[])sma.APPLICATION_USER.Select(sma.APPLICATION_USER.SM_ENABLEDColumn.ColumnName + " = 'Y'");
            foreach (Velneto.RISr2.Datastore.WebReference.ApplicationUser.APPLICATION_USERRow row0 in row)
            {
                Velneto.RISr2.r2Common.Utils.UserPreferenceContainer prefCont = Velneto.RISr2.r2Common.Utils.UserPreferenceContainer.getInstance(row0.USERID);
                if (prefCont.SMEnabled == true)
                    sSMEnabledUsers.Add(prefCont.SMUser);
            }
            Velneto.RISr2.Logging.Logger.Log(101565m,
            $"Load End: {DateTime.Today.TimeOfDay}");
        }



        #endregion

        #region "Static Methods"

        /// <summary>
        /// Creates the panel on first use and counts every call, including the first. Each caller
        /// must therefore dispose it exactly once for the count to reach the release in Dispose.
        /// </summary>
        public static SmProfileViewer getInstance()
        {
            if (_instance == null)
                _instance = new SmProfileViewer();

            numOfReferences++;

            return _instance;
        }
        #endregion

        /// <summary>
        /// Only the last release really disposes. After three getInstance calls the count is 3; the
        /// first two Dispose calls lower it to 2 and then 1. The third sees 1, resets the count to
        /// 0, clears the controls, disposes the base and nulls _instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Velneto.RISr2.Logging.Logger.Log(101619m);

            if (numOfReferences <= 1)
            {
                numOfReferences = 0;
                //Clears graphical and data member of this user control.
                clearVisualData();

                if (disposing && (components != null))
                {
                    components.Dispose();
                }

                base.Dispose(disposing);
                _instance = null;
            }
            else
            {
                numOfReferences--;
            }
        }

   
        /// <summary>
        /// Group box holding the context and input channel lists; WorkingState keeps it enabled
        /// only while online.
        /// </summary>
        Infragistics.Win.Misc.UltraGroupBox oth3;
        Infragistics.Win.Misc.UltraGroupBox ugbx4;
        System.Windows.Forms.Label lblUser;
        System.Windows.Forms.Label lblUserName;
        Infragistics.Win.Misc.UltraGroupBox ugbx1;
        Infragistics.Win.Misc.UltraGroupBox ugbx7;
        System.Windows.Forms.CheckBox chkbxDictation;
        System.Windows.Forms.CheckBox chkbxCommand;
        System.Windows.Forms.CheckBox chkbxSpelling;
        /// <summary>
        /// Holds the texts of the checked input channels; its text is the default channel that
        /// prepareSaveToDB looks up when saving.
        /// </summary>
        DataWindowBase.CustomControls.Combobox comboxDefaultInputChannel;
        System.Windows.Forms.CheckedListBox chklstbxInputChannels;
        System.Windows.Forms.CheckedListBox chklstbxContexts;
        Infragistics.Win.Misc.UltraGroupBox oth2;
        System.Windows.Forms.TabPage tbPg2;
        System.Windows.Forms.Button btn9;
        System.Windows.Forms.Button btn10;
        System.Windows.Forms.Button btn11;
        System.Windows.Forms.Button btn12;
        System.Windows.Forms.ListBox lstbx5;
        System.Windows.Forms.ListBox lstbx6;
        System.Windows.Forms.TabPage tbPg1;
        System.Windows.Forms.TabControl tbCtrl1;
        System.Windows.Forms.Label label2;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Button btnRemoveDictationGrammar;
        System.Windows.Forms.Button btnAddDictationGrammar;
        System.Windows.Forms.ListBox lstbxDictationGrammars;
        System.Windows.Forms.ListBox lstbxSelectedDictationGrammars;
        System.Windows.Forms.Label label3;
        System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRemoveCommandGrammar;
        private System.Windows.Forms.Button btnAddCommandGrammar;
        private System.Windows.Forms.ListBox lstbxCommandGrammars;
        private System.Windows.Forms.ListBox lstbxSelectedCommandGrammars;
        #region "Public/Private Methods"

        /// <summary>
        /// Static, so this holds the values from the latest successful fetch by any instance; null
        /// before one.
        /// </summary>
        public Velneto.RISr2.Datastore.WebReference.SMSERVERVALUES getSmServerValues()
        {
            return mSMServerValues;
        }

        public string SMUserName
        {
            get { return mSMUserName; }
        }

      
        /// <summary>
        /// Needs LoadData first; before that mUserPrefsContainer is null and this throws
        /// NullReferenceException.
        /// </summary>
        public string getUserPreferences()
        {
            return this.mUserPrefsContainer.getMyUserPreferencesDS().GetXml();
        }

        /// <summary>
        /// Static, so it reflects the last state any instance set.
        /// </summary>
        public static bool Offline
        {
            get { return (mWorkingState == WORKINGSTATE.Offline); }
        }

        public static bool Online
        {
            get { return (mWorkingState == WORKINGSTATE.Online); }
        }

        /// <summary>
        /// Empties every list and the default drop-down, then clears the error text on each control
        /// found by GetControls. It leaves languages and the user fields as they are.
        /// </summary>
        private void clearVisualData()
        {
            comboxDefaultInputChannel.Text = "";
            comboxDefaultInputChannel.Items.Clear();
            chklstbxInputChannels.Items.Clear();
            chklstbxContexts.Items.Clear();
            lstbxDictationGrammars.Items.Clear();
            lstbxCommandGrammars.Items.Clear();
            lstbxSelectedDictationGrammars.Items.Clear();
            lstbxSelectedCommandGrammars.Items.Clear();

            foreach (Control ctrl in DataWindowBase.DWHelpers.ControlHelper.GetControls(this))
            {
                
                    DataWindowBase.ValidationiProvider.MySetError(errProvider, ctrl, "");
                
            }
        }

        /// <summary>
        /// Expects the panel to sit on a TabPage inside a TabControl. A first call with false finds
        /// the page in the tab control, caches the control in mSMTab and removes the page; a later
        /// call with true sees the page without a parent and adds it back to the cached control.
        /// When the page is shown, every direct child is enabled or disabled together according to
        /// SMUserAdministrationEnabled, which needs mGUIConfig to be a SystemConfiguration, or the
        /// cast throws.
        /// </summary>
        public void ShowSmProfileTab(bool aVal)
        {
            if (this.Parent is System.Windows.Forms.TabPage)
            {

                if (this.Parent.Parent is System.Windows.Forms.TabControl)
                {
                    this.mSMTab = (System.Windows.Forms.TabControl)this.Parent.Parent;
                }



                if (this.mSMTab != null)
                {
                    if (aVal)
                    {
                        if (this.Parent.Parent == null)
                        {
                            this.mSMTab.TabPages.Add((System.Windows.Forms.TabPage)this.Parent);
                        }

                        foreach (System.Windows.Forms.Control widget in this.Controls)
                        {
                            if (((Configuration.SystemConfiguration)mGUIConfig).SMUserAdministrationEnabled == true)
                            {
                                widget.Enabled = true;
                            }
                            else
                            {
                                widget.Enabled = false;
                            }
                        }
                    }
                    else
                    {
                        if (this.Parent.Parent != null)
                        {
                            this.mSMTab.TabPages.Remove((System.Windows.Forms.TabPage)this.Parent);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null until LoadData has set the preference container.
        /// </summary>
        public Lib.UserPreferencesDS.SMProfileRow getSMProfileRow()
        {
            if (this.mUserPrefsContainer == null)
            {
                return null;
            }
            else
            {
                return this.mUserPrefsContainer.GetSMProfile;
            }
        }

        /// <summary>
        /// Needs the server values loaded. The match ignores case in the current culture, unlike
        /// the List.Contains check in loadUserValuesFromSmServer, so "ABC" and "abc" count as the
        /// same user only here.
        /// </summary>
        private bool IsSmUserExist(string SmUser)
        {
            string[] Users =
            (getSmServerValues().strarUsers);
            foreach (string user in
                Users)
            {
                if (string.Equals(user, SmUser, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Turns the XML in the row's SM_USER_VALUES column into the SMApi form of the values.
        /// Unknown elements and attributes raise the two handlers, which only print them, and
        /// deserialization carries on. XML that does not fit the type makes Deserialize throw.
        /// </summary>
        private Velneto.RISr2.SpeechMagic.SMApi.SMUSERVALUES getSMUserValues(Velneto.RISr2.Datastore.WebReference.ApplicationUser.APPLICATION_USERRow aUserRow)
        {
            Velneto.RISr2.SpeechMagic.SMApi.SMUSERVALUES res = null;

            System.Xml.Serialization.XmlSerializer x = new
           System.Xml.Serialization.XmlSerializer(typeof(Velneto.RISr2.SpeechMagic.SMApi.SMUSERVALUES));
            // Handle the XmlSerializer's UnknownNode and 
            // UnknownAttribute events.
            x.UnknownNode += new
           System.Xml.Serialization.XmlNodeEventHandler(serializer_UnknownNode);
            x.UnknownAttribute += new
           System.Xml.Serialization.XmlAttributeEventHandler(serializer_UnknownAttribute);


            // A StringReader is used to read the XML document.
            System.IO.StringReader reader = new System.IO.StringReader(aUserRow.SM_USER_VALUES);
            res =
            (Velneto.RISr2.SpeechMagic.SMApi.SMUSERVALUES)x.Deserialize(reader);
            reader.Close();

            return res;

        }

        /// <summary>
        /// Dropping the name makes the next InsertGrammersIntoGuiControls for this user take the
        /// first-time path again, with its existence check and forced change flag.
        /// </summary>
        public void RemoveCurrentUserIDFromList(string SMUserName)
        {
            if (this.sSMEnabledUsers.Contains(SMUserName))
            {
                this.sSMEnabledUsers.Remove(SMUserName);
            }
        }

        /// <summary>
        /// Speech user names already seen in this session; InsertGrammersIntoGuiControls uses
        /// membership here to choose between its first-time and known-user paths.
        /// </summary>
        private List<string> sSMEnabledUsers =
        new List<string>();


        /// <summary>
        /// The order matters. The controls are cleared before anything is added, and the preference
        /// container must exist before loadSystemValues and loadUserValues read the SMProfile row.
        /// The user values also need the contexts and server values that the first call loads.
        /// aApplicationUser must hold at least one APPLICATION_USER row, since the log line reads
        /// row 0.
        /// </summary>
        public void LoadData(Velneto.RISr2.Datastore.WebReference.ApplicationUser aApplicationUser, string SmUser)
        {
            Velneto.RISr2.Logging.Logger.Log(101574m,
                        $"ApplicationUser: {aApplicationUser.APPLICATION_USER[0].USERID.ToString()}");
            this.clearVisualData();

            mApplicationUser = aApplicationUser;
            mSMUserName = SmUser;

            mUserPrefsContainer = Velneto.RISr2.r2Common.Utils.UserPreferenceContainer.getInstance(aApplicationUser);

            loadSystemValues(SmUser);
            loadUserValues(SmUser);
        }

        /// <summary>
        /// Online, a failed fetch is logged and its message kept for the dialog, and the finally
        /// block then reports the failure when no server values exist. Because mSMServerValues is
        /// static, a failure after an earlier success leaves the older values in place, and the
        /// panel stays online. Offline, the user is asked whether to retry.
        /// </summary>
        private void loadSystemValues(string SmUser)
        {
            Velneto.RISr2.Logging.Logger.Log(101614m);

            string exceptionMessage = "";

            if (mWorkingState == WORKINGSTATE.Online)
            {
                try
                {
                    // Assigned before LogSMServerValues runs, so if logging throws, the catch
                    // still runs but finally sees the values and the panel stays online.
                    mSMServerValues = mWebServices.getSMRemoteServerValues();

                    LogSMServerValues(mSMServerValues);
                }
                catch (Exception el)
                {
                    Velneto.RISr2.Logging.Logger.Log(123477m, el.Message);

                    string ExceptionBeginning = "<ExceptionMessage>";
                    string ExceptionEnding = "</ExceptionMessage>";
                    // The server's message is cut from between the ExceptionMessage tags in the
                    // exception text. Text holding "<ExceptionMessage>Timeout</ExceptionMessage>"
                    // gives "Timeout". With no opening tag, IndexOf gives -1 and the start becomes
                    // 17, which fails the check against the tag length of 18, so el.Message is
                    // used instead.
                    int ExceptionBeginningPos = el.ToString().IndexOf(ExceptionBeginning) + ExceptionBeginning.Length;
                    int ExceptionEndingPos = el.ToString().IndexOf(ExceptionEnding);
                    if (ExceptionBeginningPos >= ExceptionBeginning.Length && ExceptionEndingPos >= ExceptionBeginningPos)
                        exceptionMessage = el.ToString().Substring(ExceptionBeginningPos, ExceptionEndingPos - ExceptionBeginningPos);
                    else
                        exceptionMessage = el.Message;
                }
                finally
                {
                    // Runs whether or not the fetch threw. A null here means there are no server
                    // values at all, so the panel is switched offline and disabled before the
                    // message is shown.
                    if (mSMServerValues == null)
                    {
                        mWorkingState = WORKINGSTATE.Offline;
                        this.Enabled = false;

                        //message given showing the connection failure
                        string fmt = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation("Failed to connect to SpeechMagic server. \n Error: {0}");
                        Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(string.Format(fmt, exceptionMessage), false);
                    }

                }

            }
            else
            {
                //Message box asking to retry the speech magic connection
                if (Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("You are currently working offline. Would you like to retry the Speech Magic server connection?",
                "Connect to Speech Server", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    //Attempt to connect agian
                    mWorkingState = WORKINGSTATE.Online;
                    // A yes answer sets Online and repeats the whole method, which also fills the
                    // grammar lists, so this call returns at once. A no answer falls through,
                    // skips the online block and still fills the grammar lists.
                    loadSystemValues(SmUser);
                    return;
                }

            }

            if (mWorkingState == WORKINGSTATE.Online)
            {
                // Re-enabled here because an earlier failure may have disabled the whole panel.
                this.Enabled = true;
                Lib.UserPreferencesDS.SMProfileRow smprof = mUserPrefsContainer.GetSMProfile;

            
                if (mSMServerInputChannelsMap != null)
                {
                    mSMServerInputChannelsMap.Clear();
                }
                else
                {
                    mSMServerInputChannelsMap = new Hashtable();
                }

                //User Setup - display the SM user name
                lblUserName.Text = SmUser;

                // chklstbxContexts is Sorted, so contexts appear in text order, not in server
                // order.
                if ((mSMServerValues != null) && (mSMServerValues.strarContexts != null) && (mSMServerValues.strarContexts.Length != 0))
                {
                    foreach (string ctx in mSMServerValues.strarContexts)
                    {
                        chklstbxContexts.Items.Add(ctx);
                    }
                }

                
            }

            // The file schema comes from the logged-in user's details, not from the user being
            // edited. Each configuration file name goes into both available lists, and
            // loadUserValueListBoxesFromDB later moves the user's chosen ones across.
            decimal FILE_SCHEMA = Velneto.RISr2.r2Common.Utils.UserContext.getInstance().userDetail.APPLICATION_USER[0].FILE_SCHEMA;
            Velneto.RISr2.Datastore.WebReference.ConfigurationFileList configList =
                Datastore.RISDataStore.getInstance().getConfigurationFileListByType("SPEECHMAGIC",FILE_SCHEMA);

            foreach (Velneto.RISr2.Datastore.WebReference.ConfigurationFileList.CONFIGURATION_FILERow file in
                configList.CONFIGURATION_FILE.Rows)
            {
                this.lstbxDictationGrammars.Items.Add(file.NAME);
                this.lstbxCommandGrammars.Items.Add(file.NAME);
            }
        }

        /// <summary>
        /// mUpdateTimeStamp stays off while the lists are filled, because checking items in code
        /// fires the ItemCheck handlers, which would otherwise stamp lastUpdated. If loading
        /// throws, it stays off. Offline, nothing is loaded here.
        /// </summary>
        private void loadUserValues(string SmUser)
        {
            Velneto.RISr2.Logging.Logger.Log(101615m);

            if (mWorkingState == WORKINGSTATE.Online)
            {
                this.mUpdateTimeStamp = false;
                loadUserValuesFromSmServer(SmUser);
                this.mUpdateTimeStamp = true;
            }
        }

        private void loadUserValuesFromSmServer(string SmUser)
        {
            Velneto.RISr2.Logging.Logger.Log(101617m);
            // Grammars are loaded first; they come from the preferences and do not need the server
            // user.
            InsertGrammersIntoGuiControls(mUserPrefsContainer.GetSMProfile, SmUser);

            Lib.UserPreferencesDS.SMProfileRow aSmProfile =
            mUserPrefsContainer.GetSMProfile;

            int index = 0;
            // Exact, case-sensitive match. A user not on the server gets an empty SMUSERVALUES, so
            // the loops below find nothing to check.
            List<string> sm_Users = new List<string>(mSMServerValues.strarUsers);
            if (sm_Users.Contains(SmUser))
            {
                try
                {
                    mSMUserValues = mWebServices.getSMRemoteUserValues(SmUser);
                    LogSMUserValues(mSMUserValues, "loadUserValuesFromSmServer");
                }
                catch (Exception e)
                {
                    Velneto.RISr2.Logging.Logger.Log(123478m, e.Message);
                    throw;
                }
            }
            else
            {
                try
                {
                    mSMUserValues = new Velneto.RISr2.Datastore.WebReference.SMUSERVALUES();
                }
                catch
                {
                    throw;
                }
            }

            if (mSMUserValues.strarContexts != null)
            {
                foreach (string ctxt in mSMUserValues.strarContexts)
                {
                    // Each SetItemChecked fires chklstbxContexts_ItemCheck, which adds the
                    // context's channels to chklstbxInputChannels; that must happen before the
                    // channel loop below can find them.
                    index = chklstbxContexts.Items.IndexOf(ctxt);

                    if (!(index < 0))
                    {
                        chklstbxContexts.SetItemChecked(index, true);
                    }
                    else
                    {
                        // A context that the user has but the server list lacks stops the load
                        // with an exception, so the later channels and the default are not set.
                        throw new Exception("Context is invalid or no longer exists on the SMServer");
                    }
                }
            }

            if (mSMUserValues.smuserchannels != null)
            {
                foreach (Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2 inp in mSMUserValues.smuserchannels)
                {
                    // Channels are matched by their InputChannelHelper text. One that is not
                    // listed, for example because its context is not checked, is skipped. Checking
                    // one that is listed fires chklstbxInputChannels_ItemCheck, which adds it to
                    // the default drop-down.
                    index = chklstbxInputChannels.Items.IndexOf(
                        InputChannelHelper.ToString(inp)
                        );
                    if (!(index < 0))
                    {
                        chklstbxInputChannels.SetItemChecked(index, true);
                    }
                }
            }

            // Runs last, when the drop-down already holds the checked channels it can select from.
            selectDefaultInputChannel(mUserPrefsContainer.GetSMProfile);
        }

      
        /// <summary>
        /// Reuses mSMUserValues, or a new object when none was loaded, and replaces its smuserinfo
        /// with a new object, so only the fields set below carry values from this method.
        /// </summary>
        private Velneto.RISr2.Datastore.WebReference.SMUSERVALUES prepareSaveToSmServer(
            Velneto.RISr2.Datastore.WebReference.ApplicationUser
            aApplicationUser, List<Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2> wInputs)
        {
            string aLogString = $"ApplicationUser: {aApplicationUser.APPLICATION_USER[0].USERID.ToString()}\r\n\r\n";
            foreach (Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2 cx in wInputs)
            {
                aLogString = aLogString + cx.ToString() + "\r\n";

            }
            Velneto.RISr2.Logging.Logger.Log(101601m, aLogString);
            if (mSMUserValues == null)
                mSMUserValues = new Velneto.RISr2.Datastore.WebReference.SMUSERVALUES();

            mSMUserValues.smuserinfo = new Velneto.RISr2.Datastore.WebReference.SMUSERINFO();
            // Gender key 1 gives 2, and any other key gives 1.
            mSMUserValues.smuserinfo.lGender = ((int)aApplicationUser.PERSON[0].GENDER_KEY) == 1 ? 2 : 1;
            mSMUserValues.smuserinfo.szFullName =
            Lib.StringHelpers.deriveSpeechMagicFullNameFieldFromApplicationUser(
            aApplicationUser.APPLICATION_USER[0]["" + aApplicationUser.APPLICATION_USER.USERIDColumn.ColumnName].ToString(),
            aApplicationUser.PERSON[0].FIRST_NAME,
            (aApplicationUser.PERSON[0].IsMIDDLE_NAMENull() == true) ?
            string.Empty : aApplicationUser.PERSON[0].MIDDLE_NAME,
            aApplicationUser.PERSON[0].LAST_NAME);

            mSMUserValues.smusername = mSMUserName;
            // The password is set to the user name itself.
            mSMUserValues.smuserpassword = mSMUserValues.smusername;

           

            if (chklstbxContexts.CheckedItems.Count == 0)
            {
                mSMUserValues.strarContexts = new string[] { };
                // With no context checked, the server gets an empty array and the profile's
                // Context becomes empty.
                mUserPrefsContainer.GetSMProfile.Context = "";
            }
            else
            {
                List<string> sm_contexts = new List<string>();
                foreach (object ctx in chklstbxContexts.CheckedItems)
                {
                    // Each checked context also overwrites the profile's Context, so it ends as
                    // the last checked item. With "A" and "B" checked, strarContexts is ["A", "B"]
                    // and Context is "B".
                    sm_contexts.Add(mUserPrefsContainer.GetSMProfile.Context = ctx.ToString());
                   
                }
                mSMUserValues.strarContexts = sm_contexts.ToArray();
            }

            // Replaces the user's channels with the ones saveValues matched from the checked list.
            mSMUserValues.smuserchannels =  wInputs.ToArray();

            mSMUserValues.smuserinfo.bRecognitionRights = true;

            return mSMUserValues;
        }

        /// <summary>
        /// Writes the channel arrays, the default channel and both grammar lists into the user's
        /// SMProfile row, and records the speech user name on the preference container.
        /// </summary>
        private void prepareSaveToDB(List<int>
            wBandwidths, List<int> wResolutions, List<int> wTypes)
        {
            string aLogString = "";
            foreach (int bw in wBandwidths)
            {
                aLogString = aLogString + "BandWidth: " + bw.ToString() + "\r\n";
            }

            foreach (int res in wResolutions)
            {
                aLogString = aLogString + "Resolutiion: " + res.ToString() + "\r\n";
            }

            foreach (int type in wTypes)
            {
                aLogString = aLogString + "Type: " + type.ToString() + "\r\n";
            }
            Velneto.RISr2.Logging.Logger.Log(101605m, aLogString);
            
            Lib.UserPreferencesDS.SMProfileRow aSmProfile = mUserPrefsContainer.GetSMProfile;

            mUserPrefsContainer.SMUser = this.mSMUserName;
            
            aSmProfile.InputChannelBandwidthArray = wBandwidths.ToArray();
            aSmProfile.InputChannelResolutionArray = wResolutions.ToArray();
            aSmProfile.InputChannelTypeArray = wTypes.ToArray();

            // The default channel is looked up by its text among mSMUserValues.smuserchannels. A
            // match copies its bandwidth, resolution, type and language into the row and stops the
            // loop. An empty drop-down sets the first three to -1, and a non-empty text that
            // matches no channel leaves the row's values unchanged. This step is skipped when no
            // user values exist.
            if (mSMUserValues != null)
            {
                foreach (var input in this.mSMUserValues.smuserchannels)
                {
                    string aInput = InputChannelHelper.ToString(input);
                    if (aInput== comboxDefaultInputChannel.Text)
                    {
                        
                        populateSMProfileRowInputChannel(ref aSmProfile, input);
                        break;
                    }
                    else if (comboxDefaultInputChannel.Text == "")
                    {
                        aSmProfile.InputChannelBandWidth =
                        aSmProfile.InputChannelResolution =
                        aSmProfile.InputChannelType = -1;
                    }
                }
            }
            // The selected lists are saved in their displayed, sorted order. One list is reused
            // for both grammar kinds and cleared between them.
            List<string> commandGrammars = new List<string>();
            foreach (object selectedGrammar in lstbxSelectedDictationGrammars.Items)
            {
                commandGrammars.Add((string)selectedGrammar);
            }

            aSmProfile.dictationGrammars = commandGrammars.ToArray();

            commandGrammars.Clear();
            foreach (object selectedGrammar in lstbxSelectedCommandGrammars.Items)
            {
                commandGrammars.Add((string)selectedGrammar);
            }

            aSmProfile.commandGrammars = commandGrammars.ToArray();

            commandGrammars.Clear();

        }

        /// <summary>
        /// Collects every server channel whose text equals a checked item, so a description shared
        /// by two server channels adds both. Online, prepareSaveToSmServer turns the checks into
        /// the values returned; offline, the result is null and only the preference row is written.
        /// Server values must be loaded whenever any channel is checked.
        /// </summary>
        public Velneto.RISr2.Datastore.WebReference.SMUSERVALUES saveValues(Velneto.RISr2.Datastore.WebReference.ApplicationUser aApplicationUser)
        {
            Velneto.RISr2.Logging.Logger.Log(101575m, $"ApplicationUser: {aApplicationUser.APPLICATION_USER[0].USERID.ToString()}");

            List<Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2> chosenSMInputChannels = new List<Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2>();

            List<int> bandwidthList = new List<int>();
            List<int> resolutionList = new List<int>();
            List<int> typeList = new List<int>();

            foreach (int checkedIndex in chklstbxInputChannels.CheckedIndices)
            {
                foreach (Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2 aSMInputChannel in mSMServerValues.smallchannels)
                {
                    if (InputChannelHelper.ToString(aSMInputChannel).Equals(chklstbxInputChannels.Items[checkedIndex]))
                    {
                        chosenSMInputChannels.Add(aSMInputChannel);
                    }
                }
            }
            Velneto.RISr2.Datastore.WebReference.SMUSERVALUES result = null;
            if (mWorkingState == WORKINGSTATE.Online)
            {
                result = prepareSaveToSmServer(aApplicationUser,
                chosenSMInputChannels);

                LogSMUserValues(result, "prepareSaveToSmServer");
            }
            

            prepareSaveToDB(bandwidthList, resolutionList, typeList);

            return result;
        }

      
        /// <summary>
        /// Compares exactly, with case, against the server's users. When online and the user is
        /// found, the delete call decides the result: true only when it answers "OK". When the user
        /// is not found, or when offline, it returns true without a call. Failures are logged and
        /// rethrown.
        /// </summary>
        public bool deleteSmUser(string aUser)
        {

            string aLogString = "";
            aLogString = aLogString + aUser + "\r\n";
            Velneto.RISr2.Logging.Logger.Log(101576m, aLogString);

            foreach (string user in mSMServerValues.strarUsers)
            {
                if (user == aUser)
                {
                    if (mWorkingState == WORKINGSTATE.Online)
                    {
                        try
                        {
                            string ret = Datastore.RISDataStore.getInstance().deleteSMRemoteUsers(aUser);
                            if (ret != "OK")
                                return false;
                            else
                                return true;

                        }
                        catch (Exception e)
                        {
                            Velneto.RISr2.Logging.Logger.Log(123481m, e.Message);
                            throw;
                        }
                    }
                }
            }
            return true;



        }
        #endregion

        #region "Event Handlers"
       

       

        /// <summary>
        /// Moves the highlighted selected grammars back to the available list and marks the data
        /// window changed once per moved item, so nothing highlighted means no change flag. Items
        /// are removed only after the loop, because removing them while enumerating SelectedItems
        /// would change that collection.
        /// </summary>
        private void btnRemoveDictationGrammar_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101583m);

            ArrayList removedItems = new ArrayList();
            foreach (object selectedItem in this.lstbxSelectedDictationGrammars.SelectedItems)
            {
                this.lstbxDictationGrammars.Items.Add(selectedItem);
                DataWindowBase.DWHelpers.ControlHelper.FindDWC(this).dwTabs1_ChangesMade(this, null);
                DataWindowBase.DWHelpers.ControlHelper.FindDWC(this).SetHasChanges(true);
                removedItems.Add(selectedItem);
            }

            foreach (object removedItem in removedItems)
            {
                this.lstbxSelectedDictationGrammars.Items.Remove(removedItem);
                
            }
            
        }

        /// <summary>
        /// Same pattern in the other direction: highlighted available grammars go to the selected
        /// list.
        /// </summary>
        private void btnAddDictationGrammar_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101584m);

            ArrayList removedItems = new ArrayList();
            foreach (object selectedItem in this.lstbxDictationGrammars.SelectedItems)
            {
                this.lstbxSelectedDictationGrammars.Items.Add(selectedItem);
                DataWindowBase.DWHelpers.ControlHelper.FindDWC(this).dwTabs1_ChangesMade(this, null);
                DataWindowBase.DWHelpers.ControlHelper.FindDWC(this).SetHasChanges(true);
                removedItems.Add(selectedItem);
            }

            foreach (object removedItem in removedItems)
            {
                this.lstbxDictationGrammars.Items.Remove(removedItem);
                
            }
            
        }

        /// <summary>
        /// Selects every item, which works because the list allows multiple selection, then reuses
        /// the single add handler.
        /// </summary>
        private void btnAddAllDictationGrammars_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101586m);

            for (int i = 0; i < this.lstbxDictationGrammars.Items.Count; i++)
            {
                this.lstbxDictationGrammars.SetSelected(i, true);
            }

            btnAddDictationGrammar_Click(sender, e);
            
        }

        /// <summary>
        /// Selects every chosen grammar, then reuses the single remove handler.
        /// </summary>
        private void btnRemoveAllDictationGrammars_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101587m);

            for (int i = 0; i < this.lstbxSelectedDictationGrammars.Items.Count; i++)
            {
                this.lstbxSelectedDictationGrammars.SetSelected(i, true);
            }

            btnRemoveDictationGrammar_Click(sender, e);
        }

        /// <summary>
        /// Same move pattern as the dictation handlers, applied to the command lists.
        /// </summary>
        private void btnAddCommandGrammar_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101592m);

            ArrayList removedItems = new ArrayList();
            foreach (object selectedItem in this.lstbxCommandGrammars.SelectedItems)
            {
                this.lstbxSelectedCommandGrammars.Items.Add(selectedItem);
                DataWindowBase.DWHelpers.ControlHelper.FindDWC(this).dwTabs1_ChangesMade(this, null);
                DataWindowBase.DWHelpers.ControlHelper.FindDWC(this).SetHasChanges(true);
                removedItems.Add(selectedItem);
            }

            foreach (object removedItem in removedItems)
            {
                this.lstbxCommandGrammars.Items.Remove(removedItem);
              
            }

            
        }

        private void btnRemoveCommandGrammar_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101593m);

            ArrayList removedItems = new ArrayList();
            foreach (object selectedItem in this.lstbxSelectedCommandGrammars.SelectedItems)
            {
                this.lstbxCommandGrammars.Items.Add(selectedItem);
                DataWindowBase.DWHelpers.ControlHelper.FindDWC(this).dwTabs1_ChangesMade(this, null);
                DataWindowBase.DWHelpers.ControlHelper.FindDWC(this).SetHasChanges(true);
                removedItems.Add(selectedItem);

            }

            foreach (object removedItem in removedItems)
            {
                this.lstbxSelectedCommandGrammars.Items.Remove(removedItem);
            }
               
        }

        private void btnAddAllCommandGrammars_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101594m);

            for (int i = 0; i < this.lstbxCommandGrammars.Items.Count; i++)
            {
                this.lstbxCommandGrammars.SetSelected(i, true);
            }

            btnAddCommandGrammar_Click(sender, e);
        }

        private void btnRemoveAllCommandGrammars_Click(object sender, EventArgs e)
        {
            Velneto.RISr2.Logging.Logger.Log(101596m);

            for (int i = 0; i < this.lstbxSelectedCommandGrammars.Items.Count; i++)
            {
                this.lstbxSelectedCommandGrammars.SetSelected(i, true);
            }

            btnRemoveCommandGrammar_Click(sender, e);
        }

        /// <summary>
        /// ItemCheck fires before the box changes, so e.NewValue is the coming state. Checking adds
        /// the channel text to the default drop-down once. Unchecking removes it and blanks the
        /// drop-down text if it was the default. With a null sender, these updates are skipped and
        /// only the timestamp is stamped when enabled.
        /// </summary>
        private void chklstbxInputChannels_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (mUpdateTimeStamp)
                this.mSMUserValues.lastUpdated = System.DateTime.Now;

            if (e.NewValue == CheckState.Checked)
            {
                if (sender != null)
                {
                    if (!comboxDefaultInputChannel.Items.Contains(
                                    chklstbxInputChannels.Items[e.Index]))
                    {
                        comboxDefaultInputChannel.Items.Add(
                                        chklstbxInputChannels.Items[e.Index]);
                    }
                }
            }
            else if (e.NewValue == CheckState.Unchecked)
            {
                if (sender != null)
                {
                    if (comboxDefaultInputChannel.Items.Contains(
                                                          chklstbxInputChannels.Items[e.Index]))
                    {
                        comboxDefaultInputChannel.Items.Remove(
                                        chklstbxInputChannels.Items[e.Index]);


                        if (comboxDefaultInputChannel.Text == chklstbxInputChannels.Items[e.Index].ToString())
                            comboxDefaultInputChannel.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Walks the map's keys and returns the first whose value's text equals descr; null when
        /// descr is null or nothing matches.
        /// </summary>
        private InputTypeCoordinates lookupInputTypeCoords_ByDescription(string descr)
        {
            InputTypeCoordinates coords = null;
            IEnumerator i = mSMServerInputChannelsMap.Keys.GetEnumerator();
            while (i.MoveNext())
            {
                object aKey = (object)i.Current;

                if (aKey != null)
                {
                    string aValue = mSMServerInputChannelsMap[aKey].ToString();
                    if ((descr != null) && (descr.Equals(aValue)))
                    {

                        coords = (InputTypeCoordinates)aKey;
                        break;
                    }
                }
            }
            return coords;
        }

        /// <summary>
        /// The context text is trimmed and tracked in languages, so checking an already tracked
        /// text adds nothing. A channel belongs to a context when its szLanguage, or the
        /// description reached through the two language lookups, occurs anywhere in the context
        /// text. A context containing "Austrian German" also contains "German", so channels of both
        /// languages are listed. Server values must be loaded.
        /// </summary>
        private void chklstbxContexts_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if(mUpdateTimeStamp)
            this.mSMUserValues.lastUpdated = System.DateTime.Now;
            string val = chklstbxContexts.Items[e.Index].ToString().Trim();
            if (e.NewValue == CheckState.Checked)
            {
                if (!languages.Contains(val))
                {
                    languages.Add(val);
                    for (int i = 0; i < mSMServerValues.smallchannels.Length; i++)
                    {
                        if (val.Contains(mSMServerValues.smallchannels[i].szLanguage) ||
                           val.Contains(lookupSMApi_LanguageDescr_BySMApiLanguageID(lookupSMApi_LanguageID_ByNonSMApiLanguageID(mSMServerValues.smallchannels[i].enLanguage))))
                        {
                            chklstbxInputChannels.Items.Add(InputChannelHelper.ToString(mSMServerValues.smallchannels[i]));
                        }
                    }
                }
            }
            else
            {
                if (languages.Contains(val))
                {
                    languages.Remove(val);
                    for (int i = 0; i < mSMServerValues.smallchannels.Length; i++)
                    {
                        if (val.Contains(mSMServerValues.smallchannels[i].szLanguage) ||
                           val.Contains(lookupSMApi_LanguageDescr_BySMApiLanguageID(lookupSMApi_LanguageID_ByNonSMApiLanguageID(mSMServerValues.smallchannels[i].enLanguage))))
                        {
                            // Unchecked before removal, so that chklstbxInputChannels_ItemCheck
                            // also drops it from the default drop-down.
                            chklstbxInputChannels.SetItemChecked(
                                chklstbxInputChannels.Items.IndexOf(InputChannelHelper.ToString(mSMServerValues.smallchannels[i])), false);
                            chklstbxInputChannels.Items.Remove(InputChannelHelper.ToString(mSMServerValues.smallchannels[i]));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A new default only stamps lastUpdated; the choice is read from the drop-down text when
        /// saving.
        /// </summary>
        private void comboxDefaultInputChannel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (mUpdateTimeStamp)
                this.mSMUserValues.lastUpdated = System.DateTime.Now;                                  
        }

        // Display the Unknown Node event.
        private void serializer_UnknownNode
        (object sender, System.Xml.Serialization.XmlNodeEventArgs e)
        {
            Console.WriteLine("Unknown Node:" + e.Name + "\t" + e.Text);
        }

        // Display the Unknown Attribute event.
        private void serializer_UnknownAttribute
        (object sender, System.Xml.Serialization.XmlAttributeEventArgs e)
        {
            System.Xml.XmlAttribute attr = e.Attr;
            Console.WriteLine("Unknown attribute " +
            attr.Name + "= '" + attr.Value + "'");
        }
        #endregion

        /// <summary>
        /// Shared by the dictation, command and spelling boxes; it only stamps lastUpdated.
        /// </summary>
        private void chkbxDictation_CheckedChanged(object sender, EventArgs e)
        {
            if (mUpdateTimeStamp)
                this.mSMUserValues.lastUpdated = System.DateTime.Now;
        }

        /// <summary>
        /// Runs on every layout pass, passing each caption through ApplyTranslation again each
        /// time.
        /// </summary>
        private void SmProfileViewer_Layout(object sender, LayoutEventArgs e)
        {
            btn10.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(btn10.Text, true);
            btn11.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(btn11.Text, true);
            btn12.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(btn12.Text, true);
            btn9.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(btn9.Text, true);
            chkbxCommand.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(chkbxCommand.Text, true);
            chkbxDictation.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(chkbxDictation.Text, true);
            chkbxSpelling.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(chkbxSpelling.Text, true);
            label1.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(label1.Text, true);
            label2.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(label2.Text, true);
            label3.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(label3.Text, true);
            label4.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(label4.Text, true);
            lblUser.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(lblUser.Text, true);
            oth2.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(oth2.Text, true);
            oth3.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(oth3.Text, true);
            tbPg1.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(tbPg1.Text, true);
            tbPg2.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(tbPg2.Text, true);
            ugbx1.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(ugbx1.Text, true);
            ugbx4.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(ugbx4.Text, true);
            ugbx7.Text = Velneto.RISr2.r2Common.ControlIntercept.GUIIntercept.ApplyTranslation(ugbx7.Text, true);


        }

        /// <summary>
        /// Stores the enum's underlying number.
        /// </summary>
        public static int lookupSMProfile_Bandwidth_ByNonSMApiBandwidth(Datastore.WebReference.SMBANDWIDTH aBandwidth)
        {
            return Convert.ToInt32(aBandwidth);
        }

        /// <summary>
        /// Maps between the two enum types by member name; any other value becomes unknown.
        /// </summary>
        public static Velneto.RISr2.SpeechMagic.SMApi.SMBANDWIDTH lookupSMApi_Bandwidth_ByNonSMApiBandwidth(Datastore.WebReference.SMBANDWIDTH aBandwidth)
        {
            switch (aBandwidth)
            {
                case Datastore.WebReference.SMBANDWIDTH.SMBANDWIDTH_UNKNOWN:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMBANDWIDTH.SMBANDWIDTH_UNKNOWN;
                case Datastore.WebReference.SMBANDWIDTH.SMBANDWIDTH_BROADBAND:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMBANDWIDTH.SMBANDWIDTH_BROADBAND;
                case Datastore.WebReference.SMBANDWIDTH.SMBANDWIDTH_NARROWBAND:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMBANDWIDTH.SMBANDWIDTH_NARROWBAND;
                default:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMBANDWIDTH.SMBANDWIDTH_UNKNOWN;
            }
           
        }

        private static int lookupSMProfile_Resolution_ByNonSMApiResolution(Datastore.WebReference.SMRESOLUTION aResolution)
        {
            return Convert.ToInt32(aResolution);
        }

        /// <summary>
        /// Maps by member name; any other value becomes unknown.
        /// </summary>
        public static Velneto.RISr2.SpeechMagic.SMApi.SMRESOLUTION lookupSMApi_Resolution_ByNonSMApiResolution(Datastore.WebReference.SMRESOLUTION aResolution)
        {
            switch (aResolution)
            {
                case Datastore.WebReference.SMRESOLUTION.SMRESOLUTION_UNKNOWN:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMRESOLUTION.SMRESOLUTION_UNKNOWN;
                case Datastore.WebReference.SMRESOLUTION.SMRESOLUTION_ULAW:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMRESOLUTION.SMRESOLUTION_ULAW;
                case Datastore.WebReference.SMRESOLUTION.SMRESOLUTION_16BIT:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMRESOLUTION.SMRESOLUTION_16BIT;
                case Datastore.WebReference.SMRESOLUTION.SMRESOLUTION_8BIT:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMRESOLUTION.SMRESOLUTION_8BIT;
                default:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMRESOLUTION.SMRESOLUTION_UNKNOWN;
            }
        }

        private static int lookupSMProfile_InputChannelType_ByNonSMApiInputChannelType(Datastore.WebReference.SMINPUTCHANNEL anInputChannel)
        {
            return InputTypeCoordinates.getInputChannelTypeByNonSMApiInputChannel(anInputChannel);
        }


        /// <summary>
        /// Copies the channel's bandwidth, resolution, type and language into the row as numbers,
        /// and logs each input value beside the stored one.
        /// </summary>
        private
        static void populateSMProfileRowInputChannel(ref Lib.UserPreferencesDS.SMProfileRow aSmProfile, Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2 input)
        {
            aSmProfile.InputChannelBandWidth =
                lookupSMProfile_Bandwidth_ByNonSMApiBandwidth(input.enBandWidth);
            Velneto.RISr2.Logging.Logger.Log(123485m,
                                    $"input Bandwidth value is " + input.enBandWidth.ToString() + " SmProfile Bandwidth value is " + aSmProfile.InputChannelBandWidth.ToString());

            aSmProfile.InputChannelResolution =
                lookupSMProfile_Resolution_ByNonSMApiResolution(input.enResolution);
            Velneto.RISr2.Logging.Logger.Log(123485m,
                        $"input Resolution value is " + input.enResolution.ToString() + " SmProfile Resolution value is " + aSmProfile.InputChannelResolution.ToString());

            aSmProfile.InputChannelType =
                lookupSMProfile_InputChannelType_ByNonSMApiInputChannelType(input.enInputChannelType);
            Velneto.RISr2.Logging.Logger.Log(123485m,
            $"input ChannelType value is " + input.enInputChannelType.ToString() + " SmProfile ChannelType value is " + aSmProfile.InputChannelType.ToString());

            aSmProfile.Language =
                lookupSMProfile_Language_ByNonSMApiLanguageID(input.enLanguage);
            Velneto.RISr2.Logging.Logger.Log(123485m,
            $"input Language value is " + input.enLanguage.ToString() + " SmProfile Language value is " + aSmProfile.Language.ToString());
        }

        /// <summary>
        /// Returns a fixed number per channel kind: push-to-talk gives 2, undefined gives -1, and
        /// tape or any unlisted kind gives 0.
        /// </summary>
        public static int lookupInputTypeCoords_InputChannelType_BySMApiInputChannel(Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL
            anInputChannel)
        {
            switch (anInputChannel)
            {
                case SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_CHANNEL_UNDEFINED:
                    return -1;
                case SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_NONE:
                    return 1;
                case SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_PUSH_TO_TALK:
                    return 2;
                case SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_PUSH_TO_TALK_NEO:
                    return 3;
                case SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_SAPI:
                    return 4;
                case SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_FREE_SPEECH:
                    return 5;
                case SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_TAPE:
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Maps by member name; unlisted values become tape.
        /// </summary>
        public static Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL
            lookupSMApi_InputChannel_ByNonSMApiInputChannel(Datastore.WebReference.SMINPUTCHANNEL anInputChannel)
        {
            switch (anInputChannel)
            {
                case Datastore.WebReference.SMINPUTCHANNEL.SMINPUT_CHANNEL_UNDEFINED:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_CHANNEL_UNDEFINED;
                case Datastore.WebReference.SMINPUTCHANNEL.SMINPUT_NONE:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_NONE;
                case Datastore.WebReference.SMINPUTCHANNEL.SMINPUT_PUSH_TO_TALK_NEO:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_PUSH_TO_TALK_NEO;
                case Datastore.WebReference.SMINPUTCHANNEL.SMINPUT_PUSH_TO_TALK:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_PUSH_TO_TALK;
                case Datastore.WebReference.SMINPUTCHANNEL.SMINPUT_TAPE:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_TAPE;
                case Datastore.WebReference.SMINPUTCHANNEL.SMINPUT_FREE_SPEECH:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_FREE_SPEECH;
                case Datastore.WebReference.SMINPUTCHANNEL.SMINPUT_SAPI:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_SAPI;
                default:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL.SMINPUT_TAPE;
            }
        }


        private int markInputChannelsChecked(
            Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL2[] smInputChannelsFromDB)
        {
            int minCheckedIndex = -1;

            for (int i = 0; i < smInputChannelsFromDB.Length; i++)
            {
                if (chklstbxInputChannels.Items.IndexOf(InputChannelHelper.ToString(smInputChannelsFromDB[0])) > -1)
                {
                    chklstbxInputChannels.SetItemChecked(
                        chklstbxInputChannels.Items.IndexOf(InputChannelHelper.ToString(smInputChannelsFromDB[i])),
                        true);
                    minCheckedIndex = chklstbxInputChannels.Items.IndexOf(InputChannelHelper.ToString(smInputChannelsFromDB[0]));
                }
            }
            return minCheckedIndex;
        }

        /// <summary>
        /// FindStringExact ignores case, so "Tape" is not added when "TAPE" is already listed.
        /// </summary>
        private void addInputChannelDescrToDefaultInputhannelDropdownList(
           string channelDescr)
        {
            //Add this input channel descr to the drop-down list
            if (comboxDefaultInputChannel.FindStringExact(channelDescr) < 0)
            {
                comboxDefaultInputChannel.Items.Add(
                    channelDescr);
            }
        }


        /// <summary>
        /// A negative index means nothing is checked and leaves the list alone; otherwise the item
        /// is highlighted and scrolled to the top.
        /// </summary>
        private void scrollInputChannelListToFirstCheckedItem(
            int minIndexOfTheseInputChannelsInTheCheckedListBox)

        {
            //highlight the first checked item
            if (minIndexOfTheseInputChannelsInTheCheckedListBox >= 0)
            {
                chklstbxInputChannels.SetSelected(minIndexOfTheseInputChannelsInTheCheckedListBox, true);
                chklstbxInputChannels.TopIndex = minIndexOfTheseInputChannelsInTheCheckedListBox;
                //Invalidate so that visibility is updated.
                chklstbxInputChannels.Invalidate();
            }
        }

        /// <summary>
        /// Builds coordinates from the row's stored default and compares each of the user's
        /// channels on input type, bandwidth, resolution and language. There is no break, so the
        /// last channel matching all four is selected. Nothing happens when there is no row or no
        /// user channels.
        /// </summary>
        private void selectDefaultInputChannel(Lib.UserPreferencesDS.SMProfileRow aSmProfile)
        {
            if (aSmProfile != null)
            {
                InputTypeCoordinates defaultInput =
                    InputTypeCoordinates.getInputTypeCoordinatesFromSMProfileRow(
                    aSmProfile);

                InputTypeCoordinates aCoord = null;

                if (mSMUserValues != null && mSMUserValues.smuserchannels!=null)
                {
                    foreach (var arr in mSMUserValues.smuserchannels)
                    {
                        
                        aCoord =
                            InputTypeCoordinates.getInputTypeCoordinatesFromNonSMApiInputChannel(
                            arr);


                        if (defaultInput.InputType == aCoord.InputType &&
                            defaultInput.Bandwidth == aCoord.Bandwidth &&
                            defaultInput.Resolution == aCoord.Resolution &&
                            defaultInput.Language == aCoord.Language)
                        {
                            comboxDefaultInputChannel.SelectedItem = 
                             InputChannelHelper.ToString(arr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds every server channel whose szLanguage or looked-up description equals an entry in
        /// languages exactly, unlike the substring test in chklstbxContexts_ItemCheck.
        /// </summary>
        private void addAccessableInputChannelsToDisplay()
        {
            ArrayList nonAccessableInputChannelIndices = new
            ArrayList();
            for (int i = 0; i < mSMServerValues.smallchannels.Length; i++)
            {
                if (languages.Contains(mSMServerValues.smallchannels[i].szLanguage) ||
                           languages.Contains(lookupSMApi_LanguageDescr_BySMApiLanguageID(lookupSMApi_LanguageID_ByNonSMApiLanguageID(mSMServerValues.smallchannels[i].enLanguage))))
                    chklstbxInputChannels.Items.Add(InputChannelHelper.ToString(mSMServerValues.smallchannels[i]));
            }
        }

        /// <summary>
        /// Keeps only the channels whose language part matches a checked context. Both texts are
        /// split at '-' and the second piece is trimmed, so "Radiology - English US" gives "English
        /// US". Every item must contain '-', or reading piece 1 throws. Removal runs from the last
        /// index down, so earlier indices stay valid.
        /// </summary>
        private void removeInaccessableInputChannelsFromDisplay()
        {
            int checkedCount = 0;
            for (int i = 0; i < chklstbxContexts.Items.Count; i++)
            {
                if (chklstbxContexts.GetItemChecked(i)) checkedCount++;
            }
            string[] checkedContexts = new string[checkedCount];
            int n = 0;
            for (int i = 0; i < chklstbxContexts.Items.Count; i++)
            {
                if (chklstbxContexts.GetItemChecked(i))
                {
                    //remove everything before the language name, UI displaying more info.
                    checkedContexts[n] = ((string)chklstbxContexts.Items[i]).Split('-')[1].Trim();
                    n++;
                }
            }

            ArrayList nonAccessableInputChannelIndices = new
            ArrayList();


            for (int j = 0; j < chklstbxInputChannels.Items.Count; j++)
            {
                string inputTypeString = (string)chklstbxInputChannels.Items[j];
                //remove everything before the language name, UI displaying more info.
                string inputLang = inputTypeString.Split('-')[1].Trim();

                bool isAccessable = false;
                for (int i = 0; i < checkedContexts.Length; i++)
                {
                    if (inputLang.Equals(checkedContexts[i]))
                    {
                        isAccessable = true;
                    }
                }
                if (!isAccessable) nonAccessableInputChannelIndices.Add(j);
            }

            for (int j = nonAccessableInputChannelIndices.Count - 1; j >= 0; j--)
            {
                chklstbxInputChannels.Items.RemoveAt(
                    Convert.ToInt32(nonAccessableInputChannelIndices[j]));
            }
        }

        /// <summary>
        /// Returns true at the first channel whose text equals aValue; a null or empty array or
        /// value gives false.
        /// </summary>
        private bool inputChannelArrayContainsValue(Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL2[] aChannelArray, string aValue)
        {
            bool found = false;
            if (aChannelArray != null && aChannelArray.Length != 0)
            {
                if (aValue != null && !aValue.Equals(string.Empty))
                {
                    foreach (Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL2 channel in aChannelArray)
                    {
                        found |= aValue.Equals(InputChannelHelper.ToString(channel));
                        if (found)
                        {
                            return found;
                        }
                    }
                }
            }
            return found;
        }

        private static void printInputChannelDetailsToConsole(InputTypeCoordinates inputCoordinates, int i)
        {
            Console.WriteLine("Input Channel " + (i + 1) + ": B: " + inputCoordinates.Bandwidth +
                ", R: " + inputCoordinates.Resolution + ", T: " + inputCoordinates.InputType +
                ", L: " + inputCoordinates.Language);
        }

        private void printInputChannelMappingsToConsole()
        {
            IEnumerator i = mSMServerInputChannelsMap.Keys.GetEnumerator();
            while (i.MoveNext())
            {
                InputTypeCoordinates coords = (InputTypeCoordinates)i.Current;
                Console.WriteLine("B: " + coords.Bandwidth + ", R: " + coords.Resolution +
                    ", T: " + coords.InputType + ", L: " + coords.Language);
            }
        }

        /// <summary>
        /// Expects smuserchannels and smuserinfo to be set, since both are read without a null
        /// check; strarContexts may be null.
        /// </summary>
        private void LogSMUserValues(Velneto.RISr2.Datastore.WebReference.SMUSERVALUES SMUserValues, string actionDescription)
        {
            Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smusername = " + SMUserValues.smusername);
            foreach (Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2 entry in SMUserValues.smuserchannels)
            {
                Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserchannels.enBandWidth = " + entry.enBandWidth.ToString());
                Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserchannels.enInputChannelType = " + entry.enInputChannelType.ToString());
                Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserchannels.enLanguage = " + entry.enLanguage.ToString());
                Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserchannels.enResolution = " + entry.enResolution.ToString());
                Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserchannels.szBandWidth = " + entry.szBandWidth);
                Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserchannels.szDescription = " + entry.szDescription);
                Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserchannels.szInputChannelType = " + entry.szInputChannelType);
                Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserchannels.szLanguage = " + entry.szLanguage);
                Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserchannels.szResolution = " + entry.szResolution);
            }
            Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserinfo.bAdaptationRights = " + SMUserValues.smuserinfo.bAdaptationRights.ToString());
            Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserinfo.bAdministratorRights = " + SMUserValues.smuserinfo.bAdministratorRights.ToString());
            Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserinfo.bExtendedAdaptationRights = " + SMUserValues.smuserinfo.bExtendedAdaptationRights.ToString());
            Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserinfo.bRecognitionRights = " + SMUserValues.smuserinfo.bRecognitionRights.ToString());
            Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserinfo.lGender = " + SMUserValues.smuserinfo.lGender.ToString());
            Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserinfo.lReserved = " + SMUserValues.smuserinfo.lReserved.ToString());
            Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.smuserinfo.szFullName = " + SMUserValues.smuserinfo.szFullName);
            if (SMUserValues.strarContexts != null)
            {
                foreach (string entry in SMUserValues.strarContexts)
                {
                    Velneto.RISr2.Logging.Logger.Log(123479m, actionDescription + " SMUserValues.strarContexts = " + entry);
                }
            }
        }

        /// <summary>
        /// All three arrays are read without null checks. An exception here lands in the catch of
        /// loadSystemValues.
        /// </summary>
        private void LogSMServerValues(Velneto.RISr2.Datastore.WebReference.SMSERVERVALUES SMServerValues)
        {
            foreach (Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2 entry in SMServerValues.smallchannels)
            {
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.smallchannels.enBandWidth = " + entry.enBandWidth.ToString());
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.smallchannels.enInputChannelType = " + entry.enInputChannelType.ToString());
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.smallchannels.enLanguage = " + entry.enLanguage.ToString());
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.smallchannels.enResolution = " + entry.enResolution.ToString());
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.smallchannels.szBandWidth = " + entry.szBandWidth);
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.smallchannels.szDescription = " + entry.szDescription);
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.smallchannels.szInputChannelType = " + entry.szInputChannelType);
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.smallchannels.szLanguage = " + entry.szLanguage);
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.smallchannels.szResolution = " + entry.szResolution);
            }
            foreach (string entry in SMServerValues.strarContexts)
            {
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.strarContexts = " + entry);
            }
            foreach (string entry in SMServerValues.strarUsers)
            {
                Velneto.RISr2.Logging.Logger.Log(123480m, " SMServerValues.user = " + entry);
            }
        }

        /// <summary>
        /// Converts through the SMApi enum, so unlisted IDs are stored as the number of
        /// SMLANGUAGE_ID_EVALDEMO.
        /// </summary>
        private static int lookupSMProfile_Language_ByNonSMApiLanguageID(Datastore.WebReference.SMLANGUAGEID aLanguageID)
        {
            return (int)lookupSMApi_LanguageID_ByNonSMApiLanguageID(aLanguageID);
        }

        /// <summary>
        /// Maps by member name; unlisted values become SMLANGUAGE_ID_EVALDEMO.
        /// </summary>
        public static Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID lookupSMApi_LanguageID_ByNonSMApiLanguageID(Datastore.WebReference.SMLANGUAGEID aLanguageID)
        {
            switch (aLanguageID)
            {
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_UNDEFINED:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_UNDEFINED;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_EN_UK:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EN_UK;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_DE_DE:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DE_DE;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_EN_US:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EN_US;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_FR_FR:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_FR_FR;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_NL_NL:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_NL_NL;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_SV_SE:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_SV_SE;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_JP_JP:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_JP_JP;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_ZH_CN:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_ZH_CN;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_DE_AT:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DE_AT;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_NL_BE:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_NL_BE;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_ES_ES:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_ES_ES;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_ES_MX:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_ES_MX;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_ES_SP:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_ES_SP;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_IT_IT:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_IT_IT;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_PT_PT:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_PT_PT;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_PT_BR:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_PT_BR;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_SK_SK:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_SK_SK;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_CA_ES:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_CA_ES;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_NB_NO:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_NB_NO;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_FI_FI:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_FI_FI;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_DN_DE:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DN_DE;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_DN_AT:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DN_AT;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_DW_DE:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DW_DE;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_DA_DK:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DA_DK;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_TR_TR:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_TR_TR;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_EN_AU:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EN_AU;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_AR_SA:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_AR_SA;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_INTL:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_INTL;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_AF_ZA:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_AF_ZA;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_IS_IS:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_IS_IS;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_CS_CZ:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_CS_CZ;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_BE_BE:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_BE_BE;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_BN_IN:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_BN_IN;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_ET_ET:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_ET_ET;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_EL_GR:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EL_GR;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_EU_ES:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EU_ES;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_HI_IN:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_HI_IN;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_FR_BE:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_FR_BE;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_RO_RO:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_RO_RO;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_MK_MK:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_MK_MK;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_BG_BG:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_BG_BG;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_HR_HR:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_HR_HR;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_KO_KR:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_KO_KR;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_HE_IL:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_HE_IL;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_LT_LT:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_LT_LT;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_HU_HU:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_HU_HU;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_LV_LV:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_LV_LV;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_PL_PL:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_PL_PL;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_PA_IN:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_PA_IN;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_RU_RU:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_RU_RU;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_EN_GB:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EN_GB;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_EN_ZA:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EN_ZA;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_SL_SI:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_SL_SI;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_SR_AL:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_SR_AL;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_SR_SR:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_SR_SR;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_UK_UA:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_UK_UA;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_FR_CA:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_FR_CA;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_FR_CH:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_FR_CH;
                case Datastore.WebReference.SMLANGUAGEID.SMLANGUAGE_ID_EVALDEMO:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EVALDEMO; 
                default:
                    return Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EVALDEMO;
                   
            }
        }

        /// <summary>
        /// Number-to-name table; unlisted numbers, such as 2, give "Other".
        /// </summary>
        public static string lookupSMApi_LanguageDescr_ByInt(int smApiLanguageInt)
        {
            switch (smApiLanguageInt)
            {
                case -1: return "Langauge Unknown";
                case 0: return "English UK";
                case 1: return "German";
                case 3: return "English US";
                case 4: return "French";
                case 5: return "Dutch";
                case 6: return "Swedish";
                case 7: return "Japanese";
                case 8: return "Chinese";
                case 9: return "Austrian German";
                case 10: return "Flemish";
                case 11: return "Spanish Europe";
                case 12: return "Spanish Central and North America";
                case 13: return "Spanish South America";
                case 14: return "Italian";
                case 15: return "Portuguese";
                case 16: return "Brazilian Portuguese";
                case 17: return "Slovakian";
                case 18: return "Catalan";
                case 19: return "Norwegian (Bokmal)";
                case 20: return "Finnish";
                case 21: return "German - new orthography";
                case 22: return "Austrian German - new orthography";
                case 23: return "Swiss German";
                case 24: return "Danish";
                case 25: return "Turkish";
                case 26: return "Australian English";
                case 27: return "Arabic";
                case 28: return "International";
                case 29: return "Afrikaans";
                case 30: return "Icelandic";
                case 31: return "Czech";
                case 32: return "Belarussian";
                case 33: return "Bengali";
                case 34: return "Estonian";
                case 35: return "Greek";
                case 36: return "Basque";
                case 37: return "Hindu";
                case 38: return "French - Belgian";
                case 39: return "Romanian";
                case 40: return "Macedonian";
                case 41: return "Bulgarian";
                case 42: return "Croatian";
                case 43: return "Korean";
                case 44: return "Hebrew";
                case 45: return "Lithuanian";
                case 46: return "Hungarian";
                case 47: return "Latvian";
                case 48: return "Polish";
                case 49: return "Punjabi";
                case 50: return "Russian";
                case 51: return "Canadian English";
                case 52: return "South African English";
                case 53: return "Slovene";
                case 54: return "Albanian";
                case 55: return "Serbian";
                case 56: return "Ukrainian";
                case 57: return "Canadian French";
                case 58: return "Swiss French";
                case 1000: return "Other";
                default:
                    return "Other";
            }
        }

        /// <summary>
        /// These names are what chklstbxContexts_ItemCheck and addAccessableInputChannelsToDisplay
        /// look for in context texts; members not listed, including SMLANGUAGE_ID_EVALDEMO, give
        /// "Other".
        /// </summary>
        public static string lookupSMApi_LanguageDescr_BySMApiLanguageID(Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID aLanguageID)
        {
            switch (aLanguageID)
            {
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_UNDEFINED:
                    return "Langauge Unknown";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EN_UK:
                    return "English UK";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DE_DE:
                    return "German";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EN_US:
                    return "English US";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_FR_FR:
                    return "French";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_NL_NL:
                    return "Dutch";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_SV_SE:
                    return "Swedish";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_JP_JP:
                    return "Japanese";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_ZH_CN:
                    return "Chinese";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DE_AT:
                    return "Austrian German";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_NL_BE:
                    return "Flemish";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_ES_ES:
                    return "Spanish Europe";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_ES_MX:
                    return "Spanish Central and North America";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_ES_SP:
                    return "Spanish South America";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_IT_IT:
                    return "Italian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_PT_PT:
                    return "Portuguese";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_PT_BR:
                    return "Brazilian Portuguese";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_SK_SK:
                    return "Slovakian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_CA_ES:
                    return "Catalan";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_NB_NO:
                    return "Norwegian (Bokmal)";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_FI_FI:
                    return "Finnish";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DN_DE:
                    return "German - new orthography";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DN_AT:
                    return "Austrian German - new orthography";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DW_DE:
                    return "Swiss German";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_DA_DK:
                    return "Danish";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_TR_TR:
                    return "Turkish";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EN_AU:
                    return "Australian English";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_AR_SA:
                    return "Arabic";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_INTL:
                    return "International";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_AF_ZA:
                    return "Afrikaans";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_IS_IS:
                    return "Icelandic";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_CS_CZ:
                    return "Czech";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_BE_BE:
                    return "Belarussian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_BN_IN:
                    return "Bengali";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_ET_ET:
                    return "Estonian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EL_GR:
                    return "Greek";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EU_ES:
                    return "Basque";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_HI_IN:
                    return "Hindu";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_FR_BE:
                    return "French - Belgian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_RO_RO:
                    return "Romanian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_MK_MK:
                    return "Macedonian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_BG_BG:
                    return "Bulgarian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_HR_HR:
                    return "Croatian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_KO_KR:
                    return "Korean";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_HE_IL:
                    return "Hebrew";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_LT_LT:
                    return "Lithuanian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_HU_HU:
                    return "Hungarian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_LV_LV:
                    return "Latvian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_PL_PL:
                    return "Polish";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_PA_IN:
                    return "Punjabi";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_RU_RU:
                    return "Russian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EN_GB:
                    return "Canadian English";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_EN_ZA:
                    return "South African English";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_SL_SI:
                    return "Slovene";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_SR_AL:
                    return "Albanian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_SR_SR:
                    return "Serbian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_UK_UA:
                    return "Ukrainian";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_FR_CA:
                    return "Canadian French";
                case Velneto.RISr2.SpeechMagic.SMApi.SMLANGUAGEID.SMLANGUAGE_ID_FR_CH:
                    return "Swiss French";
                default:
                    return "Other";
            }
        }

       

        

        /// <summary>
        /// Resets languages to match the context list emptied by clearVisualData. For a user not
        /// yet in sSMEnabledUsers, it records the user and loads the stored grammars only if the
        /// user exists on the server; otherwise it warns that a profile will be created on save. It
        /// then raises a data change on the active content area and sets ForceChangesOnLoad, which
        /// needs that area to be a UserMaintScreen. Known users just get their grammars loaded.
        /// </summary>
        private void InsertGrammersIntoGuiControls(Lib.UserPreferencesDS.SMProfileRow aSmProfile, string SmUser)
        {

            //clear my languages
            languages = new List<string>();
            mUserPrefsContainer.SMUser = SmUser;
            if (!sSMEnabledUsers.Contains(SmUser))
            {
                sSMEnabledUsers.Add(SmUser);
                if (IsSmUserExist(SmUser))
                {
                    loadUserValueListBoxesFromDB(aSmProfile);
                }
                else
                {
                    Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("The assigned speech profile does not exist. A new profile will be created on save.", "Profile not found",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }

                ContentAreaBase aTempContent = MainShell.FindInstance(null).ActiveContentArea;
                aTempContent.FireDataChange();
                ((UserMaintScreen)(object)aTempContent).ForceChangesOnLoad = true;
            }
            else
            {
                loadUserValueListBoxesFromDB(aSmProfile);
            }
            
        }

        /// <summary>
        /// Moves each stored grammar from the available list to the selected list and stops at the
        /// first null entry. Removing a name that is not in the available list does nothing, so a
        /// stored grammar missing from the file list still shows as selected.
        /// </summary>
        private void loadUserValueListBoxesFromDB(Lib.UserPreferencesDS.SMProfileRow aSmProfile)
        {
            if (aSmProfile != null)
            {
                foreach (string rule in aSmProfile.dictationGrammars)
                {
                    if (rule == null)
                    {
                        break;
                    }
                    this.lstbxSelectedDictationGrammars.Items.Add(rule);
                    this.lstbxDictationGrammars.Items.Remove(rule);
                }

                foreach (string rule in aSmProfile.commandGrammars)
                {
                    if (rule == null)
                    {
                        break;
                    }
                    this.lstbxSelectedCommandGrammars.Items.Add(rule);
                    this.lstbxCommandGrammars.Items.Remove(rule);
                }
            }
        }

        /// <summary>
        /// Needs mSMUserValuesFromDB set. FindStringExact ignores case, and unknown contexts are
        /// skipped. Each check fires chklstbxContexts_ItemCheck, which lists that context's
        /// channels.
        /// </summary>
        private void markContextsChecked()
        {
            string[] smContexts = mSMUserValuesFromDB.strarContexts;
           
            for (int i = 0; i < smContexts.Length; i++)
            {
                string s = smContexts[i];
                int k = chklstbxContexts.FindStringExact(s);
                if (!(k< 0))
                {
                    chklstbxContexts.SetItemChecked(k, true);
                }
            }

            
        }
        #region Vendor Designer Region

        #region "Component Designer generated code"
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            
            
            this.lblUser = new System.Windows.Forms.Label();
            this.chkbxDictation = new System.Windows.Forms.CheckBox();
            this.chkbxCommand = new System.Windows.Forms.CheckBox();
            this.chkbxSpelling = new System.Windows.Forms.CheckBox();
            this.btn9 = new System.Windows.Forms.Button();
            this.btn10 = new System.Windows.Forms.Button();
            this.btn11 = new System.Windows.Forms.Button();
            this.btn12 = new System.Windows.Forms.Button();
            this.lstbx5 = new System.Windows.Forms.ListBox();
            this.lstbx6 = new System.Windows.Forms.ListBox();
            this.tbPg2 = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRemoveCommandGrammar = new System.Windows.Forms.Button();
            this.btnAddCommandGrammar = new System.Windows.Forms.Button();
            this.lstbxCommandGrammars = new System.Windows.Forms.ListBox();
            this.lstbxSelectedCommandGrammars = new System.Windows.Forms.ListBox();
            this.tbPg1 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnRemoveDictationGrammar = new System.Windows.Forms.Button();
            this.btnAddDictationGrammar = new System.Windows.Forms.Button();
            this.lstbxDictationGrammars = new System.Windows.Forms.ListBox();
            this.lstbxSelectedDictationGrammars = new System.Windows.Forms.ListBox();
            this.tbCtrl1 = new System.Windows.Forms.TabControl();
            this.oth3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.chklstbxInputChannels = new System.Windows.Forms.CheckedListBox();
            this.chklstbxContexts = new System.Windows.Forms.CheckedListBox();
            this.comboxDefaultInputChannel = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.ugbx4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ugbx1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.ugbx7 = new Infragistics.Win.Misc.UltraGroupBox();
            this.oth2 = new Infragistics.Win.Misc.UltraGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProviderLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertProvider)).BeginInit();
            this.tbPg2.SuspendLayout();
            this.tbPg1.SuspendLayout();
            this.tbCtrl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oth3)).BeginInit();
            this.oth3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbx4)).BeginInit();
            this.ugbx4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbx1)).BeginInit();
            this.ugbx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbx7)).BeginInit();
            this.ugbx7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oth2)).BeginInit();
            this.oth2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.commonProvider.SetAutoTranslate(this.lblUser, false);
            this.lblUser.Location = new System.Drawing.Point(8, 37);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(150, 13);
            this.lblUser.TabIndex = 1;
            this.lblUser.Text = "Speech Magic User Account :";
            // 
            // chkbxDictation
            // 
            this.chkbxDictation.AutoSize = true;
            this.chkbxDictation.Checked = true;
            this.chkbxDictation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fieldInfoProvider.SetDataLoadingEnabled(this.chkbxDictation, false);
            this.fieldInfoProvider.SetDataSavingEnabled(this.chkbxDictation, false);
            this.fieldInfoProvider.SetDataSet(this.chkbxDictation, "");
            this.fieldInfoProvider.SetDirty(this.chkbxDictation, false);
            this.chkbxDictation.Location = new System.Drawing.Point(128, 19);
            this.chkbxDictation.Name = "chkbxDictation";
            this.chkbxDictation.Size = new System.Drawing.Size(68, 17);
            this.chkbxDictation.TabIndex = 3;
            this.chkbxDictation.Text = "Dictation";
            this.chkbxDictation.UseVisualStyleBackColor = true;
            this.chkbxDictation.CheckedChanged += new System.EventHandler(this.chkbxDictation_CheckedChanged);
            // 
            // chkbxCommand
            // 
            this.chkbxCommand.AutoSize = true;
            this.chkbxCommand.BackColor = System.Drawing.Color.Transparent;
            this.chkbxCommand.Checked = true;
            this.chkbxCommand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fieldInfoProvider.SetDataLoadingEnabled(this.chkbxCommand, false);
            this.fieldInfoProvider.SetDataSavingEnabled(this.chkbxCommand, false);
            this.fieldInfoProvider.SetDataSet(this.chkbxCommand, "");
            this.fieldInfoProvider.SetDirty(this.chkbxCommand, false);
            this.chkbxCommand.Location = new System.Drawing.Point(280, 19);
            this.chkbxCommand.Name = "chkbxCommand";
            this.chkbxCommand.Size = new System.Drawing.Size(73, 17);
            this.chkbxCommand.TabIndex = 3;
            this.chkbxCommand.Text = "Command";
            this.chkbxCommand.UseVisualStyleBackColor = false;
            this.chkbxCommand.CheckedChanged += new System.EventHandler(this.chkbxDictation_CheckedChanged);
            // 
            // chkbxSpelling
            // 
            this.chkbxSpelling.AutoSize = true;
            this.fieldInfoProvider.SetDataLoadingEnabled(this.chkbxSpelling, false);
            this.fieldInfoProvider.SetDataSavingEnabled(this.chkbxSpelling, false);
            this.fieldInfoProvider.SetDataSet(this.chkbxSpelling, "");
            this.fieldInfoProvider.SetDirty(this.chkbxSpelling, false);
            this.chkbxSpelling.Location = new System.Drawing.Point(434, 19);
            this.chkbxSpelling.Name = "chkbxSpelling";
            this.chkbxSpelling.Size = new System.Drawing.Size(63, 17);
            this.chkbxSpelling.TabIndex = 3;
            this.chkbxSpelling.Text = "Spelling";
            this.chkbxSpelling.UseVisualStyleBackColor = true;
            this.chkbxSpelling.CheckedChanged += new System.EventHandler(this.chkbxDictation_CheckedChanged);
            // 
            // btn9
            // 
            this.btn9.Location = new System.Drawing.Point(254, 124);
            this.btn9.Name = "btn9";
            this.btn9.Size = new System.Drawing.Size(75, 23);
            this.btn9.TabIndex = 2;
            this.btn9.Text = "Remove All";
            this.btn9.UseVisualStyleBackColor = true;
            // 
            // btn10
            // 
            this.btn10.Location = new System.Drawing.Point(254, 95);
            this.btn10.Name = "btn10";
            this.btn10.Size = new System.Drawing.Size(75, 23);
            this.btn10.TabIndex = 2;
            this.btn10.Text = "Add All";
            this.btn10.UseVisualStyleBackColor = true;
            // 
            // btn11
            // 
            this.btn11.Location = new System.Drawing.Point(254, 66);
            this.btn11.Name = "btn11";
            this.btn11.Size = new System.Drawing.Size(75, 23);
            this.btn11.TabIndex = 2;
            this.btn11.Text = "--> Remove";
            this.btn11.UseVisualStyleBackColor = true;
            // 
            // btn12
            // 
            this.btn12.Location = new System.Drawing.Point(254, 37);
            this.btn12.Name = "btn12";
            this.btn12.Size = new System.Drawing.Size(75, 23);
            this.btn12.TabIndex = 2;
            this.btn12.Text = "<-- Add";
            this.btn12.UseVisualStyleBackColor = true;
            // 
            // lstbx5
            // 
            this.fieldInfoProvider.SetDataSet(this.lstbx5, "");
            this.fieldInfoProvider.SetDirty(this.lstbx5, false);
            this.lstbx5.FormattingEnabled = true;
            this.lstbx5.Location = new System.Drawing.Point(337, 13);
            this.lstbx5.Name = "lstbx5";
            this.lstbx5.Size = new System.Drawing.Size(237, 225);
            this.lstbx5.TabIndex = 1;
            // 
            // lstbx6
            // 
            this.fieldInfoProvider.SetDataSet(this.lstbx6, "");
            this.fieldInfoProvider.SetDirty(this.lstbx6, false);
            this.lstbx6.FormattingEnabled = true;
            this.lstbx6.Location = new System.Drawing.Point(6, 13);
            this.lstbx6.Name = "lstbx6";
            this.lstbx6.Size = new System.Drawing.Size(237, 225);
            this.lstbx6.TabIndex = 0;
            // 
            // tbPg2
            // 
            this.tbPg2.Controls.Add(this.label3);
            this.tbPg2.Controls.Add(this.label4);
            this.tbPg2.Controls.Add(this.btnRemoveCommandGrammar);
            this.tbPg2.Controls.Add(this.btnAddCommandGrammar);
            this.tbPg2.Controls.Add(this.lstbxCommandGrammars);
            this.tbPg2.Controls.Add(this.lstbxSelectedCommandGrammars);
            this.fieldInfoProvider.SetDataSet(this.tbPg2, "");
            this.fieldInfoProvider.SetDirty(this.tbPg2, false);
            this.tbPg2.Location = new System.Drawing.Point(4, 22);
            this.tbPg2.Name = "tbPg2";
            this.tbPg2.Padding = new System.Windows.Forms.Padding(3);
            this.tbPg2.Size = new System.Drawing.Size(575, 169);
            this.tbPg2.TabIndex = 1;
            this.tbPg2.Text = "Command";
            this.tbPg2.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.commonProvider.SetAutoTranslate(this.label3, false);
            this.label3.Location = new System.Drawing.Point(1, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Available";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.commonProvider.SetAutoTranslate(this.label4, false);
            this.label4.Location = new System.Drawing.Point(302, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Selected";
            // 
            // btnRemoveCommandGrammar
            // 
            this.btnRemoveCommandGrammar.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.btnRemoveCommandGrammar.Location = new System.Drawing.Point(267, 83);
            this.btnRemoveCommandGrammar.Name = "btnRemoveCommandGrammar";
            this.btnRemoveCommandGrammar.Size = new System.Drawing.Size(32, 23);
            this.btnRemoveCommandGrammar.TabIndex = 8;
            this.btnRemoveCommandGrammar.UseVisualStyleBackColor = true;
            this.btnRemoveCommandGrammar.Click += new System.EventHandler(this.btnRemoveCommandGrammar_Click);
            // 
            // btnAddCommandGrammar
            // 
            this.btnAddCommandGrammar.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.btnAddCommandGrammar.Location = new System.Drawing.Point(267, 54);
            this.btnAddCommandGrammar.Name = "btnAddCommandGrammar";
            this.btnAddCommandGrammar.Size = new System.Drawing.Size(32, 23);
            this.btnAddCommandGrammar.TabIndex = 6;
            this.btnAddCommandGrammar.UseVisualStyleBackColor = true;
            this.btnAddCommandGrammar.Click += new System.EventHandler(this.btnAddCommandGrammar_Click);
            // 
            // lstbxCommandGrammars
            // 
            this.fieldInfoProvider.SetDataSet(this.lstbxCommandGrammars, "");
            this.fieldInfoProvider.SetDirty(this.lstbxCommandGrammars, false);
            this.lstbxCommandGrammars.FormattingEnabled = true;
            this.lstbxCommandGrammars.Location = new System.Drawing.Point(3, 27);
            this.lstbxCommandGrammars.Name = "lstbxCommandGrammars";
            this.lstbxCommandGrammars.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstbxCommandGrammars.Size = new System.Drawing.Size(258, 134);
            this.lstbxCommandGrammars.Sorted = true;
            this.lstbxCommandGrammars.TabIndex = 4;
            // 
            // lstbxSelectedCommandGrammars
            // 
            this.fieldInfoProvider.SetDataSet(this.lstbxSelectedCommandGrammars, "");
            this.fieldInfoProvider.SetDirty(this.lstbxSelectedCommandGrammars, false);
            this.lstbxSelectedCommandGrammars.FormattingEnabled = true;
            this.lstbxSelectedCommandGrammars.Location = new System.Drawing.Point(305, 27);
            this.lstbxSelectedCommandGrammars.Name = "lstbxSelectedCommandGrammars";
            this.lstbxSelectedCommandGrammars.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstbxSelectedCommandGrammars.Size = new System.Drawing.Size(270, 134);
            this.lstbxSelectedCommandGrammars.Sorted = true;
            this.lstbxSelectedCommandGrammars.TabIndex = 3;
            // 
            // tbPg1
            // 
            this.tbPg1.Controls.Add(this.label2);
            this.tbPg1.Controls.Add(this.label1);
            this.tbPg1.Controls.Add(this.btnRemoveDictationGrammar);
            this.tbPg1.Controls.Add(this.btnAddDictationGrammar);
            this.tbPg1.Controls.Add(this.lstbxDictationGrammars);
            this.tbPg1.Controls.Add(this.lstbxSelectedDictationGrammars);
            this.fieldInfoProvider.SetDataSet(this.tbPg1, "");
            this.fieldInfoProvider.SetDirty(this.tbPg1, false);
            this.tbPg1.Location = new System.Drawing.Point(4, 22);
            this.tbPg1.Name = "tbPg1";
            this.tbPg1.Padding = new System.Windows.Forms.Padding(3);
            this.tbPg1.Size = new System.Drawing.Size(575, 169);
            this.tbPg1.TabIndex = 0;
            this.tbPg1.Text = "Dictation";
            this.tbPg1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.commonProvider.SetAutoTranslate(this.label2, false);
            this.label2.Location = new System.Drawing.Point(4, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Available";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.commonProvider.SetAutoTranslate(this.label1, false);
            this.label1.Location = new System.Drawing.Point(305, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Selected";
            // 
            // btnRemoveDictationGrammar
            // 
            this.btnRemoveDictationGrammar.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.btnRemoveDictationGrammar.Location = new System.Drawing.Point(270, 83);
            this.btnRemoveDictationGrammar.Name = "btnRemoveDictationGrammar";
            this.btnRemoveDictationGrammar.Size = new System.Drawing.Size(32, 23);
            this.btnRemoveDictationGrammar.TabIndex = 2;
            this.btnRemoveDictationGrammar.UseVisualStyleBackColor = true;
            this.btnRemoveDictationGrammar.Click += new System.EventHandler(this.btnRemoveDictationGrammar_Click);
            // 
            // btnAddDictationGrammar
            // 
            this.btnAddDictationGrammar.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.btnAddDictationGrammar.Location = new System.Drawing.Point(270, 54);
            this.btnAddDictationGrammar.Name = "btnAddDictationGrammar";
            this.btnAddDictationGrammar.Size = new System.Drawing.Size(32, 23);
            this.btnAddDictationGrammar.TabIndex = 2;
            this.btnAddDictationGrammar.UseVisualStyleBackColor = true;
            this.btnAddDictationGrammar.Click += new System.EventHandler(this.btnAddDictationGrammar_Click);
            // 
            // lstbxDictationGrammars
            // 
            this.fieldInfoProvider.SetDataLoadingEnabled(this.lstbxDictationGrammars, false);
            this.fieldInfoProvider.SetDataSavingEnabled(this.lstbxDictationGrammars, false);
            this.fieldInfoProvider.SetDataSet(this.lstbxDictationGrammars, "");
            this.fieldInfoProvider.SetDirty(this.lstbxDictationGrammars, false);
            this.lstbxDictationGrammars.FormattingEnabled = true;
            this.lstbxDictationGrammars.Location = new System.Drawing.Point(6, 26);
            this.lstbxDictationGrammars.Name = "lstbxDictationGrammars";
            this.lstbxDictationGrammars.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstbxDictationGrammars.Size = new System.Drawing.Size(258, 134);
            this.lstbxDictationGrammars.Sorted = true;
            this.lstbxDictationGrammars.TabIndex = 1;
            // 
            // lstbxSelectedDictationGrammars
            // 
            this.fieldInfoProvider.SetDataLoadingEnabled(this.lstbxSelectedDictationGrammars, false);
            this.fieldInfoProvider.SetDataSavingEnabled(this.lstbxSelectedDictationGrammars, false);
            this.fieldInfoProvider.SetDataSet(this.lstbxSelectedDictationGrammars, "");
            this.fieldInfoProvider.SetDirty(this.lstbxSelectedDictationGrammars, false);
            this.lstbxSelectedDictationGrammars.FormattingEnabled = true;
            this.lstbxSelectedDictationGrammars.Location = new System.Drawing.Point(308, 26);
            this.lstbxSelectedDictationGrammars.Name = "lstbxSelectedDictationGrammars";
            this.lstbxSelectedDictationGrammars.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstbxSelectedDictationGrammars.Size = new System.Drawing.Size(267, 134);
            this.lstbxSelectedDictationGrammars.Sorted = true;
            this.lstbxSelectedDictationGrammars.TabIndex = 0;
            // 
            // tbCtrl1
            // 
            this.tbCtrl1.Controls.Add(this.tbPg1);
            this.tbCtrl1.Controls.Add(this.tbPg2);
            this.fieldInfoProvider.SetDataSet(this.tbCtrl1, "");
            this.fieldInfoProvider.SetDirty(this.tbCtrl1, false);
            this.tbCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCtrl1.Location = new System.Drawing.Point(3, 16);
            this.tbCtrl1.Name = "tbCtrl1";
            this.tbCtrl1.SelectedIndex = 0;
            this.tbCtrl1.Size = new System.Drawing.Size(583, 195);
            this.tbCtrl1.TabIndex = 2;
            // 
            // oth3
            // 
            this.oth3.Controls.Add(this.chklstbxInputChannels);
            this.oth3.Controls.Add(this.chklstbxContexts);
            this.fieldInfoProvider.SetDataSet(this.oth3, "");
            this.fieldInfoProvider.SetDirty(this.oth3, false);
            this.oth3.Enabled = false;
            this.oth3.Location = new System.Drawing.Point(3, 70);
            this.oth3.Name = "oth3";
            this.oth3.Size = new System.Drawing.Size(588, 112);
            this.oth3.TabIndex = 8;
            this.oth3.Text = "Contexts && Input Channels";
            // 
            // chklstbxInputChannels
            // 
            this.fieldInfoProvider.SetDataLoadingEnabled(this.chklstbxInputChannels, false);
            this.fieldInfoProvider.SetDataSavingEnabled(this.chklstbxInputChannels, false);
            this.fieldInfoProvider.SetDataSet(this.chklstbxInputChannels, "");
            this.fieldInfoProvider.SetDirty(this.chklstbxInputChannels, false);
            this.chklstbxInputChannels.FormattingEnabled = true;
            this.chklstbxInputChannels.Location = new System.Drawing.Point(296, 30);
            this.chklstbxInputChannels.Name = "chklstbxInputChannels";
            this.chklstbxInputChannels.Size = new System.Drawing.Size(272, 79);
            this.chklstbxInputChannels.TabIndex = 11;
            this.chklstbxInputChannels.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklstbxInputChannels_ItemCheck);
            // 
            // chklstbxContexts
            // 
            this.fieldInfoProvider.SetDataLoadingEnabled(this.chklstbxContexts, false);
            this.fieldInfoProvider.SetDataSavingEnabled(this.chklstbxContexts, false);
            this.fieldInfoProvider.SetDataSet(this.chklstbxContexts, "");
            this.fieldInfoProvider.SetDirty(this.chklstbxContexts, false);
            this.chklstbxContexts.FormattingEnabled = true;
            this.chklstbxContexts.HorizontalScrollbar = true;
            this.chklstbxContexts.Location = new System.Drawing.Point(12, 30);
            this.chklstbxContexts.Name = "chklstbxContexts";
            this.chklstbxContexts.Size = new System.Drawing.Size(272, 79);
            this.chklstbxContexts.Sorted = true;
            this.chklstbxContexts.TabIndex = 11;
            this.chklstbxContexts.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chklstbxContexts_ItemCheck);
            // 
            // comboxDefaultInputChannel
            // 
            this.comboxDefaultInputChannel.AllowDefaultsToAddInactiveItems = true;
            this.fieldInfoProvider.SetDataLoadingEnabled(this.comboxDefaultInputChannel, false);
            this.fieldInfoProvider.SetDataSavingEnabled(this.comboxDefaultInputChannel, false);
            this.fieldInfoProvider.SetDataSet(this.comboxDefaultInputChannel, "");
            this.fieldInfoProvider.SetDirty(this.comboxDefaultInputChannel, false);
            this.comboxDefaultInputChannel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboxDefaultInputChannel.FormattingEnabled = true;
            this.validationiProvider1.SetIsRequired(this.comboxDefaultInputChannel, true);
            this.comboxDefaultInputChannel.Location = new System.Drawing.Point(19, 34);
            this.fieldInfoProvider.SetLookupDataSet(this.comboxDefaultInputChannel, "SiteSpecificLookup");
            this.fieldInfoProvider.SetLookupDesc(this.comboxDefaultInputChannel, "VALUE");
            this.fieldInfoProvider.SetLookupID(this.comboxDefaultInputChannel, "CODE");
            this.comboxDefaultInputChannel.Name = "comboxDefaultInputChannel";
            this.comboxDefaultInputChannel.Size = new System.Drawing.Size(247, 21);
            this.comboxDefaultInputChannel.TabIndex = 12;
            this.comboxDefaultInputChannel.Text = "{0}";
            this.comboxDefaultInputChannel.SelectionChangeCommitted += new System.EventHandler(this.comboxDefaultInputChannel_SelectionChangeCommitted);
            // 
            // ugbx4
            // 
            this.ugbx4.Controls.Add(this.chkbxDictation);
            this.ugbx4.Controls.Add(this.chkbxCommand);
            this.ugbx4.Controls.Add(this.chkbxSpelling);
            this.fieldInfoProvider.SetDataSet(this.ugbx4, "");
            this.fieldInfoProvider.SetDirty(this.ugbx4, false);
            this.ugbx4.Location = new System.Drawing.Point(2, 447);
            this.ugbx4.Name = "ugbx4";
            this.ugbx4.Size = new System.Drawing.Size(588, 42);
            this.ugbx4.TabIndex = 3;
            this.ugbx4.Text = "Recognizers";
            this.ugbx4.Visible = false;
            // 
            // ugbx1
            // 
            this.ugbx1.Controls.Add(this.lblUserName);
            this.ugbx1.Controls.Add(this.lblUser);
            this.fieldInfoProvider.SetDataSet(this.ugbx1, "");
            this.fieldInfoProvider.SetDirty(this.ugbx1, false);
            this.ugbx1.Location = new System.Drawing.Point(3, 3);
            this.ugbx1.Name = "ugbx1";
            this.ugbx1.Size = new System.Drawing.Size(295, 61);
            this.ugbx1.TabIndex = 10;
            this.ugbx1.Text = "User Information";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.commonProvider.SetAutoTranslate(this.lblUserName, false);
            this.lblUserName.Location = new System.Drawing.Point(194, 37);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(100, 13);
            this.lblUserName.TabIndex = 2;
            this.lblUserName.Text = "Speech User Name";
            // 
            // ugbx7
            // 
            this.ugbx7.Controls.Add(this.comboxDefaultInputChannel);
            this.fieldInfoProvider.SetDataLoadingEnabled(this.ugbx7, false);
            this.fieldInfoProvider.SetDataSavingEnabled(this.ugbx7, false);
            this.fieldInfoProvider.SetDataSet(this.ugbx7, "");
            this.fieldInfoProvider.SetDirty(this.ugbx7, false);
            this.ugbx7.Location = new System.Drawing.Point(304, 3);
            this.ugbx7.Name = "ugbx7";
            this.ugbx7.Size = new System.Drawing.Size(287, 61);
            this.ugbx7.TabIndex = 3;
            this.ugbx7.Text = "Default Input Channel";
            // 
            // oth2
            // 
            this.oth2.Controls.Add(this.tbCtrl1);
            this.fieldInfoProvider.SetDataSet(this.oth2, "");
            this.fieldInfoProvider.SetDirty(this.oth2, false);
            this.oth2.Location = new System.Drawing.Point(3, 188);
            this.oth2.Name = "oth2";
            this.oth2.Size = new System.Drawing.Size(589, 214);
            this.oth2.TabIndex = 11;
            this.oth2.Text = "Grammars";
            // 
            // SmProfileViewer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ugbx7);
            this.Controls.Add(this.oth2);
            this.Controls.Add(this.ugbx1);
            this.Controls.Add(this.ugbx4);
            this.Controls.Add(this.oth3);
            this.fieldInfoProvider.SetDataSet(this, "");
            this.fieldInfoProvider.SetDirty(this, false);
            this.Name = "SmProfileViewer";
            this.Size = new System.Drawing.Size(406, 260);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.SmProfileViewer_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.infoProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errProviderLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alertProvider)).EndInit();
            this.tbPg2.ResumeLayout(false);
            this.tbPg2.PerformLayout();
            this.tbPg1.ResumeLayout(false);
            this.tbPg1.PerformLayout();
            this.tbCtrl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oth3)).EndInit();
            this.oth3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugbx4)).EndInit();
            this.ugbx4.ResumeLayout(false);
            this.ugbx4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbx1)).EndInit();
            this.ugbx1.ResumeLayout(false);
            this.ugbx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugbx7)).EndInit();
            this.ugbx7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oth2)).EndInit();
            this.oth2.ResumeLayout(false);
            this.ResumeLayout(false);
            

        }

     
        #endregion
        #endregion
    }
}
