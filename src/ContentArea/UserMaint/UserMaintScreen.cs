/*
 * Lists application users in a grid and edits the selected account in a data window container,
 * keeping the shown user in the working dataset mInternalApplicationUser while mApplicationUser
 * holds the full user lookup table that is sent to and reloaded from RISDataStore. Picking a grid
 * row runs ModifyUser, which offers to save pending edits, fetches the user, masks the passwords
 * and rebuilds the preferences, groups and SM profile views. CreateNewPerson, CreateClonedPerson
 * and UseSelectedPerson each build a fresh working dataset and rebind it with ChangesMade
 * unhooked. Save validates, encodes passwords, folds in SM values and preferences XML, merges into
 * mApplicationUser, sends it, and for clones copies permission rows before reloading the list.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.UI.Utils;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.Lib;
using Application = System.Windows.Forms.Application;
using Convert = System.Convert;
using Velneto.RISr2.Lib.util;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.SpeechMagic.SMApi;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.DataWindow.DataWindowBase;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Util;
using log4net;
using Velneto.RISr2.Logging;
using SMUSERVALUES = Velneto.RISr2.SpeechMagic.SMApi.SMUSERVALUES;
using SMUSERINFO = Velneto.RISr2.SpeechMagic.SMApi.SMUSERINFO;
using SMINPUTCHANNEL2 = Velneto.RISr2.SpeechMagic.SMApi.SMINPUTCHANNEL2;
using Velneto.RISr2.r2Lib.crypto;
using LogWriter = Velneto.RISr2.Lib.LogWriter;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint
{
    /// <summary>
    /// One instance owns the four child views through the properties below, and each replacement
    /// disposes the view it replaces, so no two preference, profile or group controls stay alive
    /// for the same screen.
    /// </summary>
    public class UserMaintScreen : ContentAreaBase
    {
        /// <summary>
        /// IsMatch finds the pattern anywhere in the name and ignores case, so "LDAPUSER",
        /// "ldapuser2" and "R2CONFIG" all match and deleteUser refuses them.
        /// </summary>
        public static readonly Regex ProtectedUsers = new Regex(string.Format(@"{0}|r2config", "LdapUser"), RegexOptions.IgnoreCase);

        /// <summary>
        /// The *_PATTERN strings are looked for with Contains in the exception text caught by Save;
        /// each matching *_MSG string is what the administrator sees instead of the raw message.
        /// </summary>
        private static readonly string sSM_UPDATES_FAILED_PATTERN = "SpeechMagic updates failed.";
        private static readonly string sSM_UPDATES_FAILED_MSG = "SpeechMagic updates failed";
        private static readonly string sSM_UPDATES_FAILED_MSG_SUFFIX = ", no RIS or SpeechMagic data was saved!";
        /// <summary>
        /// Shown when the failure text holds the update-failed pattern but none of the more
        /// specific patterns below.
        /// </summary>
        private static readonly string sSM_UPDATES_FAILED_MSG_DEFAULT = string.Concat(sSM_UPDATES_FAILED_MSG, ", ", sSM_UPDATES_FAILED_MSG_SUFFIX);
        private static readonly string sSM_NO_FREE_LICENSES_RECOGNITION_PATTERN = "There are no free licenses available for users with recognition rights.";
        private static readonly string sSM_NO_FREE_LICENSES_CONTEXT_PATTERN = "There are no free licenses available for this ConText.";
        private static readonly string sSM_NO_FREE_LICENSES_RECOGNITION_MSG = string.Concat(sSM_UPDATES_FAILED_MSG, " (out of SpeechMagic licenses for users with recognition rights)", sSM_UPDATES_FAILED_MSG_SUFFIX);
        private static readonly string sSM_NO_FREE_LICENSES_CONTEXT_MSG = string.Concat(sSM_UPDATES_FAILED_MSG, " (out of SpeechMagic licenses for current context)", sSM_UPDATES_FAILED_MSG_SUFFIX);
        private static readonly string sSM_INCORRECT_API_USAGE_PATTERN = "Incorrect API usage.";
        private static readonly string sSM_INCORRECT_API_USAGE_MSG = string.Concat(sSM_UPDATES_FAILED_MSG, " (failure may be a result of simultaneous SpeechMagic administrator logins?)", sSM_UPDATES_FAILED_MSG_SUFFIX);

        public static readonly ILog userMaintScreenLogger = LogWriter.LogManager.GetCachedLogger("r2DataWindow.UserMaint.UserMaintScreen");

	    /// <summary>
	    /// Backing fields for the child views; they are only changed through the properties in the
	    /// Sub classes region, which handle disposal and event wiring.
	    /// </summary>
	    private UserPreferencesView _upView;
	    private SmProfileViewer _smpView;
		private UserMaintUserGroups _umug;
		private UserMaintUserRoles _umur;
		/// <summary>
		/// Person key of the user being cloned, set by CreateClonedPerson; Save uses it to find the
		/// AUTH_ASSIGNMENT rows to copy to the new user.
		/// </summary>
		private decimal mUserKey;
	    private Infragistics.Win.Misc.UltraGroupBox ugbUsers;
	    private Infragistics.Win.UltraWinGrid.UltraGrid ugUsers;
	    private UserMaintDataWindowContainer userMaintDataWindowContainer1;
		/// <summary>
		/// Holds the USERLIST rows bound to ugUsers; LoadUserList refills it and rebinds the grid.
		/// </summary>
		private UserList mUserList = new UserList();
	    private SplitContainer splitContainer1;
	    private SplitContainer splitContainer2;
	    private Button btnDelete;
		private Button btnClone;
		private Button btnAdd;
	    private ContextMenuStrip contextMenuStrip1;
	    private ToolStripMenuItem addToolStripMenuItem;
	    private ToolStripMenuItem cloneToolStripMenuItem;
	    private ToolStripMenuItem deleteToolStripMenuItem;
	    private ToolStripMenuItem setPasswordsToolStripMenuItem;
	    private Button btnSetPassword;
		private List<string> _SmUserToDelete = new List<string>();
	    GUIConfiguration config = GUIConfiguration.getInstance();

        /// <summary>
        /// Working dataset for the user on screen; every load path replaces it, so the views built
        /// from it are rebuilt after each replacement.
        /// </summary>
        public ApplicationUser mInternalApplicationUser = new ApplicationUser();
        /// <summary>
        /// Whole user lookup table, loaded on Load and after each save or delete; its Clone gives
        /// the empty schema that new and cloned users start from, since DataSet.Clone copies
        /// structure without rows.
        /// </summary>
        public ApplicationUser mApplicationUser = new ApplicationUser();
        /// <summary>
        /// When true, ModifyUser asks to save even though the container reports no changes;
        /// ModifyUser and Save both reset it.
        /// </summary>
        public bool ForceChangesOnLoad = false;
        /// <summary>
        /// Set only by CreateClonedPerson and cleared by the other load paths and after Save; while
        /// true, Save copies permission rows from mUserKey.
        /// </summary>
        private bool clone = false;
        /// <summary>
        /// ModifyUser clears this around its own Save call so Save reloads the list without
        /// reselecting the old user, since ModifyUser loads the newly chosen one right after.
        /// </summary>
        private bool ReloadAfterSave = true;

	    /// <summary>
	    /// The preference view is cleaned up before the designer components go, as the comment
	    /// inside explains; base.Dispose runs on every call, disposing or not.
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
			Logger.Log(101546);
		    if (disposing && (components != null))
		    {
				//the user pref.view is an object, that subscribes a huge amount of events to the config 
				//object, that does only exist exactly one time
				//however: this object is created from the usermaintscreen,but never disposes his userPrefView object.
				//that way, the GC will never kick in and to dispose the object, but the references on events
				//inside the config object will still exist --> that way, the config objects knows the user prefview
				//object, and also the user prefview screen, but since it is still cached by the optionstree,
				//that tries to get this screen (or a null reference error will come up:(  ))

				//here we clean up
			    if (UpView != null)
			    {
				    UpView.CleanUp();
			    }
				
				components.Dispose();
		    }
		  
		    base.Dispose(disposing);
	    }
    
#region Sub classes
	    // Props have setter/getter event stuff
		private UserPreferencesView UpView
		{
			get { return _upView; }

			// A null value unhooks this screen from the current view; a non-null value gets the SM
			// handlers hooked before it is stored.
			set
			{
				if (value == null)
				{
					if (_upView != null)
					{
						// clear the stale event hook up
						_upView.SmEnabled_Changed -= new EventHandler(UpView_SmEnabled_Changed);
						_upView.GenerateSmUser_Clicked -= new EventHandler(UpView_GenerateSmUser_Clicked);
					}
				}
				else
				{
					// hook up the events
					value.SmEnabled_Changed += new EventHandler(UpView_SmEnabled_Changed);
					value.GenerateSmUser_Clicked += new EventHandler(UpView_GenerateSmUser_Clicked);
				}

				// The old view is disposed only when a different instance arrives, so assigning
				// the same view twice never disposes it.
				if (_upView != value)
				{
					CheckedDispose(_upView);
					_upView = value;
				}
			}
		}

		/// <summary>
		/// Assigning a different viewer, including null, disposes the one held so far through
		/// CheckedDispose.
		/// </summary>
		private SmProfileViewer SmpView
		{
			get { return _smpView; }

			set
			{
				if (_smpView != value)
				{
					CheckedDispose(_smpView);
					_smpView = value;
				}
			}
		}

		/// <summary>
		/// Same dispose-on-replace rule as SmpView; ModifyUser, CreateNewPerson, UseSelectedPerson
		/// and CreateClonedPerson each assign a new groups control here.
		/// </summary>
		private UserMaintUserGroups umug
		{
			get { return _umug; }

			set
			{
				if (_umug != value)
				{
					CheckedDispose(_umug);
					_umug = value;
				}
			}
		}

		private UserMaintUserRoles umur
		{
			get { return _umur; }

			set
			{
				if (_umur != value)
				{
					CheckedDispose(_umur);
					_umur = value;
				}
			}
		}
#endregion  Sub classes

		/// <summary>
		/// Runs one pass, then repeats while Ctrl is held; each pass makes up to ten edit-and-save
		/// rounds on the shown user and stops early once the first-name field no longer begins with
		/// "unitTest".
		/// </summary>
		internal override void DoUnitTest()
		{
            bool firstPass = true;
            while (Keyboard.IsKeyPressed(Keyboard.VirtualKeyStates.VK_CONTROL) || firstPass)
            {
                firstPass = false;
				for (int i = 0; i < 10; i ++)
				{
                    string controlName = "txtFirstName1";
                    // Holding Shift makes the round write into the password field instead of the
                    // first-name field; the first-name field still decides whether the round runs.
                    if (Keyboard.IsKeyPressed(Keyboard.VirtualKeyStates.VK_SHIFT))
                    {
                        controlName = "txtPassword1";
                    } 
                    Control c = ControlHelper.FindControlByName(controlName, this);
                    Control name = ControlHelper.FindControlByName("txtFirstName1", this);
                    if (name.Text.StartsWith("unitTest"))
                    {
                        c.Text = "unitTest " + i;
                        // The text is pushed into the bound dataset before the shell-wide save so
                        // the save sees it.
                        ControlHelper.FindParentDataWindow(c).SaveControlToDataset(c);
                        Application.DoEvents();
                        MainShell.FindInstance().Save();
                        Application.DoEvents();
                        // Only checked when the edited control is the first-name field; a save
                        // that changed the text back, for example "unitTest 3" reloading as
                        // something else, raises the failure message.
                        if (c.Text != "unitTest " + i && c == name)
                        {
                            string show = GUIIntercept.ApplyTranslation("Update to 'unitTest {0}' failed.");

                            MessageBoxCS.Show(string.Format(show, i.ToString()), false);
                        }
                    } else
                    {
                        break;
                    }
				}
			}
			base.DoUnitTest();
		}

        /// <summary>
        /// BeforeRowsDeleted is hooked at construction, while AfterSelectChange is hooked later by
        /// tmrHack_Tick so the first selection during Load does not load a user.
        /// </summary>
        public UserMaintScreen()
        {
			Logger.Log(101533, @"Load Start: " + DateTime.Today.TimeOfDay);
			InitializeComponent();
			ShowInSolutionExplorer = false;
		    ugUsers.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(ugUsers_BeforeRowsDeleted);
        }

	    /// <summary>
	    /// fileName is not used; every call gives a fresh, unloaded screen.
	    /// </summary>
	    public override ContentAreaBase Open(string fileName)
		{
            return new UserMaintScreen();
		}
      
#region Helpers
		/// <summary>
		/// Skips null and controls already disposed or in the middle of disposing, so repeated
		/// replacements never dispose one control twice.
		/// </summary>
		private void CheckedDispose(Control ctr)
		{
			if (ctr != null)
			{
				if (!ctr.IsDisposed && !ctr.Disposing)
				{
					ctr.Dispose();
				}
			}
		}

		private void LoadUserList()
		{
			LoadUserList("");
		}

		/// <summary>
		/// Picks the USERID to reselect: the argument when non-empty, else the active grid row,
		/// else the USERID of an unsaved Added row in the working dataset so a user just saved is
		/// found again.
		/// </summary>
		private void LoadUserList(string UserId)
		{
			string userID = "";
			if (UserId != "")
			{
				userID = UserId;
			}
			else
			{
				if (ugUsers.ActiveRow != null)
				{
					userID = ugUsers.ActiveRow.Cells["USERID"].Text;
				}
				else
				{
					// A row in Added state means a new or cloned user whose save is still pending
					// at this point.
					if (mInternalApplicationUser.APPLICATION_USER.Rows.Count > 0 && mInternalApplicationUser.APPLICATION_USER[0].RowState == DataRowState.Added)
					{
						userID = mInternalApplicationUser.APPLICATION_USER[0].USERID.ToUpper();
					}

				}

			}


		    // Reloading the lookup and resetting DataSource rebuilds the grid rows, and the
		    // selection is cleared before searching for the user to reselect.
		    RISDataStore.getInstance().loadLookupTable(mUserList);
			this.ugUsers.DataSource = mUserList.USERLIST;
			this.ugUsers.Selected.Rows.Clear();
			// With no USERID to look for, the grid is left with nothing selected.
			if (!string.IsNullOrEmpty(userID))
			{
				foreach (UltraGridRow row in this.ugUsers.Rows)
				{
					// Both sides are upper-cased, so "jdoe" finds the row showing "JDOE"; the
					// first match wins and the loop stops.
					if (row.Cells["USERID"].Text.ToString().ToUpper() == userID.ToUpper())
					{
						this.ugUsers.ActiveRow = row;
						// ModifyUser may itself prompt to save pending changes before loading this
						// user.
						ModifyUser(row.Cells["USERID"].Text);
						break;
					}
				}
			}
		}

		/// <summary>
		/// this method removes the sm userid from whole preferences
		/// it gets called when copying the whole user data for cloning
		/// removes it from all clobs where the sm user id is set (xml element(sm user id list) or in prefenences or in sm values)
		/// </summary>
		private void removeSMUserIDFromPreferencesAndSMUserValuesCLOBs(ref ApplicationUser.APPLICATION_USERDataTable dtAppUser)
		{

			// this part is necessary because the clob has no By Value Copy clone method...
			// so the webreference application user is object is created new, and everything has to be copied in again...
			ApplicationUser.APPLICATION_USERRow drThis = dtAppUser[0];
			// Only the columns copied below reach the new row; any other APPLICATION_USER column
			// keeps its default on drNew.
			ApplicationUser.APPLICATION_USERRow drNew = dtAppUser.NewAPPLICATION_USERRow();

			drNew.ENABLED = drThis.ENABLED;
			drNew.FILE_SCHEMA = drThis.FILE_SCHEMA;
			drNew.PASSWORD = drThis.PASSWORD;
			drNew.PERSON_KEY = drThis.PERSON_KEY;
			drNew.PREFERENCES = drThis.PREFERENCES;
			drNew.USERID = drThis.USERID;

			if (!drThis.IsWORKLIST_ORGANIZATIONSNull())
				drNew.WORKLIST_ORGANIZATIONS = drThis.WORKLIST_ORGANIZATIONS;
			if (!drThis.IsMODALITY_SCHEDULE_GROUP_KEYNull())
				drNew.MODALITY_SCHEDULE_GROUP_KEY = drThis.MODALITY_SCHEDULE_GROUP_KEY;
			if (!drThis.IsORDERING_GROUP_KEYNull())
				drNew.ORDERING_GROUP_KEY = drThis.ORDERING_GROUP_KEY;

			drNew.LAST_PASSWORD_CHANGE_DATE = drThis.LAST_PASSWORD_CHANGE_DATE;

			// The SM values are read back from the source row's XML, stripped of the SM login name
			// and password and written again, so the clone keeps contexts, channels and user info
			// without an SM login.
			SMUSERVALUES clonedSmUserValues = new SMUSERVALUES();
			setSMUserValueFromAppUserRow(ref clonedSmUserValues, drThis);
			clonedSmUserValues.smusername = string.Empty;
			clonedSmUserValues.smuserpassword = string.Empty;
			drNew.SM_ENABLED = "N"; //by default disable SM for the clone. (according to normal SM enabled system logic) 
			drNew.SM_USER_VALUES = serializeSMApiSMUserValuesObject(clonedSmUserValues);

			drNew.PASSWORD_NEVER_EXPIRE = drThis.PASSWORD_NEVER_EXPIRE;

            // Remove it first because a dataset seems to have a fixed capacity
            // from its creation and it will blow up with an index out of range
            // if the datatable has no more room
            dtAppUser.RemoveAPPLICATION_USERRow(drThis);
            // Callers read dtAppUser[0] afterwards, which is drNew when the table held only the
            // source row.
            dtAppUser.AddAPPLICATION_USERRow(drNew);

		}

		/// <summary>
		/// Reads the XML in SM_USER_VALUES into an SMUSERVALUES object; unknown nodes and
		/// attributes are written to the console and skipped, while XML that cannot be parsed makes
		/// Deserialize throw.
		/// </summary>
		private void setSMUserValueFromAppUserRow(ref SMUSERVALUES smUserValues, ApplicationUser.APPLICATION_USERRow aUserRow)
		{
			XmlSerializer deserializer = new XmlSerializer(typeof (SMUSERVALUES));
			deserializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
			deserializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
			StringReader readerString = new StringReader(aUserRow.SM_USER_VALUES);
			smUserValues = (SMUSERVALUES) deserializer.Deserialize(readerString);
			readerString.Close();

		}

		/// <summary>
		/// Hooked to every SMUSERVALUES deserializer in this class; it only reports the node and
		/// lets deserialization go on.
		/// </summary>
		private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
		{
			Console.WriteLine("Unknown Node:" + e.Name + "\t" + e.Text);
		}

		private void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
		{
			Console.WriteLine("Unknown attribute " + e.Attr.Name + "= '" + e.Attr.Value + "'");
		}

		/// <summary>
		/// Builds a new user from the one currently shown: its tables are snapshotted, the working
		/// dataset is replaced by an empty schema, a person is attached, and settings, groups,
		/// schedule groups and resource roles are copied onto the new person key while SM stays
		/// off.
		/// </summary>
		public void CreateClonedPerson(string aFirstName, string aLastName, DateTime DOB, decimal personKey)
		{
			userMaintDataWindowContainer1.resetControl();

			// Marks the pending save as a clone so Save copies permission rows from mUserKey.
			clone = true;

			this.ugUsers.ActiveRow = null;
			this.ugUsers.Selected.Rows.Clear();
			ArrayList dataSets = new ArrayList();

			// Copy takes data and schema, so the source rows survive the replacement of
			// mInternalApplicationUser further down; the source must have an APPLICATION_USER row,
			// since [0] is read right away.
			ApplicationUser.APPLICATION_USERDataTable dtAppUser = ((ApplicationUser.APPLICATION_USERDataTable) mInternalApplicationUser.APPLICATION_USER.Copy());
			if (!dtAppUser[0].IsNull(dtAppUser.SM_USER_VALUESColumn))
			{
				removeSMUserIDFromPreferencesAndSMUserValuesCLOBs(ref dtAppUser);
			}

			// Remembers the source user's key for the permission copy in Save.
			mUserKey = dtAppUser[0].PERSON_KEY;
			ApplicationUser.USER_X_USER_GROUPDataTable dtUXUG = ((ApplicationUser.USER_X_USER_GROUPDataTable) mInternalApplicationUser.USER_X_USER_GROUP.Copy());
			ApplicationUser.RESOURCE_IDDataTable dtResID = ((ApplicationUser.RESOURCE_IDDataTable) mInternalApplicationUser.RESOURCE_ID.Copy());

			ApplicationUser.USER_X_MOD_SCHED_GROUPDataTable dtModSchedGroup = ((ApplicationUser.USER_X_MOD_SCHED_GROUPDataTable)mInternalApplicationUser.USER_X_MOD_SCHED_GROUP.Copy());

			// From here on the working dataset is an empty schema, so every source value must come
			// from the snapshots taken above.
			mInternalApplicationUser = (ApplicationUser) mApplicationUser.Clone();

			// A non-zero key reuses an existing person record with its address; zero makes a new
			// PERSON row from the given names and birth date.
			if (personKey != decimal.Zero)
			{
				PersonDetail pd = RISDataStore.getInstance().getPersonDetails(personKey);
				mInternalApplicationUser.Merge(pd.PERSON);
				mInternalApplicationUser.Merge(pd.ADDRESS);
			}
			else
			{
				prepNewPersonRow(aFirstName, aLastName, DOB);
			}

			dataSets.Add(mInternalApplicationUser);

			// The key of the first PERSON row, merged or new, becomes the PERSON_KEY of the new
			// APPLICATION_USER row.
			prepNewApplicationUserRow((decimal) mInternalApplicationUser.PERSON.Rows[0][mInternalApplicationUser.PERSON.PERSON_KEYColumn]);

			// Only these columns are carried over from the source; nullable ones are copied only
			// when set, because reading a null column through a typed row property throws.
			mInternalApplicationUser.APPLICATION_USER[0].ENABLED = dtAppUser[0].ENABLED;
			mInternalApplicationUser.APPLICATION_USER[0].FILE_SCHEMA = dtAppUser[0].FILE_SCHEMA;
			if (!dtAppUser[0].IsMODALITY_SCHEDULE_GROUP_KEYNull())
				mInternalApplicationUser.APPLICATION_USER[0].MODALITY_SCHEDULE_GROUP_KEY = dtAppUser[0].MODALITY_SCHEDULE_GROUP_KEY;
			if (!dtAppUser[0].IsWORKLIST_ORGANIZATIONSNull())
				mInternalApplicationUser.APPLICATION_USER[0].WORKLIST_ORGANIZATIONS = dtAppUser[0].WORKLIST_ORGANIZATIONS;
			if (!dtAppUser[0].IsORDERING_GROUP_KEYNull())
				mInternalApplicationUser.APPLICATION_USER[0].ORDERING_GROUP_KEY = dtAppUser[0].ORDERING_GROUP_KEY;

			// This detaches all controls wired to the dataset
			// Then re-merges the data without triggering any events and finally
			// reload all controls and re-assign it to its userXSomething lookup table
			userMaintDataWindowContainer1.dwContainer.ChangesMade -= dwContainer_ChangesMade;
			
			// Raised directly while dwContainer_ChangesMade is unhooked, so the SM enabling logic
			// in that handler does not run during the rebind.
			FireDataChange();

			// Reload the control, we will lose whatever changes were made to the
			// control's data sets...
			userMaintDataWindowContainer1.LoadData(null);

			// Reload Dataset and controls in the current datawindow.
			userMaintDataWindowContainer1.LoadData(dataSets);

			// Rehooked only after both LoadData calls, so loading the clone does not count as user
			// edits.
			userMaintDataWindowContainer1.dwContainer.ChangesMade += dwContainer_ChangesMade;
            // ensure the cloned user has the same preference settings as the original user
            mInternalApplicationUser.APPLICATION_USER[0].PREFERENCES = dtAppUser[0].PREFERENCES;

            // Set after LoadData, like PREFERENCES above, so the rebind cannot overwrite the SM
            // values taken from the source.
            if (!dtAppUser[0].IsNull(dtAppUser.SM_USER_VALUESColumn))
			{
				mInternalApplicationUser.APPLICATION_USER[0].SM_USER_VALUES = dtAppUser[0].SM_USER_VALUES;
            }
		    // A clone starts with SM off, no SM name and the name field and Generate button
		    // locked, and the SM profile panel is cleared.
		    UpView.AllowSMEnabled = false;
		    UpView.SmEnabled = false;
		    UpView.SmUserName = string.Empty;
            UpView.SmUserNameEnabled = false;
            UpView.GenerateSmUserButtonEnabled = false;
		    mInternalApplicationUser.APPLICATION_USER[0].SM_USER = null;
		    this.userMaintDataWindowContainer1.DisplaySmProfile(null);
            
			// Each copied group link is re-keyed to the clone's person key; nullable columns are
			// only read when set.
			foreach (ApplicationUser.USER_X_USER_GROUPRow row in dtUXUG)
			{
				ApplicationUser.USER_X_USER_GROUPRow newRow = mInternalApplicationUser.USER_X_USER_GROUP.NewUSER_X_USER_GROUPRow();

				newRow.PERSON_KEY = (decimal)mInternalApplicationUser.PERSON[0][mInternalApplicationUser.PERSON.PERSON_KEYColumn];
				if (!row.IsORG_STRUCTURE_KEYNull()) 
					newRow.ORG_STRUCTURE_KEY = row.ORG_STRUCTURE_KEY;
				newRow.USER_GROUP_KEY = row.USER_GROUP_KEY;
				if (!row.IsISDEFAULTNull()) 
					newRow.ISDEFAULT = row.ISDEFAULT;
				mInternalApplicationUser.USER_X_USER_GROUP.AddUSER_X_USER_GROUPRow(newRow);
			}

			foreach (ApplicationUser.USER_X_MOD_SCHED_GROUPRow row in dtModSchedGroup)
			{
				ApplicationUser.USER_X_MOD_SCHED_GROUPRow newRow = mInternalApplicationUser.USER_X_MOD_SCHED_GROUP.NewUSER_X_MOD_SCHED_GROUPRow();

				// Schedule group links carry the person key in APPLICATION_USER_KEY, not
				// PERSON_KEY.
				newRow.APPLICATION_USER_KEY = (decimal)mInternalApplicationUser.PERSON[0][mInternalApplicationUser.PERSON.PERSON_KEYColumn];

				if (!row.IsIS_DEFAULTNull()) 
					newRow.IS_DEFAULT = row.IS_DEFAULT;

				newRow.MODALITY_SCHEDULE_GROUP_KEY = row.MODALITY_SCHEDULE_GROUP_KEY;

				if (!row.IsDEFAULT_PATIENT_CLASS_KEYNull()) 
					newRow.DEFAULT_PATIENT_CLASS_KEY = row.DEFAULT_PATIENT_CLASS_KEY;
				if (!row.IsDEFAULT_MOD_ORG_FILTERNull()) 
					newRow.DEFAULT_MOD_ORG_FILTER = row.DEFAULT_MOD_ORG_FILTER;

				mInternalApplicationUser.USER_X_MOD_SCHED_GROUP.AddUSER_X_MOD_SCHED_GROUPRow(newRow);
			}

				
	        foreach (ApplicationUser.RESOURCE_IDRow resRow in dtResID)
			{
				ApplicationUser.RESOURCE_IDRow newRow = mInternalApplicationUser.RESOURCE_ID.NewRESOURCE_IDRow();

				newRow.PERSON_KEY = (decimal)mInternalApplicationUser.PERSON[0][mInternalApplicationUser.PERSON.PERSON_KEYColumn];
				newRow.RESOURCE_ROLE_KEY = resRow.RESOURCE_ROLE_KEY;
				// Every copied resource role gets an empty RESOURCE_ID for the clone, while role,
				// active flag, authority and organization come from the source.
				newRow.RESOURCE_ID = "";
				newRow.ACTIVE = resRow.ACTIVE;
				if (!resRow.IsASSIGNING_AUTHORITYNull()) 
					newRow.ASSIGNING_AUTHORITY = resRow.ASSIGNING_AUTHORITY;
				newRow.ORG_STRUCTURE_KEY = resRow.ORG_STRUCTURE_KEY;

				mInternalApplicationUser.RESOURCE_ID.AddRESOURCE_IDRow(newRow);
			}
				

			// The groups control is rebuilt on the new dataset; the property disposes the one
			// bound to the old dataset.
			umug = new UserMaintUserGroups(mInternalApplicationUser);
            umug.OnModSchedGroupsChanges += Umug_OnModSchedGroupsChanges;
			userMaintDataWindowContainer1.DisplayUserGroups(umug);

            userMaintDataWindowContainer1.dwContainer.DoFieldSelection();
		}

        /// <summary>
        /// Gathers the schedule group keys of this person's non-deleted links and hands them to the
        /// preference view; deleted rows are skipped because reading a Deleted row's current values
        /// throws.
        /// </summary>
        private void Umug_OnModSchedGroupsChanges(object sender, EventArgs e)
        {
            if (mInternalApplicationUser.APPLICATION_USER.Rows.Count > 0)
            {
                ApplicationUser.USER_X_MOD_SCHED_GROUPDataTable dt = mInternalApplicationUser.USER_X_MOD_SCHED_GROUP;
                decimal personKey = mInternalApplicationUser.APPLICATION_USER[0].PERSON_KEY;
				// The query is deferred and only runs at ToArray below, after ChangesMade is
				// unhooked.
				var keysEnumerable = from row in dt.Cast<ApplicationUser.USER_X_MOD_SCHED_GROUPRow>()
												 where row.RowState != DataRowState.Deleted &&  row.APPLICATION_USER_KEY == personKey 
												 select row.MODALITY_SCHEDULE_GROUP_KEY;

                userMaintDataWindowContainer1.dwContainer.ChangesMade -= dwContainer_ChangesMade;
                UpView.UserModalityScheduleGroupsKeys = keysEnumerable.ToArray();
				UpView.getModalityScheduleGroupInfo(null, UpView.UserModalityScheduleGroupsKeys, personKey);
                // Removing once more before adding keeps one subscription even if an earlier path
                // left the handler hooked twice.
                userMaintDataWindowContainer1.dwContainer.ChangesMade -= dwContainer_ChangesMade;
                userMaintDataWindowContainer1.dwContainer.ChangesMade += dwContainer_ChangesMade;

            }
        }

        /// <summary>
        /// Deletes started inside the grid are cancelled and routed through deleteUser, which
        /// removes the grid row itself with this handler detached.
        /// </summary>
        private void ugUsers_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            e.Cancel = true;
            deleteUser();
        }

	    /// <summary>
	    /// Deletes the user in the working dataset after the protected-name, own-account and
	    /// confirmation checks, by marking its group links, schedule links and APPLICATION_USER row
	    /// deleted in mApplicationUser and sending them; if the store rejects it, the administrator
	    /// can disable the account instead.
	    /// </summary>
	    private void deleteUser()
		{
            if (IsProtectedUser(mInternalApplicationUser.APPLICATION_USER[0].USERID))
            {
                MessageBoxCS.Show("User is protected from deletion.", "Delete Error");
            }
			else
			{
			    Logger.Log(101535);

                if (UserContext.getInstance().userID == mInternalApplicationUser.APPLICATION_USER[0].USERID)
                {
                    MessageBoxCS.Show("You cannot delete the account you are logged in as.", "Delete Error");
			        return;
		        }
		        DialogResult d = MessageBoxCS.Show("Are you sure you want to delete this user? This action is immediate and irreversible.", "Delete User", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		        if (d == DialogResult.Yes)
		        {
				    // Grid index to reselect afterwards; stays 0 when no row is selected.
				    int i = 0;
				    if (this.ugUsers.Selected.Rows.Count > 0)
			        {
					    i = this.ugUsers.ActiveRow.Index;
			        }

				    // The key and column name locate the rows to delete; userId is kept to drop
				    // the name from the SM profile list afterwards.
				    decimal PersonKey = (decimal) mInternalApplicationUser.PERSON[0][mInternalApplicationUser.PERSON.PERSON_KEYColumn];
				    string tableKey = mInternalApplicationUser.PERSON.PERSON_KEYColumn.ColumnName.ToString();
                    string userId = mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.USERIDColumn].ToString();
				    ApplicationUser.APPLICATION_USERRow dRow = mApplicationUser.APPLICATION_USER.FindByPERSON_KEY(PersonKey);

                    // Link rows go first, then the APPLICATION_USER row they point to.
                    DeleteRows(mApplicationUser.USER_X_USER_GROUP, PersonKey, tableKey);
				    DeleteRows(mApplicationUser.USER_X_MOD_SCHED_GROUP, PersonKey, mInternalApplicationUser.USER_X_MOD_SCHED_GROUP.APPLICATION_USER_KEYColumn.ColumnName);
				    DeleteRows(mApplicationUser.APPLICATION_USER, PersonKey, tableKey);

                    this.ugUsers.BeforeRowsDeleted -= this.ugUsers_BeforeRowsDeleted;
				    this.ugUsers.BeforeRowsDeleted += ugUsers_BeforeRowsDeleted;

				    try
			        {
				        // On success the table is reloaded at once so rows changed by the store do
				        // not linger in mApplicationUser.
				        RISDataStore.getInstance().updateLookupTable(mApplicationUser, true);

					    // It has a chance of deleting the smp entry in the database
					    // Therefore, reload the datatables so that we do not carry around
					    // dirty / erroneous floating data in the app
					    RISDataStore.getInstance().loadLookupTable(mApplicationUser);

                        if (SmpView != null)
                        {
                            SmpView.RemoveCurrentUserIDFromList(userId);
                        }
			        } catch (Exception)
			        {

					    // Reload data in the ugUsers
					    RISDataStore.getInstance().loadLookupTable(mApplicationUser);
					    // After the reload the grid row is shown again, since the user still
					    // exists.
					    this.ugUsers.Rows[i].Hidden = false;

				        DialogResult deleteFailResult = MessageBoxCS.Show("This user cannot be deleted. Would you like to disable the user instead?", "Delete User",
				                                                          MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				        if (deleteFailResult == DialogResult.Yes)
				        {
					        // The row is looked up again in the freshly reloaded table, set to
					        // ENABLED "N" and sent; the table is reloaded whether that works or
					        // not.
					        ApplicationUser.APPLICATION_USERRow a = mApplicationUser.APPLICATION_USER.FindByPERSON_KEY(PersonKey);
					        a.ENABLED = "N";
					        try
					        {
						        RISDataStore.getInstance().updateLookupTable(mApplicationUser, true);
					        }
					        catch
					        {
							    MessageBoxCS.Show("Disabling user failed.", "Delete User",MessageBoxButtons.OK,MessageBoxIcon.Stop);
					        }
					        finally
					        {
						        RISDataStore.getInstance().loadLookupTable(mApplicationUser);
					        }
					    
				        }
				        // Leaves without touching the grid selection or the container's changes.
				        return;
			        }
			        // The container's edits are committed and the dirty state cleared before the
			        // grid row goes, so the selection change below does not ask to save the
			        // deleted user.
			        userMaintDataWindowContainer1.dwContainer.CommitChanges();
				    ClearChanges();

				    this.ugUsers.Rows[i].Selected = true;
				    this.ugUsers.Rows[i].Activate();

				    this.ugUsers.BeforeRowsDeleted -= this.ugUsers_BeforeRowsDeleted;
				    // The handler is detached so this grid delete is not cancelled and rerouted,
				    // and false skips the grid's own prompt.
				    this.ugUsers.Selected.Rows[0].Delete(false);
				    this.ugUsers.BeforeRowsDeleted += ugUsers_BeforeRowsDeleted;
				    // Deleting row 3 selects row 2; deleting row 0 selects the new row 0, the
				    // former row 1.
				    if (i > 0)
				    {
					    this.ugUsers.Rows[i - 1].Selected = true;
					    this.ugUsers.Rows[i - 1].Activate();
				    }
				    else
				    {
					    this.ugUsers.Rows[i].Selected = true;
					    this.ugUsers.Rows[i].Activate();
				    }
			    }
		    }
	    }

	    private bool IsProtectedUser(string userName)
	    {
	        return ProtectedUsers.IsMatch(userName);
	    }

		/// <summary>
		/// Selects rows by "column = value", for example "PERSON_KEY = 42"; rows still in Added
		/// state were never stored, so they are removed outright, while stored rows are marked
		/// Deleted so the next update sends a delete.
		/// </summary>
		private void DeleteRows(DataTable dt, decimal keyValue, string keyColumnName)
		{
            // Collect the matching rows first so that deleting does not
            // interfere with iterating over the selection
            List<DataRow> rows = new List<DataRow>();
			string query = keyColumnName + " = " + keyValue.ToString();
			DataRow[] dr = dt.Select(query);
		    foreach (DataRow key in dr)
		    {
		        rows.Add(key);
		    }

		    foreach (DataRow row in rows)
		    {
                if (row.RowState == DataRowState.Added)
                {
                    row.Table.Rows.Remove(row);
                } else
                {
                    row.Delete();
                }
            }
		    
		}

		/// <summary>
		/// Adds one PERSON row to the working dataset; DateTime.MinValue stands for no birth date,
		/// leaving BIRTH_DATE unset.
		/// </summary>
		private void prepNewPersonRow(string aFirstName, string aLastName, DateTime DOB)
		{
			Logger.Log(101536, @"aFirstName: " + aFirstName + "\r\n" + @"aLastName: " + aLastName);
			ApplicationUser.PERSONRow personRow = mInternalApplicationUser.PERSON.NewPERSONRow();

			// Initialize Person Data
			personRow.LAST_NAME = aLastName;
			personRow.FIRST_NAME = aFirstName;

			if (DOB != DateTime.MinValue)
			{
				personRow.BIRTH_DATE = DOB;
			}
			// Every new person gets GENDER_KEY 4.
			personRow.GENDER_KEY = 4;

			mInternalApplicationUser.PERSON.AddPERSONRow(personRow);

		}

		/// <summary>
		/// Makes the working dataset hold one APPLICATION_USER row linked to personKey: an empty
		/// table gets column defaults and a new row, a table with one row gets its key overwritten,
		/// and a table with more rows is left alone.
		/// </summary>
		private void prepNewApplicationUserRow(decimal personKey)
		{
			Logger.Log(101537, @"PersonKey: " + personKey.ToString());
			if (mInternalApplicationUser.APPLICATION_USER.Count == 0)
			{
				// The defaults are set on the column before NewRow, so the added row starts with
				// them; LAST_PASSWORD_CHANGE_DATE, for instance, starts as today.
				mInternalApplicationUser.APPLICATION_USER.USERIDColumn.DefaultValue = "";
				mInternalApplicationUser.APPLICATION_USER.ENABLEDColumn.DefaultValue = "Y";
				mInternalApplicationUser.APPLICATION_USER.PASSWORDColumn.DefaultValue = "";
				mInternalApplicationUser.APPLICATION_USER.FILE_SCHEMAColumn.DefaultValue = config.DefaultFileSchemaTypeKey;
				mInternalApplicationUser.APPLICATION_USER.SM_ENABLEDColumn.DefaultValue = "N";
				mInternalApplicationUser.APPLICATION_USER.LAST_PASSWORD_CHANGE_DATEColumn.DefaultValue = DateTime.Today;
				mInternalApplicationUser.APPLICATION_USER.PASSWORD_NEVER_EXPIREColumn.DefaultValue = "N";
				mInternalApplicationUser.APPLICATION_USER.PERMISSION_LEVEL_VIEWColumn.DefaultValue = 1;
                mInternalApplicationUser.APPLICATION_USER.VUE_MOTION_USERNAMEColumn.DefaultValue = "";
                mInternalApplicationUser.APPLICATION_USER.VUE_MOTION_PASSWORDColumn.DefaultValue = "";

				// A zero key leaves the column's AutoIncrement as the schema has it; a real key
				// turns it off and becomes the default so the row links to that person.
				if (personKey != decimal.Zero)
				{
					mInternalApplicationUser.APPLICATION_USER.PERSON_KEYColumn.AutoIncrement = false;
					mInternalApplicationUser.APPLICATION_USER.PERSON_KEYColumn.DefaultValue = personKey;
				}

				mInternalApplicationUser.APPLICATION_USER.AddAPPLICATION_USERRow(mInternalApplicationUser.APPLICATION_USER.NewRow() as ApplicationUser.APPLICATION_USERRow);
			}
			else if (mInternalApplicationUser.APPLICATION_USER.Count == 1)
			{
				// Updated this so when we add this row to an empty
				// dataset, the person key in the PERSON row has a valid key to link to
				// instead of having an insertion failure at the database layer
				mInternalApplicationUser.APPLICATION_USER.PERSON_KEYColumn.ReadOnly = false;
				mInternalApplicationUser.APPLICATION_USER[0].PERSON_KEY = personKey;
				// ReadOnly is restored right after the one write so later edits cannot change the
				// key.
				mInternalApplicationUser.APPLICATION_USER.PERSON_KEYColumn.ReadOnly = true;
			}
		}

		/// <summary>
		/// A new view is bound to the current working dataset; the UpView setter disposes the old
		/// one and hooks the SM handlers on this one.
		/// </summary>
		private void prepUserPreferencesData()
		{
			UpView = new UserPreferencesView(mInternalApplicationUser);
		    userMaintDataWindowContainer1.DisplayUserPrefView(UpView);
		}

		/// <summary>
		/// Reads UpView, so it must run after prepUserPreferencesData or ModifyUser has built the
		/// view.
		/// </summary>
		private void prepSMData()
		{
			Logger.Log(101538);
			// SM may be switched on only for an SM site with online sync, a non-empty USERID and
			// external reporting unchecked; otherwise the option is turned off.
			if (config.SMEnabledSite && config.SMOnlineSync && mInternalApplicationUser.APPLICATION_USER.Rows.Count > 0 &&
				mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.USERIDColumn.ColumnName].ToString() != "" && !UpView.IsExternalReportingChecked)
			{
				UpView.AllowSMEnabled = true;
			}
			else
			{
				UpView.AllowSMEnabled = false;
			}

			if (config.SMEnabledSite)
			{
				// The SM profile panel shows only when the view reports both SmEnabled and
				// SmChecked; the viewer comes from SmProfileViewer.getInstance the first time and
				// is reloaded with the SM name each time.
				if (UpView.SmEnabled && UpView.SmChecked)
				{
					if (SmpView == null)
                        SmpView = SmProfileViewer.getInstance();
				    SmpView.LoadData(mInternalApplicationUser, UpView.SmUserName);

					userMaintDataWindowContainer1.DisplaySmProfile(SmpView);
				}
				else
				{
					userMaintDataWindowContainer1.DisplaySmProfile(null);
		        }
		    }
			else
			{
				userMaintDataWindowContainer1.DisplaySmProfile(null);
			}
		}

		/// <summary>
		/// Loads one user into the screen: offers to save pending edits, fetches the user by ID,
		/// masks both passwords, rebinds the container and rebuilds the preference, schedule group,
		/// group and SM profile views with ChangesMade unhooked.
		/// </summary>
		public void ModifyUser(string aUserID)
		{
			Logger.Log(101539, @"UserID: " + aUserID);
			// Yes saves without reselecting the old user, No drops the edits, and any other result
			// leaves them as they are; both flags are reset afterwards.
			if (userMaintDataWindowContainer1.dwContainer.HasChanges() || ForceChangesOnLoad)
			{
				string show = GUIIntercept.ApplyTranslation("User {0} has been modified. Save changes?", true);

				// The message names the user still in the working dataset, which is the one being
				// left.
				switch (MessageBoxCS.Show(string.Format(show, mInternalApplicationUser.APPLICATION_USER[0].USERID.ToUpper()), "User Maintenance", MessageBoxButtons.YesNo, false))
				{
					case DialogResult.Yes:
						ReloadAfterSave = false;
						Save();
						break;
					case DialogResult.No:
						ClearChanges();
						break;
				}
				ReloadAfterSave = true;
				ForceChangesOnLoad = false;
			}

            clone = false;

            // The fetched dataset replaces the working one before any view is rebuilt, so all
            // views built below read the new user.
            mInternalApplicationUser = RISDataStore.getInstance().getUserDetailByUserID(aUserID, true);

			// An empty result means the user is gone; its selected row is hidden and the selection
			// moves to the row above, or row 0, which through AfterSelectChange loads that user
			// instead.
			if (mInternalApplicationUser.APPLICATION_USER.Count <= 0)
			{
				// No user... we must have been deleted... force the screen to reload and select the next user
				int i = 0;
				if (this.ugUsers.Selected.Rows.Count > 0)
				{
					this.ugUsers.Selected.Rows[0].Hidden = true;
					i = this.ugUsers.ActiveRow.Index;
				}
				if (i > 0)
				{
					this.ugUsers.Rows[i - 1].Selected = true;
					this.ugUsers.Rows[i - 1].Activate();
				}
				else
				{
					this.ugUsers.Rows[i].Selected = true;
					this.ugUsers.Rows[i].Activate();
				}
			}
			else
			{
				// The "----" marker keeps the stored encoded values off screen; Save treats an
				// unchanged "----" as no change and puts the Original value back.
				mInternalApplicationUser.APPLICATION_USER[0].PASSWORD = "----";
                mInternalApplicationUser.APPLICATION_USER[0].VUE_MOTION_PASSWORD = "----";
				doNewSMStuff(mInternalApplicationUser);
				ArrayList dataSets = new ArrayList();
				dataSets.Add(mInternalApplicationUser);

                // Unhooked twice so up to two stacked subscriptions are gone before the reload; a
                // single one is added back at the end.
                userMaintDataWindowContainer1.dwContainer.ChangesMade -= dwContainer_ChangesMade;
                userMaintDataWindowContainer1.dwContainer.ChangesMade -= dwContainer_ChangesMade;
				userMaintDataWindowContainer1.LoadData(dataSets);
				UpView = new UserPreferencesView(mInternalApplicationUser);
                userMaintDataWindowContainer1.DisplayUserPrefView(UpView);

                decimal personKey = mInternalApplicationUser.APPLICATION_USER[0].PERSON_KEY;
                // This query only feeds the debug log entries below; keysEnumerable is what the
                // preference view receives.
                var defaultModScheds = from row in mInternalApplicationUser.USER_X_MOD_SCHED_GROUP.Cast<ApplicationUser.USER_X_MOD_SCHED_GROUPRow>()
                                       where row.APPLICATION_USER_KEY == personKey && !row.IsIS_DEFAULTNull() && row.IS_DEFAULT == "Y"
                                       select row.MODALITY_SCHEDULE_GROUP_KEY;

				var keysEnumerable = from row in mInternalApplicationUser.USER_X_MOD_SCHED_GROUP.Cast<ApplicationUser.USER_X_MOD_SCHED_GROUPRow>()
												 where row.APPLICATION_USER_KEY == personKey 
												 select row.MODALITY_SCHEDULE_GROUP_KEY;

                // Count() and First() each run the deferred query; only the first default key is
                // logged.
                if (defaultModScheds.Count() > 0)
                {
                    string defaultModality = defaultModScheds.First().ToString();
                    if (userMaintScreenLogger.IsDebugEnabled) userMaintScreenLogger.Debug(string.Format("Method: ModifyUser. Person Key :{0}, User ID {1}. Default Modality schedule group: {2} ", personKey, aUserID, defaultModality));
                }
                else
                {
                    if (userMaintScreenLogger.IsDebugEnabled) userMaintScreenLogger.Debug(string.Format("Method: ModifyUser. Person Key :{0}, User ID {1}. NO modality schedule group key found. ", personKey, aUserID));
                }

			    // The preference view gets every schedule group key of this person and loads their
			    // details.
			    UpView.UserModalityScheduleGroupsKeys = keysEnumerable.ToArray();
				UpView.getModalityScheduleGroupInfo(null, UpView.UserModalityScheduleGroupsKeys, personKey);
				umug = new UserMaintUserGroups(mInternalApplicationUser);
                umug.OnModSchedGroupsChanges += Umug_OnModSchedGroupsChanges;
				userMaintDataWindowContainer1.DisplayUserGroups(umug);

				// The SM profile shows only when both SmEnabled and SmChecked hold; otherwise
				// SmpView is set to null, which disposes the viewer.
				if (config.SMEnabledSite)
				{
					if (mInternalApplicationUser.APPLICATION_USER.Rows.Count > 0 &&
						mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.USERIDColumn.ColumnName].ToString() != "" && !UpView.IsExternalReportingChecked)
					{
						UpView.AllowSMEnabled = true;
					}

					if (UpView.SmEnabled && UpView.SmChecked)
					{
						if (SmpView == null)
                            SmpView = SmProfileViewer.getInstance();
                        SmpView.LoadData(mInternalApplicationUser, UpView.SmUserName);
						userMaintDataWindowContainer1.DisplaySmProfile(SmpView);
					}
					else
					{
						SmpView =null;
						userMaintDataWindowContainer1.DisplaySmProfile(SmpView);
		            }
		        }
				else
				{
				    // On a site without SM, whatever viewer is held is passed on and the SM option
				    // is turned off.
				    userMaintDataWindowContainer1.DisplaySmProfile(SmpView);
                    UpView.AllowSMEnabled = false;
                }

				// The dirty flag is cleared before ChangesMade is rehooked, so the rebuild itself
				// never marks the user as changed.
				userMaintDataWindowContainer1.dwContainer.SetHasChanges(false);
                userMaintDataWindowContainer1.dwContainer.ChangesMade += dwContainer_ChangesMade;
            }
		}

		private void doNewSMStuff(ApplicationUser currentAppUser)
		{
			if (currentAppUser != null && currentAppUser.APPLICATION_USER.Count > 0 && !currentAppUser.APPLICATION_USER[0].IsSM_USER_VALUESNull())
			{
				XmlSerializer deserializer = new XmlSerializer(typeof (SMUSERVALUES));
				deserializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
				deserializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
				StringReader readerString = new StringReader(currentAppUser.APPLICATION_USER[0].SM_USER_VALUES);
				SMUSERVALUES sMUSERVALUES = (SMUSERVALUES) deserializer.Deserialize(readerString);
				readerString.Close();
			}
		}

		private void doNewSMStuff(ArrayList dataSets)
		{
			if (dataSets != null && dataSets.Count > 0)
			{
				SMUSERVALUES smuservalues = getSMApiSMUserValuesObjectFromWebReferenceTypeSMUserValuesObject(SmpView.saveValues((ApplicationUser) dataSets[0]));
				string smUserValueSerialized = serializeSMApiSMUserValuesObject(smuservalues);
				if (mInternalApplicationUser != null && mInternalApplicationUser.APPLICATION_USER.Count > 0)
				{
					mInternalApplicationUser.APPLICATION_USER[0].SM_USER_VALUES = smUserValueSerialized;
				}
			}
		}

		/// <summary>
		/// Writes SMUSERVALUES as XML into a string, the form kept in SM_USER_VALUES and read back
		/// by setSMUserValueFromAppUserRow and getSMUserValues.
		/// </summary>
		private static string serializeSMApiSMUserValuesObject(SMUSERVALUES smUserValues)
	    {
            StringBuilder sb = new StringBuilder();
            StringWriter writer = new StringWriter(sb);
	        XmlSerializer serializer = new XmlSerializer(typeof (SMUSERVALUES));
	        serializer.Serialize(writer, smUserValues);
	        string smUserValueSerialized = sb.ToString();
	        writer.Close();

	        return smUserValueSerialized;
	    }

		/// <summary>
		/// Maps the web reference SM values onto the SM API types: the name is cut to 15
		/// characters, so an 18-character name keeps its first 15, the password is set to the fixed
		/// "RIS", the contexts array is assigned as is, channels are converted one by one and the
		/// full name is cut to 255 characters.
		/// </summary>
		private static SMUSERVALUES getSMApiSMUserValuesObjectFromWebReferenceTypeSMUserValuesObject(Velneto.RISr2.Datastore.WebReference.SMUSERVALUES guiSMValues)
	    {
		    SMUSERVALUES smuservalues = new SMUSERVALUES();
		    smuservalues.smusername = guiSMValues.smusername.Length > 15
			                              ? guiSMValues.smusername.Substring(0, 15)
			                              : guiSMValues.smusername;
		    smuservalues.smuserpassword = "RIS";
		    smuservalues.strarContexts = guiSMValues.strarContexts;

		    Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2[] guiSMinputChannel = guiSMValues.smuserchannels;
		    int guiSMinputChannelCount = guiSMinputChannel.Length;
		    // The converted array has exactly as many channels as the source, in the same order.
		    SMINPUTCHANNEL2[] smApiSMinputChannel = new SMINPUTCHANNEL2[guiSMinputChannelCount];

		    for (int i = 0; i < guiSMinputChannelCount; i++)
		    {
			    Velneto.RISr2.Datastore.WebReference.SMINPUTCHANNEL2 guiSMinputChannelDetails = guiSMinputChannel[i];
			    SMINPUTCHANNEL2 smApiSMinputChannelDetails = new SMINPUTCHANNEL2();
			    smApiSMinputChannelDetails.szBandWidth = guiSMinputChannelDetails.szBandWidth;
			    // Each enum is mapped through the SmProfileViewer lookups, while the matching text
			    // fields are copied unchanged.
			    smApiSMinputChannelDetails.enBandWidth = SmProfileViewer.lookupSMApi_Bandwidth_ByNonSMApiBandwidth(guiSMinputChannelDetails.enBandWidth);
			    smApiSMinputChannelDetails.szInputChannelType = guiSMinputChannelDetails.szInputChannelType;
			    smApiSMinputChannelDetails.enInputChannelType = SmProfileViewer.lookupSMApi_InputChannel_ByNonSMApiInputChannel(guiSMinputChannelDetails.enInputChannelType);
			    smApiSMinputChannelDetails.szLanguage = guiSMinputChannelDetails.szLanguage;
			    smApiSMinputChannelDetails.enLanguage = SmProfileViewer.lookupSMApi_LanguageID_ByNonSMApiLanguageID(guiSMinputChannelDetails.enLanguage);
			    smApiSMinputChannelDetails.szResolution = guiSMinputChannelDetails.szResolution;
			    smApiSMinputChannelDetails.enResolution = SmProfileViewer.lookupSMApi_Resolution_ByNonSMApiResolution(guiSMinputChannelDetails.enResolution);
			    smApiSMinputChannel[i] = smApiSMinputChannelDetails;
		    }

		    smuservalues.smuserchannels = smApiSMinputChannel;

		    Velneto.RISr2.Datastore.WebReference.SMUSERINFO guiSMUserInfo = guiSMValues.smuserinfo;
		    SMUSERINFO smApiSMUserInfo = new SMUSERINFO();
		    smApiSMUserInfo.lGender = guiSMUserInfo.lGender;
		    smApiSMUserInfo.bAdministratorRights = guiSMUserInfo.bAdministratorRights;
		    smApiSMUserInfo.bAdaptationRights = guiSMUserInfo.bAdaptationRights;
		    smApiSMUserInfo.bExtendedAdaptationRights = guiSMUserInfo.bExtendedAdaptationRights;
		    smApiSMUserInfo.bRecognitionRights = guiSMUserInfo.bRecognitionRights;
		    smApiSMUserInfo.szFullName = guiSMUserInfo.szFullName.Length > 255
			                                 ? guiSMUserInfo.szFullName.Substring(0, 255)
			                                 : guiSMUserInfo.szFullName;
		    smuservalues.smuserinfo = smApiSMUserInfo;
		    return smuservalues;
	    }

		/// <summary>
		/// Starts a user for a new person: the working dataset becomes an empty schema, one PERSON
		/// row and one APPLICATION_USER row are added and bound, then preferences, SM and groups
		/// are built on them.
		/// </summary>
		public void CreateNewPerson(string aFirstName, string aLastName, DateTime DOB)
		{
			Logger.Log(101540, @"aFirstName: " + aFirstName + "\r\n" + @"aLastName: " + aLastName);
			userMaintDataWindowContainer1.resetControl();

			this.ugUsers.ActiveRow = null;
			this.ugUsers.Selected.Rows.Clear();
			// Setting SmpView to null disposes any viewer left from the previous user.
			SmpView = null;
			clone = false;
			ArrayList dataSets = new ArrayList();
			mInternalApplicationUser = (ApplicationUser) mApplicationUser.Clone();

			prepNewPersonRow(aFirstName, aLastName, DOB);
			dataSets.Add(mInternalApplicationUser);

			// The new APPLICATION_USER row takes its key from the PERSON row added just above.
			prepNewApplicationUserRow((decimal) mInternalApplicationUser.PERSON.Rows[0][mInternalApplicationUser.PERSON.PERSON_KEYColumn]);

			userMaintDataWindowContainer1.dwContainer.ChangesMade -= dwContainer_ChangesMade;
			FireDataChange();
			userMaintDataWindowContainer1.LoadData(dataSets);
			userMaintDataWindowContainer1.dwContainer.ChangesMade += dwContainer_ChangesMade;

			// Preferences must be built before prepSMData, which reads the new view.
			prepUserPreferencesData();

			prepSMData();

			umug = new UserMaintUserGroups(mInternalApplicationUser);
            umug.OnModSchedGroupsChanges += Umug_OnModSchedGroupsChanges;
			userMaintDataWindowContainer1.DisplayUserGroups(umug);

            userMaintDataWindowContainer1.dwContainer.DoFieldSelection();
		}
      
		/// <summary>
		/// Starts a user for an existing person: that person, their address and any stored resource
		/// roles go into a fresh ApplicationUser, then one APPLICATION_USER row is added and the
		/// views are built as for a new person.
		/// </summary>
		public void UseSelectedPerson(decimal aPersonKey)
		{
			Logger.Log(101541, @"PersonKey: " + aPersonKey.ToString());
			this.ugUsers.ActiveRow = null;
			this.ugUsers.Selected.Rows.Clear();
			SmpView = null;
			clone = false;
			PersonDetail pd = RISDataStore.getInstance().getPersonDetails(aPersonKey);
			mInternalApplicationUser = new ApplicationUser();
			mInternalApplicationUser.Merge(pd.PERSON);

			// Only merge resource id for person which are user users, not just any person
			try
			{
				PersonResource resourceData = new PersonResource();
				resourceData = (PersonResource)RISDataStore.getInstance().getLookupTable(resourceData.DataSetName);

				// Selects the stored resource rows of this person, for example "PERSON_KEY = 42".
				PersonResource.RESOURCE_IDRow[] rows = (PersonResource.RESOURCE_IDRow[])resourceData.RESOURCE_ID.Select(resourceData.RESOURCE_ID.PERSON_KEYColumn.ColumnName + " = " + aPersonKey);
				if (rows.Length > 0)
				{

					foreach (PersonResource.RESOURCE_IDRow resRow in rows)
					{
						ApplicationUser.RESOURCE_IDRow newRow = mInternalApplicationUser.RESOURCE_ID.NewRESOURCE_IDRow();
						newRow.RESOURCE_ID_KEY = resRow.RESOURCE_ID_KEY;
						newRow.PERSON_KEY = resRow.PERSON_KEY;
						newRow.RESOURCE_ROLE_KEY = resRow.RESOURCE_ROLE_KEY;
						newRow.RESOURCE_ID = resRow.RESOURCE_ID;
						if (!resRow.IsASSIGNING_AUTHORITYNull()) newRow.ASSIGNING_AUTHORITY = resRow.ASSIGNING_AUTHORITY;
						newRow.ORG_STRUCTURE_KEY = resRow.ORG_STRUCTURE_KEY;
						newRow.LAST_UPDATED = resRow.LAST_UPDATED;
						if (!resRow.IsPREF_RPT_DELIVERY_METHOD_KEYNull()) newRow.PREF_RPT_DELIVERY_METHOD_KEY = resRow.PREF_RPT_DELIVERY_METHOD_KEY;
						if (!resRow.IsPREF_IMG_DELIVERY_METHOD_KEYNull()) newRow.PREF_IMG_DELIVERY_METHOD_KEY = resRow.PREF_IMG_DELIVERY_METHOD_KEY;
						newRow.ACTIVE = resRow.ACTIVE;
						if (!resRow.IsALTERNATE_IDNull()) newRow.ALTERNATE_ID = resRow.ALTERNATE_ID;
						mInternalApplicationUser.RESOURCE_ID.AddRESOURCE_IDRow(newRow);
					}

					// AcceptChanges first makes the copied rows Unchanged, because SetModified is
					// only allowed on Unchanged rows; as Modified rows they are later sent as
					// updates of existing records, not inserts.
					mInternalApplicationUser.RESOURCE_ID.AcceptChanges();
		            
					foreach (ApplicationUser.RESOURCE_IDRow row in mInternalApplicationUser.RESOURCE_ID.Rows)
					{
						row.SetModified();
					}
				}
			}
			catch
			{
				// No user existing...
				mInternalApplicationUser.RESOURCE_ID.Clear();
				// Any failure while reading resource rows leaves the user with none.
				mInternalApplicationUser.RESOURCE_ID.AcceptChanges();
			}

			mInternalApplicationUser.Merge(pd.ADDRESS);

			// Constraints stay off while the APPLICATION_USER row is added and bound, and are
			// turned back on after; turning them on rechecks the data and throws if a constraint
			// is broken.
			mInternalApplicationUser.EnforceConstraints = false;
			prepNewApplicationUserRow(aPersonKey);
			ArrayList dataSets = new ArrayList();
			dataSets.Add(mInternalApplicationUser);

			userMaintDataWindowContainer1.dwContainer.ChangesMade -= dwContainer_ChangesMade;
			FireDataChange();
			userMaintDataWindowContainer1.LoadData(dataSets);
			userMaintDataWindowContainer1.dwContainer.ChangesMade += dwContainer_ChangesMade;
			mInternalApplicationUser.EnforceConstraints = true;

			prepUserPreferencesData();

			prepSMData();

			umug = new UserMaintUserGroups(mInternalApplicationUser);
            umug.OnModSchedGroupsChanges += Umug_OnModSchedGroupsChanges;
			userMaintDataWindowContainer1.DisplayUserGroups(umug);

            userMaintDataWindowContainer1.dwContainer.DoFieldSelection();
		}

#endregion

		// initial screen Load
		private void UserMaintScreen_Load(object sender, EventArgs e)
		{
			// Init is skipped in the designer, where the container has no runtime data to set up.
			if (!this.DesignMode)
			{
				userMaintDataWindowContainer1.Init();
			}
			// The full user table must be loaded before LoadUserList and before any save, which
			// merges into it.
			RISDataStore.getInstance().loadLookupTable(mApplicationUser);
			LoadUserList();
			// A one-millisecond WinForms timer, so tmrHack_Tick runs on the UI thread after Load
			// has returned and pending messages are handled.
			Timer tmrHack = new Timer();
			tmrHack.Interval = 1;
			tmrHack.Tick += new EventHandler(tmrHack_Tick);
			tmrHack.Enabled = true;
			tmrHack.Start();
			// The first row is selected here while AfterSelectChange is still unhooked, so this
			// selection loads no user.
			if (this.ugUsers.Rows.Count > 0)
			{
				this.ugUsers.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
				int i = 0;
				this.ugUsers.Rows[i].Selected = true;
				this.ugUsers.Rows[i].Activate();
			}
			Logger.Log(101534, @"Load End: " + DateTime.Today.TimeOfDay);
		}

		/// <summary>
		/// Runs once: it hooks AfterSelectChange, disposes its timer and then loads the first grid
		/// user for real.
		/// </summary>
		private void tmrHack_Tick(object sender, EventArgs e)
		{
			// This is here so the grid doesn't change rows when the screen loads up
			this.ugUsers.AfterSelectChange += new AfterSelectChangeEventHandler(ugUsers_AfterSelectChange);
			Timer tmr = (Timer) sender;
			tmr.Dispose();
            if (this.ugUsers.Rows.Count > 0)
			{
                this.ugUsers.DisplayLayout.Bands[0].Columns[1].SortIndicator = SortIndicator.Ascending;
                this.ugUsers.ActiveRow = null;
                this.ugUsers.Selected.Rows.Clear();
                if (this.ugUsers.Rows.Count > 0)
                {
                    // The first user is loaded, the container cleared with LoadData(null), the
                    // dirty flag reset and the same user loaded again, leaving a clean screen on
                    // row 0 with Delete and Clone enabled.
                    ModifyUser(this.ugUsers.Rows[0].Cells[mInternalApplicationUser.APPLICATION_USER.USERIDColumn.ColumnName].Text);
                    this.ugUsers.Rows[0].Activate();
                    userMaintDataWindowContainer1.LoadData(null);
                    this.ugUsers.ActiveRow = null;
                    userMaintDataWindowContainer1.dwContainer.SetHasChanges(false);
                    ModifyUser(this.ugUsers.Rows[0].Cells[mInternalApplicationUser.APPLICATION_USER.USERIDColumn.ColumnName].Text);
                    this.ugUsers.Rows[0].Activate();
					this.btnDelete.Enabled = true;
					this.btnClone.Enabled = true;
                }
			}
		}

		/// <summary>
		/// Once the USERID field holds text, the SM option is allowed unless external reporting is
		/// checked; for example, typing "JDOE" for a new user makes SM available. FireDataChange
		/// runs on every change.
		/// </summary>
		private void dwContainer_ChangesMade(object sender, EventArgs e)
		{
			if (mInternalApplicationUser.APPLICATION_USER.Rows.Count > 0 &&
				mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.USERIDColumn.ColumnName].ToString() != "")
			{
				if (!UpView.AllowSMEnabled && !UpView.IsExternalReportingChecked)
				{
					UpView.AllowSMEnabled = true;
				}
			}
			FireDataChange();
		}
      
		/// <summary>
		/// Runs when the SM flag on the preference view changes: it fills in an SM name, then
		/// either offers to delete the SM user on switch-off, blocks switch-on for long USERIDs, or
		/// locks the name field, and finally refreshes the SM profile panel.
		/// </summary>
		protected void UpView_SmEnabled_Changed(object sender, EventArgs e)
		{
            // The stored SM name wins; without one a USERID under 15 characters is used, so "JDOE"
            // becomes the SM name while a 15-character USERID is not.
            SMUSERVALUES smUserValues = null;
			if (!mInternalApplicationUser.APPLICATION_USER[0].IsSM_USER_VALUESNull())
			{
				smUserValues = getSMUserValues(mInternalApplicationUser.APPLICATION_USER[0]);
			}

            if (smUserValues != null && !string.IsNullOrEmpty(smUserValues.smusername))
			{
                ((UserPreferencesView) sender).SmUserName = smUserValues.smusername;
			}
			else if (mInternalApplicationUser.APPLICATION_USER[0].USERID.Length < 15)
			{
				((UserPreferencesView) sender).SmUserName = mInternalApplicationUser.APPLICATION_USER[0].USERID;
			}

            // Switching off with a name set only reaches the server when the user's preferences
            // name an SM user and the viewer is online with a server user list.
            if (!UpView.SmEnabled && ((UserPreferencesView)sender).SmUserName != string.Empty)
            {
                if (mInternalApplicationUser != null && UserPreferenceContainer.getInstance(mInternalApplicationUser).GetSMProfile != null && 
                    UserPreferenceContainer.getInstance(mInternalApplicationUser).SMUser != "" )
                {
                    string currentSMUser =  UserPreferenceContainer.getInstance(mInternalApplicationUser).SMUser;
                    
                    if (SmpView != null && SmpView.WorkingState == WORKINGSTATE.Online)
                    {
                        if (SmpView.getSmServerValues().strarUsers != null)
                        {
                            string[]  arruser = SmpView.getSmServerValues().strarUsers;
                            foreach (string userInlist in arruser)
                            {
                                // The question is asked once for each list entry equal to the
                                // preference's SM user, and the server user is deleted only on
                                // Yes.
                                if (userInlist == currentSMUser)
                                {
                                    string msg = GUIIntercept.ApplyTranslation("Do you want to delete the User '{0}' in the Speech Magic server?") + Environment.NewLine +
                                        GUIIntercept.ApplyTranslation("*deleting the Speech Magic user from the server is permanent");

                                    if (DialogResult.Yes == MessageBox.Show(string.Format(msg, SmpView.SMUserName), GUIIntercept.ApplyTranslation("Administrator confirmation"),
                                                        MessageBoxButtons.YesNo))
                                    {
                                        if(!string.IsNullOrEmpty(SmpView.SMUserName))
                                        {
                                            SmProfileViewer.getInstance().deleteSmUser(SmpView.SMUserName);
                                        }
                                    }
                                }
                            }
                            // Whatever the answer, the name leaves the viewer's list and the name
                            // field is emptied and locked.
                            SmpView.RemoveCurrentUserIDFromList(SmpView.SMUserName);
                            ((UserPreferencesView)sender).SmUserName = string.Empty;
                            ((UserPreferencesView)sender).SmUserNameEnabled = false;
                            ((UserPreferencesView)sender).GenerateSmUserButtonEnabled = false;
                        }
                    }
                }
            }
            else if (UpView.SmEnabled && mInternalApplicationUser.APPLICATION_USER[0].USERID.Length > 14
            && string.IsNullOrEmpty(((UserPreferencesView)sender).SmUserName))
            {
                // Reached when SM is switched on for a USERID of 15 or more characters with no SM
                // name; the name field and Generate button are opened and SM is switched back off
                // until a name is generated.
                MessageBoxCS.Show("Please provide a speech magic user name which is shorter than 14 characters and click Generate button.", "Warning: too long USER ID");
                Logger.Log(124985, " UpView_SmEnabled_Changed - an attempt creating new SM user with more than 14 chars was prevented");

                ((UserPreferencesView)sender).SmUserNameEnabled = true;
                ((UserPreferencesView)sender).GenerateSmUserButtonEnabled = true;
                ((UserPreferencesView)sender).SmEnabled = false;
            }
            else if (UpView.SmEnabled && !string.IsNullOrEmpty(((UserPreferencesView)sender).SmUserName))
            {
                ((UserPreferencesView)sender).SmUserNameEnabled = false;
                ((UserPreferencesView)sender).GenerateSmUserButtonEnabled = false;
            }         

			// Calls the whole SM method...	  
			prepSMData();
		}

		/// <summary>
		/// Checks the typed SM name against every user on the SM server ignoring case, so "jdoe"
		/// clashes with "JDOE"; a clash shows a message and changes nothing, otherwise the name is
		/// locked and SM switched on.
		/// </summary>
		private void UpView_GenerateSmUser_Clicked(object sender, EventArgs e)
		{
			Velneto.RISr2.Datastore.WebReference.SMSERVERVALUES smHandlerValues = RISDataStore.getInstance().getSMRemoteServerValues();
			for (int i = 0; i < smHandlerValues.strarUsers.Length; i++)
			{
				if (string.Compare(((UserPreferencesView) sender).SmUserName, smHandlerValues.strarUsers[i], true) == 0)
				{
					MessageBoxCS.Show("Speech magic user name already exists.");
					return;
				}
			}
			((UserPreferencesView)sender).SmUserNameEnabled = false;
            ((UserPreferencesView)sender).GenerateSmUserButtonEnabled = false;
            ((UserPreferencesView)sender).SmEnabled = true;
		}

		/// <summary>
		/// Same XML read as setSMUserValueFromAppUserRow but returns the object; the caller must
		/// make sure SM_USER_VALUES is not null first.
		/// </summary>
		private SMUSERVALUES getSMUserValues(ApplicationUser.APPLICATION_USERRow aUserRow)
		{
			SMUSERVALUES _SMUserValues = null;
			XmlSerializer deserializer = new XmlSerializer(typeof (SMUSERVALUES));
			deserializer.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
			deserializer.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);
			StringReader readerString = new StringReader(aUserRow.SM_USER_VALUES);
			_SMUserValues = (SMUSERVALUES) deserializer.Deserialize(readerString);
			readerString.Close();
			return _SMUserValues;
		}

		/// <summary>
		/// For user Maintenance screen, this is what actually gets called when saving/ committing changes
		/// for the ApplicationUser Typed Dataset.
		/// </summary>
		/// <returns></returns>
		public override bool Save()
		{
			Logger.Log(101542);
			Cursor.Current = Cursors.WaitCursor;
			string password = "";
			string vueMotionPassword = "";
			// The loading screen covers the screen's grandparent, or one level higher when that
			// grandparent is a tab control.
			Control ctlHideMe = this.Parent.Parent;
			if(ctlHideMe is UltraTabControl)
			{
				ctlHideMe = ctlHideMe.Parent;
			}
			GuiHelper.HideWithLoadingScreen(ctlHideMe);
			try
			{
				// Validation failure returns false with a message before anything is committed or
				// sent.
				if (this.userMaintDataWindowContainer1.DoValidation())
				{
					// Commits the container's edits into the working dataset so the checks below
					// read current values.
					this.userMaintDataWindowContainer1.CommitChanges();
					ArrayList dataSets = (ArrayList) this.userMaintDataWindowContainer1.GetActiveSets();
					
					try
					{
						// Confirm Current user does not disable himself
						if (UserContext.getInstance().userID == mInternalApplicationUser.APPLICATION_USER[0].USERID)
						{
							// An administrator cannot disable their own account: the flag is put
							// back to "Y", the selected user reloaded and the save abandoned.
							string enabled = mInternalApplicationUser.APPLICATION_USER[0].ENABLED.ToString();

							if (enabled == "N")
							{
								string show = GUIIntercept.ApplyTranslation("User ID {0} is the current logged-in user. User ID must remain active.");

								MessageBoxCS.Show(string.Format(show, mInternalApplicationUser.APPLICATION_USER[0].USERID.ToUpper()), "User ID in use", false);

								mInternalApplicationUser.APPLICATION_USER[0].ENABLED = "Y";

								ModifyUser(ugUsers.Selected.Rows[0].Cells[mInternalApplicationUser.APPLICATION_USER.USERIDColumn.ColumnName].Text);

								return false;
							}
						}

						// Confirm User ID is Unique
						if (
							mApplicationUser.APPLICATION_USER.Select(
								mApplicationUser.APPLICATION_USER.USERIDColumn + " = '" + UtilsLib.EscapeChars(mInternalApplicationUser.APPLICATION_USER[0].USERID.ToUpper()) + "'", "",
								DataViewRowState.Unchanged).Length != 0 && mInternalApplicationUser.APPLICATION_USER[0].PERSON_KEY < decimal.Zero)
						{
							// The duplicate check looks at unchanged rows in mApplicationUser with
							// the same upper-cased USERID, quotes escaped, and only blocks rows
							// whose PERSON_KEY is below zero.
							string show = GUIIntercept.ApplyTranslation("User ID {0} already used. Please change the User ID and try again.", true);

							MessageBoxCS.Show(string.Format(show, mInternalApplicationUser.APPLICATION_USER[0].USERID.ToUpper()), "User ID in use", false);
							return false;
						}

						// Check if the user is assigned to any group that is not deleted.
						int decation = 0;
						// The loop stops at the first non-deleted group link, so decation ends as
						// 0 or 1; 0 means no group and triggers the warning.
						for (int i = 0; i < mInternalApplicationUser.USER_X_USER_GROUP.Count; i++)
						{
						    if (mInternalApplicationUser.USER_X_USER_GROUP[i].RowState != DataRowState.Deleted)
						    {
						        decation += 1;
						        break;
						    }
						}

						// Still allow them to save if they have no groups, otherwise they will never
						// get to this screen again...
                        if (decation == 0)
						{
							DialogResult dr = MessageBoxCS.Show("Warning, the user has no groups assigned.  This may prevent access to RIS.  Do you wish to continue saving with no groups?", "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						    if (dr == DialogResult.No)
						    {
						        return false;
						    }
						}

						// Check if any user has modified its schedule group
						// And at least one modality schedule group is assigned to user.

						bool isAnyScheduleGroupDefault = false;
						bool m_ModGroup = false;
						int decation1 = 0;
						// Counts the non-deleted schedule links, notes whether any is marked
						// default "Y" and whether any row is Added, Modified or Deleted; two links
						// with one "Y" pass, two links with none stop the save, and no links only
						// warn.
						for (int i = 0; i < mInternalApplicationUser.USER_X_MOD_SCHED_GROUP.Count; i++)
						{
							if (mInternalApplicationUser.USER_X_MOD_SCHED_GROUP[i].RowState != DataRowState.Deleted)
							{
								decation1 += 1;

								// IS_DEFAULT is compared only when it is set, because reading a
								// null typed column throws.
								if (!mInternalApplicationUser.USER_X_MOD_SCHED_GROUP[i].IsIS_DEFAULTNull())
								if (mInternalApplicationUser.USER_X_MOD_SCHED_GROUP[i].IS_DEFAULT == "Y")
								{
									isAnyScheduleGroupDefault = true;
								}
							}
							if (mInternalApplicationUser.USER_X_MOD_SCHED_GROUP[i].RowState != DataRowState.Unchanged)
							{
								m_ModGroup = true;
							}
						}

						if (decation1 == 0)
						{
							DialogResult dr = MessageBoxCS.Show("Warning, the user has no groups assigned.  This may prevent access to RIS.  Do you wish to continue saving with no groups?", "Vue RIS", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
						    if (dr == DialogResult.No)
						    {
						        return false;
						    }
						}

						// Having schedule groups without a default is a hard stop.
						if (decation1 > 0 && !isAnyScheduleGroupDefault)
						{
							MessageBoxCS.Show(
								"Error, the user has no default modality schedule group assigned. You can not continue saving with no default schedule group. Please choose a schedule group and mark it as default.",
								"Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Stop, false);
							return false;
						}

						// Changing groups cannot take effect, until user relogs in so warn them
						if (m_ModGroup)
						{
							MessageBoxCS.Show("This change will take effect the next time you restart the application", "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
						}


						// Read after the commit so the USERID is the edited one used to encode the
						// password.
						string UserID = mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.USERIDColumn].ToString();

						bool smOnlineEnabled = false;
						// SM_ENABLED and SM_USER follow the preference view; with SM off the SM
						// name is cleared.
						if (UpView.SmEnabled)
						{
							mInternalApplicationUser.APPLICATION_USER[0].SM_ENABLED = "Y";
							mInternalApplicationUser.APPLICATION_USER[0].SM_USER = UpView.SmUserName;
							smOnlineEnabled = true;
						}
						else
						{
							mInternalApplicationUser.APPLICATION_USER[0].SM_ENABLED = "N";
							mInternalApplicationUser.APPLICATION_USER[0].SM_USER = null;
						}

						// CHECK IF THIS USER IS NEW
						bool UserIsNew = true;
						// Only a row still in Added state counts as a new user.
						if (mInternalApplicationUser.APPLICATION_USER[0].RowState != DataRowState.Added)
						{
							UserIsNew = false;
						}

						// GENERATE PASSWORD WHEN USER IS NEW OR PASSWORD IS MODIFIED 
						if (UserIsNew == true || mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.PASSWORDColumn, DataRowVersion.Original].Equals(mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.PASSWORDColumn, DataRowVersion.Current]) == false &&
						    mInternalApplicationUser.APPLICATION_USER[0].PASSWORD != "----")
						{
							// The plain password is kept for the credential refresh below and for
							// the restore in the catch block.
							password = mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.PASSWORDColumn].ToString();
							// Encrypt the Password
							string encPassword = PasswordGenerator.GeneratePassword(UserID, password);

							// The change date is set to today minus PasswordDaysToExpiry; with 90
							// days it lands 90 days back.
							mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.PASSWORDColumn] = encPassword;
							mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.LAST_PASSWORD_CHANGE_DATEColumn] = DateTime.Today.AddDays(-((SystemConfiguration)GUIConfiguration.getInstance()).PasswordDaysToExpiry);

						}
						// SET PASSWORD TO ORIGINAL 
						else if (UserIsNew == false && mInternalApplicationUser.APPLICATION_USER[0].PASSWORD == "----")
						{
							// An untouched mask is replaced by the stored value from the Original
							// version, so the column is sent unchanged.
							mInternalApplicationUser.APPLICATION_USER[0].PASSWORD = mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.PASSWORDColumn, DataRowVersion.Original].ToString();
						}

                        // VUEMOTION PASSWORD
                        if (mInternalApplicationUser.APPLICATION_USER[0].VUE_MOTION_PASSWORD == "")
                        {

                        }
                        else if (UserIsNew == true ||
                            mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.VUE_MOTION_PASSWORDColumn, DataRowVersion.Original].Equals(mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.VUE_MOTION_PASSWORDColumn, DataRowVersion.Current]) == false &&
                            mInternalApplicationUser.APPLICATION_USER[0].VUE_MOTION_PASSWORD != "----")
                        {
                            // An empty value is left as is; otherwise the same new-or-changed rule
                            // as for PASSWORD applies, and the value is stored as the
                            // TripleDESHelper prefix followed by its encryption.
                            vueMotionPassword = mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.VUE_MOTION_PASSWORDColumn].ToString();
                            // Encrypt the Password
                            string encPassword = TripleDESHelper.EncryptionPrefix + TripleDESHelper.EncryptPassword(vueMotionPassword);
                            mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.VUE_MOTION_PASSWORDColumn] = encPassword;
                        }
                        else if (UserIsNew == false && mInternalApplicationUser.APPLICATION_USER[0].VUE_MOTION_PASSWORD == "----")
                        {
                            // An untouched mask again restores the stored Original value.
                            mInternalApplicationUser.APPLICATION_USER[0].VUE_MOTION_PASSWORD = mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.VUE_MOTION_PASSWORDColumn, DataRowVersion.Original].ToString();
                        }


						// preferences data
						// Always update the preferences data with whatever gui says -
						// they are dirty if the user has not opened the SPP tab yet.
						// Otherwise reset the events - hack
						bool resetEvents = false;

						if (!this.UpView.btnResetAllLayoutsToDefault.Enabled)
						{
							resetEvents = true;
						}
						// The preference view writes its values into the dataset, told whether to
						// reset its events by the state of the reset-layouts button.
						UpView.getValues(resetEvents);

						// SM User 
						if (config.SMUserAdministrationEnabled)
						{
							// SM values are rebuilt only with SM administration on, an SM site, SM
							// enabled on the view and a viewer holding user values; the viewer
							// saves against the first active dataset and the converted XML goes
							// into SM_USER_VALUES.
							if (config.SMEnabledSite && UpView.SmEnabled && SmpView != null && SmpView.getSmUserValues() != null)
							{
								if (dataSets != null && dataSets.Count > 0)
								{
									SMUSERVALUES smuservalues = getSMApiSMUserValuesObjectFromWebReferenceTypeSMUserValuesObject(SmpView.saveValues((ApplicationUser) dataSets[0]));
									string smUserValueSerialized = serializeSMApiSMUserValuesObject(smuservalues);
									if (mInternalApplicationUser != null && mInternalApplicationUser.APPLICATION_USER.Count > 0)
									{
										mInternalApplicationUser.APPLICATION_USER[0].SM_USER_VALUES = smUserValueSerialized;

										if (smOnlineEnabled)
									    {
											// With SM on, SM_USER takes the converted name, which
											// may be cut to 15 characters.
											mInternalApplicationUser.APPLICATION_USER[0].SM_USER = smuservalues.smusername;
									    }
									}
								}
							}
						}
						// Commits again so the password, SM and flag columns set above are part of
						// what is merged.
						this.userMaintDataWindowContainer1.CommitChanges();

						// The view's preferences XML is read, its SMProfile table replaced with
						// the shared viewer's profile row, and the result written back into
						// PREFERENCES.
						UserPreferencesDS xm = new UserPreferencesDS();
						StringReader ur1 = new StringReader(this.UpView.getUserPreferences());
						xm.ReadXml(ur1);
						ur1.Close();

						xm.SMProfile.Clear();
						xm.SMProfile.ImportRow(SmProfileViewer.getInstance().getSMProfileRow());
                        if (mInternalApplicationUser.APPLICATION_USER[0].PERSON_KEY > decimal.Zero)
						{
							mInternalApplicationUser.APPLICATION_USER[0].PREFERENCES = xm.GetXml();
						}
						else
						{
							// Clone hack - remove IM groups when cloning users...
							// We are cloning / new when this section is hit and a user has (is)
							// no preferences set...
							xm.InstantMessaging[0].UserGroups = string.Empty;
							xm.InstantMessaging[0].ChatsIds = string.Empty;
							mInternalApplicationUser.APPLICATION_USER[0].PREFERENCES = xm.GetXml();
						}

						// preserveChanges false lets the working rows overwrite the matching rows,
						// by primary key, in the full table that is sent.
						mApplicationUser.Merge(mInternalApplicationUser, false);

					    RISDataStore.getInstance().updateLookupTable(mApplicationUser);

						// When administrators change their own password, the stored credentials
						// switch to the new plain password so later store calls still
						// authenticate.
						if (UserContext.getInstance().userID == mInternalApplicationUser.APPLICATION_USER[0].USERID)
						{
							if (password != "")
							{
								NetworkCredential networkCredential = new NetworkCredential(UserContext.getInstance().userID, password, null);
								RISDataStore.getInstance().Credentials = networkCredential;
							}
						}

						// Update the USER ID dropdown
						RISDataStore.getInstance().loadLookupTable(mApplicationUser);

						// Permission rows of the source user are copied to the new user once the
						// save has gone through; a failure is only logged, and clone is cleared
						// either way.
						if (clone)
						{
							#region Copy permissions to the new user
							try
							{
								AuthAssignment assignment = new AuthAssignment();
								RISDataStore.getInstance().loadLookupTable(assignment);

								// Selects the source user's rows, for example "USER_KEY = 42".
								DataRow[] rows = assignment.AUTH_ASSIGNMENT.Select("USER_KEY = " + mUserKey);

								foreach (AuthAssignment.AUTH_ASSIGNMENTRow pRow in rows)
								{
									AuthAssignment.AUTH_ASSIGNMENTRow aRow = assignment.AUTH_ASSIGNMENT.NewAUTH_ASSIGNMENTRow();
									aRow.AUTH_ITEM_KEY = pRow.AUTH_ITEM_KEY;
									aRow.AUTH_LEVEL_KEY = pRow.AUTH_LEVEL_KEY;
									// The new user's key is looked up by USERID in the table
									// reloaded just above, where the stored row now sits.
									decimal personKey = ((ApplicationUser.APPLICATION_USERRow[]) mApplicationUser.APPLICATION_USER.Select("USERID = '" + mInternalApplicationUser.APPLICATION_USER[0].USERID.ToString() + "'"))[0].PERSON_KEY;
									aRow.USER_KEY = personKey;
									assignment.AUTH_ASSIGNMENT.AddAUTH_ASSIGNMENTRow(aRow);
								}

								RISDataStore.getInstance().updateLookupTable(assignment);
								RISDataStore.getInstance().loadLookupTable(assignment);

							}
							catch(Exception ex)
							{
								LogWriter.LogManager.GetCachedLogger("UserMaintScreen").Error("Failed to copy the permissions after clone " + ex.ToString());
							}

							clone = false;
							#endregion
						}

						// The container and dirty state are cleared before the list reload, so the
						// reselection below does not ask to save again.
						userMaintDataWindowContainer1.resetControl();
						ClearChanges();

						ForceChangesOnLoad = false;

						// Only reload the current user after saving if ReloadAfterSave
						// is true.
						if (ReloadAfterSave)
						{
							LoadUserList();
							LoadUserList(UserID);
						}
						else
						{
							LoadUserList();
						}
						return true;
					}
					catch (Exception ex)
					{
						// A captured plain password is written back so a retry encodes it again;
						// without one the mask stays, and a PASSWORD that cannot be read is set to
						// "".
						if (password != "")
						{
							mInternalApplicationUser.APPLICATION_USER[0][mInternalApplicationUser.APPLICATION_USER.PASSWORDColumn] = password;
						}
						else
						{
							try
							{
								if (mInternalApplicationUser.APPLICATION_USER[0].PASSWORD.ToString() == "----")
								{
									mInternalApplicationUser.APPLICATION_USER[0].PASSWORD = "----";
								}
							}
							catch (Exception)
							{
								mInternalApplicationUser.APPLICATION_USER[0].PASSWORD = "";
							}
						}

						if (!string.IsNullOrEmpty(ex.Message))
						{
							// The specific messages are checked in order: API usage, then
							// recognition licences, then context licences, then the general
							// failure text; a message containing two patterns gets the first.
							if (ex.Message.Contains(sSM_UPDATES_FAILED_PATTERN))
							{
								if (ex.Message.Contains(sSM_INCORRECT_API_USAGE_PATTERN))
								{
									MessageBoxCS.Show(sSM_INCORRECT_API_USAGE_MSG);
								}
								else if (ex.Message.Contains(sSM_NO_FREE_LICENSES_RECOGNITION_PATTERN))
								{
									MessageBoxCS.Show(sSM_NO_FREE_LICENSES_RECOGNITION_MSG);
								}
								else if (ex.Message.Contains(sSM_NO_FREE_LICENSES_CONTEXT_PATTERN))
								{
									MessageBoxCS.Show(sSM_NO_FREE_LICENSES_CONTEXT_MSG);
								}
								else
								{
									MessageBoxCS.Show(sSM_UPDATES_FAILED_MSG_DEFAULT);
								}
							}
							else
							{
								MessageBoxCS.Show(ex.Message, "Vue RIS", MessageBoxButtons.OK, MessageBoxIcon.Stop, false);
							}
							// Any other non-empty message is shown as is and the save returns
							// false; an empty message rethrows the exception.
							return false;
						}
						throw;
					}
				}
				else
				{
                    MessageBoxCS.Show("Required fields missing. Changes will not be saved.", "Required Fields Missing");
                    return false;
				}
			}
			finally
			{
				// Runs on every exit, including each early return false, so the cursor and loading
				// screen are always restored.
				Cursor.Current = Cursors.Default;
				GuiHelper.RemoveLoadingScreen(ctlHideMe);
			}
		}

		/// <summary>
		/// The person search dialog gets this screen as ParentUserMaintScreen; the flag passed is
		/// false here and true for cloning.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			Logger.Log(101543);
			UserMaintPersonSearch userPersonSearch = new UserMaintPersonSearch(false);
			userPersonSearch.ParentUserMaintScreen = this;
			userPersonSearch.ShowDialog();
		}

		private void btnClone_Click(object sender, EventArgs e)
		{
			Logger.Log(101544);
			UserMaintPersonSearch userPersonSearch = new UserMaintPersonSearch(true);
			userPersonSearch.ParentUserMaintScreen = this;
			userPersonSearch.ShowDialog();

			SmProfileViewer smprofileview = SmProfileViewer.getInstance();
		}


		/// <summary>
		/// Grid selection is single-row, so a count of 1 loads that user and enables Delete and
		/// Clone, while any other count disables both.
		/// </summary>
		private void ugUsers_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
                if (this.ugUsers.Selected.Rows.Count == 1)
                {
                    ModifyUser(this.ugUsers.Selected.Rows[0].Cells[mInternalApplicationUser.APPLICATION_USER.USERIDColumn.ColumnName].Text);
                    this.btnDelete.Enabled = true;
                    this.btnClone.Enabled = true;
                }
                else
                {
                    this.btnDelete.Enabled = false;
                    this.btnClone.Enabled = false;
                }
            }
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
      
		private void btnDelete_Click(object sender, EventArgs e)
		{
			Logger.Log(101545);
			deleteUser();
		}

		private void addToolStripMenuItem_Click(object sender, EventArgs e)
		{
			btnAdd_Click(sender, e);
		}

		private void cloneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			btnClone_Click(sender, e);
		}

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			btnDelete_Click(sender, e);
		}

		/// <summary>
		/// Every change of parent, including removal, hides the SM profile tab on the shared
		/// viewer.
		/// </summary>
		private void UserMaintScreen_ParentChanged(object sender, EventArgs e)
		{
			SmProfileViewer.getInstance().ShowSmProfileTab(false);
		}

		/// <summary>
		/// Sets one new password for every selected user except the one logged in; with ID "JDOE"
		/// and text "x1", prepend gives "JDOEx1", append "x1JDOE", ID-only "JDOE" and otherwise
		/// "x1".
		/// </summary>
		private void setPasswordsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetUsersPasswords sup = new SetUsersPasswords();
			if (sup.ShowDialog() == DialogResult.OK)
			{
				foreach (UltraGridRow row in ugUsers.Selected.Rows)
				{
					string personKey = row.Cells[mUserList.USERLIST.PERSON_KEYColumn.ColumnName].Text.ToString();
					string userId = row.Cells["USERID"].Text.ToString().ToUpper();

					if (userId != UserContext.getInstance().userID.ToUpper())
					{
						string password = string.Empty;
						if (sup.bPrependUserID)
						{
							password = userId + sup.passwordText;
						}
						else if (sup.bAppendUserID)
						{
							password = sup.passwordText + userId;
						}
						else if (sup.bOnlyUserID)
						{
							password = userId;
						}
						else
						{
							password = sup.passwordText;
						}

						// Encrypt the Password
						string encPassword = PasswordGenerator.GeneratePassword(userId, password);

						// set user password in roster for persisting
						mInternalApplicationUser = (ApplicationUser)mApplicationUser.Clone();
						// The working dataset is rebuilt from the schema and filled for this row's
						// USERID, and its PASSWORD is set to the plain text below.
						RISDataStore.getInstance().getLookupTable(mInternalApplicationUser, mInternalApplicationUser.APPLICATION_USER, mInternalApplicationUser.APPLICATION_USER.USERIDColumn, row.Cells["USERID"].Text);

						ApplicationUser.APPLICATION_USERRow row2Mod = mApplicationUser.APPLICATION_USER.FindByPERSON_KEY(Convert.ToDecimal(personKey));
						row2Mod.PASSWORD = encPassword;

						// Hackish, but needed since the screen
						// gets all its data from different sources
						mInternalApplicationUser.APPLICATION_USER[0].PASSWORD = password;
					}
					else
					{
						string show = string.Format(GUIIntercept.ApplyTranslation("Set password for {0} failed.\n\nCannot change password for currently logged in user."), userId);

						MessageBoxCS.Show(show, "Set Password", MessageBoxButtons.OK, MessageBoxIcon.Stop, false);
					}
				}
				// Needed to mark application as dirty for saving
				FireDataChange();
			}

		}

		private void btnSetPassword_Click(object sender, EventArgs e)
		{
			// Runs the menu handler with null EventArgs, which that handler never reads.
			setPasswordsToolStripMenuItem_Click(sender, null);
		}

		/// <summary>
		/// This is the normal way to handle translation for controls
		/// Loop through all important conrols, do not mess with the
		/// designer because we do not need AccessLevel these controls.
		/// Hack that messes up the Designer will cause it to generate so much
		/// junk to the point where you cannot open this file anymore.
		/// Please preserve this design
		/// </summary>
		private void UserMaintScreen_Layout(object sender, LayoutEventArgs e)
		{
			// Each layout pass runs the control texts, group box caption and display names through
			// GUIIntercept.ApplyTranslation.
			addToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(addToolStripMenuItem.Text, true);
			btnAdd.Text = GUIIntercept.ApplyTranslation(btnAdd.Text, true);
			btnClone.Text = GUIIntercept.ApplyTranslation(btnClone.Text, true);
			btnDelete.Text = GUIIntercept.ApplyTranslation(btnDelete.Text, true);
			btnSetPassword.Text = GUIIntercept.ApplyTranslation(btnSetPassword.Text, true);
			cloneToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(cloneToolStripMenuItem.Text, true);
			deleteToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(deleteToolStripMenuItem.Text, true);
			setPasswordsToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(setPasswordsToolStripMenuItem.Text, true);
			this.ugbUsers.Text = GUIIntercept.ApplyTranslation(this.ugbUsers.Text, true);

			DisplayName = GUIIntercept.ApplyTranslation(DisplayName, true);
			DisplayNameSingular = GUIIntercept.ApplyTranslation(DisplayNameSingular, true);
		}

		/// <summary>
		/// The PERSON_KEY, USER_NAME and PASSWORD columns stay bound but hidden, because code still
		/// reads PERSON_KEY from grid cells.
		/// </summary>
		private void ugUsers_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			StandardUltraGridLayout.ApplyGridColumnResizeProperties(ugUsers);
			e.Layout.GroupByBox.Hidden = true;
			// Hide some unused fields
			e.Layout.Bands[0].Columns[mUserList.USERLIST.PERSON_KEYColumn.ColumnName].Hidden = true;
			e.Layout.Bands[0].Columns[mUserList.USERLIST.USER_NAMEColumn.ColumnName].Hidden = true;
			e.Layout.Bands[0].Columns[mUserList.USERLIST.PASSWORDColumn.ColumnName].Hidden = true;

			e.Layout.Bands[0].Columns[mUserList.USERLIST.USERIDColumn.ColumnName].Header.Caption = "User ID";
			e.Layout.Bands[0].Columns[mUserList.USERLIST.LAST_NAMEColumn.ColumnName].Header.Caption = "Last Name";
			e.Layout.Bands[0].Columns[mUserList.USERLIST.FIRST_NAMEColumn.ColumnName].Header.Caption = "First Name";
			e.Layout.Bands[0].Columns[mUserList.USERLIST.BIRTH_DATEColumn.ColumnName].Header.Caption = "Date of Birth";
			e.Layout.Bands[0].Columns[mUserList.USERLIST.ENABLEDColumn.ColumnName].Header.Caption = "Enabled";
			e.Layout.Bands[0].Columns[mUserList.USERLIST.USERIDColumn.ColumnName].PerformAutoResize();
			e.Layout.Bands[0].Columns[mUserList.USERLIST.LAST_NAMEColumn.ColumnName].PerformAutoResize();
			e.Layout.Bands[0].Columns[mUserList.USERLIST.FIRST_NAMEColumn.ColumnName].PerformAutoResize();
			e.Layout.Bands[0].Columns[mUserList.USERLIST.BIRTH_DATEColumn.ColumnName].PerformAutoResize();
			e.Layout.Bands[0].Columns[mUserList.USERLIST.ENABLEDColumn.ColumnName].PerformAutoResize();
			// RowSelect replaces the designer's EditAndSelectText for this band, so clicking a
			// cell selects its row instead of editing it.
			e.Layout.Bands[0].Override.CellClickAction = CellClickAction.RowSelect;
			e.Layout.Bands[0].Columns[mUserList.USERLIST.BIRTH_DATEColumn.ColumnName].Style = ColumnStyle.Date;

			StandardUltraGridLayout.PerformColumnAutoResize(ugUsers);
		}

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			this.ugbUsers = new Infragistics.Win.Misc.UltraGroupBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.ugUsers = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cloneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setPasswordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSetPassword = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClone = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.userMaintDataWindowContainer1 = new Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint.UserMaintDataWindowContainer();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.ugbUsers)).BeginInit();
            this.ugbUsers.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugUsers)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ugbUsers
            // 
            this.ugbUsers.Controls.Add(this.splitContainer2);
            this.ugbUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugbUsers.Location = new System.Drawing.Point(0, 0);
            this.ugbUsers.Name = "ugbUsers";
            this.ugbUsers.Size = new System.Drawing.Size(728, 292);
            this.ugbUsers.TabIndex = 1;
            this.ugbUsers.Text = "Application Users";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(3, 16);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.ugUsers);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.btnSetPassword);
            this.splitContainer2.Panel2.Controls.Add(this.btnDelete);
            this.splitContainer2.Panel2.Controls.Add(this.btnClone);
            this.splitContainer2.Panel2.Controls.Add(this.btnAdd);
            this.splitContainer2.Size = new System.Drawing.Size(722, 273);
            this.splitContainer2.SplitterDistance = 227;
            this.splitContainer2.TabIndex = 0;
            // 
            // ugUsers
            // 
            this.ugUsers.ContextMenuStrip = this.contextMenuStrip1;
            this.ugUsers.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ugUsers.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugUsers.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.ugUsers.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugUsers.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.ugUsers.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugUsers.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.ugUsers.DisplayLayout.MaxColScrollRegions = 1;
            this.ugUsers.DisplayLayout.MaxRowScrollRegions = 1;
            appearance5.BackColor = System.Drawing.SystemColors.Highlight;
            appearance5.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ugUsers.DisplayLayout.Override.ActiveRowAppearance = appearance5;
            this.ugUsers.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.ugUsers.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.ugUsers.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugUsers.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            this.ugUsers.DisplayLayout.Override.CardAreaAppearance = appearance6;
            appearance7.BorderColor = System.Drawing.Color.Silver;
            appearance7.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ugUsers.DisplayLayout.Override.CellAppearance = appearance7;
            this.ugUsers.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugUsers.DisplayLayout.Override.CellPadding = 0;
            this.ugUsers.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.HeaderIcons;
            appearance8.BackColor = System.Drawing.SystemColors.Control;
            appearance8.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance8.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.BorderColor = System.Drawing.SystemColors.Window;
            this.ugUsers.DisplayLayout.Override.GroupByRowAppearance = appearance8;
            appearance9.TextHAlignAsString = "Left";
            this.ugUsers.DisplayLayout.Override.HeaderAppearance = appearance9;
            this.ugUsers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugUsers.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
            appearance13.BackColor = System.Drawing.SystemColors.Window;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            this.ugUsers.DisplayLayout.Override.RowAppearance = appearance13;
            this.ugUsers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugUsers.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugUsers.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ugUsers.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugUsers.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.RowsAndCells;
            appearance14.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ugUsers.DisplayLayout.Override.TemplateAddRowAppearance = appearance14;
            this.ugUsers.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ugUsers.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugUsers.Location = new System.Drawing.Point(0, 0);
            this.ugUsers.Name = "ugUsers";
            this.ugUsers.Size = new System.Drawing.Size(722, 227);
            this.ugUsers.TabIndex = 0;
            this.ugUsers.Text = "ultraGrid1";
            this.ugUsers.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugUsers_InitializeLayout);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.cloneToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.setPasswordsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(151, 92);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.addToolStripMenuItem.Text = "New";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
            // 
            // cloneToolStripMenuItem
            // 
            this.cloneToolStripMenuItem.Name = "cloneToolStripMenuItem";
            this.cloneToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.cloneToolStripMenuItem.Text = "Clone";
            this.cloneToolStripMenuItem.Click += new System.EventHandler(this.cloneToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // setPasswordsToolStripMenuItem
            // 
            this.setPasswordsToolStripMenuItem.Name = "setPasswordsToolStripMenuItem";
            this.setPasswordsToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.setPasswordsToolStripMenuItem.Text = "Set Password";
            this.setPasswordsToolStripMenuItem.Click += new System.EventHandler(this.setPasswordsToolStripMenuItem_Click);
            // 
            // btnSetPassword
            // 
            this.btnSetPassword.Location = new System.Drawing.Point(254, 11);
            this.btnSetPassword.Name = "btnSetPassword";
            this.btnSetPassword.Size = new System.Drawing.Size(108, 25);
            this.btnSetPassword.TabIndex = 13;
            this.btnSetPassword.Text = "Set Password";
            this.btnSetPassword.UseVisualStyleBackColor = true;
            this.btnSetPassword.Click += new System.EventHandler(this.btnSetPassword_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(173, 11);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 25);
            this.btnDelete.TabIndex = 12;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClone
            // 
            this.btnClone.Enabled = false;
            this.btnClone.Location = new System.Drawing.Point(92, 11);
            this.btnClone.Name = "btnClone";
            this.btnClone.Size = new System.Drawing.Size(75, 25);
            this.btnClone.TabIndex = 11;
            this.btnClone.Text = "Clone";
            this.btnClone.UseVisualStyleBackColor = true;
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 11);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 25);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "New";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // userMaintDataWindowContainer1
            // 
            this.userMaintDataWindowContainer1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.userMaintDataWindowContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userMaintDataWindowContainer1.Location = new System.Drawing.Point(0, 0);
            this.userMaintDataWindowContainer1.Name = "userMaintDataWindowContainer1";
            this.userMaintDataWindowContainer1.Size = new System.Drawing.Size(728, 338);
            this.userMaintDataWindowContainer1.TabIndex = 6;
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
            this.splitContainer1.Panel1.Controls.Add(this.ugbUsers);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.userMaintDataWindowContainer1);
            this.splitContainer1.Size = new System.Drawing.Size(728, 634);
            this.splitContainer1.SplitterDistance = 292;
            this.splitContainer1.TabIndex = 9;
            // 
            // UserMaintScreen
            // 
            this.AccessibleName = "Studio.UserConfiguration.UserMaintenance";
            this.AllowNew = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.DisplayIndex = 0;
            this.DisplayName = "User Maintenance";
            this.DisplayNameSingular = "User Maintenance";
            this.GroupName = "User Configuration";
            this.IconImage = Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.user2;
            this.Name = "UserMaintScreen";
            this.Size = new System.Drawing.Size(728, 634);
            this.Load += new System.EventHandler(this.UserMaintScreen_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserMaintScreen_Layout);
            this.ParentChanged += new System.EventHandler(this.UserMaintScreen_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this.ugbUsers)).EndInit();
            this.ugbUsers.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugUsers)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
