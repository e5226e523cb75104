using System.Xml;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// Reads a case's document entry in the search index. A null entry reads as empty values.
	/// </summary>
	public class CaseNodeReader : NodeReader
	{
		public CaseNodeReader(XmlNode caseNode) : base(caseNode)
		{
		}

		public string FormId
		{
			get { return GetText("formID"); }
		}

		/// <summary>
		/// The form type text, e.g. "DIP" or "BTLFAF".
		/// </summary>
		public string FormType
		{
			get { return GetText("type"); }
		}

		public string Status
		{
			get { return GetText("status"); }
		}

		/// <summary>
		/// The form id of the DIP a full application was made from; empty when it has none.
		/// </summary>
		public string DipSource
		{
			get { return GetText("dipSource"); }
		}

		public string Applicant1Title
		{
			get { return GetText("applicant1Title"); }
		}

		public string Applicant1Forename
		{
			get { return GetText("applicant1Forename"); }
		}

		public string Applicant1Surname
		{
			get { return GetText("applicant1Surname"); }
		}

		/// <summary>
		/// Null for an entry without properties.
		/// </summary>
		public PropertiesNodeReader GetProperties()
		{
			XmlNodeList properties = Node == null ? null : Node.SelectNodes("properties/property");
			return properties == null ? null : new PropertiesNodeReader(properties);
		}

		/// <summary>
		/// The property with the given application number, or null.
		/// </summary>
		public PropertyNodeReader SelectSingleProperty(string applicationId)
		{
			XmlNode property = Node == null ? null : Node.SelectSingleNode(string.Format("properties/property[caseID='{0}']", applicationId));
			return property == null ? null : new PropertyNodeReader(property);
		}
	}
}
