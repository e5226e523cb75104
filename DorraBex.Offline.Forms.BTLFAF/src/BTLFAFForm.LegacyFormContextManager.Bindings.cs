/*
 * Connects the form's WinForms controls to the view model's legacy tab context. A single method
 * reads LegacyMainTabs once and registers two kinds of link. Factory-made bindings pair an input
 * with the form's error provider and a related label or panel, and are kept in _bindingProxies.
 * One-way proxies push a bool or string from the view model into a control's Visible or Text
 * through a setter lambda, and are kept in _proxies. Most property paths go through
 * SelectedApplicantTab or SelectedPropertyTab, and a few go through Intermediary.Declarations or
 * FinancialDetails. The method also sets some visibility directly, hooks one Leave handler and
 * registers the tenure charges tab by name.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Tools;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.ViewModels.LegacyIntegration;
using DorraBex.Forms.Controls;
using DorraBex.DataModel.Enums;
using Button = System.Windows.Forms.Button;
using ComboBox = System.Windows.Forms.ComboBox;
using Label = System.Windows.Forms.Label;
using Control = System.Windows.Forms.Control;
using DorraBex.ViewModels;
using TextBox = System.Windows.Forms.TextBox;

namespace DorraBex.Offline.Forms.BTLFAF
{
    public partial class BTLFAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {

        public partial class LegacyFormContextManager
        {
            /// <summary>
            /// Wires every control in this part of the form to the view model and returns nothing;
            /// the links it creates live on in _bindingProxies and _proxies.
            /// WinFormBindingFactory.Create takes the error provider, the input control, the
            /// context, a property expression and one or two extra controls.
            /// LegacyBindingProxy&lt;T&gt;.Create takes only a setter lambda, the context and an
            /// expression. Nothing in this method reads either list back, so the order of adds
            /// matters only to code that walks the lists later. The fixed Visible assignments run
            /// after the bindings for the same user controls.
            /// </summary>
            private void BindControls(BtlFafFormViewModel dataContext, BTLFAFForm form)
            {
                // Every lambda below captures this local rather than dataContext itself, so all of
                // them share the context instance read here. If LegacyMainTabs is later replaced,
                // these lambdas keep pointing at the old instance.
                var legacyTabDataContext = dataContext.LegacyMainTabs;

                // The expression reads through SelectedApplicantTab each time it is evaluated, so
                // whenever it runs it sees the applicant tab selected at that moment. The trailing
                // label is the extra control handed to the factory with the combo box.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.tabPersonalApp2UserControl.cmbGender,
                                                                 legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Personal.Gender, form.tabPersonalApp2UserControl.lblGender));

                // In the current address block, each input is passed with the panel that contains
                // it as the extra control. The inputs are rent, status detail, tenure, ground rent
                // and service charges.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddress.tbExistingMortgageMonthlyRent, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.MonthlyRent, form.currentAddress.pnlMonthlyRent));

                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddress.tbResidentialStatusDetail, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.ResidentialStatusDetail, form.currentAddress.pnlResidentialStatusDetail));

                // The tenure combo box is bound the same way as the text boxes, with its panel as
                // the extra control.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddress.cmbExistingMortgageTenure, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.Tenure, form.currentAddress.pnlTenure));
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddress.tbExistingMortgageAnnualGroundRent, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.AnnualGroundRent, form.currentAddress.pnlAnnualGroundRent));
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddress.tbExistingMortgageAnnualServiceCharges, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.AnnualServiceCharges, form.currentAddress.pnlAnnualServiceCharge));

                // The setter is the only way this proxy touches the form: it assigns whatever bool
                // the proxy supplies to the panel's Visible.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.currentAddress.pnlResidentialStatus.Visible = v, 
                                        legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.NatureOfOccupancyVisible));

                // pnlMonthlyRent is also the extra control of the monthly rent binding above, so
                // the same panel takes part in both an input binding and a visibility proxy.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.currentAddress.pnlMonthlyRent.Visible = v, legacyTabDataContext,
                () => legacyTabDataContext.SelectedApplicantTab.Residence.MonthlyRentVisible));

                // The yes/no control goes through the same factory as the text boxes, with its
                // surrounding panel passed alongside.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddress.yesNoResidenceSharedWithApplicant2, legacyTabDataContext,
                () => legacyTabDataContext.SelectedApplicantTab.Residence.IsSharedWithApplicant2, form.currentAddress.pnlResidenceSharedWithApplicant2));

          
                // This is a factory-made binding, so it is added to _bindingProxies and not to
                // _proxies.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddress.tbResidentialStatusDetail, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.ResidentialStatusDetail, form.currentAddress.pnlResidentialStatusDetail));




                // These four are set once, not bound, so no proxy in this method changes them
                // back. The mortgage panel, copy button, validate button and search note stay
                // hidden on the current address.
                form.currentAddress.pnlHaveExistingMortgage.Visible = false;
                form.currentAddress.btnCopy.Visible = false;
                form.currentAddress.btnValidateAddress.Visible = false;
                form.currentAddress.lblAddressSearchNote.Visible = false;



                // The optional address block mirrors the current one but reads ResidenceOptional.
                // It keeps the same pairing of input and panel, and it also binds a date moved in
                // field, which the current address block here does not.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddressOptional.tbExistingMortgageMonthlyRentOptional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.MonthlyRent, form.currentAddressOptional.pnlMonthlyRent));
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddressOptional.cmbExistingMortgageTenureOptional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.Tenure, form.currentAddressOptional.pnlTenure));
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddressOptional.tbExistingMortgageAnnualGroundRentOptional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.AnnualGroundRent, form.currentAddressOptional.pnlAnnualGroundRent));
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddressOptional.tbExistingMortgageAnnualServiceChargesOptional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.AnnualServiceCharges, form.currentAddressOptional.pnlAnnualServiceCharge));
                // The visibility proxies here follow the optional residence's own flags, so each
                // address block can show or hide its panels independently.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.currentAddressOptional.pnlResidentialStatus.Visible = v,
                    legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.NatureOfOccupancyVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.currentAddressOptional.pnlMonthlyRent.Visible = v,
                    legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.MonthlyRentVisible));

                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddressOptional.yesNoResidenceSharedWithApplicant2Optional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.IsSharedWithApplicant2, form.currentAddressOptional.pnlResidenceSharedWithApplicant2));
                // A date field also goes through the factory, with pnlDateMovedIn as its extra
                // control.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddressOptional.dfDateMovedInOptional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.DateMovedIn, form.currentAddressOptional.pnlDateMovedIn));
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.currentAddressOptional.tbResidentialStatusDetailOptional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.ResidentialStatusDetail, form.currentAddressOptional.pnlResidentialStatusDetail));

                // The validate button and search note are the reverse of the current address:
                // fixed visible on the optional address.
                form.currentAddressOptional.btnValidateAddress.Visible = true;
                form.currentAddressOptional.lblAddressSearchNote.Visible = true;
                

                // On both address blocks the copy button is hidden outright.
                form.currentAddressOptional.btnCopy.Visible = false;
                
                
                // These bindings read Intermediary.Declarations rather than a selected tab, so
                // they do not change when the applicant or property selection moves. The yes/no
                // control is paired with the group box holding the count field.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.tabIntIntroUserControl.yesNoHasMortgagedBtls, legacyTabDataContext,
                   () => legacyTabDataContext.Intermediary.Declarations.HasMortgagedBtls, form.tabIntIntroUserControl.grpbxHowManyBtls));
                // The count text box is paired with its own label rather than a panel.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.tabIntIntroUserControl.tbHowManyBtls, legacyTabDataContext,
                    () => legacyTabDataContext.Intermediary.Declarations.HowManyBtls, form.tabIntIntroUserControl.lblHowManyBtls));

                // A local copy keeps the event subscription short.
                var tbHowManyBtls = form.tabIntIntroUserControl.tbHowManyBtls;
                // The command is executed with a null parameter every time focus leaves the text
                // box, whether or not the text changed. The handler is not added to either proxy
                // list.
                tbHowManyBtls.Leave += (sender, args) => legacyTabDataContext.Intermediary.Declarations.HandleHowManyBtlsValidatedCommand.Execute(null);

                // Populate Outgoing Details 
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.outgoings.tbHousekeeping, legacyTabDataContext,
                        () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.Housekeeping, form.outgoings.lblHouseKeeping, form.outgoings.lblPoundSign1));
                // Each outgoings field passes two extra controls, its caption label and its pound
                // sign label, so the factory receives both alongside the text box.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.outgoings.tbTaxAndUtilities, legacyTabDataContext,
                        () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.Household, form.outgoings.lblHouseholdAndCommunications, form.outgoings.lblPoundSign2));
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.outgoings.tbTravel, legacyTabDataContext,
                        () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.Travel, form.outgoings.lblCarAndTravel, form.outgoings.lblPoundSign5));
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.outgoings.tbInvestAndInsure, legacyTabDataContext,
                        () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.Investments, form.outgoings.lblInsuranceAndInvestments, form.outgoings.lblPoundSign3));
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.outgoings.tbChildMaintenance, legacyTabDataContext,
                        () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.ChildSupport, form.outgoings.lblMaintenanceCsa, form.outgoings.lblPoundSign6));
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.outgoings.tbChildcareAndEd, legacyTabDataContext,
                        () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.Childcare, form.outgoings.lblChildcareAndEducation, form.outgoings.lblPoundSign4));
                // Unlike the other outgoings, this path reads SharedOwnershipRent directly from
                // MonthlyOutgoings, not from its Outgoings object.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider, form.outgoings.tbSharedOwnershipRent, legacyTabDataContext,
                        () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.SharedOwnershipRent, form.outgoings.lblSharedOwnershipRent, form.outgoings.lblPoundSign7));

                // The mortgage panel proxies read SelectedPropertyTab, a different selection from
                // the applicant tab used for the residence fields, so they follow whichever
                // property is selected.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlLandPurchasePriceControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.LandPurchasePriceVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlBuildCostControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.BuildCostVisible));

                // This is a string proxy, so the view model supplies the label's text itself
                // rather than a visibility flag.
                _proxies.Add(LegacyBindingProxy<string>.Create(v => form.tabMortgageUserControl.mortgageRequired.lblPurchasePriceControl.Text = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.PurchasePriceLabel));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlPurchasePriceControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.PropertyValueVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlOutstandingMortgageBalanceControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.OutstandingMortgageBalanceVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlRepaymentMethodControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.RepaymentMethodVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlPurposeOfLoanControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.LoanPurposeVisible));
                // Unlike its neighbours, this label and the lease panel below are driven by
                // Intermediary.Declarations. That makes them independent of the selected property.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.lblCustomBuildDeferredCapitalLabelControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.Intermediary.Declarations.ShowCustomBuild));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlSecuredLoanAmountControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.AmountVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlCapitalAndInterestControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.CapitalRepaymentAmountVisible));
                // Only a setter is passed, so this proxy writes the total into the text box.
                // Nothing in this call reads typed text back into TotalAmount.
                _proxies.Add(LegacyBindingProxy<string>.Create(v => form.tabMortgageUserControl.mortgageRequired.tbTotalLoanControl.Text = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.TotalAmount));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlTotalLoanControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.TotalAmountVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlTermOfLoanControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.TermInYearsVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlPrimaryResidenceControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.IsPrimaryResidenceVisible));
                // The LTV warning label has its own flag, separate from the primary residence
                // panel's flag, so the two can be shown independently.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.lblPrimaryResidenceLtvControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.PrimaryResidenceLtvWarningVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlLeaseBasedOnHcaControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.Intermediary.Declarations.ShowSharedOwnership));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlLast6monthsPurchaseControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.IsLastSixMonthPurchaseVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.lblPurposeOfLoanWarningControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.PurposeOfLoanWarningVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabMortgageUserControl.mortgageRequired.pnlDateOfExchangeControl.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.DateOfExchangeVisible));


                // The deposit tab shows these amounts as strings produced by the view model. Each
                // proxy sets one label or text box Text for the selected property's deposit.
                _proxies.Add(LegacyBindingProxy<string>.Create(v => form.tabSourceOfDepositUserControl.lblTotalLoanDeposit.Text = v, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.Deposit.Amount));
                _proxies.Add(LegacyBindingProxy<string>.Create(v => form.tabSourceOfDepositUserControl.tbTotalDeposit.Text = v, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.Deposit.TotalDepositAmount));
                _proxies.Add(LegacyBindingProxy<string>.Create(v => form.tabSourceOfDepositUserControl.lbl_HousePrice.Text = v, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.Deposit.PurchaseCost));
                _proxies.Add(LegacyBindingProxy<string>.Create(v => form.tabSourceOfDepositUserControl.lbl_TotalDepositAndLoan.Text = v, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.Deposit.TotalDepositAndLoanAmount));
                
                //Refinance
                _proxies.Add(LegacyBindingProxy<string>.Create(v => form.tabRemortgageDetailsUserControl.lblOriginalPurchasePrice.Text = v, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.OriginalPurchasePriceLabel));
                
                //Property
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyUserControl.yesNoBuiltWithin6Months.Visible = form.tabPropertyUserControl.lblBuiltWithin6Months.Visible = v, legacyTabDataContext, 
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.BuiltWithinSixMonthsVisible));
                // In the chained assignment the label's Visible is set first and its value is then
                // assigned to the control, so both always get the same v.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyUserControl.yesNoBuilderRegistered.Visible = form.tabPropertyUserControl.lblBuilderRegistered.Visible = v, legacyTabDataContext, 
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.BuilderRegisteredVisible));
                // The builder registered label takes both its visibility, from the proxy above,
                // and its text from the view model.
                _proxies.Add(LegacyBindingProxy<string>.Create(v => form.tabPropertyUserControl.lblBuilderRegistered.Text = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.BuilderRegisteredLabel));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyUserControl.tbBuilderName.Visible = form.tabPropertyUserControl.lblBuilderName.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.BuilderNameVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyUserControl.yesNoPropertyCustomerReceiveDiscounts.Visible = form.tabPropertyUserControl.lblPropertyCustomerReceiveDiscounts.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.PropertyCustomerReceiveDiscountsVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyUserControl.tbIncentivesAmount.Visible = form.tabPropertyUserControl.lblIncentivesAmount.Visible = v, legacyTabDataContext, 
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.IncentivesAmountVisible));
                // This pair is driven by IncentivesAmountVisible, the same flag as the incentives
                // amount pair, so the two pairs show and hide together.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyUserControl.tbPropertyDiscountDetails.Visible = form.tabPropertyUserControl.lblPropertyDiscountDetails.Visible = v, legacyTabDataContext, 
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.IncentivesAmountVisible));

                // The remaining term box and its label use two separate proxies on the same flag
                // rather than one chained setter. The effect is the same pair of visibility
                // changes.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyUserControl.tbRemainingTerm.Visible = v, legacyTabDataContext, 
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.LeaseholdRemainingTermVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyUserControl.lblRemainingTerm.Visible = v, legacyTabDataContext, 
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.LeaseholdRemainingTermVisible));

                //Property Description
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyDescriptionUserControl.tbPropertyYearBuilt.Visible = form.tabPropertyDescriptionUserControl.lblPropertyYearBuilt.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.YearBuiltVisible));
                // The property description proxies read PropertyDetail2, a separate object from
                // the PropertyDetail used for the property tab above.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyDescriptionUserControl.cbSelfBuild.Visible = form.tabPropertyDescriptionUserControl.lblSelfBuild.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsSelfBuildVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyDescriptionUserControl.cbPrivateSale.Visible = form.tabPropertyDescriptionUserControl.lblPrivateSale.Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsPrivateSaleVisible));
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabPropertyDescriptionUserControl.yesNoPropertyFormerMODOrHA.Visible = form.tabPropertyDescriptionUserControl.lblPropertyFormerMODOrHA.Visible = v, legacyTabDataContext, 
                    () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsExMinistryOfDefenceOrHousingAssociationVisible));


                // The tab page is looked up by the key tabTenureCharges inside the setter, so the
                // lookup happens each time the proxy pushes a value, not once here.
                _proxies.Add(LegacyBindingProxy<bool>.Create(v => form.tabControl.AllTabPages["tabTenureCharges"].Visible = v, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedPropertyTab.TenureCharges.IsVisible));
                // Both helper registrations use the same key as the lookup above, so the key must
                // be changed in all three places together.
                LegacyTabHelpers.RegisterViewModelManagedTab("tabTenureCharges");
                LegacyTabHelpers.RegisterViewModelManagedWinformsTab("tabTenureCharges");
            }
        }
    }
}
