/*
 * Decides whether each applicant's RetirementPayback field applies. It reuses
 * ApplicantRetirementAgeRelevanceRule.CanRetire and also needs the new mortgage's
 * IsLendingIntoRetirement to be true. SetRelevance reads these values straight from the model it
 * is given, not from the public fields. It writes one result per applicant, on that applicant's
 * Retirement object.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using DorraBex.Framework.Relevance; using DorraBex.DataModel.Enums; using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class ApplicantRetirementPaybackRelevanceRule : RelevanceRuleWorkaround<ProductTransferDataModel>
    {
        public EmploymentStatus?[] EmploymentStatus;
        public bool? IsLendingIntoRetirement;

        public ApplicantRetirementPaybackRelevanceRule(ProductTransferDataModel model) : base(model)
        {
        }

        protected override void AddInputs()
        {
            AddInput<EmploymentStatus?>("EmploymentStatus", model => model.Applicants.AnyInstance.Employments.AnyInstance.EmploymentStatus);
            AddInput<bool?>("IsLendingIntoRetirement", model => model.NewMortgage.IsLendingIntoRetirement);
        }

        protected override void AddOutputs()
        {
            AddOutput<string>("RetirementPayback", model => model.Applicants.AnyInstance.Retirement.RetirementPayback);
        }

        /// <summary>
        /// Every applicant is visited, so each applicant's result reflects only their own first
        /// employment. The mortgage-level flag is shared by all of them.
        /// </summary>
        public override void SetRelevance(ProductTransferDataModel model)
        {
            foreach (Applicant applicant in model.Applicants)
            {
                // Only the applicant's first employment is checked. An applicant with no
                // employments is treated as not able to retire. A null IsLendingIntoRetirement counts
                // as false.
                bool isRelevant = applicant.Employments.Count > 0 && ApplicantRetirementAgeRelevanceRule.CanRetire(applicant.Employments[0].EmploymentStatus) && model.NewMortgage.IsLendingIntoRetirement == true;
                
                // For example, a self-employed first employment with IsLendingIntoRetirement true
                // gives relevant. The same applicant with the flag null gives not relevant.
                SetResult(applicant.Retirement, "RetirementPayback", isRelevant);
            }
        }
    }
}
