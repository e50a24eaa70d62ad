using System;
using System.Reflection;
using System.Resources;
using System.ComponentModel;

namespace Melrezo.Web.RestClient 
{
	/// <summary>
	///   Provides access to the resource strings for this assembly
	/// </summary>     
	public class Strings : Melrezo.Web.RestClient.IResourceStringManager
	{

		private static System.Resources.ResourceManager resourceMan;

		internal static void DeleteResourceManager()
		{
			resourceMan = null;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		private static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null)) 
				{
					if (StringManager.DebugMode)
					{
						resourceMan = new DebugModeResourceManager("Melrezo.Web.RestClient.Resources.Strings", typeof(Strings).Assembly);
					}
					else
					{
						resourceMan = new System.Resources.ResourceManager("Melrezo.Web.RestClient.Resources.Strings", typeof(Strings).Assembly);
					}
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		private static string GetResourceString(string key, params string[] tokens)
		{
			string resource = ResourceManager.GetString(key);
			for (int i = 0; (i < tokens.Length); i = (i + 2))
			{
				resource = resource.Replace(tokens[i], tokens[(i + 1)]);
			}
			return resource;
		}
		
		/// <summary>
		///   Looks up a localized string for the specified key
		/// </summary>
		public string GetString(string key, params string[] tokens)
		{
			return GetResourceString(key, tokens);
		}

		public static class Names
		{
			public const string CREDENTIALS_CAPTION = "CREDENTIALS_CAPTION";
			public const string CREDENTIALS_MESSAGE = "CREDENTIALS_MESSAGE";
			public const string UNAUTHORIZED_ERROR = "UNAUTHORIZED_ERROR";
		}

		/// <summary>
		///   Looks up a localized string similar to Enter Proxy Credentials.
		/// </summary>
		public static string CREDENTIALS_CAPTION => GetResourceString("CREDENTIALS_CAPTION");
		/// <summary>
		///   Looks up a localized string similar to &apos;&lt;= Enter your authentication credentials for &apos;{ProxyUri}&apos;.
		/// </summary>
		public static string CREDENTIALS_MESSAGE(string ProxyUri) => GetResourceString("CREDENTIALS_MESSAGE", "{ProxyUri}", ProxyUri);
		/// <summary>
		///   Looks up a localized string similar to The server provided no authentication information..
		/// </summary>
		public static string UNAUTHORIZED_ERROR => GetResourceString("UNAUTHORIZED_ERROR");
	}
}
