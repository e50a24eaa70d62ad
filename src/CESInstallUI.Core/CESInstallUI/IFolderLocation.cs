/*
 * Declares a contract for an object that exposes a readable and writable folder path.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using CESInstall.Model;

namespace CESInstallUI
{
    public interface IFolderLocation
    {
        string Path { get; set; }
    }
}
