/*
 * Supplies residential LTV caps to the base LtvValidator. Shared ownership and custom build use
 * fixed caps read from the data model configuration when an instance is built. Otherwise the cap
 * comes from the LTV scale for the mortgage type, looked up with the repayment method, porting,
 * property type, new-build flag and purchase price.
 */
using DorraBex.DataModel;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Shared.Utilities.Enums;
using DorraBex.DataModel.Enums;
using ServiceLocator = DorraBex.Utilities.ServiceLocation.ServiceLocator;

namespace DorraBex.Offline.Validation.Generic
{
    public class ResidentialLtvValidator : LtvValidator
    {
        private readonly int MaxSharedOwnershipLtv;
        private readonly int MaxCustomBuildLtv;

        public ResidentialLtvValidator()
            {
            // Configuration is read once per instance, and the factory creates a new instance for
            // each check.
            var configuration = ServiceLocator.Instance.Resolve<IDataModelConfiguration>();
            MaxSharedOwnershipLtv = configuration.ResidentialSharedOwnershipMaxLtv;
            MaxCustomBuildLtv = configuration.ResidentialCustomBuildMaxLtv;
        }

        internal override int GetMaxCombinedLtv(object validator)
        {
            // Shared ownership is tested first, so a case that is both shared ownership and custom
            // build gets the shared-ownership cap.
            if (GetIsSharedOwnership(validator))
            {
                return MaxSharedOwnershipLtv;
            }
            if (GetIsCustomBuild(validator))
            {
                return MaxCustomBuildLtv;
            }
            var repaymentMethod = GetRepaymentMethod(validator);
            return GetMaxLtv(validator, repaymentMethod);
        }

        internal override int GetMaxInterestOnlyLtv(object validator)
        {
            // The interest-only cap is always looked up as if the repayment method were capital
            // and interest, whatever the loan's actual method.
            return GetMaxLtv(validator, RepaymentMethod.CapitalAndInterest);
        }

        private int GetMaxLtv(object validator, RepaymentMethod repaymentMethod)
        {
            var determinants = new LtvScaleDeterminants
            {
                RepaymentMethod = repaymentMethod,
                IsPorting = IsPorting(validator),
                PropertyType = GetPropertyType(validator),
                IsNewBuild = IsNewBuild(validator)
            };
            // The scale receives the whole purchase price, not the shared-ownership portion.
            var purchasePrice = GetPurchasePrice(validator);

            var scale = LtvScale.GetScale(GetMortgageType(validator));
            return scale.GetMaximumLTV(determinants, purchasePrice);
        }
    }
}
