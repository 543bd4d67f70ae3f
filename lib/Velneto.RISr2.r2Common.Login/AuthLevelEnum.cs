namespace Velneto.RISr2.r2Common.Login
{
    /// <summary>
    /// A user's right on an authorization item; the value is AUTH_LEVEL.OBJ_CODE.
    /// </summary>
    public enum AuthLevelEnum
    {
        /// <summary>Full use (read and write).</summary>
        ACCESS_ALLOWED = 0,
        /// <summary>No right given (a user without one falls back to the groups').</summary>
        ACCESS_DENIED = 1,
        /// <summary>Taken away, whatever the groups give.</summary>
        ACCESS_EXPLICIT_DENIED = 2,
        /// <summary>Shown but not changeable.</summary>
        ReadOnly = 3,
        /// <summary>Not shown.</summary>
        Hidden = 4,
        /// <summary>Shown disabled.</summary>
        Disabled = 5,
        /// <summary>Full use including administration.</summary>
        Admin = 6,
        /// <summary>Every right, including overriding system settings.</summary>
        HasAllRights = 7
    }
}
