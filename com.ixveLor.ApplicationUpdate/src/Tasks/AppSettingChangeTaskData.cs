/*
 * Defines the serializable data for an app settings task: a config file path and an ordered list
 * of changes keyed by Key. Each change is either an add, carrying a value and an overwrite flag,
 * or a remove. The XmlArray attributes map the list to an AppSettings element, whose Add and
 * Remove children become the matching subclasses. The string setters turn null into an empty
 * string.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks
{

	#region AppSettingChange
	[Serializable]
	public abstract class AppSettingChange
	{
		protected AppSettingChange()
		: this(string.Empty)
		{

		}

		/// <summary>
		/// Assigns through the Key setter, so a null key becomes an empty string.
		/// </summary>
		protected AppSettingChange(string key)
		{
			Key = key;
		}

		[XmlAttribute(AttributeName="key")]
		public string Key
		{
			get
			{
				return mKey;
			}
			set
			{
				if ( value == null )
				{
					value = string.Empty;
				}
				mKey = value;
			}
		}

		string mKey;
	}

	[Serializable]
	public class AppSettingAdd : AppSettingChange
	{
		public AppSettingAdd()
		: this(string.Empty, string.Empty, false)
		{

		}

		public AppSettingAdd(string key, string value)
		: this(key, value, false)
		{

		}

		public AppSettingAdd(string key, string value, bool overwrite)
		: base(key)
		{
			Value = value;
			mOverwrite = overwrite;
		}

		/// <summary>
		/// With DefaultValue, XmlSerializer leaves the attribute out when the value is empty. An
		/// absent attribute keeps the constructor's empty string.
		/// </summary>
		[XmlAttribute(AttributeName="value")]
		[DefaultValue("")]
		public string Value
		{
			get
			{
				return mValue;
			}
			set
			{
				if ( value == null )
				{
					value = string.Empty;
				}
				mValue = value;
			}
		}

		/// <summary>
		/// An absent overwrite attribute keeps the parameterless constructor's false, so existing
		/// keys are kept unless the data says true.
		/// </summary>
		[XmlAttribute(AttributeName="overwrite")]
		[DefaultValue(false)]
		public bool Overwrite
		{
			get
			{
				return mOverwrite;
			}
			set
			{
				mOverwrite = value;
			}
		}

		string mValue;
		bool mOverwrite;
	}

	[Serializable]
	public class AppSettingRemove : AppSettingChange
	{
		/// <summary>
		/// The base parameterless constructor leaves Key empty until the serializer sets it.
		/// </summary>
		public AppSettingRemove()
		{
		}

		public AppSettingRemove(string key)
		: base(key)
		{
		}
	}
	#endregion

	#region Change Collection

	[Serializable()]
	public class AppSettingChangeCollection : CollectionBase
	{
		public AppSettingChange this[int index]
		{
			get
			{
				return ((AppSettingChange)List[index]);
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(AppSettingChange value)
		{
			return (List.Add(value));
		}

		public int IndexOf(AppSettingChange value)
		{
			return (List.IndexOf(value));
		}

		public void Insert(int index, AppSettingChange value)
		{
			List.Insert(index, value);
		}

		public void Remove(AppSettingChange value)
		{
			List.Remove(value);
		}

		public bool Contains(AppSettingChange value)
		{
			return (List.Contains(value));
		}

		public void CopyTo(AppSettingChange[] array, int index)
		{
			List.CopyTo(array, index);
		}

		/// <summary>
		/// CollectionBase calls this on insert, set and remove, so anything that is not an
		/// AppSettingChange, null included, is refused with ArgumentException.
		/// </summary>
		protected override void OnValidate(object value)
		{
			if (! (value is AppSettingChange) )
			{
				throw new ArgumentException("value must be of type AppSettingChange.");
			}
		}
	}
	#endregion		

	[Serializable]
	public class AppSettingChangeTaskData
	{
		[XmlAttribute(AttributeName="configFile")]
		public string ConfigFile
		{
			get
			{
				return mConfigFile;
			}
			set
			{
				if ( value == null )
				{
					value = string.Empty;
				}

				mConfigFile = value;
			}
		}

		[XmlArray("AppSettings")]
		[XmlArrayItem("Add", typeof(AppSettingAdd))]
		[XmlArrayItem("Remove", typeof(AppSettingRemove))]
		public AppSettingChangeCollection Changes
		{
			get
			{
				return mChangeCollection;
			}
		}

		private AppSettingChangeCollection mChangeCollection = new AppSettingChangeCollection();

		/// <summary>
		/// No constructor sets this field, so ConfigFile returns null until its setter runs.
		/// </summary>
		string mConfigFile;
	}
}
