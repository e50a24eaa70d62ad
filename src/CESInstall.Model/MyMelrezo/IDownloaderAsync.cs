/*
 * Event-style download contract: results arrive through DownloadSuccessful or
 * DownloadUnsuccessful, so handlers should be attached before calling Download.
 */
using System;
using System.Collections.Specialized;

namespace CESInstall.Model.MyMelrezo
{
    public interface IDownloaderAsync<TResponse>
    {
        void Download(Credentials credentials, NameValueCollection queryParameters = null);

        void Download(CRMContactID contactId, NameValueCollection queryParameters = null);

        event Action<string> DownloadUnsuccessful;
        event Action<TResponse> DownloadSuccessful;
    }
}
