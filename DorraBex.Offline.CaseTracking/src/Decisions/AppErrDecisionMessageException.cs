using System;
using System.Xml;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// Custom exception to be thrown when an App Err is sent from the ACS Decision System
	/// </summary>
	public class AppErrDecisionMessageException : DecisionMessageException
	{
		private string _DecisionResult;
		private string _ApplicationNumber;

		/// <summary>
		/// Each value missing from the arguments is read from the decision node instead; if that
		/// lookup fails, the null or empty argument is kept.
		/// </summary>
		public AppErrDecisionMessageException(string message, XmlNode decisionNode, string decisionResult, string applicantionNumber) : base(message, decisionNode)
		{
			//If the decision result has been null we'll get it from the decision Node
			if (string.IsNullOrEmpty(decisionResult))
			{
				try
				{
					_DecisionResult = decisionNode.SelectSingleNode("Result").InnerText;
				}
				catch (Exception)
				{
					_DecisionResult = decisionResult;
				}
			}
			else
			{
				_DecisionResult = decisionResult;
			}

			//If the the applicationNumber is null we'll also get it from the decision Node
			if (string.IsNullOrEmpty(applicantionNumber))
			{
				try
				{
					_ApplicationNumber = decisionNode.SelectSingleNode("data/ApplicationNumber").InnerText;
				}
				catch (Exception)
				{
					_ApplicationNumber = applicantionNumber;
				}
			}
			else
			{
				_ApplicationNumber = applicantionNumber;
			}
		}

		public AppErrDecisionMessageException(string message, XmlNode decisionNode) : base(message, decisionNode)
		{
			// Both values are read in one try block, so a missing Result node also leaves the
			// application number unset.
			try
			{
				//getting the decision result
				_DecisionResult = decisionNode.SelectSingleNode("Result").InnerText;

				//getting the application number from the decision node
				_ApplicationNumber = decisionNode.SelectSingleNode("data/ApplicationNumber").InnerText;
			}
			catch (Exception)
			{
				//do nothing
			}
		}

		/// <summary>
		/// Decision result for this decison message returned from the decision engine
		/// </summary>
		public string DecisionResult
		{
			get {return _DecisionResult;}
		}

		/// <summary>
		/// Application Number of the case being decisioned
		/// </summary>
		public string ApplicantionNumber
		{
			get {return _ApplicationNumber;}
		}
	}
}
