/*
 * Exposes three yes/no answers (expenditure, income, commitments), each paired with a details
 * string. They are read/write properties that read and write the FutureCosts model directly, with
 * no local copy. Each Visible flag asks the model whether the matching field is relevant. The
 * field name is taken from a property expression, so renaming a property keeps the flag matched to
 * it.
 */
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.ViewModels.Tabs;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class FutureCostsViewModel : SubTabViewModelBase
    {
        private readonly FutureCosts _model;

        public FutureCostsViewModel(FutureCosts model) : base(model)
        {
            _model = model;
        }

        /// <summary>
        /// The nullable bool keeps an unanswered question (null) apart from an explicit no (false).
        /// </summary>
        [Passthrough("")]
        public bool? Expenditure
        {
            get { return _model.Expenditure; }
            set { _model.Expenditure = value; }
        }

        [Passthrough("")]
        public string ExpenditureDetails
        {
            get { return _model.ExpenditureDetails; }
            set { _model.ExpenditureDetails = value; }
        }

        [Passthrough("")]
        public bool? Income
        {
            get { return _model.Income; }
            set { _model.Income = value; }
        }

        [Passthrough("")]
        public string IncomeDetails
        {
            get { return _model.IncomeDetails; }
            set { _model.IncomeDetails = value; }
        }

        [Passthrough("")]
        public bool? Commitments
        {
            get { return _model.Commitments; }
            set { _model.Commitments = value; }
        }

        [Passthrough("")]
        public string CommitmentsDetails
        {
            get { return _model.CommitmentsDetails; }
            set { _model.CommitmentsDetails = value; }
        }
        
        /// <summary>
        /// These flags are computed on every read and never cached, so they follow the model's
        /// current relevance answer.
        /// </summary>
        public bool ExpenditureVisible => _model.IsRelevant(StringFrom.Expr(() => Expenditure));
        public bool ExpenditureDetailsVisible => _model.IsRelevant(StringFrom.Expr(() => ExpenditureDetails));
        public bool IncomeVisible => _model.IsRelevant(StringFrom.Expr(() => Income));
        public bool IncomeDetailsVisible => _model.IsRelevant(StringFrom.Expr(() => IncomeDetails));
        public bool CommitmentsVisible => _model.IsRelevant(StringFrom.Expr(() => Commitments));
        public bool CommitmentsDetailsVisible => _model.IsRelevant(StringFrom.Expr(() => CommitmentsDetails));
        
        /// <summary>
        /// Left empty, so property changes need no local reaction here.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        { }
    }

}
