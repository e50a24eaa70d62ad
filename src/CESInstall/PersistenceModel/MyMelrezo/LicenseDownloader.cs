/*
 * Adapts a string downloader into one that yields LicenseDownloadInfo by running each raw response
 * through DownloadDTOMapper.
 */
using System;
using System.Collections.Specialized;
using CESInstall.Model;
using CESInstall.Model.MyMelrezo;

namespace CESInstall.PersistenceModel.MyMelrezo
{
    public class LicenseDownloader : IDownloader<LicenseDownloadInfo>
    {
        private readonly IDownloader<string> downloader;
        public LicenseDownloader (IDownloader<string> downloader)
        {
            // A null inner downloader fails at construction rather than at the first download.
            this.downloader = downloader ?? throw new ArgumentNullException(nameof(downloader));
        }

        public void Download(Credentials credentials, Action<LicenseDownloadInfo> onValid, Action<string> onInvalid, NameValueCollection queryParameters = null)
        {
            // Transport errors go straight to onInvalid; mapping errors reach it too, with the
            // mapper's prefix.
            downloader.Download(credentials, response => DownloadDTOMapper.MapResponse(response, onValid, onInvalid), onInvalid);
        }

        public void Download(CRMContactID crmContactID, Action<LicenseDownloadInfo> onValid, Action<string> onInvalid, NameValueCollection queryParameters = null)
        {
            downloader.Download(crmContactID, response => DownloadDTOMapper.MapResponse(response, onValid, onInvalid), onInvalid);
        }
    }
}
