/*
 * Handles tab navigation, applicant add and delete, and loan-figure events for the illustration
 * form. It keeps the on-screen controls, the form's XML nodes, the framework model and the
 * validation manager in step. Main-tab clicks for the first two applicants commit the focused
 * control's edits before handing off to shared navigation. Adding or deleting an applicant changes
 * the applicant XML, the applicant count and the visible applicant tabs together. The
 * illustration-type radio handlers reconfigure fields, subscriptions and validation scope, and
 * most data-change handlers end by clearing the chosen products so they are picked again against
 * the new figures. Opening a form pre-populates from a referenced document before Initialise and
 * initialiseForm run.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.Forms.Controls;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.XmlManager.Extensions;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.StringUtils;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.KFI
{
	public partial class KFIForm : System.Windows.Forms.Form, INROForm, IDisplayCloseMessage, IFormSavable
	{
		#region Events and Handlers
		#region Main Tabs
		/// <summary>
		/// Forces the focused control to raise LostFocus and Validated before the tab switches, so
		/// its pending value is written to the data first. The 3rd, 4th and miscellaneous tab
		/// handlers skip this step.
		/// </summary>
		private void mainTab1stApp_Clicked(object sender, EventArgs e)
		{
			// ActiveControl is null when nothing on the form has focus, and the forced events are
			// then skipped.
			if (ActiveControl != null)
			{
				FormUtils.InvokeLostFocus(ActiveControl);
				FormUtils.InvokeValidated(ActiveControl);
			}
			mainTabClick(sender, e);
		}

		/// <summary>
		/// Handler for the click of the 2nd Applicants main tab
		/// </summary>
		private void mainTab2ndApp_Clicked(object sender, EventArgs e)
		{
			// Uses the same commit-before-switch step as the first applicant tab.
			if (ActiveControl != null)
			{
				FormUtils.InvokeLostFocus(ActiveControl);
				FormUtils.InvokeValidated(ActiveControl);
			}
			mainTabClick(sender, e);
		}

		/// <summary>
		/// Handler for the click of the 3rd Applicants main tab
		/// </summary>
		private void mainTab3rdApp_Clicked(object sender, EventArgs e)
		{
			mainTabClick(sender, e);
		}

		/// <summary>
		/// Handler for the click of the 4th Applicants main tab
		/// </summary>
		private void mainTab4thApp_Clicked(object sender, EventArgs e)
		{
			mainTabClick(sender, e);
		}

		/// <summary>
		/// Switches straight to the miscellaneous tab without forcing validation of the focused
		/// control.
		/// </summary>
		private void mainTabMiscellaneous_Clicked(object sender, EventArgs e)
		{
			mainTabClick(sender, e);
		}
		#endregion

		/// <summary>
		/// Reacts only after the form has loaded. Next Step shows on every sub-tab except
		/// additional details, the borrowing tab recomputes the total loan on entry, and the
		/// personal tab re-points validation at the selected applicant.
		/// </summary>
		private void SubTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			if (!m_loaded)
				return;

			if (e.Tab == null)
				return;

			// The button is reset to visible first, so leaving the additional-details tab brings
			// it back.
			btnNextStep.Visible = true;

			switch (e.Tab.Name)
			{
				case "tabBorrowingNonHERM_2":
					calculateLoan();
					break;
				case "tabAdditionalDetails":
					btnNextStep.Visible = false;
					break;
			}

			if (e.Tab.Name.Equals("tabPersonal"))
			{
				// getNode(".") gives the applicant manager's current context node, so validation
				// follows whichever applicant is selected.
				validationManager.onContextChange(_mgrDictionary.getXmlManager("applicant").getNode("."));
			}
		}

		/// <summary>
		/// Runs when an applicant is selected. It stores the zero-based index, rebuilds the heading
		/// from that applicant's stored names, and resets the add, delete and guarantor controls
		/// for the new context.
		/// </summary>
		private void doAppClicked(System.Xml.XmlNode applicant)
		{
			_whichApplicant = m_applicantMgr.selectedIndex;
			tabPersonalUserControl.lblApplicantIsGuarantor.Visible = true;

			// If the stored names cannot be read, the heading is left as it was and selection
			// carries on.
			try
			{
				// XPath positions are one-based, so index 0 reads applicant[1].
				string forename = kfiMgr.getNodeString("applicant_list/applicant[{0}]/field[@name = 'txtForename']", _whichApplicant + 1);
				string surname = kfiMgr.getNodeString("applicant_list/applicant[{0}]/field[@name = 'txtSurname']", _whichApplicant + 1);
				SetApplicantHeaders(forename, surname);
			}
			catch (Exception)
			{
			}

			SetAddApplicantButton();
			// Delete is offered only while at least two applicants exist.
			tabPersonalUserControl.btnDeleteApplicant.Enabled = _applicantCount > 1;
			FixXmlDefects();
			ShowGuarantor();
		}

		/// <summary>
		/// Event-handler overload that rebuilds the heading from the current name text boxes.
		/// </summary>
		private void SetApplicantHeaders(object sender, EventArgs e)
		{
			SetApplicantHeaders(tabPersonalUserControl.txtForename.Text, tabPersonalUserControl.txtSurname.Text);
		}

		/// <summary>
		/// Falls back to an ordinal heading when either name is empty or only one character long.
		/// For example, forename "Jo" and surname "Li" give "Jo Li - PERSONAL DETAILS". Forename
		/// "J" for the second applicant gives "2" followed by the upper-cased suffix from
		/// Utils.GetOrdinal.
		/// </summary>
		private void SetApplicantHeaders(string forename, string surname)
		{
			if (xmlData.IsNullOrEmpty(forename) || forename.Length < 2 || xmlData.IsNullOrEmpty(surname) || surname.Length < 2)
			{
				var applicantIndex = _whichApplicant + 1;
				tabPersonalUserControl.lblHeadingPERSONAL.Text = string.Format("{0}{1} APPLICANT - PERSONAL DETAILS", applicantIndex, Utils.GetOrdinal(applicantIndex).ToUpper());
				return;
			}

			tabPersonalUserControl.lblHeadingPERSONAL.Text = string.Format("{0} {1} - PERSONAL DETAILS", forename, surname);
		}

		/// <summary>
		/// Releases the form's element hosts and managers
		/// </summary>
		private void KFIForm_Closed(object sender, EventArgs e)
		{
			// Moving focus to another control first makes the previously focused field lose focus
			// before the element hosts are torn down.
			btnNextStep.Focus();

			FormUtils.DisposeAllElementHosts(Controls);

			// The null-conditional call skips clearing when no manager dictionary exists.
			mgrDictionary?.clearDictionary();
		}

		/// <summary>
		/// Manages GUI when 'Buy to let' radio button is selected
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbBuyToLet_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires on both check and uncheck. This guard stops a repeat of setup
			// and subscriptions when the type is already buy-to-let.
			if (IllustrationType == DataModel.Enums.IllustrationType.BuyToLet)
				return;

			IllustrationType = DataModel.Enums.IllustrationType.BuyToLet;

			//set visiblity
			tabIllustration2.Visible = true;

			//add a subscriber to purchase price
			textBoxManager m_ctrlPurchasePrice = mgrDictionary.getFieldManager("purchase_price") as textBoxManager;

			// Route and repayment-method filters are refreshed for the new type before the fields
			// are reconfigured.
			FilterRoutes();
			RefreshRepaymentMethodFilter();
			//Buy-to-let RALDARO illustration
			if (tabIllustration1UserControl.rbBuyToLet.Checked)
			{
				tabPersonalUserControl.txtAge.Visible = false;
				tabPersonalUserControl.lblAge.Visible = false;

				ShowGuarantor(false, false);
				ShowIsConsumerBuyToLet(true);

				// Validating the purchase price now calls purchasePriceChanged, which refreshes
				// fees and clears products.
				m_ctrlPurchasePrice.SubscribeFieldValidated(new cxSelectorSearchHandler(purchasePriceChanged));
				
				enableForm();

				//dont want to allow these fields to be populated
				tabBorrowingNonHERM_2UserControl.txtUnsecuredLoan.Enabled = false;
				// The unsecured loan is not allowed for buy-to-let, so the controls here and the
				// XML nodes below are blanked. This stops stale amounts reaching calculation or
				// validation.
				tabBorrowingNonHERM_2UserControl.txtUnsecuredLoanTerm.Text = String.Empty;
				tabBorrowingNonHERM_2UserControl.txtUnsecuredLoan.Text = String.Empty;

				if (kfiMgr != null)
				{
					XmlNode unsecuredAmount = kfiMgr.getNode("field[@name='txtUnsecuredLoan']");
					XmlNode unsecuredTerm = kfiMgr.getNode("field[@name='txtUnsecuredLoanTerm']");

					unsecuredAmount.InnerText = String.Empty;
					unsecuredTerm.InnerText = String.Empty;

					// Takes the term out of validation scope and reports the blank amount, so
					// dependent rules rerun on the empty value.
					validationManager.ObsoleteSetInScopeAttribute(unsecuredTerm, false);
					validationManager.formDataChange(unsecuredAmount);
				}

				// Rebuilds the applicant tabs for the current count without moving focus.
				DisplayApplicantTabs(false);

				validationManager.ObsoleteSetFieldScope(tabPremiumsUserControl.txtPaymentProtection, true);
				tabPremiumsUserControl.lblPaymentProtection.Visible = true;
				// Re-applies the rule that keeps cashback and free legal services mutually
				// exclusive, using the loan model and the cashback question.
				SharedFormValidationRules.SetCashBackAndFreeLegalsExclusivity(_dataModel.Loan, ShouldAskAboutCashbackIncentives(), tabBorrowingNonHERM_2UserControl.ynCashbackIncentive, tabBorrowingNonHERM_2UserControl.lblCashbackIncentive, tabBorrowingNonHERM_2UserControl.ynFreeLegalService, kfiMgr, validationManager, _errorBinder);
			}
			else
			{
				// Reached when the buy-to-let radio is being unchecked, so unsecured loan entry is
				// allowed again.
				tabBorrowingNonHERM_2UserControl.txtUnsecuredLoan.Enabled = true;
			}

			// Re-applies the online-submission state, because the reconfiguration above may have
			// changed which fields are in scope.
			if (tabBorrowingNonHERM_2UserControl.ynCompletedOnline.YesChecked)
			{
				ApplicationSubmittedOnline(tabBorrowingNonHERM_2UserControl.ynCompletedOnline);
			}
			else
			{
				ApplicationNotSubmittedOnline();
			}

			// Dropping the filter and the products makes product selection rebuild for the new
			// illustration type.
			m_ProductFilter = null;
			ClearProducts();

			if (tabIllustration1UserControl.rbBuyToLet.Checked)
			{
				SetDirectValuationControls();
			}

			// The free legal service wording depends on both the remortgage choice and the
			// buy-to-let choice.
			var isRemortgage = tabIllustration2UserControl.newLoanOrRemortgage.RemortgageChecked;
			tabBorrowingNonHERM_2UserControl.lblFreeLegalService.Text = SharedFormValidationRules.GetFreeLegalWording(isRemortgage, tabIllustration1UserControl.rbBuyToLet.Checked);
		}

		/// <summary>
		/// Manages GUI when together radio button is selected
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbTogether_CheckedChanged(object sender, System.EventArgs e)
		{
			// Residential counterpart of the buy-to-let handler, guarded the same way against
			// repeat setup.
			if (IllustrationType == DataModel.Enums.IllustrationType.Residential)
				return;

			IllustrationType = DataModel.Enums.IllustrationType.Residential;

			//set visiblity
			tabIllustration2.Visible = true;

			// The valuation manager is wired to valuationTypeChanged below, so a change of
			// valuation type refreshes fees.
			xmlFilteredListManager m_ctrlValuation = (xmlFilteredListManager)mgrDictionary.getXmlManager("valuation");
			textBoxManager m_ctrlPurchasePrice = (textBoxManager)mgrDictionary.getFieldManager("purchase_price");

			FilterRoutes();
			RefreshRepaymentMethodFilter();
			//Together RALDARO illustration
			if (tabIllustration1UserControl.rbTogether.Checked)
			{
				tabPersonalUserControl.txtAge.Visible = false;
				tabPersonalUserControl.lblAge.Visible = false;
				
				m_ctrlPurchasePrice.SubscribeFieldValidated(new cxSelectorSearchHandler(purchasePriceChanged));
				m_ctrlValuation.FieldValidated += new xmlManagerActionEventHandler(valuationTypeChanged);
				
				enableForm();

				DisplayApplicantTabs(false);
				validationManager.ObsoleteSetFieldScope(tabPremiumsUserControl.txtPaymentProtection, true);
				tabPremiumsUserControl.lblPaymentProtection.Visible = true;

				// The guarantor question uses ShowGuarantor's default display, and the consumer
				// buy-to-let question is hidden.
				ShowGuarantor();
				ShowIsConsumerBuyToLet(false);

				//Clear unseccured loan amount and term
				XmlNode unsecuredAmount = kfiMgr.getNode("field[@name='txtUnsecuredLoan']");
				XmlNode unsecuredTerm = kfiMgr.getNode("field[@name='txtUnsecuredLoanTerm']");
				// Blanks the stored unsecured amount and term for the residential illustration.
				unsecuredAmount.InnerText = String.Empty;
				unsecuredTerm.InnerText = String.Empty;

				SharedFormValidationRules.SetCashBackAndFreeLegalsExclusivity(_dataModel.Loan, ShouldAskAboutCashbackIncentives(), tabBorrowingNonHERM_2UserControl.ynCashbackIncentive, tabBorrowingNonHERM_2UserControl.lblCashbackIncentive, tabBorrowingNonHERM_2UserControl.ynFreeLegalService, kfiMgr, validationManager, _errorBinder);
			}

			if (tabBorrowingNonHERM_2UserControl.ynCompletedOnline.YesChecked)
			{
				ApplicationSubmittedOnline(tabBorrowingNonHERM_2UserControl.ynCompletedOnline);
			}
			else
			{
				ApplicationNotSubmittedOnline();
			}

			m_ProductFilter = null;
			ClearProducts();

			//hide outstanding balance
			tabBorrowingNonHERM_2UserControl.lblOutstandingBalance.Visible = false;
			// The outstanding balance is hidden and taken out of validation scope whether the
			// radio was checked or unchecked.
			validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtOutstandingBalance, false);

			if (tabIllustration1UserControl.rbTogether.Checked)
			{
				SetDirectValuationControls();
			}

			var isRemortgage = tabIllustration2UserControl.newLoanOrRemortgage.RemortgageChecked;
			tabBorrowingNonHERM_2UserControl.lblFreeLegalService.Text = SharedFormValidationRules.GetFreeLegalWording(isRemortgage, tabIllustration1UserControl.rbBuyToLet.Checked);
		}

		/// <summary>
		/// Set form controls to enabled
		/// </summary>
		private void enableForm()
		{
			// Unlocks navigation and saving once an illustration type is chosen. It then
			// recalculates control scope and restarts contextual help against the reconfigured
			// controls.
			btnNextStep.Enabled = true;
			btnPreviousStep.Enabled = true;

			((IShowForm)MdiParent).EnableSave(true);
			((IShowForm)MdiParent).EnableSaveAndClose(true);
			mainTab1stApp.Enabled = true;
			mainTabBorrowing.Enabled = true;
			mainTabFees.Enabled = true;
			mainTabProduct.Enabled = true;
			mainTabMiscellaneous.Enabled = true;

			SetControlScope();

			//restart contextual help events
			_contextualInfo.Detach();
			_contextualInfo.Attach();
		}


		/// <summary>
		/// AIP Button Click
		/// </summary>

		private void rbAIP_Click(object sender, System.EventArgs e)
		{
			// Only a new form that has not been generated (empty m_formID, m_generated false) may
			// switch reference source. Choosing AIP enables only the AIP reference and hides the
			// illustration-type group.
			if (m_formID == string.Empty && !m_generated)
			{
				tabIllustration1UserControl.kfiRef.Enabled = false;
				tabIllustration1UserControl.grpIllustrationType.Visible = false;
				tabIllustration1UserControl.aipRef.Enabled = true;
			}
		}

		/// <summary>
		/// KFI Button Click
		/// </summary>

		private void rbKFI_Click(object sender, System.EventArgs e)
		{
			if (m_formID == string.Empty && !m_generated)
			{
				tabIllustration1UserControl.aipRef.Enabled = false;
				tabIllustration1UserControl.grpIllustrationType.Visible = false;
				tabIllustration1UserControl.kfiRef.Enabled = true;
			}
		}

		/// <summary>
		/// New Button Click
		/// </summary>
		private void rbNew_Click(object sender, System.EventArgs e)
		{
			// The New option disables both reference inputs, leaving nothing to pre-populate from.
			tabIllustration1UserControl.kfiRef.Enabled = false;
			tabIllustration1UserControl.aipRef.Enabled = false;
		}

		/// <summary>
		/// Changes when secured or unsecured loan is changed
		/// </summary>
		private void calculateLoan()
		{
			// Total loan is secured plus unsecured, and empty boxes count as zero. Secured comes
			// from txtSecuredLoanAmount when that node is in scope, from txtTotalSecuredLoan when
			// the part-and-part node is, and is otherwise 0. For example, 150000 secured and 20000
			// unsecured write "170000".
			int securedLoan = 0;

			//is first mortgage raldaro - thus secured_amount has attributes charge_amount and charge_status
			// if charge_status = 1, 1st mtg is empty, secured_amount node = ''
			if (_nodeSecuredLoan.IsInScope())
			{
				if (tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount.Text != "")
				{
					securedLoan = int.Parse(tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount.Text);
				}



			}
			//first mortgage is part-and-part.
			else if (_nodeSecuredLoanPartAndPart.IsInScope())
			{
				if (tabBorrowingNonHERM_2UserControl.txtTotalSecuredLoan.Text != "")
				{
					securedLoan = int.Parse(tabBorrowingNonHERM_2UserControl.txtTotalSecuredLoan.Text);
				}
			}

			int unsecuredLoan = 0;

			//part and part, unsecured loan amount
			if (tabBorrowingNonHERM_2UserControl.txtUnsecuredLoan.Text != "")
			{
				unsecuredLoan = int.Parse(tabBorrowingNonHERM_2UserControl.txtUnsecuredLoan.Text);
			}

			//set total loan text box to total loan
			tabBorrowingNonHERM_2UserControl.txtTotalLoan.Text = (securedLoan + unsecuredLoan).ToString();
		}

		/// <summary>
		/// calculates the total secured loans and updates two underlying xml nodes.
		/// </summary>
		private void calculateSecuredLoan()
		{
			//txtCapitalAndInterest and txtInterestOnly just act as input fields for first mortgage.
			//total_loan_amount is the output. If value = 0, we assume that total_loan_amount node is the one that
			//the user has entered the amount into. So therefore we don't overwrite anything.
			int calculatedCapitalAndInterest = 0;
			// Sums the two first-mortgage parts, so 100000 plus 50000 writes 150000 to the total
			// box. The total box is written first because the copy into txtSecuredLoanAmount reads
			// it.
			int calculatedInterestOnly = 0;

			if (tabBorrowingNonHERM_2UserControl.txtCapitalAndInterest.Text != "")
			{
				calculatedCapitalAndInterest = int.Parse(tabBorrowingNonHERM_2UserControl.txtCapitalAndInterest.Text);
			}

			if (tabBorrowingNonHERM_2UserControl.txtInterestOnly.Text != "")
			{
				calculatedInterestOnly = int.Parse(tabBorrowingNonHERM_2UserControl.txtInterestOnly.Text);
			}

			tabBorrowingNonHERM_2UserControl.txtTotalSecuredLoan.Text = (calculatedCapitalAndInterest + calculatedInterestOnly).ToString();

			if ((calculatedCapitalAndInterest + calculatedInterestOnly) > 0)
			{
				tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount.Text = tabBorrowingNonHERM_2UserControl.txtTotalSecuredLoan.Text;

				// Updates the XML node, then the framework model's first loan element (parsed back
				// from the node text), then validation, in that order.
				_nodeSecuredLoan.InnerText = tabBorrowingNonHERM_2UserControl.txtSecuredLoanAmount.Text;
				_frameworkModel.Mortgages[0].LoanElements[0].Amount = StringAs.Decimal(_nodeSecuredLoan.InnerText);
				validationManager.formDataChange(_nodeSecuredLoan);

				_nodeSecuredLoanPartAndPart.InnerText = tabBorrowingNonHERM_2UserControl.txtTotalSecuredLoan.Text;
				validationManager.formDataChange(_nodeSecuredLoanPartAndPart);
			}

			//do the business rule recalc asap
			productFilterRequired = true;
			calculateLoan();
			RefreshFees();
		}

		#region Event handlers on secured items
		/// <summary>
		/// Handler for the validated event on txtSecuredLoanAmount.
		/// Controls recalculating the loan
		/// </summary>
		private void txtSecuredLoanAmount_Validated(object sender, EventArgs e)
		{
			// Recomputes the total when the secured amount is committed.
			calculateLoan();
		}

		/// <summary>
		/// Handler for the validated event on txtUnsecuredLoan.
		/// Controls recalculating the loan
		/// </summary>
		private void txtUnsecuredLoan_Validated(object sender, EventArgs e)
		{
			calculateLoan();
		}

		/// <summary>
		/// Handler for the validated event on txtCapitalAndInterest.
		/// Controls recalculating the secured loan.
		/// </summary>
		private void txtCapitalAndInterest_Validated(object sender, EventArgs e)
		{
			// A change to either first-mortgage part recomputes the secured total and then the
			// overall total.
			calculateSecuredLoan();
		}

		/// <summary>
		/// Handler for the validated event on txtInterestOnly.
		/// Controls recalculation of secured loan
		/// </summary>
		private void txtInterestOnly_Validated(object sender, EventArgs e)
		{
			calculateSecuredLoan();
		}
		#endregion

		/// <summary>
		/// Subscribed by the residential radio handler, so fees follow the valuation type.
		/// </summary>
		private void valuationTypeChanged(System.Xml.XmlNode nodeData)
		{
			RefreshFees();
		}

		/// <summary>
		/// Clears products only when a term value is present.
		/// </summary>
		private void securedTermChanged(string securedTerm)
		{

			if (!xmlData.isNull(securedTerm))
			{
				ClearProducts();
			}
		}

		private void unsecuredTermChanged(string unsecuredTerm)
		{
			if (!xmlData.isNull(unsecuredTerm))
			{
				ClearProducts();
			}
		}

		/// <summary>
		/// Records the new oldest age reported by dobChanged.
		/// </summary>
		private void oldestAgeChanged(int oldAge)
		{
			if (oldAge != _oldestAge)
			{
				_oldestAge = oldAge;
			}
		}

		/// <summary>
		/// Parses the youngest age, using 0 when it is null. It then raises the oldest age to at
		/// least the youngest: oldest 0 and youngest 34 leave both at 34.
		/// </summary>
		private void youngestAgeChanged(string strAge)
		{
			_youngestAge = 0;

			if (!xmlData.isNull(strAge))
			{
				_youngestAge = int.Parse(strAge);
			}

			if (_oldestAge < _youngestAge)
				_oldestAge = _youngestAge;
		}

		private void outstandingBalanceChanged(string strOutstandingBalance)
		{
			if (!xmlData.isNull(strOutstandingBalance))
			{
				ClearProducts();
			}

		}
		/// <summary>
		/// Ignored until loaded, so filling the field during setup does not clear products.
		/// </summary>
		private void txtUnsecuredLoan_TextChanged(object sender, EventArgs e)
		{
			if (m_loaded)
			{
				unsecuredLoanChanged(tabBorrowingNonHERM_2UserControl.txtUnsecuredLoan.Text);
			}
		}
		/// <summary>
		/// A positive amount shows the term label and brings the term into scope. Zero or
		/// non-numeric text, which ConvertToInt turns into 0, hides it. The absolute "//" path then
		/// reports the current applicant's title node to validation.
		/// </summary>
		private void unsecuredLoanChanged(string strUnsecuredLoan)
		{
			if (!xmlData.isNull(strUnsecuredLoan))
			{
				int amount = Utils.ConvertToInt(strUnsecuredLoan, 0);

				//part and part 
				if (amount > 0)
				{
					tabBorrowingNonHERM_2UserControl.lblUnsecuredLoanTerm.Visible = true;
					validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtUnsecuredLoanTerm, true);
				}
				else
				{
					tabBorrowingNonHERM_2UserControl.lblUnsecuredLoanTerm.Visible = false;
					validationManager.ObsoleteSetFieldScope(tabBorrowingNonHERM_2UserControl.txtUnsecuredLoanTerm, false);
				}

				validationManager.formDataChange(kfiMgr.getNode(string.Format("//applicant_list/applicant[{0}]/field[@name='cboTitle']", _whichApplicant + 1)));
			}

			// Products are cleared after load even when the amount is null.
			if (m_loaded)
			{
				ClearProducts();
			}
		}
		private void securedLoanChanged(string strSecuredLoan)
		{
			// The model amount is read from the secured loan node text, not from the parameter.
			_frameworkModel.Mortgages[0].LoanElements[0].Amount = StringAs.Decimal(_nodeSecuredLoan.InnerText);

			ClearProducts();
		}

		private void purchasePriceChanged(string strPrice)
		{
			if (!xmlData.isNull(strPrice))
			{
				// Fees are refreshed only for a non-null price, but products are cleared either
				// way.
				RefreshFees();
			}

			ClearProducts();
		}
		#endregion

		#region Application DOB change handler
		/// <summary>
		/// Handler for DOB changed. Recalculates the age of each applicant
		/// </summary>
		/// <param name="dobValue"></param>
		private void dobChanged(string dobValue)
		{
			//get the current applicant age from the fact find current date
			DateTime lendableAgeDate = Utils.GetDateFromString(_nodeCurrentDate.InnerText).Date;

			// When the stored fact-find date comes back as DateTime.MinValue, today's date is used
			// for ages instead.
			if (lendableAgeDate == DateTime.MinValue)
				lendableAgeDate = DateTime.Now;

			string dob = dobValue;
			DateTime dt;
			int age = 0;
			int applicantAge = 0;
			int maxApplicantAge = 0;

			xmlDataManager m_populator = mgrDictionary.getXmlManager("kfiForm");

			//each applicant 
			XmlNode applicantList = m_populator.getNode("applicant_list");

			int i = 0;
			// Walks every applicant. The selected one uses the new dobValue if it is a date, and
			// the others use their stored dteDOB. An age is computed only for text longer than 8
			// characters with a year of 1800 or later; otherwise it stays 0.
			foreach (XmlNode child in applicantList.ChildNodes)
			{
				if (i == _whichApplicant && Utils.IsDate(dobValue))
				{
					dob = dobValue;
				}
				else
				{
					dob = child.SelectSingleNode("field[@name='dteDOB']").InnerText;
				}

				dt = Utils.GetDateFromString(dob);
				age = 0;

				if (dob.Length > 8 && dt.Year >= 1800)
				{
					age = Utils.CalculateAge(dt, lendableAgeDate);

					// applicantAge 0 means no minimum yet, so the first valid age sets it. For
					// ages 40 and 35 the minimum is 35 and the maximum 40, and applicants with age
					// 0 are left out.
					if (age < applicantAge || applicantAge == 0)
						applicantAge = age;
					if (age > maxApplicantAge)
						maxApplicantAge = age;
				}

				//update the age fields


				if (i == _whichApplicant)
					tabPersonalUserControl.txtAge.Text = age.ToString();

				// Every applicant's stored age, including 0 for a missing date of birth, is
				// rewritten and reported to validation.
				XmlNode currentAge = child.SelectSingleNode("field[@name='txtAge']");
				currentAge.InnerText = age.ToString();
				validationManager.formDataChange(currentAge);
				i++;
			}

			// Oldest is set first so that youngestAgeChanged can raise it to the youngest if
			// needed.
			oldestAgeChanged(maxApplicantAge);
			youngestAgeChanged(applicantAge.ToString());
		}

		/// <summary>
		/// Adds a new applicant to the model
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAddApplicant_Click(object sender, EventArgs e)
		{
			// Adds an applicant node and increments the count. The framework model gains a second
			// applicant only when it holds exactly one.
			xmlDataManager applicantManager = mgrDictionary.getXmlManager("applicant");

			applicantManager.addNew();

			int prevApplicantCount = _applicantCount;
			_applicantCount++;

			if (_frameworkModel.Applicants.Count == 1)
				_frameworkModel.Applicants.Add();

			DisplayApplicantTabs(true);

			SetAddApplicantButton();

			tabPersonalUserControl.btnDeleteApplicant.Enabled = true;

			ClearProducts();

			// Going from two to three applicants warns the user and sets online completion to No,
			// because online submission accepts at most two applicants.
			if (prevApplicantCount == 2 && _applicantCount == 3)
			{
				BriterioMessageBox.Show("This Illustration cannot be associated with a DIP or Full App to be submitted online if there are more than two applicants.", "DorraBex Online");
				tabBorrowingNonHERM_2UserControl.ynCompletedOnline.NoChecked = true;
			}
			// Redisplays validation results from the document root so the new applicant's required
			// fields show.
			XmlNode Applicant = kfiMgr.getNode("/");
			tabManager.displayValidationResults(Applicant);

			FixXmlDefects();
		}

		/// <summary>
		/// Updates add applicant button state
		/// </summary>
		private void SetAddApplicantButton()
		{

			// Disables Add at four applicants, or at two when the application is submitted online.
			// It never re-enables the button; DeleteApplicant does that.
			bool appSubmittedOnline = true;
			appSubmittedOnline = tabBorrowingNonHERM_2UserControl.ynCompletedOnline.YesChecked;


			if (_applicantCount >= 4 || (_applicantCount >= 2 & appSubmittedOnline))
			{
				tabPersonalUserControl.btnAddApplicant.Enabled = false;
			}
		}

		/// <summary>
		/// Sets given main tab to the focus
		/// </summary>
		/// <param name="mainTab"></param>
		private void setMainTabFocus(TabLabel mainTab)
		{
			try
			{
				// Simulates a click on the tab label; any exception is written to the console and
				// otherwise ignored.
				mainTab.lblTab_Click(null, null);
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.ToString());
			}
		}
		#endregion

		/// <summary>
		/// Display the required applicant main tabs for the selected number of applicant(s)
		/// </summary>
		private void DisplayApplicantTabs(bool bSetFocus)
		{
			// Hides the 2nd to 4th applicant tabs and places borrowing after illustration, then
			// re-shows applicant tabs in order for the current count. With a count of 3, the 2nd
			// and 3rd reappear and focus goes to the 3rd.
			TabLabel focusTab = mainTab1stApp;

			// Remove all but the first tab to reinstate implicitly 
			tabManager.HideMainTab(mainTab4thApp);
			tabManager.HideMainTab(mainTab3rdApp);
			tabManager.HideMainTab(mainTab2ndApp);

			tabManager.MoveMainTab(mainTabBorrowing, mainTabIllustration.Index + 1);

			if (_applicantCount > 1)
			{
				tabManager.ShowMainTab(mainTab2ndApp, mainTab1stApp.Index + 1, true);
				focusTab = mainTab2ndApp;

				if (_applicantCount > 2)
				{
					tabManager.ShowMainTab(mainTab3rdApp, mainTab2ndApp.Index + 1);
					focusTab = mainTab3rdApp;

					if (_applicantCount > 3)
					{
						tabManager.ShowMainTab(mainTab4thApp, mainTab3rdApp.Index + 1, true);
						focusTab = mainTab4thApp;
						// Maximum 4 tabs, so disable the add box!
						tabPersonalUserControl.btnAddApplicant.Enabled = false;
					}
				}
			}

			// Captions read "applicant details" for a single applicant and "3rd applicant details"
			// when the third is the last.
			mainTab1stApp.TabText = _applicantCount == 1 ? "applicant details" : "1st applicant";
			mainTab3rdApp.TabText = _applicantCount == 3 ? "3rd applicant details" : "3rd applicant";

			// Enable / Disable each tab
			TabManager.setMainTabOptionScope(mainTab2ndApp, _applicantCount > 1);
			TabManager.setMainTabOptionScope(mainTab3rdApp, _applicantCount > 2);
			TabManager.setMainTabOptionScope(mainTab4thApp, _applicantCount > 3);

			if (bSetFocus)
			{
				setMainTabFocus(focusTab);
			}
		}
		#region Guarantor
		private void ynApplicantIsGuarantor_Clicked()
		{
			// The guarantor address panel is in validation scope only while the answer is Yes.
			validationManager.ObsoleteSetFieldContainerScope(tabPersonalUserControl.pnlGuarantorAddress, tabPersonalUserControl.ynApplicantIsGuarantor.YesChecked, true);

			tabPersonalUserControl.btnValidateHomeAddress.Visible = tabPersonalUserControl.ynApplicantIsGuarantor.YesChecked;
			tabPersonalUserControl.lblAddressSearchNote.Visible = tabPersonalUserControl.ynApplicantIsGuarantor.YesChecked;

			// Clears products only after load, for the second applicant (index 1), and only when
			// the stored answer actually changes.
			if (m_loaded && CurrentApplicantIndex == 1 && m_applicant2IsGurantor != tabPersonalUserControl.ynApplicantIsGuarantor.YesChecked)
			{
				m_applicant2IsGurantor = tabPersonalUserControl.ynApplicantIsGuarantor.YesChecked;
				ClearProducts();
			}
		}
		#endregion

		private void KFIForm_Activated(object sender, EventArgs e)
		{
			//check save status.
			CheckIfSaveAllowed();
		}

		/// <summary>
		/// Enables the save menu buttons when saving is allowed
		/// </summary>
		public bool CheckIfSaveAllowed()
		{
			// Turns save on only after Open Form has been disabled. For a new form a buy-to-let or
			// residential type must also be chosen. It returns whether save was enabled and never
			// disables it.
			if (tabIllustration1UserControl.btnOpenForm.Enabled == false)
			{
				if (tabIllustration1UserControl.rbNew.Checked)
				{
					if (tabIllustration1UserControl.rbBuyToLet.Checked || tabIllustration1UserControl.rbTogether.Checked)
					{
						((IShowForm)MdiParent).EnableSave(true);
						((IShowForm)MdiParent).EnableSaveAndClose(true);
						return true;
					}
					return false;
				}

				((IShowForm)MdiParent).EnableSave(true);
				((IShowForm)MdiParent).EnableSaveAndClose(true);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Click event handler for delete applicant button.
		/// </summary>
		private void btnDeleteApplicant_Click(object sender, EventArgs e)
		{
			DeleteApplicant(true);
		}

		/// <summary>
		/// Deletes the last applicant
		/// </summary>
		private void DeleteApplicant(bool setFocus)
		{
			// Removes the framework model's second applicant only when both the model and the form
			// count hold exactly two.
			if (_frameworkModel.Applicants.Count == 2 && _applicantCount == 2)
			{
				_frameworkModel.Applicants.Remove(_frameworkModel.Applicants[1]);
			}

			if (!m_applicantMgr.delete())
				BriterioMessageBox.Show("ERROR removing applicant", "DorraBex Online", MessageBoxButtons.OK);
			else
			{
				// On a successful delete the count drops, the tabs are rebuilt, Delete is disabled
				// below two applicants, and Add is re-enabled.
				_applicantCount--;

				DisplayApplicantTabs(setFocus);

				if (_applicantCount < 2)
				{
					tabPersonalUserControl.btnDeleteApplicant.Enabled = false;
				}

				tabPersonalUserControl.btnAddApplicant.Enabled = true;
			}
			// Products are cleared whether or not the delete succeeded.
			ClearProducts();
		}
		private void btnOpenForm_Click(object sender, EventArgs e)
		{
			// Loads reference data. An already-open document only needs save turned on; otherwise
			// pre-population runs from the DIP or Illustration reference chosen, or the reference
			// is cleared for a new form.
			ReferenceDataManager refDataManager = ReferenceDataManager.GetReferenceDataManager();
			_referenceData = refDataManager.GetData("self::*");

			formLoadResult loadResult = formLoadResult.Success;

			if (_docIsOpen)
			{
				((IShowForm)MdiParent).EnableSave(true);
				((IShowForm)MdiParent).EnableSaveAndClose(true);
			}
			else
			{
				// Disabled before loading; a not-found or load failure in pre-population turns it
				// back on.
				tabIllustration1UserControl.btnOpenForm.Enabled = false;

				string formID = m_formID;

				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				if (tabIllustration1UserControl.rbAIP.Checked)
				{
					// A false return means the reference was not found or its type is refused. The
					// handler then stops without initialising.
					if (!PrePopulateFromDip(ref loadResult))
						return;
				}
				else if (tabIllustration1UserControl.rbKFI.Checked)
				{
					if (!PrePopulateFromKfi(ref loadResult))
						return;
				}
				else
				{
					tabIllustration1UserControl.kfiRef.ControlText = string.Empty;
				}

				// Double check if pre-population has been successful
				if (loadResult == formLoadResult.Success)
				{
					((IShowForm)MdiParent).EnableSave(true);
					((IShowForm)MdiParent).EnableSaveAndClose(true);


					//start form initialisation
					Initialise();

					// Initialise the form data - RALDARO style
					initialiseForm();
					// The m_formID set during pre-population is in place while Initialise and
					// initialiseForm run, and is then reset to the value captured before loading.
					m_formID = formID;
				}

				// The default cursor is restored on the path that reaches here.
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}

			// Illustration radio buttons are reconfigured on every path that reaches the end.
			ConfigureIllustrationRadioButtons();
		}

		private bool PrePopulateFromKfi(ref formLoadResult kfiTransformLoadResult)
		{
			string loadErrorMessage;
			// Resolves the typed reference number to a stored form ID; an empty result means it
			// was not found.
			string kfiID = CaseManager.GetFormIdFromRefNum(tabIllustration1UserControl.kfiRef.ControlText, "KFI");

			if (kfiID.Length == 0)
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				BriterioMessageBox.Show("Sorry, the Illustration reference number entered was not found.\nPlease check the number and try again.", "DorraBex Online", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				tabIllustration1UserControl.btnOpenForm.Enabled = true;

				return false;
			}

			Case c = _appMetaDataRepo.GetApplicationMetadata(int.Parse(kfiID));
			DataModel.Enums.IllustrationType incomingKfiType = c.FormIllustration.IllustrationType;

			//Need to prevent anyone from converting a BTL KFI to an AIP or an AIP to an FPA. 
			//it is necessary if system parameter is true to intercept the prepopulation
			//and return and inform the user. 
			if (incomingKfiType == DataModel.Enums.IllustrationType.BuyToLet && ReferenceDataManager.ObsoleteGetSystemParameterAsBool(DorraBex.Offline.Storage.ReferenceDataManager.RALDARO_DISABLE_BTL_FUNCTIONALITY))
			{
				ShowBaseOnInvalidFormTypeError("KFI");
				tabIllustration1UserControl.btnOpenForm.Enabled = true;
				return false;
			}

			string docId = "KFI" + kfiID;
			StorageManager storageManager = new StorageManager();
			// Returns true after any generate attempt. The caller reads the outcome from
			// kfiTransformLoadResult and initialises only on Success.
			kfiTransformLoadResult = PrePopulation.GenerateForm(storageManager, raldaroFormType.KFI, raldaroFormType.KFI, docId, out loadErrorMessage, m_user);
			switch (kfiTransformLoadResult)
			{
				case formLoadResult.Success:
					// On success the out string carries the new form ID rather than an error
					// message.
					m_formID = loadErrorMessage;
					break;
				case formLoadResult.TransformationFailure:
					BriterioMessageBox.Show(loadErrorMessage);
					break;
				case formLoadResult.LoadFailure:
					BriterioMessageBox.Show(string.Format("Unable to find Illustration document, reference: {0}", tabIllustration1UserControl.kfiRef.ControlText));
					// Only a load failure re-enables Open Form so another reference can be tried.
					tabIllustration1UserControl.btnOpenForm.Enabled = true;
					break;
				default:
					BriterioMessageBox.Show("An error occured while trying to load this form");
					break;
			}

			return true;
		}
	}
}
