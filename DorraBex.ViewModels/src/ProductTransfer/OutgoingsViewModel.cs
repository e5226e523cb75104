/*
 * Exposes the monthly outgoings held in an Expenditure record to a view. Each amount property
 * reads and writes straight through to the wrapped model, and a matching Visible flag asks the
 * model whether that amount is relevant, so the view can collapse fields that do not apply. The
 * model is registered with the base class once, in the constructor. A command hands a fixed
 * affordability calculator address to an external process.
 */
using System.ComponentModel;
using System.Windows.Input;
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Shared;
using DorraBex.Utilities.StringUtils;
using System.Diagnostics;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class OutgoingsViewModel : ViewModelBase
    {
        /// <summary>
        /// The Expenditure record that every property below reads and writes. The amounts live only
        /// there; this view model keeps no copies.
        /// </summary>
        private readonly Expenditure _model;

        private ICommand _openAffordabilityCalCommand;

        public OutgoingsViewModel( Expenditure model )
        {
            // Keeps whatever RegisterDataModel returns, not the raw argument, as the model the
            // properties use.
            _model = RegisterDataModel( string.Empty, model );

            // The command ignores its parameter and passes a fixed address to Process.Start,
            // leaving the operating system's default handler to open it.
            OpenAffordabilityCalCommand = new DelegateCommand( o=> Process.Start("http://intermediaries.example/tools/affordability-calculator/loan/00000000-0000-0000-0000-000000000000") );
        }

        public ICommand OpenAffordabilityCalCommand
        {
            get { return _openAffordabilityCalCommand; }
            // SetField is given the property as a lambda, so the change notification names
            // OpenAffordabilityCalCommand without a typed-out string.
            set { SetField( ref _openAffordabilityCalCommand, value, () =>OpenAffordabilityCalCommand ); }
        }

        #region Outgoings

        /// <summary>
        /// Amounts are nullable ints passed to the model unchanged, so clearing a field stores null
        /// in the model rather than zero.
        /// </summary>
        [Passthrough( "" )]
        [Label( "Housekeeping" )]
        public int? Housekeeping
        {
            get { return _model.Housekeeping; }
            set { _model.Housekeeping = value; }
        }

        [CollapseWhenInvisible]
        public bool HousekeepingVisible
        {
            // The lambda names this view-model property, which shares its name with the model's
            // Housekeeping property, so the relevance query is keyed by that field name. Every
            // Visible flag below repeats this pattern for its own amount.
            get { return  _model.IsRelevant( StringFrom.Expr( ()=>Housekeeping ) ); }
        }

        [Passthrough( "" )]
        [Label( "Household & Communications" )]
        public int? Household
        {
            get { return _model.Household; }
            set { _model.Household = value; }
        }

        [CollapseWhenInvisible]
        public bool HouseholdVisible
        {
            get { return _model.IsRelevant( StringFrom.Expr( ()=>Household ) ); }
        }

        [Passthrough( "" )]
        [Label( "Car & Travel" )]
        public int? Travel
        {
            get { return _model.Travel; }
            set { _model.Travel = value; }
        }

        [CollapseWhenInvisible]
        public bool TravelVisible
        {
            get { return _model.IsRelevant( StringFrom.Expr( ()=>Travel ) ); }
        }

        [Passthrough( "" )]
        [Label( "Insurance & Investments" )]
        public int? Investments
        {
            get { return _model.Investments; }
            set { _model.Investments = value; }
        }

        [CollapseWhenInvisible]
        public bool InvestmentsVisible
        {
            get { return _model.IsRelevant( StringFrom.Expr( ()=>Investments ) ); }
        }

        [Passthrough( "" )]
        [Label( "Maintenance / CSA" )]
        public int? ChildSupport
        {
            get { return _model.ChildSupport; }
            set { _model.ChildSupport = value; }
        }

        [CollapseWhenInvisible]
        public bool ChildSupportVisible
        {
            get { return _model.IsRelevant( StringFrom.Expr( ()=>ChildSupport ) ); }
        }

        [Passthrough( "" )]
        [Label( "Childcare & Education" )]
        public int? Childcare
        {
            get { return _model.Childcare; }
            set { _model.Childcare = value; }
        }

        [CollapseWhenInvisible]
        public bool ChildcareVisible
        {
            get { return _model.IsRelevant( StringFrom.Expr( ()=>Childcare ) ); }
        }

        [Passthrough( "" )]
        [Label( "Ground Rent" )]
        public int? GroundRent
        {
            get { return _model.GroundRent; }
            set { _model.GroundRent = value; }
        }

        [CollapseWhenInvisible]
        public bool GroundRentVisible
        {
            get { return _model.IsRelevant( StringFrom.Expr( ()=>GroundRent ) ); }
        }

        [Passthrough( "" )]
        [Label( "Service Charge" )]
        public int? ServiceCharge
        {
            get { return _model.ServiceCharge; }
            set { _model.ServiceCharge = value; }
        }

        [CollapseWhenInvisible]
        public bool ServiceChargeVisible
        {
            get { return _model.IsRelevant( StringFrom.Expr( ()=>ServiceCharge ) ); }
        }

        [Passthrough( "" )]
        [Label( "Credit card debt to remain (Total)" )]
        public int? RemainingCardDebt
        {
            get { return _model.RemainingCardDebt; }
            set { _model.RemainingCardDebt = value; }
        }

        [CollapseWhenInvisible]
        public bool RemainingCardDebtVisible
        {
            get { return _model.IsRelevant( StringFrom.Expr( ()=>RemainingCardDebt ) ); }
        }

        [Passthrough( "" )]
        [Label( "Monthly loan payments to remain" )]
        public int? RemainingLoanDebt
        {
            get { return _model.RemainingLoanDebt; }
            set { _model.RemainingLoanDebt = value; }
        }

        [CollapseWhenInvisible]
        public bool RemainingLoanDebtVisible
        {
            get { return _model.IsRelevant( StringFrom.Expr( ()=>RemainingLoanDebt ) ); }
        }

        [Passthrough( "" )]
        [Label( "Any other residential mortgage to remain (Total)" )]
        public int? RemainingMortgageDebt
        {
            get { return _model.RemainingMortgageDebt; }
            set { _model.RemainingMortgageDebt = value; }
        }

        [CollapseWhenInvisible]
        public bool RemainingMortgageDebtVisible
        {
            get { return _model.IsRelevant( StringFrom.Expr( ()=>RemainingMortgageDebt ) ); }
        }
        #endregion

        /// <summary>
        /// Left empty, so a change to one of these properties triggers no follow-up work in this
        /// view model.
        /// </summary>
        protected override void HandleLocalPropertyChanged( object sender, PropertyChangedEventArgs args )
        {
           
        }
    }
}
