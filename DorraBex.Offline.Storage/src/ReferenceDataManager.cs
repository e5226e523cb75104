/*
 * Holds one process-wide copy of the reference data XML and the system parameters XML, both read
 * through StorageManager, and answers lookups against them. The private constructor runs once for
 * the static singleton and loads in a fixed order: reference data, then token defaults taken from
 * it, then stored system parameters. Error and information messages are fetched by id from the
 * reference data. They are expanded by ParseFormFromRefData, which resolves ${...} and @@...
 * placeholders recursively, and then cached in static dictionaries. SysParams reads typed values
 * from the system_parameters section of the same reference data.
 */
using System;
using System.Xml;
using System.Collections.Specialized;
using System.Windows.Forms;

using DorraBex.Utilities;
using DorraBex.Utilities.Logging;
using DorraBex.Offline.Storage.SystemParameters;
using DorraBex.Offline.Storage.Configuration;

using DorraBex.Offline.UserData;
using DorraBex.Shared.Utilities;


namespace DorraBex.Offline.Storage
{
	/// <summary>
	/// Summary description for referenceData.
	/// </summary>
	public sealed class ReferenceDataManager : IReferenceDataManager
	{
		public static readonly string RTF_LOGON_MESSAGE						= "LOG_SYSTEM_INFORMATION_TEXT";
		public static readonly string MAIN_MENU_CONTENT						= "MAIN_MENU_CONTENT";

		// System Parameter keys
		public static readonly string DIP_ACCEPT_DECISION_TIMEOUT	= "DIP_ACCEPT_DECISION_TIMEOUT";
		public static readonly string BTL_DIRECT_VAL_ENABLED		= "BTL_DIRECT_VAL_ENABLED";
		public static readonly string STANDARD_DIRECT_VAL_ENABLED	= "STANDARD_DIRECT_VAL_ENABLED";
		public static readonly string BANK_CO_PORTING_TAB_RTF		= "BANK_CO_PORTING_TAB_RTF";
		public static readonly string DIP_FAF_PORTING				= "DIP_FAF_PORTING";
		public static readonly string ARCHIVE_PROMPT				= "CLIENT_ARCHIVE_PROMPT";
		public static readonly string DIP_KFI_ARCHIVE_TIME			= "DPI_KFI_ARCHIVE_TIME";
		public static readonly string FAF_ARCHIVE_TIME				= "FAF_ARCHIVE_TIME";
		public static readonly string REDEMPTION_PERIOD				= "REDEMPTION_PERIOD";
		public static readonly string RESI_MAX_UNSECURED_LOAN		= "RESI_MAX_UNSECURED_AMOUNT";
		public static readonly string OFFER_INTERVAL_CLIENT = "OFFER_INTERVAL_CLIENT";
		public static readonly string RALDARO_DISABLE_BTL_FUNCTIONALITY = "RALDARO_DISABLE_BTL_FUNCTIONALITY";

		// BTL system parameters
		public static readonly string MAX_ADDITIONAL_BORROWING_PURPOSES		    = "MAX_ADDITIONAL_BORROWING_PURPOSES";
		public static readonly string RESI_MIN_GROSS_INCOME_FOR_INTEREST_ONLY	= "RESI_MIN_GROSS_INCOME_FOR_INTEREST_ONLY";
		public static readonly string BTL_MIN_GROSS_INCOME_FOR_INTEREST_ONLY	= "BTL_MIN_GROSS_INCOME_FOR_INTEREST_ONLY";

        public static readonly string BROKER_EMAIL_VALIDATION_TEMPLATE = "BROKER_EMAIL_VALIDATION_TEMPLATE";

		/// <summary>
		/// Built during type initialization, before any static field is first used, so every static
		/// accessor below works on an instance whose constructor has already loaded both documents.
		/// </summary>
		private static readonly ReferenceDataManager m_referenceData = new ReferenceDataManager();

		private StorageManager	m_storageManager = new StorageManager();
		private XmlDocument		m_refDataDoc;
		/// <summary>
		/// Set to the result of StorageManager.GetConfigData and exposed through LoadedRefData.
		/// </summary>
		private bool			m_bLoadedData;

