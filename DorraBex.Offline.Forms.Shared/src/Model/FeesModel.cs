/*
 * Works out the fees shown on a form. The arrangement fee comes from the product's fee settings.
 * The valuation fee for a purchase price comes from the route's fee scale when the administrator's
 * registration data has one, and from default rules otherwise. Valuation fees are returned as
 * strings, with "N/A" when the inputs cannot be used or no tier matches.
 */
using System;
using DorraBex.Offline.Registration;
using DorraBex.Products;
using DorraBex.Registration.Core;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class FeesModel
    {
        private FeesModel()
        {
        }

        public static double ProcessArrangementFees(ProductFees fees, bool isRemortgage, int illustrationType, double loanAmount, double outstandingBalance, double marginAB, double arrangementFeeAB)
        {
            double arrangementFee = Convert.ToDouble(fees.Arrangement);
            double productFeePct  = Convert.ToDouble(fees.ProductFee);

            if (productFeePct != 0)
            {
                // Example: arrangement 999 and product fee 0.5 on a loan of 150000 gives 750.
                // Floored, that makes 1749.
                double calcProductFee = ((productFeePct / 100) * Convert.ToDouble(loanAmount));
                arrangementFee += Convert.ToInt32(Math.Floor(calcProductFee));
            }
            if (isRemortgage)
            {
                double actualAdvance = 0;

                actualAdvance = loanAmount - outstandingBalance;

                    
                // Only the advance above the outstanding balance counts. Example: loan 150000 with
                // balance 100000 gives 50000. If that exceeds marginAB and some fee is already
                // due, the additional fee is added after Convert.ToInt32 rounds it to the nearest
                // integer.
                if (actualAdvance > marginAB && arrangementFee > 0)
                {
                    arrangementFee += Convert.ToInt32(arrangementFeeAB);
                }
            }

            return arrangementFee;
        }



        public static string GetValuationFees(string purchasePrice, string valType, string userID, string route)
        {
            string valFee = "N/A";

            // A missing price or type, or a price that is not an integer, stays "N/A".
            if (purchasePrice.IsNullOrEmpty() || valType.IsNullOrEmpty() ||
                !StringIs.Integer(purchasePrice))
            {
                valFee = "N/A";
            }
            else
            {
                uint routeIdInt    = 0;
                uint propertyPrice = 0;

                var regService = RegistrationManager.RegistrationService;

                var info = regService.GetUserInformation() as AdministratorInfo;

                // "N/A" also stays when there is no administrator info or the route or price does
                // not parse as an unsigned integer.
                if (info != null && UInt32.TryParse(route, out routeIdInt) && UInt32.TryParse(purchasePrice, out propertyPrice))
                {
                    var r = info.GetRoute(routeIdInt);

                    if (r != null)
                    {
                        // A valType that is neither an enum name nor a number makes Enum.Parse
                        // throw out of this method.
                        var valTypeEnum = (ValuationType)Enum.Parse(typeof(ValuationType), valType);

                        var scale = r.GetValuationFeeScale(valTypeEnum);

                        if (scale != null)
                        {
                            // The first tier whose inclusive bounds contain the price wins.
                            // Example: tiers 0–100000 at 250 and 100001–200000 at 300 give "300"
                            // for 150000. No matching tier leaves "N/A".
                            foreach (var tier in scale.FeeTiers)
                            {
                                if ((tier.LowerBound <= propertyPrice) && (tier.UpperBound >= propertyPrice))
                                {
                                    valFee = Convert.ToString(tier.Fee);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // With no fee scale for this type on the route, or no route at all,
                            // the default rules apply.
                            valFee = GetDefaultFee(valType, propertyPrice);
                        }
                    }
                    else
                    {
                        valFee = GetDefaultFee(valType, propertyPrice);
                    }
                }
            }

            return valFee;
        }

        private static string GetDefaultFee(string valType, uint propertyPrice)
        {
            string defaultValFee = null;

            try
            {
                int fee = 0;

                // Only types "1", "4" and "5" have defaults. "4" always costs nothing.
                switch (valType)
                {
                    case "1":
                        // BaseValuationFees as this i in DorraBex.Offline.Forms.Shared which cannot 
                        // access the concrete RALDARO implementation
                        fee = BaseValuationFees.Instance.GetValuationReportFee((int)propertyPrice);
                        break;
                    case "4":
                        fee = 0;
                        break;
                    case "5":
                        // Read from the system token store, using the second argument when the
                        // token yields nothing.
                        fee = DorraBex.Offline.Storage.Configuration.RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsInt("CUSTOM_BUILD_VALUATION_FEE", 557);
                        break;
                    default:
                        // ArgumentException is not caught by the handler below, which only catches
                        // the derived ArgumentOutOfRangeException. So an unknown type throws to
                        // the caller.
                        throw new ArgumentException("valType", valType);
                }

                defaultValFee = fee.ToString();
            }
            catch(ArgumentOutOfRangeException)
            {
                DorraBex.Utilities.Logging.Logging.Log.InfoFormat("No valuation fee found for valuation type {0} with purchase price {1}", valType, propertyPrice);
            }

            return defaultValFee;
        }


    }
}
