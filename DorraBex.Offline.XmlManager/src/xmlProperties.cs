/*
 * Static helpers that place a field among its ancestors. They give the one-based index of its
 * Property within a Property_list, its position counted among in-scope ancestors of a named kind,
 * and the case attribute of its Property.
 */
using System.Xml;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.XmlManager
{
	public class XmlProperties
	{
		public static int GetProperty(XmlNode field)
		{
			XmlNode propertyNode = field.SelectSingleNode("ancestor::Property");
			XmlNodeList propertyList = field.SelectNodes("ancestor::Property_list/Property");

			for (int i = 0; i < propertyList.Count; i++)
			{
				if (propertyList[i] == propertyNode)
				{
					// One-based; a field with no listed Property ancestor falls through to 1, the
					// same as the first Property.
					return i+1;
				}
			}

			return 1;
		}

		public static int GetPositionOfCurrentItem(XmlNode field, string parent, string manager)
		{
			XmlNode parentNode = field.SelectSingleNode("ancestor::" + parent);
			XmlNodeList managerList = field.SelectNodes("ancestor::" + manager);

			if (parent != null && managerList.Count > 0) 
			{
				int inScopeCount = 0;
				for (int i = 0; i < managerList.Count; i++)
				{
					// Counts in-scope ancestors up to and including parentNode; if parentNode
					// itself is out of scope, only earlier in-scope ones are counted.
					if (XmlUtils.ObsoleteGetInScope(managerList[i])) inScopeCount++;
					if (managerList[i] == parentNode)
					{
						return inScopeCount;
					}
				}
				return 0;
			}

			return 0;
		}

		public static string GetPropertyCaseId(XmlNode field)
		{
			XmlNode propertyNode = field.SelectSingleNode("ancestor::Property");
			XmlAttribute caseId = propertyNode.Attributes["case"];
			return caseId.InnerText;
		}
	}
}
