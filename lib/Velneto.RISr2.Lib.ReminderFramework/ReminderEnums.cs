using System.ComponentModel;

namespace Velneto.RISr2.Lib.ReminderFramework
{
    /// <summary>
    /// The enumerations of the reminder framework.
    /// </summary>
    public class ReminderEnums
    {
        /// <summary>
        /// How a reminder reaches its recipient.
        /// </summary>
        public enum ReminderDeliveryMethod
        {
            /// <summary>A message shown in the RIS.</summary>
            [Description("Broadcast Message")]
            Broadcast,
            /// <summary>An e-mail.</summary>
            [Description("Email Message")]
            EmailMessage
        }

        /// <summary>
        /// The fields of a reminder message.
        /// </summary>
        public enum ReminderMessageFields
        {
            /// <summary>Title.</summary>
            Title,
            /// <summary>Body text.</summary>
            Content,
            /// <summary>Person key of the sender.</summary>
            SenderPersonKey,
            /// <summary>"0" normal, "1" high.</summary>
            Priority,
            /// <summary>"Y" to pop the message up.</summary>
            PopupMessage,
            /// <summary>Days until the message expires.</summary>
            ExpiryDays
        }

        /// <summary>
        /// What a reminder view selects reminders for.
        /// </summary>
        public enum ReminderType
        {
            /// <summary>Scheduled appointments.</summary>
            Appointment,
            /// <summary>Orders.</summary>
            Order,
            /// <summary>Reports.</summary>
            Report
        }

        /// <summary>
        /// The loggers of the reminder framework.
        /// </summary>
        public enum ReminderLoggers
        {
            /// <summary>The reminders screen.</summary>
            [Description("r2ui.Reminders.ContentArea")]
            RemindersContentAreaLogger
        }
    }
}
