/*
 * Callback that receives the new path when a chosen location changes.
 */
namespace CESInstallUI.Core.ViewModels
{
    public delegate void LocationChangedHandler(string newPath);
}
