/*
 * Backs the Deposit sub-tab of one property. DepositViewModel shows read-only cost and total
 * figures, formatted to two decimals, from the mortgage, its first loan element and its property.
 * It also hosts a DepositDetailsViewModel list built from the mortgage's deposits. Each deposit is
 * wrapped by a DepositDetailViewModel through the factory lambda, which exposes the deposit's
 * amount and source with relevance checks. Error and relevance changes in the list are re-raised
 * by the parent under its own type name.
 */
using System;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels
{
    public class DepositViewModel : SubTabViewModelBase
    {
        private const string ModelLoanElement = "LoanElement";
        private const string ModelProperty = "Property";

        private readonly Mortgage _mortgage;
        private readonly PropertyDetails _property;
        private readonly LoanElement _loanElement;

        private DepositDetailsViewModel _deposits;

        public DepositViewModel(Mortgage mortgage)
        {
            _mortgage = RegisterDataModel("", mortgage);
            // Only the first loan element is shown, so the mortgage must hold at least one or the
            // indexer throws.
            _loanElement = RegisterDataModel(ModelLoanElement, _mortgage.LoanElements[0]);
            _property = RegisterDataModel(ModelProperty, mortgage.Property);

            DepositDetails = new DepositDetailsViewModel(mortgage.Deposits,
                                                         m => new DepositDetailViewModel(m));
            // Child errors and relevance changes are re-raised under this class's type name, so
            // listeners on the parent hear about changes inside any deposit.
            DepositDetails.ErrorsChanged +=
                (s, a) => OnErrorsChanged(new DataErrorsChangedEventArgs(GetType().Name));
            DepositDetails.RelevanceChanged += (s, a) => OnRelevanceChanged(GetType().Name);
        }

        public DepositDetailsViewModel DepositDetails
        {
            get { return _deposits; }
            set { SetField(ref _deposits, value, () => DepositDetails); }
        }

        [Passthrough(ModelProperty)]
        public string PurchaseCost
        {
            // Read-only text with no setter, so these figures change only through the model.
            get { return FormatCurrencyString(_property.PurchaseCost); }
        }


        [Passthrough("")]
        public string TotalDepositAmount
        {
            get { return FormatCurrencyString(_mortgage.TotalDepositAmount); }
        }

        [Passthrough("")]
        public string TotalDepositAndLoanAmount
        {
            get { return FormatCurrencyString(_mortgage.TotalDepositAndLoanAmount); }
        }

        [Passthrough(ModelLoanElement)]
        public string Amount
        {
            get { return FormatCurrencyString(_loanElement.Amount); }
        }

        /// <summary>
        /// No property of this view model drives another, so no change is forwarded.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// Null counts as zero, and the custom format always gives two decimals with no grouping:
        /// 1234.5 becomes "1234.50" and null becomes "0.00". The current culture supplies the
        /// decimal separator.
        /// </summary>
        private string FormatCurrencyString(decimal? value)
        {
            return String.Format("{0:0.00}", value.GetValueOrDefault());
        }
    }

    public class DepositDetailsViewModel : OneOfManyViewModel<Deposit, DepositDetailViewModel>
    {
        /// <summary>
        /// The factory passed in is how each Deposit in the collection gets its
        /// DepositDetailViewModel.
        /// </summary>
        public DepositDetailsViewModel(ModelCollection<Deposit> dataContext, Func<Deposit, DepositDetailViewModel> factoryMethod)
            : base(dataContext, factoryMethod)
        {
            StatusTextPrefix = "Depost ";
        }

        protected override void HandleLocalCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }
    }

    public class DepositDetailViewModel : ViewModelBase
    {
        private readonly Deposit _deposit;

        /// <summary>
        /// The deposit goes to the base as its data context and is also kept typed for the property
        /// accessors.
        /// </summary>
        public DepositDetailViewModel(Deposit deposit) : base(deposit)
        {
            _deposit = deposit;

        }

        [Passthrough("")]
        public decimal? Amount
        {
            get { return _deposit.Amount; }
            set { _deposit.Amount = value; }
        }

        public bool AmountVisible
        {
            // Relevance is asked of the deposit itself by property name, so each deposit can show
            // or hide its amount independently.
            get { return _deposit.IsRelevant(StringUtils.StringFrom.Expr<decimal?>(() => _deposit.Amount)); }
        }

        [Passthrough("")]
        public DepositSource? SourceOfDeposit
        {
            get { return _deposit.SourceOfDeposit; }
            set { _deposit.SourceOfDeposit = value; }
        }

        public bool SourceOfDepositVisible
        {
            get { return _deposit.IsRelevant(StringUtils.StringFrom.Expr<DepositSource?>(() => _deposit.SourceOfDeposit)); }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
