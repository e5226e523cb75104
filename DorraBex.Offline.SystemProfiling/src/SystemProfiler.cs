/*
 * Collects a profile from each configured profiling set and compares it with the profiles last
 * saved in local storage. It sends the results to a remote profiling service in two lists:
 * profiles to upload (new or changed) and profiles to update (unchanged). The saved copy is
 * replaced only after the service reports success, so an offline or failed run compares against
 * the same stored baseline next time. The one shared instance also owns the system ID: it is read
 * from storage, or created as a new GUID and saved, and is passed to every profiling set.
 */
using System;
using System.Collections;
using System.Xml;
using com.ixveLor.Management.Profiling;
using DorraBex.Offline.Storage;
using DorraBex.Offline.SystemProfiling.SystemProfilingService;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.SystemProfiling
{
	public class SystemProfiler
	{
		#region Static Data Members

		public const string SYSTEM_PROFILE_STORAGE_KEY = "SYSTEM_PROFILE";
		
		public const string SYSTEM_ID_STORAGE_KEY = "SYSTEM_ID";

		/// <summary>
		/// Created once at type load; the constructor has no public access, so Instance is the only
		/// way in.
		/// </summary>
		static SystemProfiler s_instance = new SystemProfiler();

		#endregion

		#region Private Data Members

		/// <summary>
		/// Set true only by GenerateSystemID and false by LoadSystemID when a stored ID exists;
		/// SystemID reads it right after either call to decide whether to save.
		/// </summary>
		private bool m_isNewSystemID = false;

		ArrayList m_profilingSets = new ArrayList();

		/// <summary>
		/// An empty string means the ID has not been resolved yet; SystemID fills it on first read.
		/// </summary>
		string m_systemID = string.Empty;
		
		#endregion

		#region Constructors

		SystemProfiler()
		{
			// The order of these sets fixes the order of profiles in the collected array and in
			// the saved XML.
			m_profilingSets.Add(new DotNet2ReadinessProfilingSet());
			m_profilingSets.Add(new UserProfilingSet());
		}

		#endregion


		#region Public Properties

		static public SystemProfiler Instance
		{
			get
			{
				return s_instance;
			}
		}

		#endregion

		#region Public Methods

		public void CollectAndUpload()
		{
			//find which profiles to upload.
			Profile[] newProfiles = CollectProfiles();
			// Null when nothing has been saved yet, which puts every collected profile in the
			// upload list.
			Profile[] origProfiles = LoadProfilesFromStorage();

			ArrayList uploadProfilesArrList;
			ArrayList updateProfilesArrList;
			FindProfilesToUpload(origProfiles, newProfiles, out uploadProfilesArrList, out updateProfilesArrList);

			Profile[] profilesToUpload = (Profile[])uploadProfilesArrList.ToArray
			   (typeof(Profile));

			Profile[] profilesToUpdate = (Profile[])updateProfilesArrList.ToArray
					(typeof(Profile));	
			//if we are connected, upload the profiles.
			if(NetworkApplicationManager.IsConnected && profilesToUpload != null && profilesToUpdate != null)
			{
				bool uploadSuccess = false;
				uploadSuccess = SubmitProfilesToRALDARO(SystemID, profilesToUpload, profilesToUpdate);

				if(uploadSuccess)
				{
					// Saves all collected profiles, uploaded and updated alike, as the next
					// baseline; when offline or when submission fails, the old baseline stays and
					// changed profiles are found changed again.
					SaveProfilesToStorage(newProfiles);
				}
			}
		}


		public string SystemID
		{
			get
			{
				// Reached only on the first read; a stored ID is reused as is, and only a freshly
				// generated one is written back.
				if(m_systemID.Length == 0)
				{
					string systemIDFromConfig = LoadSystemID();
					if(systemIDFromConfig == null)
					{
						systemIDFromConfig = GenerateSystemID();
					}
					m_systemID = systemIDFromConfig;
					if(m_isNewSystemID)
					{
						SaveSystemID(systemIDFromConfig);
					}
				}
				return m_systemID;
			}
		}

		public bool IsNewSystemID
		{
			get
			{
				return m_isNewSystemID;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Matches profiles by Name. For example, stored {A} and collected {A, B}: B goes to
		/// upload, and A goes to upload if its fields differ, otherwise to update. If several
		/// stored profiles share a name, the last match decides.
		/// </summary>
		private void FindProfilesToUpload(Profile[] origProfiles, Profile[] newProfiles,
			out ArrayList profilesToUpload, out ArrayList profilesToUpdate)
		{
			if(newProfiles == null)
			{
				throw new ArgumentNullException("newProfiles");
			}
			profilesToUpload = new ArrayList();
			profilesToUpdate = new ArrayList();
			//no original profiles - upload all.
			if(origProfiles == null)
			{
				profilesToUpload.AddRange(newProfiles);
				return;
			}
			//for each new profile, search for it in the original ones, if not found add it to the upload
			//list, if found - compare the profiles, and add to the upload list if they differ, otherwise to the update list.
			foreach(Profile newProfile in newProfiles)
			{
				bool foundProfile = false;
				bool versionsDiffferent = false;
				foreach(Profile origProfile in origProfiles)
				{
					if(origProfile.Name == newProfile.Name) // profile already found
					{
						foundProfile = true;
						versionsDiffferent = AreProfilesDifferent(origProfile, newProfile);
					}
				}
				if(!foundProfile || versionsDiffferent)
				{
					profilesToUpload.Add(newProfile);
				}
				else
				{
					profilesToUpdate.Add(newProfile);
				}
			}
		}

		Profile[] CollectProfiles()
		{
			ArrayList profiles = new ArrayList();
			string systemID = SystemID;
			foreach(ProfilingSet profilingSet in m_profilingSets)
			{
				Profile profile = profilingSet.CollectProfile(systemID);
				profiles.Add(profile);
			}
			return (Profile[])profiles.ToArray(typeof(Profile));
		}

		Profile[] LoadProfilesFromStorage()
		{
			StorageManager storage = new StorageManager();
			XmlDocument doc = storage.GetData(SYSTEM_PROFILE_STORAGE_KEY) as XmlDocument;

			Profile[] profiles = null;
			if(doc != null)
			{
				ArrayList profilesSet = new ArrayList();
				// Finds profile elements at any depth under the profiles root written by
				// WrapUpProfiles; nodes that cannot be restored are skipped. A stored document
				// with no profiles gives an empty array, so every collected profile then counts as
				// new.
				XmlNodeList profilesNode = doc.SelectNodes("//profile");
				foreach(XmlNode profileNode in profilesNode)
				{
					Profile retrievedProfile = Profile.RestoreProfileFromXmlNode(profileNode);
					if(retrievedProfile != null)
					{
						profilesSet.Add(retrievedProfile);
					}
				}
				profiles = (Profile[])profilesSet.ToArray(typeof(Profile));
			}

			return profiles;
		}

		void SaveProfilesToStorage(Profile[] profiles)
		{
			if(profiles == null)
			{
				throw new ArgumentNullException("profiles");
			}
			XmlDocument profilesToSave = WrapUpProfiles(profiles);
			
			StorageManager storage = new StorageManager();
			storage.Add(SYSTEM_PROFILE_STORAGE_KEY, profilesToSave);
		}

		/// <summary>
		/// ImportNode is required because a node from another XmlDocument cannot be appended
		/// directly; an empty array yields just the empty profiles root.
		/// </summary>
		XmlDocument WrapUpProfiles(Profile[] profiles)
		{
			XmlDocument wrapper = new XmlDocument();
			wrapper.AppendChild(wrapper.CreateNode(XmlNodeType.Element, "profiles", null));
			foreach(Profile profile in profiles)
			{
				XmlDocument profileToAppend = new XmlDocument();
				profileToAppend.LoadXml(profile.GetProfileXml());
				wrapper.DocumentElement.
					AppendChild(wrapper.ImportNode(profileToAppend.DocumentElement, true));
			}
			return wrapper;
		}

		/// <summary>
		/// Same wrapping as WrapUpProfiles, but each profile contributes its GetUpdateXml form,
		/// which is sent for profiles that have not changed.
		/// </summary>
		XmlDocument WrapUpProfilesToUpdate(Profile[] profiles)
		{
			XmlDocument wrapper = new XmlDocument();
			wrapper.AppendChild(wrapper.CreateNode(XmlNodeType.Element, "profiles", null));
			foreach(Profile profile in profiles)
			{
				XmlDocument profileToAppend = new XmlDocument();
				profileToAppend.LoadXml(profile.GetUpdateXml());
				wrapper.DocumentElement.
					AppendChild(wrapper.ImportNode(profileToAppend.DocumentElement, true));
			}
			return wrapper;
		}

		bool SubmitProfilesToRALDARO(string systemID, Profile[] uploadProfiles, Profile[] updateProfiles)
		{
			// The client is created outside the try, so an exception here leaves CollectAndUpload;
			// failures while wrapping or calling are logged and reported as false.
			ISystemProfiling systemProfiling = (ISystemProfiling)
				com.ixveLor.ServiceModel.ServiceClientFactory.Factory.CreateServiceClient
				(string.Empty, typeof(ISystemProfiling));

			try
			{
				XmlDocument uploadProfilesDoc = WrapUpProfiles(uploadProfiles);
				string toUploadProfileXml = uploadProfilesDoc.OuterXml;

				XmlDocument updateProfilesDoc = WrapUpProfilesToUpdate(updateProfiles);
				string toUpdateProfileXml = updateProfilesDoc.OuterXml;

				return systemProfiling.UploadAndUpdateProfiles
					(systemID, toUploadProfileXml, toUpdateProfileXml);
			}
			catch(Exception ex)
			{
				Logging.Log.WarnFormat("Failed to upload profiles: {0}{1}{2}", 
					ex.Message, Environment.NewLine, ex.StackTrace);
				return false;	
			}
		}

		/// <summary>
		/// Profiles differ if their field counts differ, if any name is missing from the other
		/// side, if any value is not a string, or if any values are unequal. For example, {os:"XP"}
		/// against {os:"7"} gives true.
		/// </summary>
		bool AreProfilesDifferent(Profile origProfile, Profile newProfile)
		{
			if(origProfile == null)
			{
				throw new ArgumentNullException("origProfile");
			}
			if(newProfile == null)
			{
				throw new ArgumentNullException("newProfile");
			}

			string[] origFieldNames = origProfile.GetFieldNames();
			string[] newFieldNames = newProfile.GetFieldNames();

			bool differentProfiles = origFieldNames.Length != newFieldNames.Length;
				
			if(!differentProfiles)
			{
				foreach(string fieldName in origFieldNames)
				{
					if(Array.IndexOf(newFieldNames, fieldName) == -1)
					{
						differentProfiles = true;
					}
				}
				foreach(string fieldName in newFieldNames)
				{
					if(Array.IndexOf(origFieldNames, fieldName) == -1)
					{
						differentProfiles = true;
					}
				}
				if(!differentProfiles)
				{
					foreach(string fieldName in origFieldNames)
					{
						string origFieldValue = origProfile.
							GetFieldValue(fieldName) as string;
						string newFieldValue = newProfile.
							GetFieldValue(fieldName) as string;
						if(origFieldValue == null || newFieldValue == null)
						{
							differentProfiles = true;
						}
						if(!differentProfiles && origFieldValue != newFieldValue)
						{
							differentProfiles = true;
						}
					}
				}
			}
			return differentProfiles;
		}

		string LoadSystemID()
		{
			StorageManager storage = new StorageManager();
			XmlDocument doc = storage.GetData(SYSTEM_ID_STORAGE_KEY) as XmlDocument;

			string systemID = null;
			
			if(doc != null)
			{
				// Reads the text of the root element that SaveSystemID writes.
				systemID = doc.DocumentElement.InnerText;
				m_isNewSystemID = false;
			}			
			
			return systemID;
		}

		void SaveSystemID(string systemID)
		{
			XmlDocument systemIDDoc = new XmlDocument();
			// The root element is named after the storage key and holds the ID as its text.
			systemIDDoc.AppendChild(systemIDDoc.CreateNode(XmlNodeType.Element,
				SYSTEM_ID_STORAGE_KEY, null));

			systemIDDoc.ChildNodes[0].InnerText = systemID;
			
			StorageManager storage = new StorageManager();
			storage.Add(SYSTEM_ID_STORAGE_KEY, systemIDDoc);
		}

		string GenerateSystemID()
		{
			m_isNewSystemID = true;
			// Marks the ID as new so SystemID will save it; the GUID uses the default hyphenated
			// 36-character format.
			return System.Guid.NewGuid().ToString();
		}

		#endregion
	}

}
