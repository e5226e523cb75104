/*
 * Reads one applicant's answers from an applicant XML node and exposes them through IDIPApplicant.
 * Each property queries the node again on every read and passes the field to
 * ModelUtils.ObsoleteIsInScope. An out-of-scope answer yields a neutral value instead of what the
 * form holds: DateTime.MinValue for the birth date, "{null}" for the lender, false for porting and
 * 0 for numeric amounts. Age is derived from DateOfBirth, so it follows the same scope rule.
 */
using System;
using System.Xml;

using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Shared.Model.DIP
{
	/// <summary>
	/// Represents an applicant (borrower) within the model, that is contained in the IApplication object.
	/// </summary>
	public class Applicant
		:	IDIPApplicant
	{
		// Fields

        private readonly XmlNode _applicantData;

		// Constructors

		/// <summary>
		/// Initialises a new instance of the <c>Applicant</c> class.
		/// </summary>
		/// <param name="applicantData">The XmlNode containing the applicant data.</param>
		public Applicant(XmlNode applicantData)
		{
			_applicantData = applicantData;
		}

		// Properties

		public DateTime DateOfBirth
		{
			get
			{
				XmlNode dobNode = _applicantData.SelectSingleNode("field[@name='dfDOB2']");
				bool inScope = ModelUtils.ObsoleteIsInScope(dobNode);

                if (!inScope)
                {
                    return DateTime.MinValue; 
                }

                // The date is taken from the field's first child, its text content, not from a
                // value attribute.
                return Utils.ConvertToDate(dobNode.FirstChild.Value);
			}
		}

		public int Age
		{
			get { return Utils.CalculateAge(DateOfBirth); }
		}

		public string Lender
		{
			get
			{
				XmlNode lenderNameNode = _applicantData.SelectSingleNode("field[@name='cmbExistingMortgageLenderName']");
				string lenderName = lenderNameNode.Attributes["value"].Value;
				bool inScope = ModelUtils.ObsoleteIsInScope(lenderNameNode);

                if (!inScope)
                {
                    // An out-of-scope lender gives the literal text "{null}", not a null
                    // reference.
                    lenderName ="{null}";
                }
                return lenderName;
			}
        }

        public bool IsPorting 
        {
            get
            {
                XmlNode portingNode = _applicantData.SelectSingleNode("field[@name='yesNoPortExistingMortgage']");

                if (portingNode == null)
                {
                    return false;
                }

                // Only the exact value "1" counts as yes, and it also needs the field to be in
                // scope; a missing field has already returned false above.
                bool answerYes = "1".Equals(portingNode.Attributes["value"].Value);
                bool inScope = ModelUtils.ObsoleteIsInScope(portingNode);

				return inScope && answerYes;
			}
		}

		public int RetirementAge
		{
			// The value is the field's text node, so a field holding "67" gives 67 and an
			// out-of-scope field gives 0.
			get { return GetAmount("field[@name='tbRetirementAge']", "text()"); }
		}

		// Methods

		protected int GetAmount(string xPathToElement, string xPathToValue)
		{
			XmlNode node = _applicantData.SelectSingleNode(xPathToElement);
			bool inScope = ModelUtils.ObsoleteIsInScope(node);

			int amount = 0;
			// Parsing happens before the scope check. int.TryParse leaves amount at 0 for text
			// such as "" or "abc", and a missing field or missing value node also leaves it at 0.
			if (node != null && node.SelectSingleNode(xPathToValue) != null)
			{
				string amountValue = node.SelectSingleNode(xPathToValue).Value;
				int.TryParse(amountValue, out amount);
			}

			if (inScope == false)
			{
				return 0;
			}

			return amount;
		}
	}
}
