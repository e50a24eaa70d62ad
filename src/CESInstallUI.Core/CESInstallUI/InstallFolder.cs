/*
 * Holds the chosen install folder path and copies each accepted value into the installation
 * environment, starting from the environment's own folder.
 */
using System;
using System.IO;
namespace CESInstallUI
{
    public class InstallFolder : IFolderLocation
    {
        private CESInstallUI.Core.IInstallationEnvironment installEnvironment;
        private string installFolder;

        public InstallFolder(CESInstallUI.Core.IInstallationEnvironment installationEnvironment)
        {
            installEnvironment = installationEnvironment;
            // Goes through the setter, so a null or empty InstallFolder in the environment makes
            // construction throw ArgumentException.
            Path = installEnvironment.InstallFolder;
        }

        public string Path
        {
            get { return installFolder; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException("Path cannot be null or empty");
                }
                installFolder = value;
                installEnvironment.InstallFolder = installFolder;
            }
        }
    }
}
