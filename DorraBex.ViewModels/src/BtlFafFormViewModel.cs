/*
 * Builds the whole tab structure of a full application form over a NewLoanDataModel. The tabs are,
 * in order: intermediary, two applicants with per-employment sub tabs, financial details, one
 * property tab per mortgage slot, fees, direct debit and confirmation. Label numbering helpers
 * relabel the employment and property tabs, and the employment helpers are refreshed when an
 * applicant's employments change. Moving a mortgage moves the matching property tab. Once all tabs
 * exist, every sub tab gets next and previous commands from the supplied callbacks.
 * BindComputedProperties then wires cue-card labels to the property sub tabs, so it needs the
 * constructor to have finished.
 */
using System;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ValidationRules.Factories;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities;
using DorraBex.ViewModels.ComputedProperties;
using DorraBex.ViewModels.DirectDebit;
using DorraBex.ViewModels.Employment;
using DorraBex.ViewModels.FinancialDetails;
using DorraBex.ViewModels.LegacyIntegration;
using DorraBex.ViewModels.PropertyViewModels;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.ViewModels.Applicants;

namespace DorraBex.ViewModels
{
    public class BtlFafFormViewModel : FormViewModelBase
    {
        /// <summary>
        /// Casts the base DataModel back to the type the constructor received.
        /// </summary>
        private NewLoanDataModel Model { get { return DataModel as NewLoanDataModel; } }

        public LegacyMainTabsViewModel LegacyMainTabs { get { return _legacyMainTabs; } }

        private readonly LegacyMainTabsViewModel _legacyMainTabs;

