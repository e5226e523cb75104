/*
 * Holds a single mandatory WhichApplicant choice, PaymentCardholder, stored in a nullable backing
 * field through SetField.
 */
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel.ProductTransfer
{
    public class FeesCardholderModel : ModelBase
    {
        private WhichApplicant? _paymentCardholder;

        /// <summary>
        /// Passes a null parent to ModelBase, so this model is built with no parent link.
        /// </summary>
        public FeesCardholderModel() : base(null) { }

        [Mandatory]
        public WhichApplicant? PaymentCardholder
        {
            get { return _paymentCardholder; }
            set { SetField(ref _paymentCardholder, value, () => PaymentCardholder); }
        }
    }
}
