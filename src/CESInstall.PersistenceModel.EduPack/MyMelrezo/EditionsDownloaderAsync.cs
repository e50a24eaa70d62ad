/*
 * Wraps a downloader of edition DTOs so that callers receive Edition model objects through the
 * same Download calls and events. Download requests go straight to the wrapped downloader. Its
 * success event is caught here, and the mapped list is raised again. Its failure message is
 * forwarded unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using CESInstall.Model;
using CESInstall.Model.EduPack.MyMelrezo;
using CESInstall.Model.MyMelrezo;
using Melrezo.MyMelrezo.DTO.CES.Serialization.V3;

namespace CESInstall.PersistenceModel.EduPack.MyMelrezo
{
    public class EditionsDownloaderAsync : IDownloaderAsync<List<Edition>>
    {
        private readonly IDownloaderAsync<List<EditionDTO>> downloader;

        public EditionsDownloaderAsync(IDownloaderAsync<List<EditionDTO>> downloader)
        {
            // Checked before subscribing, because the event hookups below would otherwise fail on
            // null.
            this.downloader = downloader ?? throw new ArgumentNullException(nameof(downloader));

            this.downloader.DownloadSuccessful += OnDownloaderOnDownloadSuccessful;
            this.downloader.DownloadUnsuccessful += error =>
            {
                DownloadUnsuccessful?.Invoke(error);
            };
        }

        public event Action<string> DownloadUnsuccessful;
        public event Action<List<Edition>> DownloadSuccessful;

        private void OnDownloaderOnDownloadSuccessful(List<EditionDTO> editionDTOs)
        {
            // Keeps the DTO order and builds one EditionPackage per package licence id. For
            // example, two DTOs with three packages each give two Editions with three packages
            // each.
            var editions = editionDTOs
                .Select(editionDto => new Edition(
                    editionDto.Name,
                    editionDto.IsSchedulePerpetual,
                    editionDto.Packages.Select(p => new EditionPackage(p.LicenseId)).ToList(),
                    false))
                .ToList();

            // With no subscriber, the mapped list is dropped.
            DownloadSuccessful?.Invoke(editions);
        }

        public void Download(Credentials credentials, NameValueCollection queryParameters)
        {
            downloader.Download(credentials, queryParameters);
        }

        public void Download(CRMContactID crmContactID, NameValueCollection queryParameters)
        {
            downloader.Download(crmContactID, queryParameters);
        }
    }
}
