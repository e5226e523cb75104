/*
 * Turns eight employment detail fields on or off for every employment of every applicant, based on
 * one model-wide IsStraightBalanceSwap flag. AddOutputs declares each field by the path from the
 * model. SetRelevance computes a single value once and then writes it through SetResult onto each
 * EmploymentDetails object. The output names in AddOutputs and the names passed to SetResult must
 * match.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using DorraBex.Framework.Relevance; using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class EmploymentFieldsNonSbsRelevanceRule : RelevanceRuleWorkaround<ProductTransferDataModel>
    {
        public bool? IsStraightBalanceSwap;

        public EmploymentFieldsNonSbsRelevanceRule(ProductTransferDataModel model) : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput<bool?>("IsStraightBalanceSwap", m => m.IsStraightBalanceSwap);
        }

        protected override void AddOutputs()
        {
            AddOutput<DateTime?>("ContractExpiry", m => m.Applicants.AnyInstance.Employments.AnyInstance.ContractExpiry);
            AddOutput<bool?>("ContractWillBeRenewed", m => m.Applicants.AnyInstance.Employments.AnyInstance.ContractWillBeRenewed);
            AddOutput<string>("EmployerName", m => m.Applicants.AnyInstance.Employments.AnyInstance.EmployerName);
            AddOutput<DateTime?>("EmploymentCommencement", m => m.Applicants.AnyInstance.Employments.AnyInstance.EmploymentCommencement);
            AddOutput<Enums.EmploymentType?>("EmploymentType", m => m.Applicants.AnyInstance.Employments.AnyInstance.EmploymentType);
            AddOutput<Enums.IndustryType?>("IndustryType", m => m.Applicants.AnyInstance.Employments.AnyInstance.IndustryType);
            AddOutput<Enums.OccupationType?>("OccupationType", m => m.Applicants.AnyInstance.Employments.AnyInstance.OccupationType);
            AddOutput<DorraBex.DataModel.ProductTransfer.SelfEmployment>("SelfEmployment", m => m.Applicants.AnyInstance.Employments.AnyInstance.SelfEmployment);
        }

        public override void SetRelevance(ProductTransferDataModel model)
        {
            // Only an explicit false makes the fields relevant. A null flag is treated the same as
            // true, so the fields stay not relevant until the flag is answered.
            bool isRelevant = IsStraightBalanceSwap.HasValue && !IsStraightBalanceSwap.Value;

            // The loop goes over AllItemsForLegacy rather than enumerating the collection
            // directly. The same isRelevant value is applied to every applicant.
            for (int i = 0; i < model.Applicants.AllItemsForLegacy.Count; i++)
            {
                var applicant = model.Applicants.AllItemsForLegacy[i];
                foreach (EmploymentDetails employmentDetails in applicant.Employments.AllItemsForLegacy)
                {
                    // Each name here must also be registered in AddOutputs. A name added to one
                    // place without the other leaves the two lists out of step. ContractExpiry,
                    // ContractWillBeRenewed, EmployerName, EmploymentCommencement, EmploymentType,
                    // IndustryType and OccupationType are also outputs of
                    // EmploymentFieldsRelevanceRule.
                    SetResult(employmentDetails, "ContractExpiry", isRelevant);
                    SetResult(employmentDetails, "ContractWillBeRenewed", isRelevant);
                    SetResult(employmentDetails, "EmployerName", isRelevant);
                    SetResult(employmentDetails, "EmploymentCommencement", isRelevant);
                    SetResult(employmentDetails, "EmploymentType", isRelevant);
                    SetResult(employmentDetails, "IndustryType", isRelevant);
                    SetResult(employmentDetails, "OccupationType", isRelevant);
                    SetResult(employmentDetails, "SelfEmployment", isRelevant);
                }
            }
        }
    }
}
