using System.ComponentModel;

namespace Velneto.RISr2.r2Common.RISShortcuts
{
    /// <summary>
    /// The enumerations of the RIS keyboard shortcuts. Display names (see DisplayName()) are
    /// what the shortcut table stores.
    /// </summary>
    public class ShortcutsEnums
    {
        /// <summary>
        /// The groups of actions shortcuts are defined for; a shortcut must be unique within its
        /// group and must not clash with the common groups.
        /// </summary>
        public enum ShortcutGroup
        {
            /// <summary>Common Actions.</summary>
            [Description("Common Actions")]
            CommonAction,
            /// <summary>General Application Keys.</summary>
            [Description("General Application Keys")]
            General_Application_Keys,
            /// <summary>RIS-PACS Integration.</summary>
            [Description("RIS-PACS Integration")]
            RISPacsIntegration,
            /// <summary>Add Exam Note.</summary>
            [Description("Add Exam Note")]
            AddExamNote,
            /// <summary>Contextual Links.</summary>
            [Description("Contextual Links")]
            ContextualLinks,
            /// <summary>Download CD/DVD.</summary>
            [Description("Download CD/DVD")]
            DownloadCDDVD,
            /// <summary>File.</summary>
            FILE,
            /// <summary>Orders.</summary>
            ORDERS,
            /// <summary>Orders Worklist.</summary>
            ORDERS_WORKLIST,
            /// <summary>Patient.</summary>
            PATIENT,
            /// <summary>Patient Lookup.</summary>
            PATIENT_LOOKUP,
            /// <summary>Procedure Selection.</summary>
            PROCEDURE_SELECTION,
            /// <summary>Reports Worklist.</summary>
            REPORTS_WORKLIST,
            /// <summary>Report Management.</summary>
            REPORT_MANAGEMENT,
            /// <summary>Schedule Calendar.</summary>
            SCHEDULE_CALENDAR,
            /// <summary>History.</summary>
            HISTORY,
            /// <summary>Daily Waiting List.</summary>
            DAILY_WAITING_LIST,
            /// <summary>Queues.</summary>
            QUEUES,
            /// <summary>Waiting List.</summary>
            WAITING_LIST,
            /// <summary>Administration.</summary>
            ADMINISTRATION
        }

