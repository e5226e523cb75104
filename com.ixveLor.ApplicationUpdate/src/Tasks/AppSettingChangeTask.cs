/*
 * Applies a list of add and remove changes to the appSettings section of an XML config file.
 * Execute substitutes variables in the path and loads the document with AppSettingsUtility. It
 * applies each change in list order through the overload for its type, then saves back to the same
 * path.
 */
using System.Xml;
using com.ixveLor.ApplicationUpdate.Utility;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
	[TaskData( typeof(AppSettingChangeTaskData) )]
	public class AppSettingChangeTask : TaskProcessorBase
	{
		/// <summary>
		/// Matches child add elements by exact, case-sensitive comparison of the key attribute and
		/// returns the first match; null means no match.
		/// </summary>
		private static XmlElement FindAddElement(XmlNode appSettingsNode, string key)
		{
			foreach ( XmlNode node in appSettingsNode.SelectNodes("add") )
			{
				XmlElement element = node as XmlElement;
				if ( element != null && element.HasAttribute("key") && element.GetAttribute("key") == key )
				{
					return element;
				}
			}

			return null;
		}

		private void ApplyChange(XmlNode appSettingsNode, AppSettingAdd addSetting)
		{
			string key = ReplaceVariables(addSetting.Key);

			XmlElement addElement = FindAddElement(appSettingsNode, key);
			if ( addElement != null )
			{
				// Without Overwrite, an existing entry keeps its value and the change is skipped.
				if ( ! addSetting.Overwrite )
				{
					return;
				}

				addElement.SetAttribute("value", ReplaceVariables(addSetting.Value) );
			}
			else
			{
				XmlDocument doc = appSettingsNode.OwnerDocument;
				// New entries are appended after the existing children.
				addElement = (XmlElement) appSettingsNode.AppendChild( doc.CreateElement("add") );
				addElement.SetAttribute("key", key);
				addElement.SetAttribute("value", ReplaceVariables(addSetting.Value));
			}
		}

		private static void ApplyChange(XmlNode appSettingsNode, AppSettingRemove removeSetting)
		{
			// The key is matched as written, without variable substitution, and only the first
			// matching element is removed.
			XmlNode addElement = FindAddElement(appSettingsNode, removeSetting.Key);
			if ( addElement == null )
			{
				return;
			}

			appSettingsNode.RemoveChild(addElement);
		}

		public override void Execute()
		{
			AppSettingChangeTaskData taskInfo = (AppSettingChangeTaskData) TaskData;

			if ( taskInfo == null )
			{
				throw ExceptionBuilder.TaskInitializeNotCalled();
			}

			// With no changes, the file is neither loaded nor saved.
			if ( taskInfo.Changes.Count == 0 )
			{
				return;
			}

			string configFile = ReplaceVariables(taskInfo.ConfigFile);

			XmlDocument doc = AppSettingsUtility.GetConfigXml(configFile);

			XmlNode appSettingsNode = AppSettingsUtility.GetAppSettings( doc );

			foreach ( AppSettingChange change in taskInfo.Changes )
			{
				AppSettingAdd newSetting;
				AppSettingRemove oldSetting;

				if ( (newSetting = change as AppSettingAdd) != null )
				{
					ApplyChange(appSettingsNode, newSetting);
				}
				else
				if ( (oldSetting = change as AppSettingRemove) != null )
				{
					ApplyChange(appSettingsNode, oldSetting);
				}
			}

			doc.Save(configFile);

		}
	}
}
