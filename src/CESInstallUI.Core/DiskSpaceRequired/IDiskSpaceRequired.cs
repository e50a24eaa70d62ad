/*
 * Reports the disk space an install needs and signals when that amount changes.
 */
using System;

namespace CESInstallUI.Core.DiskSpaceRequired
{
    public interface IDiskSpaceRequired
    {
        long DiskSpaceRequired
        {
            get;
        }

        event EventHandler InstallSizeChanged;
    }
}
