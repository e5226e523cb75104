/*
 * Decides whether the IsSharedOwnership question applies, in the same shape as the custom-build
 * rule. Product availability from the injected IProductManager is checked only when Intermediary
 * and Route are both set. It is then combined with a Residential illustration, no custom build and
 * a new loan on the first mortgage into one unindexed result.
 */
using System.Collections.Generic;
using System.Linq;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Products;

namespace DorraBex.DataModel.RelevanceRules
{
    public class IsSharedOwnershipRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        /// <summary>
        /// Used only by DetermineRelevance and set to null by Dispose, so the rule must not be
        /// evaluated after disposal.
        /// </summary>
        private IProductManager _productManager;

        public uint? Intermediary;
        public uint? Route;
        public Enums.IllustrationType? IllustrationType;
        public bool? IsCustomBuild;
        public Enums.MortgageType?[] MortgageTypes;

        public IsSharedOwnershipRelevanceRule(IProductManager productManager)
        {
            _productManager = productManager;
        }

        protected override void AddInputs()
        {
            AddInput(nameof(Intermediary), nldm => nldm.Metadata.Intermediary);
            AddInput(nameof(Route), nldm => nldm.Metadata.Route);
            AddInput(nameof(IllustrationType), nldm => nldm.Metadata.IllustrationType);
            AddInput(nameof(IsCustomBuild), nldm => nldm.IsCustomBuild);
            AddInput(nameof(MortgageTypes), nldm => nldm.Mortgages.AnyInstance.MortgageType);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(NewLoanDataModel.IsSharedOwnership), nldm => nldm.IsSharedOwnership);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var hasSharedOwnershipProduct = false;
            if (Intermediary.HasValue && Route.HasValue)
            {
                var exclusives = _productManager.GetExclusivesSchemeCodes((int)Intermediary.Value, (int)Route.Value);
                // Non-exclusive shared-ownership products always count, while exclusive ones count
                // only when their scheme code appears in the exclusives for this intermediary and
                // route. With no matching product the flag stays false.
                hasSharedOwnershipProduct = _productManager.GetProducts().Where(p => p.IsSharedOwnership).Any(p => !p.IsExclusive || exclusives.Any(e => e == p.SchemeCode));
            }

            // Only MortgageTypes[0] is inspected. A null IsCustomBuild passes the != true test, so
            // both questions can be relevant until one of them is answered true.
            var isSharedOwnership = IllustrationType == Enums.IllustrationType.Residential
                                    && hasSharedOwnershipProduct
                                    && IsCustomBuild != true
                                    && MortgageTypes[0] == Enums.MortgageType.NewLoan;

            return new[]
            {
                CreateResult(nameof(NewLoanDataModel.IsSharedOwnership), isSharedOwnership)
            };
        }

        public override void Dispose()
        {
            _productManager = null;
            base.Dispose();
        }
    }
}
