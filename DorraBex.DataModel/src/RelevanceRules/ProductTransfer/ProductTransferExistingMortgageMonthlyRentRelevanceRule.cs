/*
 * Decides, for each applicant, whether monthly rent is relevant. It reads the illustration type
 * and the nature of occupancy of every applicant's residence. It then yields one indexed result
 * per applicant.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class ProductTransferExistingMortgageMonthlyRentRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public IllustrationType? IllustrationType;
        public NatureOfOccupancy?[] NatureOfOccupancy;

        protected override void AddInputs()
        {
            AddInput("IllustrationType", m => m.Metadata.IllustrationType);
            AddInput("NatureOfOccupancy", m => m.Applicants.AnyInstance.Residence.NatureOfOccupancy);
        }

        protected override void AddOutputs()
        {
            AddOutput("MonthlyRent", m => m.Applicants.AnyInstance.Residence.MonthlyRent);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            var isRelevantForForm = IllustrationType == DorraBex.DataModel.Enums.IllustrationType.BuyToLet;

            // Each entry of the occupancy array gives one result. Index i ties that result to the
            // matching applicant instance.
            for (var i = 0; i < NatureOfOccupancy.Length; i++)
            {
                var natureOfOccupancy = NatureOfOccupancy[i];
                // Rent is relevant only for a buy-to-let illustration where the applicant is a
                // furnished or unfurnished tenant. For example, BuyToLet with TenantFurnished
                // gives true, and Residential with the same tenancy gives false.
                var isRelevant = isRelevantForForm && (natureOfOccupancy == DorraBex.DataModel.Enums.NatureOfOccupancy.TenantFurnished || natureOfOccupancy == DorraBex.DataModel.Enums.NatureOfOccupancy.TenantUnfurnished);

                yield return CreateResult("MonthlyRent", isRelevant, i);
            }
        }
    }
}
