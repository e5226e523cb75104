/*
 * Checks whether the decision held in the search index for a DIP has changed before the user
 * continues with a DIP or its FAF. UpdateAndGetDiffs takes a write lock on the index and asks
 * DecisionUpdater to refresh the case or each of its properties. If anything changed and the user
 * agrees, it runs case tracking and pairs each entry's pre-update reader with its refreshed one.
 * CheckDipDecision then shows the new limits and rejects a declined case, while CheckFafDecision
 * rejects a decline or any requested amount above the new maximums.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Windows.Forms;

using System.Xml;

using DorraBex.Offline.Storage;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.CaseTracking.Decisions.Forms;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.CaseTracking.FormServices;
using DorraBex.Products;
using DorraBex.Utilities;
using DorraBex.Shared.Utilities;
using DorraBex.DataModel.Enums;
using DorraBex.Shared.Utilities.Enums;

namespace DorraBex.Offline.CaseTracking.Decisions
{
	/// <summary>
	/// Class to compare an original decision with the latest case amounts being returned
	/// </summary>
	public class DecisionChecker
	{
		/// <summary>
		/// Node readers return Decision as text, so these hold each enum member's integer value as
		/// a string for direct comparison.
		/// </summary>
		private static string ACCEPT_DECISION = ((int)Decision.Accept).ToString();
		private static string DECLINE_DECISION = ((int)Decision.Decline).ToString();

		/// <summary>
		/// Xpath to extract the application id
		/// </summary>
		public static readonly string X_APPLICATION_ID ="data/field/tbAIPReference";

		/// <summary>
		/// XPath to grab the Full Case Node for a particular formId
		/// </summary>
		public static readonly string X_CASE = "/index/document[formID='{0:s}']";

		/// <summary>
		/// XPath to grab a particular property from a OMF
		/// </summary>
		private static string X_SELECT_PROPERTY = "data/Property_list/Property[@case='{0:s}']";				

		/// <summary>
		/// Receives the one-case list built by PerformCaseTrack after the user accepts an updated
		/// decision.
		/// </summary>
		private ICaseTracker caseTracker;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public DecisionChecker(ICaseTracker caseTracker)
		{
			this.caseTracker = caseTracker;			
		}
	   	    
		/// <summary>
		/// Checks if the decision has changed.
		/// </summary>
		/// <param name="formInfo">An FAF Form Info instance</param>
		/// <param name="formXml">The form data to be validated</param>
		/// <returns>Updated Decision Result</returns>
		public DecisionCheckResult CheckFafDecision(FormInfo formInfo, XmlDocument formXml)
		{
			// Only FAF and BTLFAF forms are accepted; any other form type throws before the index
			// is read.
			if (formInfo.FormType != "FAF" && formInfo.FormType != "BTLFAF")
			{
				throw new ArgumentException("Form must be a Faf (Resi or Btl)", "formInfo");
			}
			
			DecisionCheckResult result = DecisionCheckResult.Ok;
			string dipId = null;
			FormInfo fafInfo = null;

			// Retrieve the case map
			using (XmlReadLock updLock = ((SearchIndexXmlDataSource)SearchIndex.Instance).Read())
			{
				// Locates this FAF's entry in the search index; an empty DipSource means there is
				// no linked DIP to compare against.
				XmlNode caseNode = updLock.Data.SelectSingleNode(string.Format(X_CASE, formInfo.FormId));
				CaseNodeReader cnr = new CaseNodeReader(caseNode);
				
				// If there's a DIP-S then check for updates.
				if (cnr.DipSource.Length == 0)
				{
					return result;
				}

				dipId = cnr.DipSource;
				// The FAF's own FormInfo is passed on so that only properties present on the FAF
				// are refreshed. The read lock ends with this block, before UpdateAndGetDiffs
				// checks out a write lock.
				fafInfo = FormInfoManager.GetFormInfo(cnr.FormId);
			}

			FormInfo dipInfo = FormInfoManager.GetFormInfo(dipId);

			try
			{
				bool cancelled;
				CaseMap[] diffs = UpdateAndGetDiffs(dipInfo, fafInfo, out cancelled);
				
				if (cancelled)
				{
					return DecisionCheckResult.Cancelled;
				}
				
				if (diffs.Length > 0)
				{
					if (!ValidateFaf(diffs, formXml))
					{
						result = DecisionCheckResult.Invalid;
					}
					else
					{
						result = DecisionCheckResult.OkUpdatesApplied;
					}
				}
			}
			catch (NullReferenceException)
			{
				// A missing DIP FormInfo or index entry makes UpdateAndGetDiffs throw
				// NullReferenceException, reported as DipNotFound; a null reference thrown
				// anywhere else in the try is reported the same way.
				result = DecisionCheckResult.DipNotFound;
			}

			return result;
		}
		
		/// <summary>
		/// Performs case tracking using the DIP-S if a difference in decision is discovered
		/// </summary>
		/// <returns>The result of the decision check</returns>
		public DecisionCheckResult CheckDipDecision(FormInfo formInfo)
		{
			if (formInfo.FormType != "DIP" && formInfo.FormType != "BTLDIP")
			{
				throw new ArgumentException("Form must be a Dip (Resi or Btl)", "formInfo");
			}
			
			DecisionCheckResult result = DecisionCheckResult.Ok;
			bool cancelled;
	
			// Unlike the FAF path, no NullReferenceException is caught here, so a form with no
			// index entry passes the exception to the caller.
			CaseMap[] diffs = UpdateAndGetDiffs(formInfo, out cancelled);
	
			if (cancelled)
			{
				return DecisionCheckResult.Cancelled;
			}
	
			if (diffs.Length > 0)
			{
				if (!ValidateDip(diffs, formInfo.FormType))
				{
					result = DecisionCheckResult.Invalid;
				}
				else 
				{
					result = DecisionCheckResult.OkUpdatesApplied;
				}
			}
	
			return result;
		}

		private CaseMap[] UpdateAndGetDiffs(FormInfo dipFormInfo, out bool cancelled)
		{
			return UpdateAndGetDiffs(dipFormInfo, null, out cancelled);
		}

		private CaseMap[] UpdateAndGetDiffs(FormInfo dipFormInfo, FormInfo fafFormInfo, out bool cancelled)
		{
			// The array comes back null only when the user declines tracking, so callers test
			// cancelled first.
			cancelled = false;
			ArrayList caseMap = new ArrayList();
			CaseNodeReader dipLinkedCnr = null;

			if (fafFormInfo != null)
			{
				// For a FAF, reads its own case node so that DIP properties the FAF does not carry
				// can be skipped below.
				using (XmlReadLock updLock = ((SearchIndexXmlDataSource)SearchIndex.Instance).Read())
				{
					XmlNode caseNode = updLock.Data.SelectSingleNode(string.Format(X_CASE, fafFormInfo.FormId));
					dipLinkedCnr = new CaseNodeReader(caseNode);
				}
			}

			// Start reading.
			using (XmlWriteLock updLock = ((SearchIndexXmlDataSource)SearchIndex.Instance).CheckOut(true))
			{
				XmlNode caseNode = null;
				try
				{
					// A deep copy is taken so existingCnr keeps the values from before
					// DecisionUpdater changes updLock.Data; the original readers in each CaseMap
					// rely on this.
					caseNode = updLock.Data.SelectSingleNode(string.Format(X_CASE, dipFormInfo.FormId)).CloneNode(true);
				}
				catch (NullReferenceException ex)
				{
					throw ex;
				}
				
				CaseNodeReader existingCnr = new CaseNodeReader(caseNode);
				DecisionUpdater updater = new DecisionUpdater(updLock.Data);
				PropertiesNodeReader existingPnr = existingCnr.GetProperties();

				// A case with a property list (the omf flag) is refreshed per property by
				// ApplicationId; otherwise the whole case is refreshed once.
				bool omf = existingPnr != null && existingPnr.Count > 0;

				if (omf)
				{
					// Existing Case is an OMF, what about the DIP-S one?
					for (int ctr = 0; ctr < existingPnr.Count; ctr++)
					{
						PropertyNodeReader existingPnrCurrent = existingPnr.GetProperty(ctr);

						if (dipLinkedCnr != null && dipLinkedCnr.SelectSingleProperty(existingPnrCurrent.ApplicationId) == null)
						{
							continue;
						}

						// Only entries for which Update returns true get a CaseMap; an empty list
						// means no prompt, no tracking and an empty result.
						if (updater.Update(existingPnrCurrent.ApplicationId))
						{
							caseMap.Add(new CaseMap(existingPnrCurrent));
						}
					}
				}
				else
				{
					// Simply update the case
					if (updater.Update(existingCnr.ApplicationId))
					{
						caseMap.Add(new CaseMap(existingCnr));
					}
				}

				// Did we update something?
				if (caseMap.Count > 0)
				{
					// Answering No returns null with cancelled set, before any case tracking; the
					// using block still releases the write lock.
					if (BriterioMessageBox.Show("The selected case has an updated decision. Do you wish to track and proceed?", "Updated Decision", MessageBoxButtons.YesNo) == DialogResult.No)
					{
						cancelled = true;
						return null;
					}

					PerformCaseTrack(existingCnr);

					// Now we need to update the maps.
					XmlNode updatedCaseNode = updLock.Data.SelectSingleNode(string.Format(X_CASE, dipFormInfo.FormId));
					CaseNodeReader updatedCnr = new CaseNodeReader(updatedCaseNode);

					foreach (CaseMap map in caseMap)
					{
						if (omf)
						{
							map.UpdatedCase = updatedCnr.SelectSingleProperty(((PropertyNodeReader) map.OriginalCase).ApplicationId);
						}
						else
						{
							map.UpdatedCase = updatedCnr;
						}
					}
				}
			}
			
			return (CaseMap[]) caseMap.ToArray(typeof(CaseMap));
		}

		private void PerformCaseTrack(CaseNodeReader caseFromNodeReader)
		{
			// Only applicant 1's name, the id, the status and the type are copied into a new Case,
			// which is sent as a one-item list.
			Storage.Case cse = new Storage.Case(null);
			cse.Applicant1Title = caseFromNodeReader.Applicant1Title;
			cse.Applicant1Forename = caseFromNodeReader.Applicant1Forename;
			cse.Applicant1Surname = caseFromNodeReader.Applicant1Surname;
			cse.CaseID = caseFromNodeReader.ApplicationId;
			cse.Status = caseFromNodeReader.Status;
			cse.Type = caseFromNodeReader.FormType;
			
			System.Collections.Generic.List<Storage.Case> cases = new System.Collections.Generic.List<Storage.Case>();
			cases.Add(cse);
			caseTracker.CasetrackDecisions(cases);
		}

		private bool ValidateFaf(CaseMap[] cases, XmlDocument formXml)
		{
			try
			{
				// Stops at the first entry that is not accepted or whose amounts exceed the new
				// limits; true needs every entry to pass.
				foreach (CaseMap map in cases)
				{
					string decisionResult;
					if (map.UpdatedCase is PropertyNodeReader)
					{
						decisionResult = ((PropertyNodeReader) map.UpdatedCase).Decision;
					}
					else
					{
						decisionResult = ((CaseNodeReader) map.UpdatedCase).Decision;
					}

					// Any decision text other than the accept value, including an empty one, is
					// treated as a decline.
					if (decisionResult != ACCEPT_DECISION)
					{
						BriterioMessageBox.Show("One of our underwriters has changed the decision on this application to a Decline, therefore this Full Application has not been submitted");
						return false;
					}

					// Amounts
					PropertyNodeReader updatedProperty;

					if (map.UpdatedCase is PropertyNodeReader)
					{
						updatedProperty = (PropertyNodeReader) map.UpdatedCase;
						if (!ValidateFafPropertyAmounts(updatedProperty, formXml))
						{
							return false;
						}
					}
					else
					{
						CaseNodeReader updatedCase = (CaseNodeReader) map.UpdatedCase;
						if (!ValidateFafAmounts(updatedCase, formXml))
						{
							return false;
						}
					}
				}
	
				return true;
			}
			catch (Exception ex)
			{
				// Exceptions from the amount checks, such as a property missing from the form XML,
				// are shown to the user and count as a failed validation.
				BriterioMessageBox.Show(ex.Message);
				return false;
			}
		}

		#region Faf Amount Validation

		private bool ValidateFafPropertyAmounts(PropertyNodeReader updatedProperty, XmlDocument formXml)
		{
			XmlNode propNode = formXml.DocumentElement.SelectSingleNode(string.Format(X_SELECT_PROPERTY, updatedProperty.ApplicationId));
			if (propNode == null)
			{
				throw new InvalidOperationException("Unable to determine property details for FAF");
			}

			XmlNode securedNode = propNode.SelectSingleNode("field[@name='tbSecuredLoanAmount']");
			// Only the secured amount is checked for a property; when the form has no secured
			// field the property passes.
			if (securedNode != null)
			{
				double securedAmount;
				DoubleTryParse(securedNode.InnerText, out securedAmount);
				double maxSecuredLoanAmount;

				string productName = XmlUtils.GetInnerText(propNode, "field[@name='groupScheme.cboProduct']/@value", "value");
				
				// EMI products are limited by the EMI maximum, others by the generated secured
				// amount. Example: 150000 requested against a limit of "120,000", parsed as 120000
				// where commas separate groups, fails.
				if (IsProductEMI(productName))
				{
					DoubleTryParse(updatedProperty.MaxEMISecuredLoanAmount, out maxSecuredLoanAmount);
				}
				else
				{
					DoubleTryParse(updatedProperty.GeneratedSecuredAmount, out maxSecuredLoanAmount);
				}

				if (securedAmount > maxSecuredLoanAmount)
				{
					ShowInvalidFafAmountsMessage();
					return false;
				}
			}

			return true;
		}

		private bool ValidateFafAmounts(CaseNodeReader updatedCase, XmlDocument formXml)
		{
			XmlNode securedNode = formXml.DocumentElement.SelectSingleNode("data/field[@name='tbSecuredLoanAmount']");
			// The unsecured amount counts only when the field has no in_scope attribute or
			// in_scope is '1'; an absent node leaves its amount at 0.
			XmlNode unsecuredNode = formXml.DocumentElement.SelectSingleNode("data/field[@name='tbUnsecuredLoanAmount' and (not(@in_scope) or @in_scope='1')]");

			double securedAmount = 0.0;
			double unsecuredAmount = 0.0;

			if(unsecuredNode != null)
			{
				DoubleTryParse(unsecuredNode.InnerText, out unsecuredAmount);
			}
			
			if(securedNode != null)
			{
				DoubleTryParse(securedNode.InnerText, out securedAmount);
			}

			double maxSecuredLoanAmount;
			double maxUnsecuredLoanAmount;

			string productName = XmlUtils.GetInnerText(formXml.DocumentElement, "data/field[@name='groupScheme.cboProduct']/@value", "value");

			if (IsProductEMI(productName))
			{
				DoubleTryParse(updatedCase.MaxEMISecuredLoanAmount, out maxSecuredLoanAmount);
				DoubleTryParse(updatedCase.MaxEMIUnsecuredLoanAmount, out maxUnsecuredLoanAmount);
			}
			else
			{
				DoubleTryParse(updatedCase.GeneratedSecuredAmount, out maxSecuredLoanAmount);
				DoubleTryParse(updatedCase.GeneratedUnsecuredAmount, out maxUnsecuredLoanAmount);
			}

			// Either amount over its limit fails the case; a limit that does not parse becomes 0,
			// so any positive requested amount then exceeds it.
			if (securedAmount > maxSecuredLoanAmount || unsecuredAmount > maxUnsecuredLoanAmount)
			{
				ShowInvalidFafAmountsMessage();
				return false;
			}

			return true;
		}

		private bool IsProductEMI(string productScheme)
		{
			Product prod = ProductManager.Instance.GetProduct(productScheme);
			return prod.IsEMI;
		}

		private void ShowInvalidFafAmountsMessage()
		{
			BriterioMessageBox.Show("The amounts requested no longer fall within those permitted by the latest decision, please amend the application");
		}

		private bool DoubleTryParse(string stringValue, out double val)
		{
			// NumberStyles.Any admits currency symbols, group separators and signs in the current
			// culture; on failure val is 0, and callers ignore the returned flag.
			return double.TryParse(stringValue, NumberStyles.Any, CultureInfo.CurrentCulture, out val);
		}

		#endregion

		private bool ValidateDip(CaseMap[] cases, string formType)
		{
			// First pass: for every accepted entry on a form other than BTLDIP, shows a dialog
			// with the new limits, before any decline is reported.
			foreach (CaseMap map in cases)
			{
				bool propertyCase = map.UpdatedCase is PropertyNodeReader;
				bool decisionComplete = propertyCase ? ((PropertyNodeReader) map.UpdatedCase).Decision == ACCEPT_DECISION : 
					((CaseNodeReader) map.UpdatedCase).Decision == ACCEPT_DECISION;
				
				if (decisionComplete && formType != "BTLDIP")
				{
					ShowUpdatedDecisionValues(map.UpdatedCase);
				}
			}

			// Second pass: only a whole-case decline blocks; declined properties of a
			// property-list case do not fail validation.
			foreach (CaseMap map in cases)
			{
				bool propertyCase = map.UpdatedCase is PropertyNodeReader;
				bool decisionComplete = propertyCase ? ((PropertyNodeReader) map.UpdatedCase).Decision == ACCEPT_DECISION : 
					((CaseNodeReader) map.UpdatedCase).Decision == ACCEPT_DECISION;
				
				if (!propertyCase && !decisionComplete)
				{
					BriterioMessageBox.Show("One of our underwriters has changed the decision on this application to a Decline, therefore you are unable to proceed to Full Application");
					return false;
				}
				
			}
			return true;
		}

		private void ShowUpdatedDecisionValues(NodeReader updatedCase)
		{
            UpdatedDecisionDetails updatedDecisionDetails = new UpdatedDecisionDetails();
			
			if (updatedCase is PropertyNodeReader)
			{
				updatedDecisionDetails.MaxSecuredAmount = ((PropertyNodeReader) updatedCase).GeneratedSecuredAmount;
				updatedDecisionDetails.MaxUnsecuredAmount = ((PropertyNodeReader) updatedCase).GeneratedUnsecuredAmount;
				updatedDecisionDetails.MaxEMISecuredAmount = ((PropertyNodeReader) updatedCase).MaxEMISecuredLoanAmount;
				updatedDecisionDetails.MaxEMIUnsecuredAmount = ((PropertyNodeReader) updatedCase).MaxEMIUnsecuredLoanAmount;
				updatedDecisionDetails.ApplicationId = ((PropertyNodeReader) updatedCase).ApplicationId;
			}
			else
			{
				updatedDecisionDetails.MaxSecuredAmount = ((CaseNodeReader) updatedCase).GeneratedSecuredAmount;
				updatedDecisionDetails.MaxUnsecuredAmount = ((CaseNodeReader) updatedCase).GeneratedUnsecuredAmount;
				updatedDecisionDetails.MaxEMISecuredAmount = ((CaseNodeReader) updatedCase).MaxEMISecuredLoanAmount;
				updatedDecisionDetails.MaxEMIUnsecuredAmount = ((CaseNodeReader) updatedCase).MaxEMIUnsecuredLoanAmount;
				updatedDecisionDetails.ApplicationId = ((CaseNodeReader) updatedCase).ApplicationId;
			}

			updatedDecisionDetails.ShowDialog();
		}

		/// <summary>
		/// Pairs a reader over the pre-update copy of a case or property with a reader over its
		/// refreshed node; UpdatedCase stays null until it is set after case tracking.
		/// </summary>
		private class CaseMap
		{
			private NodeReader origCase;
			private NodeReader updatedCase;
            
			public CaseMap(NodeReader origCase, NodeReader updatedCase)
			{
				this.origCase = origCase;
				this.updatedCase = updatedCase;
			}
			
			public CaseMap(NodeReader origCase)
			{
				this.origCase = origCase;
			}

			public NodeReader OriginalCase
			{
				get {return origCase;}
				set {origCase = value;}
			}

			public NodeReader UpdatedCase
			{
				get {return updatedCase;}
				set {updatedCase = value;}
			}
		}

	}
}
