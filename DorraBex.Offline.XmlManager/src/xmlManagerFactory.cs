/*
 * Maps a manager identifier to a new xmlTabManager wired to tab labels looked up by fixed keys in
 * a control dictionary. Each recognised identifier collects its labels and stamps each one with
 * its position so the selector can report which tab was chosen. It then wraps the labels in a
 * tabContextSelector and builds the manager under the given parent and data path. An unrecognised
 * identifier yields null.
 */
using System;
using DorraBex.Offline.Forms.TabControlLib;
using System.Collections;

namespace DorraBex.Offline.XmlManager
{
	public class xmlManagerFactory
	{
		public static xmlDataManager createXML_Manager(string mgrID, string dataPath, Hashtable controlDictionary, IXMLSubscribe parentManager)
		{
			xmlDataManager mgr = null;
			TabLabel[] tabLabels = null;
			tabContextSelector tabContextSelector = null;
			xmlTabManager tm = null;

			switch(mgrID)
			{
				// Four labels, keyed mainTab1stApp to mainTab4thApp. A missing key casts to null,
				// and the selectedIndex loop below then throws NullReferenceException.
				case "xmlTabManager_KFI":
					
					tabLabels = new TabLabel[4];
					tabLabels[0] = (TabLabel)controlDictionary["mainTab1stApp"];
					tabLabels[1] = (TabLabel)controlDictionary["mainTab2ndApp"];
					tabLabels[2] = (TabLabel)controlDictionary["mainTab3rdApp"];
					tabLabels[3] = (TabLabel)controlDictionary["mainTab4thApp"];

					for (int i = 0; i < tabLabels.Length; i++)
					{
						tabLabels[i].selectedIndex = i;
					}

					tabContextSelector = new tabContextSelector(tabLabels);

					// The display and value path parameters get placeholder text; the
					// xmlTabManager constructor does not read them.
					tm = new xmlTabManager(parentManager, dataPath, tabContextSelector, "@dummy", "@dummy");
					mgr = tm;

					break;
				// The AIP, FAF and HERM cases build the same two-tab selector from tab1stApp and
				// tab2ndApp.
				case "xmlTabManager_AIP":
					
					tabLabels = new TabLabel[2];
					tabLabels[0] = (TabLabel)controlDictionary["tab1stApp"];
					tabLabels[1] = (TabLabel)controlDictionary["tab2ndApp"];

					for (int i = 0; i < tabLabels.Length; i++)
					{
						tabLabels[i].selectedIndex = i;
					}

					tabContextSelector = new tabContextSelector(tabLabels);

					tm = new xmlTabManager(parentManager, dataPath, tabContextSelector, "@dummy", "@dummy");
					mgr = tm;

					break;
				case "xmlTabManager_FAF":

					tabLabels = new TabLabel[2];
					tabLabels[0] = (TabLabel)controlDictionary["tab1stApp"];
					tabLabels[1] = (TabLabel)controlDictionary["tab2ndApp"];

					for (int i = 0; i < tabLabels.Length; i++)
					{
						tabLabels[i].selectedIndex = i;
					}

					tabContextSelector = new tabContextSelector(tabLabels);

					tm = new xmlTabManager(parentManager, dataPath, tabContextSelector, "@dummy", "@dummy");
					mgr = tm;

					break;
				case "xmlTabManager_HERM":
					
					tabLabels = new TabLabel[2];
					tabLabels[0] = (TabLabel)controlDictionary["tab1stApp"];
					tabLabels[1] = (TabLabel)controlDictionary["tab2ndApp"];

					for (int i = 0; i < tabLabels.Length; i++)
					{
						tabLabels[i].selectedIndex = i;
					}

					tabContextSelector = new tabContextSelector(tabLabels);

					tm = new xmlTabManager(parentManager, dataPath, tabContextSelector, "@dummy", "@dummy");
					mgr = tm;

					break;	

				case "xmlTabManager_Property":
					
					// Up to fifteen labels, keyed tabProperty1 to tabProperty15. Unlike the fixed
					// cases, a missing key leaves a null entry that the loop skips. Positions stay
					// tied to the key number, so tabProperty3 gets index 2 even when tabProperty2
					// is absent.
					tabLabels = new TabLabel[15];
					
					for (int i = 0; i < tabLabels.Length; i++)
					{
						String sTab = "tabProperty" + (i+1);
						tabLabels[i] = (TabLabel)controlDictionary[sTab];
						if (tabLabels[i] != null)
						{
							tabLabels[i].selectedIndex = i;
						}
					}

					tabContextSelector = new tabContextSelector(tabLabels);

					tm = new xmlTabManager(parentManager, dataPath, tabContextSelector, "@dummy", "@dummy");
					mgr = tm;

					break;
			}

			return mgr;
		}
	}
}
