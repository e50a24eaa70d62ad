/*
 * Code-behind for the install-location view. If loading its XAML throws, the constructor logs a
 * marker message and the exception at verbose level instead of letting construction fail.
 */
using System;
using System.Windows.Controls;

namespace CESInstallUI.Core.Views
{
    /// <summary>
    /// Interaction logic for SelectLocationView.xaml
    /// </summary>
    public partial class SelectLocationView : UserControl
    {
        public SelectLocationView()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception exception)
            {
                InstallationLoggerProvider.Current.Log("Exception in SelectLocationView", Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose);
                InstallationLoggerProvider.Current.Log(exception, Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Verbose);
            }
        }
    }
}
