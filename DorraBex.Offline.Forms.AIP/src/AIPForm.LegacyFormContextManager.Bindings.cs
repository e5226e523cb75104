/*
 * Connects the AIP form's WinForms controls to the legacy main-tabs view model, so that each
 * control tracks a property reached from `LegacyMainTabs`. Two kinds of link are made.
 * `LegacyBindingProxy<T>` passes a watched value into a lambda that sets a control's `Visible` or
 * `Text`, or calls a form method. `WinFormBindingFactory.Create<T>` builds a
 * `WinFormBindingProxy<T>` from the form's error provider, an input control, the view model, a
 * property expression and, optionally, related labels or panels. Every proxy is added to the
 * manager's `_proxies` or `_bindingProxies` collection, and a few control events are wired
 * straight to handlers or commands.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using DorraBex.DataModel.Enums;
using DorraBex.Forms.Controls;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Tools;
using DorraBex.ViewModels;
using DorraBex.ViewModels.LegacyIntegration;

namespace DorraBex.Offline.Forms.AIP
{
  public partial class AIPForm : 
    Form,
    INROForm,
    INextButton,
    IPreviousButton,
    IDisplayCloseMessage,
    IFormSavable
  {
    public partial class LegacyFormContextManager
    {
      /// <summary>
      /// Registers every control link for one form against one view model. Each call creates new
      /// proxies and adds new event handlers with `+=`. Calling it twice for the same form would
      /// add the proxies to the collections again and subscribe every event a second time, so each
      /// click or `Leave` would then run its handler twice.
      /// </summary>
      private void BindControls(DipFormViewModel dataContext, AIPForm form)
      {
        // Every lambda below captures this local. Each property path therefore starts at the
        // `LegacyMainTabs` instance read here, not at `dataContext`. A later replacement of
        // `dataContext.LegacyMainTabs` is not followed by these bindings.
        LegacyMainTabsViewModel legacyTabDataContext = dataContext.LegacyMainTabs;
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value =>
        {
          // The chained assignment gives the yes/no control and its label the same visibility, so
          // the question and its caption always show or hide together.
          form.currentAddress.yesNoHaveExistingMortgage.Visible = form.currentAddress.lblHaveMortgageOnProperty.Visible = value;
        }, legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.HaveExistingMortgageVisible));
        // `WinFormBindingFactory.Create` takes, in order: the error provider, the input control,
        // the source object, the property expression, and then any extra controls to link with it
        // (here the monthly-rent panel). The type argument has to match what the lambda returns.
        // For example, `MonthlyRent` goes through `Decimal?`, while the ground-rent and
        // service-charge fields use `int?`.
        this._bindingProxies.Add(WinFormBindingFactory.Create<Decimal?>(form.errorProvider, form.currentAddress.tbExistingMortgageMonthlyRent, legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.MonthlyRent, form.currentAddress.pnlMonthlyRent));
        // The enum-typed bindings (`NatureOfOccupancy?` here, `PropertyTenure?` below) pair a
        // combo box with a nullable enum property, so a null value is possible alongside the enum
        // members.
        this._bindingProxies.Add(WinFormBindingFactory.Create<NatureOfOccupancy?>(form.errorProvider, form.currentAddress.cmbNatureOfOccupancy, legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.NatureOfOccupancy, form.currentAddress.pnlResidentialStatus));
        this._bindingProxies.Add(WinFormBindingFactory.Create<string>(form.errorProvider, form.currentAddress.tbResidentialStatusDetail, legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.ResidentialStatusDetail, form.currentAddress.pnlResidentialStatusDetail));
        // Yes/no controls bind to `bool?`. This leaves three possible states: yes, no and null.
        this._bindingProxies.Add(WinFormBindingFactory.Create<bool?>(form.errorProvider, form.currentAddress.yesNoResidenceSharedWithApplicant2, legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.IsSharedWithApplicant2, form.currentAddress.pnlResidenceSharedWithApplicant2));        
        // Tenure and the two annual charges below all read `SelectedApplicantTab.Residence`. The
        // value shown therefore comes from whichever applicant tab that path leads to when it is
        // read.
        this._bindingProxies.Add(WinFormBindingFactory.Create<PropertyTenure?>(form.errorProvider, form.currentAddress.cmbExistingMortgageTenure, legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.Tenure, form.currentAddress.pnlTenure));
        this._bindingProxies.Add(WinFormBindingFactory.Create<int?>(form.errorProvider, form.currentAddress.tbExistingMortgageAnnualGroundRent, legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.AnnualGroundRent, form.currentAddress.pnlAnnualGroundRent));
        this._bindingProxies.Add(WinFormBindingFactory.Create<int?>(form.errorProvider, form.currentAddress.tbExistingMortgageAnnualServiceCharges, legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.AnnualServiceCharges, form.currentAddress.pnlAnnualServiceCharge));        
        this._bindingProxies.Add(WinFormBindingFactory.Create<bool?>(form.errorProvider, form.currentAddress.yesNoCurrentAddress, legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.IsCurrentAddress, form.currentAddress.pnlCurrentAddress));
        // The date-moved-out panel is bound through a bool proxy watching DateMovedOutVisible, so
        // its value arrives as the bool that sets the panel's visibility.
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.currentAddress.pnlDateMovedOut.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.DateMovedOutVisible));
        // Each outgoings binding passes two extra controls: the caption label and a pound-sign
        // label. The pound labels are not numbered in screen order (1, 2, 5, 3, 6, 4, 7), so when
        // adding or moving a row, check each pairing by its control name rather than by sequence.
        this._bindingProxies.Add(WinFormBindingFactory.Create<int?>(form.errorProvider, form.outgoings.tbHousekeeping, legacyTabDataContext, () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.Housekeeping, form.outgoings.lblHouseKeeping, form.outgoings.lblPoundSign1));
        // `tbTaxAndUtilities` and `lblHouseholdAndCommunications` are bound to the `Household`
        // property, not to a property with a matching name.
        this._bindingProxies.Add(WinFormBindingFactory.Create<int?>(form.errorProvider, form.outgoings.tbTaxAndUtilities, legacyTabDataContext, () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.Household, form.outgoings.lblHouseholdAndCommunications, form.outgoings.lblPoundSign2));
        this._bindingProxies.Add(WinFormBindingFactory.Create<int?>(form.errorProvider, form.outgoings.tbTravel, legacyTabDataContext, () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.Travel, form.outgoings.lblCarAndTravel, form.outgoings.lblPoundSign5));
        this._bindingProxies.Add(WinFormBindingFactory.Create<int?>(form.errorProvider, form.outgoings.tbInvestAndInsure, legacyTabDataContext, () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.Investments, form.outgoings.lblInsuranceAndInvestments, form.outgoings.lblPoundSign3));
        this._bindingProxies.Add(WinFormBindingFactory.Create<int?>(form.errorProvider, form.outgoings.tbChildMaintenance, legacyTabDataContext, () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.ChildSupport, form.outgoings.lblMaintenanceCsa, form.outgoings.lblPoundSign6));
        this._bindingProxies.Add(WinFormBindingFactory.Create<int?>(form.errorProvider, form.outgoings.tbChildcareAndEd, legacyTabDataContext, () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.Outgoings.Childcare, form.outgoings.lblChildcareAndEducation, form.outgoings.lblPoundSign4));
        // Shared-ownership rent is a `Decimal?` and sits on `MonthlyOutgoings` itself. The other
        // outgoings are `int?` values under `MonthlyOutgoings.Outgoings`.
        this._bindingProxies.Add(WinFormBindingFactory.Create<Decimal?>(form.errorProvider, form.outgoings.tbSharedOwnershipRent, legacyTabDataContext, () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.SharedOwnershipRent, form.outgoings.lblSharedOwnershipRent, form.outgoings.lblPoundSign7));
        // These two proxies only toggle whole group boxes on the intro tab. Hiding a group box
        // hides the controls inside it, including any bound below.
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabIntIntroUserControl.grpbxSharedOwnership.Visible = value, legacyTabDataContext, () => legacyTabDataContext.Intermediary.Declarations.IsSharedOwnershipVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabIntIntroUserControl.grpbxCustomBuild.Visible = value, legacyTabDataContext, () => legacyTabDataContext.Intermediary.Declarations.IsCustomBuildVisible));
        // The group box is passed as the extra control for this yes/no binding, while the
        // visibility of the other two intro group boxes comes from separate bool proxies above.
        this._bindingProxies.Add(WinFormBindingFactory.Create<bool?>(form.errorProvider, form.tabIntIntroUserControl.yesNoUpfrontPrimaryResidence, legacyTabDataContext, () => legacyTabDataContext.Intermediary.Declarations.IsUpfrontPrimaryResidence, form.tabIntIntroUserControl.grpbxUpfrontPrimaryResidence));
        this._bindingProxies.Add(WinFormBindingFactory.Create<bool?>(form.errorProvider, form.tabIntIntroUserControl.yesNoEitherAppIsGuarantor, legacyTabDataContext, () => legacyTabDataContext.Intermediary.Declarations.IsEitherApplicantGuarantor, form.tabIntIntroUserControl.grpbxEitherAppIsGuarantor));
        // The yes/no for mortgaged buy-to-lets is linked to `grpbxHowManyBtls`, which is the group
        // that also holds the count field bound next.
        this._bindingProxies.Add(WinFormBindingFactory.Create<bool?>(form.errorProvider, form.tabIntIntroUserControl.yesNoHasMortgagedBtls, legacyTabDataContext, () => legacyTabDataContext.Intermediary.Declarations.HasMortgagedBtls, form.tabIntIntroUserControl.grpbxHowManyBtls));
        // The count is an `int?`, so an empty text box can map to null rather than to zero.
        this._bindingProxies.Add(WinFormBindingFactory.Create<int?>(form.errorProvider, form.tabIntIntroUserControl.tbHowManyBtls, legacyTabDataContext, () => legacyTabDataContext.Intermediary.Declarations.HowManyBtls, form.tabIntIntroUserControl.lblHowManyBtls));
        form.tabIntIntroUserControl.yesNoUpfrontPrimaryResidence.NoClicked += () => this.YesNoUpfrontPrimaryResidence_NoClicked(form);
        form.tabIntIntroUserControl.yesNoEitherAppIsGuarantor.YesClicked += () => this.YesNoEitherAppIsGuarantor_YesClicked(form);
        // The command runs with a null parameter every time focus leaves the text box, whether or
        // not the text was changed. It runs alongside the binding registered above, and `Leave`
        // may fire before or after that binding has pushed the edited value.
        form.tabIntIntroUserControl.tbHowManyBtls.Leave += (sender, args) => legacyTabDataContext.Intermediary.Declarations.HandleHowManyBtlsValidatedCommand.Execute(null);
        // These string proxies write view-model text straight into `Text` properties. They only
        // update the screen, so nothing typed into these controls flows back through them.
        this._proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabMortgageUserControl.mortgageRequired.lblPurchasePriceControl.Text = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.PurchasePriceLabel));
        this._proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabMortgageUserControl.sharedOwnership.txtPurchasePricePortionControl.Text = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.PurchasePricePortion));
        // The property `Amount` is shown in `txtMortageAmountRequiredControl`, spelled that way.
        this._proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabMortgageUserControl.sharedOwnership.txtMortageAmountRequiredControl.Text = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.Amount));
        // `TotalAmount` is watched twice: here for the shared-ownership panel and again below for
        // `tbTotalLoanControl`. A change to it updates both text boxes.
        this._proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabMortgageUserControl.sharedOwnership.txtTotalLoanControl.Text = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.TotalAmount));
        // `ShowSharedOwnership` drives two controls: this shared-ownership user control, and
        // `pnlLeaseBasedOnHcaControl` further down. Both show or hide together.
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.sharedOwnership.Visible = value, legacyTabDataContext, () => legacyTabDataContext.Intermediary.Declarations.ShowSharedOwnership));
        // From here to the date-of-exchange panel, each proxy maps one `*Visible` flag on
        // `MortgageDetail` to one panel or label. Add any new conditional field in the same
        // one-flag, one-control way.
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlLandPurchasePriceControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.LandPurchasePriceVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlBuildCostControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.BuildCostVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlPurchasePriceControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.PropertyValueVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlOutstandingMortgageBalanceControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.OutstandingMortgageBalanceVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlRepaymentMethodControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.RepaymentMethodVisible));
        // The deferred-capital label follows `Declarations.ShowCustomBuild` from the intermediary
        // section, not a flag on `MortgageDetail`.
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.lblCustomBuildDeferredCapitalLabelControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.Intermediary.Declarations.ShowCustomBuild));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlPurposeOfLoanControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.LoanPurposeVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlSecuredLoanAmountControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.AmountVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlCapitalAndInterestControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.CapitalRepaymentAmountVisible));
        // Same source value as the shared-ownership total above, written into the
        // mortgage-required total box.
        this._proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabMortgageUserControl.mortgageRequired.tbTotalLoanControl.Text = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.TotalAmount));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlTotalLoanControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.TotalAmountVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlTermOfLoanControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.TermInYearsVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlPrimaryResidenceControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.IsPrimaryResidenceVisible));
        // The LTV warning label has its own flag, separate from `IsPrimaryResidenceVisible`, so
        // the warning can be hidden while the primary-residence panel is shown.
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.lblPrimaryResidenceLtvControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.PrimaryResidenceLtvWarningVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlLeaseBasedOnHcaControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.Intermediary.Declarations.ShowSharedOwnership));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlLast6monthsPurchaseControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.IsLastSixMonthPurchaseVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.lblPurposeOfLoanWarningControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.PurposeOfLoanWarningVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.mortgageRequired.pnlDateOfExchangeControl.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.DateOfExchangeVisible));
        // `CompletePropertyDetailsNowVisible` feeds both this label and the yes/no control on the
        // next line, through two separate proxies.
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.lblCompletePropDetNow.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.CompletePropertyDetailsNowVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabMortgageUserControl.yesNoCompletePropDetailsNow.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.CompletePropertyDetailsNowVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value =>
        {
          // Unlike the other bool proxies, this one calls form methods instead of setting a
          // property. True puts the property tab in scope and false takes it out. For example,
          // when `HasRelevance` becomes false, `SetPropertyTabOutOfScope` runs.
          if (value)
            form.SetPropertyTabInScope();
          else
            form.SetPropertyTabOutOfScope();
        }, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.Address.HasRelevance));
        // The lambda captures `form` so the handler on this manager receives the form it was bound
        // for.
        form.tabMortgageUserControl.mortgageRequired.ynIsLeaseBasedOnPost2010HcaControl.NoClicked += () => this.YnIsLeaseBasedOnPost2010HcaControl_NoClicked(form);
        // A label serves as the bound control here, and no extra controls are passed. The deposit
        // amount is bound as a string.
        this._bindingProxies.Add(WinFormBindingFactory.Create<string>(form.errorProvider, form.tabSourceOfDepositUserControl.lblTotalLoanDeposit, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.Deposit.Amount));
        // The three deposit figures below are strings taken as they are from the `Deposit` view
        // model. No parsing or formatting happens in these lambdas.
        this._proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabSourceOfDepositUserControl.tbTotalDeposit.Text = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.Deposit.TotalDepositAmount));
        this._proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabSourceOfDepositUserControl.lbl_HousePrice.Text = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.Deposit.PurchaseCost));
        this._proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabSourceOfDepositUserControl.lbl_TotalDepositAndLoan.Text = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.Deposit.TotalDepositAndLoanAmount));
        // Each property-tab proxy from here on uses a chained assignment, so an input control and
        // its label share one visibility flag.
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabPropertyUserControl.tbRemainingTerm.Visible = form.tabPropertyUserControl.lblRemainingTerm.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.LeaseholdRemainingTermVisible));
        // `PropertyDetail2` holds the checkbox visibility flags, while the remaining-term and
        // location flags come from `PropertyDetail`.
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabPropertyUserControl.cbSelfBuild.Visible = form.tabPropertyUserControl.lblSelfBuild.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsSelfBuildVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabPropertyUserControl.cbPrivateSale.Visible = form.tabPropertyUserControl.lblPrivateSale.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsPrivateSaleVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabPropertyUserControl.cbExLocalAuthority.Visible = form.tabPropertyUserControl.lblExLocalAuthority.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsExLocalAuthorityVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabPropertyUserControl.cbSharedOwnership.Visible = form.tabPropertyUserControl.lblSharedOwnership.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsSharedOwnershipVisible));
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabPropertyUserControl.cmbPropertyIn.Visible = form.tabPropertyUserControl.lblLocationOfProperty.Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.Address.LocationVisible));
        // The tab page is looked up by name through `AllTabPages`, and its `Visible` follows
        // `TenureCharges.IsVisible`. The same name string is registered with `LegacyTabHelpers` on
        // the next two lines. If the tab is renamed, all three uses must change together.
        this._proxies.Add(LegacyBindingProxy<bool>.Create(value => form.tabControl.AllTabPages["tabTenureCharges"].Visible = value, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.TenureCharges.IsVisible));
        // Registers the name both as a view-model-managed tab and, on the next line, as a
        // view-model-managed WinForms tab. These are two separate helper registrations.
        LegacyTabHelpers.RegisterViewModelManagedTab("tabTenureCharges");
        LegacyTabHelpers.RegisterViewModelManagedWinformsTab("tabTenureCharges");
        // The summary labels read `Summary.Summary`, not the selected property tab, even though
        // the purchase cost and amount look like the deposit and mortgage values.
        this._proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabResidentialSummaryUserControl.lblSummaryPurPrice.Text = value, legacyTabDataContext, () => legacyTabDataContext.Summary.Summary.PurchaseCost));
        this._proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabResidentialSummaryUserControl.lblSummarySecLoan.Text = value, legacyTabDataContext, () => legacyTabDataContext.Summary.Summary.Amount));
        // `TypeOfProduct` is bound both two-way here and, further down, through a proxy that only
        // triggers reconfiguration of the interest-rate binding.
        this._bindingProxies.Add(WinFormBindingFactory.Create<TypeOfProduct?>(form.errorProvider, form.tabMortgageUserControl.cmbTypeOfProduct, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.TypeOfProduct, form.tabMortgageUserControl.lblTypeOfProduct));
        // Kept in a local so the three proxies below can call `Reconfigure` on this exact binding
        // after it has been added to `_bindingProxies`.
        WinFormBindingProxy<Decimal?> productInterestRateBindingProxy = WinFormBindingFactory.Create<Decimal?>(form.errorProvider, form.tabMortgageUserControl.cmbProductInterestRate, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.ProductInterestRate, form.tabMortgageUserControl.lblProductInterestRate);
        this._bindingProxies.Add(productInterestRateBindingProxy);
        // The value is ignored. Any change to the available interest-rate item source makes the
        // interest-rate binding reconfigure itself.
        this._proxies.Add(LegacyBindingProxy<ProductInterestRateItemSourceViewModel>.Create(value => productInterestRateBindingProxy.Reconfigure(), legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.ProductInterestRateItemSource));
        // A change of product type also triggers `Reconfigure`, since the interest-rate choices
        // can depend on it.
        this._proxies.Add(LegacyBindingProxy<TypeOfProduct?>.Create(value => productInterestRateBindingProxy.Reconfigure(), legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.MortgageDetail.TypeOfProduct));
        // This watches `SelectedPropertyTab` itself. Switching to another property tab therefore
        // also reconfigures the interest-rate binding, in addition to changes inside
        // `MortgageDetail`.
        this._proxies.Add(LegacyBindingProxy<DorraBex.ViewModels.LegacyIntegration.TabViewModels.PropertyTab>.Create(value => productInterestRateBindingProxy.Reconfigure(), legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab));
      }
    }
  }
}
