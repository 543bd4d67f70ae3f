using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Lib;

namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// A user's preferences: the speech recognition settings of the user record (SM_ENABLED,
    /// SM_USER and the profile kept in PREFERENCES as a <see cref="UserPreferencesDS"/>), and the
    /// client's display preferences (app settings LocalizationLanguageKey, NavBarGroupStyle,
    /// ShowDebugMessages).
    /// </summary>
    public class UserPreferenceContainer
    {
        private readonly ApplicationUser.APPLICATION_USERRow mUser;
        private UserPreferencesDS mPreferences;

        private UserPreferenceContainer(ApplicationUser user)
        {
            mUser = user == null || user.APPLICATION_USER.Count == 0 ? null : user.APPLICATION_USER[0];
        }

        /// <summary>
        /// The preferences of the signed-in user.
        /// </summary>
        public static UserPreferenceContainer getInstance()
        {
            return new UserPreferenceContainer(UserContext.getInstance().userDetail);
        }

        /// <summary>
        /// The preferences of the user of the USERID.
        /// </summary>
        public static UserPreferenceContainer getInstance(string userId)
        {
            UserContext context = UserContext.getInstance();
            if (context.userDetail != null && string.Equals(context.userID, userId, StringComparison.OrdinalIgnoreCase))
            {
                return getInstance();
            }
            return new UserPreferenceContainer(RISDataStore.getInstance().getUserDetailByUserID(userId, false));
        }

        /// <summary>
        /// The preferences of the user record; changes are made to the record.
        /// </summary>
        public static UserPreferenceContainer getInstance(ApplicationUser user)
        {
            return new UserPreferenceContainer(user);
        }

        /// <summary>The user dictates with speech recognition.</summary>
        public bool SMEnabled
        {
            get { return mUser != null && !mUser.IsSM_ENABLEDNull() && mUser.SM_ENABLED == "Y"; }
        }

        /// <summary>The user's speech recognition user name ("" when none).</summary>
        public string SMUser
        {
            get { return mUser == null || mUser.IsSM_USERNull() ? string.Empty : mUser.SM_USER; }
            set
            {
                if (mUser != null)
                {
                    mUser.SM_USER = value;
                }
            }
        }

        /// <summary>
        /// The user's speech recognition profile, edited in place; a user without one gets an empty
        /// profile (no context, language, channel or grammars).
        /// </summary>
        public UserPreferencesDS.SMProfileRow GetSMProfile
        {
            get
            {
                UserPreferencesDS preferences = getMyUserPreferencesDS();
                if (preferences.SMProfile.Count == 0)
                {
                    UserPreferencesDS.SMProfileRow profile = preferences.SMProfile.NewSMProfileRow();
                    profile.Context = string.Empty;
                    profile.Language = profile.InputChannelType = profile.InputChannelBandWidth = profile.InputChannelResolution = -1;
                    profile.InputChannelTypeArray = profile.InputChannelBandwidthArray = profile.InputChannelResolutionArray = new int[0];
                    profile.dictationGrammars = profile.commandGrammars = new string[0];
                    preferences.SMProfile.AddSMProfileRow(profile);
                }
                return preferences.SMProfile[0];
            }
        }

        /// <summary>
        /// The preferences kept in the user record, with one instant messaging row; read once, then
        /// kept with their edits.
        /// </summary>
        public UserPreferencesDS getMyUserPreferencesDS()
        {
            if (mPreferences != null)
            {
                return mPreferences;
            }
            UserPreferencesDS preferences = mPreferences = new UserPreferencesDS();
            if (mUser != null && !mUser.IsPREFERENCESNull() && mUser.PREFERENCES.Trim().Length > 0)
            {
                using (StringReader reader = new StringReader(mUser.PREFERENCES))
                {
                    preferences.ReadXml(reader);
                }
            }
            if (preferences.InstantMessaging.Count == 0)
            {
                preferences.InstantMessaging.AddInstantMessagingRow(string.Empty, string.Empty);
            }
            return preferences;
        }

        /// <summary>The language (LANGUAGE_KEY) texts are entered in.</summary>
        public decimal LocalizationLanguageKey
        {
            get
            {
                decimal key;
                return decimal.TryParse(ConfigurationManager.AppSettings["LocalizationLanguageKey"], NumberStyles.Number, CultureInfo.InvariantCulture, out key) ? key : 1m;
            }
        }

        /// <summary>The style of the explorer bar's groups (a GroupStyle name).</summary>
        public string NavBarGroupStyle
        {
            get { return ConfigurationManager.AppSettings["NavBarGroupStyle"] ?? "Default"; }
        }

        /// <summary>Debug messages (screen and bar keys) are shown on Ctrl+Shift clicks.</summary>
        public bool ShowDebugMessages
        {
            get { return string.Equals(ConfigurationManager.AppSettings["ShowDebugMessages"], "true", StringComparison.OrdinalIgnoreCase); }
        }
    }
}
