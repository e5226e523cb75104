/*
 * Contract for showing validation results and for hiding or showing a sub-tab by key, either in
 * the current context only or in every context.
 */
using DorraBex.Offline.TabControl;
using System.Xml;
using System.Collections;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for ITabController.
	/// </summary>
	public interface ITabController
	{
		void displayValidationResults(XmlNode selectSingleNode, Hashtable getManagerDictionary);
		void SetSubTabVisibilityForCurrentContext(string subTabKey, bool visible);
		void SetSubTabVisibilityForAllContexts(string subTabKey, bool visible);
	}
}
