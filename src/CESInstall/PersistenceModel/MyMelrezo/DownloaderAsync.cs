/*
 * Starts requests through the client's async calls and reports each outcome through the
 * DownloadSuccessful and DownloadUnsuccessful events, not through callbacks or return values.
 */
using System;
using System.Collections.Specialized;
using System.Web.Script.Serialization;
using CESInstall.Model;
using CESInstall.Model.MyMelrezo;
using Melrezo.Web.RestClient;

namespace CESInstall.PersistenceModel.MyMelrezo
{
    public class DownloaderAsync<TDownload> : IDownloaderAsync<TDownload>
    {
        private readonly IRestClientFactory<TDownload> restClientFactory;
        private readonly JavaScriptSerializer serializer;

        public DownloaderAsync(IRestClientFactory<TDownload> restClientFactory)
        {
            this.restClientFactory = restClientFactory;
            serializer = new JavaScriptSerializer();
        }

        public void Download(Credentials credentials, NameValueCollection queryParameters)
        {
            var restClient = CreateRestClient();
            var data = serializer.Serialize(credentials);
            restClient.PostItemAsync(string.Empty, data, queryParameters);
        }

        public void Download(CRMContactID crmContactID, NameValueCollection queryParameters)
        {
            var restClient = CreateRestClient();
            restClient.GetItemAsync(crmContactID.ID);
        }

        public event Action<string> DownloadUnsuccessful;
        public event Action<TDownload> DownloadSuccessful;

        /// <summary>
        /// Each request gets its own client, whose completion handler raises one of the two events
        /// and then disposes it; the client is disposed nowhere else.
        /// </summary>
        private IRestClient<TDownload> CreateRestClient()
        {
            var restClient = restClientFactory.Create();
            restClient.RequestCompleted += (o, eventArgs) =>
            {
                // Success is judged only by an empty or null error message, not by the returned
                // value, so a null value still counts as success.
                if (string.IsNullOrEmpty(eventArgs.ErrorMessage))
                {
                    // With no subscribers nothing is raised, but the client is still disposed.
                    DownloadSuccessful?.Invoke(eventArgs.Value);
                }
                else
                {
                    DownloadUnsuccessful?.Invoke(eventArgs.ErrorMessage);
                }
                restClient.Dispose();
            };
            return restClient;
        }
    }
}