		/// <summary>
		/// Never left null after construction: an empty document replaces a missing or non-XML
		/// stored item.
		/// </summary>
		private XmlDocument m_sysParamDoc;

        /// <summary>
        /// Neither cache has an initializer, so the dictionaries assigned in the constructor during
        /// the singleton's creation are not overwritten by later static field initialization.
        /// </summary>
        private static System.Collections.Specialized.StringDictionary m_errorMessages;

        private static System.Collections.Specialized.StringDictionary infoMessages;
		
		private ReferenceDataManager()
		{
			m_errorMessages = new StringDictionary();
			infoMessages	= new StringDictionary();

			LoadRefData();
			// Must run after LoadRefData because it reads m_refDataDoc. It must also run before
			// LoadSystemParameters, so that a stored parameter with the same token name overwrites
			// the download default.
			LoadSystemTokenStoreWithDefaults();
			LoadSystemParameters();
		}

		/// <summary>
		/// Empties only the error message cache. Cached information messages are kept.
		/// </summary>
		public static void Clear()
		{
			m_errorMessages.Clear();
		}

		private void LoadRefData()
		{
			// GetConfigData fills m_refDataDoc through the ref argument, and its bool result
			// becomes the loaded flag.
			m_bLoadedData = m_storageManager.GetConfigData(StorageManager.REFERENCE_DATA_KEY, ref m_refDataDoc);
		}

		private void LoadSystemParameters()
		{
			// The as cast gives null when the stored item is absent or is not an XmlDocument.
			m_sysParamDoc = m_storageManager.GetData(StorageManager.SYSTEM_PARAMS_KEY) as XmlDocument;
			if(m_sysParamDoc == null)
			{
				m_sysParamDoc = new XmlDocument();
			}
			ReloadSystemTokenStoreData();
		}


		/// <summary>
		/// Uses the data in the System Parameters file to populate the 
		/// token store.  This must be called after the system parameters
		/// file is loaded as well as after it is downloaded from the server.
		/// </summary>
		internal void ReloadSystemTokenStoreData()
		{
			// Each param element with a non-empty raldaro_parameter_code attribute sets that token
			// to the element's value attribute. For example, param
			// raldaro_parameter_code="REDEMPTION_PERIOD" value="6" sets REDEMPTION_PERIOD to "6".
			// GetAttribute returns an empty string for a missing value attribute, so the token is
			// set to "". When storage has no parameters key, both the store and m_sysParamDoc keep
			// their previous contents.
			ISystemTokenStore store = RALDAROConfiguration.SystemTokenStore;
			// Load the system parameters
			if(m_storageManager != null && m_storageManager.Contains(StorageManager.SYSTEM_PARAMS_KEY))
			{
				// Re-read from storage rather than reusing m_sysParamDoc, so a document that was
				// downloaded and stored since the last load replaces the cached one.
				m_sysParamDoc = (m_storageManager.GetData(StorageManager.SYSTEM_PARAMS_KEY) as XmlDocument) ?? new XmlDocument();
				XmlNodeList paramList = m_sysParamDoc.SelectNodes("system_parameters/param");
				foreach(XmlNode node in paramList)
				{
					XmlElement element = node as XmlElement;
					if(element != null)
					{
						string paramName = element.GetAttribute("raldaro_parameter_code");
						if(!string.IsNullOrEmpty(paramName))
						{
							string paramValue = element.GetAttribute("value");
							store.SetSystemToken(paramName, paramValue);
						}
					}
				}
			}
		}

		private void LoadSystemTokenStoreWithDefaults()
		{
			// First load all the download defaults as they are used for initial values
			// in the system parameters screen
			ISystemTokenStore store = RALDAROConfiguration.SystemTokenStore;
			// Each child element of download_defaults supplies a token: its element name is the
			// token name and its inner text is the value.
			XmlNodeList defaultParams = m_refDataDoc.SelectNodes(
				"child::referencedata/system_parameters/download_defaults/*");
			foreach(XmlNode node in defaultParams)
			{
				XmlElement element = node as XmlElement;
				if(element != null)
				{
					store.SetSystemToken(element.Name, element.InnerText);
				}
			}
		}

		
		public static ReferenceDataManager GetReferenceDataManager()
		{
			return m_referenceData;
		}

