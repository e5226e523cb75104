/*
 * Decides whether the location in the mortgaged property's address applies, using only form
 * metadata and the shared-ownership flag, and yields one result with no index.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
	public class PropertyLocationRelevanceRule : RelevanceRule<NewLoanDataModel>
	{
		public IllustrationType? IllustrationType;
		public FormType? FormType;
		public bool? IsSharedOwnership;

		protected override void AddInputs()
		{
			AddInput("IllustrationType", m => m.Metadata.IllustrationType);
			AddInput("FormType", m => m.Metadata.FormType);
			AddInput("IsSharedOwnership", m => m.IsSharedOwnership);
		}

		protected override void AddOutputs()
		{
			AddOutput("Location", m => m.Mortgages.AnyInstance.Property.Address.Location);
		}

		public override IEnumerable<RelevanceResult> DetermineRelevance()
		{
			// Any one of the three conditions is enough, so for example a Faf form with a null
			// illustration type still makes Location relevant.
			yield return CreateResult("Location", isRelevant: IllustrationType == Enums.IllustrationType.BuyToLet || FormType == Enums.FormType.Faf || IsSharedOwnership == true);
		}
	}
}
