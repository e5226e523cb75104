/*
 * Connects a form view model to the WinForms tab controls and routes tab navigation and fee
 * events. Assigning LegacyFormContextManager.DataContext binds each sub tab to a path in the view
 * model's legacy tabs, keeps the direct-debit main tab label in step with its view model, links
 * close requests and form closing to the view model, and reapplies tab colouring when errors
 * change on the other main tabs. The form's own handlers forward data changes to validation,
 * reapply colouring after each tab move, and refresh fees when any of three fee sources changes.
 */
#region

using System;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.Validation;
using DorraBex.Offline.XmlManager;
using DorraBex.Shared.Utilities;
using DorraBex.Forms.Controls;
using System.Windows.Controls;
using System.Windows;
using System.Data;
using DorraBex.Offline.UserData;
using DorraBex.ViewModels;
using DorraBex.Views;
using DorraBex.ViewModels.LegacyIntegration;
using DorraBex.ViewModels.Tabs;

using FORM_CAPTIONS_STRINGS = DorraBex.Offline.Forms.BTLFAF.Properties.Resources;


#endregion



namespace DorraBex.Offline.Forms.BTLFAF
{
    public partial class BTLFAFForm
    {
        /// <summary>
        /// A composite format string whose single placeholder {0} takes the additional borrowing
        /// amount.
        /// </summary>
        private static readonly string AdditionalBorrowingText = "The Product Fee includes a £{0} additional borrowing fee.";

        #region Methods
        public partial class LegacyFormContextManager
        {
            private readonly BTLFAFForm _fafForm;
            private readonly Action _applyTabColouringCallback;

            private BtlFafFormViewModel _dataContext;
            private readonly List<FrameworkElement> _proxies = new List<FrameworkElement>();
            private readonly List<object> _bindingProxies = new List<object>();

            /// <summary>
            /// Only stores the form and the colouring callback; no binding happens until
            /// DataContext is assigned.
            /// </summary>
            public LegacyFormContextManager(BTLFAFForm fafForm, Action applyTabColouringCallback)
            {
                _fafForm = fafForm;
                _applyTabColouringCallback = applyTabColouringCallback;
            }

            public BtlFafFormViewModel DataContext
            {
                get => _dataContext;
                // Each assignment binds sub tabs, then the form, then the controls, adding a
                // further set of event handlers without removing earlier ones. A null value
                // throws, because BindSubTabs reads LegacyMainTabs from it.
                set
                {
                    _dataContext = value;
                    BindSubTabs(_dataContext, _fafForm, _applyTabColouringCallback);
                    BindForm(_dataContext, _fafForm, _applyTabColouringCallback);
                    BindControls(_dataContext, _fafForm);
                }
            }
      
            /// <summary>
            /// Binds the direct-debit main tab, then connects the view model's close request to the
            /// form's Close. Form closing passes its event args to the view model, which can set
            /// Cancel on them to keep the form open.
            /// </summary>
            private void BindForm(BtlFafFormViewModel dataContext, BTLFAFForm btlFafForm, Action applyTabColouringCallback)
            {
                BindMainTabs(dataContext, btlFafForm, applyTabColouringCallback);

                // The cast makes the subscription target the WinForms Form.FormClosing event.
                dataContext.CloseRequested += btlFafForm.Close;

                ((System.Windows.Forms.Form)btlFafForm).FormClosing += (o, args) => { dataContext.HandleFormClosing(args); };
            }

            /// <summary>
            /// Only the direct-debit main tab gets a label binding here. Every other main tab only
            /// triggers the colouring callback when its errors change.
            /// </summary>
            private void BindMainTabs(BtlFafFormViewModel dataContext, BTLFAFForm btlFafForm, Action applyTabColouringCallback)
            {
                BindMainTab(btlFafForm.tabDirectDebit, dataContext.LegacyMainTabs.DirectDebit.MainTabViewModel);

                // Holds the ids of main tabs whose labels are bound directly, so they are left out
                // of the loop below.
                var managedTabIds = new [] { MainTabNamesHelpers.ConvertMainTabNameToId(btlFafForm.tabDirectDebit.Name) };
                // A tab is skipped when any managed id starts with the tab's Id, so a tab whose Id
                // is a prefix of the direct-debit id is skipped as well. ToList takes a snapshot
                // before any handler is attached.
                foreach (var mainTabViewModel in dataContext.LegacyMainTabs.GetAllMainTabs().Where(t => !managedTabIds.Any(mt => mt.StartsWith(t.Id))).ToList())
                {
                    mainTabViewModel.ErrorsChanged += (sender, args) => { applyTabColouringCallback(); };
                }
            }

