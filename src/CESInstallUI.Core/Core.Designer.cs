namespace CESInstallUI.Core {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public class Core : CESInstallUI.Translation.IResourceStringManager {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
		internal static void DeleteResourceManager()
		{
			resourceMan = null;
		}
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
					if (StringManager.DebugMode || System.ComponentModel.DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject()))
					{
						resourceMan = new DebugModeResourceManager("CESInstallUI.Core.Resources.Core", typeof(Core).Assembly);
					}
					else
					{
						resourceMan = new global::System.Resources.ResourceManager("CESInstallUI.Core.Resources.Core", typeof(Core).Assembly);
					}
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        private static string GetResourceString(string key, params string[] tokens)
		{
			string str = ResourceManager.GetString(key);
			for (int count = 0; count < tokens.Length; count += 2) {
				str = str.Replace(tokens[count], tokens[count + 1]);
			}
			return str;
		}

        public string GetString(string key, params string[] tokens)
		{
			return GetResourceString(key, tokens);
		}

        /// <summary> 
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string CANCEL_BUTTON {
            get {
                return GetResourceString("CANCEL_BUTTON");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Change.
        /// </summary>
        public static string CHANGE_BUTTON {
            get {
                return GetResourceString("CHANGE_BUTTON");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Continue.
        /// </summary>
        public static string CONTINUE_BUTTON {
            get {
                return GetResourceString("CONTINUE_BUTTON");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Checking for updates....
        /// </summary>
        public static string DETECT_UPDATE_VIEW_THINKING {
            get {
                return GetResourceString("DETECT_UPDATE_VIEW_THINKING");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to There is an update available..
        /// </summary>
        public static string DETECT_UPDATE_VIEW_UPDATEAVAILABLE {
            get {
                return GetResourceString("DETECT_UPDATE_VIEW_UPDATEAVAILABLE");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Finish.
        /// </summary>
        public static string FINISH_BUTTON {
            get {
                return GetResourceString("FINISH_BUTTON");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to The installation has been cancelled..
        /// </summary>
        public static string FINISHED_VIEW_CANCELLED {
            get {
                return GetResourceString("FINISHED_VIEW_CANCELLED");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to This software is for your internal distribution only..
        /// </summary>
        public static string FINISHED_VIEW_DISTRIBUTION_BANNER {
            get {
                return GetResourceString("FINISHED_VIEW_DISTRIBUTION_BANNER");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Contact id not in database!.
        /// </summary>
        public static string FINISHED_VIEW_EMPTY_LICENSE {
            get {
                return GetResourceString("FINISHED_VIEW_EMPTY_LICENSE");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Contact id not found in database. Please check if the id is correct..
        /// </summary>
        public static string FINISHED_VIEW_EMPTY_LICENSE_DETAILS {
            get {
                return GetResourceString("FINISHED_VIEW_EMPTY_LICENSE_DETAILS");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Licensing Error!.
        /// </summary>
        public static string FINISHED_VIEW_ERROR_LICENSE {
            get {
                return GetResourceString("FINISHED_VIEW_ERROR_LICENSE");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to An error occurred when trying to install {PackageName}..
        /// </summary>
        public static string FINISHED_VIEW_GENERAL_ERROR(string PackageName) {
            return GetResourceString("FINISHED_VIEW_GENERAL_ERROR", "{PackageName}", PackageName);
        }
        /// <summary> 
        ///   Looks up a localized string similar to Installed successfully!.
        /// </summary>
        public static string FINISHED_VIEW_INSTALLED_SUCCESSFULLY {
            get {
                return GetResourceString("FINISHED_VIEW_INSTALLED_SUCCESSFULLY");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Licence Expired!.
        /// </summary>
        public static string FINISHED_VIEW_LICENSE_EXPIRED {
            get {
                return GetResourceString("FINISHED_VIEW_LICENSE_EXPIRED");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Your organisation’s contact id for the 2023 Melrezo software distribution was only valid until {date}..
        /// </summary>
        public static string FINISHED_VIEW_LICENSE_EXPIRED_DETAILS(string date) {
            return GetResourceString("FINISHED_VIEW_LICENSE_EXPIRED_DETAILS", "{date}", date);
        }
        /// <summary> 
        ///   Looks up a localized string similar to This software is for your internal not-for-profit or teaching purposes only..
        /// </summary>
        public static string FINISHED_VIEW_TEACHINGRESOURCE_BANNER {
            get {
                return GetResourceString("FINISHED_VIEW_TEACHINGRESOURCE_BANNER");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Uninstalled successfully!.
        /// </summary>
        public static string FINISHED_VIEW_UNINSTALLED_SUCCESSFULLY {
            get {
                return GetResourceString("FINISHED_VIEW_UNINSTALLED_SUCCESSFULLY");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string NO_BUTTON {
            get {
                return GetResourceString("NO_BUTTON");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Not Now.
        /// </summary>
        public static string NOT_NOW_BUTTON {
            get {
                return GetResourceString("NOT_NOW_BUTTON");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Downloading {packagename}....
        /// </summary>
        public static string PROGRESS_ACQUIRING_PACKAGE(string packagename) {
            return GetResourceString("PROGRESS_ACQUIRING_PACKAGE", "{packagename}", packagename);
        }
        /// <summary> 
        ///   Looks up a localized string similar to Cancelling installation....
        /// </summary>
        public static string PROGRESS_CANCELLING {
            get {
                return GetResourceString("PROGRESS_CANCELLING");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Installing {packagename}....
        /// </summary>
        public static string PROGRESS_INSTALLING_PACKAGE(string packagename) {
            return GetResourceString("PROGRESS_INSTALLING_PACKAGE", "{packagename}", packagename);
        }
        /// <summary> 
        ///   Looks up a localized string similar to Installing and configuring your software....
        /// </summary>
        public static string PROGRESS_INSTALLING_TAGLINE {
            get {
                return GetResourceString("PROGRESS_INSTALLING_TAGLINE");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Registering modules....
        /// </summary>
        public static string PROGRESS_REGISTERING {
            get {
                return GetResourceString("PROGRESS_REGISTERING");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Uninstalling your software....
        /// </summary>
        public static string PROGRESS_UNINSTALLING_TAGLINE {
            get {
                return GetResourceString("PROGRESS_UNINSTALLING_TAGLINE");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Waiting for other installations to complete....
        /// </summary>
        public static string PROGRESS_WAITING {
            get {
                return GetResourceString("PROGRESS_WAITING");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Restart.
        /// </summary>
        public static string RESTART_BUTTON {
            get {
                return GetResourceString("RESTART_BUTTON");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to {packagename} requires that your computer to be restarted to complete.
        ///If you would like to restart later too, then please manually restart before using {packagename}.
        /// </summary>
        public static string RESTART_VIEW_MESSAGE {
            get {
                return GetResourceString("RESTART_VIEW_MESSAGE");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Restart Required for {packagename}.
        /// </summary>
        public static string RESTART_VIEW_PACKAGE(string packagename) {
            return GetResourceString("RESTART_VIEW_PACKAGE", "{packagename}", packagename);
        }
        /// <summary> 
        ///   Looks up a localized string similar to The installation requires {strSize} free disk space, but there is only {installDrive} free on the selected drive.
        ///If you select a different location below, the Installer will check there instead..
        /// </summary>
        public static string SELECT_LOCATION_VIEW_INFORMATION(string strSize, string installDrive) {
            return GetResourceString("SELECT_LOCATION_VIEW_INFORMATION", "{strSize}", strSize, "{installDrive}", installDrive);
        }
        /// <summary> 
        ///   Looks up a localized string similar to Install Location.
        /// </summary>
        public static string SELECT_LOCATION_VIEW_LOCATION {
            get {
                return GetResourceString("SELECT_LOCATION_VIEW_LOCATION");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Not enough space left on drive (Need {strDriveSpace}).
        /// </summary>
        public static string SELECT_LOCATION_VIEW_OUT_OF_DRIVESPACE(string strDriveSpace) {
            return GetResourceString("SELECT_LOCATION_VIEW_OUT_OF_DRIVESPACE", "{strDriveSpace}", strDriveSpace);
        }
        /// <summary> 
        ///   Looks up a localized string similar to Uninstall.
        /// </summary>
        public static string UNINSTALL_BUTTON {
            get {
                return GetResourceString("UNINSTALL_BUTTON");
            }
        }
        /// <summary> 
        ///   Looks up a localized string similar to Are you sure you want to uninstall {ProductName}?.
        /// </summary>
        public static string UNINSTALL_VIEW_MESSAGE(string ProductName) {
            return GetResourceString("UNINSTALL_VIEW_MESSAGE", "{ProductName}", ProductName);
        }
        /// <summary> 
        ///   Looks up a localized string similar to Yes.
        /// </summary>
        public static string YES_BUTTON {
            get {
                return GetResourceString("YES_BUTTON");
            }
        }

        public Core()
        {
        }

        /// <summary>
        /// This class is used to get the friendly names for the strings
        /// </summary>
        public static class Names {
            public const string CANCEL_BUTTON = "CANCEL_BUTTON";
            public const string CHANGE_BUTTON = "CHANGE_BUTTON";
            public const string CONTINUE_BUTTON = "CONTINUE_BUTTON";
            public const string DETECT_UPDATE_VIEW_THINKING = "DETECT_UPDATE_VIEW_THINKING";
            public const string DETECT_UPDATE_VIEW_UPDATEAVAILABLE = "DETECT_UPDATE_VIEW_UPDATEAVAILABLE";
            public const string FINISH_BUTTON = "FINISH_BUTTON";
            public const string FINISHED_VIEW_CANCELLED = "FINISHED_VIEW_CANCELLED";
            public const string FINISHED_VIEW_DISTRIBUTION_BANNER = "FINISHED_VIEW_DISTRIBUTION_BANNER";
            public const string FINISHED_VIEW_EMPTY_LICENSE = "FINISHED_VIEW_EMPTY_LICENSE";
            public const string FINISHED_VIEW_EMPTY_LICENSE_DETAILS = "FINISHED_VIEW_EMPTY_LICENSE_DETAILS";
            public const string FINISHED_VIEW_ERROR_LICENSE = "FINISHED_VIEW_ERROR_LICENSE";
            public const string FINISHED_VIEW_GENERAL_ERROR = "FINISHED_VIEW_GENERAL_ERROR";
            public const string FINISHED_VIEW_INSTALLED_SUCCESSFULLY = "FINISHED_VIEW_INSTALLED_SUCCESSFULLY";
            public const string FINISHED_VIEW_LICENSE_EXPIRED = "FINISHED_VIEW_LICENSE_EXPIRED";
            public const string FINISHED_VIEW_LICENSE_EXPIRED_DETAILS = "FINISHED_VIEW_LICENSE_EXPIRED_DETAILS";
            public const string FINISHED_VIEW_TEACHINGRESOURCE_BANNER = "FINISHED_VIEW_TEACHINGRESOURCE_BANNER";
            public const string FINISHED_VIEW_UNINSTALLED_SUCCESSFULLY = "FINISHED_VIEW_UNINSTALLED_SUCCESSFULLY";
            public const string NO_BUTTON = "NO_BUTTON";
            public const string NOT_NOW_BUTTON = "NOT_NOW_BUTTON";
            public const string PROGRESS_ACQUIRING_PACKAGE = "PROGRESS_ACQUIRING_PACKAGE";
            public const string PROGRESS_CANCELLING = "PROGRESS_CANCELLING";
            public const string PROGRESS_INSTALLING_PACKAGE = "PROGRESS_INSTALLING_PACKAGE";
            public const string PROGRESS_INSTALLING_TAGLINE = "PROGRESS_INSTALLING_TAGLINE";
            public const string PROGRESS_REGISTERING = "PROGRESS_REGISTERING";
            public const string PROGRESS_UNINSTALLING_TAGLINE = "PROGRESS_UNINSTALLING_TAGLINE";
            public const string PROGRESS_WAITING = "PROGRESS_WAITING";
            public const string RESTART_BUTTON = "RESTART_BUTTON";
            public const string RESTART_VIEW_MESSAGE = "RESTART_VIEW_MESSAGE";
            public const string RESTART_VIEW_PACKAGE = "RESTART_VIEW_PACKAGE";
            public const string SELECT_LOCATION_VIEW_INFORMATION = "SELECT_LOCATION_VIEW_INFORMATION";
            public const string SELECT_LOCATION_VIEW_LOCATION = "SELECT_LOCATION_VIEW_LOCATION";
            public const string SELECT_LOCATION_VIEW_OUT_OF_DRIVESPACE = "SELECT_LOCATION_VIEW_OUT_OF_DRIVESPACE";
            public const string UNINSTALL_BUTTON = "UNINSTALL_BUTTON";
            public const string UNINSTALL_VIEW_MESSAGE = "UNINSTALL_VIEW_MESSAGE";
            public const string YES_BUTTON = "YES_BUTTON";
        }
    }
}
