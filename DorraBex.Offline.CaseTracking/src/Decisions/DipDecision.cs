using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// A decision in principle returned by the underwriting system, read from its Decision
	/// element: ID (the message id), Result, FormSubType, DecisionDate and, under data, the
	/// application number, the amounts granted, the applicants and the documents required.
	/// </summary>
	public class DipDecision
	{
		/// <summary>
		/// The result the underwriting system returns when it could not decide the application.
		/// </summary>
		public const string AppErrResult = "APP_ERR";

		private readonly List<ApplicantDecision> applicants = new List<ApplicantDecision>();

		/// <exception cref="AppErrDecisionMessageException">The decision is an application error.</exception>
		public DipDecision(XmlNode decisionNode)
		{
			if (decisionNode == null)
			{
				throw new DecisionMessageException("The message holds no decision");
			}

			ID = XmlUtils.GetInnerText(decisionNode, "ID");
			Result = XmlUtils.GetInnerText(decisionNode, "Result");
			ApplicationNumberAsString = XmlUtils.GetInnerText(decisionNode, "data/ApplicationNumber");

			if (Result.StartsWith(AppErrResult, StringComparison.OrdinalIgnoreCase))
			{
				throw new AppErrDecisionMessageException("The application could not be decided", decisionNode, Result, ApplicationNumberAsString);
			}

			FormSubType = XmlUtils.GetInnerText(decisionNode, "FormSubType");
			DateTime decisionDate;
			DecisionDate = DateTime.TryParse(XmlUtils.GetInnerText(decisionNode, "DecisionDate"), CultureInfo.InvariantCulture, DateTimeStyles.None, out decisionDate)
				? decisionDate
				: DateTime.Now;

			XmlNode data = decisionNode.SelectSingleNode("data");
			SecuredLoanAmount = GetInt(data, "SecuredLoanAmount");
			UnsecuredLoanAmount = GetInt(data, "UnsecuredLoanAmount");
			EimSecuredLoanAmount = GetInt(data, "EimSecuredLoanAmount");
			EimUnsecuredLoanAmount = GetInt(data, "EimUnsecuredLoanAmount");
			CreditScore = GetInt(data, "CreditScore");
			DeclineReason = GetInt(data, "DeclineReason");
			RequireExtendedExpenditure = string.Equals(XmlUtils.GetInnerText(data, "RequireExtendedExpenditure"), "true", StringComparison.OrdinalIgnoreCase);

			if (data != null)
			{
				foreach (XmlNode applicant in data.SelectNodes("Applicants/Applicant"))
				{
					applicants.Add(new ApplicantDecision(XmlUtils.GetInnerText(applicant, "Name"), GetInt(applicant, "MonthlyCommitment")));
				}

				XmlNodeList documents = data.SelectNodes("RequiredDocuments/RequiredDocument");
				RequiredDocuments = new RequiredDocument[documents.Count];
				for (int i = 0; i < documents.Count; i++)
				{
					RequiredDocuments[i] = new RequiredDocument();
					RequiredDocuments[i].Name = documents[i].InnerText;
					RequiredDocuments[i].RuleNumber = XmlUtils.GetAttribute(documents[i], "ruleNumber");
				}
			}
			else
			{
				RequiredDocuments = new RequiredDocument[0];
			}
		}

		public string ID { get; private set; }

		/// <summary>
		/// The underwriting result text, as listed in the reference data
		/// (caseTracking/omigaDecisionResponses).
		/// </summary>
		public string Result { get; private set; }

		public string ApplicationNumberAsString { get; private set; }

		/// <summary>
		/// The form decided: "DIP" (or "AIP") or "BTLDIP".
		/// </summary>
		public string FormSubType { get; private set; }

		public DateTime DecisionDate { get; private set; }

		public int SecuredLoanAmount { get; private set; }

		public int UnsecuredLoanAmount { get; private set; }

		public int EimSecuredLoanAmount { get; private set; }

		public int EimUnsecuredLoanAmount { get; private set; }

		public int CreditScore { get; private set; }

		public int DeclineReason { get; private set; }

		public bool RequireExtendedExpenditure { get; private set; }

		/// <summary>
		/// Set from the stored form: whether any applicant is porting a mortgage.
		/// </summary>
		public bool IsPorting { get; set; }

		public List<ApplicantDecision> Applicants
		{
			get { return applicants; }
		}

		public RequiredDocument[] RequiredDocuments { get; private set; }

		private static int GetInt(XmlNode node, string xpath)
		{
			decimal value;
			decimal.TryParse(XmlUtils.GetInnerText(node, xpath), NumberStyles.Number, CultureInfo.InvariantCulture, out value);
			return (int)value;
		}
	}
}
