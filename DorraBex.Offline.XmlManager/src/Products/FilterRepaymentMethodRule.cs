using System;
using DorraBex.DataModel.Enums;

namespace DorraBex.Offline.XmlManager.Products
{
	/// <summary>
	/// Product Filter Rule for matching the supplied repayment method with the products
	/// expected repayment method
	/// </summary>
	public class FilterRepaymentMethodRule : FilterRule
	{
		/// <summary>
		/// Kept so IsValid and ToString can detect no method (0).
		/// </summary>
		private RepaymentMethod m_method;
		private string m_Match;

		/// <summary>
		/// Constructor for matching the supplied repayment method with the products
		/// expected repayment method
		/// </summary>
		/// <param name="name">Column that filter will query</param>
		/// <param name="method">Repayment Method that the product is meant to have</param>
		public FilterRepaymentMethodRule(string name, RepaymentMethod method)
		{
			m_Name = name;
			m_method = method;

			// No method (0) and any unlisted method leave m_Match empty.
			m_Match = string.Empty;
			switch (method)
			{
				case RepaymentMethod.InterestOnly:
					// The surrounding tildes delimit whole tokens so that "~INTEREST~" is not
					// found inside "~CAPITAL&INTEREST~".
					m_Match = "~INTEREST~";
					break;
				case RepaymentMethod.CapitalAndInterest:
					m_Match = "~CAPITAL&INTEREST~";
					break;
				case RepaymentMethod.PartAndPart:
					m_Match = "~CAPITAL&INTEREST+INTEREST~";
					break;

				default:
					m_Match = string.Empty;
					break;
			}
		}

		/// <summary>
		/// Does the Product Data DataSet have the correct repayment method
		/// </summary>
		/// <param name="valueToTest">The Product Data DataSet's product repayment_method_name</param>
		/// <returns>Does the Product Data DataSet have the correct repayment method</returns>
		public override bool IsValid(object valueToTest)
		{
			// No method accepts every product, which also stops an empty m_Match from being searched
			// for.
			if (m_method == default(RepaymentMethod))
			{
				return true;
			}

			// add tilde to end of fieldtext
			string fieldText = string.Format("~{0}~", valueToTest.ToString().ToUpper());
			// The field is wrapped as "~VALUE~" and upper-cased, e.g. "Interest" becomes
			// "~INTEREST~" and matches the InterestOnly rule; valueToTest must not be null here.
			int index = fieldText.IndexOf(m_Match);
			return index > -1;
		}

		/// <summary>
		/// Purely for debugging purposes
		/// </summary>
		/// <returns>indicion of what it's meant to be checking</returns>
		public override string ToString()
		{
			if (m_method == default(RepaymentMethod))
			{
				return string.Format("Repayment Rule is skipped because method is '{0}'", m_method);
			}
			return string.Format("Repayment Rule must contain '{0}' (based on '{1}')", m_Match, m_method);
		}
	}
}
