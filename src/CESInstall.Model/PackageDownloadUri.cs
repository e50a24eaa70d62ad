/*
 * Pairs a licence id with a download URI. Package matching elsewhere uses only LicenseId, and a
 * default value holds two nulls.
 */
using System;

namespace CESInstall.Model
{
    public struct PackageDownloadUri
    {
        public string LicenseId { get; }
        public Uri DownloadUri { get; }
        public PackageDownloadUri(string licenseId, Uri downloadUri)
        {
            LicenseId = licenseId;
            DownloadUri = downloadUri;
        }
    }
}
