/*
 * Shows the Windows credential prompt from credui.dll with the caller's caption and message, then
 * unpacks the returned buffer into a NetworkCredential. ProxyWebClient calls
 * PromptUserForCredentials after a 407 and retries unless the result is null.
 * CredUIPromptForWindowsCredentials allocates the packed buffer, and
 * CredUnPackAuthenticationBuffer copies the user, domain and password into fixed-size
 * StringBuilders. After a successful unpack, CoTaskMemFree releases that buffer. If the prompt
 * succeeds but the unpack fails, an empty NetworkCredential is returned, which is not null.
 */
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;

namespace Melrezo.Web.RestClient
{
    /// <summary>
    /// Provide Windows Security API functionality of prompting for user credentials.
    /// </summary>
    public class WindowsSecurityDialog
    {
        /// <summary>
        /// Each ref count passes the matching StringBuilder's capacity in characters.
        /// </summary>
        [DllImport("credui.dll", CharSet = CharSet.Auto)]
        private static extern bool CredUnPackAuthenticationBuffer(int dwFlags,
                                                       IntPtr pAuthBuffer,
                                                       uint cbAuthBuffer,
                                                       StringBuilder pszUserName,
                                                       ref int pcchMaxUserName,
                                                       StringBuilder pszDomainName,
                                                       ref int pcchMaxDomainame,
                                                       StringBuilder pszPassword,
                                                       ref int pcchMaxPassword);

        [DllImport("ole32.dll")]
        public static extern void CoTaskMemFree(IntPtr ptr);

        /// <summary>
        /// Returns 0 on success; any other value, such as a cancelled dialog, makes
        /// PromptUserForCredentials return null.
        /// </summary>
        [DllImport("credui.dll", CharSet = CharSet.Auto)]
        private static extern int CredUIPromptForWindowsCredentials(ref CREDUI_INFO notUsedHere,
            int authError,
            ref uint authPackage,
            IntPtr InAuthBuffer,
            uint InAuthBufferSize,
            out IntPtr refOutAuthBuffer,
            out uint refOutAuthBufferSize,
            ref bool fSave,
            int flags);

        /// <summary>
        /// Sequential layout matches the native structure; the two IntPtr fields stay zero, so the
        /// dialog has no owner window and no banner.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct CREDUI_INFO
        {
            public int cbSize;
            public readonly IntPtr hwndParent;
            public string pszMessageText;
            public string pszCaptionText;
            public readonly IntPtr hbmBanner;
        }

        public string CaptionText { get; set; }
        public string MessageText { get; set; }

        public ICredentials PromptUserForCredentials()
        {
            CREDUI_INFO credui = new CREDUI_INFO
            {
                pszCaptionText = CaptionText,
                pszMessageText = MessageText
            };
            // The native API expects cbSize to hold the marshalled size of the structure.
            credui.cbSize = Marshal.SizeOf(credui);
            // A zero package and an IntPtr.Zero input buffer of size 0 mean the prompt starts with
            // no prefilled credentials.
            uint authPackage = 0;
            IntPtr outCredBuffer;
            uint outCredSize;
            bool save = false;
            int authError = 0;
            int flags = 1; // Generic Only

            int result = CredUIPromptForWindowsCredentials(ref credui,
                authError,
                ref authPackage,
                IntPtr.Zero,
                0,
                out outCredBuffer,
                out outCredSize,
                ref save,
                flags);

            // Each buffer holds bufferSize (200) characters, and the three max counts below tell
            // the unpack call that capacity.
            var usernameBuffer = new StringBuilder(bufferSize);
            var passwordBuffer = new StringBuilder(bufferSize);
            var domainBuffer = new StringBuilder(bufferSize);

            int maxUserName = bufferSize;
            int maxDomain = bufferSize;
            int maxPassword = bufferSize;
            // A non-zero prompt result returns null before the output buffer is read.
            if (result != 0) return null;

            //get the user name and the credentials we got above based on the packed authentication buffer
            if (CredUnPackAuthenticationBuffer(0,
                    outCredBuffer,
                    outCredSize,
                    usernameBuffer,
                    ref maxUserName,
                    domainBuffer,
                    ref maxDomain,
                    passwordBuffer,
                    ref maxPassword))
            {
                // Clear the memory allocated by CredUIPromptForWindowsCredentials 
                CoTaskMemFree(outCredBuffer);

                // ProxyWebClient.HandleProxy assigns this credential to a fresh system proxy
                // before retrying.
                return new NetworkCredential { UserName = usernameBuffer.ToString(), Password = passwordBuffer.ToString(), Domain = domainBuffer.ToString() };
            }

            // Failure 
            return new NetworkCredential();
        }

        /// <summary>
        /// Field initializers run during construction, so this value is set before
        /// PromptUserForCredentials can use it.
        /// </summary>
        private readonly int bufferSize = 200;
    }
}
