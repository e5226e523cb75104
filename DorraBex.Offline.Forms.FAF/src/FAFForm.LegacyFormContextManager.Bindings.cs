/*
 * Connects the FAF form's WinForms controls to a ResiFafFormViewModel, all inside the nested
 * LegacyFormContextManager and its single method BindControls. Most links are LegacyBindingProxy
 * objects built from two lambdas: a setter that writes a value into a control, and a selector that
 * reads a property path starting at the view model's LegacyMainTabs. These proxies are added to
 * _proxies. Input controls that also need the form's errorProvider and a surrounding panel or
 * label go through WinFormBindingFactory and are kept in _bindingProxies instead. Some control
 * visibilities are set once directly, a NoClicked handler is attached, and the Tenure & Charges
 * tab name is registered with LegacyTabHelpers.
 */
using System;
using System.Windows;
using System.Windows.Forms;

using DorraBex.DataModel.Enums;
using DorraBex.Forms.Controls;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.Shared.Tools;
using DorraBex.Offline.Registration;
using DorraBex.Offline.TabControl;
using DorraBex.Shared.Utilities;
using DorraBex.ViewModels;
using DorraBex.ViewModels.LegacyIntegration;

namespace DorraBex.Offline.Forms.FAF
{
    public partial class FAFForm : Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        #region LegacyFormContextManager
        public partial class LegacyFormContextManager
        {
            /// <summary>
            /// Builds every binding for one form in a single pass and keeps nothing else from
            /// dataContext beyond its LegacyMainTabs. Because _proxies and _bindingProxies are
            /// members rather than locals, the created proxies stay referenced after this returns.
            /// Each call appends a fresh set of proxies and attaches another NoClicked handler, so
            /// one call per form is assumed. The order of the Add calls only sets list order; each
            /// proxy refers to its own control and property path.
            /// </summary>
            private void BindControls(ResiFafFormViewModel dataContext, FAFForm form)
            {
                // Every setter and selector below captures this one local. Most paths pass through
                // SelectedApplicantTab or SelectedPropertyTab, so their values come from whichever
                // tab the view model currently marks as selected, not from a fixed applicant or
                // property.
                var legacyTabDataContext = dataContext.LegacyMainTabs;
                #region Applicant 2 bindings
                // Title is an enum, but the combo box matches its SelectedValue against string
                // keys. The enum is therefore cast to its integer and formatted, so a Title whose
                // underlying value is 3 selects the item keyed "3".
                _proxies.Add(LegacyBindingProxy<Title>.Create(
                    value =>
                    {
                        // The combo is written only while the selected applicant's main tab
                        // reports Selected. When it is false the value is dropped and the combo
                        // keeps whatever it showed before, so that combo can lag behind the view
                        // model until a later value arrives with Selected true.
                        if (legacyTabDataContext.SelectedApplicantTab.MainTabViewModel.Selected)
                        {
                            form.tabPersonalApp2UserControl.cmbTitleApp2.SelectedValue = ((int)value).ToString();
                        }
                    },
                    legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Personal.Title));

                // Forename and surname are plain string pushes into text boxes. A null value from
                // the view model is handed straight to TextBox.Text.
                _proxies.Add(LegacyBindingProxy<String>.Create(
                    value => form.tabPersonalApp2UserControl.tbForenameApp2.Text = value,
                    legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Personal.Forename));

                _proxies.Add(LegacyBindingProxy<String>.Create(
                    value => form.tabPersonalApp2UserControl.tbSurnameApp2.Text = value,
                    legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Personal.Surname));

                // The date field is filled through its SetDate method rather than a Text
                // assignment, so any formatting of the DateTime is left to that control.
                _proxies.Add(LegacyBindingProxy<DateTime>.Create(
                    value => form.tabPersonalApp2UserControl.dfDOBApp2.SetDate(value),
                    legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Personal.DateOfBirth));

                // Gender goes through WinFormBindingFactory rather than a one-way setter, because
                // the factory also takes the form's errorProvider and lblGender. The result is
                // stored in _bindingProxies, not _proxies.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider,
                    form.tabPersonalApp2UserControl.cmbGender, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Personal.Gender, form.tabPersonalApp2UserControl.lblGender));

