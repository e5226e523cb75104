using System;
using System.IO;
using System.Security.Principal;
using System.Xml;
using DorraBex.Utilities.Logging;

namespace com.ixveLor.ApplicationUpdate.Utility
{
    using System.Configuration;

    /// <summary>
	/// Utility class for reading/writing app settings in a configuration file.
	/// </summary>
	public sealed class AppSettingsUtility
	{
		private AppSettingsUtility() {}

		/// <summary>
		/// returns an XML document loaded from a config file.
		/// </summary>
		/// <param name="configFile"></param>
		/// <returns></returns>
		public static XmlDocument GetConfigXml( string configFile ) 
		{
			return LoadConfigXml( configFile );
		}

		/// <summary>
		/// Returns the appSettings node contained in an XML config file.
		/// </summary>
		/// <remarks>
		/// Example:
		/// <code>
		/// XmlDocument config = GetConfigXml( configFile );
		/// XmlNode appSettings = GetAppSettings( config );
		/// foreach ( XmlNode node in appSettings.SelectNodes("add") ) 
		/// {
		///		string key = node.Attributes["key"].Value;
		///		string value = node.Attributes["value"].Value; 
		///		DoWhatever( key, value );
		/// }
		/// </code>
		/// </remarks>
		/// <param name="config"></param>
		/// <returns></returns>
		public static XmlNode GetAppSettings( XmlDocument config ) 
		{
			return GetAppSettingsNode( config );
		}

		/// <summary>Returns the value defined in the app settings node, or null if not found.</summary>
		/// <remarks>
		/// Since the returned value is intended to be a path for use to the current
		/// process, all environment variables are interpreted and expanded.
		/// </remarks>
		/// <param name="appSettings">appSettings node</param>
		/// <param name="settingName">Setting to look for.</param>
		/// <returns>Value for the setting or null if not found.</returns>
		public static string ReadAppSetting( XmlNode appSettings, string settingName ) 
		{
			// The setting name is placed in the XPath inside single quotes.
			XmlNode addNode = appSettings.SelectSingleNode( string.Format("add[@key='{0}']", settingName ) );
			if ( addNode != null ) 
			{
				// Environment variables are expanded, so "%TEMP%\x" becomes the current user's
				// temp path followed by "\x".
				return Environment.ExpandEnvironmentVariables( addNode.Attributes["value"].Value );
			}
			return null;
		}

		/// <summary>
		/// Returns the configuration for a given path.
		/// </summary>
		/// <param name="configFile"></param>
		/// <returns></returns>
		public static Configuration GetConfig( string configFile ) 
		{
			return LoadConfig( configFile );
		}

		/// <summary>Returns the value defined in the app settings node, or null if not found.</summary>
		/// <remarks>
		/// Since the returned value is intended to be a path for use to the current
		/// process, all environment variables are interpreted and expanded.
		/// </remarks>
		/// <param name="config">Configuration loaded from the config file</param>
		/// <param name="settingName">Setting to look for.</param>
		/// <returns>Value for the setting or null if not found.</returns>
		public static string ReadAppSetting( Configuration config, string settingName ) 
		{
			// Returns null for a missing key, so callers such as UpdateSession.GetStoragePath can
			// receive null.
			KeyValueConfigurationElement setting = config.AppSettings.Settings[ settingName ];
			if ( setting != null ) 
			{
				return Environment.ExpandEnvironmentVariables( setting.Value );
			}
			return null;
		}

		private static XmlDocument LoadConfigXml( string configFile ) 
		{
			// A missing file is reported as FileNotFoundException carrying the path.
			if ( !File.Exists( configFile ) ) 
			{
				throw new FileNotFoundException( "Unable to find app config file.", configFile );
			}
			XmlDocument document = new XmlDocument();
			// No external DTDs or entities are fetched while loading.
			document.XmlResolver = null;
			document.Load( configFile );
			return document;
		}

		private static Configuration LoadConfig( string path ) 
		{
			ExeConfigurationFileMap map = new ExeConfigurationFileMap();
			map.ExeConfigFilename = path;
			// Opens the given file as if it were the config file of an executable.
			return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
		}

		private static XmlNode GetAppSettingsNode( XmlDocument document ) 
		{
			// xml formatted by .config file editor
			if ( document.DocumentElement.LocalName == "appSettings" ) 
			{
				return document.DocumentElement;
			} 
			
			// xml formatted by .NET-compatible editor
			else if ( document.DocumentElement.LocalName == "configuration" ) 
			{
				// find the appSettings child node
				XmlNode appSettingsNode = document.DocumentElement.SelectSingleNode( "appSettings" );
				if ( appSettingsNode != null ) 
				{
					return appSettingsNode;
				} 
				else 
				{
					// create the appSettings child
					return document.DocumentElement.InsertAfter( document.CreateNode( XmlNodeType.Element, "appSettings", null ), 
						null );
				}
			}

			// unknown format
			else 
			{
				throw new InvalidOperationException( "Unknown configuration file format." );
			}
		}
	}
}
