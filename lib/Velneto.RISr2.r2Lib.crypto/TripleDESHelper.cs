using System;
using System.Security.Cryptography;
using System.Text;

namespace Velneto.RISr2.r2Lib.crypto
{
    /// <summary>
    /// Encrypts passwords that must be handed on to other systems (the VueMotion password), so they can be
    /// read back where they are used, unlike the RIS password.
    /// </summary>
    public static class TripleDESHelper
    {
        /// <summary>Marks a stored value as encrypted by <see cref="EncryptPassword"/>.</summary>
        public const string EncryptionPrefix = "{3DES}";

        private static readonly byte[] msKey = Derive("RIS.TripleDES.Key", 24);
        private static readonly byte[] msIV = Derive("RIS.TripleDES.IV", 8);

        /// <summary>Encrypts the password with Triple DES and returns it as base64 (without the prefix).</summary>
        public static string EncryptPassword(string password)
        {
            using (TripleDES des = TripleDES.Create())
            using (ICryptoTransform encryptor = des.CreateEncryptor(msKey, msIV))
            {
                byte[] data = Encoding.UTF8.GetBytes(password ?? string.Empty);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static byte[] Derive(string text, int length)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                byte[] result = new byte[length];
                Array.Copy(hash, result, length);
                return result;
            }
        }
    }
}
