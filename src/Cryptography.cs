using System;
using System.Security.Cryptography;
using System.Text;

namespace Talvavio
{
    /// <summary>
    /// Values that the legacy settings stored protected for the current Windows user.
    /// </summary>
    public static class Cryptography
    {
        /// <summary>
        /// Base64 of the DPAPI-protected UTF-8 text; throws when it cannot be decrypted.
        /// </summary>
        public static string DecryptString(string encrypted)
        {
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(encrypted), null, DataProtectionScope.CurrentUser);
            return Encoding.UTF8.GetString(data);
        }
    }
}