		XmlNode IReferenceDataManager.Data
		{
			get
			{
				return ReferenceData;
			}
		}

		public static XmlNode ReferenceData 
		{
			get
			{
				// The descendant search from the document root returns the first referencedata
				// element anywhere in the document, or null if there is none.
				return m_referenceData.m_refDataDoc.SelectSingleNode(".//referencedata");
			}
		}

		public static bool LoadedRefData
		{
			get
			{
				return m_referenceData.m_bLoadedData;
			}
		}

		/// <summary>
		/// A relative path is anchored under the root, so "errors/forms" becomes
		/// "/referencedata/errors/forms". An empty path returns null without querying.
		/// </summary>
		public XmlNode GetData(string xpath)
		{
			if(xpath != string.Empty)
			{
				if(!xpath.StartsWith("/referencedata/"))
				{
					xpath = "/referencedata/" + xpath;
				}
				return m_refDataDoc.SelectSingleNode(xpath);
			}
			return null;
		}

		/// <summary>
		/// Uses the same path anchoring as GetData but returns every matching node.
		/// </summary>
		public XmlNodeList GetDataList(string xpath)
		{
			if(xpath != string.Empty)
			{
				if(!xpath.StartsWith("/referencedata/"))
				{
					xpath = "/referencedata/" + xpath;
				}
				return m_refDataDoc.SelectNodes(xpath);
			}
			return null;
		}

		/// <summary>
		/// Returns the OuterXml of the first matching node, or "" for a null or empty path. A path
		/// that matches nothing leaves refDataNode null, so reading OuterXml throws; the catch logs
		/// that and "" is returned.
		/// </summary>
		public string getReferenceData(string xpath)
		{
			string strData = "";

			if(xpath != null && xpath != string.Empty)
			{
				if(!xpath.StartsWith("/referencedata/"))
				{
					xpath = "/referencedata/" + xpath;
				}

				try
				{
				
					// The path is absolute, so although the query starts from DocumentElement, it
					// is still evaluated from the document root.
					XmlNode refDataNode = m_refDataDoc.DocumentElement.SelectSingleNode(xpath);
					strData = refDataNode.OuterXml;
				}
				catch (Exception e)
				{
					Logging.Log.ErrorFormat("ReferenceDataManager.getReferenceData() failed to find XPath '{0}'{1}{2}", e, xpath, Environment.NewLine, e);
				}
			}
			return strData;
		}


		/// <summary>
		/// Reloads the reference data from storage before appending, which discards anything
		/// appended by earlier calls. A deep import of impiData's first child then becomes the last
		/// child of the root. Locking on the type object serialises concurrent callers. Returns
		/// false when the document, user or impiData is null; user is only checked for null.
		/// </summary>
		public bool ObsoleteAddUserRefData(User user, string xPathToParentNode, XmlDocument impiData)
		{
			lock(typeof (ReferenceDataManager))
			{
				LoadRefData();

				bool bSuccess = false;
			
				if(m_refDataDoc != null && user != null && impiData != null)
				{
					m_refDataDoc.DocumentElement.AppendChild(m_refDataDoc.ImportNode(impiData.FirstChild, true));
					bSuccess = true;
				}
	
				return bSuccess;
			}
		}