        /// <summary>
        /// The actions a shortcut can run.
        /// </summary>
        public enum ShortcutAction
        {
            /// <summary>Allow Exam Update.</summary>
            ALLOW_EXAM_UPDATE,
            /// <summary>Allow Order Update.</summary>
            ALLOW_ORDER_UPDATE,
            /// <summary>Auto Fill.</summary>
            AUTO_FILL,
            /// <summary>Change Filters.</summary>
            CHANGE_FILTERS,
            /// <summary>Check In Orders.</summary>
            CHECK_IN_ORDERS,
            /// <summary>Clear Procedures.</summary>
            CLEAR_PROCEDURES,
            /// <summary>Close.</summary>
            CLOSE,
            /// <summary>Complete Exam.</summary>
            COMPLETE_EXAM,
            /// <summary>Duplicate Exam.</summary>
            DUPLICATE_EXAM,
            /// <summary>Duplicate Procedure.</summary>
            DUPLICATE_PROCEDURE,
            /// <summary>Edit Exam.</summary>
            EDIT_EXAM,
            /// <summary>Export With Prompt.</summary>
            EXPORT_WITH_PROMPT,
            /// <summary>Fill Sequence.</summary>
            FILL_SEQUENCE,
            /// <summary>First Name Key Binding.</summary>
            [Description("First Name Key Binding")]
            FIRST_NAME_KEYBIND,
            /// <summary>Force Select Patient.</summary>
            FORCE_SELECT_PATIENT,
            /// <summary>Format Chart Sheet.</summary>
            FORMAT_CHART_SHEET,
            /// <summary>Format Tech Notes.</summary>
            FORMAT_TECH_NOTES,
            /// <summary>Go To Next Patient.</summary>
            GO_TO_NEXT_PATIENT,
            /// <summary>Go To Patient Folder.</summary>
            GO_TO_PATIENT_FOLDER,
            /// <summary>Go To Scheduled Exam.</summary>
            GO_TO_SCHEDULED_EXAM,
            /// <summary>Go To Worklist.</summary>
            GO_TO_WORKLIST,
            /// <summary>Images Query.</summary>
            IMAGES_QUERY,
            /// <summary>Last Name Key Binding.</summary>
            [Description("Last Name Key Binding")]
            LAST_NAME_KEYBIND,
            /// <summary>Mark Exam Completed.</summary>
            MARK_EXAM_COMPLETED,
            /// <summary>Modality Print.</summary>
            MODALITY_PRINT,
            /// <summary>Modality Print Preview.</summary>
            MODALITY_PRINT_PREVIEW,
            /// <summary>New Patient.</summary>
            NEW_PATIENT,
            /// <summary>Next Exam View.</summary>
            NEXT_EXAM_VIEW,
            /// <summary>Next Image Page.</summary>
            NEXT_IMAGE_PAGE,
            /// <summary>Post Images Processing.</summary>
            POST_IMAGES_PROCESSING,
            /// <summary>Previous Image Page.</summary>
            PREVIOUS_IMAGE_PAGE,
            /// <summary>Print Label.</summary>
            PRINT_LABEL,
            /// <summary>Print Order.</summary>
            PRINT_ORDER,
            /// <summary>Procedure Selection.</summary>
            PROCEDURE_SELECTION,
            /// <summary>Process Modality Tasks.</summary>
            PROCESS_MODALITY_TASKS,
            /// <summary>Process Orders.</summary>
            PROCESS_ORDERS,
            /// <summary>Process Tasks.</summary>
            PROCESS_TASKS,
            /// <summary>Reconcile Images.</summary>
            RECONCILE_IMAGES,
            /// <summary>Refresh.</summary>
            REFRESH,
            /// <summary>Refresh Exams.</summary>
            REFRESH_EXAMS,
            /// <summary>Repeat Last Exam.</summary>
            REPEAT_LAST_EXAM,
            /// <summary>Repeat Last Examination.</summary>
            REPEAT_LAST_EXAMINATION,
            /// <summary>Retry Patient.</summary>
            RETRY_PATIENT,
            /// <summary>Review Report.</summary>
            REVIEW_REPORT,
            /// <summary>Save Order.</summary>
            SAVE_ORDER,
            /// <summary>Select Patient.</summary>
            SELECT_PATIENT,
            /// <summary>Send Email.</summary>
            SEND_EMAIL,
            /// <summary>Send Fax.</summary>
            SEND_FAX,
            /// <summary>Send HL7.</summary>
            [Description("Send HL7")]
            SEND_HL7,
            /// <summary>Show All Orders.</summary>
            SHOW_ALL_ORDERS,
            /// <summary>Show General Info.</summary>
            SHOW_GENERAL_INFO,
            /// <summary>Show Guarantor.</summary>
            SHOW_GUARANTOR,
            /// <summary>Show History.</summary>
            SHOW_HISTORY,
            /// <summary>Show Insurance.</summary>
            SHOW_INSURANCE,
            /// <summary>Show Insurance Verification.</summary>
            SHOW_INSURANCE_VERIFICATION,
            /// <summary>Show Orders For Current Patient.</summary>
            SHOW_ORDERS_FOR_CURRENT_PATIENT,
            /// <summary>Show Other Exam.</summary>
            SHOW_OTHER_EXAM,
            /// <summary>Show Patient Details.</summary>
            SHOW_PATIENT_DETAILS,
            /// <summary>Show Personal Details.</summary>
            SHOW_PERSONAL_DETAILS,
            /// <summary>Show Scheduled Exams.</summary>
            SHOW_SCHEDULED_EXAMS,
            /// <summary>Show Schedule History.</summary>
            SHOW_SCHEDULE_HISTORY,
            /// <summary>Show Task Manager.</summary>
            SHOW_TASK_MANAGER,
            /// <summary>Show Unscheduled Exams.</summary>
            SHOW_UNSCHEDULED_EXAMS,
            /// <summary>Show Unscheduled Orders.</summary>
            SHOW_UNSCHEDULED_ORDERS,
            /// <summary>Switch Language.</summary>
            SWITCH_LANGUAGE,
            /// <summary>Switch To Select Patient.</summary>
            SWITCH_TO_SELECT_PATIENT,
            /// <summary>Switch View To Find.</summary>
            SWITCH_VIEW_TO_FIND,
            /// <summary>Switch View To Select Patient.</summary>
            SWITCH_VIEW_TO_SELECT_PATIENT,
            /// <summary>Task Assignment.</summary>
            TASK_ASSIGNMENT,
            /// <summary>Tech Notes.</summary>
            TECH_NOTES,
            /// <summary>Unread Voice Reports Queue.</summary>
            UNREAD_VOICE_REPORTS_QUEUE,
            /// <summary>Voice Reports Queue.</summary>
            VOICE_REPORTS_QUEUE,
            /// <summary>Zoom In Image.</summary>
            ZOOM_IN_IMAGE,
            /// <summary>Zoom Out Image.</summary>
            ZOOM_OUT_IMAGE
        }

        /// <summary>
        /// The loggers of the shortcut editor.
        /// </summary>
        public enum ShortcutLoggers
        {
            /// <summary>The shortcut editor screen.</summary>
            [Description("r2ui.ShortcutEditor")]
            ShortcutEditor
        }
    }
}
