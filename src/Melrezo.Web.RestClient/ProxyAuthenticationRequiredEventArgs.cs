using System;
namespace Melrezo.Web.RestClient
{
    /// <summary>
    /// Details associated with the ProxyAuthenticationRequired event
    public class ProxyAuthenticationRequiredEventArgs : EventArgs
    {
        /// <summary>
        /// Only holds the proxy address; nothing in this library raises an event with these
        /// arguments.
        /// </summary>
        public ProxyAuthenticationRequiredEventArgs(Uri proxyUri)
        {
            ProxyUri = proxyUri;
        }
        /// <summary>
        /// Uri of the authentication required
        public Uri ProxyUri { get; }
    }
}
