/*
 * Converts fee payment methods between the FeePaymentMethod enum and their string codes, in both
 * directions. The two switches must stay in step, pairing "1", "2" and "4" with NotApplicable,
 * PaySeparately and AddToLoan, and NoChoiceMade with "". Any code added to one method needs its
 * partner in the other, or values will not survive a round trip.
 */
using System;
using DorraBex.Offline.Forms.Shared.Model.Enums;

namespace DorraBex.Offline.Forms.Shared.Model.Helpers
{
    using FeePaymentMethod = DorraBex.Offline.Forms.Shared.Model.Enums.FeePaymentMethod;

    public class EnumConverters
    {
        /// <summary>
        /// Matching is exact and case-sensitive on the whole string, so " 1" or "01" also give
        /// NoChoiceMade.
        /// </summary>
        public static FeePaymentMethod ConvertToFeePaymentMethodEnum(string paymentMethod)
        {
            // Only "1", "2" and "4" are recognised. Null, "" and any other text give NoChoiceMade,
            // so NoChoiceMade round-trips through "".
            switch (paymentMethod)
            {
                case "1":
                    return FeePaymentMethod.NotApplicable;

                case "2":
                    return FeePaymentMethod.PaySeparately;

                // Code "3" has no case, so it falls to the default.
                case "4":
                    return FeePaymentMethod.AddToLoan;

                default:
                    return FeePaymentMethod.NoChoiceMade;
            }
        }

        /// <summary>
        /// Every named member survives a round trip through ConvertToFeePaymentMethodEnum:
        /// AddToLoan gives "4", which reads back as AddToLoan.
        /// </summary>
        public static string ConvertFromFeePaymentMethodEnum(FeePaymentMethod paymentMethod)
        {
            switch (paymentMethod)
            {
                case FeePaymentMethod.NotApplicable:
                    return "1";

                case FeePaymentMethod.PaySeparately:
                    return "2";

                case FeePaymentMethod.AddToLoan:
                    return "4";

                case FeePaymentMethod.NoChoiceMade:
                    return "";

                // Reached only for integer values cast to the enum that are not named members.
                default:
                    throw new ArgumentOutOfRangeException("paymentMethod", "The passed payment method is not a member of the FeePaymentMethod enum.");
            }
        }
    }
}
