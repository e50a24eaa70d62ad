/*
 * Callback-style download contract: fetches by credentials or by contact id, with optional query
 * parameters, and passes a TDownload to onValid or a string to onInvalid.
 */
using System;
using System.Collections.Specialized;

namespace CESInstall.Model.MyMelrezo
{
    public interface IDownloader<TDownload>
    {
        void Download(Credentials credentials, Action<TDownload> onValid = null, Action<string> onInvalid = null, NameValueCollection queryParameters = null);

        void Download(CRMContactID crmContactID, Action<TDownload> onValid = null, Action<string> onInvalid = null, NameValueCollection queryParameters = null);
    }
}
