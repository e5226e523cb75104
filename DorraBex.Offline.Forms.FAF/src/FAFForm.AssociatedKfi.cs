/*
 * Copies the figures from a stored KFI (Key Facts Illustration) into the FAF form when the user
 * picks a KFI reference, then checks whether the FAF has since moved away from that KFI.
 * kfiRef_KFISelected resolves the reference to a stored KFI document and writes its values to
 * three places: hidden kfi* snapshot nodes in fafMgr, the visible tab controls, and
 * _frameworkModel. It records the reference in kfiRefUsed so that choosing the same KFI again does
 * not overwrite later edits. SetPseudoKFI marks whether a real KFI backs the form, in
 * bShowPseudoKFI and in the pseudoKFI node. CheckForMaterialChange later compares the kfi*
 * snapshot with the current FAF fields and writes a comma-separated list of differences to the
 * materialChange node. Several event handlers for loan purpose filtering and retirement age checks
 * also sit here.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Text.RegularExpressions;

using DorraBex.Forms.Controls.Forms.Faf;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.CaseTracking.PrePopulation;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Offline.Forms.Shared.Model.FAF;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.UserData;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities;
using xml = DorraBex.Shared.Utilities.xmlData;
using DorraBex.Framework.Model;

namespace DorraBex.Offline.Forms.FAF
{
	public partial class FAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
	{

		/// <summary>
		/// Every failure path clears the submission date to "{null}", sets the pseudo-KFI flag and
		/// returns early. On success the handler copies the KFI values, records the reference as
		/// used and notifies validation.
		/// </summary>
		private void kfiRef_KFISelected(object sender, EventArgs e)
		{
			// This hidden node feeds the 90-day check in CheckForMaterialChange and the pseudo-KFI
			// decision at the end of this handler, so each exit path must set it.
			XmlNode submissionDateNode = fafMgr.getNode("field[@name='kfiSubmissionDate']");
            string referenceNumber = ((ITextControl)tabIntIntroUserControl.kfiRef).ControlText;

			if(referenceNumber.Length == 0 || referenceNumber == "-"/*It's the newer format with the hyphen*/)
			{
				// no case number available, nothing can be retrieved
				submissionDateNode.InnerText = "{null}";
				SetPseudoKFI(true);
				return;
			}

            // An empty id means the case manager found no KFI-type form for this reference.
            string kfiFormId = CaseManager.GetFormIdFromRefNum(referenceNumber, "KFI");
            if (kfiFormId.Length == 0)
            {
                submissionDateNode.InnerText = "{null}";
                SetPseudoKFI(true);

                // The not-found label shows only when the typed text contains digits, a hyphen and
                // digits: "123-45" shows it, "ABC" does not. IsMatch is unanchored, so a matching
                // substring anywhere is enough.
                Regex regex = new Regex(@"(\d+)-(\d+)");
                //there is a kfiNotFoundLbl in tabIntIntroUserControl which will be displayed when there is no KFI found(blue legal card issue). Currently this is not displayed so we need set visible to true
                tabIntIntroUserControl.lblKFINotFound.Visible = regex.IsMatch(referenceNumber);
                return;
            }

            // The label is reset here so that a label shown by an earlier failed lookup disappears
            // once a KFI is found.
            tabIntIntroUserControl.lblKFINotFound.Visible = false;

			// The storage key is "KFI" followed by the form id, e.g. form id "42" gives "KFI42".
			string kfiPath = "KFI" + kfiFormId;

			StorageManager sm = new StorageManager();
			XmlDocument xKfiData;

			// Any exception from storage, including a failed cast to XmlDocument, is caught and
			// handled the same way as no KFI being found.
			try
			{                
				xKfiData = (XmlDocument)sm.GetData(kfiPath);
			}
			catch
			{
				submissionDateNode.InnerText = "{null}";
				SetPseudoKFI(true);
				return;
			}

            // The typed model is built from the root "form" element. It supplies nature of advice,
            // cashback and product scheme code further down.
            var kfiDataModel = new DorraBex.Offline.Forms.Shared.Model.KFI.KfiDataModel(xKfiData.SelectSingleNode("form"));
            XmlNode kfiRefNode = fafMgr.getNode("field[@name='kfiRef']");
            XmlNode lastRetrievedKfiRef = fafMgr.getNode("field[@name='kfiRefUsed']");
			// kfiRefUsed is written only at the very end of a full hydration. A matching value
			// therefore means this exact KFI was already copied in, and copying it again would
			// overwrite the user's later edits.
			if(lastRetrievedKfiRef.InnerText.Length > 0 && !xmlData.isNull(lastRetrievedKfiRef.InnerText) && lastRetrievedKfiRef.InnerText == referenceNumber)
			{
				// case already hydrated
				// We need to call the showPaymentTab even when the KFI hasn't changed in case the property valuation type has changed
                string ptValuation = fafMgr.getValue("field[@name='cmbPropertyValuation']/@value");
                if(!bPaymentTabVisible && ptValuation != "4")
				{
					// Even when hydration is skipped, the payment tab may still need showing if it
					// is hidden and the current valuation value is not "4".
					showPaymentTab();
				}
				return;
			}
			
			// get retrieved data
			string dataPath = XmlUtils.GetAttribute(xKfiData, "data_path");
            // The document's data_path attribute names the subtree under /form that holds the
            // field values. All the XPath lookups that follow are relative to formNode.
            XmlNode formNode = xKfiData.SelectSingleNode("/form/" + dataPath);
            // This version string, combined with the shared ownership flag, decides whether the
            // purchase price is copied further down.
            string versionNumber = XmlUtils.GetInnerText(formNode, "form_properties/field[@name='modifiedInVersion']/@value");
			
            // INT INTRODUCTION TAB
            
            // save the submission date into a hidden node, will be needed for validation
            submissionDateNode.InnerText = XmlUtils.GetInnerText(formNode, "field[@name='submissionDate']");
			
            // MORTGAGE TAB
			fafMgr.getNode("field[@name='kfiSecuredLoanAmount']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtSecuredLoanAmount']");
			// These kfi* snapshot nodes are exactly what CheckForMaterialChange reads back. A new
			// snapshot field must be written here and read there to take part in the comparison.
			fafMgr.getNode("field[@name='kfiSecuredTerm']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtSecuredLoanTerm']");
			fafMgr.getNode("field[@name='kfiUnsecuredLoanAmount']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtUnsecuredLoan']");
			fafMgr.getNode("field[@name='kfiUnsecuredTerm']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtUnsecuredLoanTerm']");

			// PROPERTY TAB
			fafMgr.getNode("field[@name='kfiMortgageProduct']/@value").InnerText = XmlUtils.GetAttribute(formNode, "value", "field[@name='groupScheme.cboProduct']");
            // hydrate location / valuation type
            fafMgr.getNode("field[@name='kfiLocationOfProperty']/@value").InnerText = XmlUtils.GetAttribute(formNode, "value", "field[@name='cboCountryOfProperty']");
            fafMgr.getNode("field[@name='kfiTypeOfValuation']/@value").InnerText = XmlUtils.GetAttribute(formNode, "value", "field[@name='cboValuationType']");
            fafMgr.getNode("field[@name='kfiDirectValuationType']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='kfiDirectValuationType']");
            fafMgr.getNode("field[@name='kfiYnDirectValuation']/@value").InnerText = XmlUtils.GetAttribute(formNode, "value", "field[@name='ynDirectValuation']");

			// Direct Valuation question (in valuation page)
			fafMgr.getNode("field[@name='directValuationType']").InnerText = fafMgr.getNode("field[@name='kfiDirectValuationType']").InnerText;
            fafMgr.getNode("field[@name='ynDirectValuationArranged']/@value").InnerText = fafMgr.getNode("field[@name='kfiYnDirectValuation']/@value").InnerText;
            
            // get nature of advice
            fafMgr.getNode("field[@name='kfiNatureOfAdvice']/@value").InnerText = kfiDataModel.Properties[0].MortgageDetails.Advice.NatureOfAdvice;

            if (versionNumber == "8.5.10.0" && _frameworkModel.IsSharedOwnershipActive == true)
			{
				fafMgr.getNode("field[@name='kfiPurchasePrice']").InnerText = xmlData.NullValue;
			}
			else
			{
				fafMgr.getNode("field[@name='kfiPurchasePrice']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtPurchasePrice']");
			}

			// Only Yes is set here. Both Yes and No are set again from the same node further down.
			this.tabValuationUserControl.ynDirectValuationArranged.YesChecked = fafMgr.getNode("field[@name='kfiYnDirectValuation']/@value").InnerText == "1";

			fafMgr.getNode("field[@name='txtPaymentProtection']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtPaymentProtection']");
			fafMgr.getNode("field[@name='txtBrokersFees']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtBrokersFees']");
			fafMgr.getNode("field[@name='txtBrokerFeeRefund']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtBrokerFeeRefund']");

            // FEES
			fafMgr.getNode("field[@name='txtAnnualBuildings']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtAnnualBuildings']");
			fafMgr.getNode("field[@name='txtAnnualContents']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtAnnualContents']");
			fafMgr.getNode("field[@name='txtProcurationFee']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtProcurationFee']");
			// The free legal service answer is applied only to remortgages. "1" sets Yes; any
			// other non-null value sets No; a null value clears Yes and sets No. So every case
			// except "1" ends with No checked.
			if (_frameworkModel.Mortgages[0].MortgageType.Value == DorraBex.DataModel.Enums.MortgageType.Remortgage)
			{
				var ynNode = XmlUtils.GetXmlNode(formNode, "field[@name='ynFreeLegalService']/@value");
				if (!xml.isNull(ynNode.InnerText))
				{
					if (ynNode.InnerText == "1")
					{
						tabMortgageUserControl.mortgageRequired.ynFreeLegalServiceControl.YesChecked = true;
					}
				    else
				    {
						tabMortgageUserControl.mortgageRequired.ynFreeLegalServiceControl.NoChecked = true;
					}
				}
				else
				{
					tabMortgageUserControl.mortgageRequired.ynFreeLegalServiceControl.YesChecked = false;
					tabMortgageUserControl.mortgageRequired.ynFreeLegalServiceControl.NoChecked = true;
				}
			}

            // This is kept as the snapshot for the repayment method check in
            // CheckForMaterialChange.
            string kfiRepaymentMethod = XmlUtils.GetAttribute(formNode, "value", "field[@name='cboRepaymentMethod']");
            fafMgr.getNode("field[@name='kfiRepaymentMethod']/@value").InnerText = kfiRepaymentMethod;

			// Title, names and date of birth are copied from the first applicant of the KFI. The
			// second applicant is copied only when the case is joint.
			_frameworkModel.Applicants[Applicant1Index].Title = DorraBex.Utilities.Enum<DorraBex.DataModel.Enums.Title>.ParseValue(DorraBex.Utilities.StringUtils.StringAs.Int(XmlUtils.GetInnerText(formNode, "applicant_list/applicant[1]/field[@name='cboTitle']/@value")), false);
			_frameworkModel.Applicants[Applicant1Index].Forename = XmlUtils.GetInnerText(formNode, "applicant_list/applicant[1]/field[@name='txtForename']");
			_frameworkModel.Applicants[Applicant1Index].Surname = XmlUtils.GetInnerText(formNode, "applicant_list/applicant[1]/field[@name='txtSurname']");
			_frameworkModel.Applicants[Applicant1Index].DateOfBirth = DorraBex.Utilities.StringUtils.StringAs.DateTime(XmlUtils.GetInnerText(formNode, "applicant_list/applicant[1]/field[@name='dteDOB']"));

			if (_frameworkModel.Metadata.IsJoint == true)
			{
				_frameworkModel.Applicants[Applicant2Index].Title = DorraBex.Utilities.Enum<DorraBex.DataModel.Enums.Title>.ParseValue(DorraBex.Utilities.StringUtils.StringAs.Int(XmlUtils.GetInnerText(formNode, "applicant_list/applicant[2]/field[@name='cboTitle']/@value")), false);
				_frameworkModel.Applicants[Applicant2Index].Forename = XmlUtils.GetInnerText(formNode, "applicant_list/applicant[2]/field[@name='txtForename']");
				_frameworkModel.Applicants[Applicant2Index].Surname = XmlUtils.GetInnerText(formNode, "applicant_list/applicant[2]/field[@name='txtSurname']");
				_frameworkModel.Applicants[Applicant2Index].DateOfBirth = DorraBex.Utilities.StringUtils.StringAs.DateTime(XmlUtils.GetInnerText(formNode, "applicant_list/applicant[2]/field[@name='dteDOB']"));
			}            

			// Only the first mortgage and its first loan element are updated, so both must exist
			// in _frameworkModel.
			_frameworkModel.Mortgages[0].LoanElements[0].Amount = DorraBex.Utilities.StringUtils.StringAs.Decimal(XmlUtils.GetInnerText(formNode, "field[@name='txtSecuredLoanAmount']"));
			_frameworkModel.Mortgages[0].TermInYears = DorraBex.Utilities.StringUtils.StringAs.Int(XmlUtils.GetInnerText(formNode, "field[@name='txtSecuredLoanTerm']"));
			
			// ConvertKfiLocationToFafLocation throws for any code outside 2 to 5, including an
			// empty value. The exception is not caught in this handler, so later steps would not
			// run.
			_frameworkModel.Mortgages[0].Property.Address.Location = DorraBex.Utilities.Enum<DorraBex.DataModel.Enums.PropertyLocation>.ParseValue(DorraBex.Utilities.StringUtils.StringAs.Int(ConvertKfiLocationToFafLocation(XmlUtils.GetInnerText(formNode, "field[@name='cboCountryOfProperty']/@value"))), false);
			_frameworkModel.Mortgages[0].Property.Valuation.Type = DorraBex.Utilities.Enum<DorraBex.DataModel.Enums.ValuationType?>.ParseValue(DorraBex.Utilities.StringUtils.StringAs.Int(XmlUtils.GetInnerText(formNode, "field[@name='cboValuationType']/@value")), true);

            _frameworkModel.Mortgages[0].LoanElements[0].RepaymentMethod = DorraBex.Utilities.Enum<DorraBex.DataModel.Enums.RepaymentMethod>.ParseValue(DorraBex.Utilities.StringUtils.StringAs.Int(XmlUtils.GetInnerText(formNode, "field[@name='cboRepaymentMethod']/@value")), false);

			// This is the exact negation of the earlier version/shared ownership test, so
			// PropertyValue keeps its current value in that case.
			if (versionNumber != "8.5.10.0" || _frameworkModel.IsSharedOwnershipActive != true)
			{
				_frameworkModel.Mortgages[0].Property.PropertyValue = DorraBex.Utilities.StringUtils.StringAs.Int(XmlUtils.GetInnerText(formNode, "field[@name='txtPurchasePrice']"));
			}

			// A chained assignment: the KFI text is stored in the FAF node, and the same string is
			// then shown in the text box. The same pattern is used for the fields that follow.
			this.tabRepaymentSplitUserControl.tbInterestOnly.Text =
				fafMgr.getNode("field[@name='tbInterestOnly']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtInterestOnly']");
			this.tabRepaymentSplitUserControl.tbCapitalAndInterest.Text =
				fafMgr.getNode("field[@name='tbCapitalAndInterest']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='txtCapitalAndInterest']");

			natureOfAdvice.SelectedAdvice =
				fafMgr.getNode("field[@name='cboNatureOfAdvice']/@value").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='cboNatureOfAdvice']/@value");
			natureOfAdvice.SelectedReason =
				fafMgr.getNode("field[@name='cboExecutionOnly']/@value").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='cboExecutionOnly']/@value");
			tabIntIntroUserControl.cboIntermediary.SelectedValue =
				fafMgr.getNode("field[@name='cboIntermediary']/@value").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='cboIntermediary']/@value");

			tabIntIntroUserControl.cboNetwork.SelectedValue =
				fafMgr.getNode("field[@name='cboNetwork']/@value").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='cboNetwork']/@value");

			tabKFIFeesUserControl.paymentMethod_arrange.ControlText =
				fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_arrange']/@value").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='grpPaymentMethod.paymentMethod_arrange']/@value");

			tabKFIFeesUserControl.paymentMethod_application.ControlText =
				fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_application']/@value").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='grpPaymentMethod.paymentMethod_application']/@value");

			tabKFIFeesUserControl.paymentMethod_valuation.ControlText =
				fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_valuation']/@value").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='grpPaymentMethod.paymentMethod_valuation']/@value");

			// Yes and No are both set from the snapshot. A value other than "1" or "2" leaves both
			// unchecked.
			tabValuationUserControl.ynDirectValuationArranged.YesChecked =
			fafMgr.getNode("field[@name='kfiYnDirectValuation']/@value").InnerText == "1";
			tabValuationUserControl.ynDirectValuationArranged.NoChecked =
				fafMgr.getNode("field[@name='kfiYnDirectValuation']/@value").InnerText == "2";

            // Cashback is set only when the KFI has a loan section with an answer. Yes and No are
            // always set opposite to each other.
            if (kfiDataModel.Loan != null)
            {
                if (kfiDataModel.Loan.RequiresCashback.HasValue)
                {
					tabMortgageUserControl.mortgageRequired.ynCashbackIncentiveControl.YesChecked = kfiDataModel.Loan.RequiresCashback.Value;
					tabMortgageUserControl.mortgageRequired.ynCashbackIncentiveControl.NoChecked = !kfiDataModel.Loan.RequiresCashback.Value;
                }
            }

			// When the t2KFI field holds data, it is merged into the affordability model. The
			// three repayment boxes and the increased SVR label are then refreshed from that
			// model.
			string modelString = XmlUtils.GetInnerText(formNode, "field[@name='t2KFI']");
         
			if (xml.IsNotNullOrEmpty(modelString))
			{
				PrePopUtils.UpdateFafWithAffordabilityData(modelString, dataModel.Financials.Affordability);
				tabAffordabilityUserControl.tbMonthlyMortgagePayment.Text = dataModel.Financials.Affordability.MonthlyRepayment.ToString();
				tabAffordabilityUserControl.tbMonthlyMortgagePaymentAtSVR.Text = dataModel.Financials.Affordability.MonthlyRepaymentAtSvr.ToString();
				tabAffordabilityUserControl.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR.Text = dataModel.Financials.Affordability.MonthlyRepaymentAtIncreasedSvr.ToString();
				UpdateIncreasedSvrLabel();
			}

            fafMgr.getNode("field[@name='productGroup']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='productGroup']");
            fafMgr.getNode("field[@name='productType']").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='productType']");
			fafMgr.getNode("field[@name='groupScheme.cboProduct']/@value").InnerText = XmlUtils.GetInnerText(formNode, "field[@name='groupScheme.cboProduct']/@value");
			// The product combo is selected by the KFI's scheme code, not by the stored cboProduct
			// value.
			DorraBex.Offline.Forms.Shared.Utilities.SetSelectedValueOnComboBox(tabProductSelectionUserControl.cboProduct, kfiDataModel.Product.SchemeCode);

			// HACK needed to stop the KFI and affordability tabs becoming red due to false positive
			if (xml.isNull(submissionDateNode.InnerText) || submissionDateNode.InnerText.Length == 0)
			{
				SetPseudoKFI(true);
			}
            else
            {
				SetPseudoKFI(false);
			}

			// kfiRefUsed is written last, so an exception anywhere above leaves it unchanged, and
			// reselecting the KFI retries the full hydration.
			kfiRefNode.InnerText = ((DorraBex.Offline.Forms.Shared.KFI)tabIntIntroUserControl.kfiRef).ControlText;

            lastRetrievedKfiRef.InnerText = ((DorraBex.Offline.Forms.Shared.KFI)tabIntIntroUserControl.kfiRef).ControlText;

			// Passing the kfiRef node to the validation manager makes it re-run validation for
			// that field now that the hydrated values are in place.
			validationManager.formDataChange(fafMgr.getNode("field[@name='kfiRef']"));
		}

		/// <summary>
		/// Translates KFI location codes to FAF codes as listed below, e.g. KFI "5" (leasehold)
		/// becomes FAF "3". Check 10 in CheckForMaterialChange uses the same pairs in the opposite
		/// direction.
		/// </summary>
		private static string ConvertKfiLocationToFafLocation(string kfiLocation)
		{
			//kfi 2 = freehold fr
			//kfi 3 = freehold scot
			//kfi 4 = freehold ni
			//kfi 5 = leasehold eew

			//faf 1 = Freehold (E&W)
			//faf 2 = Freehold (Scotland)
			//faf 3 = Leasehold
			//faf 4 = Freehold (NI)

			switch (kfiLocation)
			{
				case "2":
					return "1";
				case "3":
					return "2";
				case "4":
					return "4";
				case "5":
					return "3";
				default:
					throw new InvalidOperationException("Unknown Illustration location : " + kfiLocation);
			}
		}

		/// <summary>
		/// The flag is stored in bShowPseudoKFI, which gates checks 13 and 14, and as the text
		/// "True" or "False" in the pseudoKFI node. The payment tab is shown and recoloured only
		/// when it is not already visible.
		/// </summary>
		private void SetPseudoKFI(bool pseudoKFI)
		{
			bShowPseudoKFI = pseudoKFI;
			fafMgr.getNode("field[@name='pseudoKFI']").InnerText = pseudoKFI.ToString();

			if (!bPaymentTabVisible)
			{
				showPaymentTab();
				ApplyTabColouring("tabPayment");
			}
		}

		/// <summary>
		/// Reads the kfi* snapshot written by kfiRef_KFISelected and does nothing if every snapshot
		/// node is null or empty. Otherwise it compares each value with its current FAF counterpart
		/// and appends a label for each difference. The result is written to the materialChange
		/// node, or "none" if no checks found a difference.
		/// </summary>
		private void CheckForMaterialChange()
		{
			// get original kfi data, if no original kfi data available material change check fails
			XmlNode securedLoanAmtKFINode			= fafMgr.getNode("field[@name='kfiSecuredLoanAmount']");
			XmlNode unsecuredLoanAmtKFINode			= fafMgr.getNode("field[@name='kfiUnsecuredLoanAmount']");
			XmlNode securedLoanTermKFINode			= fafMgr.getNode("field[@name='kfiSecuredTerm']");
			XmlNode unsecuredLoanTermKFINode		= fafMgr.getNode("field[@name='kfiUnsecuredTerm']");
			XmlNode purchasePriceKFINode			= fafMgr.getNode("field[@name='kfiPurchasePrice']");
			XmlNode locationOfPropertyKFINode		= fafMgr.getNode("field[@name='kfiLocationOfProperty']/@value");
			XmlNode submissionDateKFINode			= fafMgr.getNode("field[@name='kfiSubmissionDate']");
			XmlNode mortgageProductKFINode			= fafMgr.getNode("field[@name='kfiMortgageProduct']/@value");
			XmlNode isExternalKFINode				= fafMgr.getNode("field[@name='kfiIsExternal']");
            XmlNode kfiRepaymentMethodNode          = fafMgr.getNode("field[@name='kfiRepaymentMethod']/@value");
            XmlNode valuationTypeNode               = fafMgr.getNode("field[@name='kfiTypeOfValuation']/@value");
            XmlNode directValNode                   = fafMgr.getNode("field[@name='kfiYnDirectValuation']/@value");
            XmlNode directValTypeNode               = fafMgr.getNode("field[@name='kfiDirectValuationType']");
            XmlNode natAdvNode                      = fafMgr.getNode("field[@name='kfiNatureOfAdvice']/@value");

			// Check if any KFI data is hydrated - if data hasn't been prepopulated, no material change check is necessary
			if (!xml.isNull(securedLoanAmtKFINode.InnerText) ||
				!xml.isNull(unsecuredLoanAmtKFINode.InnerText) ||
				!xml.isNull(securedLoanTermKFINode.InnerText) ||
				!xml.isNull(unsecuredLoanTermKFINode.InnerText) ||
				!xml.isNull(purchasePriceKFINode.InnerText) ||
                !xml.isNull(mortgageProductKFINode.InnerText) ||
                !xml.isNull(locationOfPropertyKFINode.InnerText) ||
                !xml.isNull(directValNode.InnerText) ||
                !xml.isNull(directValTypeNode.InnerText) || 
                !xml.IsNullOrEmpty(valuationTypeNode.InnerText) || 
                !xml.IsNullOrEmpty(kfiRepaymentMethodNode.InnerText) ||
                !xml.IsNullOrEmpty(natAdvNode.InnerText))
			{
				// Do material change check - as we have some old KFI data
                int securedLoanAmtKFI = 0;
				// Snapshot and current values are compared as integers after ConvertToInt. Text
				// fields such as location, product and submission date are compared as strings.
				int unsecuredLoanAmtKFI = 0;
				int securedLoanTermKFI = 0;
				int unsecuredLoanTermKFI = 0;
				int purchasePriceKFI = 0;
                int directValKFI = 0;
                int directValTypeKFI = 0;
                int valuationTypeKFI = 0;
                int repaymentMethodKFI = 0;

				Utils.ConvertToInt(securedLoanAmtKFINode.InnerText, out securedLoanAmtKFI);
				Utils.ConvertToInt(unsecuredLoanAmtKFINode.InnerText, out unsecuredLoanAmtKFI);
				Utils.ConvertToInt(securedLoanTermKFINode.InnerText, out securedLoanTermKFI);
				Utils.ConvertToInt(unsecuredLoanTermKFINode.InnerText, out unsecuredLoanTermKFI);
				Utils.ConvertToInt(purchasePriceKFINode.InnerText, out purchasePriceKFI);
                Utils.ConvertToInt(directValNode.InnerText, out directValKFI);
                Utils.ConvertToInt(directValTypeNode.InnerText, out directValTypeKFI);
                Utils.ConvertToInt(valuationTypeNode.InnerText, out valuationTypeKFI);
                Utils.ConvertToInt(kfiRepaymentMethodNode.InnerText, out repaymentMethodKFI);

				string  locationOfPropertyKFI = locationOfPropertyKFINode.InnerText;
				string mortgageProductKFI = mortgageProductKFINode.InnerText;
				string isExternalKFI = isExternalKFINode.InnerText;
				string submissionDateKFI = submissionDateKFINode.InnerText;

				// Get modified data
				XmlNode securedLoanAmtNode = this.fafMgr.getNode("field[@name='tbSecuredLoanAmount']");
				XmlNode securedLoanTermNode = this.fafMgr.getNode("field[@name='tbSecuredTerm']");
				XmlNode purchasePriceNode = this.fafMgr.getNode("field[@name='tbPurchasePrice']");
				XmlNode propertyInNode = this.fafMgr.getNode("field[@name='cmbPropertyIn']/@value");
				XmlNode mortgageProductNode = this.fafMgr.getNode("field[@name='groupScheme.cboProduct']/@value");
                XmlNode directValArrNode = this.fafMgr.getNode("field[@name='ynDirectValuationArranged']/@value");
                XmlNode directValuationTypeNode = this.fafMgr.getNode("field[@name='directValuationType']");

				string securedLoanAmt = securedLoanAmtNode.InnerText;
				string securedLoanTerm = securedLoanTermNode.InnerText;
				string purchasePrice = purchasePriceNode.InnerText;
                string directValType = directValuationTypeNode.InnerText;
				
                int securedLoanAmtVal = 0;
				int securedLoanTermNodeVal = 0;
				int purchasePriceNodeVal = 0;
                int directValArrNodeVal = 0;
                int directValTypeNodeVal = 0;

				Utils.ConvertToInt(securedLoanAmt, out securedLoanAmtVal);
				Utils.ConvertToInt(securedLoanTerm, out securedLoanTermNodeVal);
				Utils.ConvertToInt(purchasePrice, out purchasePriceNodeVal);
                Utils.ConvertToInt(directValArrNode.InnerText, out directValArrNodeVal);
                Utils.ConvertToInt(directValType, out directValTypeNodeVal);

				string propertyLocation = propertyInNode.InnerText;
				string productcode = mortgageProductNode.InnerText;

                int valuationType = 0;
				Utils.ConvertToInt(this.fafMgr.getNode("field[@name='cmbPropertyValuation']/@value").InnerText, out valuationType);

                int repayMethod = 0;
                Utils.ConvertToInt(this.fafMgr.getNode("field[@name='cmbRepaymentMethod']/@value").InnerText, out repayMethod);

				// Check material change conditions
				string materialChange = string.Empty;

				// Check if the case is PORTING - if so, remove KFI association
				if (this._frameworkModel.IsPorting == true)
				{
					// A porting case skips checks 1 to 12 entirely. Checks 13 and 14 sit outside
					// this branch and still run.
					this.disassociateKfiForPorting();
				}
				else
				{
					// check 1: KFI out of date: more than 90 days
					if (!xml.isNull(submissionDateKFI) && submissionDateKFI != string.Empty)
					{
						// The KFI counts as out of date when it was submitted more than 90 days
						// before now, e.g. 100 days ago. This label always comes first in the list
						// when present.
						DateTime today = DateTime.Now;
						DateTime kfiDate = Utils.getDateFromString(submissionDateKFI);
						DateTime difDate = today.AddDays(-90);

						if (kfiDate < difDate)
						{
							materialChange = "KFI_OUT_OF_DATE";
						}
					}

                    // check 2: Change in Repayment Method
                    if (!xml.isNull(kfiRepaymentMethodNode.InnerText)                    
                     && repaymentMethodKFI != repayMethod)
                    {
                        // Each check follows the same separator rule: no leading comma for the
                        // first entry, a comma before later ones. For example,
                        // "KFI_OUT_OF_DATE,Repayment Method".
                        materialChange += materialChange == string.Empty ? "Repayment Method" : ",Repayment Method";
                    }

                    // check 3: Change in Valuation Type
                    if (valuationTypeKFI != valuationType)
                    {
                        materialChange += materialChange == string.Empty ? "Type Of Valuation" : ",Type Of Valuation";
                    }


					// check 4: Change in Secured loan amount
                    if (!xml.isNull(securedLoanAmt)
						 && securedLoanAmtKFI != securedLoanAmtVal)
					{
						materialChange += materialChange == string.Empty ? "Secured Loan Amount" : ",Secured Loan Amount";
					}

					// check 5: Change in Secured Loan Term
					if (securedLoanAmtVal > 0 && !xml.isNull(securedLoanTerm)
						 && securedLoanTermKFI != securedLoanTermNodeVal)
					{
						materialChange += materialChange == string.Empty ? "Secured Loan Term" : ",Secured Loan Term";
					}
                    
                    // check 8: Change in Purchase Price
					if (!xml.isNull(purchasePrice)
						&& purchasePriceKFI != -1
						&& purchasePriceKFI != purchasePriceNodeVal)
                    {
						materialChange += materialChange == string.Empty ? "Purchase Price" : ",Purchase Price";
					}

					// check 9: Change in Mortgage Product (if external then ignored because they are pre-defined product infos)
					if (isExternalKFI != "true")
					{
						if (!xml.isNull(productcode))
						{
							if (mortgageProductKFI != productcode)
							{
								materialChange += materialChange == string.Empty ? "Mortgage Product" : ",Mortgage Product";
							}
						}
					}
                        
                    // check 10: Change in the location of property
					if (!xml.isNull(propertyLocation))
					{
						// Each current FAF location code is checked against the KFI code that maps
						// to it. An unknown FAF code never counts as a change.
						bool locationChange = false;

						switch (propertyLocation)
						{
							case "1":	// FreeHold (E&W)
								if (locationOfPropertyKFI != "2")
								{
									locationChange = true;
								}
								break;
							case "2":	// FreeHold (Scotland)
								if (locationOfPropertyKFI != "3")
								{
									locationChange = true;
								}
								break;
							case "3":	// LeaseHold
								if (locationOfPropertyKFI != "5")
								{
									locationChange = true;
								}
								break;
							case "4":	// Freehold (NI)
								if (locationOfPropertyKFI != "4")
								{
									locationChange = true;
								}
								break;
							default:
								break;
						}

						if (locationChange)
						{
							materialChange += materialChange == string.Empty ? "Location of Property" : ",Location of Property";
						}
					}

                    // check 12: Change in Nature of Advice
                    if (natAdvNode.InnerText != ((IFAFDataModelBase)dataModel).Properties[0].MortgageDetails.Advice.NatureOfAdvice)
					{
						materialChange += materialChange == string.Empty ? "Nature of Advice" : ",Nature of Advice";
					}


                }

                // Check 13: Change in Direct Valuation Arranged answer
                if (!bShowPseudoKFI)
                {
                    if (directValKFI != directValArrNodeVal)
                    {
                        materialChange += materialChange == string.Empty ? "Direct Valuation Answer" : ",Direct Valuation";
                    }
                    
                    // Check 14: Change in Direct valuation type
                    if (directValTypeKFI != directValTypeNodeVal)
                    {
                        materialChange += materialChange == string.Empty ? "Direct Valuation Type" : ",Direct Valuation Type";
                    }
                }
                

				// Update the hidden material change node
				XmlNode materialChangeNode = this.fafMgr.getNode("field[@name='materialChange']");
				
				// If the form data has no materialChange field, the result is discarded.
				if (materialChangeNode != null)
				{
					if (materialChange != string.Empty)
					{
						materialChangeNode.InnerText = materialChange;
					}
					else
					{
						materialChangeNode.InnerText = "none";
					}
				}
			}
		}

		public object GetTabManager()
		{
			// Returned as object, so callers must cast it to the tab manager type.
			return tabManager;
		}

		private void validationManager_DataChanged(XmlNode dataNode)
		{
			// Changes are forwarded only after loading has finished and while focus is inside this
			// form. Changes made during load or while focus is elsewhere raise no DataChanged
			// event.
			if (this.ContainsFocus == true && this.m_loaded == true)
			{
				if (DataChanged != null)
				{
					DataChanged(dataNode);
				}
			}
		}

		private void tbTotalLoan_TextChanged(object sender, EventArgs e)
		{
			// filter the loan purpose list by loan type, total loan and outstanding balance
			xmlManagerDictionary managerDictionary = xmlManagerDictionary.getXmlManagerDictionary();
			// The filter context is a flat array of alternating keys and values. An empty total
			// loan is sent as "0", and a missing outstanding balance as "-1".
			xmlFilteredListManager loanPurposeManager = (xmlFilteredListManager)managerDictionary.getXmlManager("loan_purpose");
			XmlNode loanTypeNode = fafMgr.getNode("field[@name='grpbxLoanType.newLoanOrRemortgage']/@value");
			string loanType = loanTypeNode.InnerText;

			((xmlDataManager)loanPurposeManager).setFilterContext(new string[]
			{
				"type", loanType,
				"totalLoan", this.tabMortgageUserControl.mortgageRequired.tbTotalLoanControl.Text == string.Empty ? "0" : this.tabMortgageUserControl.mortgageRequired.tbTotalLoanControl.Text,
				"outstandingMortgageBalance", _frameworkModel.Mortgages[0].OutstandingMortgageBalance.GetValueOrDefault(-1m).ToString()
			});
			// showData reapplies the list with the new filter context.
			loanPurposeManager.showData();
		}

		#region INROForm Members

		public string FormID
		{
			// FormID is backed directly by m_formID.
			get { return this.m_formID; }
			set { this.m_formID = value; }
		}

		#endregion

		/// <summary>
		/// Will update the retired Age plans error when
		/// the retirement age for App 1 is changed
		/// </summary>
		/// <param name="sender">the textbox that was changed</param>
		/// <param name="e">the event arguments</param>
		private void tbRetirementAgeApp1_TextChanged(object sender, System.EventArgs e)
		{
			// Skipped until the form has loaded, so values set while loading do not trigger the
			// check.
			if (!m_loaded)
			{
				return;
			}

			// Passes applicant "1" with its retirement age box, plan box and error label to
			// CheckRetirementAge.
			CheckRetirementAge
				(
				tabAffordabilityUserControl.tbRetirementAgeApp1,
				"1",
				tabAffordabilityUserControl.tbRetirementPlanApp1,
				this.tabAffordabilityUserControl.lblRetiredPlansApp1
				);
		}

		/// <summary>
		/// Updates the Retirement Age Plan Error Label
		/// When the value of the Retirement Age Textbox for
		/// App2 is changed
		/// </summary>
		/// <param name="sender">Text Box that raised the Event</param>
		/// <param name="e">Event Arguments</param>
		private void tbRetirementAgeApp2_TextChanged(object sender, System.EventArgs e)
		{
			if (!m_loaded)
			{
				return;
			}
			// Same check as for applicant 1, using applicant "2"'s controls.
			CheckRetirementAge
				(
				this.tabAffordabilityUserControl.tbRetirementAgeApp2,
				"2",
				this.tabAffordabilityUserControl.tbRetirementPlanApp2,
				this.tabAffordabilityUserControl.lblRetiredPlansApp2
				);
		}
	}
}
