namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// Extension methods for strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// True for null, an empty string or one of white space only.
        /// </summary>
        public static bool IsNullEmptyOrSpaces(this string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }
    }
}
