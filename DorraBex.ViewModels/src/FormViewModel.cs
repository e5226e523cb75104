/*
 * Provides the form-level view model base, holding the data model, metadata, title texts and rule
 * engine, plus a factory that builds the concrete form view model for a data model. The factory
 * gathers rules for the model and binds them into a rule engine before creating the view model and
 * handing it that engine. Its public overloads differ only in the dialog service and task
 * repetition factory they pass down. FormViewModelBase keeps ApplicationNumberText derived from
 * ApplicationNumber and tracks whether the form is closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using DorraBex.DataModel;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Services;
using DorraBex.Framework.Validation;
using DorraBex.DataModel.BusinessRules.Factories;
using DorraBex.DataModel.ValidationRules.Factories;
using DorraBex.DataModel.RelevanceRules.Factories;
using DorraBex.Offline.Storage.Configuration;
using DorraBex.Utilities;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.Utilities.StringUtils;
using DorraBex.Utilities.Tasks;
using DorraBex.ViewModels.ProductTransfer;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;


using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.ViewModels
{
    [Obsolete("This need unpicking since subtypes of FormViewModelBase are used instead")]
    public class FormViewModel
    {
        public MortgagesViewModel Mortgages { get; private set; }
        public ViewModels.DirectDebit.DirectDebitViewModels DirectDebits { get; private set; }
        public ViewModels.Tabs.MainTabsViewModel MainTabs { get; private set; }

        public FormViewModel(NewLoanDataModel newLoanDataModel)
        {
            Mortgages = new MortgagesViewModel(newLoanDataModel.Mortgages, newLoanDataModel);
            DirectDebits = new ViewModels.DirectDebit.DirectDebitViewModels(newLoanDataModel.DirectDebit);
            
        }
            
        public void CreateMainTabsViewModel()
        {
        }
    }
    
    public abstract class FormViewModelBase : ViewModelBase, IFormViewModel
    {
        private string _formName;
        private string _formTitle;
        private string _intermediarySupport;
        private string _applicationNumberText;
        private string _applicationNumber;

        public abstract IEnumerable<Framework.RuleEngine.IBusinessRule> BusinessRules { get; }
        public abstract IEnumerable<IRelevanceRule> RelevanceRules { get; }
        public abstract ICollection<IValidationRule> ValidationRules { get; }

        protected FormViewModelBase(ModelBase newLoanDataModel, FormMetadata metadata)
            : base(newLoanDataModel)
        {
            Metadata = metadata;
            DataModel = newLoanDataModel;
            MainTabs = new MainTabsViewModel();
            // Starts with the missing-data placeholder, giving "Application Number: -" until
            // ApplicationNumber is set.
            ApplicationNumberText = "Application Number: " + Formatting.MissingDataSymbol;
            // Any literal backslash-n pair in the token text becomes Environment.NewLine, so the
            // support text can span several lines.
            IntermediarySupport = RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString("LOG_SYSTEM_SUPPORT_TEXT").Replace("\\n", Environment.NewLine);
            IsClosingOrClosed = false;
        }

        public ModelBase DataModel { get; private set; }
        public FormMetadata Metadata { get; private set; }
        public RuleEngine RuleEngine { get; set; }

        public string FormName
        {
            get { return _formName; }
            set { SetField(ref _formName, value, () => FormName); }
        }

        public string FormTitle
        {
            get { return _formTitle; }
            set { SetField(ref _formTitle, value, () => FormTitle); }
        }

        public string ApplicationNumberText
        {
            get { return _applicationNumberText; }
            set { SetField(ref _applicationNumberText, value, () => ApplicationNumberText); }
        }

        public string IntermediarySupport
        {
            get { return _intermediarySupport; }
            set { SetField(ref _intermediarySupport, value, () => IntermediarySupport); }
        }

        public string ApplicationNumber
        {
            get { return _applicationNumber; }
            set { SetField(ref _applicationNumber, value, () => ApplicationNumber); }
        }

        public MainTabsViewModel MainTabs { get; private set; }

        public bool IsClosingOrClosed { get; protected set; }

        public event Action CloseRequested;

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Keeps ApplicationNumberText in step: "12345" gives "Application Number: 12345",
            // while null or empty falls back to "Application Number: -".
            if (args.PropertyName == StringFrom.Expr(() => ApplicationNumber))
            {
                ApplicationNumberText = string.Format("Application Number: {0}",
                    string.IsNullOrEmpty(ApplicationNumber) ? Formatting.MissingDataSymbol : ApplicationNumber);
            }
        }

        public virtual void HandleFormClosing(FormClosingEventArgs args)
        {
            // Cancel is read as left by the closing event's handlers, so IsClosingOrClosed is true
            // only when the close goes ahead; a later cancelled close sets it back to false.
            this.IsClosingOrClosed = !args.Cancel;
        }

        protected void OnCloseRequested()
        {
            // Copied to a local so the null check and the call see the same delegate.
            var handler = this.CloseRequested;
            if (handler != null)
            {
                handler();
            }
        }
    }
    
    public static class FormViewModelFactory
    {
        /// <summary>
        /// Only ProductTransferDataModel is handled; any other model type throws
        /// ArgumentOutOfRangeException naming that type.
        /// </summary>
        private static FormViewModelBase CreateFor(ModelBase dataModel, IModalDialogService dialogService, ITaskRepetitionFactory taskRepetitionFactory)
        {
            if (dataModel is ProductTransferDataModel)
            {
                var model = (ProductTransferDataModel)dataModel;
                var validationRules = ValidationRulesFactory.GetRules(model);
                var relevanceRules = RelevanceRulesFactory.GetRules(model);
                // Business rules are appended to the relevance rule list, so the engine receives
                // both kinds together as a single list.
                relevanceRules.AddRange(BusinessRulesFactory.GetRules(model));
                var ruleEngine = RuleEngine.BindAndMonitor(dataModel, relevanceRules, validationRules);
                // The engine is assigned through the object initializer, so it is still unset
                // while the ProductTransferFormViewModel constructor runs.
                return new ProductTransferFormViewModel(model, dialogService, taskRepetitionFactory) { RuleEngine = ruleEngine };
            }

            throw new ArgumentOutOfRangeException(String.Format("Unable to determine View Model for data model type {0}", dataModel.GetType().FullName));
        }

        public static FormViewModelBase CreateFor(ModelBase dataModel)
        {
            // Resolves the default IModalDialogService registration and pairs it with a real
            // TaskRepetitionFactory.
            return FormViewModelFactory.CreateFor(dataModel,
                ServiceLocator.Instance.Resolve<IModalDialogService>(), new TaskRepetitionFactory());
        }

        public static FormViewModelBase CreateFor(ModelBase dataModel, IModalDialogService dialogService)
        {
            return FormViewModelFactory.CreateFor(dataModel, dialogService, new TaskRepetitionFactory());
        }
        public static FormViewModelBase CreateForPrintForm(ModelBase dataModel)
        {
            // Uses the "noInteraction" dialog service registration and a
            // NullTaskRepetitionFactory, the same pair that CreateForTesting passes.
            return FormViewModelFactory.CreateFor(dataModel,
                ServiceLocator.Instance.Resolve<IModalDialogService>("noInteraction"), new NullTaskRepetitionFactory());
        }

        public static FormViewModelBase CreateForTesting(ModelBase dataModel)
        {
            return FormViewModelFactory.CreateFor(dataModel,
                ServiceLocator.Instance.Resolve<IModalDialogService>("noInteraction"), new NullTaskRepetitionFactory());
        }
    }

}
