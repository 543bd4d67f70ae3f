namespace Velneto.RISr2.Lib.ApplicationServer
{
    /// <summary>
    /// Kinds of schedule on which the application server runs a task.
    /// </summary>
    public enum AppServTriggerType
    {
        /// <summary>Every n days at a time of day.</summary>
        DAILT_TRIGGER_TYPE,
        /// <summary>Every n weeks on given days at a time of day.</summary>
        WEEKLY_TRIGGER_TYPE
    }
}
