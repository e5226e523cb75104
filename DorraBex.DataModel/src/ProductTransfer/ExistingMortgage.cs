/*
 * Extends Mortgage with figures about a loan already in place: ERC amount and expiry, behavioural
 * band, outstanding balance and repayment amount, each nullable and stored through SetField. It
 * also derives a product expiry from its loan elements and counts their errors as its own.
 */
using System;
using DorraBex.Framework.Model;
using System.Linq;

namespace DorraBex.DataModel.ProductTransfer
{
    public class ExistingMortgage : Mortgage
    {
        public ExistingMortgage(ModelBase parent) : base(parent)
        {
        }

        private System.Nullable<decimal> _ercAmount;

        public System.Nullable<decimal> ErcAmount
        {
            get { return _ercAmount; }
            set { SetField(ref _ercAmount, value, () => ErcAmount); }
        }

        private System.Nullable<System.DateTime> _ercExpiry;

        public System.Nullable<System.DateTime> ErcExpiry
        {
            get { return _ercExpiry; }
            set { SetField(ref _ercExpiry, value, () => ErcExpiry); }
        }

        private string _behaviouralBand;

        public string BehaviouralBand
        {
            get { return _behaviouralBand; }
            set { SetField(ref _behaviouralBand, value, () => BehaviouralBand); }
        }

        private System.Nullable<decimal> _outstandingBalance;

        public System.Nullable<decimal> OutstandingBalance
        {
            get { return _outstandingBalance; }
            set { SetField(ref _outstandingBalance, value, () => OutstandingBalance); }
        }

        private System.Nullable<decimal> _repaymentAmount;

        public System.Nullable<decimal> RepaymentAmount
        {
            get { return _repaymentAmount; }
            set { SetField(ref _repaymentAmount, value, () => RepaymentAmount); }
        }

        /// <summary>
        /// Calculate latest ProductExpiry from my loanelements
        /// </summary>
        public DateTime? ProductExpiryDate
        {
            get
            {
                // Max over an empty DateTime sequence throws, so the property returns null when no
                // loan element has an expiry. Otherwise it returns the latest one: with three
                // elements, one lacking an expiry, the later of the other two wins.
                if (!LoanElements.Any(le => le.ProductExpiry.HasValue))
                    return null;
                return LoanElements.Where(le => le.ProductExpiry.HasValue).Max(le => le.ProductExpiry.Value);
            }
        }


        public override bool HasErrors
        {
            // LoanElements comes from the base type, so an error in any loan element flags the
            // whole mortgage, even when its own fields pass.
            get { return base.HasErrors || LoanElements.HasErrors; }
        }
    }
}
