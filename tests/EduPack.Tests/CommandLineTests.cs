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

            parser.ParseAndContinue(new[] { "-USERNAME", "ann", "/password:secret", "-unknown", "x", "-lang=fr-FR", "/contactid", "-downloadservicelicense", "http://127.0.0.1:1/licence" });

            Assert.Equal("ann", parser.Username);
            Assert.Equal("secret", parser.Password);
            Assert.Equal("fr-FR", parser.Language);
            Assert.True(parser.ContactId);
            Assert.Equal("http://127.0.0.1:1/licence", parser.DownloadServiceLicense);
            Assert.Null(parser.DownloadServiceEditions);
        }
    }
}
