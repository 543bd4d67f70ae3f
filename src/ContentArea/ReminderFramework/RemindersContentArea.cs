using System.Collections.Generic;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ReminderFramework
{
    /// <summary>
    /// What the reminder message editors share: the mode the reminder is edited in and the data
    /// fields of the database view the reminder reads.
    /// </summary>
    public static class RemindersContentArea
    {
        /// <summary>
        /// Whether the reminder is only shown, changed or being made.
        /// </summary>
        public enum EditorMode
        {
            View,
            Edit,
            New
        }

        /// <summary>
        /// The mode the reminder is edited in.
        /// </summary>
        public static EditorMode ReminderEditorMode = EditorMode.View;

        /// <summary>
        /// The data fields of the reminder's database view, offered for insertion into messages.
        /// </summary>
        public static List<string> viewDataFields = new List<string>();
    }
}
