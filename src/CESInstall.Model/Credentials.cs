/*
 * Immutable pair of a plain-text username and password. SecureCredentials.ToUnsecure builds one,
 * and a default instance holds two nulls.
 */
namespace CESInstall.Model
{
    public struct Credentials
    {
        public Credentials(string username, string password)
        {
            Username = username;
            Password = password;
        }

        public string Username { get; }

        public string Password { get; }
    }
}
