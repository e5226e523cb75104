/*
 * Builds and runs the product transfer form. The constructor lays out the main tabs in display
 * order and fills them with sub tabs bound to parts of one ProductTransferDataModel. It shares a
 * single GenerateKfiValidator and PayFeesNowValidator across the tabs that take them, and wires
 * every sub tab to the shared next and previous commands. After construction the form reacts to
 * events: leaving the current mortgage tab fetches an application number if none is stored,
 * changes to DetailsRetrieved or PermissionConfirmed recompute which tabs are enabled, a lost
 * transaction disables them all, and closing offers to save the model locally. Validation,
 * relevance and business rules come from factories keyed on the same model.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.RelevanceRules.Factories;
using DorraBex.DataModel.ValidationRules.Factories;
using DorraBex.Framework.Services;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.RemoteServices.Numbers;
using DorraBex.Utilities.Events;
using DorraBex.ViewModels.FinancialDetails;
using DorraBex.Utilities.StringUtils;
using DorraBex.Utilities.Tasks;
using DorraBex.ViewModels.Applicants;
using DorraBex.ViewModels.Services;
using DorraBex.ViewModels.Tabs;
using DorraBex.ViewModels.ProductTransfer;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Model;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class ProductTransferFormViewModel : FormViewModelBase
    {
        /// <summary>
        /// Used only in HandleFormClosing, to save the model when the user answers Yes.
        /// </summary>
        private readonly LocalStorageService _localStorage;
        /// <summary>
        /// Runs the application number fetch; created near the end of the constructor and disposed
        /// in Dispose.
        /// </summary>
        private TaskRepetitionLimiter<FetchApplicationNumberResult> _accountNumberTask;
        /// <summary>
        /// Kept in a field so Dispose can release it; it is also the sub tab whose CloseRequested
        /// is routed to OnCloseRequested on the first main tab.
        /// </summary>
        private CustomerEnquiryViewModel _customerEnquiryViewModel;
        /// <summary>
        /// The same instance is handed to the customer enquiry and summary view models, and Dispose
        /// releases it.
        /// </summary>
        private ProductSelectionViewModel _productSelectionViewModel;

        /// <summary>
        /// Casts the base DataModel with as, so it yields null if the base holds another type.
        /// Every member here dereferences it without a check.
        /// </summary>
        private ProductTransferDataModel Model
        {
            get { return DataModel as ProductTransferDataModel; }
        }

        public MainTabViewModel Summary { get; private set; }
        public MainTabViewModel BtlDetails { get; private set; }
        public MainTabViewModel RepaymentVehicles { get; private set; }
        public MainTabViewModel CustomerEnquiry { get; private set; }
        public MainTabViewModel RequiredChanges { get; private set; }
        public MainTabViewModel FinancialDetails { get; private set; }

        /// <summary>
        /// A read-only mirror of the model flag. Together with PermissionConfirmed, it is one of
        /// the two inputs that drive UpdateMainTabsEnableState.
        /// </summary>
        [Passthrough( "" )]
        public bool? DetailsRetrieved
        {
            get { return Model.DetailsRetrieved; }
        }

        /// <summary>
        /// Has no notification source of its own; the constructor relays the customer enquiry
        /// model's PermissionConfirmed change under this name.
        /// </summary>
        public bool? PermissionConfirmed
        {
            get { return Model.CustomerEnquiry.PermissionConfirmed; }
        }

        internal ProductTransferFormViewModel(
            ProductTransferDataModel model, IModalDialogService dialogService, ITaskRepetitionFactory taskRepetitionFactory)
            : base(model, model.Metadata)
        {
            // One instance of each validator is created, so every tab that receives it shares the
            // same object. SetListeners later points both of them at this form.
            GenerateKfiValidator generateKfiValidator = new GenerateKfiValidator( );
            PayFeesNowValidator payFeesNowValidator = new PayFeesNowValidator( );

            FormName = "DorraBex Online Product Transfer Form";
            FormTitle = "product transfer";

            // Forwards only the PermissionConfirmed change, re-raised as this form's own property.
            // IsInputPropertyForMainTabsEnableState recognises that name, so tab enable state
            // follows it.
            Model.CustomerEnquiry.PropertyChanged += ( sender, args ) =>
            {
                if( args.PropertyName == "PermissionConfirmed" )
                {
                    OnPropertyChanged( StringFrom.Expr( ()=>PermissionConfirmed ) );
                }
            };
            // These six main tabs start empty and receive their sub tabs further down, after every
            // main tab has been added.
            CustomerEnquiry = new MainTabViewModel
            {
                Text = "customer enquiry"
            };
            RequiredChanges = new MainTabViewModel
            {
                Text = "required changes"
            };
            FinancialDetails = new MainTabViewModel
            {
                Text = "financial details"
            };
            RepaymentVehicles = new MainTabViewModel
            {
                Text = "repayment strategy"
            };
            BtlDetails = new MainTabViewModel
            {
                Text = "BTL details"
            };
            Summary = new MainTabViewModel
            {
                Text = "summary & submit"
            };
            
            // Adding order fixes tab order. Customer enquiry goes first because
            // UpdateMainTabsEnableState treats the first main tab differently from all the others.
            MainTabs.AddMainTab( CustomerEnquiry );
            // Built with its sub tabs in place and kept in a local, so its selection changes can
            // be observed for the application number fetch.
            var currentMortgageTab = new MainTabViewModel( new SubTabViewModelBase[]
                                                               {
                                                                   new CurrentMortgageViewModel( Model, 
                                                                       dialogService )
                                                                   {
                                                                       Text = "current mortgage details"
                                                                   },
                                                                   new ValuationNotesViewModel(
                                                                       Model )
                                                                   {
                                                                       Text = "valuation notes"
                                                                   }
                                                               } )
                                     {
                                         Text = "current mortgage details"
                                     };
            currentMortgageTab.PropertyChanged += CurrentMortgageTabOnPropertyChanged;
            MainTabs.AddMainTab( currentMortgageTab );
            MainTabs.AddMainTab( RequiredChanges );

            
            // Adds one main tab per applicant present when the constructor runs. Example: with two
            // applicants, the first having two employments and the second one, tab 1 gets
            // personal, dependants, countries, retirement, eight employment tabs and tax details
            // (13 sub tabs). Tab 2 gets personal, countries, retirement, four employment tabs and
            // tax details (8 sub tabs).
            for( var i = 0; i < Model.Applicants.AllItemsForLegacy.Count; i++ )
            {
                var applicant = Model.Applicants.AllItemsForLegacy[ i ];
                // Labels are one-based, so index 0 becomes "applicant 1".
                var applicantTab = new MainTabViewModel
                                   {
                                       Text = "applicant " + ( i + 1 )
                                   };
                MainTabs.AddMainTab( applicantTab );

                applicantTab.AddSubTab( new ProductTransferPersonalViewModel(applicant  )
                {
                    Text = "personal"
                } );

                // Only the first applicant's tab carries dependants, and it binds the form-wide
                // occupiers list rather than anything held on the applicant.
                if( i == 0 )
                {
                    applicantTab.AddSubTab( new OccupiersViewModel(Model.FinancialHistory.Occupiers, applicant  )
                                       {
                                           Text = "dependants"
                                       } );
                }

                applicantTab.AddSubTab( new CountriesViewModel(applicant, null)
                                        {
                                            Text = "countries"
                                        } );

                applicantTab.AddSubTab(new RetirementViewModel(Model,
                                                               applicant)
                {
                    Text = "retirement"
                });

                // Each employment adds four sub tabs in a fixed order. The contract tab receives
                // the applicant index i, and the income tab receives the employment index j.
                for( var j = 0; j < applicant.Employments.AllItemsForLegacy.Count; j++ )
                {
                    var employment = applicant.Employments.AllItemsForLegacy[ j ];
                    applicantTab.AddSubTab( new ProductTransferEmploymentDetailsViewModel
                                                ( applicant, employment )
                                            {
                                                Text = "employment details"
                                            } );

                    applicantTab.AddSubTab( new ContractViewModel( applicant, i, employment )
                                            {
                                                Text = "contract"
                                            } );
                    
                    applicantTab.AddSubTab( new IncomeViewModel( Model, applicant, j, employment )
                                            {
                                                Text = "income"
                                            } );

                    applicantTab.AddSubTab( new SelfEmploymentViewModel( applicant, null, employment.SelfEmployment )
                                            {
                                                Text = "self-employment"
                                            } );
                }
                applicantTab.AddSubTab( new TaxDetailsViewModel( applicant, null )
                                        {
                                            Text = "tax details"
                                        } );
            }

            MainTabs.AddMainTab( FinancialDetails );
            MainTabs.AddMainTab( RepaymentVehicles );

            // The same instance is later passed to CustomerEnquiryViewModel and
            // ProductTransferSummaryViewModel, so all three work on one product selection.
            _productSelectionViewModel = new ProductSelectionViewModel( Model, taskRepetitionFactory )
                                         {
                                             Text = "product selection"
                                         };
            // Product selection and fees share a main tab; the fees tab receives both shared
            // validators.
            MainTabs.AddMainTab( new MainTabViewModel( new SubTabViewModelBase[]
                                                           {
                                                               _productSelectionViewModel,
                                                               new FeesViewModel( Model, generateKfiValidator , payFeesNowValidator )
                                                               {
                                                                   Text = "fees"
                                                               }
                                                           } )
                                 {
                                     Text = "product selection"
                                 } );

            // Pairs the within-budget question on FinancialSituation with the affordability view
            // built on the whole model.
            MainTabs.AddMainTab( new MainTabViewModel( new SubTabViewModelBase[]
                                                           {
                                                               new WithinBudgetViewModel(Model.FinancialSituation )
                                                               {
                                                                    Text = "income & expenditure"
                                                               },

                                                               new AffordabilityViewModel(Model)
                                                               {
                                                                   Text = "income & expenditure II"
                                                               }
                                                           } )
                                 {
                                     Text = "income & expenditure"
                                 } );

            MainTabs.AddMainTab( BtlDetails );

           
            // Added last, so summary is the final main tab.
            MainTabs.AddMainTab( Summary );

            // Created after all main tabs exist, then placed on the first one. Its CloseRequested,
            // like those of financial history, summary and confirmation, is routed to
            // OnCloseRequested.
            _customerEnquiryViewModel = new CustomerEnquiryViewModel
                ( Model, taskRepetitionFactory, _productSelectionViewModel )
                                        {
                                            Text = "customer enquiry"
                                        };
            CustomerEnquiry.AddSubTab( _customerEnquiryViewModel );
            _customerEnquiryViewModel.CloseRequested += OnCloseRequested;

            RequiredChanges.AddSubTab( new RequiredChangesViewModel( Model )
            {
                Text = "required changes"
            } );

            RequiredChanges.AddSubTab( new AdditionalBorrowingViewModel( Model )
            {
                Text = "additional borrowing"
            } );

            RequiredChanges.AddSubTab( new AdditionalBorrowingPurposesViewModel(Model.NewMortgage.AdditionalBorrowing,
                                                                                4)
            {
                Text = "purposes"
            });

            // From here down, the main tabs that were created empty receive their sub tabs in
            // display order.
            FinancialDetails.AddSubTab( new ExpenditureViewModel( Model )
            {
                Text = "outgoings"
            } );

            // Unlike the other sub tabs, this one also receives the form itself, alongside the
            // financial history and metadata.
            var financialHistory = new ProductTransferFinancialHistoryViewModel( this, Model.FinancialHistory, Model.Metadata )
                                   {
                                       Text = "financial history"
                                   };
            FinancialDetails.AddSubTab( financialHistory );
            financialHistory.CloseRequested += OnCloseRequested;

            FinancialDetails.AddSubTab( new OtherPropertiesViewModel( Model.FinancialHistory.OtherProperties, Model.Metadata )
            {
                Text = "other property details"
            } );

            FinancialDetails.AddSubTab( new CreditCommitmentsViewModel
                                            ( Model.FinancialHistory.CreditCommitments, Model.Metadata )
                                        {
                                            Text = "existing loans"
                                        } );

            FinancialDetails.AddSubTab( new ArrearsViewModel( Model.FinancialHistory.Arrears )
            {
                Text = "arrears"
            } );

            FinancialDetails.AddSubTab( new BankruptciesViewModel( Model.FinancialHistory.Bankruptcies )
                                        {
                                            Text = "bankruptcy"
                                        } );

            FinancialDetails.AddSubTab( new CourtJudgementsViewModel( Model.FinancialHistory.CourtJudgements )
                                        {
                                            Text = "CCJs"
                                        } );
    
            FinancialDetails.AddSubTab( new FutureCostsViewModel( Model.FinancialSituation.FutureCosts )
                                        {
                                            Text = "future costs"
                                        } );

            RepaymentVehicles.AddSubTab(new RepaymentVehiclesViewModel(Model.NewMortgage.RepaymentVehicles, Model.NewMortgage.DeletedIibRepaymentVehicles, Model.Metadata) {
                Text = "repayment strategy"
            });

            RepaymentVehicles.AddSubTab(new SourcesOfFundingViewModel(Model.NewMortgage.SourcesOfFunding) {
                Text = "funding"
            });

            BtlDetails.AddSubTab( new BtlDetailsViewModel( Model.BtlDetails )
            {
                Text = "BTL Details"
            } );

            // Shares generateKfiValidator with the fees and packaging tabs, and the product
            // selection instance with customer enquiry.
            var productTransferSummaryViewModel = new ProductTransferSummaryViewModel( Model, _productSelectionViewModel, generateKfiValidator )
                                                  {
                                                      Text = "summary & submit"
                                                  };
            var summaryConfirmationViewModel = new SummaryConfirmationViewModel( Model )
                                               {
                                                   Text = "confirmation"
                                               };

            productTransferSummaryViewModel.CloseRequested += OnCloseRequested;
            summaryConfirmationViewModel.CloseRequested += OnCloseRequested;

            Summary.AddSubTab( new PackagingViewModel( Model, generateKfiValidator )
                               {
                                   Text = "packaging requirements"
                               } );
            Summary.AddSubTab( productTransferSummaryViewModel );
            Summary.AddSubTab( summaryConfirmationViewModel );

            // Runs only after every tab holding a validator has been built, giving both validators
            // this form as their listener.
            generateKfiValidator.SetListeners( this );
            payFeesNowValidator.SetListeners( this );

            // Must come after the last AddSubTab call. Every sub tab across all main tabs gets the
            // shared move commands and then InitButtons, so a sub tab added afterwards would get
            // neither.
            foreach( var subTab in MainTabs.MainTabs.SelectMany( mt => mt.SubTabs ) )
            {
                subTab.NextCommand = MainTabs.MoveNextCommand;
                subTab.PreviousCommand = MainTabs.MovePreviousCommand;
                subTab.InitButtons();
            }

            _localStorage = new LocalStorageService();

            // FetchApplicationNumber produces the result, and FetchApplicationNumberCompleted
            // stores it.
            _accountNumberTask = taskRepetitionFactory.CreateFor( "Fetch New Account Number",
                                                                  FetchApplicationNumber,
                                                                  FetchApplicationNumberCompleted );
            // Copies any number already in the metadata into the form's ApplicationNumber.
            ApplicationNumber = Model.Metadata.ApplicationNumber;
            var metadata = Model.Metadata;
            // Watches only TransactionStatus; when it becomes Lost, every main tab is disabled.
            // Any other status changes nothing here.
            metadata.PropertyChanged +=
                ( o, a ) =>
                {
                    if( a.PropertyName == StringFrom.Expr( () => metadata.TransactionStatus ) )
                    {
                        if( Model.Metadata.TransactionStatus == TransactionStatus.Lost )
                        {
                            DisableAllTabs();
                        }
                    }
                };

            // Raised once at the end of construction, so the enable-state check for
            // DetailsRetrieved can run against the starting values.
            OnPropertyChanged( StringFrom.Expr( ()=>DetailsRetrieved ) );
        }

        /// <summary>
        /// Acts only on changes to the tab's Selected flag. The fetch starts when the tab is left
        /// (Selected turns false) and the metadata has no application number yet. For example,
        /// opening the tab returns early and moving on with an empty number starts the task. Once a
        /// number is stored, later departures do nothing.
        /// </summary>
        private void CurrentMortgageTabOnPropertyChanged( object sender, PropertyChangedEventArgs args )
        {
            var tab = sender as MainTabViewModel;
            if( tab == null || 
                args.PropertyName != StringFrom.Expr( () => tab.Selected ) )
            {
                return;
            }

            if( tab.Selected ||
                !String.IsNullOrEmpty( Model.Metadata.ApplicationNumber ) )
            {
                return;
            }

            _accountNumberTask.Run();
        }

        /// <summary>
        /// Asks the numbers service for a new application number through ServiceHelper.Call, then
        /// wraps response.Result in the result type the task takes.
        /// </summary>
        private FetchApplicationNumberResult FetchApplicationNumber( )
        {
            INumbersService client = new NumbersService( );
            ServiceHelper.ServiceResponse<string> response = ServiceHelper.Call(
                () => client.GetNewApplicationNumber( ) );

            return new FetchApplicationNumberResult
                   {
                       ApplicationNumber = response.Result
                   };
        }

        /// <summary>
        /// Writes the fetched number to the metadata first, then mirrors it into ApplicationNumber,
        /// so both hold the same value. The next departure from the current mortgage tab then finds
        /// a non-empty number and skips the fetch.
        /// </summary>
        private void FetchApplicationNumberCompleted( FetchApplicationNumberResult fetchApplicationNumberResult )
        {
            Model.Metadata.ApplicationNumber = fetchApplicationNumberResult.ApplicationNumber;
            ApplicationNumber = Model.Metadata.ApplicationNumber;
        }

        /// <summary>
        /// Prompts only when the model is modified. Cancel stops the close. Yes sets SummaryStatus
        /// (PartiallyComplete when HasErrors, otherwise ReadyToSubmit) before saving, so the saved
        /// model carries it. No closes without saving. FormClosingEvent is published only when the
        /// close goes ahead, and the base handler runs in every case.
        /// </summary>
        public override void HandleFormClosing( FormClosingEventArgs args )
        {
            if( Model.IsModified )
            {
                var result = BriterioMessageBox.Show( "Do you wish to save the open form before closing?",
                                                 "DorraBex Online",
                                                 MessageBoxButtons.YesNoCancel,
                                                 MessageBoxIcon.Warning );

                switch( result )
                {
                    case DialogResult.Cancel:
                        args.Cancel = true;
                        break;

                    case DialogResult.Yes:
                        Model.Metadata.SummaryStatus = Model.HasErrors ?
                                                           SummaryStatus.PartiallyComplete :
                                                           SummaryStatus.ReadyToSubmit;

                        _localStorage.Save( Model );
                        break;
                }
            }

            if( !args.Cancel )
            {
                SystemOptions.ApplicationEvents.Publish( new FormClosingEvent( ) );
            }
            base.HandleFormClosing( args );
        }

        /// <summary>
        /// Runs the base handling first, then recomputes tab enable state only for the two property
        /// names accepted by IsInputPropertyForMainTabsEnableState.
        /// </summary>
        protected override void HandleLocalPropertyChanged( object sender, PropertyChangedEventArgs args )
        {
            base.HandleLocalPropertyChanged( sender, args );

            if( IsInputPropertyForMainTabsEnableState( args.PropertyName ) )
            {
                UpdateMainTabsEnableState( );
            }
        }

        private bool IsInputPropertyForMainTabsEnableState( string propertyName )
        {
            return propertyName == StringFrom.Expr( () => DetailsRetrieved ) ||
                   propertyName == StringFrom.Expr( () => PermissionConfirmed );
        }

        /// <summary>
        /// The other tabs open only when details are retrieved, the current mortgage has at least
        /// one loan element and permission is confirmed; a null flag counts as false. The first tab
        /// is enabled exactly when the rest are not. Example: DetailsRetrieved true, two loan
        /// elements and PermissionConfirmed null give disableRestOfTabs true, so only customer
        /// enquiry is enabled. Once permission becomes true, customer enquiry is disabled and all
        /// the others are enabled.
        /// </summary>
        private void UpdateMainTabsEnableState( )
        {
            bool disableRestOfTabs = !( DetailsRetrieved.GetValueOrDefault( false ) &&
                                        Model.CurrentMortgage.LoanElements.Count > 0 &&
                                        PermissionConfirmed.GetValueOrDefault( false ) );

            MainTabs.MainTabs.First( ).IsEnabled = disableRestOfTabs;

            foreach( MainTabViewModel tab in MainTabs.MainTabs.Skip( 1 ) )
            {
                tab.IsEnabled = !disableRestOfTabs;
            }
        }

        /// <summary>
        /// Called when the transaction is lost. Unlike UpdateMainTabsEnableState, it disables the
        /// first tab as well.
        /// </summary>
        private void DisableAllTabs( )
        {
            foreach( var mainTab in MainTabs.MainTabs )
            {
                mainTab.IsEnabled = false;
            }
        }

        /// <summary>
        /// Disposes the three owned objects and nulls each field, so a second call finds nulls and
        /// skips them. The base is disposed last.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( _accountNumberTask != null )
                {
                    _accountNumberTask.Dispose( );
                    _accountNumberTask = null;
                }
                if ( _customerEnquiryViewModel != null )
                {
                    _customerEnquiryViewModel.Dispose( );
                    _customerEnquiryViewModel = null;
                }

                if ( _productSelectionViewModel != null )
                {
                    _productSelectionViewModel.Dispose( );
                    _productSelectionViewModel = null;
                }
            }

            base.Dispose( disposing );
        }

        #region Validation And Relevance

        /// <summary>
        /// Each read asks the factory for rules built from the current Model; nothing is cached in
        /// this class. The relevance and business rule properties below follow the same pattern.
        /// </summary>
        public override ICollection<IValidationRule> ValidationRules
        {
            get
            {
                return ValidationRulesFactory.GetRules( Model );
            }
        }

        public override IEnumerable<Framework.Relevance.Rules.IRelevanceRule> RelevanceRules
        {
            get
            {
                return RelevanceRulesFactory.GetRules( Model );
            }
        }

        public override IEnumerable<IBusinessRule> BusinessRules
        {
            get
            {
                return DorraBex.DataModel.BusinessRules.Factories.BusinessRulesFactory.GetRules( Model );
            }
        }

        #endregion


        /// <summary>
        /// Carries the fetched number from FetchApplicationNumber to
        /// FetchApplicationNumberCompleted. It implements ITaskRepetitionLimiterResult, as the
        /// task's result type requires.
        /// </summary>
        private class FetchApplicationNumberResult : ITaskRepetitionLimiterResult
        {
            public string ApplicationNumber { get; set; }

        }
    }
}
