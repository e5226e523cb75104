/*
 * Presents the within-budget question of a FinancialSituation record together with its explanatory
 * notes, reading and writing both straight through to the registered model. Each Visible flag asks
 * the model whether its field is relevant.
 */
using System;
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class WithinBudgetViewModel : SubTabViewModelBase
    {
        private readonly FinancialSituation _dataModel;

        public WithinBudgetViewModel(FinancialSituation dataModel)
        {
            _dataModel = RegisterDataModel( string.Empty, dataModel );
        }

        [Passthrough( "" )]
        [Label( "Is the mortgage still within your customer's budget?" )]
        public Boolean? WithinBudget
        {
            get { return _dataModel.WithinBudget; }
            set { _dataModel.WithinBudget = value; }
        }

        public bool WithinBudgetVisible
        {
            // Unlike the outgoings view model, the lambda points at the model's own property, so
            // the relevance key comes from FinancialSituation directly.
            get { return _dataModel.IsRelevant( StringFrom.Expr( ()=>_dataModel.WithinBudget ) ); }
        }

        [Passthrough( "" )]
        [Label( "Please provide details as to why this is no longer affordable" )]
        public string WithinBudgetNotes
        {
            get { return _dataModel.WithinBudgetNotes; }
            set { _dataModel.WithinBudgetNotes = value; }
        }

        public bool WithinBudgetNotesVisible
        {
            get
            {
                return _dataModel.IsRelevant( StringFrom.Expr( ()=>_dataModel.WithinBudgetNotes ) );
            }
        }

        /// <summary>
        /// Left empty, so changes to these properties trigger no further work here.
        /// </summary>
        protected override void HandleLocalPropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs args )
        {
        }
    }
}
