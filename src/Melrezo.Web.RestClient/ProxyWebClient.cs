using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;

namespace Melrezo.Web.RestClient
{
    /// <summary>
    /// Provides Proxy support for WebClient
    /// </summary>
    /// <remarks>
    /// Works as follows:
    /// - Sets row credentials
    /// 		These will be the logged in windows user, so will work for typical corporate environments
    /// - Attempts request
    /// 		This may fail if the proxy requires additional credentials
    /// - If request failed with ProxyAuthenticationRequired 
    /// 		Display dialog for user to enter credentials, update ProxyWebClient with new credentials
    /// - Repeat request
    /// 		New credentials will now be passed with request
    ///
    /// The retry is not completely automatic, as the async methods are based on events.
    /// The parent class only raises the completed event when it can confirm there is no further action that can be taken
    /// The HandleProxy method is used to determine when new credentials must be entered
    /// </remarks>
    public class ProxyWebClient : System.Net.WebClient, IWebClient
    {
        /// <summary>
        /// Starts with the system proxy and the logged-in Windows user's credentials; the prompt is
        /// only shown when these are rejected.
        /// </summary>
        public ProxyWebClient()
        {
            Proxy = WebRequest.GetSystemWebProxy();
            Proxy.Credentials = CredentialCache.DefaultCredentials;
            // Request and response strings are encoded as UTF-8, matching the charset in the
            // Content-Type header.
            Encoding = Encoding.UTF8;
        }

        /// <summary>
        /// Asynchronous Download method with manual retry and proxy credentials modification
        /// </summary>
        public new void DownloadStringAsync(Uri address)
        {
            // The header is set on every call because WebClient clears its headers after each
            // request.
            Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
            // The address travels as the user state so the completion handler can reissue the same
            // request after new credentials.
            RequestData asyncUserContext = new RequestData(address);
            base.DownloadStringAsync(address, asyncUserContext);
        }
        public new string DownloadString(Uri address)
        {
            Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
            try
            {
                return base.DownloadString(address);
            }
            catch (Exception ex)
            {
                // A non-WebException becomes null here, which HandleProxy treats as not a proxy
                // failure.
                if (HandleProxy(ex as WebException))
                {
                    // Only one retry; if the new credentials also fail, the second exception goes
                    // to the caller unhandled.
                    return base.DownloadString(address);
                }
                // Rethrows the original exception when the user cancels the prompt or the failure
                // is not a proxy 407.
                throw;
            }
        }

        /// <summary>
        /// Asynchronous Upload method with manual retry and proxy credentials modification
        /// </summary>
        public new void UploadStringAsync(Uri address, string data)
        {
            Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
            // Keeps the body in the user state so a retry can resend it unchanged.
            RequestData asyncUserContext = new RequestData(address, data);
            // Always uses POST; the caller cannot choose another method.
            base.UploadStringAsync(address, "POST", data, asyncUserContext);
        }

        public new string UploadString(Uri address, string data)
        {
            Headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
            try
            {
                return base.UploadString(address, "POST", data);
            }
            catch (Exception ex)
            {
                if (HandleProxy(ex as WebException))
                {
                    return base.UploadString(address, "POST", data);
                }
                throw;
            }
        }

        /// <summary>
        /// Event called when the request to upload a string has completed (or failed).
        /// We want to handle the error here, and if it's a proxy authentication problem then start a new attempt
        /// If not a proxy error, let the base class continue with the completion
        /// </summary>
        protected override void OnUploadStringCompleted(UploadStringCompletedEventArgs e)
        {
            // On a 407 with new credentials a fresh request starts and the completed event is not
            // raised for this attempt.
            if (HandleProxy(e.Error as WebException))
            {
                RequestData userContext = (RequestData)e.UserState;
                // Retries as often as the proxy keeps returning 407 and the user keeps entering
                // credentials; only a cancel stops it.
                UploadStringAsync(userContext.Address, userContext.Data);
            }
            else
            {
                base.OnUploadStringCompleted(e);
            }
        }

        /// <summary>
        /// Event called when the request to download a string has completed (or failed).
        /// We want to handle the error here, and if it's a proxy authentication problem then start a new attempt
        /// If not a proxy error, let the base class continue with the completion
        /// </summary>
        protected override void OnDownloadStringCompleted(DownloadStringCompletedEventArgs e)
        {
            if (HandleProxy(e.Error as WebException))
            {
                RequestData userContext = (RequestData)e.UserState;
                // The retry goes through the overriding method so the header and user state are
                // set again.
                DownloadStringAsync(userContext.Address);
            }
            else
            {
                base.OnDownloadStringCompleted(e);
            }
        }

        /// <summary>
        /// Determine if the request failed due to proxy authentication.
        /// In this case update the proxy credentials and return true for a retry. 
        /// </summary>
        /// <returns>True if may be able to retry, else false</returns>
        private bool HandleProxy(WebException webException)
        {
            // True only for an HTTP 407 response; null exceptions, missing responses and other
            // status codes give false.
            if (!(webException?.Response is HttpWebResponse errorResponse) || !ProxyAuthenticationRequired(errorResponse))
            {
                return false;
            }

            // Uses the response URI as the address shown in the prompt.
            ICredentials proxyCredentials = GetProxyCredentials(errorResponse.ResponseUri);
            if (proxyCredentials == null)
            {
                // Null means the prompt was cancelled or failed, so no retry takes place.
                return false;
            }

            // Replaces the proxy object so the next request uses the new credentials.
            Proxy = WebRequest.GetSystemWebProxy();
            Proxy.Credentials = proxyCredentials;
            return true;
        }

        private static ICredentials GetProxyCredentials(Uri proxyUri)
        {
            var dialog = new WindowsSecurityDialog { CaptionText = Strings.CREDENTIALS_CAPTION, MessageText = Strings.CREDENTIALS_MESSAGE(proxyUri.ToString()) };
            return dialog.PromptUserForCredentials();
        }

        private bool ProxyAuthenticationRequired(HttpWebResponse response) => response?.StatusCode == HttpStatusCode.ProxyAuthenticationRequired;

        /// <summary>
        /// Explicit interface events forward to the WebClient events, so interface subscribers see
        /// only completions that were not retried.
        /// </summary>
        event DownloadStringCompletedEventHandler IWebClient.DownloadStringCompleted
        {
            add { DownloadStringCompleted += value; }
            remove { DownloadStringCompleted -= value; }
        }

        event UploadStringCompletedEventHandler IWebClient.UploadStringCompleted
        {
            add { UploadStringCompleted += value; }
            remove { UploadStringCompleted -= value; }
        }

        NameValueCollection IWebClient.QueryString
        {
            get => QueryString;
            set => QueryString = value;
        }
    }

    /// <summary>
    /// User state for async calls; Data is null for downloads.
    /// </summary>
    internal struct RequestData
    {
        public RequestData(Uri address, string data = null)
        {
            Address = address;
            Data = data;
        }

        public Uri Address { get; }
        public string Data { get; }
    }
}