                // One flag drives both the guarantor yes/no control and its label, so the question
                // and its caption appear or disappear together.
                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                    {
                        form.tabPersonalApp2UserControl.yesNoGuarantor.Visible = value;
                        form.tabPersonalApp2UserControl.lblGuarantor.Visible = value;
                    },
                    legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Personal.IsGuarantorVisible));
                #endregion

                #region Current Address Bindings

                // Monthly rent is bound with the factory and pnlMonthlyRent is passed along with
                // it. From here down, the current address group reads the selected applicant's
                // Residence, and the optional group reads ResidenceOptional.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider,
                    form.currentAddress.tbExistingMortgageMonthlyRent, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.MonthlyRent, form.currentAddress.pnlMonthlyRent));

                // Shows or hides the whole date-moved-in panel from DateMovedInVisible. The
                // panel's own input controls are not bound in this method.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddress.pnlDateMovedIn.Visible = value,
                    legacyTabDataContext, () => legacyTabDataContext.SelectedApplicantTab.Residence.DateMovedInVisible));

                #endregion

                #region Current Address - Address Bindings
                // The chained assignment evaluates right to left: the label's Visible is set to
                // value first, then that same value is assigned to the text box. A field and its
                // caption therefore always end up with the same visibility. Each of the address
                // field proxies that follow repeats this pattern with its own *Visible flag.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddress.address.tbFlatFloorNumber.Visible =
                        form.currentAddress.address.lblFlatFloorNumber.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.Address.FlatFloorNumberVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddress.address.tbHouseNumber.Visible =
                        form.currentAddress.address.lblHouseNumber.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.Address.BuildingNumberVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddress.address.tbHouseName.Visible =
                        form.currentAddress.address.lblHouseName.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.Address.BuildingNameVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddress.address.tbStreet.Visible =
                        form.currentAddress.address.lblStreet.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.Address.StreetVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddress.address.tbDistrict.Visible =
                        form.currentAddress.address.lblDistrict.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.Address.DistrictVisible));

                // Town and county use the same chained pattern written on one line. Both controls
                // receive the identical bool.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddress.address.tbTown.Visible = form.currentAddress.address.lblTown.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.Address.TownVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddress.address.tbCounty.Visible = form.currentAddress.address.lblCounty.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.Address.CountyVisible));

                // The postcode input is postcode1, not a tb-prefixed text box, but it is paired
                // with lblPostcode in the same way.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddress.address.postcode1.Visible =
                        form.currentAddress.address.lblPostcode.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.Address.PostalCodeVisible));
                #endregion

                #region Existing Address Bindings

                // Nature of occupancy, residential status detail and shared-with-applicant-2 are
                // each bound with their enclosing panel. Each one reads the current Residence,
                // which belongs to the selected applicant.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider,
                    form.currentAddress.cmbNatureOfOccupancy, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.NatureOfOccupancy,
                    form.currentAddress.pnlResidentialStatus));

                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider,
                    form.currentAddress.tbResidentialStatusDetail, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.ResidentialStatusDetail, form.currentAddress.pnlResidentialStatusDetail));

                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider,
                    form.currentAddress.yesNoResidenceSharedWithApplicant2, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.Residence.IsSharedWithApplicant2, form.currentAddress.pnlResidenceSharedWithApplicant2));
                #endregion

                #region Existing Address - Optional Bindings

                // The optional residence block repeats the current-address factory bindings
                // against the *Optional controls. It reads SelectedApplicantTab.ResidenceOptional,
                // so the two address blocks hold separate data for the same applicant.
                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider,
                    form.currentAddressOptional.tbExistingMortgageMonthlyRentOptional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.MonthlyRent, form.currentAddressOptional.pnlMonthlyRent));
                #endregion

                #region Existing Address - Existing Mortgage - Optional Bindings

                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider,
                    form.currentAddressOptional.cmbNatureOfOccupancyOptional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.NatureOfOccupancy,
                    form.currentAddressOptional.pnlResidentialStatus));

                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider,
                    form.currentAddressOptional.tbResidentialStatusDetailOptional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.ResidentialStatusDetail,
                    form.currentAddressOptional.pnlResidentialStatusDetail));

                _bindingProxies.Add(WinFormBindingFactory.Create(form.errorProvider,
                    form.currentAddressOptional.yesNoResidenceSharedWithApplicant2Optional, legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.IsSharedWithApplicant2, form.currentAddressOptional.pnlResidenceSharedWithApplicant2));
                #endregion

                #region Current Address - Address Bindings - Optional
                // The optional address field visibilities mirror the current-address set above.
                // They use the addressOptional control and ResidenceOptional.Address flags, so
                // hiding a field in one block does not affect the other.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddressOptional.addressOptional.tbFlatFloorNumber.Visible =
                    form.currentAddressOptional.addressOptional.lblFlatFloorNumber.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.Address.FlatFloorNumberVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddressOptional.addressOptional.tbHouseNumber.Visible =
                    form.currentAddressOptional.addressOptional.lblHouseNumber.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.Address.BuildingNumberVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddressOptional.addressOptional.tbHouseName.Visible =
                    form.currentAddressOptional.addressOptional.lblHouseName.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.Address.BuildingNameVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddressOptional.addressOptional.tbStreet.Visible =
                    form.currentAddressOptional.addressOptional.lblStreet.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.Address.StreetVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddressOptional.addressOptional.tbDistrict.Visible =
                    form.currentAddressOptional.addressOptional.lblDistrict.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.Address.DistrictVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddressOptional.addressOptional.tbTown.Visible =
                    form.currentAddressOptional.addressOptional.lblTown.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.Address.TownVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddressOptional.addressOptional.tbCounty.Visible =
                    form.currentAddressOptional.addressOptional.lblCounty.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.Address.CountyVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.currentAddressOptional.addressOptional.postcode1.Visible =
                        form.currentAddressOptional.addressOptional.lblPostcode.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.SelectedApplicantTab.ResidenceOptional.Address.PostalCodeVisible));


                #endregion

                #region Current Address Controls Visibility

                // These panels and buttons on the current address control are hidden once, at bind
                // time, and no proxy touches them afterwards. Anything else that sets them visible
                // again will not be reversed by this method.
                form.currentAddress.pnlTenure.Visible = false;
                form.currentAddress.pnlAnnualGroundRent.Visible = false;
                form.currentAddress.pnlAnnualServiceCharge.Visible = false;
                // Only the current address block hides pnlHaveExistingMortgage. The optional block
                // below leaves its own copy untouched.
                form.currentAddress.pnlHaveExistingMortgage.Visible = false;
                form.currentAddress.btnCopy.Visible = false;
                form.currentAddress.btnValidateAddress.Visible = false;
                form.currentAddress.lblAddressSearchNote.Visible = false;
                #endregion

                #region Current Address Controls - Optional - Visibility
                // The optional address block is set up the opposite way from the current one for
                // the validate button and search note: they are shown here but hidden above.
                // Tenure, ground rent, service charge and copy are hidden in both blocks.
                form.currentAddressOptional.btnValidateAddress.Visible = true;
                form.currentAddressOptional.lblAddressSearchNote.Visible = true;
                form.currentAddressOptional.pnlTenure.Visible = false;
                form.currentAddressOptional.pnlAnnualGroundRent.Visible = false;
                form.currentAddressOptional.pnlAnnualServiceCharge.Visible = false;
                form.currentAddressOptional.btnCopy.Visible = false;
                #endregion

                #region Financial Details
                // Three separate proxies read the same SharedOwnershipRentVisible flag, one each
                // for the label, the text box and the pound sign. The whole row shows or hides as
                // a unit, but a new control added to that row needs its own proxy.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.outgoings.lblSharedOwnershipRentControl.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.SharedOwnershipRentVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                   value => form.outgoings.tbSharedOwnershipRentControl.Visible = value,
                   legacyTabDataContext,
                   () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.SharedOwnershipRentVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                   value => form.outgoings.lblPoundSign7Control.Visible = value,
                   legacyTabDataContext,
                   () => legacyTabDataContext.FinancialDetails.MonthlyOutgoings.SharedOwnershipRentVisible));

                #endregion

                #region Intermediary
                // Shared ownership and custom build group boxes on the intermediary intro tab
                // follow IsSharedOwnershipVisible and IsCustomBuildVisible. These are different
                // properties from ShowSharedOwnership and ShowCustomBuild, which are used further
                // down.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.tabIntIntroUserControl.grpbxSharedOwnership.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.Intermediary.GeneralInformation.IsSharedOwnershipVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.tabIntIntroUserControl.grpbxCustomBuild.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.Intermediary.GeneralInformation.IsCustomBuildVisible));
                #endregion

                #region MortgageRequired
                // Loan amount, term and purchase price are pushed as strings, so the view model
                // supplies text that is already formatted. Amount is bound again at 322, so it
                // appears in two text boxes.
                _proxies.Add(LegacyBindingProxy<string>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.tbSecuredLoanAmountControl.Text = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.Amount));

                _proxies.Add(LegacyBindingProxy<string>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.tbTermOfLoanControl.Text = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.TermInYears));

                _proxies.Add(LegacyBindingProxy<string>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.tbPurchasePriceControl.Text = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.PropertyValue));

                // Same enum-to-string conversion as the title combo: the RepaymentMethod's integer
                // value is formatted and used as the combo's SelectedValue key.
                _proxies.Add(LegacyBindingProxy<RepaymentMethod>.Create(
                    value =>
                    form.tabMortgageUserControl.mortgageRequired.cmbRepaymentMethodControl.SelectedValue = ((int)value).ToString(),
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.RepaymentMethod));

                // The land purchase price and build cost panels are shown or hidden as whole
                // panels from their own flags.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.pnlLandPurchasePriceControl.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.LandPurchasePriceVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.pnlBuildCostControl.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.BuildCostVisible));

                // The purchase price caption is data-driven: its text comes from
                // PurchasePriceLabel rather than being fixed in the designer.
                _proxies.Add(LegacyBindingProxy<string>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.lblPurchasePriceControl.Text = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.PurchasePriceLabel));

                // The shared ownership portion lives on the mortgageAdditional control but is read
                // from MortgageRequired.MortgageDetail, the same detail object used by the other
                // mortgage fields.
                _proxies.Add(LegacyBindingProxy<string>.Create(
                    value =>
                        form.tabMortgageUserControl.mortgageAdditional.sharedOwnership.
                            txtPurchasePricePortionControl.Text = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.PurchasePricePortion));



                #endregion 

                #region Additional Details
                // ShowSharedOwnership drives three controls in all: this shared ownership control
                // and the two HCA lease controls at 332 and 337.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.tabMortgageUserControl.mortgageAdditional.sharedOwnership.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.Intermediary.GeneralInformation.ShowSharedOwnership));

                // The custom build deferred capital label depends on ShowCustomBuild, not
                // IsCustomBuildVisible. It can therefore differ from the custom build group box on
                // the intermediary tab.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.lblCustomBuildDeferredCapitalLabelControl.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.Intermediary.GeneralInformation.ShowCustomBuild));

                // The shared ownership section repeats the loan amount and total loan. Amount and
                // TotalAmount each feed two text boxes, this pair and the ones at 264 and 352, so
                // both copies always show the same value.
                _proxies.Add(LegacyBindingProxy<string>.Create(
                     value => form.tabMortgageUserControl.mortgageAdditional.sharedOwnership.txtMortageAmountRequiredControl.Text = value,
                     legacyTabDataContext,
                     () => legacyTabDataContext.MortgageRequired.MortgageDetail.Amount));

                _proxies.Add(LegacyBindingProxy<string>.Create(
                     value => form.tabMortgageUserControl.mortgageAdditional.sharedOwnership.txtTotalLoanControl.Text = value,
                     legacyTabDataContext,
                     () => legacyTabDataContext.MortgageRequired.MortgageDetail.TotalAmount));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.ynIsLeaseBasedOnPost2010HcaControl.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.Intermediary.GeneralInformation.ShowSharedOwnership));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.pnlLeaseBasedOnHcaControl.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.Intermediary.GeneralInformation.ShowSharedOwnership));

                // Clicking No on the post-2010 HCA lease question calls
                // YnIsLeaseBasedOnPost2010Hca_NoClicked with this form. The lambda is not stored
                // anywhere, so the handler cannot later be removed by reference.
                form.tabMortgageUserControl.mortgageRequired.ynIsLeaseBasedOnPost2010HcaControl.NoClicked +=
                    () => YnIsLeaseBasedOnPost2010Hca_NoClicked(form);
                #endregion

                #region MortgageRequired - LTV
                // The secured loan amount panel and the total loan panel each have their own
                // visibility flag. The total loan text and its visibility are bound separately, so
                // the text is updated even while the panel is hidden.
                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.pnlSecuredLoanAmountControl.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.AmountVisible));

                _proxies.Add(LegacyBindingProxy<string>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.tbTotalLoanControl.Text = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.TotalAmount));

                _proxies.Add(LegacyBindingProxy<bool>.Create(
                    value => form.tabMortgageUserControl.mortgageRequired.pnlTotalLoanControl.Visible = value,
                    legacyTabDataContext,
                    () => legacyTabDataContext.MortgageRequired.MortgageDetail.TotalAmountVisible));
                #endregion

                #region Source of Deposit
                // The source-of-deposit figures all come from MortgageRequired.Deposit as
                // preformatted strings. Three go to labels and TotalDepositAmount goes to the
                // tbTotalDeposit text box.
                _proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabSourceOfDepositUserControl.lblTotalLoanDeposit.Text = value,
                    legacyTabDataContext, () => legacyTabDataContext.MortgageRequired.Deposit.Amount));

                _proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabSourceOfDepositUserControl.tbTotalDeposit.Text = value,
                    legacyTabDataContext, () => legacyTabDataContext.MortgageRequired.Deposit.TotalDepositAmount));

                _proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabSourceOfDepositUserControl.lbl_HousePrice.Text = value,
                    legacyTabDataContext, () => legacyTabDataContext.MortgageRequired.Deposit.PurchaseCost));

                _proxies.Add(LegacyBindingProxy<string>.Create(value => form.tabSourceOfDepositUserControl.lbl_TotalDepositAndLoan.Text = value,
                    legacyTabDataContext, () => legacyTabDataContext.MortgageRequired.Deposit.TotalDepositAndLoanAmount));

                #endregion

                #region Property

                // A zero location clears the combo by setting SelectedValue to an empty string
                // instead of looking up "0". Any other value is formatted as its integer; for
                // example, a location with underlying value 2 selects key "2".
                _proxies.Add(LegacyBindingProxy<PropertyLocation>.Create(value =>
                {
                    var location = (int)value;
                    if (location != 0)
                        form.tabPropertyUserControl.cmbPropertyIn.SelectedValue = location.ToString();
                    else
                        form.tabPropertyUserControl.cmbPropertyIn.SelectedValue = string.Empty;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.Address.Location));

                // Built-within-six-months uses the chained form: the label is set first and the
                // yes/no control is given the same value.
                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyUserControl.yesNoBuiltWithin6Months.Visible =
                    form.tabPropertyUserControl.lblBuiltWithin6Months.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.BuiltWithinSixMonthsVisible));

                // Builder-registered visibility and builder-registered caption are two proxies on
                // the same label. Visibility comes from BuilderRegisteredVisible and the text from
                // BuilderRegisteredLabel, and neither depends on the other.
                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyUserControl.yesNoBuilderRegistered.Visible = value;
                    form.tabPropertyUserControl.lblBuilderRegistered.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.BuilderRegisteredVisible));

                _proxies.Add(LegacyBindingProxy<string>.Create(value =>
                {
                    form.tabPropertyUserControl.lblBuilderRegistered.Text = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.BuilderRegisteredLabel));

                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyUserControl.tbBuilderName.Visible = value;
                    form.tabPropertyUserControl.lblBuilderName.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.BuilderNameVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyUserControl.yesNoPropertyCustomerReceiveDiscounts.Visible = value;
                    form.tabPropertyUserControl.lblPropertyCustomerReceiveDiscounts.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.PropertyCustomerReceiveDiscountsVisible));

                // IncentivesAmountVisible controls both the incentives amount pair here and the
                // discount details pair in the next proxy. Those four controls always share one
                // visibility.
                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyUserControl.tbIncentivesAmount.Visible = value;
                    form.tabPropertyUserControl.lblIncentivesAmount.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.IncentivesAmountVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyUserControl.tbPropertyDiscountDetails.Visible = value;
                    form.tabPropertyUserControl.lblPropertyDiscountDetails.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail.IncentivesAmountVisible));

                #endregion

                #region Features

                // Property features read SelectedPropertyTab.PropertyDetail2, a different object
                // from the PropertyDetail used in the block above. Each proxy ties a control and
                // its caption to one flag.
                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyDescriptionUserControl.yesNoPropertyMainResidence.Visible = value;
                    form.tabPropertyDescriptionUserControl.lblPropertyMainResidence.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsPrimaryResidenceVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyDescriptionUserControl.tbPropertyYearBuilt.Visible = form.tabPropertyDescriptionUserControl.lblPropertyYearBuilt.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.YearBuiltVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyDescriptionUserControl.cbSelfBuild.Visible = form.tabPropertyDescriptionUserControl.lblSelfBuild.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsSelfBuildVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyDescriptionUserControl.cbPrivateSale.Visible = form.tabPropertyDescriptionUserControl.lblPrivateSale.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsPrivateSaleVisible));

                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabPropertyDescriptionUserControl.yesNoPropertyFormerMODOrHA.Visible = form.tabPropertyDescriptionUserControl.lblPropertyFormerMODOrHA.Visible = value;
                },
                legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.PropertyDetail2.IsExMinistryOfDefenceOrHousingAssociationVisible));

                #endregion

                #region Tenure & Charges
                // The Tenure & Charges tab page is looked up by name in AllTabPages, and its
                // Visible is set from TenureCharges.IsVisible. The key must match the name of an
                // existing tab page for the lookup to find it.
                _proxies.Add(LegacyBindingProxy<bool>.Create(value =>
                {
                    form.tabControl.AllTabPages["tabTenureCharges"].Visible = value;
                }, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.TenureCharges.IsVisible));

                // The same tab name is registered with both RegisterViewModelManagedTab and
                // RegisterViewModelManagedWinformsTab. The string matches the AllTabPages key
                // above, and renaming the tab means changing all three places.
                DorraBex.Forms.Controls.LegacyTabHelpers.RegisterViewModelManagedTab("tabTenureCharges");
                DorraBex.Forms.Controls.LegacyTabHelpers.RegisterViewModelManagedWinformsTab("tabTenureCharges");
                #endregion

                #region Valuation
                // Valuation type uses the enum-to-integer-string conversion again. Unlike the
                // property location combo, a zero value is not special-cased here; it becomes "0".
                _proxies.Add(LegacyBindingProxy<ValuationType>.Create(value =>
                {
                    form.tabValuationUserControl.cmbPropertyValuation.SelectedValue = ((int)value).ToString();
                }, legacyTabDataContext, () => legacyTabDataContext.SelectedPropertyTab.Valuation.Type));
                #endregion

                #region Confirmation

                // The summary labels repeat PurchaseCost and Amount from the confirmation view
                // model's Summary, not from MortgageRequired. The summary's figures therefore come
                // from its own properties rather than from the bindings above.
                _proxies.Add(LegacyBindingProxy<string>.Create(value =>
                {
                    form.tabSummaryUserControl.lblSummaryPurPrice.Text = value;
                }, legacyTabDataContext, () => legacyTabDataContext.Confirmation.Summary.PurchaseCost));

                _proxies.Add(LegacyBindingProxy<string>.Create(value =>
                {
                    form.tabSummaryUserControl.lblSummarySecLoan.Text = value;
                }, legacyTabDataContext, () => legacyTabDataContext.Confirmation.Summary.Amount));

                #endregion

            }
        }
        #endregion
    }
}
