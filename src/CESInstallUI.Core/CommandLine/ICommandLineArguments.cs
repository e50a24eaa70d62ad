/*
 * Read-only view of the login, language and contact options given on the command line.
 */
namespace CESInstallUI.Core.CommandLine
{
    public interface ICommandLineArguments
    {
        string Username { get; }
        string Password { get; }
        string Language { get; }
        bool ContactId { get; }

    }
}
