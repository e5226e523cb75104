/*
 * Decides whether the IsCustomBuild question applies by combining form metadata with product
 * availability from an injected IProductManager. The product lookup runs only when both
 * Intermediary and Route are set. Its outcome is then ANDed with a Residential illustration, no
 * shared ownership and a new loan on the first mortgage, giving one unindexed result.
 */
using System.Collections.Generic;
using System.Linq;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Products;

namespace DorraBex.DataModel.RelevanceRules
{
    public class IsCustomBuildRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        /// <summary>
        /// Used only by DetermineRelevance and set to null in Dispose, so the rule must not be
        /// evaluated after disposal.
        /// </summary>
        private IProductManager _productManager;

        public uint? Intermediary;
        public uint? Route;
        public Enums.IllustrationType? IllustrationType;
        public bool? IsSharedOwnership;
        public Enums.MortgageType?[] MortgageTypes;

        public IsCustomBuildRelevanceRule(IProductManager productManager)
        {
            _productManager = productManager;
        }

        protected override void AddInputs()
        {
            AddInput(nameof(Intermediary), nldm => nldm.Metadata.Intermediary);
            AddInput(nameof(Route), nldm => nldm.Metadata.Route);
            AddInput(nameof(IllustrationType), nldm => nldm.Metadata.IllustrationType);
            AddInput(nameof(IsSharedOwnership), nldm => nldm.IsSharedOwnership);
            AddInput(nameof(MortgageTypes), nldm => nldm.Mortgages.AnyInstance.MortgageType);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(NewLoanDataModel.IsCustomBuild), nldm => nldm.IsCustomBuild);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var hasCustomBuildProduct = false;
            if (Intermediary.HasValue && Route.HasValue)
            {
                var exclusives = _productManager.GetExclusivesSchemeCodes((int)Intermediary.Value, (int)Route.Value);
                // A custom-build product counts if it is not exclusive, or if its scheme code is
                // among the exclusives returned for this intermediary and route. With no matching
                // product the flag stays false.
                hasCustomBuildProduct = _productManager.GetProducts().Where(p => p.IsCustomBuild).Any(p => !p.IsExclusive || exclusives.Any(e => e == p.SchemeCode));
            }

            // Only the first mortgage type is checked. IsSharedOwnership != true lets null pass,
            // so custom build and shared ownership shut each other out only once one of them is
            // set to true.
            var isCustomBuild = IllustrationType == Enums.IllustrationType.Residential
                                && hasCustomBuildProduct
                                && IsSharedOwnership != true
                                && MortgageTypes[0] == Enums.MortgageType.NewLoan;

            return new[]
            {
                CreateResult(nameof(NewLoanDataModel.IsCustomBuild), isCustomBuild)
            };
        }

        public override void Dispose()
        {
            _productManager = null;
            base.Dispose();
        }
    }
}
