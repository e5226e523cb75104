/*
 * Makes the guarantor question relevant for a joint application that is also shared ownership or
 * custom build, yielding a single result with no index.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	internal class IsEitherApplicantGuarantorRelevanceRule : RelevanceRule<NewLoanDataModel>
	{
		public bool? IsSharedOwnership;
		public bool? IsCustomBuild;
		public bool? IsJoint;

		protected override void AddInputs()
		{
			AddInput("IsSharedOwnership", m => m.IsSharedOwnership);
			AddInput("IsCustomBuild", m => m.IsCustomBuild);
			AddInput("IsJoint", m => m.Metadata.IsJoint);
		}

		protected override void AddOutputs()
		{
			AddOutput("IsEitherApplicantGuarantor", m => m.IsEitherApplicantGuarantor);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// Null flags count as false: IsJoint true with both other flags null gives false.
			var isRelevant = IsJoint == true && (
				IsSharedOwnership == true || IsCustomBuild == true
			);

			yield return CreateResult("IsEitherApplicantGuarantor", isRelevant: isRelevant);
		}
	}
}
