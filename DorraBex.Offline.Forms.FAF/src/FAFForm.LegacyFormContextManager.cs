/*
 * Binds a residential FAF view model to the Windows Forms FAF form: its sub-tab views, main tab
 * labels, a summary panel and the form's closing event. Setting DataContext on the nested manager
 * drives every binding step, in this order: sub-tabs, then main tabs and the closing handler, then
 * controls. Main tab labels copy their view model's state once and then follow PropertyChanged
 * notifications. Main tabs without a label of their own only trigger the supplied colouring
 * callback when their errors change. The form and the callback are fixed at construction and
 * shared by every binding pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shell;
using DorraBex.DataModel.Enums;
using DorraBex.Forms.Controls;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Registration;
using DorraBex.Offline.Storage;
using DorraBex.Offline.TabControl;
using DorraBex.Offline.UserData;
using DorraBex.ViewModels;
using DorraBex.ViewModels.Tabs;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace DorraBex.Offline.Forms.FAF
{
    public partial class FAFForm : System.Windows.Forms.Form, INROForm, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// Composite format string with a single placeholder, so exactly one argument must be
        /// supplied when it is formatted; the amount is inserted straight after the pound sign.
        /// </summary>
        private static readonly string AdditionalBorrowingText = "The Product Fee includes a £{0} additional borrowing fee.";

        public partial class LegacyFormContextManager
        {
            /// <summary>
            /// Form whose tab pages, tab labels and hosted views get bound; it also raises the
            /// closing event that is forwarded to the view model.
            /// </summary>
            private readonly FAFForm _fafForm;

            /// <summary>
            /// Invoked whenever an unlabelled main tab reports changed errors, and handed to the
            /// two mixed residence sub-tab views. A null callback is not rejected here and only
            /// fails with NullReferenceException when it is first invoked.
            /// </summary>
            private readonly Action _applyTabColouringCallback;

            /// <summary>
            /// Backing field only; binding runs in the DataContext setter, so assigning this field
            /// directly binds nothing.
            /// </summary>
            private ResiFafFormViewModel _dataContext;

            private readonly List<FrameworkElement> _proxies = new List<FrameworkElement>();

            private readonly List<object> _bindingProxies = new List<object>();

            public LegacyFormContextManager(FAFForm fafForm, Action applyTabColouringCallback)
            {
                _fafForm = fafForm;
                _applyTabColouringCallback = applyTabColouringCallback;
            }

            /// <summary>
            /// Each assignment runs the full binding pass again, and handlers attached by earlier
            /// passes are not removed, so after two assignments a closing event reaches both view
            /// models. A null value throws NullReferenceException in BindSubTabs when
            /// LegacyMainTabs is read.
            /// </summary>
            public ResiFafFormViewModel DataContext
            {
                get => _dataContext;
                set
                {
                    _dataContext = value;

                    // Sub-tabs are bound before main tabs and controls, so the tab pages are
                    // paired with their views before any main tab state is applied.
                    BindSubTabs(_dataContext, _fafForm,  _applyTabColouringCallback);
                    BindForm(_dataContext, _fafForm, _applyTabColouringCallback);
                    BindControls(_dataContext, _fafForm);
                }
            }

            /// <summary>
            /// Binds the main tab labels, then forwards the form's FormClosing to the view model
            /// with the original FormClosingEventArgs, so the view model can read or set Cancel
            /// before the form closes.
            /// </summary>
            private static void BindForm(ResiFafFormViewModel dataContext, FAFForm fafForm, Action applyTabColouringCallback)
            {
                BindMainTabs(dataContext, fafForm, applyTabColouringCallback);


                ((System.Windows.Forms.Form)fafForm).FormClosing += (o, args) => { dataContext.HandleFormClosing(args); };
            }

            private static void BindMainTabs(ResiFafFormViewModel dataContext, FAFForm fafForm, Action applyTabColouringCallback)
            {
                // Direct Debit is the only label bound to a main tab view model here, and it is
                // the single entry in managedTabIds below.
                BindMainTab(fafForm.tabDirectDebit, dataContext.LegacyMainTabs.DirectDebit.MainTabViewModel);

                var managedTabIds = new[]
                {
                    fafForm.tabDirectDebit.Name.ConvertMainTabNameToId()
                };

                // A main tab view model counts as managed when a managed id starts with its Id,
                // which is a prefix test and not an equality test. If the managed id were "AB",
                // tabs with Id "AB" or "A" would both be excluded, while "B" would not.
                var unmanagedTabs = dataContext.LegacyMainTabs.GetAllMainTabs().Where(t => !managedTabIds.Any(mt => mt.StartsWith(t.Id))).ToList();

                // These tabs get no label binding here, so their only link to the form is the
                // recolouring callback, run on each ErrorsChanged event.
                foreach (var mainTabViewModel in unmanagedTabs)
                {
                    mainTabViewModel.ErrorsChanged += (sender, args) => { applyTabColouringCallback(); };
                }
            }

            /// <summary>
            /// Each call pairs a tab page, located by name in form.tabControl, with its hosted view
            /// and a binding path relative to LegacyMainTabs.
            /// </summary>
            private static void BindSubTabs(ResiFafFormViewModel dataContext, FAFForm form, Action applyTabColouringCallback)
            { 
                var tabs = dataContext.LegacyMainTabs;

                // Both residence sub-tabs use the mixed view with no separate view control. They
                // are also the only sub-tabs that receive the colouring callback.
                LegacyTabHelpers.BindSubTab(new LegacyMixedSubTabView(form.tabControl, form.tabCurrentAddress.Name, applyTabColouringCallback), null, "SelectedApplicantTab.Residence", tabs);

                LegacyTabHelpers.BindSubTab(new LegacyMixedSubTabView(form.tabControl, form.tabCurrentAddressOptional.Name, applyTabColouringCallback), null, "SelectedApplicantTab.ResidenceOptional", tabs);
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabExistingMortgage.Name), form.existingMortgageView, "SelectedApplicantTab.ExistingMortgage", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabRepaymentVehicles.Name), form.repaymentVehiclesView, "MortgageRequired.RepaymentVehicles", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabDependants.Name), form.occupiersView, "SelectedApplicantTab.Occupiers", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabCountries.Name), form.countriesView, "SelectedApplicantTab.Countries", tabs);

                // Indexes 0, 1 and 2 map the first, second and third sets of employment, income,
                // self-employment, contract and previous-employment tab pages to the matching
                // collection items of the selected applicant.
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabEmployment.Name), form.employmentView, "SelectedApplicantTab.Employments[0]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabIncome.Name), form.incomeView, "SelectedApplicantTab.Incomes[0]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSelfEmployment.Name), form.selfEmployedView, "SelectedApplicantTab.SelfEmployments[0]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabContract.Name), form.contractView, "SelectedApplicantTab.Contracts[0]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabPreviousEmployment.Name), form.previousEmploymentView, "SelectedApplicantTab.PreviousEmployments[0]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabEmployment2.Name), form.employmentView2, "SelectedApplicantTab.Employments[1]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabIncome2.Name), form.incomeView2, "SelectedApplicantTab.Incomes[1]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSelfEmployment2.Name), form.selfEmployedView2, "SelectedApplicantTab.SelfEmployments[1]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabContract2.Name), form.contractView2, "SelectedApplicantTab.Contracts[1]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabPreviousEmployment2.Name), form.previousEmploymentView2, "SelectedApplicantTab.PreviousEmployments[1]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabEmployment3.Name), form.employmentView3, "SelectedApplicantTab.Employments[2]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabIncome3.Name), form.incomeView3, "SelectedApplicantTab.Incomes[2]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSelfEmployment3.Name), form.selfEmployedView3, "SelectedApplicantTab.SelfEmployments[2]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabContract3.Name), form.contractView3, "SelectedApplicantTab.Contracts[2]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabPreviousEmployment3.Name), form.previousEmploymentView3, "SelectedApplicantTab.PreviousEmployments[2]", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabTaxDetails.Name), form.taxDetailsView, "SelectedApplicantTab.TaxDetails", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabFinancialHistory.Name), form.viewFinancialHistory, "FinancialDetails.FinancialHistory", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabOtherProperties.Name), form.otherPropertiesView, "FinancialDetails.OtherProperties", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabLoanDetails.Name), form.loansView, "FinancialDetails.CreditCommitments", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabArrearsDetails.Name), form.arrearsView, "FinancialDetails.Arrears", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabJudgementsDetails.Name), form.judgementsView, "FinancialDetails.CourtJudgements", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabDirectDebitInstruction.Name), form.directDebitInstructionView, "DirectDebit.Instruction", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabDirectDebitConfirmation.Name), form.directDebitConfirmationView, "DirectDebit.Confirmation", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabDirectDebitGuarantee.Name), form.directDebitGuaranteeView, "DirectDebit.Guarantee", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSourcesOfFunding.Name), form.sourcesOfFundingView, "MortgageRequired.SourcesOfFunding", tabs);

                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabStagedPayments.Name), form.stagedPaymentsView, "MortgageRequired.StagedPayments", tabs);

                // The summary view's DataContext is the tab collection itself, so the visibility
                // path below resolves from LegacyMainTabs. BooleanToVisibilityConverter maps true
                // to Visible and false to Collapsed, so the summary is hidden when repayment
                // vehicles have no relevance.
                form.tabSummaryUserControl.repaymentVehiclesSummaryView.DataContext = tabs;
                BindingOperations.SetBinding(form.tabSummaryUserControl.repaymentVehiclesSummaryView, UIElement.VisibilityProperty, new Binding("MortgageRequired.RepaymentVehicles.HasRelevance")
                {
                    Converter = new BooleanToVisibilityConverter()
                });
                // Only the inner Content takes the repayment vehicles model as its DataContext,
                // leaving the outer view on the tab collection for its visibility binding. If
                // Content is not a DependencyObject, the target is null and SetBinding throws
                // ArgumentNullException.
                BindingOperations.SetBinding(form.tabSummaryUserControl.repaymentVehiclesSummaryView.Content as DependencyObject, FrameworkElement.DataContextProperty, new Binding("MortgageRequired.RepaymentVehicles"));
            }

            /// <summary>
            /// Copies the view model's current state onto the label once, then keeps the label in
            /// step through PropertyChanged notifications.
            /// </summary>
            private static void BindMainTab(TabLabel mainTab, MainTabViewModel mainTabViewModel)
            {
                mainTab.Enabled = mainTabViewModel.IsEnabled;
                mainTab.Visible = mainTabViewModel.IsVisible;
                mainTab.TabCompleted = !mainTabViewModel.HasErrors;
                mainTab.TabIsCurrent = mainTabViewModel.Selected;
                mainTab.Text = mainTabViewModel.Text;

                // A click only sets Selected on the view model. The label's TabIsCurrent changes
                // afterwards only through the Selected branch below, and only if the view model
                // raises that notification.
                mainTab.Clicked += (sender, args) => { mainTabViewModel.Selected = true; };

                // Each property name is compared exactly, so a notification with a null or empty
                // PropertyName, often meant as "all properties", updates nothing on the label.
                mainTabViewModel.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == nameof(MainTabViewModel.HasErrors))
                    {
                        mainTab.TabCompleted = !mainTabViewModel.HasErrors;
                    }

                    if (args.PropertyName == nameof(MainTabViewModel.IsVisible))
                    {
                        mainTab.Visible = mainTabViewModel.IsVisible;
                    }

                    if (args.PropertyName == nameof(MainTabViewModel.IsEnabled))
                    {
                        mainTab.Enabled = mainTabViewModel.IsEnabled;
                    }

                    if (args.PropertyName == nameof(MainTabViewModel.Selected))
                    {
                        mainTab.TabIsCurrent = mainTabViewModel.Selected;
                    }

                    if (args.PropertyName == nameof(MainTabViewModel.Text))
                    {
                        mainTab.Text = mainTabViewModel.Text;
                    }
                };
            }
        }
    }
}
