/*
 * Arrangement, valuation and application fee amounts as doubles, each with a payment method. The
 * Enums. prefix is needed because a bare FeePaymentMethod here would resolve to the Model
 * namespace's own enum first.
 */
using DorraBex.Offline.Forms.Shared.Model.Enums;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public interface IFees
    {
        double ArrangementFee { get; set; }
        double ValuationFee { get; set; }
        double ApplicationFee { get; set; }

        Enums.FeePaymentMethod ArrangementFeeMethod { get; set; }       
        Enums.FeePaymentMethod ValuationFeeMethod { get; set; }
        Enums.FeePaymentMethod ApplicationFeeMethod { get; set; }
    }
}
