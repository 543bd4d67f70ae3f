/*
 * Builds a fixed table of default keyboard shortcuts and answers lookups over it. Each entry pairs
 * a shortcut group, an action and a key string. The private constructor fills the list once, block
 * by block per group. getInstance creates one shared object on its first call and hands back that
 * same object afterwards. getDefaultShortcut filters by group and action and takes the first
 * match, while getDefaultShortcuts returns every entry of one group in the order it was added. The
 * same action can sit in several groups with its own key, so both lookups take the group, and
 * replacing the list through DefShortcutList changes what every later lookup sees.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velneto.RISr2.r2Common.RISShortcuts;

using static Velneto.RISr2.r2Common.RISShortcuts.ShortcutsEnums;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ShortcutEditor
{
    public class DefaultShortcuts
    {
        /// <summary>
        /// The one shared object. It stays null until getInstance first runs and is never reset by
        /// code here.
        /// </summary>
        static DefaultShortcuts mInstcance = null;

        /// <summary>
        /// Backing store for every default. Insertion order matters: getDefaultShortcuts returns
        /// entries in this order, and getDefaultShortcut returns the earliest matching entry.
        /// </summary>
        List<RISAppShortcut> defShortcutList = new List<RISAppShortcut>();
        /// <summary>
        /// Being private, this constructor can't be called from outside, so getInstance is the only
        /// way in and the table is built once. When adding a default, put the Add call in its
        /// group's block and don't repeat a group/action pair, since a lookup would only ever
        /// return the earlier one.
        /// </summary>
        private DefaultShortcuts()
        {
            // File Menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.FILE, ShortcutAction.CLOSE, "Ctrl+E"));
            // FILE group, eight entries in all. Key strings are plain text with the modifiers
            // joined by '+', such as "Ctrl+Shift+U".
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.FILE, ShortcutAction.NEW_PATIENT, "Ctrl+W"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.FILE, ShortcutAction.RETRY_PATIENT, "Ctrl+Shift+U"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.FILE, ShortcutAction.FORMAT_CHART_SHEET, "Shift+F2"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.FILE, ShortcutAction.FORMAT_TECH_NOTES, "Shift+F6"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.FILE, ShortcutAction.REPEAT_LAST_EXAMINATION, "F3"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.FILE, ShortcutAction.SWITCH_LANGUAGE, "Shift+F5"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.FILE, ShortcutAction.GO_TO_NEXT_PATIENT, "Ctrl+Shift+L"));
            // Orders Menu
            
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            // ORDERS group, eight entries. A key string can mean different actions in different
            // groups: Ctrl+D here is COMPLETE_EXAM, but in PATIENT it is
            // SHOW_INSURANCE_VERIFICATION.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS, ShortcutAction.COMPLETE_EXAM, "Ctrl+D"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS, ShortcutAction.GO_TO_WORKLIST, "Ctrl+G"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS, ShortcutAction.ALLOW_ORDER_UPDATE, "F12"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS, ShortcutAction.SHOW_UNSCHEDULED_ORDERS, "F11"));
            // An entry with an empty key string is still an entry, so getDefaultShortcut(ORDERS,
            // SHOW_ORDERS_FOR_CURRENT_PATIENT) finds this object instead of falling through to the
            // no-match default.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS, ShortcutAction.SHOW_ORDERS_FOR_CURRENT_PATIENT, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS, ShortcutAction.SHOW_ALL_ORDERS, "Ctrl+R"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS, ShortcutAction.SAVE_ORDER, "Ctrl+S"));
            // Patient Menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SWITCH_TO_SELECT_PATIENT, ""));
            // PATIENT group, sixteen entries. PRINT_LABEL repeats here as its own entry, so a
            // lookup with group PATIENT returns this one and never the ORDERS entry above.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.PROCEDURE_SELECTION, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SHOW_INSURANCE_VERIFICATION, "Ctrl+D"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.ALLOW_ORDER_UPDATE, "F12"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SHOW_HISTORY, "Ctrl+H"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SHOW_UNSCHEDULED_ORDERS, "F11"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.PRINT_ORDER, "Ctrl+P"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SHOW_SCHEDULED_EXAMS, "Ctrl+T"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SAVE_ORDER, "Ctrl+S"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SHOW_GENERAL_INFO, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SHOW_PATIENT_DETAILS, "Ctrl+1"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SHOW_PERSONAL_DETAILS, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SHOW_INSURANCE, "Ctrl+2"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SHOW_GUARANTOR, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT, ShortcutAction.SHOW_OTHER_EXAM, "Ctrl+3"));

            // Orders Worklist Menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS_WORKLIST, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            // ORDERS_WORKLIST group, eight entries, several with empty key strings.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS_WORKLIST, ShortcutAction.REFRESH, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS_WORKLIST, ShortcutAction.MODALITY_PRINT_PREVIEW, "Ctrl+P"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS_WORKLIST, ShortcutAction.GO_TO_PATIENT_FOLDER, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS_WORKLIST, ShortcutAction.CHECK_IN_ORDERS, "Ctrl+Shift+S"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS_WORKLIST, ShortcutAction.CHANGE_FILTERS, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS_WORKLIST, ShortcutAction.SAVE_ORDER, "Ctrl+S"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ORDERS_WORKLIST, ShortcutAction.PROCESS_ORDERS, ""));

            // Reports Worklist Menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.REPORTS_WORKLIST, ShortcutAction.REVIEW_REPORT, "Ctrl+R"));
            // REPORTS_WORKLIST group, five entries. Ctrl+R is REVIEW_REPORT here, while ORDERS
            // uses Ctrl+R for SHOW_ALL_ORDERS.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.REPORTS_WORKLIST, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.REPORTS_WORKLIST, ShortcutAction.ALLOW_ORDER_UPDATE, "F12"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.REPORTS_WORKLIST, ShortcutAction.SHOW_UNSCHEDULED_ORDERS, "F11"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.REPORTS_WORKLIST, ShortcutAction.SAVE_ORDER, "Ctrl+S"));

            // Report Management Menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.REPORT_MANAGEMENT, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.REPORT_MANAGEMENT, ShortcutAction.ALLOW_ORDER_UPDATE, "F12"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.REPORT_MANAGEMENT, ShortcutAction.SHOW_UNSCHEDULED_ORDERS, "F11"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.REPORT_MANAGEMENT, ShortcutAction.SAVE_ORDER, "Ctrl+S"));

            // Schedule Calendar menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            // SCHEDULE_CALENDAR group, twelve entries. SHOW_HISTORY has an empty key here and
            // Ctrl+H goes to SHOW_SCHEDULE_HISTORY, whereas PATIENT gives SHOW_HISTORY Ctrl+H, so
            // the key a lookup returns depends on the group passed in.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.SELECT_PATIENT, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.FORCE_SELECT_PATIENT, "Ctrl+J"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.ALLOW_ORDER_UPDATE, "F12"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.SHOW_HISTORY, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.SHOW_SCHEDULE_HISTORY, "Ctrl+H"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.SHOW_UNSCHEDULED_ORDERS, "F11"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.SEND_FAX, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.SEND_EMAIL, "Ctrl+T"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.SEND_HL7, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.EXPORT_WITH_PROMPT, "Ctrl+R"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.SCHEDULE_CALENDAR, ShortcutAction.SAVE_ORDER, "Ctrl+S"));

            // History menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.HISTORY, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            // HISTORY group, three entries.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.HISTORY, ShortcutAction.TECH_NOTES, "F6"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.HISTORY, ShortcutAction.SAVE_ORDER, "Ctrl+S"));

            // Daily Waiting List menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.DAILY_WAITING_LIST, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            // DAILY_WAITING_LIST group, four entries.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.DAILY_WAITING_LIST, ShortcutAction.ALLOW_ORDER_UPDATE, "F12"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.DAILY_WAITING_LIST, ShortcutAction.SHOW_UNSCHEDULED_ORDERS, "F11"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.DAILY_WAITING_LIST, ShortcutAction.SAVE_ORDER, "Ctrl+S"));

            // Queues Menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.QUEUES, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            // QUEUES group, five entries. F12 and F11 are bound here to the voice report queue
            // actions rather than the order actions other groups give them.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.QUEUES, ShortcutAction.VOICE_REPORTS_QUEUE, "F12"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.QUEUES, ShortcutAction.MODALITY_PRINT, "Ctrl+P"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.QUEUES, ShortcutAction.UNREAD_VOICE_REPORTS_QUEUE, "F11"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.QUEUES, ShortcutAction.SAVE_ORDER, "Ctrl+S"));

            // Waiting List menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.REPEAT_LAST_EXAM, "Ctrl+A"));
            // WAITING_LIST group, fourteen entries. REPEAT_LAST_EXAM is a separate action from
            // FILE's REPEAT_LAST_EXAMINATION, so the two keep their own keys (Ctrl+A and F3).
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.REFRESH, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.MODALITY_PRINT_PREVIEW, "Ctrl+P"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.FIRST_NAME_KEYBIND, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.LAST_NAME_KEYBIND, "Ctrl+T"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.ALLOW_EXAM_UPDATE, "F12"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.SHOW_UNSCHEDULED_EXAMS, "F11"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.REFRESH_EXAMS, "Ctrl+R"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.FILL_SEQUENCE, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.NEXT_EXAM_VIEW, "Ctrl+Q"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.DUPLICATE_EXAM, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.AUTO_FILL, "Ctrl+D"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.WAITING_LIST, ShortcutAction.SAVE_ORDER, "Ctrl+S"));

            // Administration Menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ADMINISTRATION, ShortcutAction.PROCESS_TASKS, "Shift+F10"));
            // ADMINISTRATION group, three entries, so getDefaultShortcuts(ADMINISTRATION) returns
            // PROCESS_TASKS, PROCESS_MODALITY_TASKS and SHOW_TASK_MANAGER in that order.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ADMINISTRATION, ShortcutAction.PROCESS_MODALITY_TASKS, "Shift+F9"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.ADMINISTRATION, ShortcutAction.SHOW_TASK_MANAGER, "Shift+Ctrl+T"));

            // Patient Lookup Menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.REVIEW_REPORT, ""));
            // PATIENT_LOOKUP group, sixteen entries. Key names can contain spaces ("Shift+Page
            // Down"), and "Ctrl++" ends in the plus key itself, so these strings can't be read as
            // tokens split at every '+'.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.TECH_NOTES, "F6"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.MARK_EXAM_COMPLETED, "F10"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.TASK_ASSIGNMENT, "F12"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.IMAGES_QUERY, "Ctrl+K"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.RECONCILE_IMAGES, "Ctrl+Shift+S"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.POST_IMAGES_PROCESSING, "F9"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.EDIT_EXAM, "F11"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.SAVE_ORDER, "Ctrl+S"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.NEXT_IMAGE_PAGE, "Shift+Page Down"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.PREVIOUS_IMAGE_PAGE, "Shift+Page Up"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.SWITCH_VIEW_TO_FIND, "Ctrl+F"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.SWITCH_VIEW_TO_SELECT_PATIENT, "Ctrl+A"));
            // Here the second '+' is the key, not a separator.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.ZOOM_IN_IMAGE, "Ctrl++"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PATIENT_LOOKUP, ShortcutAction.ZOOM_OUT_IMAGE, "Ctrl+-"));

            // Procedure Selection menu
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PROCEDURE_SELECTION, ShortcutAction.PRINT_LABEL, "Ctrl+L"));
            // PROCEDURE_SELECTION group, nine entries and the last block of the table.
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PROCEDURE_SELECTION, ShortcutAction.ALLOW_ORDER_UPDATE, "F12"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PROCEDURE_SELECTION, ShortcutAction.GO_TO_SCHEDULED_EXAM, "Ctrl+T"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PROCEDURE_SELECTION, ShortcutAction.SHOW_HISTORY, "Ctrl+H"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PROCEDURE_SELECTION, ShortcutAction.SHOW_UNSCHEDULED_ORDERS, "F11"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PROCEDURE_SELECTION, ShortcutAction.PRINT_ORDER, "Ctrl+P"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PROCEDURE_SELECTION, ShortcutAction.SAVE_ORDER, "Ctrl+S"));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PROCEDURE_SELECTION, ShortcutAction.CLEAR_PROCEDURES, ""));
            defShortcutList.Add(new RISAppShortcut(ShortcutGroup.PROCEDURE_SELECTION, ShortcutAction.DUPLICATE_PROCEDURE, "Ctrl+D"));
        }
        /// <summary>
        /// Hidden keeps the Windows Forms designer from writing this property into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<RISAppShortcut> DefShortcutList
        {
            // Hands out the live backing list, not a copy. Anything added, removed or reordered
            // through it changes the lookups of everyone sharing the instance from getInstance.
            get { return defShortcutList; }
            // Replaces the whole table for all users of the shared instance. If it is set to null,
            // both lookup methods throw NullReferenceException when they call FindAll.
            set { defShortcutList = value; }
        }


        /// <summary>
        /// Finds the default for one action within one group. Neither argument alone is enough,
        /// because actions such as PRINT_LABEL appear in many groups.
        /// </summary>
        public RISAppShortcut getDefaultShortcut(ShortcutGroup groupName, ShortcutAction actionName)
        {
            // FindAll collects every entry whose group and action both match, and FirstOrDefault
            // takes the first, or the type's default when nothing matched. For example, (ORDERS,
            // PRINT_LABEL) yields the Ctrl+L entry from the ORDERS block, while (FILE, SAVE_ORDER)
            // matches nothing because no FILE entry has SAVE_ORDER, so the default comes back and
            // callers must check for it.
            return defShortcutList.FindAll(new System.Predicate<RISAppShortcut>(x => x.GroupName.Equals(groupName) && x.ActionName.Equals(actionName))).FirstOrDefault();
        }

        /// <summary>
        /// Returns all defaults of one group, in the order the constructor added them.
        /// </summary>
        public List<RISAppShortcut> getDefaultShortcuts(ShortcutGroup groupName)
        {
            // FindAll already builds a new List, and ToList copies it once more. Adding or
            // removing items in the result leaves defShortcutList unchanged. A group with no
            // entries gives an empty list, not null.
            return defShortcutList.FindAll(new System.Predicate<RISAppShortcut>(x => x.GroupName.Equals(groupName))).ToList();
        }


        /// <summary>
        /// The entry point to the shared table. The object is built on first use, so the cost of
        /// filling the list falls on the first caller.
        /// </summary>
        public static DefaultShortcuts getInstance()
        {
            // Only the first call finds the field null and builds the table; later calls skip
            // this.
            if (mInstcance == null)
            {
                mInstcance = new DefaultShortcuts();
            }

            // Every call after the first returns the same object, so a change made through
            // DefShortcutList by one caller is seen by all.
            return mInstcance;
        }

    }
}
