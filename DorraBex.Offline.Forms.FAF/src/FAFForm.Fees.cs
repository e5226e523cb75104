/*
 * Handles the FAF form's fees and affordability figures, and also provides address verification
 * and control lookup. RefreshFees is the main path. It returns early until the form is loaded and
 * initialised, saves the arrangement payment method, and zeroes everything through ResetFees. It
 * then fills the application, valuation and arrangement fees from porting or from the selected
 * product, writing each fee to a textbox and to an XML node. Payment methods are then chosen from
 * the textbox values, so both paths share that logic, before the fees to pay are refreshed, the
 * form's data is validated and the payment tab recoloured.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using DorraBex.Forms.Controls.Forms;
using DorraBex.Offline;
using DorraBex.Offline.Forms.Shared.Model.Enums;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.UserData;
using DorraBex.Offline.XmlManager;
using DorraBex.Products;
using DorraBex.Utilities;
using DorraBex.Views;

using PaymentMethods = DorraBex.Offline.Forms.Shared.PaymentMethods;
using DorraBex.Offline.CaseTracking;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.FAF;
using DorraBex.Forms.Controls;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Forms.Shared.Model.FAF;
using DorraBex.Shared.Utilities;
using DorraBex.ViewModels;
using DorraBex.DataModel;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Forms.FAF
{
    #region FAFForm

    public partial class FAFForm
        : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// Passes the valuation tab's agent address textboxes to the address verifier; the second
        /// argument is null, so no control is supplied for that slot.
        /// </summary>
        private void btnValidatePropertyDescAddress_Click(object sender, System.EventArgs e)
        {
            QuickAddressWrapper.VerifyAddress(this.tabValuationUserControl.tbHouseNameAgent
                , null
                 , this.tabValuationUserControl.tbHouseNumberAgent
                 , this.tabValuationUserControl.tbStreetAgent
                 , this.tabValuationUserControl.tbDistrictAgent
                 , this.tabValuationUserControl.tbTownAgent
                 , this.tabValuationUserControl.tbCountyAgent
                 , this.tabValuationUserControl.postcodeAgent);
        }
        /// <summary>
        /// Same verification as the valuation address, using the solicitor tab's address textboxes.
        /// </summary>
        private void btnValidateSolicitorAddress_Click(object sender, EventArgs e)
        {
            QuickAddressWrapper.VerifyAddress(this.tabSolicitorUserControl.tbSolicitorHouseName
                , null
                , this.tabSolicitorUserControl.tbSolicitorHouseNumber
                , this.tabSolicitorUserControl.tbSolicitorStreet
                , this.tabSolicitorUserControl.tbSolicitorDistrict
                , this.tabSolicitorUserControl.tbSolicitorTown
                , this.tabSolicitorUserControl.tbSolicitorCounty
                , this.tabSolicitorUserControl.tbSolicitorPostcode);
        }
        private void kfiChanged(string strKFI)
        {

        }
        /// <summary>
        /// Finds a control by Name, searching depth first in Controls order; the first match wins
        /// and null means none was found. Tab controls and panels are searched inside but their own
        /// names are never compared, so asking for a panel's name returns null unless a descendant
        /// shares it.
        /// </summary>
        public Control GetControl(string name)
        {
            foreach (Control c in Controls)
            {
                if (c is BriterioTabControl || c is Panel)
                {
                    // A container with no match is skipped so that later siblings are still
                    // searched.
                    var iControl = GetInnerControl(c, name);
                    if (iControl == null)
                        continue;

                    return iControl;
                }
                if (c.Name == name)
                    return c;
            }
            return null;
        }
        /// <summary>
        /// Recursive helper for GetControl with the same rules, applied to one parent's children.
        /// </summary>
        private Control GetInnerControl(Control parent, string name)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is BriterioTabControl || c is Panel)
                {
                    var iControl = GetInnerControl(c, name);
                    if (iControl == null)
                        continue;

                    return iControl;
                }
                if (c.Name == name)
                    return c;
            }
            return null;
        }
        private void tbTotalMonthlyOutgoings_TextChanged(object sender, EventArgs e)
        {
            UpdateAmountAvailableForMortgage();
        }
        /// <summary>
        /// Available income is income minus outgoings, floored at zero. For example, income 3000
        /// and outgoings 2200 give 800, and with a stressed payment of 900 the cannot-afford label
        /// shows. Outgoings of 3500 give 0 rather than a negative figure.
        /// </summary>
        private void UpdateAmountAvailableForMortgage()
        {
            int outgoings = Utils.ConvertToInt(tabAffordabilityUserControl.tbTotalMonthlyOutgoings.Text);
            int income = Utils.ConvertToInt(tabAffordabilityUserControl.tbTotalMonthlyIncomeCombined.Text);
            // The stressed payment falls back to 0, and since available is never negative, an
            // unconvertible value always hides the warning.
            int afterStressPayment = Utils.ConvertToInt(tabAffordabilityUserControl.tbMonthlyMortgagePaymentWith1PcIncreaseAtSVR.Text, 0);
            int available = 0;

            if(income > outgoings)
            {
                available = income - outgoings;
            }

            tabAffordabilityUserControl.lblCantAffordMortgage.Visible = available < afterStressPayment;
            tabAffordabilityUserControl.tbAmountAvailableForMortgage.Text = available.ToString();
            // The XML field is written alongside the textbox so the stored data matches what is
            // shown.
            fafMgr.getNode("field[@name='tbAmountAvailableForMortgage']").InnerText = available.ToString();
            // The tabs are recoloured only after the new value is in both the textbox and the XML.
            ApplyTabColouring("tabOutgoings");
            ApplyTabColouring("tabAffordability");
            UpdateMonthlyOutgoingsOnAffordabilityTab();
        }
        private void RefreshFees()
        {
            // Until the form has loaded and initialisation has finished, change events leave fees,
            // payment methods and nodes exactly as they were.
            if (!m_loaded || !initialisationComplete)
                return;

            // The arrangement method is captured before ResetFees forces it back to not applicable.
            // That way the adviser's earlier choice of AddToLoan or PaySeparately can be restored
            // below.
            var currentArrangementMethod = dataModel.Properties[0].MortgageDetails.Fees.ArrangementFeeMethod;

            // Every fee, payment method and XML node is zeroed first. Any branch that sets nothing
            // then leaves a consistent zero or not applicable state rather than the previous product's
            // values.
            ResetFees();

            // Porting takes its fees from SetPortingFees. The payment-method rules further down
            // still apply because they read the fee textboxes, not the product.
            if (_frameworkModel.IsPorting.HasValue && _frameworkModel.IsPorting.Value == true)
            {
                SetPortingFees();
            }
            else
            {
                // With no selected product fees is null, so the application fee shows 0 and
                // ProcessArrangementFees gives an arrangement fee of 0, since its surcharge needs
                // a fee above zero.
                DorraBex.Products.ProductFees fees = m_CurrentSelectedProduct == null ? null : m_CurrentSelectedProduct.Fees;

                if (fees != null)
                {
                    this.tabKFIFeesUserControl.txtApplicationFee.Text = Product.Format(fees.Application);
                }
                else
                    this.tabKFIFeesUserControl.txtApplicationFee.Text = "0";

                // Valuation
                var valuationFee = DorraBex.Offline.Forms.Shared.Model.FeesModel.GetValuationFees(
                    this.tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.Text,
                    this.tabValuationUserControl.cmbPropertyValuation.SelectedValue as string,
                    m_user.RALDAROUserID,
                    this.tabIntIntroUserControl.cboNetwork.SelectedValue as string);

                decimal estimatedDirectFee = 0.0M;
                // TryParse leaves 0 when the returned valuation text is not a number.
                decimal.TryParse(valuationFee, out estimatedDirectFee);

                XmlNode directValuationArrangedNode = fafMgr.getNode("field[@name='ynDirectValuationArranged']");
                decimal actualValFee = 0.0M;

                // Without a product the estimate is cleared as well, so the valuer node below also
                // records 0.
                if (m_CurrentSelectedProduct == null)
                {
                    estimatedDirectFee = 0.0M;
                }
                else
                {
                    // All four conditions must hold: a remortgage, the direct-valuation question
                    // out of scope or not answered Yes, the valuation option at index 1 selected,
                    // and the system parameter turned on.
                    bool freeRemortgageValuation = this.tabIntIntroUserControl.newLoanOrRemortgage.RemortgageChecked
                        && (!validationManager.ObsoleteIsInScope(directValuationArrangedNode) || !this.tabValuationUserControl.ynDirectValuationArranged.YesChecked)
                        && this.tabValuationUserControl.cmbPropertyValuation.SelectedIndex == 1
                        && ReferenceDataManager.ObsoleteGetSystemParameterAsBool("RALDARO_REMORTGAGE_FREE_VALUATIONS");

                    if (freeRemortgageValuation)
                    {
                        actualValFee = 0.0M;
                    }
                    else if (this.tabIntIntroUserControl.newLoanOrRemortgage.NewLoanChecked
                        && m_CurrentSelectedProduct != null
                        && m_CurrentSelectedProduct.IsFeeFree)
                    {
                        // A new loan on a fee-free product also pays no valuation fee.
                        actualValFee = 0.0M;
                    }
                    else
                    {
                        // Otherwise the estimate is charged unchanged.
                        actualValFee = estimatedDirectFee;
                    }

                }

                this.tabKFIFeesUserControl.txtValuationFee.Text = actualValFee.ToString();


                // Arrangement
                ProcessArrangementFees(fees);

                // Copies the displayed text, so the node holds the product's formatted fee or "0".
                _nodeApplicationFee.InnerText = this.tabKFIFeesUserControl.txtApplicationFee.Text;
                // The charged fee and the valuer's estimate are stored separately. With an
                // estimate of 395 and a free remortgage valuation, the valuation node holds 0
                // while the valuer node holds 395.
                _nodeValuationFee.InnerText = actualValFee.ToString();
                _nodeValuerFee.InnerText = estimatedDirectFee.ToString();
            }

            // A non-zero fee locks its payment method to AddToLoan and offers no other options. A
            // zero fee keeps the not applicable default set by ResetFees.
            if (this.tabKFIFeesUserControl.txtValuationFee.Text != "" && this.tabKFIFeesUserControl.txtValuationFee.Text != "0")
            {
                this.tabKFIFeesUserControl.paymentMethod_valuation.Clear();
                this.tabKFIFeesUserControl.paymentMethod_valuation.AvailableOptions = PaymentMethods.None;
                this.tabKFIFeesUserControl.paymentMethod_valuation.SelectedOption = PaymentMethods.AddToLoan;
                dataModel.Properties[0].MortgageDetails.Fees.ValuationFeeMethod = Offline.Forms.Shared.Model.Enums.FeePaymentMethod.AddToLoan;
            }

            if (this.tabKFIFeesUserControl.txtApplicationFee.Text != "" && this.tabKFIFeesUserControl.txtApplicationFee.Text != "0")
            {
                this.tabKFIFeesUserControl.paymentMethod_application.Clear();
                this.tabKFIFeesUserControl.paymentMethod_application.AvailableOptions = PaymentMethods.None;
                this.tabKFIFeesUserControl.paymentMethod_application.SelectedOption = PaymentMethods.AddToLoan;
                dataModel.Properties[0].MortgageDetails.Fees.ApplicationFeeMethod = Offline.Forms.Shared.Model.Enums.FeePaymentMethod.AddToLoan;
            }

            // The arrangement fee alone can be added to the loan or paid separately. The earlier
            // choice is restored only if it was one of these two; otherwise the method becomes
            // NoChoiceMade and no option is selected.
            if (this.tabKFIFeesUserControl.txtArrangementFee.Text != "" && this.tabKFIFeesUserControl.txtArrangementFee.Text != "0")
            {
                this.tabKFIFeesUserControl.paymentMethod_arrange.Clear();
                this.tabKFIFeesUserControl.paymentMethod_arrange.AvailableOptions = PaymentMethods.AddToLoan
                                                                                    | PaymentMethods.PaySeparately;
                if (currentArrangementMethod == Offline.Forms.Shared.Model.Enums.FeePaymentMethod.AddToLoan)
                {
                    this.tabKFIFeesUserControl.paymentMethod_arrange.SelectedOption = PaymentMethods.AddToLoan;
                    dataModel.Properties[0].MortgageDetails.Fees.ArrangementFeeMethod = Offline.Forms.Shared.Model.Enums.FeePaymentMethod.AddToLoan;
                }
                else if (currentArrangementMethod == Offline.Forms.Shared.Model.Enums.FeePaymentMethod.PaySeparately)
                {
                    this.tabKFIFeesUserControl.paymentMethod_arrange.SelectedOption = PaymentMethods.PaySeparately;
                    dataModel.Properties[0].MortgageDetails.Fees.ArrangementFeeMethod = Offline.Forms.Shared.Model.Enums.FeePaymentMethod.PaySeparately;
                }
                else
                {
                    dataModel.Properties[0].MortgageDetails.Fees.ArrangementFeeMethod = Offline.Forms.Shared.Model.Enums.FeePaymentMethod.NoChoiceMade;
                }
            }

            // Runs only after all three payment methods are settled, and before the form is
            // validated.
            RefreshFeesToPay();

            // Validation covers the whole form's data, not just the fee fields.
            var dataNode = fafManager.getDataNode(".");
            validationManager.validateForm(dataNode);
            ApplyTabColouring("tabPayment");
        }
        /// <summary>
        /// Returns every fee to a zero, not applicable state in three places kept in step: the
        /// payment-method controls, the XML payment-method and fee nodes, and the fee textboxes.
        /// RefreshFees relies on this so that any fee it does not set reads as 0.
        /// </summary>
        private void ResetFees()
        {
            // Reset to not applicable
            this.tabKFIFeesUserControl.paymentMethod_valuation.AvailableOptions = PaymentMethods.None;
            this.tabKFIFeesUserControl.paymentMethod_application.AvailableOptions = PaymentMethods.None;
            this.tabKFIFeesUserControl.paymentMethod_arrange.AvailableOptions = PaymentMethods.None;

            this.tabKFIFeesUserControl.paymentMethod_valuation.SelectedOption = PaymentMethods.NotApplicable;
            this.tabKFIFeesUserControl.paymentMethod_application.SelectedOption = PaymentMethods.NotApplicable;
            this.tabKFIFeesUserControl.paymentMethod_arrange.SelectedOption = PaymentMethods.NotApplicable;

            //Reset XMLFAF to not applicable
            fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_valuation']/@value").InnerText = "1";
            fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_application']/@value").InnerText = "1";
            fafMgr.getNode("field[@name='grpPaymentMethod.paymentMethod_arrange']/@value").InnerText = "1";

            // The valuer estimate node is cleared too, although it has no textbox.
            _nodeValuationFee.InnerText = "0";
            _nodeApplicationFee.InnerText = "0";
            _nodeArrangementFee.InnerText = "0";
            _nodeValuerFee.InnerText = "0";

            this.tabKFIFeesUserControl.txtValuationFee.Text = "0";
            this.tabKFIFeesUserControl.txtApplicationFee.Text = "0";
            this.tabKFIFeesUserControl.txtArrangementFee.Text = "0";
        }
        /// <summary>
        /// Builds the arrangement fee from the product's fixed arrangement amount plus a percentage
        /// of the secured loan, and on a remortgage may add a surcharge for extra borrowing. The
        /// result goes to the arrangement textbox and its XML node, and null fees give 0.
        /// </summary>
        private void ProcessArrangementFees(ProductFees fees)
        {
            var rate = fees == null ? 0.0D : Convert.ToDouble(fees.Arrangement);
            var percentageFee = fees == null ? 0.0D : Convert.ToDouble(fees.ProductFee);

            // The percentage part is rounded down to whole units. For example, 0.5 percent of a
            // secured loan of 200000 adds 1000, so a fixed fee of 999 becomes 1999. A missing or
            // non-numeric loan amount adds nothing.
            if (percentageFee != 0)
            {
                int amount = 0;
                XmlNode node = fafManager.getDataNode("field[@name='tbSecuredLoanAmount']");

                if (node != null && StringUtils.StringIs.Numeric(node.InnerText))
                {
                    amount = int.Parse(node.InnerText);
                    var calculatedPercentageFee = percentageFee / 100 * Convert.ToDouble(amount);
                    rate += Convert.ToInt32(Math.Floor(calculatedPercentageFee));
                }
            }

            // The flag and label are cleared on every call, so they are set again only while the
            // current inputs still trigger the surcharge.
            this.tabKFIFeesUserControl.lblAdditionalBorrowingFee.Visible = false;
            additionalBorrowingFee = false;

            if (this.tabIntIntroUserControl.newLoanOrRemortgage.RemortgageChecked)
            {
                double addtionalFee = ReferenceDataManager.ObsoleteGetSystemParameterAsDouble("RESI_ADDITIONAL_PRODUCT_FEE");
                double thresholdAmount = ReferenceDataManager.ObsoleteGetSystemParameterAsDouble("RESI_ADDITIONAL_BORROWING_THRESHOLD");

                // The label text is filled on every remortgage, even when the label stays hidden.
                this.tabKFIFeesUserControl.lblAdditionalBorrowingFee.Text = string.Format(AdditionalBorrowingText, addtionalFee);

                int additionalBorrowing = 0;
                int currentMortgageTotal = 0;
                // One applicant, or two for a joint application; XPath positions start at 1, hence
                // i + 1.
                int applicantList = 1;

                if (this.tabIntIntroUserControl.yesNoJointApplication.YesChecked)
                {
                    applicantList = 2;
                }

                for (int i = 0; i < applicantList; i++)
                {
                    XmlNode node = fafManager.getDataNode(string.Format("applicant_list/applicant[{0}]/field[@name='tbExistingMortgageBalance']", i + 1));

                    if (node != null && StringUtils.StringIs.Numeric(node.InnerText))
                    {
                        currentMortgageTotal += int.Parse(node.InnerText);
                    }
                }

                var loanAmountNode = fafManager.getDataNode("field[@name='tbSecuredLoanAmount']");
                int loanAmount = 0;

                if (loanAmountNode != null && StringUtils.StringIs.Numeric(loanAmountNode.InnerText))
                {
                    loanAmount = int.Parse(loanAmountNode.InnerText);
                }

                // With no existing balance recorded, additional borrowing stays 0 and no surcharge
                // applies.
                if (currentMortgageTotal != 0)
                {
                    additionalBorrowing = loanAmount - currentMortgageTotal;
                    if (additionalBorrowing < 0) additionalBorrowing = 0;
                }

                // The surcharge needs borrowing above the threshold and a fee above zero. For
                // example, balances of 150000 and a loan of 200000 give 50000; with a threshold of
                // 25000 and an additional fee of 250, a fee of 1999 becomes 2249.
                if (additionalBorrowing > thresholdAmount && rate > 0)
                {
                    this.additionalBorrowingFee = true;
                    this.tabKFIFeesUserControl.lblAdditionalBorrowingFee.Visible = true;

                    // Convert.ToInt32 rounds the parameter to the nearest whole number before it
                    // is added.
                    rate += Convert.ToInt32(addtionalFee);
                }
            }

            // rate is a double and is shown with default formatting; the node copies the same
            // text.
            this.tabKFIFeesUserControl.txtArrangementFee.Text = rate.ToString();
            _nodeArrangementFee.InnerText = this.tabKFIFeesUserControl.txtArrangementFee.Text;
        }
    }
    #endregion
}
