using System;
using System.Security.Cryptography;
using System.Text;

namespace Velneto.RISr2.r2Lib.crypto
{
    /// <summary>
    /// Makes the stored form of a RIS password: it cannot be turned back into the password, and the same
    /// password gives different stored forms for different users.
    /// </summary>
    public static class PasswordGenerator
    {
        /// <summary>Base64 of SHA-256 over the upper-case user id followed by the password.</summary>
        public static string GeneratePassword(string userId, string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes((userId ?? string.Empty).ToUpperInvariant() + password));
                return Convert.ToBase64String(hash);
            }
        }
    }
}
