namespace Velneto.RISr2.r2Common.Properties
{
    /// <summary>
    /// Shared texts of the common library.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Pattern of a valid e-mail address (local part, "@", dotted domain with a top-level
        /// domain of two or more letters).
        /// </summary>
        public static string EmailValidationRegex
        {
            get { return @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$"; }
        }
    }
}
