/*
 * Writes messages or exceptions to the installer log, at Verbose level unless another level is
 * given.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;

namespace CESInstallUI.Core
{
    public interface IInstallationLogger
    {
        void Log(Exception e, LogLevel logLevel = LogLevel.Verbose);
        void Log(string message, LogLevel logLevel = LogLevel.Verbose);
    }
}