            /// <summary>
            /// Each call pairs a tab page, found in form.tabControl by name, with its view (or
            /// null) and a property path that starts from legacyTabs. Only the two residence tabs
            /// use LegacyMixedSubTabView and receive the colouring callback.
            /// </summary>
            private static void BindSubTabs(BtlFafFormViewModel dataContext, BTLFAFForm form, Action applyTabColouringCallback)
            {
                var legacyTabs = dataContext.LegacyMainTabs;

                // Residence and ResidenceOptional pass no view, unlike most sub tabs below.
                LegacyTabHelpers.BindSubTab(new LegacyMixedSubTabView(form.tabControl, form.tabCurrentAddress.Name, applyTabColouringCallback), null, "SelectedApplicantTab.Residence", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacyMixedSubTabView(form.tabControl, form.tabCurrentAddressOptional.Name, applyTabColouringCallback), null, "SelectedApplicantTab.ResidenceOptional", legacyTabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabExistingMortgage.Name), form.existingMortgageView, "SelectedApplicantTab.ExistingMortgage", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabRepaymentVehicles.Name), form.repaymentVehiclesView, "SelectedPropertyTab.RepaymentVehicles", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabDependants.Name), form.occupiersView, "SelectedApplicantTab.Occupiers", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabCountries.Name), form.countriesView, "SelectedApplicantTab.Countries", legacyTabs);

                // Tabs without a suffix bind to index 0 of each applicant list, and tabs numbered
                // 2 and 3 bind to indices 1 and 2. For example, tabEmployment3 maps to
                // SelectedApplicantTab.Employments[2].
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabEmployment.Name), form.employmentView, "SelectedApplicantTab.Employments[0]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabIncome.Name), form.incomeView, "SelectedApplicantTab.Incomes[0]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSelfEmployment.Name), form.selfEmployedView, "SelectedApplicantTab.SelfEmployments[0]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabContract.Name), form.contractView, "SelectedApplicantTab.Contracts[0]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabPreviousEmployment.Name), form.previousEmploymentView, "SelectedApplicantTab.PreviousEmployments[0]", legacyTabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabEmployment2.Name), form.employmentView2, "SelectedApplicantTab.Employments[1]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabIncome2.Name), form.incomeView2, "SelectedApplicantTab.Incomes[1]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSelfEmployment2.Name), form.selfEmployedView2, "SelectedApplicantTab.SelfEmployments[1]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabContract2.Name), form.contractView2, "SelectedApplicantTab.Contracts[1]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabPreviousEmployment2.Name), form.previousEmploymentView2, "SelectedApplicantTab.PreviousEmployments[1]", legacyTabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabEmployment3.Name), form.employmentView3, "SelectedApplicantTab.Employments[2]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabIncome3.Name), form.incomeView3, "SelectedApplicantTab.Incomes[2]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSelfEmployment3.Name), form.selfEmployedView3, "SelectedApplicantTab.SelfEmployments[2]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabContract3.Name), form.contractView3, "SelectedApplicantTab.Contracts[2]", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabPreviousEmployment3.Name), form.previousEmploymentView3, "SelectedApplicantTab.PreviousEmployments[2]", legacyTabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabTaxDetails.Name), form.taxDetailsView, "SelectedApplicantTab.TaxDetails", legacyTabs);

                // Repayment vehicles and sources of funding are resolved through
                // SelectedPropertyTab, not SelectedApplicantTab.
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSourcesOfFunding.Name), form.sourcesOfFundingView, "SelectedPropertyTab.SourcesOfFunding", legacyTabs);

                // These paths start at DirectDebit, the same main tab whose label BindMainTabs
                // binds.
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabDirectDebitInstruction.Name), form.directDebitInstructionView, "DirectDebit.Instruction", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabDirectDebitConfirmation.Name), form.directDebitConfirmationView, "DirectDebit.Confirmation", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabDirectDebitGuarantee.Name), form.directDebitGuaranteeView, "DirectDebit.Guarantee", legacyTabs);

                // The financial details sub tabs hang off FinancialDetails. MonthlyOutgoings
                // passes no view.
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabFinancialHistory.Name), form.viewFinancialHistory, "FinancialDetails.FinancialHistory", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabOtherProperties.Name), form.otherPropertiesView, "FinancialDetails.OtherProperties", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabLoanDetails.Name), form.loansView, "FinancialDetails.CreditCommitments", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabOutgoings.Name), null, "FinancialDetails.MonthlyOutgoings", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabArrearsDetails.Name), form.arrearsView, "FinancialDetails.Arrears", legacyTabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabJudgementsDetails.Name), form.judgementsView, "FinancialDetails.CourtJudgements", legacyTabs);
            }

            /// <summary>
            /// Copies five view-model values onto the label once, then keeps them in step through
            /// PropertyChanged. TabCompleted is always the inverse of HasErrors.
            /// </summary>
            private static void BindMainTab(TabLabel mainTab, MainTabViewModel mainTabViewModel)
            {
                mainTab.Enabled = mainTabViewModel.IsEnabled;
                mainTab.Visible = mainTabViewModel.IsVisible;
                mainTab.TabCompleted = !mainTabViewModel.HasErrors;
                mainTab.TabIsCurrent = mainTabViewModel.Selected;
                mainTab.Text = mainTabViewModel.Text;

                // A click only sets Selected on the view model. The label's TabIsCurrent changes
                // through the handler below when the view model reports Selected.
                mainTab.Clicked += (sender, args) => { mainTabViewModel.Selected = true; };
                mainTabViewModel.PropertyChanged += (sender, args) =>
                {
                    // Each property name is checked on its own, so only the matching label
                    // property is updated and unrelated names are ignored.
                    if (args.PropertyName == nameof(MainTabViewModel.HasErrors)) mainTab.TabCompleted = !mainTabViewModel.HasErrors;
                    if (args.PropertyName == nameof(MainTabViewModel.IsVisible)) mainTab.Visible = mainTabViewModel.IsVisible;
                    if (args.PropertyName == nameof(MainTabViewModel.IsEnabled)) mainTab.Enabled = mainTabViewModel.IsEnabled;
                    if (args.PropertyName == nameof(MainTabViewModel.Selected)) mainTab.TabIsCurrent = mainTabViewModel.Selected;
                    if (args.PropertyName == nameof(MainTabViewModel.Text)) mainTab.Text = mainTabViewModel.Text;
                };
            }
        }

        /// <summary>
        /// Forwards the changed data node unchanged to the validation manager.
        /// </summary>
        private void OnFormDataChange(System.Xml.XmlNode dataNode)
        {
            this.validationManager.formDataChange(dataNode);
            
        }
        /// <summary>
        /// Colouring is reapplied after the move, so it reflects the newly selected tab.
        /// </summary>
        private void MoveToNextTab()
        {
            this.tabManager.MoveToNextTab();
            this.ApplyTabColouring();
        }
        private void MoveToPreviousTab()
        {
            // Going back from tabIntIntro does nothing and leaves colouring unchanged. This needs
            // a selected tab, because SelectedTab is read directly.
            if (this.tabControl.SelectedTab.Name == "tabIntIntro") return;
            this.tabManager.MoveToPreviousTab();
            this.ApplyTabColouring();
        }
        /// <summary>
        /// Reapplies colouring without changing the selected tab.
        /// </summary>
        private void RefreshTabColouring()
        {
            this.ApplyTabColouring();
        }
        /// <summary>
        /// The three fee data handlers ignore the node passed in and each triggers a full
        /// RefreshFees.
        /// </summary>
        private void OnFeeDataChange(System.Xml.XmlNode data)
        {
            RefreshFees();
        }
        private void OnFeeDataChange2(System.Xml.XmlNode data)
        {
            RefreshFees();
        }
        private void OnFeeDataChange3(System.Xml.XmlNode data)
        {
            RefreshFees();
        }
        /// <summary>
        /// The three fees-to-pay handlers ignore sender and args, and each calls the same
        /// RefreshFeesToPay.
        /// </summary>
        private void OnFeesToPayChanged(object sender, System.EventArgs e)
        {
            this.RefreshFeesToPay();
        }
        private void OnFeesToPayChanged2(object sender, System.EventArgs e)
        {
            this.RefreshFeesToPay();
        }
        private void OnFeesToPayChanged3(object sender, System.EventArgs e)
        {
            this.RefreshFeesToPay();
        }
        #endregion
    }
}
