/*
 * Builds the full application form as a fixed sequence of main tabs, each holding sub tab view
 * models bound to parts of one NewLoanDataModel: intermediary, two applicant tabs, financial
 * details, mortgage, property, three tabs with no sub tabs, direct debit and confirmation. For
 * each applicant, the employment-related sub tabs are repeated per employment slot. Their labels
 * are numbered by TabLabelNumbering objects, which are refreshed whenever that applicant's
 * Employments collection changes. After all tabs exist, every sub tab receives Next and Previous
 * commands that call the caller's callbacks, and the tab set is wrapped in a
 * LegacyMainTabsViewModel. BindComputedProperties later finds two sub tabs by Id and attaches
 * computed labels to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.BusinessRules.Factories;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.RelevanceRules.Factories;
using DorraBex.DataModel.ValidationRules.Factories;
using DorraBex.Framework;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Rules;
using DorraBex.ViewModels.Applicants;
using DorraBex.ViewModels.DirectDebit;
using DorraBex.ViewModels.Employment;
using DorraBex.ViewModels.FinancialDetails;
using DorraBex.ViewModels.LegacyIntegration;
using DorraBex.ViewModels.MortgageViewModels;
using DorraBex.ViewModels.PropertyViewModels;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels
{
    public class ResiFafFormViewModel : FormViewModelBase
    {
        private readonly LegacyMainTabsViewModel _legacyMainTabs;

        public ResiFafFormViewModel(NewLoanDataModel model, Action nextTab, Action previousTab)
            : base(model, model.Metadata)
        {
            FormName = "DorraBex Online Full Application";
            FormTitle = "full application";

            var intermediaryTab = new MainTabViewModel { Id = "Intermediary", Text = "Intermediary" };
            MainTabs.AddMainTab(intermediaryTab);
            intermediaryTab.AddSubTab(new GeneralInformationViewModel(model) { Id = "GeneralInformation", Text = "General Information" });

            //0 -  Applicant One
            //1 -  Applicant Two
            for (var i = 0; i < 2; i++)
            {
                // The loop always builds exactly two applicant tabs, Applicant1 and Applicant2,
                // and expects AllItemsForLegacy to hold an entry at index 0 and index 1.
                // currentApplicantNumber is the zero-based index passed to sub tabs that take an
                // applicant number.
                int currentApplicantNumber = i;
                Applicant applicant = Model.Applicants.AllItemsForLegacy[currentApplicantNumber];

                var applicantTab = new MainTabViewModel {Id = "Applicant" + ( i + 1).ToString(), Text = "Applicant" };
                MainTabs.AddMainTab(applicantTab);
               
                applicantTab.AddSubTab(new PersonalViewModel(Model.Applicants, applicant, Model.FinancialHistory.Occupiers, Model.Metadata) { Id = "Personal", Text = "Personal" });
                // Only the first applicant gets an OccupiersViewModel. The second gets a
                // NullOccupiersViewModel with the same Id and Text, so both applicant tabs keep
                // the same sub tab layout.
                applicantTab.AddSubTab(i == 0 ? new OccupiersViewModel(Model.FinancialHistory.Occupiers, applicant) { Id = "Occupiers", Text = "Dependants" } : new NullOccupiersViewModel(Model.FinancialHistory.Occupiers, applicant) { Id = "Occupiers", Text = "Dependants" });
                applicantTab.AddSubTab(new CountriesViewModel(applicant, currentApplicantNumber) { Id = "Countries", Text = "Countries" });
                applicantTab.AddSubTab(new ResidenceViewModel(applicant.Residence, applicant) { Id = "Residence", Text = "Current Address" });
                applicantTab.AddSubTab(new ResidenceOptionalViewModel(applicant) { Id = "ResidenceOptional", Text = "Optional Address" });
                applicantTab.AddSubTab(new ExistingMortgageViewModel(applicant, i, true){Id = "ExistingMortgage", Text = "Mortgage"});

                // Adds five sub tabs per employment slot up to MaxCount, interleaved and suffixed
                // by slot number. With a MaxCount of 2 the order is Employed1, Income1,
                // SelfEmployment1, Contract1, PreviousEmployment1, then Employed2 through
                // PreviousEmployment2.
                for (var j = 0; j < applicant.Employments.MaxCount; j++)
                {
                    applicantTab.AddSubTab(new EmploymentDetailsViewModel(applicant, currentApplicantNumber, applicant.Employments.AllItemsForLegacy[j])
                    {
                        Id = "Employed" + (j+1).ToString(),
                        Text = "Employment"
                    });
                    applicantTab.AddSubTab(new IncomeViewModel(applicant, currentApplicantNumber, applicant.Employments.AllItemsForLegacy[j], false) {Id = "Income" + (j+1).ToString(), Text = "Income"});
                    applicantTab.AddSubTab(new SelfEmploymentViewModel(applicant, currentApplicantNumber, applicant.Employments.AllItemsForLegacy[j].SelfEmployment) { Id = "SelfEmployment" + (j + 1).ToString(), Text = "Self Emp." });
                    applicantTab.AddSubTab(new ContractViewModel(applicant, currentApplicantNumber, applicant.Employments.AllItemsForLegacy[j]) { Id = "Contract" + (j + 1).ToString(), Text = "Contract" });
                    applicantTab.AddSubTab(new PreviousEmploymentViewModel(applicant, applicant.Employments.AllItemsForLegacy[j].PreviousEmploymentDetails) { Id = "PreviousEmployment" + (j + 1).ToString(), Text = "Previous" });
                }
                
                applicantTab.AddSubTab(new TaxDetailsViewModel(applicant, currentApplicantNumber) { Id = "TaxDetails", Text = "Tax Details" });

                // The prefix filters rely on the fixed Ids above. No other sub tab Id in this tab
                // starts with Employed, Income, SelfEmployment, Contract or PreviousEmployment, so
                // each list holds exactly one tab per slot, in slot order.
                var employmentSubTabs = applicantTab.SubTabs.Where(st => st.Id.StartsWith("Employed")).Cast<ITabText>().ToList();
                var tabNumberingEmployment = new TabLabelNumbering(employmentSubTabs, "Employment", "Employ. {0}");

                var incomeSubTabs = applicantTab.SubTabs.Where(st => st.Id.StartsWith("Income")).Cast<ITabText>().ToList();
                // The employment numbering receives only its own list. Each of the other four
                // numbering objects receives the employment tab list as well as its own list.
                var tabNumberingIncome = new TabLabelNumbering(employmentSubTabs, incomeSubTabs, "Income", "Income {0}");

                var selfEmploymentSubTabs = applicantTab.SubTabs.Where(st => st.Id.StartsWith("SelfEmployment")).Cast<ITabText>().ToList();
                var tabNumberingSelfEmployment = new TabLabelNumbering(employmentSubTabs, selfEmploymentSubTabs, "Self-Emp.", "Self-Emp. {0}");

                var contractSubTabs = applicantTab.SubTabs.Where(st => st.Id.StartsWith("Contract")).Cast<ITabText>().ToList();
                var tabNumberingContract = new TabLabelNumbering(employmentSubTabs, contractSubTabs, "Contract", "Contract {0}");

                var previousEmploymentSubTabs = applicantTab.SubTabs.Where(st => st.Id.StartsWith("PreviousEmployment")).Cast<ITabText>().ToList();
                var tabNumberingPreviousEmployment = new TabLabelNumbering(employmentSubTabs, previousEmploymentSubTabs, "Previous", "Previous {0}");
                
                // The numbering variables are declared inside the loop body, so each applicant's
                // handler captures and refreshes only that applicant's five numbering objects when
                // its Employments collection changes.
                applicant.Employments.CollectionChanged += ( (sender, args) =>
                {
                    tabNumberingEmployment.Refresh();
                    tabNumberingIncome.Refresh();
                    tabNumberingSelfEmployment.Refresh();
                    tabNumberingContract.Refresh();
                    tabNumberingPreviousEmployment.Refresh();
                });
            }

            // Numbers the two applicant main tabs. The filter matches only Applicant1 and
            // Applicant2, since no other main tab Id in this form starts with Applicant.
            new TabLabelNumbering(MainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Applicant")).Cast<ITabText>().ToList(), "Applicant", "1st Applicant", "2nd Applicant");



            // Financial Details Tabs
            var financialDetailTab = new MainTabViewModel(new SubTabViewModelBase[]
            {
                new MonthlyOutgoingsViewModel(Model.MonthlyOutgoings) {Id = "MonthlyOutgoings", Text = "Monthly Outgoings"},
                new FinancialHistoryViewModel(Model.FinancialHistory) {Id = "FinancialHistory", Text = "financial history"},
                new OtherPropertiesViewModel(Model.FinancialHistory.OtherProperties, Model.Metadata){Id = "OtherPropertyDetails", Text = "Other Property Details"},
                new CreditCommitmentsViewModel(Model.FinancialHistory.CreditCommitments, Model.Metadata){Id = "CreditCommitments", Text = "Existing Loans"},
                new ArrearsViewModel(Model.FinancialHistory.Arrears){Id = "Arrears", Text = "Arrears"},
                new CourtJudgementsViewModel(Model.FinancialHistory.CourtJudgements){Id = "CCJs", Text = "CCJs"},
            })
            {Id = "FinancialDetails", Text = "Financial Details"};
            MainTabs.AddMainTab(financialDetailTab);

            // Mortage info. Tab
            var mortgageInfoTab = new MainTabViewModel {Id = "MortgageInfo", Text = "Mortgage Required"};
            MainTabs.AddMainTab(mortgageInfoTab);
            // BindComputedProperties finds this view model again by the Id MortgageDetail using
            // First, which throws when nothing matches, so this Id must stay in step with that
            // lookup.
            var mortgageDetailViewModel = new MortgageDetailViewModel(Model.Mortgages[0], Model) {Id = "MortgageDetail", Text = "mortgage" };
            mortgageInfoTab.AddSubTab(mortgageDetailViewModel);
            mortgageInfoTab.AddSubTab(new DepositViewModel(Model.Mortgages[0]) { Id = "Deposit", Text = "Deposit" });
            mortgageInfoTab.AddSubTab(new SourcesOfFundingViewModel(Model.Mortgages[0].SourcesOfFunding) { Id = "SourcesOfFunding", Text = "Funding" });
            // Here the form type is read from the model's metadata instead of being fixed.
            mortgageInfoTab.AddSubTab(new StagedPaymentsViewModel(Model.Mortgages[0], Model.Metadata.FormType) { Id = "StagedPayments", Text = "Payments" });

            mortgageInfoTab.AddSubTab(new RepaymentVehiclesViewModel(Model.Mortgages[0].RepaymentVehicles, Model.Metadata) { Id = "RepaymentStrategies", Text = "Repayment Strategies" });

            // Property info. Tab
            var propertyDetailTab = new MainTabViewModel{Id = "Property1", Text = "Property Details"};
            MainTabs.AddMainTab(propertyDetailTab);
            // BindComputedProperties finds this view model by the Id PropertyDetail inside the
            // first main tab whose Id starts with Property, which is Property1.
            var propertyDetailViewModel = new PropertyDetailViewModel(Model.Mortgages[0].Property) {Id = "PropertyDetail", Text = "property"};
            propertyDetailTab.AddSubTab(propertyDetailViewModel);
            propertyDetailTab.AddSubTab(new PropertyDetail2ViewModel(Model.Mortgages[0].Property, Model) {Id="PropertyDetail2", Text = "property II"});
            propertyDetailTab.AddSubTab(new TenureChargesViewModel(Model.Mortgages[0].Property) { Id = "TenureCharges", Text = "tenure charges" });
            propertyDetailTab.AddSubTab(new ValuationViewModel(Model.Mortgages[0].Property.Valuation) { Id = "Valuation", Text = "valuation" });
            
            // Insurance Tab
            MainTabs.AddMainTab(new MainTabViewModel{Id = "Insurance", Text = "Insurance"});

            // Solicitor Tab
            MainTabs.AddMainTab(new MainTabViewModel { Id = "Solicitor", Text = "Solicitor" });

            // Fees
            MainTabs.AddMainTab(new MainTabViewModel { Id = "Fees", Text = "Fees" });

            // Direct Debit Tab
            var directDebitTab = new MainTabViewModel(new SubTabViewModelBase[]
            {
                new DirectDebitInstructionViewModel(Model.DirectDebit) {Id = "DirectDebitInstruction", Text = "Instruction"},
                new DirectDebitGuaranteeViewModel(Model.DirectDebit) {Id = "DirectDebitGuarantee", Text = "Guarantee"},
                new DirectDebitConfirmationViewModel(Model.DirectDebit) {Id = "DirectDebitConfirmation", Text = "Confirmation"}
            }) { Id = "DirectDebit", Text = "Direct Debit", IsEnabled = true};
            // Direct Debit is the only main tab in this form whose IsEnabled is set explicitly.
            MainTabs.AddMainTab(directDebitTab);


            // Review And Confirm Tab
            var confirmationTab = new MainTabViewModel { Id = "Confirmation", Text = "Confirmation" };
            MainTabs.AddMainTab(confirmationTab);
            confirmationTab.AddSubTab(new SummaryViewModel(Model.Mortgages) { Id = "Summary", Text = "Summary" });

            // Must run after the last main tab is added, because it wires only the sub tabs
            // present at this point. Main tabs with no sub tabs, such as Insurance, Solicitor and
            // Fees, get no commands from it. The second lambda of each command always returns
            // true, and InitButtons is called after both commands are assigned.
            foreach (var subTab in MainTabs.MainTabs.SelectMany(mt => mt.SubTabs))
            {
                subTab.NextCommand = new DelegateCommand(o => nextTab(), p => true);
                subTab.PreviousCommand = new DelegateCommand(o => previousTab(), p => true);
                subTab.InitButtons();
            }
            // The wrapper receives MainTabs only after every tab and command is in place.
            _legacyMainTabs = new LegacyMainTabsViewModel(MainTabs);
        }

        /// <summary>
        /// Reads the base class's DataModel as a NewLoanDataModel; the result is null if DataModel
        /// holds another type.
        /// </summary>
        private NewLoanDataModel Model { get { return DataModel as NewLoanDataModel; } }

        public LegacyMainTabsViewModel LegacyMainTabs
        {
            get { return _legacyMainTabs; }
        }

        /// <summary>
        /// Each read passes Model to the factory again; no rule set is stored in this class.
        /// </summary>
        public override ICollection<IValidationRule> ValidationRules
        {
            get
            {
                return ValidationRulesFactory.GetRules(Model);
            }
        }

        public override IEnumerable<IRelevanceRule> RelevanceRules
        {
            get
            {
                return RelevanceRulesFactory.GetRules(Model);
            }
        }

        public override IEnumerable<IBusinessRule> BusinessRules
        {
            get
            {
              return BusinessRulesFactory.GetRules(Model);
            }
        }

        /// <summary>
        /// Depends on the Ids MortgageInfo, MortgageDetail, Property and PropertyDetail set in the
        /// constructor. First throws InvalidOperationException if any lookup finds no match. This
        /// method keeps no reference to the two computed-property objects it creates.
        /// </summary>
        public void BindComputedProperties()
        {
            var mortgageInfoTab = MainTabs.MainTabs.First(mt => mt.Id.StartsWith("MortgageInfo"));
            var mortgageDetailViewModel = mortgageInfoTab.SubTabs.First(st => st.Id == "MortgageDetail") as MortgageDetailViewModel;
            var propertyTab = MainTabs.MainTabs.First(mt => mt.Id.StartsWith("Property"));
            var propertyDetailViewModel = propertyTab.SubTabs.First(st => st.Id == "PropertyDetail") as PropertyDetailViewModel;
            // Each computed property is given the model and a setter lambda. The lambdas capture
            // the view models found above, so the labels they receive are written straight into
            // those sub tabs.
            new ComputedProperties.PurchasePriceLabelComputedProperty(Model, Model.Mortgages[0], label => mortgageDetailViewModel.PurchasePriceLabel = label);
            new ComputedProperties.BuilderRegisteredLabelComputedProperty(Model, label => propertyDetailViewModel.BuilderRegisteredLabel = label);
        }
    }
}
