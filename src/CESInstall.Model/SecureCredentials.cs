/*
 * Holds a username with a password kept in a SecureString. ToUnsecure copies the password into an
 * ordinary string and throws ArgumentNullException when Password is null.
 */
using System.Security;

namespace CESInstall.Model
{
    public class SecureCredentials
    {
        public SecureCredentials(string username, SecureString password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; }
        public SecureString Password { get; }

        public Credentials ToUnsecure()
        {
            return new Credentials(Username, Password.ConvertToUnsecureString());
        }
    }
}
