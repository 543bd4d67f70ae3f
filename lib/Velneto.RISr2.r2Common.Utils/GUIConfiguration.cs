using System;
using System.Configuration;
using System.Globalization;

namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// The client's configuration details. Each value comes from the appSettings entry of the same
    /// name and falls back to a default where the entry is missing or does not parse.
    /// </summary>
    public class GUIConfiguration
    {
        private static GUIConfiguration msInstance;

        /// <summary>
        /// Creates the configuration; use <see cref="getInstance"/>.
        /// </summary>
        protected GUIConfiguration()
        {
        }

        /// <summary>
        /// The configuration of this client (a <see cref="Velneto.RISr2.Configuration.SystemConfiguration"/>).
        /// </summary>
        public static GUIConfiguration getInstance()
        {
            if (msInstance == null)
            {
                msInstance = new Velneto.RISr2.Configuration.SystemConfiguration();
            }
            return msInstance;
        }

        /// <summary>
        /// The setting of the given name, or the default when it is not set.
        /// </summary>
        public string getString(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>
        /// The setting of the given name, or an empty string when it is not set.
        /// </summary>
        public string getString(string key)
        {
            return getString(key, string.Empty);
        }

        /// <summary>
        /// The setting of the given name as a number, or the default.
        /// </summary>
        protected int getInt(string key, int defaultValue)
        {
            int value;
            return int.TryParse(getString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// The setting of the given name as a key, or the default.
        /// </summary>
        protected decimal getDecimal(string key, decimal defaultValue)
        {
            decimal value;
            return decimal.TryParse(getString(key), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// The setting of the given name as a flag ("Y", "true" or "1"), or the default.
        /// </summary>
        protected bool getBool(string key, bool defaultValue)
        {
            string value = getString(key);
            if (value.Length == 0)
            {
                return defaultValue;
            }
            return value.Equals("Y", StringComparison.OrdinalIgnoreCase) || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value == "1";
        }

        /// <summary>Translate the studio's own texts.</summary>
        public bool TranslateStudio { get { return getBool("TranslateStudio", false); } }

        /// <summary>File schema of new users.</summary>
        public decimal DefaultFileSchemaTypeKey { get { return getDecimal("DefaultFileSchemaTypeKey", 1m); } }

        /// <summary>Organization structure of new rows.</summary>
        public decimal DefaultOrgStructureKey { get { return getDecimal("DefaultOrgStructureKey", 1m); } }

        /// <summary>Resource role key of radiologists.</summary>
        public decimal RadiologistRoleKey { get { return getDecimal("RadiologistRoleKey", 1m); } }

        /// <summary>Resource role key of transcriptionists.</summary>
        public decimal TranscriptionistRoleKey { get { return getDecimal("TranscriptionistRoleKey", 3m); } }

        /// <summary>Address of the licence service.</summary>
        public string LicenseServiceIp { get { return getString("LicenseServiceIp", "127.0.0.1"); } }

        /// <summary>Port of the licence service.</summary>
        public int LicenseServicePort { get { return getInt("LicenseServicePort", 9999); } }

        /// <summary>Shortcut that moves to the next mandatory DataWindow field.</summary>
        public string NextMandatoryDWFieldShortcutKey { get { return getString("NextMandatoryDWFieldShortcutKey"); } }

        /// <summary>Worklist column holding the patient location, for distribution rules.</summary>
        public string PatientLocationColumnMapping { get { return getString("PatientLocationColumnMapping"); } }

        /// <summary>The site uses SpeechMagic.</summary>
        public bool SMEnabledSite { get { return getBool("SMEnabledSite", false); } }

        /// <summary>SpeechMagic users are kept in step with the server online.</summary>
        public bool SMOnlineSync { get { return getBool("SMOnlineSync", false); } }

        /// <summary>SpeechMagic users are administered from the studio.</summary>
        public bool SMUserAdministrationEnabled { get { return getBool("SMUserAdministrationEnabled", false); } }

        /// <summary>Worklist that event regeneration queries.</summary>
        public string EventRegenerationWLName { get { return getString("EventRegenerationWLName", "EventRegeneration"); } }

        /// <summary>Longest date range, in days, of one event regeneration.</summary>
        public int EventRegenerationMaxDateRange { get { return getInt("EventRegenerationMaxDateRange", 30); } }

        /// <summary>Most rows one event regeneration query may return.</summary>
        public int EventRegenerationMaxQueriedRows { get { return getInt("EventRegenerationMaxQueriedRows", 5000); } }

        /// <summary>Events regenerated in parallel.</summary>
        public int EventRegenerationMaxParallelOperations { get { return getInt("EventRegenerationMaxParallelOperations", 4); } }

        /// <summary>Default event of regenerated reports.</summary>
        public string EventRegenerationReportDefaultEvent { get { return getString("EventRegenerationReportDefaultEvent", "ReportUpdated"); } }

        /// <summary>Default transaction of regenerated reports.</summary>
        public string EventRegenerationReportDefaultTransaction { get { return getString("EventRegenerationReportDefaultTransaction", "ReportUpdated"); } }

        /// <summary>Default event of regenerated performed procedure steps.</summary>
        public string EventRegenerationPPSDefaultEvent { get { return getString("EventRegenerationPPSDefaultEvent", "PPSUpdated"); } }

        /// <summary>Default transaction of regenerated performed procedure steps.</summary>
        public string EventRegenerationPPSDefaultTransaction { get { return getString("EventRegenerationPPSDefaultTransaction", "PPSUpdated"); } }

        /// <summary>Default event of regenerated scheduled procedure steps.</summary>
        public string EventRegenerationSPSDefaultEvent { get { return getString("EventRegenerationSPSDefaultEvent", "StudyUpdated"); } }

        /// <summary>Default transaction of regenerated scheduled procedure steps.</summary>
        public string EventRegenerationSPSDefaultTransaction { get { return getString("EventRegenerationSPSDefaultTransaction", "SPSUpdated"); } }

        /// <summary>Default event of regenerated orders.</summary>
        public string EventRegenerationOrderDefaultEvent { get { return getString("EventRegenerationOrderDefaultEvent", "OrderUpdated"); } }

        /// <summary>Default transaction of regenerated orders.</summary>
        public string EventRegenerationOrderDefaultTransaction { get { return getString("EventRegenerationOrderDefaultTransaction", "OrderUpdated"); } }
    }
}
