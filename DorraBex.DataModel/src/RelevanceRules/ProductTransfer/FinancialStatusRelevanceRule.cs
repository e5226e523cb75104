/*
 * Turns a group of applicant, residence and mortgage funding fields on or off for a product
 * transfer. The three change flags registered as inputs are read into public fields.
 * DetermineRelevance gives one result for each registered output.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class FinancialStatusRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public bool? RequiresAdditionalBorrowing;
        public bool? IsTermChanging;
        public bool? IsRepaymentMethodChanging;

        protected override void AddInputs()
        {
            AddInput("RequiresAdditionalBorrowing", mrdm => mrdm.RequiresAdditionalBorrowing);
            AddInput("IsTermChanging", mrdm => mrdm.IsTermChanging);
            AddInput("IsRepaymentMethodChanging", mrdm => mrdm.IsRepaymentMethodChanging);
        }

        protected override void AddOutputs()
        {
            // The outputs cover a field on the model, applicant and residence fields for every
            // applicant, and the funding sources of both the current and the new mortgage.
            AddOutput("PropertyChargesNotes", mrdm => mrdm.PropertyChargesNotes);
            AddOutput<Gender?>("Gender", mrdm => mrdm.Applicants.AnyInstance.Gender);
            AddOutput("HavePreviousName", mrdm => mrdm.Applicants.AnyInstance.HavePreviousName);
            AddOutput("NatureOfOccupancy", mrdm => mrdm.Applicants.AnyInstance.Residence.NatureOfOccupancy);
            AddOutput("ResidentialStatusDetail", mrdm => mrdm.Applicants.AnyInstance.Residence.ResidentialStatusDetail);
            AddOutput("MonthlyRent", mrdm => mrdm.Applicants.AnyInstance.Residence.MonthlyRent);
            AddOutput("CurrentSourcesOfFunding", mrdm => mrdm.CurrentMortgage.SourcesOfFunding);
            AddOutput("NewSourcesOfFunding", mrdm => mrdm.NewMortgage.SourcesOfFunding);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A null flag counts as false, so the fields turn on only when at least one flag is
            // exactly true.
            var isRelevant = RequiresAdditionalBorrowing == true || IsTermChanging == true || IsRepaymentMethodChanging == true;

            {
                yield return CreateResult("PropertyChargesNotes", isRelevant);
                yield return CreateResult("Gender", isRelevant);
                yield return CreateResult("HavePreviousName", isRelevant);
                yield return CreateResult("NatureOfOccupancy", isRelevant);
                yield return CreateResult("ResidentialStatusDetail", isRelevant);
                yield return CreateResult("MonthlyRent", isRelevant);
                // Current mortgage funding sources are always marked not relevant, whatever the
                // flags are.
                yield return CreateResult("CurrentSourcesOfFunding", false);
                yield return CreateResult("NewSourcesOfFunding", isRelevant);
            }
        }
    }
}