        /// <summary>
        /// nextTab and previousTab are captured by every sub tab's navigation commands, so they are
        /// invoked long after construction.
        /// </summary>
        public BtlFafFormViewModel(NewLoanDataModel model, Action nextTab, Action previousTab)
            : base(model, model.Metadata)
        {
            FormName = "DorraBex Online Full Application";
            FormTitle = "full application";

            // The intermediary tab is added first and holds only the declarations sub tab.
            var intermediaryMainTab = new MainTabViewModel() { Id = "Intermediary", Text = "Intermediary" };
            MainTabs.AddMainTab(intermediaryMainTab);

            DeclarationsViewModel declarationsViewModel;
            intermediaryMainTab.AddSubTab(declarationsViewModel = new DeclarationsViewModel(this, model) { Id = "Declarations", Text = "Declarations" });
            // The declarations tab's close request is routed to the form's close handler.
            declarationsViewModel.CloseRequested += OnCloseRequested;

            // Applicant main tabs and sub tabs
            for (var i = 0; i < 2; i++)
            {
                // Set up main tab and title
                var applicant = Model.Applicants.AllItemsForLegacy[i];
                // Exactly two applicant tabs are built, from AllItemsForLegacy[0] and [1]; the Ids
                // Applicant1 and Applicant2 are what the later StartsWith("Applicant") numbering
                // collects.
                var applicantMainTab = new MainTabViewModel() { Id = string.Format("Applicant{0}", (i + 1)), Text = "Applicant" };
                // Only the first applicant gets an OccupiersViewModel. The second gets a
                // NullOccupiersViewModel with the same Id and text, so both applicant tabs keep
                // the same sub tab layout.
                MainTabs.AddMainTab(applicantMainTab);

                // Personal
                applicantMainTab.AddSubTab(new PersonalViewModel(Model.Applicants, applicant, Model.FinancialHistory.Occupiers, Model.Metadata) { Id = "Personal", Text = "Personal" });

                // Dependants
                applicantMainTab.AddSubTab(i == 0 ? new OccupiersViewModel(Model.FinancialHistory.Occupiers, applicant) { Id = "Occupiers", Text = "Dependants" } : new NullOccupiersViewModel(Model.FinancialHistory.Occupiers, applicant) { Id = "Occupiers", Text = "Dependants" });

                // Country Details
                applicantMainTab.AddSubTab(new CountriesViewModel(applicant, i) { Id = "Countries", Text = "Countries" });

                // Residential Address
                applicantMainTab.AddSubTab(new ResidenceViewModel(applicant.Residence, applicant) { Id = "Residence", Text = "Current Address" });

                // Residential Address (Optional)
                applicantMainTab.AddSubTab(new ResidenceOptionalViewModel(applicant) { Id = "ResidenceOptional", Text = "Optional Address" });

                // Mortgage (Optional)
                applicantMainTab.AddSubTab(new ExistingMortgageViewModel(applicant, i, true) { Id = "ExistingMortgage", Text = "Mortgage" });

                // Adds one group of five sub tabs per employment slot up to MaxCount, with Ids
                // suffixed from 1. For example, MaxCount 2 gives Employed1, Income1,
                // SelfEmployment1, Contract1, PreviousEmployment1, then Employed2 and so on.
                for (var j = 0; j < applicant.Employments.MaxCount; j++)
                {
                    // Employment
                    applicantMainTab.AddSubTab(new EmploymentDetailsViewModel(applicant, i, applicant.Employments.AllItemsForLegacy[j]) { Id = "Employed" + (j + 1), Text = "Employment" });

                    // Income
                    applicantMainTab.AddSubTab(new IncomeViewModel(applicant, i, applicant.Employments.AllItemsForLegacy[j], false) { Id = "Income" + (j + 1), Text = "Income" });

                    // Self-Employment
                    applicantMainTab.AddSubTab(new SelfEmploymentViewModel(applicant, i, applicant.Employments.AllItemsForLegacy[j].SelfEmployment) { Id = "SelfEmployment" + (j + 1), Text = "Self Emp." });

                    // Contract
                    applicantMainTab.AddSubTab(new ContractViewModel(applicant, i, applicant.Employments.AllItemsForLegacy[j]) { Id = "Contract" + (j + 1), Text = "Contract" });

                    // Previous Employment Details
                    applicantMainTab.AddSubTab(new PreviousEmploymentViewModel(applicant, applicant.Employments.AllItemsForLegacy[j].PreviousEmploymentDetails) { Id = "PreviousEmployment" + (j + 1), Text = "Previous" });
                }

                // Tax
                applicantMainTab.AddSubTab(new TaxDetailsViewModel(applicant, i) { Id = "TaxDetails", Text = "Tax Details" });

                // Employment tabs are selected by the "Employed" prefix, which none of the other
                // four Id families starts with. This list is passed as the first argument to every
                // other employment numbering, alongside that helper's own tabs.
                var applicantEmploymentTabs = applicantMainTab.SubTabs.Where(st => st.Id.StartsWith("Employed")).Cast<ITabText>().ToList();

                // Each helper gets a base label and a numbered format, such as "Employment" and
                // "Employ. {0}".
                var tabNumberingEmployment = new TabLabelNumbering(applicantEmploymentTabs, "Employment", "Employ. {0}");
                var tabNumberingIncome = new TabLabelNumbering(applicantEmploymentTabs, applicantMainTab.SubTabs.Where(st => st.Id.StartsWith("Income")).Cast<ITabText>().ToList(), "Income", "Income {0}");
                var tabNumberingSelfEmployment = new TabLabelNumbering(applicantEmploymentTabs, applicantMainTab.SubTabs.Where(st => st.Id.StartsWith("SelfEmployment")).Cast<ITabText>().ToList(), "Self-Emp.", "Self-Emp. {0}");
                var tabNumberingContract = new TabLabelNumbering(applicantEmploymentTabs, applicantMainTab.SubTabs.Where(st => st.Id.StartsWith("Contract")).Cast<ITabText>().ToList(), "Contract", "Contract {0}");
                var tabNumberingPreviousEmployment = new TabLabelNumbering(applicantEmploymentTabs, applicantMainTab.SubTabs.Where(st => st.Id.StartsWith("PreviousEmployment")).Cast<ITabText>().ToList(), "Previous", "Previous {0}");

                // Any change to this applicant's employments collection calls Refresh on all five
                // helpers. This recomputes the employment-related labels together.
                applicant.Employments.CollectionChanged += (sender, args) =>
                    {
                        tabNumberingEmployment.Refresh();
                        tabNumberingIncome.Refresh();
                        tabNumberingSelfEmployment.Refresh();
                        tabNumberingContract.Refresh();
                        tabNumberingPreviousEmployment.Refresh();
                    };
            }

            // Applicant main tabs are numbered with the fixed labels "1st Applicant" and "2nd
            // Applicant" rather than a format string.
            var tabNumberingApplicant = new TabLabelNumbering(MainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Applicant")).Cast<ITabText>().ToList(), "Applicant", new[] { "1st Applicant", "2nd Applicant" });

            // Financial Details main tab and sub tabs
            MainTabs.AddMainTab(new MainTabViewModel(
                new SubTabViewModelBase[]
                {
                    new MonthlyOutgoingsViewModel(Model.MonthlyOutgoings) { Id = "MonthlyOutgoings", Text = "Monthly Outgoings" },
                    new FinancialHistoryViewModel(Model.FinancialHistory) { Id = "FinancialHistory", Text = "financial history" },
                    new OtherPropertiesViewModel(Model.FinancialHistory.OtherProperties, Model.Metadata) { Id = "OtherPropertyDetails", Text = "Other Property Details" },
                    new CreditCommitmentsViewModel(Model.FinancialHistory.CreditCommitments, Model.Metadata) { Id = "CreditCommitments", Text = "Existing Loans" },
                    new ArrearsViewModel(Model.FinancialHistory.Arrears) { Id = "Arrears", Text = "Arrears" },
                    new CourtJudgementsViewModel(Model.FinancialHistory.CourtJudgements) { Id = "CCJs", Text = "CCJs" },
                }) { Id = "FinancialDetails", Text = "Financial Details" });

            // Mortgage & Property main tabs and sub tabs
            for (var i = 0; i < Model.Mortgages.MaxCount; i++)
            {
                // Creates one property main tab per mortgage slot up to MaxCount, in
                // AllItemsForLegacy order. BindComputedProperties pairs the i-th Property tab with
                // the i-th mortgage by this order.
                var mortgage = Model.Mortgages.AllItemsForLegacy[i];

                // Set up main tab and title
                var propertyMainTab = new MainTabViewModel() { Id = string.Format("Property{0}", (i + 1)), Text = "Mortgage Required" };
                MainTabs.AddMainTab(propertyMainTab);

                // Mortgage
                var mortgageDetail = new MortgageDetailViewModel(mortgage, Model) { Id = "MortgageDetail", Text = "mortgage" };
                propertyMainTab.AddSubTab(mortgageDetail);

                // Deposit
                var deposit = new DepositViewModel(mortgage) { Id = "Deposit", Text = "Deposit" };
                propertyMainTab.AddSubTab(deposit);

                // Sources of Funding
                var sourcesOfFunding = new SourcesOfFundingViewModel(mortgage.SourcesOfFunding) { Id = "SourcesOfFunding", Text = "Funding" };
                propertyMainTab.AddSubTab(sourcesOfFunding);

                // Property - Details
                var propertyDetail = new PropertyDetailViewModel(mortgage.Property) { Id = "PropertyDetail", Text = "property" };
                propertyMainTab.AddSubTab(propertyDetail);

                // Property - Details II
                var propertyDetail2 = new PropertyDetail2ViewModel(mortgage.Property, Model) { Id = "PropertyDetail2", Text = "property II" };
                propertyMainTab.AddSubTab(propertyDetail2);

                // Property - Tenure Charges
                var tenureCharges = new TenureChargesViewModel(mortgage.Property) { Id = "TenureCharges", Text = "tenure charges" };
                propertyMainTab.AddSubTab(tenureCharges);

                // Repayment Strategies
                var repaymentStrategies = new RepaymentVehiclesViewModel(mortgage.RepaymentVehicles, Model.Metadata) { Id = "RepaymentStrategies", Text = "Repayment Strategies" };
                propertyMainTab.AddSubTab(repaymentStrategies);
            }

            // All property tabs start with the text "Mortgage Required" and are given the numbered
            // format "Property {0}".
            var tabNumberingMortgage = new TabLabelNumbering(MainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Property")).Cast<ITabText>().ToList(), "Mortgage Required", "Property {0}");

            // Reacts only to Move actions: the property main tab is moved using the moved
            // mortgage's old starting index. Adds and removes change no tabs here.
            Model.Mortgages.CollectionChanging +=
                (sender, args) =>
                {
                    if (args.Action == NotifyCollectionChangingAction.Move)
                    {
                        MainTabs.MoveMainTab("Property", args.OldStartingIndex);
                    }
                };

            // Fees
            MainTabs.AddMainTab(new MainTabViewModel() { Id = "Fees", Text = "Fees" });

            // The three direct debit sub tabs all work on the same Model.DirectDebit object.
            var directDebitSubTabs = new SubTabViewModelBase[]
            {
                // Direct Debit Instruction
                new DirectDebitInstructionViewModel(Model.DirectDebit) { Id = "DirectDebitInstruction", Text = "Instruction" },

                // Direct Debit Guarantee
                new DirectDebitGuaranteeViewModel(Model.DirectDebit) { Id = "DirectDebitGuarantee", Text = "Guarantee" },

                // Direct Debit Confirmation
                new DirectDebitConfirmationViewModel(Model.DirectDebit) { Id = "DirectDebitConfirmation", Text = "Confirmation" },
            };

            // Direct Debit is the only main tab created with IsEnabled set explicitly.
            MainTabs.AddMainTab(new MainTabViewModel(directDebitSubTabs) { Id = "DirectDebit", Text = "Direct Debit", IsEnabled = true });

            MainTabs.AddMainTab(new MainTabViewModel() { Id = "Confirmation", Text = "Confirmation" });

            // Runs after all main tabs are added, so every sub tab, including the declarations and
            // direct debit ones, gets navigation. Fees and Confirmation have no sub tabs and
            // receive nothing. Both commands can always execute, and InitButtons is called after
            // they are assigned.
            foreach (var subTab in MainTabs.MainTabs.SelectMany(mt => mt.SubTabs))
            {
                subTab.NextCommand = new DelegateCommand(o => nextTab(), o => true);
                subTab.PreviousCommand = new DelegateCommand(o => previousTab(), o => true);
                subTab.InitButtons();
            }

            // For Legacy Integration
            _legacyMainTabs = new LegacyMainTabsViewModel(MainTabs);
        }

        /// <summary>
        /// Each of the three rule properties asks its factory for rules built from the current
        /// Model on every read, with no caching in this class.
        /// </summary>
        public override System.Collections.Generic.ICollection<IValidationRule> ValidationRules { get { return ValidationRulesFactory.GetRules(Model); } }

        public override System.Collections.Generic.IEnumerable<IRelevanceRule> RelevanceRules { get { return DorraBex.DataModel.RelevanceRules.Factories.RelevanceRulesFactory.GetRules(Model); } }

        public override System.Collections.Generic.IEnumerable<IBusinessRule> BusinessRules { get { return DorraBex.DataModel.BusinessRules.Factories.BusinessRulesFactory.GetRules(Model); } }

        public void BindComputedProperties()
        {
            // The Property tab list is queried again on each pass, and tab i is matched with
            // Model.Mortgages.AllItemsForLegacy[i].
            for (var i = 0; i < MainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Property")).ToList().Count; i++)
            {
                var propertyMainTab = MainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Property")).ToList()[i];
                // First throws if a property tab lacks a MortgageDetail or PropertyDetail sub tab.
                // The as-casts yield null if the sub tab is of another type.
                var mortgageDetailViewModel = propertyMainTab.SubTabs.First(st => st.Id == "MortgageDetail") as MortgageDetailViewModel;
                var propertyDetailViewModel = propertyMainTab.SubTabs.First(st => st.Id == "PropertyDetail") as PropertyDetailViewModel;

                // Purchase price cue-card
                new PurchasePriceLabelComputedProperty(Model, Model.Mortgages.AllItemsForLegacy[i], label => mortgageDetailViewModel.PurchasePriceLabel = label);

                // Original purchase price cue-card
                new BtlOriginalPurchasePriceLabelComputedProperty(Model, Model.Mortgages.AllItemsForLegacy[i], label => mortgageDetailViewModel.OriginalPurchasePriceLabel = label);

                // (I) Properties cue-card
                new BuilderRegisteredLabelComputedProperty(Model, label => propertyDetailViewModel.BuilderRegisteredLabel = label);
            }
        }
    }
}
