/*
 * Holds an immutable record of a failed package installation: package name, numeric code and
 * message, created only through the static General factories.
 */
using System.ComponentModel;

namespace CESInstallUI.Core.Errors
{
    public class InstallationError
    {
        public string Message { get; }
        public string Package { get; }
        public int ErrorCode { get; }

        protected InstallationError(string package, int errorCode, string message)
        {
            ErrorCode = errorCode;
            Package = package;
            Message = message;
        }
        
        public static InstallationError General(string package, string message) 
            => new InstallationError(package, 0, message);
        
        /// <summary>
        /// The message is the system text for the code plus its hex form, padded to eight digits;
        /// for example, 255 ends with Code: 0x000000ff.
        /// </summary>
        public static InstallationError General(string package, int statusCode)
            => new InstallationError(package, statusCode,
                $"{new Win32Exception(statusCode).Message}. Code: 0x{statusCode:x8}");
    }
}
