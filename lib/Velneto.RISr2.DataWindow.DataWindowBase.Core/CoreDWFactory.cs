namespace Velneto.RISr2.DataWindow.DataWindowBase.Core
{
    /// <summary>
    /// The data windows the program itself fills in: a site designs a data window of such a name,
    /// and the program puts its own controls into it where the container shows it.
    /// </summary>
    public static class CoreDWFactory
    {
        private static readonly string[] msExtensionDWs = new string[] { "CoreUserGroups", "CoreUserPreferences", "CoreUserSmProfile", "UserRoles" };

        /// <summary>Names of the data windows the program extends.</summary>
        public static string[] GetExtensionDWs()
        {
            return (string[])msExtensionDWs.Clone();
        }
    }
}