		/// <summary>
		/// Finds the error whose ixvelor_id matches under any form in errors/forms, expands its
		/// value text and caches the result. An unknown id throws, and nothing is cached for it.
		/// </summary>
		public static string GetErrorMessage(string ixveLorId)
		{
			if (ixveLorId == null) throw new ArgumentNullException("ixveLorId");
			if (ixveLorId.Length == 0) throw new ArgumentException("Error message reference must be set", "ixveLorId");

			if(!m_errorMessages.ContainsKey(ixveLorId))
			{
				string xpath = String.Format("referencedata/errors/forms/*/error[@ixvelor_id='{0}']/value", ixveLorId);
				XmlNode val = m_referenceData.m_refDataDoc.SelectSingleNode(xpath);

				if (val == null)
				{
					throw new Exception(String.Format("Error message not found ({0})", ixveLorId));
				}

                string errorMessage = ParseFormFromRefData(val.InnerText);

				// The expanded text is cached, not the raw template. A ${today} in an error
				// message therefore keeps the date of its first lookup until Clear is called.
				m_errorMessages.Add(ixveLorId, errorMessage);
			}

			return m_errorMessages[ixveLorId];
		}

		/// <summary>
		/// Works like GetErrorMessage but reads information_messages. It also turns the literal
		/// four-character sequence backslash r backslash n into a real line break, so stored
		/// "Line1\r\nLine2" is returned as two lines. No method here clears this cache.
		/// </summary>
		public static string GetInformationMessage(string ixveLorId)
		{
			if (ixveLorId == null) throw new ArgumentNullException("ixveLorId");
			if (ixveLorId.Length == 0) throw new ArgumentException("Information message reference must be set", "ixveLorId");

			if(!infoMessages.ContainsKey(ixveLorId))
			{
				string xpath = String.Format("referencedata/information_messages/messages[@ixvelor_id='{0}']/value", ixveLorId);
				XmlNode val = m_referenceData.m_refDataDoc.SelectSingleNode(xpath);

				if (val == null)
				{
					throw new Exception(String.Format("Information message not found ({0})", ixveLorId));
				}

				string infoMessage = ParseFormFromRefData(val.InnerText);

				infoMessage = infoMessage.Replace(@"\r\n", Environment.NewLine);

				infoMessages.Add(ixveLorId, infoMessage);
			}

			return infoMessages[ixveLorId];
		}

		public static string MandatoryErrorMessage
		{
			get
			{
				return GetErrorMessage("E0001");
			}
		}

