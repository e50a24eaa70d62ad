/*
 * Install-location chooser. It keeps the chosen path in a shared folder-location object and checks
 * whether the target volume has enough free space. The path is the user's folder-picker choice
 * once one is made, otherwise the default path, and setting either writes through to the folder
 * location. The disk-space check runs whenever the required install size changes or the user picks
 * a folder. It formats sizes with the Windows shell byte formatter and reports a shortfall as an
 * error message; UNC targets are not checked.
 */
using System;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Text;
using CESInstallUI.Core.DiskSpaceRequired;
using Melrezo.Net35Support;
using Microsoft.WindowsAPICodePack.Dialogs;
using Uri = System.Uri;

namespace CESInstallUI.Core.ViewModels
{
    public sealed class SelectLocationViewModel : ViewModel, ISelectLocationViewModel
    {
        [DllImport("Shlwapi.dll", CharSet = CharSet.Auto)]
        private static extern long StrFormatByteSize(long fileSize,
                                                     [MarshalAs(UnmanagedType.LPTStr)] StringBuilder buffer,
                                                     int bufferSize);

        public static string StrFormatByteSize(long filesize)
        {
            // The capacity of 11 characters is passed to the native call as the buffer size, so
            // the formatted text, such as "1.50 GB", has to fit in it.
            var sb = new StringBuilder(11);
            StrFormatByteSize(filesize, sb, sb.Capacity);

            return sb.ToString();
        }


        private readonly IDiskSpaceRequired diskSpaceRequired;
        private readonly IFolderLocation folderLocation;

        public bool CanModifyTargetPath { get; set; } = true;

        public SelectLocationViewModel(IDiskSpaceRequired diskSpaceRequired, IFolderLocation folderLocation)
        {
            this.diskSpaceRequired = diskSpaceRequired ?? throw new ArgumentNullException("diskSpaceRequired");
            diskSpaceRequired.InstallSizeChanged += InstallationSizeChanged;
            ChangeLocationCommand = new DelegateCommand(OnChangeLocation);
            this.folderLocation = folderLocation;
        }

        private void InstallationSizeChanged(object sender, EventArgs e)
        {
            CheckForDiskSpace();
        }

        public DelegateCommand ChangeLocationCommand { get; set; }

        public string InstallPath
        {
            get
            {
                return folderLocation.Path;
            }
            private set
            {
                folderLocation.Path = value;
                RaisePropertyChanged(() => InstallPath);
            }
        }

        public string DefaultPath
        {
            get { return defaultPath; }
            set
            {
                defaultPath = value;
                // A user-picked path takes precedence, and a later default only moves InstallPath
                // while no user path has been chosen.
                if (string.IsNullOrEmpty(UserDefinedPath))
                {
                    InstallPath = defaultPath;
                }
            }
        }

        public string UserDefinedPath
        {
            get { return userDefinedPath; }
            set
            {
                userDefinedPath = value;

                // An empty or null user path still overwrites InstallPath, and the default is not
                // restored.
                InstallPath = userDefinedPath;
            }
        }

        public string InstallInformation
        {
            get { return installInformation; }
            set
            {
                installInformation = value;
                RaisePropertyChanged(() => InstallInformation);
            }
        }

        public string DiskSpaceError
        {
            get { return diskSpaceError; }
            set
            {
                diskSpaceError = value;
                RaisePropertyChanged(() => DiskSpaceError);
            }
        }

        private string defaultPath;
        private string userDefinedPath;
        private string installInformation;
        private string diskSpaceError;

        public void CheckForDiskSpace()
        {
            var humanReadableSize = StrFormatByteSize(diskSpaceRequired.DiskSpaceRequired);
            // Free space is checked per volume, so only the root is used, for example "C:\" from
            // "C:\Program Files\App"; a relative path is taken from the current directory.
            var path = Path.GetPathRoot(Path.GetFullPath(InstallPath));
            InstallInformation = Core.SELECT_LOCATION_VIEW_INFORMATION(humanReadableSize, path);

            bool isUnc;
            // Unc paths do not have a drive info
            {
                // GetFullPath makes the path absolute, so the root parses as a Uri; a root such as
                // \\server\share counts as UNC, while C:\ does not.
                isUnc = new Uri(path).IsUnc;
            }

            // Cleared before each check, so an earlier shortfall message disappears once the new
            // location has room or is UNC.
            DiskSpaceError = "";
            if (isUnc)
            {
                return;
            }

            var driveInfo = new DriveInfo(path);
            // Compared in bytes: for example, 2 GB required against 1.5 GB free shows the error,
            // with the free amount formatted the same way.
            if (driveInfo.AvailableFreeSpace < diskSpaceRequired.DiskSpaceRequired)
            {
                var availableDiskSpace = StrFormatByteSize(driveInfo.AvailableFreeSpace);
                DiskSpaceError = Core.SELECT_LOCATION_VIEW_OUT_OF_DRIVESPACE(availableDiskSpace);
            }
        }

        private void OnChangeLocation()
        {
            // The picker opens at the current path; cancelling it leaves the path unchanged, but
            // the space check still runs.
            var changePath = new CommonOpenFileDialog {IsFolderPicker = true};
            changePath.InitialDirectory = InstallPath;
            if (changePath.ShowDialog() == CommonFileDialogResult.Ok)
            {
                UserDefinedPath = changePath.FileName;
            }
            CheckForDiskSpace();
        }
    }
}
