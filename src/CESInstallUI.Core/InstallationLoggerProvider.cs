/*
 * Supplies a process-wide logger that can be set once; until it is set, reads fall back to a
 * logger that discards every message.
 */
using System;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace CESInstallUI.Core
{
    public class DoNothingLogger : IInstallationLogger
    {
        public void Log(Exception e, LogLevel logLevel = LogLevel.Verbose)
        {
        }

        public void Log(string message, LogLevel logLevel = LogLevel.Verbose)
        {
        }
    }

    public static class InstallationLoggerProvider
    {
        private static IInstallationLogger logger;

        public static IInstallationLogger Current
        {
            get
            {
                if (logger == null)
                {
                    // The first get with no logger set stores this DoNothingLogger, so any later
                    // set throws InvalidOperationException; the real logger must be assigned
                    // before anything reads Current.
                    logger = new DoNothingLogger();
                }
                return logger;
            }
            set
            {
                if(value == null)
                {
                    throw new NullReferenceException("Current");
                }
                if (logger != null)
                {
                    throw new InvalidOperationException("You can only set the logger once");
                }
                logger = value;
            }
        }
    }
}
