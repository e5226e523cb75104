using System.Xml;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// Reads the values of a search index entry (a document, or a property of one). A value
	/// missing from the entry reads as an empty string.
	/// </summary>
	public abstract class NodeReader
	{
		private readonly XmlNode node;

		protected NodeReader(XmlNode node)
		{
			this.node = node;
		}

		public XmlNode Node
		{
			get { return node; }
		}

		/// <summary>
		/// The lender's application number (caseID).
		/// </summary>
		public string ApplicationId
		{
			get { return GetText("caseID"); }
		}

		/// <summary>
		/// The decision, as the number of the Decision enumeration (empty when none).
		/// </summary>
		public string Decision
		{
			get { return GetText("decision"); }
		}

		public string GeneratedSecuredAmount
		{
			get { return GetText("generatedSecuredAmount"); }
		}

		public string GeneratedUnsecuredAmount
		{
			get { return GetText("generatedUnsecuredAmount"); }
		}

		public string MaxEMISecuredLoanAmount
		{
			get { return GetText("maxEIMSecuredLoanAmount"); }
		}

		public string MaxEMIUnsecuredLoanAmount
		{
			get { return GetText("maxEIMUnsecuredLoanAmount"); }
		}

		protected string GetText(string name)
		{
			return XmlUtils.GetInnerText(node, name);
		}
	}
}
