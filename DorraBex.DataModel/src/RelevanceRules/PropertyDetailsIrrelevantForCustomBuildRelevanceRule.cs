/*
 * Hides four property detail fields (year built, self-build, private sale and ex-local-authority)
 * when the loan is a custom build. The YearBuilt input array only sets how many times the loop
 * runs, since its values are never read.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	public class PropertyDetailsIrrelevantForCustomBuildRelevanceRule : RelevanceRule<NewLoanDataModel>
	{
		public bool? IsCustomBuild;

		public int?[] YearBuilt;

		protected override void AddInputs()
		{
			AddInput("IsCustomBuild", m => m.IsCustomBuild);
			AddInput("YearBuilt", m => m.Mortgages.AnyInstance.Property.YearBuilt);
		}

		protected override void AddOutputs()
		{
			AddOutput("YearBuilt", m => m.Mortgages.AnyInstance.Property.YearBuilt);
			AddOutput("IsSelfBuild", m => m.Mortgages.AnyInstance.Property.IsSelfBuild);
			AddOutput("IsPrivateSale", m => m.Mortgages.AnyInstance.Property.IsPrivateSale);
			AddOutput("IsExLocalAuthority", m => m.Mortgages.AnyInstance.Property.IsExLocalAuthority);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// An empty YearBuilt array yields no results at all, whatever IsCustomBuild holds.
			for (int index = 0; index < YearBuilt.Length; index++)
			{
				// True for false or null, so the fields show until custom build is confirmed. The
				// value does not depend on the index, so each pass yields the same four results.
				var isRelevant = IsCustomBuild == false || IsCustomBuild == null;

				yield return CreateResult("YearBuilt", isRelevant: isRelevant);
				yield return CreateResult("IsSelfBuild", isRelevant: isRelevant);
				yield return CreateResult("IsPrivateSale", isRelevant: isRelevant);
				yield return CreateResult("IsExLocalAuthority", isRelevant: isRelevant);
			}
		}
	}
}
