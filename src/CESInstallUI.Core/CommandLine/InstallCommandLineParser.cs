/*
 * Holds the installer's command-line options as properties that carry usage attributes for the
 * inherited CommandLineParser. Each ValueUsage attribute pairs a property with the switch name
 * given in Name, and all options are optional. The backing fields are marked NoUsage so that only
 * the properties carry usage attributes. The two download-service values are not part of
 * ICommandLineArguments, so callers must hold the concrete parser type to read them.
 */
namespace CESInstallUI.Core.CommandLine
{
    public class InstallCommandLineParser : CommandLineParser, ICommandLineArguments
    {
        [NoUsage]
        private string password;
        [NoUsage]
        private string username;
        [NoUsage]
        private string language;
        [NoUsage]
        private string downloadServiceLicense;
        [NoUsage]
        private string downloadServiceEditions;
        [NoUsage]
        private bool contactId = false;

        [ValueUsage("Username" , Name = "username", Optional = true)]
        public string Username
        {
            get { return username; }
            set { username = value;  }
        }

        [ValueUsage("Password", Name = "password", Optional = true)]
        public string Password
        {
            get { return password; }
            set {password = value; }
        }

        /// <summary>
        /// The switch name "lang" differs from the property name, unlike the username and password
        /// switches.
        /// </summary>
        [ValueUsage("Language", Name = "lang", Optional = true)]
        public string Language
        {
            get { return language; }
            set { language = value;  }
        }

        /// <summary>
        /// This is a flag rather than an identifier value, and it stays false when the switch is
        /// absent.
        /// </summary>
        [ValueUsage("ContactId", Name = "contactid", Optional = true)]
        public bool ContactId
        {
            get { return contactId; }
            set { contactId = value; }
        }

        [ValueUsage("DownloadServiceLicense", Name = "downloadserviceLicense", Optional = true)]
        public string DownloadServiceLicense
        {
            get { return downloadServiceLicense; }
            set { downloadServiceLicense = value; }
        }

        [ValueUsage("DownloadServiceEditions", Name = "downloadserviceEditions", Optional = true)]
        public string DownloadServiceEditions
        {
            get { return downloadServiceEditions; }
            set { downloadServiceEditions = value; }
        }


    }
}
