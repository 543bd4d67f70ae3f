namespace Velneto.RISr2.Lib
{
    /// <summary>
    /// Helpers for composed texts.
    /// </summary>
    public static class StringHelpers
    {
        /// <summary>
        /// The full name a speech recognition user is known by: "Last, First Middle (USERID)".
        /// </summary>
        public static string deriveSpeechMagicFullNameFieldFromApplicationUser(string userId, string firstName, string middleName, string lastName)
        {
            string given = ((firstName ?? string.Empty) + " " + (middleName ?? string.Empty)).Trim();
            string name = string.IsNullOrEmpty(given) ? (lastName ?? string.Empty) : (lastName ?? string.Empty) + ", " + given;
            return (name.Trim() + " (" + userId + ")").Trim();
        }
    }
}
