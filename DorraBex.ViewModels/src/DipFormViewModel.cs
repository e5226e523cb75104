/*
 * Builds the whole tab tree of the decision-in-principle form from one loan data model. The
 * constructor adds main tabs in a fixed order: Intermediary, two applicant tabs with
 * per-employment sub-tabs, Financial Details, one tab per mortgage slot, Insurance and Summary.
 * Numbering helpers relabel tabs as collections change, and a Move on the mortgages moves the
 * Property tabs. Once all tabs exist, every sub-tab gets next and previous commands. Rules come
 * from factories fed the same model, and BindComputedProperties links each Property tab to its
 * mortgage's purchase price label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.BusinessRules.Factories;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.RelevanceRules.Factories;
using DorraBex.DataModel.ValidationRules.Factories;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities;
using DorraBex.ViewModels.Applicants;
using DorraBex.ViewModels.ComputedProperties;
using DorraBex.ViewModels.FinancialDetails;
using DorraBex.ViewModels.LegacyIntegration;
using DorraBex.ViewModels.MortgageViewModels;
using DorraBex.ViewModels.PropertyViewModels;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.ViewModels
{
    public class DipFormViewModel : FormViewModelBase
    {
        #region Private Members

        /// <summary>
        /// Wrapper over MainTabs, created last in the constructor after all tabs and commands are
        /// in place.
        /// </summary>
        private readonly LegacyMainTabsViewModel _legacyMainTabs;

        #endregion

        public DipFormViewModel(NewLoanDataModel newLoanDataModel, Action nextTab, Action previousTab)
            : base(newLoanDataModel, newLoanDataModel.Metadata)
        {
            FormName = "DorraBex Online DIP Form";
            FormTitle = "decision in principle";

            // Intermediary
            var intermediaryTab = new MainTabViewModel { Id = "Intermediary", Text = "Intermediary" };
            MainTabs.AddMainTab(intermediaryTab);

            var declarationsViewModel = new DeclarationsViewModel(this, newLoanDataModel)
            {
                Id = "Declarations",
                Text = "Declarations"
            };
            // Lets the declarations warning dialog's close callback reach this form's close
            // handling.
            declarationsViewModel.CloseRequested += OnCloseRequested;
            intermediaryTab.AddSubTab(declarationsViewModel);

            // Applicants
            for(int loop = 0;
                loop < 2;
                loop++)
            {
                var loopCopy = loop; // otherwise the lambda functions will all get the last value of the foreach loop :-/

                // Exactly two applicant tabs are built, so AllItemsForLegacy must hold at least
                // two entries; the same index gives the tab Ids Applicant1 and Applicant2.
                var applicant = Model.Applicants.AllItemsForLegacy[loopCopy];
                
                // Ids are numbered from one while Text stays plain; the numbering helper after the
                // loop supplies the displayed labels.
                var applicantTab = new MainTabViewModel { Id = "Applicant" + (loopCopy + 1), Text = "Applicant" };
                MainTabs.AddMainTab(applicantTab);

                applicantTab.AddSubTab(new PersonalViewModel(Model.Applicants, applicant, Model.FinancialHistory.Occupiers, Model.Metadata)
                {
                    Id = "Personal",
                    Text = "Personal",
                });
                applicantTab.AddSubTab(new CountriesViewModel(applicant, loopCopy)
                {
                    Id = "Countries",
                    Text = "Countries",
                });
                applicantTab.AddSubTab(
                    new ResidenceViewModel(applicant.Residence, applicant)
                    {
                        Id = "ResidenceDip",
                        Text = "Current Address",
                    });
                applicantTab.AddSubTab(new ExistingMortgageViewModel(applicant, loopCopy, false)
                {
                    Id = "ExistingMortgage",
                    Text = "Mortgage",
                });
                // One group of four sub-tabs is made for every employment slot up to MaxCount, not
                // only for filled ones; with a MaxCount of 2 this yields Employed1, Income1,
                // SelfEmployment1, PreviousEmployment1, then the same four ending in 2.
                for(int employmentLoop = 0;
                    employmentLoop < applicant.Employments.MaxCount;
                    employmentLoop++)
                {
                    var employmentLoopCopy = employmentLoop; // otherwise the lambda functions will all get the last value of the foreach loop :-/

                    // Id prefixes matter: the numbering below selects sub-tabs with StartsWith, so
                    // Employed, Income, SelfEmployment and PreviousEmployment must not become
                    // prefixes of each other's Ids.
                    applicantTab.AddSubTab(new EmploymentDetailsViewModel(applicant, loopCopy, applicant.Employments.AllItemsForLegacy[employmentLoopCopy])
                    {
                        Id = "Employed" + (employmentLoopCopy + 1),
                        Text = "Employment",
                    });
                    applicantTab.AddSubTab(new IncomeViewModel(applicant, loopCopy, applicant.Employments.AllItemsForLegacy[employmentLoopCopy], false)
                    {
                        Id = "Income" + (employmentLoopCopy + 1),
                        Text = "Income",
                    });
                    applicantTab.AddSubTab(new SelfEmploymentViewModel(applicant, loopCopy, applicant.Employments.AllItemsForLegacy[employmentLoopCopy].SelfEmployment)
                    {
                        Id = "SelfEmployment" + (employmentLoopCopy + 1),
                        Text = "Self Emp.",
                    });
                    applicantTab.AddSubTab(new PreviousEmploymentViewModel(applicant, applicant.Employments.AllItemsForLegacy[employmentLoopCopy].PreviousEmploymentDetails)
                    {
                        Id = "PreviousEmployment" + (employmentLoopCopy + 1),
                        Text = "Previous",
                    });
                }
                // The employment tabs are the reference list; the other three helpers receive it
                // alongside their own tabs, plus a single-tab label and a numbered format such as
                // "Income {0}".
                var listOfEmploymentTabs = applicantTab.SubTabs.Where(st => st.Id.StartsWith("Employed")).Cast<ITabText>().ToList();
                var tabNumberingEmployment = new TabLabelNumbering(listOfEmploymentTabs, "Employment", "Employ. {0}");
                var tabNumberingIncome = new TabLabelNumbering(listOfEmploymentTabs, applicantTab.SubTabs.Where(st => st.Id.StartsWith("Income")).Cast<ITabText>().ToList(), "Income", "Income {0}");
                var tabNumberingSelfEmployment = new TabLabelNumbering(listOfEmploymentTabs, applicantTab.SubTabs.Where(st => st.Id.StartsWith("SelfEmployment")).Cast<ITabText>().ToList(), "Self-Emp.", "Self-Emp. {0}");
                var tabNumberingPreviousEmployment = new TabLabelNumbering(listOfEmploymentTabs, applicantTab.SubTabs.Where(st => st.Id.StartsWith("PreviousEmployment")).Cast<ITabText>().ToList(), "Previous", "Previous {0}");
                // Any change to the employments collection refreshes all four helpers together, so
                // the income, self-employment and previous labels stay in step with the employment
                // labels.
                applicant.Employments.CollectionChanged +=
                    delegate
                    {
                        tabNumberingEmployment.Refresh();
                        tabNumberingIncome.Refresh();
                        tabNumberingSelfEmployment.Refresh();
                        tabNumberingPreviousEmployment.Refresh();
                    };
                applicantTab.AddSubTab(new TaxDetailsViewModel(applicant, loopCopy)
                {
                    Id = "TaxDetails",
                    Text = "Tax Details",
                });
            }
            // Applicant main-tab labels come from the fixed array, giving "1st Applicant" and "2nd
            // Applicant" instead of a format string.
            new TabLabelNumbering(MainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Applicant")).Cast<ITabText>().ToList(), "Applicant", new[] { "1st Applicant", "2nd Applicant" });
            #region Financial Details

            // Financial Details receives its sub-tabs all at once, each reading from the
            // MonthlyOutgoings or FinancialHistory parts of the same model.
            var financialDetailsTab = new MainTabViewModel(
                                   new SubTabViewModelBase[]
                                                     {
                                                         new MonthlyOutgoingsViewModel(Model.MonthlyOutgoings)
                                                         {
                                                             Id = "MonthlyOutgoings",
                                                             Text = "Monthly Outgoings",
                                                         },
                                                         new FinancialHistoryViewModel(
                                                             Model.FinancialHistory)
                                                         {
                                                             Id = "FinancialHistory",
                                                             Text = "financial history",
                                                         },
                                                         new OtherPropertiesViewModel(
                                                             Model.FinancialHistory.OtherProperties, newLoanDataModel.Metadata)
                                                         {
                                                             Id = "OtherPropertyDetails",
                                                             Text = string.Format("Other Property Details"),
                                                         },
                                                         new CreditCommitmentsViewModel(Model.FinancialHistory.CreditCommitments, newLoanDataModel.Metadata)
                                                         {
                                                             Id = "CreditCommitments",
                                                             Text = "Existing Loans",
                                                         },
                                                         new ArrearsViewModel(Model.FinancialHistory.Arrears)
                                                         {
                                                             Id = "Arrears",
                                                             Text = "Arrears",
                                                         },
                                                         new CourtJudgementsViewModel(Model.FinancialHistory.CourtJudgements)
                                                         {
                                                             Id = "CCJs",
                                                             Text = "CCJs",
                                                         },
                                                     })
                                   {
                                       Id = "FinancialDetails",
                                       Text = "Financial Details",
                                   };
            MainTabs.AddMainTab(financialDetailsTab);

            #endregion

            #region Mortgages

            // One Property tab is made per mortgage slot up to MaxCount, whether or not the slot
            // is in use. The Ids run Property1, Property2 and so on, and both the numbering helper
            // and BindComputedProperties select tabs by that prefix.
            for (int loop = 0;
                loop < newLoanDataModel.Mortgages.MaxCount;
                loop++)
            {

                var loopCopy = loop; // otherwise the lambda functions will all get the last value of the foreach loop :-/

                var mortgage = newLoanDataModel.Mortgages.AllItemsForLegacy[loopCopy];

                var mortgageTab = new MainTabViewModel { Id = "Property" + (loopCopy + 1), Text = "Property" };
                MainTabs.AddMainTab(mortgageTab);

                var mortgageDetailViewModel = new MortgageDetailViewModel(mortgage, newLoanDataModel)
                {
                    Id = "MortgageDetail",
                    Text = "mortgage",
                };
                mortgageTab.AddSubTab(mortgageDetailViewModel);

                var depositViewModel = new DepositViewModel(mortgage)
                {
                    Id = "Deposit",
                    Text = "Deposit",
                };
                mortgageTab.AddSubTab(depositViewModel);

                // Staged payments also receive the form type from the model metadata.
                var stagedPaymentsViewModel = new StagedPaymentsViewModel(mortgage, Model.Metadata.FormType)
                {
                    Id = "StagedPayments",
                    Text = "Payments"
                };
                mortgageTab.AddSubTab(stagedPaymentsViewModel);

                var propertyViewModel = new PropertyDetailViewModel(mortgage.Property)
                {
                    Id = "PropertyDetail",
                    Text = "property",
                };
                mortgageTab.AddSubTab(propertyViewModel);

                var propertyViewModel2 = new PropertyDetail2ViewModel(mortgage.Property, Model)
                {
                    Id = "PropertyDetail2",
                    Text = "property II",
                };
                mortgageTab.AddSubTab(propertyViewModel2);

                var tenureChargesViewModel = new TenureChargesViewModel(mortgage.Property)
                {
                    Id = "TenureCharges",
                    Text = "tenure charges",
                };
                mortgageTab.AddSubTab(tenureChargesViewModel);

                var repaymentVehiclesViewModel = new RepaymentVehiclesViewModel(mortgage.RepaymentVehicles, Model.Metadata)
                {
                    Id = "RepaymentStrategies",
                    Text = "Repayment Strategies",
                };
                mortgageTab.AddSubTab(repaymentVehiclesViewModel);
            }
            // Property main tabs get the "Property {0}" format for numbered labels, with
            // "Property" as the single-tab text.
            new TabLabelNumbering(MainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Property")).Cast<ITabText>().ToList(), "Property", "Property {0}");

            // Reordering mortgages must also reorder their tabs, because tab position is how
            // BindComputedProperties pairs tabs with mortgages. Only Move is handled, using the
            // old starting index.
            Model.Mortgages.CollectionChanging +=
                (sender, args) =>
                {
                    if (args.Action == NotifyCollectionChangingAction.Move)
                    {
                        MainTabs.MoveMainTab("Property", args.OldStartingIndex);
                    }
                };

            // Insurance has no sub-tabs, so the navigation loop below gives it no commands.
            var insuranceMainTab = new MainTabViewModel { Id = "Insurance", Text = "Insurance" };
            MainTabs.AddMainTab(insuranceMainTab);

            var summaryMainTab = new MainTabViewModel { Id = "Summary", Text = "Summary" };
            MainTabs.AddMainTab(summaryMainTab);
            // The Summary sub-tab reads the whole mortgages collection, not a single mortgage.
            summaryMainTab.AddSubTab(new SummaryViewModel(newLoanDataModel.Mortgages)
            {
                Id = "Summary",
                Text = "Summary"
            });

            #endregion

            #region Next Previous

            // This must run after every sub-tab is added, because sub-tabs added later would get
            // no navigation commands. Both commands can always execute and simply call the
            // delegates passed to the constructor; InitButtons runs once both are set.
            foreach (var subTab in MainTabs.MainTabs.SelectMany(mt => mt.SubTabs))
            {
                subTab.NextCommand = new DelegateCommand(o => nextTab(),
                                                         o => true);
                subTab.PreviousCommand = new DelegateCommand(o => previousTab(),
                                                             o => true);
                subTab.InitButtons();
            }

            #endregion

            _legacyMainTabs = new LegacyMainTabsViewModel(MainTabs);
        }

        #region FormViewModelBase implementation

        public LegacyMainTabsViewModel LegacyMainTabs
        {
            get { return _legacyMainTabs; }
        }

        private NewLoanDataModel Model
        {
            // Yields null if the base holds a model of another type, because the cast uses as.
            get { return (DataModel) as NewLoanDataModel; }
        }

        public override ICollection<IValidationRule> ValidationRules
        {
            // Each read asks the factory again with the current Model; the two rule properties
            // below work the same way.
            get { return ValidationRulesFactory.GetRules(Model); }
        }

        public override IEnumerable<IRelevanceRule> RelevanceRules
        {
            get { return RelevanceRulesFactory.GetRules(Model); }
        }

        public override IEnumerable<IBusinessRule> BusinessRules
        {
            get { return BusinessRulesFactory.GetRules(Model); }
        }

        #endregion


        /// <summary>
        /// Loop through main tabs to find properties (for hybrid they will have more than one), then
        /// bind up the computed properties
        /// </summary>
        public void BindComputedProperties()
        {
            // The n-th Property tab is paired with the n-th mortgage, so tab order must match
            // mortgage order. With tabs Property1 and Property2, loop 0 binds mortgage 0 to the
            // first tab's MortgageDetail. The filter is re-run on every pass.
            for (int loop = 0; loop < MainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Property")).ToList().Count; loop++)
            {
                var mainTab = MainTabs.MainTabs.Where(mt => mt.Id.StartsWith("Property")).ToList()[loop];
                // First throws if a Property tab has no MortgageDetail sub-tab, and the as cast
                // yields null if that sub-tab is of another type.
                var mortgageDetailViewModel = mainTab.SubTabs.First(st => st.Id=="MortgageDetail") as MortgageDetailViewModel;

                // The computed property is given the model, the mortgage and a setter, through
                // which its labels are written to that tab's PurchasePriceLabel.
                new PurchasePriceLabelComputedProperty(Model, Model.Mortgages.AllItemsForLegacy[loop], label => mortgageDetailViewModel.PurchasePriceLabel = label);
            }
        }

    }
}
