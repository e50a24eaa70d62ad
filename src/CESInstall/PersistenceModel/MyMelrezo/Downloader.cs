/*
 * Sends one request per call through a freshly created REST client, disposed when the call ends,
 * and reports the outcome through callbacks instead of return values or exceptions.
 */
using System;
using System.Collections.Specialized;
using System.Web.Script.Serialization;
using CESInstall.Model;
using CESInstall.Model.MyMelrezo;
using Melrezo.Web.RestClient;

namespace CESInstall.PersistenceModel.MyMelrezo
{
    public class Downloader<TDownload> : IDownloader<TDownload>
    {
        private readonly IRestClientFactory<TDownload> restClientFactory;
        private readonly JavaScriptSerializer serializer;

        public Downloader(IRestClientFactory<TDownload> restClientFactory)
        {
            this.restClientFactory = restClientFactory;
            serializer = new JavaScriptSerializer();
        }

        public void Download(Credentials credentials, Action<TDownload> onValid, Action<string> onInvalid, NameValueCollection queryParameters = null)
        {
            using (var restClient = restClientFactory.Create())
            {
                try
                {
                    // Posts the serialized credentials with an empty resource path and the
                    // optional query parameters.
                    var response = restClient.PostItem(string.Empty, serializer.Serialize(credentials), queryParameters);
                    // onValid runs inside the try, so an exception it throws is also passed to
                    // onInvalid as a message.
                    onValid(response);
                }
                catch (Exception e)
                {
                    onInvalid(e.Message);
                }
            }
        }

        public void Download(CRMContactID crmContactID, Action<TDownload> onValid, Action<string> onInvalid, NameValueCollection queryParameters = null)
        {
            using (var restClient = restClientFactory.Create())
            {
                try
                {
                    // Requests the item identified by the contact ID.
                    var response = restClient.GetItem(crmContactID.ID);
                    onValid(response);
                }
                catch (Exception e)
                {
                    onInvalid(e.Message);
                }
            }
        }
    }
}
