/*
 * Wraps an event-based string downloader, mapping each successful raw response into
 * LicenseDownloadInfo and relaying failures, so callers subscribe to this object's events instead.
 */
using System;
using System.Collections.Specialized;
using CESInstall.Model;
using CESInstall.Model.MyMelrezo;

namespace CESInstall.PersistenceModel.MyMelrezo
{
    public class LicenseDownloaderAsync : IDownloaderAsync<LicenseDownloadInfo>
    {
        private readonly IDownloaderAsync<string> downloader;

        public LicenseDownloaderAsync(IDownloaderAsync<string> downloader)
        {
            this.downloader = downloader ?? throw new ArgumentNullException(nameof(downloader));
            // Subscribed once in the constructor, so completions of any request on the inner
            // downloader, whoever started it, are relayed here; mapping failures become
            // DownloadUnsuccessful.
            this.downloader.DownloadSuccessful += response => DownloadDTOMapper.MapResponse(response, data => DownloadSuccessful?.Invoke(data), error => DownloadUnsuccessful?.Invoke(error));
            this.downloader.DownloadUnsuccessful += error => DownloadUnsuccessful?.Invoke(error);
        }

        public void Download(Credentials credentials, NameValueCollection queryParameters)
        {
            downloader.Download(credentials, queryParameters);
        }

        public void Download(CRMContactID crmContactID, NameValueCollection queryParameters)
        {
            downloader.Download(crmContactID, queryParameters);
        }

        public event Action<string> DownloadUnsuccessful;
        public event Action<LicenseDownloadInfo> DownloadSuccessful;
    }
}
