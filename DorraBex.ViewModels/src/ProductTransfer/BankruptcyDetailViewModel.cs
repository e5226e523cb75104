/*
 * Binds one bankruptcy record, passing its dates, outstanding debt and explanation straight
 * through to the model. Each field has a matching Visible flag that asks the model whether that
 * field is relevant, so the view can hide questions that do not apply. Nothing is handled locally
 * on property changes, and relevance is left entirely to the model.
 */
using System;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.ViewModels.Shared;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class BankruptcyDetailViewModel : ViewModelBase
    {
        private readonly Bankruptcy _model;

        public BankruptcyDetailViewModel(Bankruptcy model)
            : base(model)
        {
            _model = model;
        }

        [Passthrough]
        [Label("Date declared bankrupt")]
        public DateTime? DeclaredDate
        {
            get { return _model.DeclaredDate; }
            set { _model.DeclaredDate = value; }
        }

        /// <summary>
        /// The debt is held as a whole number, in line with the whole-pounds instruction in the
        /// bankruptcy tab's subtitle.
        /// </summary>
        [Passthrough]
        [Label("Debt outstanding at time of bankruptcy")]
        public int? OutstandingDebt
        {
            get { return _model.OutstandingDebt; }
            set { _model.OutstandingDebt = value; }
        }

        [Passthrough]
        [Label("Date of discharge")]
        public DateTime? DischargeDate
        {
            get { return _model.DischargeDate; }
            set { _model.DischargeDate = value; }
        }

        [Passthrough]
        [Label("Please provide details")]
        public string Explaination
        {
            get { return _model.Explaination; }
            set { _model.Explaination = value; }
        }

        /// <summary>
        /// Each Visible flag passes the model field's name, read from the expression, to
        /// IsRelevant. Nothing in this class raises a change for these flags.
        /// </summary>
        public bool DeclaredDateVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.DeclaredDate)); }
        }

        public bool OutstandingDebtVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.OutstandingDebt)); }
        }

        public bool DischargeDateVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.DischargeDate)); }
        }

        public bool ExplainationVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.Explaination)); }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
