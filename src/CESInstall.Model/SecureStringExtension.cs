/*
 * Converts between SecureString and ordinary strings. Reading a SecureString copies it through
 * unmanaged memory, which is zeroed and released before the method returns.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace CESInstall.Model
{
    public static class SecureStringExtension
    {
        public static string ConvertToUnsecureString(this SecureString securePassword)
        {
            if (securePassword == null)
            {
                throw new ArgumentNullException("securePassword");
            }

            IntPtr unmanagedString = IntPtr.Zero;
            try
            {
                // Copies the secret into unmanaged UTF-16 memory and then into an ordinary managed
                // string, which stays in memory until the garbage collector reclaims it.
                unmanagedString = Marshal.SecureStringToGlobalAllocUnicode(securePassword);
                return Marshal.PtrToStringUni(unmanagedString);
            }
            finally
            {
                // Runs even if the copy throws, zeroing the buffer before freeing it.
                Marshal.ZeroFreeGlobalAllocUnicode(unmanagedString);
            }
        }

        public static SecureString ToSecureString(this string s)
        {
            var securePassword = new SecureString();
            // Appends one character at a time. An empty string gives an empty SecureString, and
            // the caller owns the result and is responsible for disposing of it.
            foreach (char c in s)
                securePassword.AppendChar(c);
            return securePassword;
        }
    }
}
