// Stands in for the MessageBoxExLib message box library (source-only, not shipped): only the icon
// choice the program passes to MessageBoxCS.
namespace Utils.MessageBoxExLib
{
    /// <summary>
    /// Icons of the extended message box.
    /// </summary>
    public enum MessageBoxExIcon
    {
        /// <summary>Error.</summary>
        Error,
        /// <summary>Information.</summary>
        Information,
        /// <summary>Exclamation.</summary>
        Exclamation,
        /// <summary>Success.</summary>
        Success
    }
}
