/*
 * Marks the staged-payment collection proxy on the mortgages as relevant only when IsCustomBuild
 * is true, while null or false makes it irrelevant. The single result carries no index, unlike the
 * per-entry rules.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	public class KfiStagedPaymentCollectionProxyRelevanceRule : RelevanceRule<NewLoanDataModel>
	{
		public bool? IsCustomBuild;

		protected override void AddInputs()
		{
			AddInput("IsCustomBuild", m => m.IsCustomBuild);
		}

		protected override void AddOutputs()
		{
			AddOutput<KfiStagedPaymentCollectionProxy>("KfiStagedPaymentCollectionProxy", m => m.Mortgages.AnyInstance.KfiStagedPaymentCollectionProxy);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			yield return CreateResult("KfiStagedPaymentCollectionProxy", isRelevant: IsCustomBuild == true);
		}
	}
}
