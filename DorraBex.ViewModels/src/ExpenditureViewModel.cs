/*
 * Shows the monthly outgoings of a product-transfer form as a sub-tab whose relevance depends on
 * flags on the data model. The constructor subscribes to property changes on the model and to
 * relevance changes on its financial situation. When one of the inputs that feed HasRelevance
 * changes, relevance is raised again. It then registers a child OutgoingsViewModel over the same
 * outgoings object given to the base class. HasRelevance puts the child's own relevance behind the
 * borrowing, balance-swap, term and repayment-method conditions.
 */
namespace DorraBex.ViewModels
{
    using System.ComponentModel;
    using System.Linq.Expressions;

    using DorraBex.DataModel;
    using DorraBex.ViewModels.ProductTransfer;
    using DorraBex.ViewModels.Tabs;
    using DorraBex.DataModel.Enums;
    using StringUtils = DorraBex.Utilities.StringUtils;

    public class ExpenditureViewModel : SubTabViewModelBase
    {
        public ExpenditureViewModel(ProductTransferDataModel model)
            : base(model.FinancialSituation.MonthlyOutgoings)
        {
            _model = model;
            // A change to the balance-swap, additional-borrowing, term or repayment-method flag can
            // alter HasRelevance, so relevance is raised again.
            _model.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == StringUtils.StringFrom.Expr(() => _model.IsStraightBalanceSwap) ||
                        args.PropertyName == StringUtils.StringFrom.Expr(() => _model.RequiresAdditionalBorrowing) ||
                        args.PropertyName == StringUtils.StringFrom.Expr(() => _model.IsTermChanging) ||
                        args.PropertyName == StringUtils.StringFrom.Expr(() => _model.IsRepaymentMethodChanging))
                    {
                        OnRelevanceChanged(null);
                    }
                };
            // fs is declared only so the lambda below can name the MonthlyOutgoings member. Its
            // value is never assigned and stays null.
            FinancialSituation fs = null;
            _model.FinancialSituation.RelevanceChanged += (o, s) =>
                {
                    if (s == StringUtils.StringFrom.Expr(() => fs.MonthlyOutgoings))
                    {
                        OnRelevanceChanged(null);
                    }
                };
            // HasRelevance reads _outgoings whenever its condition holds, so the child must be set
            // here before relevance is queried.
            Outgoings = RegisterChildViewModel(new OutgoingsViewModel(model.FinancialSituation.MonthlyOutgoings), () => Outgoings);
        }

        private readonly ProductTransferDataModel _model;
        private OutgoingsViewModel _outgoings;

        public OutgoingsViewModel Outgoings
        {
            get { return _outgoings; }
            set { SetField(ref _outgoings, value, () => Outgoings); }
        }

        public override bool HasRelevance
        {
            get
            {
                // && binds tighter than ||, and the ?: applies to the whole OR. Flags are compared
                // with == true and == false, so a null flag meets neither comparison. Example: on
                // a non-product-transfer form with IsStraightBalanceSwap true and term and method
                // unchanged, this returns false even if the outgoings are relevant.
                return (_model.Metadata.FormType == FormType.ProductTransfer &&
                        _model.RequiresAdditionalBorrowing == true) ||
                       _model.IsStraightBalanceSwap == false ||
                       _model.IsTermChanging == true ||
                       _model.IsRepaymentMethodChanging == true
                           ? _outgoings.HasRelevance
                           : false;
            }
        }

        /// <summary>
        /// Nothing local needs handling; relevance changes arrive through the constructor's
        /// subscriptions.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
