using Velneto.RISr2.r2Common.Utils;

namespace Velneto.RISr2.Configuration
{
    /// <summary>
    /// The site's system configuration details, on top of the client's; obtained as
    /// <c>(SystemConfiguration)GUIConfiguration.getInstance()</c>.
    /// </summary>
    public class SystemConfiguration : GUIConfiguration
    {
        /// <summary>Default availability indicator.</summary>
        public int DefAvailIndKey { get { return getInt("DefAvailIndKey", 1); } }

        /// <summary>Default unavailability indicator.</summary>
        public int DefUnAvailIndKey { get { return getInt("DefUnAvailIndKey", 2); } }

        /// <summary>Decision trees show the standard answer's description rather than its name.</summary>
        public bool DisplayStandardAnswerDescriptionInDecisionTree { get { return getBool("DisplayStandardAnswerDescriptionInDecisionTree", false); } }

        /// <summary>Auto text type of standard answers.</summary>
        public decimal DocumentContentStandardAnswer { get { return getDecimal("DocumentContentStandardAnswer", 1m); } }

        /// <summary>Organization structure of new decision trees.</summary>
        public decimal OrgStructureKeyForNewDecisionTree { get { return getDecimal("OrgStructureKeyForNewDecisionTree", DefaultOrgStructureKey); } }

        /// <summary>Search panel for e-mail addresses.</summary>
        public string EmailAddressSearchPanelName { get { return getString("EmailAddressSearchPanelName", "EmailAddressSearch"); } }

        /// <summary>Search panel for fax numbers.</summary>
        public string FaxNumberSearchPanelName { get { return getString("FaxNumberSearchPanelName", "FaxNumberSearch"); } }

        /// <summary>Search panel for printers.</summary>
        public string PrinterSearchPanelName { get { return getString("PrinterSearchPanelName", "PrinterSearch"); } }

        /// <summary>Input mask of fax numbers.</summary>
        public string FaxNumberMask { get { return getString("FaxNumberMask", "(999) 000-0000"); } }

        /// <summary>Procedure pickers group by "Abc"/"123" prefixes.</summary>
        public bool IsScheduleProcedurePickerAbc123PrefixsEnabled { get { return getBool("IsScheduleProcedurePickerAbc123PrefixsEnabled", true); } }

        /// <summary>Days after which a password expires.</summary>
        public int PasswordDaysToExpiry { get { return getInt("PasswordDaysToExpiry", 90); } }

        /// <summary>Report format: "RTF" or "WORD".</summary>
        public string ReportingType { get { return getString("ReportingType", "RTF"); } }

        /// <summary>"Y" when reports are written in an external system.</summary>
        public string UseExternalReporting { get { return getString("UseExternalReporting", "N"); } }

        /// <summary>The explorer bar shows worklist row counts.</summary>
        public bool WorklistRowCountNotificationBadge { get { return getBool("WorklistRowCountNotificationBadge", false); } }

        /// <summary>Seconds between worklist row count refreshes.</summary>
        public int WorklistRowCountNotificationBadgeRefreshInterval { get { return getInt("WorklistRowCountNotificationBadgeRefreshInterval", 60); } }
    }
}
