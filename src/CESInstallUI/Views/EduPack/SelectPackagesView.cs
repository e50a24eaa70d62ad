/*
 * Builds the package-selection view; any exception thrown while loading its XAML is logged at
 * verbose level and swallowed, so the constructor still returns.
 */
using System;
using CESInstallUI.Core;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace CESInstallUI.Views.EduPack
{
    /// <summary>
    /// Interaction logic for SelectPackagesView.xaml
    /// </summary>
    public partial class SelectPackagesView
    {
        public SelectPackagesView()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception exception)
            {
                // The message and the exception are logged as two separate verbose entries.
                InstallationLoggerProvider.Current.Log("Exception in SelectPackagesView", LogLevel.Verbose);
                InstallationLoggerProvider.Current.Log(exception, LogLevel.Verbose);
            }
        }
    }
}