		public static string ParseFormFromRefData(string data)
		{
			// Search for constants
			int startConstant = data.IndexOf("${");
			int endConstant = data.IndexOf("}");
			if(startConstant > -1 && endConstant > startConstant)
			{
				// Takes the text from the first "${" through the first "}". For "Due ${today}."
				// this gives constLookup "${today}", and stripping the two leading and one
				// trailing character leaves match "today".
				string constLookup = data.Substring(startConstant, endConstant + 1 - startConstant);

				string match = constLookup.Substring(2, constLookup.Length - 3);

				if(match == "today" || match == "tomorrow" || match == "yesterday" || match == "current_year")
				{

					switch (match)
					{
						case "today":
							data = data.Replace(constLookup, DateTime.Now.ToString("dd/MM/yyyy"));
							break;
						case "tomorrow":
							data = data.Replace(constLookup, DateTime.Now.AddDays(1).ToString("dd/MM/yyyy"));
							break;
						case "yesterday":
							data = data.Replace(constLookup, DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy"));
							break;
						case "current_year":
							data = data.Replace(constLookup, DateTime.Now.Year.ToString());
							break;
						default:
							break;
					}

					return ParseFormFromRefData(data);
				}
				else
				{
					// Any name that is not a date keyword is read as a direct child element of the
					// referencedata root.
					XmlNode val = m_referenceData.m_refDataDoc.SelectSingleNode("/referencedata/" + match + "/value");

					try
					{
						if(val != null)
						{
							data = data.Replace(constLookup, val.InnerText);
						}
						else
						{
							// An unknown name is replaced with nothing. The placeholder therefore
							// disappears and the recursion can make progress.
							data = data.Replace(constLookup, "");
						}

						return ParseFormFromRefData(data);
					}
					catch (Exception e)
					{
						// If an exception is logged here, processing falls through to the @@ scan
						// using the text as it stood before this replacement.
						Logging.Log.Error(e.Message, e);
					}
				}

			}
			// Search for application numbers
			if(data.IndexOf("@@") > -1)
			{
				startConstant = data.IndexOf("@@");
				// The space search is relative to the "@@", so it is offset back to an absolute
				// index. In "Call @@X now", start is 5 and the space is 3 characters on, giving
				// end 8 and constLookup "@@X". When no space follows, IndexOf returns -1 and end
				// falls below start.
				endConstant = startConstant + data.Substring(startConstant).IndexOf(" ");
				if(endConstant < startConstant)
				{
					// The end becomes Length, so the whole name is kept when "@@name" ends the
					// string.
					endConstant = data.Length;
				}

				string constLookup = data.Substring(startConstant, endConstant - startConstant);
				string match = constLookup.Substring(2);
				// A bare "@@" followed by a space yields an empty name, and
				// ObsoleteGetSystemParameter throws InvalidOperationException for that.
				string substitution = ObsoleteGetSystemParameter(match);
				if (DorraBex.Utilities.StringUtils.StringIs.Integer(substitution))
				{
					// Integer values get digit grouping in the current culture, so a token of
					// "25000" is shown as 25,000 under a culture that uses commas.
					substitution = Utils.ConvertToInt(substitution).ToString("n0");
				}
				data = data.Replace(constLookup, substitution );

				return ParseFormFromRefData(data);
			}
			
			return data;
		}

		/// <summary>
		/// Returns a string representation of the system parameter specified by name.
		/// </summary>
		/// <param name="name">The system parameter's name.</param>
		/// <returns>String representation.</returns>
		/// <exception cref="ArgumentNullException">name is null.</exception>
		/// <exception cref="InvalidOperationException">If passed an empty string.</exception>
		public static string ObsoleteGetSystemParameter(string name)
		{
			if (name == null) throw new ArgumentNullException("name");
			if (name.Length == 0) throw new InvalidOperationException("System parameter name not specified");
			return RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString(name);
		}
    
		/// <summary>
		/// Returns the specified system parameter as an Integer.
		/// </summary>
		/// <param name="name">The system parameter's name.</param>
		/// <returns>Integer representation.</returns>
		public static int ObsoleteGetSystemParameterAsInt(string name)
		{
			return RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt(name, 0);
		}

		/// <summary>
		/// Returns the specified system parameter as a Double.
		/// </summary>
		/// <param name="name">The system parameter's name.</param>
		/// <returns>Double representation.</returns>
		public static double ObsoleteGetSystemParameterAsDouble(string name)
		{
			return RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsDouble(name, 0.0);
		}

		/// <summary>
		/// Returns the specified system parameter as a Boolean.
		/// </summary>
		/// <param name="name">The system parameter's name.</param>
		/// <returns>Boolean representation.</returns>
		public static bool ObsoleteGetSystemParameterAsBool(string name)
		{
			return RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsBool(name, false);
		}

		/// <summary>
		/// Each access builds a fresh SysParams, so the values always come from the reference data
		/// document as it is now.
		/// </summary>
		public static SysParams SystemParameters
		{
            get { return new SysParams(); }
		}

	}

    /// <summary>
    /// Class to enable compatibility with previous use of Sysparams. As the GetSystemParameter method is effectively static, as all instance are the same, 
    /// use of the dictionary type interface gets the desired object.
    /// </summary>
    public class SysParams
    {
        private readonly XmlNode _sysParamXml;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SysParams()
        {
            // Relative to the referencedata element. The field is null when there is no
            // system_parameters child.
            this._sysParamXml = ReferenceDataManager.ReferenceData.SelectSingleNode("system_parameters");
        }

        public int SharePercentage
        {
            get
            {
                int sharePercentage = 0;
                // A missing share_percentage/value node makes InnerText throw. Non-numeric text
                // leaves the result at 0, so "25" yields 25 and "abc" yields 0.
                int.TryParse(_sysParamXml.SelectSingleNode("share_percentage/value").InnerText, out sharePercentage);
                return sharePercentage;
            }
        }
    }
}
