/*
 * The WebClient members that RestClient uses. ProxyWebClient or a substitute can be injected
 * through this interface. Async calls report only through the two completed events.
 */
using System;
using System.Collections.Specialized;
using System.Net;

namespace Melrezo.Web.RestClient
{
	public interface IWebClient : IDisposable
    {
        event DownloadStringCompletedEventHandler DownloadStringCompleted;
        event UploadStringCompletedEventHandler UploadStringCompleted;
        void DownloadStringAsync(Uri address);
        string DownloadString(Uri address);
        void UploadStringAsync(Uri address, string data);
        string UploadString(Uri address, string data);
        NameValueCollection QueryString { get; set; }
    }
}
