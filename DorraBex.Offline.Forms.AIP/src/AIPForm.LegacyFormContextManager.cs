/*
 * Connects the AIP form's tabbed WinForms surface to a DipFormViewModel and handles the form's
 * tab, applicant and porting events. The form-level handlers pass data-panel changes to validation
 * and recolour the current tab before moving to the next or previous one. When DataContext is
 * assigned, the nested LegacyFormContextManager binds sub-tab pages to view-model paths. It also
 * makes main-tab error changes call the colouring callback and ties view-model close requests and
 * form closing together. The form and the callback given to its constructor are used for every
 * binding it makes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.Offline.XmlManager;
using DorraBex.Offline.Forms.TabControlLib;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels;
using DorraBex.Forms.Controls;
using DorraBex.Forms.Controls.Forms.Dip;
using DorraBex.ViewModels.LegacyIntegration;
using DorraBex.ViewModels.Tabs;
using Binding = System.Windows.Data.Binding;

namespace DorraBex.Offline.Forms.AIP
{
    public partial class AIPForm : Form, INROForm, INextButton, IPreviousButton, IDisplayCloseMessage, IFormSavable
    {
        /// <summary>
        /// Checks the rental income against the mortgage selected by m_propMgr.selectedIndex,
        /// passing that mortgage's secured loan amount and product rate with the raw text of the
        /// income box. The index must lie within _frameworkModel.Mortgages or the indexer throws
        /// before the check runs.
        /// </summary>
        private void ValidateMonthlyRentalIncome(object sender, EventArgs args)
		{
			CheckMonthlyRentalIncomeShortfall.Validate(
				_frameworkModel.Mortgages[m_propMgr.selectedIndex].SecuredLoanAmount,
				_frameworkModel.Mortgages[m_propMgr.selectedIndex].ProductInterestRate,
				tabLettingUserControl.tbMonthlyRentalIncome.ControlText
			);
		}
		

        // event handler for data panel changes
        private void OnFormDataChanged(XmlNode dataNode)
        {
            // The changed node is forwarded unchanged, so the validation manager decides which
            // rules the change affects.
            validationManager.formDataChange(dataNode);
        }

        // event handler to move through the tabbed form to the next tab
        private void GoToNextTab()
        {
            // Colouring is applied while the tab being left is still selected, so its name, not
            // the destination's, drives the refresh.
            ApplyTabColouring(tabControl.SelectedTab.Name);
            tabManager.MoveToNextTab();
        }

        // event handler to move through the tabbed form to the previous tab
        private void GoToPreviousTab()
        {
            // The intro tab is treated as the first page, so going back from it returns early
            // without recolouring or moving.
            if (tabControl.SelectedTab.Name == "tabIntIntro")
            {
                return;
            }

            ApplyTabColouring(tabControl.SelectedTab.Name);
            tabManager.MoveToPreviousTab();
        }

        //
        // event handler for the 'Add 2nd Applicant' button
        //
        private void OnAddApplicantClicked(object sender, EventArgs args)
        {
            // True asks for a second applicant; the remove handler below passes false to the same
            // method.
            UpdateApplicantCount(true);
        }

        //
        // event handler for the 'Remove 2nd Applicant' button
        //
        private void OnRemoveApplicantClicked(object sender, EventArgs args)
        {
            UpdateApplicantCount(false);
        }

        /// <summary>
        /// Its parameterless shape matches the Action callback type that LegacyFormContextManager
        /// takes in its constructor.
        /// </summary>
        private void RefreshTabColouring()
        {
            ApplyTabColouring();
        }

        private void OnIsPortingChanged(object sender, PropertyChangedEventArgs args)
        {
            // The property name is compared with the string produced from the IsPorting
            // expression, so notifications for any other property are ignored.
            if (args.PropertyName == StringUtils.StringFrom.Expr(() => _frameworkModel.IsPorting))
            {
				ProcessPortingChange();
			}
        }

        public partial class LegacyFormContextManager
        {
            private readonly List<FrameworkElement> _proxies = new List<FrameworkElement>(); 
            private readonly List<object> _bindingProxies = new List<object>();
            /// <summary>
            /// Stored once here and used by every binding step when DataContext is assigned.
            /// </summary>
            private readonly AIPForm _aipForm;
		    private readonly Action _applyTabColouringCallback;

            public LegacyFormContextManager(AIPForm aipForm, Action applyTabColouringCallback)
            {
                _aipForm = aipForm;
		        _applyTabColouringCallback = applyTabColouringCallback;
            }

            private DipFormViewModel _dataContext;
            public DipFormViewModel DataContext
            {
                get { return _dataContext; }
                // Sub-tabs are bound first, then main tabs and closing, then controls. Nothing
                // here unsubscribes handlers tied to an earlier value, so each assignment adds its
                // own set of subscriptions to the form.
                set
                {
                    _dataContext = value;
                    BindSubTabs(_dataContext, _aipForm, _applyTabColouringCallback);
                    BindForm(_dataContext, _aipForm, _applyTabColouringCallback);
                    BindControls(_dataContext, _aipForm);
                }
            }

            /// <summary>
            /// Links closing in both directions: a CloseRequested raised by the view model closes
            /// the form, and any form close passes its FormClosingEventArgs to the view model,
            /// which may set Cancel to keep the form open.
            /// </summary>
            private void BindForm(DipFormViewModel dataContext, AIPForm aipForm, Action applyTabColouringCallback)
            {
                BindMainTabs(dataContext, aipForm, applyTabColouringCallback);

                dataContext.CloseRequested += aipForm.Close;

                ((Form)aipForm).FormClosing += (o, args) =>
                {
                    dataContext.HandleFormClosing(args);
                };
            }

            private void BindMainTabs(DipFormViewModel dataContext, AIPForm aipForm, Action applyTabColouringCallback)
            {
				// The list is empty, so the filter below keeps every main tab. A tab is skipped
				// only if some listed id starts with its Id. For example, listing "tabIncome2"
				// would exclude a tab whose Id is "tabIncome".
				IEnumerable<string> managedTabIds = new List<string>();
				// ToList takes a snapshot of the filtered tabs before handlers are attached.
				foreach (MainTabViewModel mainTabViewModel in dataContext.LegacyMainTabs.GetAllMainTabs().Where(t => !managedTabIds.Any(mt => mt.StartsWith(t.Id))).ToList())
				{
					// An error change on any main tab calls the colouring callback, so tab colours
					// follow validation without a tab switch.
					mainTabViewModel.ErrorsChanged += (sender, args) => applyTabColouringCallback();
				}
            }

		    /// <summary>
		    /// Each call pairs a tab page, found by name in tabControl, with a view and a binding
		    /// path into LegacyMainTabs. Paths under SelectedApplicantTab or SelectedPropertyTab
		    /// resolve against whichever applicant or property is selected. The indices [0], [1]
		    /// and [2] pair the first, second and third employment, income, self-employment and
		    /// previous-employment items with the pages numbered without a suffix, 2 and 3.
		    /// </summary>
		    private static void BindSubTabs(DipFormViewModel dataContext, AIPForm form, Action applyTabColouringCallback)
		    {
			    var legacy = dataContext.LegacyMainTabs;
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabPersonalApp2.Name),             form.personalView,      "SelectedApplicantTab.Personal",               legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabCountries.Name),                  form.countriesView,     "SelectedApplicantTab.Countries",              legacy);
			    // The residence page uses the mixed view type, which also receives the colouring
			    // callback, and passes null in place of a view.
			    LegacyTabHelpers.BindSubTab(new LegacyMixedSubTabView(form.tabControl, form.tabCurrentAddressApp2.Name, applyTabColouringCallback), null, "SelectedApplicantTab.Residence",          legacy);
				LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabExistingMortgage.Name), form.existingMortgageView, "SelectedApplicantTab.ExistingMortgage",            legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabRepaymentVehicles.Name),          form.repaymentVehiclesView,"SelectedPropertyTab.RepaymentVehicles",       legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabEmployment.Name),                 form.employmentView,    "SelectedApplicantTab.Employments[0]",         legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabIncome.Name),                     form.incomeView,        "SelectedApplicantTab.Incomes[0]",             legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSelfEmployment.Name),             form.selfEmployedView,  "SelectedApplicantTab.SelfEmployments[0]",     legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabPreviousEmployment.Name),         form.previousEmploymentView, "SelectedApplicantTab.PreviousEmployments[0]",     legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabEmployment2.Name),                form.employmentView2,    "SelectedApplicantTab.Employments[1]",        legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabIncome2.Name),                    form.incomeView2,        "SelectedApplicantTab.Incomes[1]",            legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSelfEmployment2.Name),            form.selfEmployedView2,  "SelectedApplicantTab.SelfEmployments[1]",    legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabPreviousEmployment2.Name),        form.previousEmploymentView2, "SelectedApplicantTab.PreviousEmployments[1]",    legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabEmployment3.Name),                form.employmentView3,    "SelectedApplicantTab.Employments[2]",        legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabIncome3.Name),                    form.incomeView3,        "SelectedApplicantTab.Incomes[2]",            legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabSelfEmployment3.Name),            form.selfEmployedView3,  "SelectedApplicantTab.SelfEmployments[2]",    legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabPreviousEmployment3.Name),        form.previousEmploymentView3, "SelectedApplicantTab.PreviousEmployments[2]",    legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabTaxDetails.Name),                 form.taxDetailsView,     "SelectedApplicantTab.TaxDetails",      legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabStagedPayments.Name),             form.stagedPaymentsView, "SelectedPropertyTab.StagedPayments",  legacy);

			    // FinancialDetails paths are not tied to the selected applicant or property, so
			    // these pages bind the same objects whichever tab is selected.
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabOtherProperties.Name),            form.otherPropertiesView,  "FinancialDetails.OtherProperties",     legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabLoanDetails.Name),                form.loansView,          "FinancialDetails.CreditCommitments",     legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabFinancialHistory.Name),           form.viewFinancialHistory,    "FinancialDetails.FinancialHistory",  legacy);
				LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabArrearsDetails.Name),				 form.arrearsView,         "FinancialDetails.Arrears",			   legacy);
			    LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabJudgementsDetails.Name),           form.judgementsView,     "FinancialDetails.CourtJudgements",       legacy);
                // Like residence, the outgoings page passes null instead of a view.
                LegacyTabHelpers.BindSubTab(new LegacySubTabView(form.tabControl, form.tabOutgoings.Name),                  null,                    "FinancialDetails.MonthlyOutgoings",      legacy);

                // Setting DataContext to the legacy tabs lets both bindings below resolve their
                // relative paths against it.
                form.tabResidentialSummaryUserControl.repaymentVehiclesSummaryView.DataContext = legacy;
                // The summary is visible only while HasRelevance is true.
                // BooleanToVisibilityConverter maps false to Collapsed, so the hidden summary
                // takes no layout space.
                BindingOperations.SetBinding(form.tabResidentialSummaryUserControl.repaymentVehiclesSummaryView, UIElement.VisibilityProperty, new Binding("SelectedPropertyTab.RepaymentVehicles.HasRelevance") { Converter = new BooleanToVisibilityConverter() });
                // The summary's Content must be a DependencyObject. The as cast yields null for
                // any other content, and SetBinding rejects a null target.
                BindingOperations.SetBinding(form.tabResidentialSummaryUserControl.repaymentVehiclesSummaryView.Content as DependencyObject, FrameworkElement.DataContextProperty, new Binding("SelectedPropertyTab.RepaymentVehicles"));
            }

            /// <summary>
            /// Copies the view model's state onto the WinForms tab label and keeps it current
            /// through PropertyChanged, so the flow of state is one way. The only path from label
            /// to view model is a click.
            /// </summary>
            private static void BindMainTab(TabLabel mainTab, MainTabViewModel mainTabViewModel)
            {
                mainTab.Enabled = mainTabViewModel.IsEnabled;
                mainTab.Visible = mainTabViewModel.IsVisible;
                // A tab counts as completed exactly when its view model reports no errors.
                mainTab.TabCompleted = !mainTabViewModel.HasErrors;
                mainTab.TabIsCurrent = mainTabViewModel.Selected;
                mainTab.Text = mainTabViewModel.Text;

                // A click only sets Selected to true. TabIsCurrent changes if the view model then
                // raises PropertyChanged for Selected, through the handler below.
                mainTab.Clicked += (sender, args) => mainTabViewModel.Selected = true;

                // Names are matched as literal strings, and each update touches only the label
                // property for the name raised. A null or empty PropertyName, which
                // INotifyPropertyChanged uses to mean that all properties changed, matches none of
                // these, so the label is not refreshed.
                mainTabViewModel.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == "HasErrors")
                    {
                        mainTab.TabCompleted = !mainTabViewModel.HasErrors;
                    }
                    if (args.PropertyName == "IsVisible")
                    {
                        mainTab.Visible = mainTabViewModel.IsVisible;
                    }
                    if (args.PropertyName == "IsEnabled")
                    {
                        mainTab.Enabled = mainTabViewModel.IsEnabled;
                    }
                    if (args.PropertyName == "Selected")
                    {
                        mainTab.TabIsCurrent = mainTabViewModel.Selected;
                    }
                    if (args.PropertyName == "Text")
                    {
                        mainTab.Text = mainTabViewModel.Text;
                    }
                };
            }
        }
    }
}
