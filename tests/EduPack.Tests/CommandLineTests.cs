/*
 * Checks InstallCommandLineParser against a mixed list of switch forms, and checks that switches
 * not given leave their properties null or false.
 */
using CESInstallUI.Core.CommandLine;
using Xunit;

namespace EduPack.Tests
{
    public class CommandLineTests
    {
        [Fact]
        public void ParsesSwitchesAsBurnPassesThem()
        {
            var parser = new InstallCommandLineParser();

            // Traced: "-USERNAME" matches Username regardless of case and takes "ann" from the
            // next argument. "-unknown" is skipped, and "x" and "extra" lack a leading - or /, so
            // they are skipped too. "/contactid" alone sets true. In the last switch '=' comes
            // before any ':', so the whole address becomes the value.
            parser.ParseAndContinue(new[] { "-USERNAME", "ann", "/password:secret", "-unknown", "x", "extra", "-lang=fr-FR", "/contactid",
                "-downloadserviceLicense", "http://127.0.0.1:1/licence", "/DownloadServiceEditions=http://127.0.0.1:1/editions" });

            Assert.Equal("ann", parser.Username);
            Assert.Equal("secret", parser.Password);
            Assert.Equal("fr-FR", parser.Language);
            Assert.True(parser.ContactId);
            Assert.Equal("http://127.0.0.1:1/licence", parser.DownloadServiceLicense);
            Assert.Equal("http://127.0.0.1:1/editions", parser.DownloadServiceEditions);
        }

        [Fact]
        public void AbsentSwitchesStayNullOrFalse()
        {
            var parser = new InstallCommandLineParser();

            // bool.Parse reads "false", so a bool switch can be set false explicitly.
            parser.ParseAndContinue(new[] { "-contactid:false", "-other", "/x=1" });

            Assert.False(parser.ContactId);
            Assert.Null(parser.Username);
            Assert.Null(parser.Password);
            Assert.Null(parser.Language);
            Assert.Null(parser.DownloadServiceLicense);
            Assert.Null(parser.DownloadServiceEditions);
        }
    }
}
