/*
 * Exposes the installation environment's layout directory as a folder location and keeps the two
 * the same. The constructor reads the environment's value, and every assignment through Path
 * writes it back.
 */
using System;
using CESInstallUI.Core;

namespace CESInstallUI.EduPack
{
    public class LayoutFolder : IFolderLocation
    {
        private IInstallationEnvironment installEnvironment;
        private string layoutFolder;

        public LayoutFolder(IInstallationEnvironment installationEnvironment)
        {
            this.installEnvironment = installationEnvironment;
            this.Path = this.installEnvironment.LayoutDirectory;
        }

        public string Path
        {
            get { return this.layoutFolder; }
            set
            {
                // The constructor also raises this when the environment has no layout directory
                // yet.
                if (string.IsNullOrEmpty(value)) throw new ArgumentException("Path cannot be null or empty");
                this.layoutFolder = value;
                this.installEnvironment.LayoutDirectory = this.layoutFolder;
            }
        }
    }
}
