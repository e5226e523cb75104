/*
 * Switches property, outgoings and applicant fields on or off from the single IsSharedOwnership
 * input of a new-loan model. Three outputs that only apply to shared ownership are relevant when
 * it is true, and two others are relevant in every other case. Output names are plain strings that
 * DetermineRelevance must repeat exactly.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class SharedOwnershipFieldsRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        public bool? IsSharedOwnership;

        protected override void AddInputs()
        {
            AddInput<bool?>(nameof(IsSharedOwnership), m => m.IsSharedOwnership);
        }

        protected override void AddOutputs()
        {
            AddOutput<bool?>("IsLeaseBasedOnPost2010HcaModel", m => m.Mortgages.AnyInstance.Property.IsLeaseBasedOnPost2010HcaModel);
            AddOutput<decimal?>("PercentageToPurchase", m => m.Mortgages.AnyInstance.Property.PercentageToPurchase);
            AddOutput<decimal?>("SharedOwnershipRent", m => m.MonthlyOutgoings.SharedOwnershipRent);
            AddOutput<bool?>("IsExMinistryOfDefenceOrHousingAssociation", m => m.Mortgages.AnyInstance.Property.IsExMinistryOfDefenceOrHousingAssociation);
            AddOutput<bool?>("PortExisting", m => m.Applicants.AnyInstance.CurrentResidenceMortgage.PortExisting);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            yield return CreateResult("IsLeaseBasedOnPost2010HcaModel", IsSharedOwnership == true);
            yield return CreateResult("PercentageToPurchase", IsSharedOwnership == true);
            yield return CreateResult("SharedOwnershipRent", IsSharedOwnership == true);
            // Using != true rather than == false means a null answer keeps these two fields
            // visible, while the three above stay hidden until the answer is true.
            yield return CreateResult("IsExMinistryOfDefenceOrHousingAssociation", IsSharedOwnership != true);
            yield return CreateResult("PortExisting", IsSharedOwnership != true);
        }
    }
}
