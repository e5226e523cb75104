/*
 * Keeps one process-wide registry, reached through getXmlManagerDictionary, that maps string keys
 * to data managers and field managers in one shared Hashtable, and to event managers in a separate
 * dictionary. Because data and field managers share one key space, a key used for one kind cannot
 * be added again for the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.XmlManager
{
	/// <summary>
	/// Singleton to hold an Hashtable of xmlManager keyed by name, for easy referencing by client UI controls.
	/// </summary>
	public sealed class xmlManagerDictionary
	{
		Hashtable _mgrDictionary = new Hashtable();
		private readonly IDictionary<string, XmlEventManager> _eventManagers = new Dictionary<string, XmlEventManager>();

		public xmlManagerDictionary()
		{
		}

		public void addManager(String key, xmlDataManager mgr)
		{
			// Hashtable.Add throws ArgumentException when the key is already present, whatever
			// kind of manager it holds.
			_mgrDictionary.Add(key, mgr);
		}

		public xmlDataManager getXmlManager(String key)
		{
			// The as cast yields null both for an unknown key and for a key that holds a field
			// manager.
			return (_mgrDictionary[key] as xmlDataManager);
		}

		public void addFieldManager(String key, ITalkToControl ctlMgr)
		{
			_mgrDictionary.Add(key, ctlMgr);
		}

		public ITalkToControl getFieldManager(String key)
		{
			// An unknown key gives null, but a key holding a data manager that is not
			// ITalkToControl throws InvalidCastException.
			return (ITalkToControl)(_mgrDictionary[key]);
		}

		public XmlEventManager GetEventManager(string key)
		{
			if (!_eventManagers.ContainsKey(key))
			{
				return null;
			}
			return _eventManagers[key];
		}

		public void AddEventManager(string key, XmlEventManager eventManager)
		{
			_eventManagers.Add(key, eventManager);
		}

		/// <summary>
		/// A new Hashtable replaces the old one, so a table obtained earlier from
		/// GetManagerDictionary keeps its old entries.
		/// </summary>
		public void clearDictionary()
		{
			_mgrDictionary = null;
			_mgrDictionary = new Hashtable();
			_eventManagers.Clear();
		}

		public Hashtable GetManagerDictionary()
		{
			return _mgrDictionary;
		}

		public static xmlManagerDictionary getXmlManagerDictionary()
		{
			return Nested.instance;
		}

		class Nested
		{
			/// <summary>
			/// The empty static constructor stops the type being marked beforefieldinit, so the
			/// instance is created on first access.
			/// </summary>
			static Nested()
			{
			}

			internal static readonly xmlManagerDictionary instance = new xmlManagerDictionary();
		}
	}
}
