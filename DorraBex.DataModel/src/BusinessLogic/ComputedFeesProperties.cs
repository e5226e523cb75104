/*
 * Keeps the running fee totals on a Fees model up to date by listening for change notifications on
 * the model and on each of its five fee objects. A change is routed by property name through
 * HandleFeesPropertyChanged, which asks each IsInputPropertyFor check whether that name feeds a
 * total. If it does, that total is re-summed from the current fee objects and written back to the
 * model. Totals are written only in response to changes: constructing the class computes nothing
 * until a notification arrives or RecalculateTotalToAddToLoan is called directly.
 */
using System.Linq;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.BusinessLogic
{
    /// <summary>
    /// Responsible for calculating TotalToPay, TotalFeesToPay, TotalChargesToPay, 
    /// TotalToAddToLoan and TotalChargesToAddToLoan
    /// </summary>
    public class ComputedFeesProperties 
    {
        /// <summary>
        /// The model whose fee properties are read and whose total properties are written; the
        /// class never replaces it.
        /// </summary>
        private readonly Fees _feesModel;
        /// <summary>
        /// Fee set for TotalFeesToPay: every fee except Erc.
        /// </summary>
        private readonly System.Collections.Generic.IEnumerable<Fees.Fee> _allNonChargeFees;
        private readonly System.Collections.Generic.IEnumerable<Fees.Fee> _allFees;
        /// <summary>
        /// Fee objects that already have a forwarding handler, so ListenToFee attaches at most one
        /// handler per object even though ListenToCurrentFees runs on every model change.
        /// </summary>
        private readonly System.Collections.Generic.HashSet<Fees.Fee> _listenedFees = new System.Collections.Generic.HashSet<Fees.Fee>();
        
        public ComputedFeesProperties(Fees feesModel)
        {
            _feesModel = feesModel;
            // Repeat plus SelectMany builds a deferred query rather than a fixed array, so each
            // Sum re-reads the model's fee properties at that moment; all of them must be non-null
            // when a total is computed.
            _allNonChargeFees = Enumerable.Repeat(_feesModel, 1).SelectMany(m => new[]
                {
                    m.Application,
                    m.Valuation,
                    m.Product,
                    m.InterestOnlyConversion
                });

            _allFees = Enumerable.Repeat(_feesModel, 1).SelectMany(m => new[]
                {
                    m.Application,
                    m.Valuation,
                    m.Product,
                    m.Erc,
                    m.InterestOnlyConversion
                });

            // ListenToCurrentFees runs first so that a fee object just assigned to the model is
            // hooked before totals are recalculated. Names of the total properties match none of
            // the input checks, so a notification for a total triggers no further recalculation.
            _feesModel.PropertyChanged += (sender, args) =>
                {
                    ListenToCurrentFees();
                    HandleFeesPropertyChanged(args.PropertyName);
                };

            // Per-fee handlers are attached to the current fee objects, and to any fee object
            // that replaces one later; the arrays above always read the current objects.
            ListenToCurrentFees();
        }

        private void ListenToCurrentFees()
        {
            // Each fee is registered under the name of the Fees property that holds it, so a
            // change inside a fee is handled as if that property on the model had changed. A null
            // fee here would fail when its event is subscribed.
            ListenToFee(_feesModel.Application, StringUtils.StringFrom.Expr<Fees>(f => f.Application));
            ListenToFee(_feesModel.Product, StringUtils.StringFrom.Expr<Fees>(f => f.Product));
            ListenToFee(_feesModel.Valuation, StringUtils.StringFrom.Expr<Fees>(f => f.Valuation));
            ListenToFee(_feesModel.Erc, StringUtils.StringFrom.Expr<Fees>(f => f.Erc));
            ListenToFee(_feesModel.InterestOnlyConversion, StringUtils.StringFrom.Expr<Fees>(f => f.InterestOnlyConversion));
        }

        private void ListenToFee(Fees.Fee fee, string propertyName)
        {
            // Add returns false for an object already in the set, which skips a second
            // subscription. A fee object later replaced on the model stays in the set and keeps
            // its handler.
            if (_listenedFees.Add(fee))
            {
                // Any property change on the fee, whatever its name, is forwarded; the fee's own
                // property name is discarded.
                fee.PropertyChanged += (sender, args) => HandleFeesPropertyChanged(propertyName);
            }
        }

        private void RefreshTotalToPay()
        {
            // Sums every fee, Erc included, that has relevance and is paid separately; a null
            // Amount counts as 0. Example: Application 500 and Erc 1000 both paid separately, with
            // Valuation 300 added to the loan, gives TotalToPay 1500.
            _feesModel.TotalToPay = 
                _allFees
                .Where(f => f.HasRelevance && f.PaymentOption == FeePaymentOption.PaySeparately)
                .Sum(f => f.Amount.GetValueOrDefault(0));
        }

        private bool IsInputPropertyForTotalToPay(string propertyName)
        {
            return propertyName == StringUtils.StringFrom.Expr<Fees>(f => f.Application) ||
                   propertyName == StringUtils.StringFrom.Expr<Fees>(f => f.Valuation) ||
                   propertyName == StringUtils.StringFrom.Expr<Fees>(f => f.Product) ||
                   propertyName == StringUtils.StringFrom.Expr<Fees>(f => f.Erc) ||
                   propertyName == StringUtils.StringFrom.Expr<Fees>(f => f.InterestOnlyConversion);
        }

        private void RecalculateTotalFeesToPay()
        {
            // Same filter as TotalToPay but without Erc; in the example above TotalFeesToPay would
            // be 500.
            _feesModel.TotalFeesToPay =
                _allNonChargeFees
                .Where(f =>  f.HasRelevance && f.PaymentOption == FeePaymentOption.PaySeparately)
                .Sum(f => f.Amount.GetValueOrDefault(0));
        }

        private bool IsInputPropertyForTotalFeesToPay(string propertyName)
        {
            return propertyName == StringUtils.StringFrom.Expr<Fees>(f => f.Application) ||
                   propertyName == StringUtils.StringFrom.Expr<Fees>(f => f.Valuation) ||
                   propertyName == StringUtils.StringFrom.Expr<Fees>(f => f.Product) ||
                   propertyName == StringUtils.StringFrom.Expr<Fees>(f => f.InterestOnlyConversion);
        }

        private void RecalculateTotalChargesToPay()
        {
            // Stays 0 unless Erc is relevant and paid separately; in the example it would be 1000.
            decimal totalChargesToPay = 0m;

            var erc = _feesModel.Erc;
            if (erc.HasRelevance && erc.PaymentOption == FeePaymentOption.PaySeparately)
            {
                totalChargesToPay = erc.Amount.GetValueOrDefault(0);
            }

            _feesModel.TotalChargesToPay = totalChargesToPay;
        }

        private bool IsInputPropertyForTotalChargesToPay(string propertyName)
        {
            return propertyName == StringUtils.StringFrom.Expr<Fees>(f => f.Erc);
        }


        /// <summary>
        /// Public so callers can force this total. It reads the same five fees as TotalToPay but
        /// keeps those set to AddToLoan, so the Valuation 300 of the example lands here.
        /// </summary>
        public void RecalculateTotalToAddToLoan()
        {
            _feesModel.TotalToAddToLoan = 
                _allFees
                .Where(f => f.HasRelevance && f.PaymentOption == FeePaymentOption.AddToLoan)
                .Sum(f => f.Amount.GetValueOrDefault(0));
        }

        private bool IsInputPropertyForTotalToAddToLoan(string propertyName)
        {
            // Delegates because this total reads exactly the same five fee properties as
            // TotalToPay.
            return IsInputPropertyForTotalToPay(propertyName);
        }

        private void RecalculateTotalChargesToAddToLoan()
        {
            decimal totalChargesToAddToLoan = 0m;
            var erc = _feesModel.Erc;
            if (erc.HasRelevance && erc.PaymentOption == FeePaymentOption.AddToLoan)
            {
                totalChargesToAddToLoan = erc.Amount.GetValueOrDefault(0);
            }
            _feesModel.TotalChargesToAddToLoan = totalChargesToAddToLoan;
        }

        private bool IsInputPropertyForTotalChargesToAddToLoan(string propertyName)
        {
            return IsInputPropertyForTotalChargesToPay(propertyName);
        }

        /// <summary>
        /// The checks are independent rather than else-if because one name can feed several totals.
        /// An Erc change recalculates TotalChargesToPay, TotalToPay, TotalToAddToLoan and
        /// TotalChargesToAddToLoan, while an Application change recalculates TotalFeesToPay,
        /// TotalToPay and TotalToAddToLoan.
        /// </summary>
        private void HandleFeesPropertyChanged(string propertyName)
        {
            if (IsInputPropertyForTotalFeesToPay(propertyName))
            {
                RecalculateTotalFeesToPay();
            }
            if (IsInputPropertyForTotalChargesToPay(propertyName))
            {
                RecalculateTotalChargesToPay();
            }
            if (IsInputPropertyForTotalToPay(propertyName))
            {
                RefreshTotalToPay();
            }
            if (IsInputPropertyForTotalToAddToLoan(propertyName))
            {
                RecalculateTotalToAddToLoan();
            }
            if (IsInputPropertyForTotalChargesToAddToLoan(propertyName))
            {
                RecalculateTotalChargesToAddToLoan();
            }
        }
    }
}
