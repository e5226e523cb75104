/*
 * Builds the view model for the illustration form. The constructor adds an Illustration main tab
 * and a Borrowing main tab, each with two sub tabs bound to the same NewLoanDataModel. It then
 * gives every sub tab Next and Previous commands that run the callbacks the caller passed in. The
 * finished tab set is wrapped in a LegacyMainTabsViewModel, which is built only after all tabs
 * exist. The three rule properties pass the model to the validation, relevance and business rule
 * factories each time they are read.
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
using DorraBex.Framework.Services;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.ViewModels.BorrowingViewModels;
using DorraBex.ViewModels.IllustrationViewModels;
using DorraBex.ViewModels.LegacyIntegration;
using DorraBex.ViewModels.MortgageViewModels;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels
{
    public class KfiFormViewModel : FormViewModelBase
    {
        private readonly LegacyMainTabsViewModel _legacyMainTabs;

        public KfiFormViewModel(NewLoanDataModel newLoanDataModel, Action nextTab, Action previousTab)
            : base(newLoanDataModel, newLoanDataModel.Metadata)
        {
            var modalDialogService = ServiceLocator.Instance.Resolve<IModalDialogService>();

            FormName = "DorraBex Online illustration Form";
            FormTitle = "mortgage illustration";

            var illustrationTab = new MainTabViewModel { Id = "Illustration", Text = "Illustration"};
            MainTabs.AddMainTab(illustrationTab);
            illustrationTab.AddSubTab(new Illustration1ViewModel(newLoanDataModel) { Id = "Illustration1", Text = "Illustration I" });
            illustrationTab.AddSubTab(new Illustration2ViewModel(newLoanDataModel) { Id = "Illustration2", Text = "Illustration II" });

            var borrowingTab = new MainTabViewModel { Id = "Borrowing", Text = "Borrowing" };
            MainTabs.AddMainTab(borrowingTab);
            // Both Borrowing sub tabs work on the first entry of Mortgages, so the model must hold
            // at least one mortgage when this form is built.
            borrowingTab.AddSubTab(new BorrowingOneViewModel(newLoanDataModel, newLoanDataModel.Mortgages[0].Property) { Id = "Borrowing1", Text = "Borrowing I"});
            // The form type is fixed to Kfi here rather than read from the model's metadata.
            borrowingTab.AddSubTab(new StagedPaymentsViewModel(newLoanDataModel.Mortgages[0], FormType.Kfi) { Id = "Borrowing3", Text="Borrowing III" });


            // Runs after both main tabs are filled, so a sub tab added later would get no Next or
            // Previous command. The second lambda of each command always returns true, and
            // InitButtons is called only once both commands are assigned.
            foreach (var subTab in MainTabs.MainTabs.SelectMany(mt => mt.SubTabs))
            {
                subTab.NextCommand = new DelegateCommand(o => nextTab(), p => true);
                subTab.PreviousCommand = new DelegateCommand(o => previousTab(), p => true);
                subTab.InitButtons();
            }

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
    }
}
