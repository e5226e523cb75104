/*
 * Exposes one Arrear record to the form by reading and writing each labelled property straight
 * through to the wrapped record, so edits reach the model as soon as a setter runs. Each paired
 * ...Visible flag asks the record, through IsRelevant, whether that field applies, passing a name
 * built from an expression over the record's member.
 */
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Shared;
using System.ComponentModel;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Wraps a single arrears record for display and editing.
    /// </summary>
    public class ArrearDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Same instance passed to the base constructor; every getter and setter below reads or
        /// writes it directly, and this class keeps no copy of any value.
        /// </summary>
        private readonly Arrear _arrear;

        public ArrearDetailViewModel(Arrear arrear) : base(arrear)
        {
            _arrear = arrear;
        }

        #region Model To ViewModel Fields

        [Passthrough("")]
        [Label("Whose arrears details are these?")]
        public Whose? Whose
        {
            get => _arrear.Whose;
            set => _arrear.Whose = value;
        }

        /// <summary>
        /// Computed on each read by calling IsRelevant, so the flag follows whatever the record
        /// currently reports without any cached state here.
        /// </summary>
        [CollapseWhenInvisible]
        public bool WhoseVisible => _arrear.IsRelevant(StringUtils.StringFrom.Expr(() => _arrear.Whose));

        /// <summary>
        /// Held as a nullable int, so the balance is a whole number or null, and setting null
        /// clears the record's value.
        /// </summary>
        [Passthrough("")]
        [Label("Maximum arrears balance")]
        public int? MaximumBalance
        {
            get => _arrear.MaximumBalance;
            set => _arrear.MaximumBalance = value;
        }

        /// <summary>
        /// Unlike Whose, this and the fields below carry no CollapseWhenInvisible attribute.
        /// </summary>
        public bool MaximumBalanceVisible => _arrear.IsRelevant(StringUtils.StringFrom.Expr(() => _arrear.MaximumBalance));

        [Passthrough("")]
        [Label("Monthly payment agreed to repay arrears")]
        public int? Repayment
        {
            get => _arrear.Repayment;
            set => _arrear.Repayment = value;
        }

        public bool RepaymentVisible => _arrear.IsRelevant(StringUtils.StringFrom.Expr(() => _arrear.Repayment));

        /// <summary>
        /// The date is passed through unchanged, including any time-of-day part, since no
        /// conversion happens in this getter or setter.
        /// </summary>
        [Passthrough("")]
        [Label("Date arrears cleared")]
        public System.DateTime? ClearedDate
        {
            get => _arrear.ClearedDate;
            set => _arrear.ClearedDate = value;
        }

        public bool ClearedDateVisible => _arrear.IsRelevant(StringUtils.StringFrom.Expr(() => _arrear.ClearedDate));

        [Passthrough("")]
        [Label("Details of arrears")]
        public string Explaination
        {
            get => _arrear.Explaination;
            set => _arrear.Explaination = value;
        }

        public bool ExplainationVisible => _arrear.IsRelevant(StringUtils.StringFrom.Expr(() => _arrear.Explaination));

        #endregion Model To ViewModel Fields

        /// <summary>
        /// Does nothing on a local property change, because every visibility flag here is
        /// recomputed from the record each time it is read.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
