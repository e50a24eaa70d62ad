/*
 * Contract for the install-location page: its path, information, disk-space error text and default
 * path, and the check that fills in the error.
 */
namespace CESInstallUI.Core.ViewModels
{
    public interface ISelectLocationViewModel
    {
        string InstallPath { get; }

        string InstallInformation { get; }

        string DiskSpaceError { get; }

        bool CanModifyTargetPath { get;  set; }
        string DefaultPath { get;  set; }

        void CheckForDiskSpace();
    }
}
