/*
 * Builds the buy-to-let summary tab from the form XML (in-scope applicants, one grid row per
 * property, and totals with a combined LTV) and writes those totals back into the XML. It also
 * handles field events on the property, mortgage, remortgage and fees tabs, and saves the form.
 * Several handlers return early until m_loaded is set, so events raised while controls are filled
 * cause no prompts or scope changes. Fee state lives in dataModel.FeesCalculated, and
 * RefreshFeesToPay recomputes it and re-gates the pay and override buttons after every payment or
 * override. The address helpers read _ctlDictionary directly, so GetControlDictionary must have
 * built it before the summary refresh runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.Forms.Controls.Forms.BtlFaf;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Forms.Shared.PaymentCollector;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.Registration;
using DorraBex.Framework.Model;
using DorraBex.Framework.Extensions;
using DorraBex.Utilities.Logging;
using DorraBex.Products;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.ServiceLocation;
using FormType = DorraBex.DataModel.Enums.FormType;
using IllustrationType = DorraBex.DataModel.Enums.IllustrationType;
using FeePaymentMethod = DorraBex.Offline.Forms.Shared.Model.Enums.FeePaymentMethod;

namespace DorraBex.Offline.Forms.BTLFAF
{
	public partial class BTLFAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
	{
        /// <summary>
        /// Rebuilds the whole summary tab on each call: club name, current address, applicant
        /// names, the property grid and the totals. The totals are also written into the form XML
        /// so they are saved with it.
        /// </summary>
        private void RefreshBtlSummaryTab()
        {
            var clubNameText = m_btlFafModelWrapper.GetClubName();
            tabSummaryUserControl.lblSummaryBtlClub.Text = clubNameText;

            // Clearing every numbered label first means a shorter address leaves no stale lines
            // from the previous one.
            ClearAddress("lblSumBtlAddr");
            PopulateAddress("lblSumBtlAddr", m_btlFafModelWrapper.GetApplicantCurrentAddress(1));

            // The box is emptied and then appended to per applicant, so repeated refreshes don't
            // pile up names.
            tabSummaryUserControl.tbApplicantSummary.Text = String.Empty;
			var applicantListNode = fafMgr.getNode("applicant_list");
			var applicants = applicantListNode.SelectNodes("applicant");
			for (var i = 0; i < applicants.Count; i++)
			{
				// Applicant nodes that are out of scope stay in the XML but are left out of the
				// summary.
				if (XmlUtils.ObsoleteGetInScope(applicants.Item(i)))
				{
					// The title field holds a reference-data id in its value attribute. When set,
					// it is replaced by the matching display text from the title list; when blank,
					// the line starts with no title.
					var title = CleanText(applicants[i].SelectSingleNode("field[@name='cmbTitleApp2']/@value").InnerText);
					if (title.Length > 0)
					{
						title = ReferenceDataManager.ReferenceData.SelectSingleNode("lists/title/value[@ixvelor_id='" + title + "']").InnerText;
					}
					var forename = CleanText(applicants[i].SelectSingleNode("field[@name='tbForenameApp2']").InnerText);
					var surname = CleanText(applicants[i].SelectSingleNode("field[@name='tbSurnameApp2']").InnerText);
					var applicantDetails = $"{title} {forename} {surname}";
					// Trim and the double-space replace cover missing parts: with no title the
					// leading space is trimmed, and with no forename the two spaces between title
					// and surname become one.
					applicantDetails = applicantDetails.Trim().Replace("  ", " ") + Environment.NewLine;
					tabSummaryUserControl.tbApplicantSummary.Text += applicantDetails;
				}
			}

			tabSummaryUserControl.tbApplicantSummary.Text = tabSummaryUserControl.tbApplicantSummary.Text.Trim(); //remove last new line

			// The table is only a binding source for the grid. Columns.Add(name) makes string
			// columns, so currency and percent values are stored already formatted.
			var dataSet = new DataSet("BTLSummary");

			// adding data table  
			var mainTable = dataSet.Tables.Add("Property");

			// adding columns  
			mainTable.Columns.Add("No");
			mainTable.Columns.Add("House");
			mainTable.Columns.Add("Street");
			mainTable.Columns.Add("Town");
			mainTable.Columns.Add("Postcode");
			mainTable.Columns.Add("Purchase Price");
			mainTable.Columns.Add("Loan Amount");
			mainTable.Columns.Add("LTV");
			mainTable.Columns.Add("Loan Term");
			mainTable.Columns.Add("Type of Loan");
			mainTable.Columns.Add("Product");
			mainTable.Columns.Add("Help with Costs");

			var propertyListNode = fafMgr.getNode("Property_list");
			var properties = propertyListNode.SelectNodes("Property");

			// These are running totals over all properties. combinedLTV stays zero unless the
			// summed purchase price is positive.
			var purchasePriceSum = default(decimal);
			var loanAmountSum = default(decimal);
			var combinedLTV = default(decimal);

			for (var i = 0; i < properties.Count; ++i)
			{
				var houseName = properties[i].SelectSingleNode("field[@name='tbHouseName']").InnerText;
				var flatMaisonette = properties[i].SelectSingleNode("field[@name='tbFlatFloorNumber']").InnerText;
				var houseNumber = properties[i].SelectSingleNode("field[@name='tbHouseNumber']").InnerText;
				var street = properties[i].SelectSingleNode("field[@name='tbStreet']").InnerText;
				var town = properties[i].SelectSingleNode("field[@name='tbTown']").InnerText;
				var postcode = properties[i].SelectSingleNode("field[@name='postcodeProperty']").InnerText;
				// Joins house name, flat and number, skipping empty parts; the trailing ", " is
				// stripped when the row is filled. For example, an empty name, flat "2" and number
				// "10" give "2, 10".
				var property = $"{(houseName.IsNullOrEmpty() ? "" : houseName + ", ")}{(flatMaisonette.IsNullOrEmpty() ? "" : flatMaisonette + ", ")}{(houseNumber.IsNullOrEmpty() ? "" : houseNumber + ", ")}";

				// Prices and loan amounts are read as whole numbers, and the totals are built from
				// these values rather than the formatted text.
				var purchasePrice = Utils.ConvertToInt(properties[i].SelectSingleNode("field[@name='tbPurchasePrice']").InnerText);
				var loanAmount = Utils.ConvertToInt(properties[i].SelectSingleNode("field[@name='tbSecuredLoanAmount']").InnerText);
				// The per-property LTV is a fraction, and a zero purchase price gives 0 instead of
				// a divide-by-zero exception. For example, a loan of 150000 on a price of 200000
				// gives 0.75, which P0 shows as 75 percent with no decimals.
				var ltv = purchasePrice == 0 ? decimal.Zero : decimal.Divide(loanAmount, purchasePrice);
				var loanTerm = properties[i].SelectSingleNode("field[@name='tbSecuredTerm']").InnerText;
				var newMortgageOrRemortgage = properties[i].SelectSingleNode("field[@name='newLoanOrRemortgageBtl']/@value").InnerText;
				var loanType = string.Empty;
				var product = string.Empty;
				var productProgramType = string.Empty;
				var helpWithCosts = string.Empty;

				// A blank scheme code means no product was picked for this property, so Product
				// and Help with Costs stay empty.
				var schemeCode = properties[i].SelectSingleNode("field[@name='schemeCode']").InnerText;

				if (!schemeCode.IsNullOrEmpty())
				{
					var selectedProduct = ProductManager.Instance.GetProduct(schemeCode);

					product = selectedProduct.Name;
					productProgramType = product;

					helpWithCosts = m_btlFafModelWrapper.GetHelpWithCosts(selectedProduct);
				}

				// A value of "1" maps to New Loan and "2" to Remortgage. Any other value,
				// including unset, leaves Type of Loan blank.
				if (newMortgageOrRemortgage == "1")
				{
					loanType = "New Loan";
				}
				else if (newMortgageOrRemortgage == "2")
				{
					loanType = "Remortgage";
				}

				var row = mainTable.NewRow();
				// Rows are numbered from 1 in XML order.
				row["No"] = i + 1;
				row["House"] = property.TrimEnd(',', ' ');
				row["Street"] = street.IsNullOrEmpty() ? "" : street;
				row["Town"] = town.IsNullOrEmpty() ? "" : town;
				row["Postcode"] = postcode.IsNullOrEmpty() ? "" : postcode;
				// Currency and percent text follow the current culture.
				row["Purchase Price"] = purchasePrice.ToString("C");
				row["Loan Amount"] = loanAmount.ToString("C");
				row["LTV"] = ltv.ToString("P0");
				row["Loan Term"] = loanTerm.IsNullOrEmpty() ? "" : loanTerm;
				row["Type of Loan"] = loanType;
				row["Product"] = productProgramType;
				row["Help with Costs"] = helpWithCosts;

				purchasePriceSum += purchasePrice;
				loanAmountSum += loanAmount;

				mainTable.Rows.Add(row);
			}
			tabSummaryUserControl.dataGrid1.DataSource = mainTable;

			// The totals are shown as plain numbers, unlike the per-row currency text.
			tabSummaryUserControl.tbTotalPurchase.Text = purchasePriceSum.ToString();
			tabSummaryUserControl.tbTotalLoanAmount.Text = loanAmountSum.ToString();

			// The combined LTV is summed loans over summed prices as a percentage, not an average
			// of the row LTVs. For example, loans of 100000 and 100000 on prices of 200000 and
			// 100000 give 200000/300000*100, about 66.67, where the row LTVs would average 75.
			if (purchasePriceSum > decimal.Zero)
			{
				combinedLTV = (loanAmountSum / purchasePriceSum) * 100;
			}
			 
			tabSummaryUserControl.tbCombinedLTV.Text = combinedLTV.ToString("N2");

			// The stored LTV is rounded to two places and given a "%" suffix, so 66.666… is saved
			// as "66.67%".
			fafMgr.getNode("field[@name='tbTotalPurchase']").InnerText = purchasePriceSum.ToString();
			fafMgr.getNode("field[@name='tbTotalLoanAmount']").InnerText = loanAmountSum.ToString();
			fafMgr.getNode("field[@name='tbCombinedLTV']").InnerText = decimal.Round(combinedLTV, 2).ToString() + "%";
		}

		/// <summary>
		/// Writes each address line into the control keyed fieldName plus its 1-based position, for
		/// example lblSumBtlAddr1 for the first line. A null list leaves the controls as they are,
		/// and the list must not have more lines than there are numbered controls.
		/// </summary>
		private void PopulateAddress(string fieldName, ArrayList address)
		{
			if (address != null)
			{
				for (var i = 0; i < address.Count; i++)
				{
					var control = _ctlDictionary[fieldName + (i + 1)] as Control;
					control.Text = address[i].ToString().Trim();
				}
			}
		}

		/// <summary>
		/// Blanks fieldName1, fieldName2 and so on until the first missing number. A Hashtable
		/// returns null for an absent key, which ends the loop, so the numbering has to run
		/// unbroken from 1.
		/// </summary>
		private void ClearAddress(string fieldName)
		{
			var i = 1;
			var control = _ctlDictionary[fieldName + i] as Control;
			while (control != null)
			{
				control.Text = String.Empty;
				i += 1;
				control = _ctlDictionary[fieldName + i] as Control;
			}
		}

		/// <summary>
		/// Maps null to an empty string so name parts can be measured and concatenated without null
		/// checks.
		/// </summary>
		private string CleanText(string val)
		{
			if (val.IsNullOrEmpty())
			{
				return String.Empty;
			}
			else
			{
				return val;
			}
		}

		/// <summary>
		/// Refreshes the tab tooltips after a property address field has been validated.
		/// </summary>
		private void propertyAddressField_Validated(object sender, EventArgs e)
        {
            // not interested if we're not initialised yet.
            if (!m_loaded)
            {
                return;
            }

            RefreshTabToolTips();
        }

        /// <summary>
        /// The warning shows at most once per form instance, because the flag is set before the
        /// message box and this method never clears it.
        /// </summary>
        private void CheckBuildersIncentive(object sender, EventArgs e)
        {
            // not interested if we're not initialised yet.
            if (!m_loaded || m_haveShownIncentivesPopup)
            {
                return;
            }

            if (tabPropertyUserControl.yesNoPropertyCustomerReceiveDiscounts.YesChecked)
            {
                var incentiveCash = Utils.ConvertToDouble(tabPropertyUserControl.tbIncentivesAmount.Text, 0);
                var purchasePrice = Utils.ConvertToDouble(tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.Text, 0);

                // Both amounts must be positive and the incentive must be at least 5% of the
                // price. For example, 10000 on a 200000 purchase is exactly 0.05 and shows the
                // message.
                if (incentiveCash > 0 && purchasePrice > 0 && (incentiveCash / purchasePrice) >= 0.05)
                {
                    m_haveShownIncentivesPopup = true;
                    var message = @"BTL mortgages may require underwriting for purchases where a builders discount / incentive of 5% or more has been arranged.";
                    BriterioMessageBox.Show(message, "DorraBex Online", MessageBoxButtons.OK);
                }
            }

        }

        /// <summary>
        /// Choosing No on the assured shorthold tenancy question shows a lending-policy warning
        /// looked up by its error id.
        /// </summary>
        private void yesNoTenancyAssuredShorthold_NoClicked()
        {
            this.LendingPolicyPrompt("BTLDIP023");
        }

        /// <summary>
        /// The prompt only warns: it shows the reference-data message with an OK button and changes
        /// nothing on the form.
        /// </summary>
        private void LendingPolicyPrompt(string errorId)
        {
            if (!m_loaded)
            {
                return;
            }

            var errorMessage = ReferenceDataManager.GetErrorMessage(errorId);

            BriterioMessageBox.Show(errorMessage, "BRITERIO Lending Policy Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Repayment-method changes are acted on only while the mortgage tab is selected. Colouring
        /// of the repayment split tab is reapplied even when another tab is selected.
        /// </summary>
        private void cmbRepaymentMethod_XmlDataChanged(XmlNode nodeData)
        {
            if (!m_loaded || tabControl.SelectedTab == null)
            {
                return;
            }

            if (tabControl.SelectedTab.Name == nameof(tabMortgage))
            {
                // The selected item is a displayData whose ValueText holds the stored method code.
                var selectedMethod = tabMortgageUserControl.mortgageRequired.cmbRepaymentMethodControl.Items[tabMortgageUserControl.mortgageRequired.cmbRepaymentMethodControl.SelectedIndex] as displayData;
                var code = selectedMethod.ValueText;
                // Code "3" brings the repayment split tab into scope and shows the secured amount
                // label; any other code takes that tab out of scope.
                if (code == "3")
                {
                    validationManager.setTabScope(tabControl.AllTabPages[nameof(tabRepaymentSplit)], true, true);
                    ShowSecuredAmountDisplayLabel();
                }
                else
                {
                    validationManager.setTabScope(tabControl.AllTabPages[nameof(tabRepaymentSplit)], false);
                }
                // Filter rules run after the scope change, so they act on the updated tab scope.
                this.ApplyFilterRules();
            }
            this.ApplyTabColouring(nameof(tabRepaymentSplit));
        }

        /// <summary>
        /// The remortgage details panel is in scope when No is checked on yesNoPropNRMortgage. The
        /// 'whose mortgage' choice is in scope only when that is also a joint application, and its
        /// label is visible only for joint applications.
        /// </summary>
        private void SetPropertyRemortgageTabScope()
        {
            if (!this.m_loaded)
            {
                return;
            }

            var propertyIsMortgaged = this.tabRemortgageDetailsUserControl.yesNoPropNRMortgage.NoChecked;
            this.validationManager.ObsoleteSetFieldContainerScope(this.tabRemortgageDetailsUserControl.pnlPropRemortgageDetails, propertyIsMortgaged, true);
            this.tabRemortgageDetailsUserControl.lblPropWhoseMortgage.Visible = this.m_isJointApplication;
            this.validationManager.ObsoleteSetFieldScope(this.tabRemortgageDetailsUserControl.app1OrApp2PropWhoseMortgage, propertyIsMortgaged && this.m_isJointApplication);
        }

        /// <summary>
        /// Copies the original purchase price into the property XML node and the mortgage tab's
        /// purchase price box, then refreshes the fees.
        /// </summary>
        private void tbOriginalPurchasePrice_TextChanged(object sender, EventArgs e)
        {
            if (this.m_loaded)
            {
                this.m_propMgr.getNode("field[@name='tbPurchasePrice']").InnerText = this.tabRemortgageDetailsUserControl.tbOriginalPurchasePrice.Text;
                this.tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.Text = this.tabRemortgageDetailsUserControl.tbOriginalPurchasePrice.Text;

                this.RefreshFees();
            }
        }

        /// <summary>
        /// Narrows the loan purpose list using a filter context passed as alternating name and
        /// value strings. An empty secured loan amount is sent as "0" and an empty outstanding
        /// balance as "-1", so every filter key has a value.
        /// </summary>
        private void FilterPurposeOfLoan()
        {
            var xmlManagers = xmlManagerDictionary.getXmlManagerDictionary();

            var loanPurposeList = (xmlFilteredListManager)xmlManagers.getXmlManager("loan_purpose");

            var type = "2";
            var securedLoan = tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text == String.Empty ? "0" : tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text;
            var outstandingBalance = tabMortgageUserControl.mortgageRequired.tbOutstandingMortgageBalanceControl.Text == String.Empty ? "-1" : tabMortgageUserControl.mortgageRequired.tbOutstandingMortgageBalanceControl.Text;
            loanPurposeList.setFilterContext(new string[] { "type", type, "securedLoan", securedLoan, "outstandingBalance", outstandingBalance });

            loanPurposeList.showData();
        }

        /// <summary>
        /// Both answers re-run the same scope logic, because the scope depends on which answer is
        /// checked.
        /// </summary>
        private void yesNoPropNRMortgage_NoClicked()
        {
            this.SetPropertyRemortgageTabScope();
        }

        private void yesNoPropNRMortgage_YesClicked()
        {
            this.SetPropertyRemortgageTabScope();
        }

        /// <summary>
        /// Acts only when Remortgage is checked: it refilters the loan purposes and recolours the
        /// remortgage details tab unless that tab is the one being shown.
        /// </summary>
        private void RemortgageLendingValuesChanged(object sender, EventArgs e)
        {
            if (tabMortgageUserControl.mortgageRequired.newLoanOrRemortgageBtlControl.RemortgageChecked)
            {
                FilterPurposeOfLoan();
                if (tabControl.SelectedTab != null && tabControl.SelectedTab.Name != nameof(tabRemortgageDetails))
                {
                    ApplyTabColouring(nameof(tabRemortgageDetails));
                }
            }
        }

        /// <summary>
        /// Returns true when the buy-to-let product view holds at least one product.
        /// </summary>
        private bool ShouldAskAboutCashbackIncentives()
        {
            var buyToLetProducts = ProductManager.Instance.GetProductView(ProductViews.BuyToLet);
            return (buyToLetProducts.Count > 0);
        }

        private void CashbackIncentiveChanged(XmlNode nodedata)
        {
            RefreshCashbackIncentive();
        }

        /// <summary>
        /// Cashback and free legals exclude each other. Requiring cashback forces free legal
        /// service to No and disables it, not requiring it re-enables it, and an unset value
        /// changes nothing.
        /// </summary>
        private void RefreshCashbackIncentive()
        {
            // audit #429	If this has been filled in already from a product input (via the 
            // appropriate product btn), then, the fields products have inserted into will be uneditable
            // (providing no exceptions requiring the field to be left open are satisfied).

            if (dataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.Loan.RequiresCashback.HasValue)
            {
                if (dataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.Loan.RequiresCashback.Value)
                    this.tabMortgageUserControl.ynFreeLegalServiceBtl.NoChecked = true;

                this.tabMortgageUserControl.ynFreeLegalServiceBtl.Enabled = !dataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.Loan.RequiresCashback.Value;
            }

            // Filter rules run in every case, including when RequiresCashback is unset.
            ApplyFilterRules();
        }

        private void FreeLegalsIncentiveChanged(XmlNode nodedata)
        {
            RefreshFreeLegalsIncentive();
        }

        /// <summary>
        /// Works the same way with the roles swapped: requiring free legals forces the cashback
        /// incentive to No and disables it. This method does not reapply the filter rules.
        /// </summary>
        private void RefreshFreeLegalsIncentive()
        {
            // audit #429	If this has been filled in already from a product input (via the 
            // appropriate product btn), then, the fields products have inserted into will be uneditable
            // (providing no exceptions requiring the field to be left open are satisfied).

            if (dataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.Loan.RequiresFreeLegals.HasValue)
            {
                if (dataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.Loan.RequiresFreeLegals.Value)
                    this.tabMortgageUserControl.ynCashbackIncentiveBtl.NoChecked = true;

                this.tabMortgageUserControl.ynCashbackIncentiveBtl.Enabled = !dataModel.Properties[m_propMgr.selectedIndex].MortgageDetails.Loan.RequiresFreeLegals.Value;
            }
        }

        /// <summary>
        /// The viewed flag is set only when there is an application number and the checklist call
        /// returns true.
        /// </summary>
        private void btnViewRequiredDocs_Click(object sender, EventArgs e)
        {
            var applicationNumber = m_btlFafModelWrapper.GetApplicationNumber();
            if (!String.IsNullOrEmpty(applicationNumber) && RequiredDocsUtility.ShowDocumentChecklist(applicationNumber, true))
                SetViewedRequiredDocsFlag();
        }

        /// <summary>
        /// Records the viewing in the node's value attribute and in the text box, then tells
        /// validation the node changed. If the node is missing, nothing happens.
        /// </summary>
        private void SetViewedRequiredDocsFlag()
        {
            var viewedRequiredDocsNode = (XmlElement)fafMgr.getNode("field[@name='tbViewedRequiredDocs']");

            if (viewedRequiredDocsNode != null)
            {
                viewedRequiredDocsNode.SetAttribute("value", "1");
                tabConfirmSaveUserControl.tbViewedRequiredDocs.Text = "1";
                this.validationManager.formDataChange(viewedRequiredDocsNode);
            }

        }

        /// <summary>
        /// Opens the configured upload address with Process.Start.
        /// </summary>
        private void btnDocumentUpload_LinkClicked(object sender, EventArgs eventArgs)
        {
            var configuration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            var url = configuration.NewLoanDocumentUploadUrl;
            Process.Start(url);
        }

        /// <summary>
        /// After a valid code is accepted, it is stored as the override, collected fees are reset
        /// to 0, the override is audited, and the fee display and buttons are refreshed. Cancelling
        /// or entering an invalid code changes nothing.
        /// </summary>
        private void btnFeesManualOverride_Click(object sender, EventArgs e)
        {
            using (ManualOverridePaymentForm changeCodeDialog = new ManualOverridePaymentForm())
            {
                changeCodeDialog.ApplicationNumber = dataModel.ApplicationNumber;
                if ((changeCodeDialog.ShowDialog() == DialogResult.OK) && changeCodeDialog.ValidCodeEntered)
                {
                    this.dataModel.FeesCalculated.OverrideCode = changeCodeDialog.CodeEntered;
                    this.dataModel.FeesCalculated.FeesCollected = 0;
                    FeeManualOverrideAudit.WriteEntry(dataModel.ApplicationNumber, changeCodeDialog.CodeEntered, IllustrationType);

                    RefreshFeesToPay();
                }
            }
        }

        /// <summary>
        /// Cardholder details come from the applicant chosen on the fees tab and are null when no
        /// applicant resolves. The amount charged is the current fees to pay, and the property sent
        /// is always index 0.
        /// </summary>
        private void btnFeesPayNow_Click(object sender, EventArgs e)
        {
            IPersonalDetails personalDetails;
            IApplicantAddressInfo addressInfo;
            this.GetCardholderPersonalAndAddressInfo(out personalDetails, out addressInfo);

            var wasSuccessful = WorldPayPaymentCollector.CollectPaymentModally(PaymentCategory.Fees,
                dataModel.ApplicationNumber,
                dataModel.RouteOrNetworkId,
                ((decimal)dataModel.FeesCalculated.FeesToPay),
                dataModel.Properties[0],//assume this always property 0? as BTL only 1 property
                personalDetails,
                addressInfo,
                dataModel.Applicants[Applicant1Index].PersonalDetails);

            // On success the whole amount due is marked as collected. When that amount is above
            // zero, the refresh then disables the cardholder group and both fee buttons.
            if (wasSuccessful)
            {
                this.dataModel.FeesCalculated.FeesCollected = this.dataModel.FeesCalculated.FeesToPay;

                RefreshFeesToPay();
            }
        }

        // find which of the two applicants this fee is being charged to
        // and populate the appropriate address data
        private void GetCardholderPersonalAndAddressInfo(out IPersonalDetails personalDetails, out IApplicantAddressInfo addressInfo)
        {
            // Both outputs start as null and stay null when no cardholder applicant is resolved.
            personalDetails = null;
            addressInfo = null;

            // audit #425	We determine the applicant to use for card payment by 
            // checking which one has been selected on this tab.
            var applicant = GetApplicantForSelectedCardHolder();
            if (applicant != null)
            {
                addressInfo = applicant.CurrentAddress;
                personalDetails = applicant.PersonalDetails;
            }
        }

        /// <summary>
        /// Returns null when the cardholder group is disabled, when neither applicant is checked,
        /// or when the applicant list is too short for the chosen applicant.
        /// </summary>
        private IFAFApplicant GetApplicantForSelectedCardHolder()
        {
            IFAFApplicant applicant = null;
            if (tabFeesUserControl.grpFeesCardholder.Enabled)
            {
                if (tabFeesUserControl.grpFeesCardholder.Applicant1Checked)
                {
                    if (dataModel.Applicants.Count > 0)
                    {
                        applicant = dataModel.Applicants[Applicant1Index];
                    }
                }
                else if (tabFeesUserControl.grpFeesCardholder.Applicant2Checked)
                {
                    if (dataModel.Applicants.Count > 1)
                    {
                        applicant = dataModel.Applicants[Applicant2Index];
                    }
                }
            }

            return applicant;
        }

        /// <summary>
        /// Recomputes fees to pay, shows the amount, collected value and override code, and passes
        /// each matching XML node to validation. It then sets visibility and enablement from the
        /// new state.
        /// </summary>
        private void RefreshFeesToPay()
        {
            if (this.dataModel == null)
            {
                return;
            }

            this.dataModel.FeesCalculated.FeesToPay = this.dataModel.FeesCalculated.CalculateFeesToPay();

            tabFeesUserControl.txtFeesToPay.Text = Convert.ToString(dataModel.FeesCalculated.FeesToPay);
            tabFeesUserControl.txtFeesCollected.Text = Convert.ToString(dataModel.FeesCalculated.FeesCollected);
            tabFeesUserControl.txtFeesOverrideCode.Text = dataModel.FeesCalculated.OverrideCode;
            validationManager.formDataChange(fafMgr.getNode("field[@name='txtFeesToPay']"));
            validationManager.formDataChange(fafMgr.getNode("field[@name='txtFeesCollected']"));
            validationManager.formDataChange(fafMgr.getNode("field[@name='txtFeesOverrideCode']"));

            // manual override and pay buttons visible only when fees are due
            var feesDue = this.dataModel.FeesCalculated.FeesToPay > 0.0;

            // have card holder selection made?
            var isFeeApplicantSelectionComplete =
                tabFeesUserControl.grpFeesCardholder.Applicant1Checked ||
                tabFeesUserControl.grpFeesCardholder.Applicant2Checked ||
                tabFeesUserControl.grpFeesCardholder.NeitherChecked;

            var noOverrideCodeEntered = xmlData.IsNullOrEmpty(this.dataModel.FeesCalculated.OverrideCode);
            // Collected fees are doubles, so anything below 0.000001 counts as nothing collected.
            var noFeesCollected = this.dataModel.FeesCalculated.FeesCollected < 0.000001;

            // The cardholder question is in scope only when fees are due, and can be edited only
            // until a payment or override has been recorded.
            this.setFieldScope(tabFeesUserControl.lblFeesCardholder, tabFeesUserControl.grpFeesCardholder, feesDue);
            tabFeesUserControl.grpFeesCardholder.Enabled = (noFeesCollected && noOverrideCodeEntered);

            // The second applicant option is offered only when there is more than one applicant.
            tabFeesUserControl.grpFeesCardholder.HaveApplicant2 = (dataModel.Applicants.Count > 1);

            tabFeesUserControl.btnFeesManualOverride.Visible = feesDue;
            tabFeesUserControl.btnFeesPayNow.Visible = feesDue;
            // The buttons are visible whenever fees are due, but enabled only with a cardholder
            // answer (Neither counts), no prior payment or override, and a payment method chosen
            // for every fee of every property.
            var feeButtonsEnabled = isFeeApplicantSelectionComplete && noFeesCollected && noOverrideCodeEntered && HaveSelectedAllFeePaymentMethods();
            tabFeesUserControl.btnFeesManualOverride.Enabled = feeButtonsEnabled;
            tabFeesUserControl.btnFeesPayNow.Enabled = feeButtonsEnabled;
        }

        /// <summary>
        /// Returns false if any property still has NoChoiceMade for its application, arrangement or
        /// valuation fee method. With no properties it returns true.
        /// </summary>
        private bool HaveSelectedAllFeePaymentMethods()
        {
            var yetToSelect = false;
            foreach (Shared.Model.Property property in this.dataModel.Properties)
            {
                var md = property.MortgageDetails;
                var someMethodsNotChanged =
                    md.Fees.ApplicationFeeMethod == FeePaymentMethod.NoChoiceMade ||
                    md.Fees.ArrangementFeeMethod == FeePaymentMethod.NoChoiceMade ||
                    md.Fees.ValuationFeeMethod == FeePaymentMethod.NoChoiceMade;
                if (someMethodsNotChanged)
                {
                    yetToSelect = true;
                }
            }

            // when yet to select, don't allow the payment buttons to be enabled
            return !yetToSelect;
        }

        /// <summary>
        /// Returns null when fafMgr is null, through the null-conditional operator.
        /// </summary>
        public XmlDocument FormData => fafMgr?.GetFormData();

        public string FormID
        {
            get { return m_formID; }
        }

        public ModelBase Model
        {
            get { return _frameworkModel; }
        }

        public XmlNode getNode(string xPath)
        {
            return fafMgr.getNode(xPath);
        }

        public BriterioTabControl getTabControl()
        {
            return tabControl;
        }

        public object GetTabManager()
        {
            return tabManager;
        }

        /// <summary>
        /// Built once, from the main tab labels (the generated property tabs included) and the
        /// controls of every tab page.
        /// </summary>
        public Hashtable GetControlDictionary()
        {
            // After the first build the cached table is returned, so controls added later are not
            // in it.
            if (_ctlDictionary == null)
            {
                _ctlDictionary = new Hashtable();
                foreach (DictionaryEntry mainTabLabel in m_mainTabLabels)
                {
                    // Hashtable.Add throws ArgumentException on a duplicate key.
                    _ctlDictionary.Add(mainTabLabel.Key, mainTabLabel.Value);
                }
                foreach (BriterioTabPageControl page in tabControl.AllTabPages)
                {
                    DorraBex.Client.Utilities.FormUtils.AddControlsToDictionary(_ctlDictionary, page.Controls, "");
                }
            }
            return _ctlDictionary;
        }

        /// <summary>
        /// FormClosing is raised after Save whether or not the save worked, because Save returns
        /// nothing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save(true);

            if (FormClosing != null)
            {
                FormClosing(this, EventArgs.Empty);
            }
        }

        public void Save(bool notifyUser)
        {
            // Focus moves first so any pending edit is validated and written before the save.
            btnNextStep.Focus();

            // XML repairs run before the save so the saved document includes them.
            FixXmlDefects();

            bool success = false;
            try
            {
                Logging.Log.InfoFormat("Save BTL Full App {0}", m_formID);

                // m_formID is passed by ref so saveForm can set it, and the log lines after it use
                // the resulting id. The model's error state is passed in with the save.
                if (fafManager.saveForm(ref m_formID, _frameworkModel.AnyItemHasErrors()))
                {
                    success = true;
                    var regService = RegistrationManager.RegistrationService;
                    // Email caches are updated only after a successful save. Each of the three
                    // subordinate slots is updated only when its user id box is filled.
                    regService.UpdateCachedCurrentUserEmailAddress(tabConfirmSaveUserControl.tbConfirmSaveEmail.Text);

                    if (!String.IsNullOrEmpty(tabConfirmSaveUserControl.tbConfirmSaveUserId1.Text))
                        regService.UpdateCachedSubordinateEmailAddress(tabConfirmSaveUserControl.tbConfirmSaveUserId1.Text, tabConfirmSaveUserControl.tbConfirmSaveEmail1.Text);
                    if (!String.IsNullOrEmpty(tabConfirmSaveUserControl.tbConfirmSaveUserId2.Text))
                        regService.UpdateCachedSubordinateEmailAddress(tabConfirmSaveUserControl.tbConfirmSaveUserId2.Text, tabConfirmSaveUserControl.tbConfirmSaveEmail2.Text);
                    if (!String.IsNullOrEmpty(tabConfirmSaveUserControl.tbConfirmSaveUserId3.Text))
                        regService.UpdateCachedSubordinateEmailAddress(tabConfirmSaveUserControl.tbConfirmSaveUserId3.Text, tabConfirmSaveUserControl.tbConfirmSaveEmail3.Text);

                    Logging.Log.InfoFormat("BTL FAF Form saved successfully ({0})", m_formID);

                    // FormSaved is raised before the success message is shown.
                    if (FormSaved != null)
                    {
                        FormSaved(this, EventArgs.Empty);
                    }

                    if (notifyUser)
                    {
                        BriterioMessageBox.Show("BTL FAF form successfully saved", "DorraBex Offline Information");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are traced, not rethrown. Whether the failure message appears depends
                // on whether saveForm had already returned true when the exception happened.
                Trace.Write(String.Format("Problem saving BTL Full App {0}\r\n{1}", m_formID, ex), "Error");
            }

            // Both a false result from saveForm and an exception thrown before it returned reach
            // this message, but only when notifyUser is set.
            if (!success && notifyUser)
            {
                BriterioMessageBox.Show("There was a problem saving the form");
            }
        }
    }
}
