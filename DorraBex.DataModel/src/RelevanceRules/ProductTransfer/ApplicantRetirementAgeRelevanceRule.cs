/*
 * Decides per applicant whether RetirementAge applies, based on an employment status.
 * DetermineRelevance checks the first entry of the EmploymentStatus array with CanRetire.
 * CanRetire is internal and static so the retirement payback rule can apply the same status test.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using DorraBex.Framework.Relevance; using DorraBex.DataModel.Enums; using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class ApplicantRetirementAgeRelevanceRule : RelevanceRule<Applicant>
    {
        public EmploymentStatus?[] EmploymentStatus;

        protected override void AddInputs()
        {
            AddInput<EmploymentStatus?>("EmploymentStatus", model => model.Employments.AnyInstance.EmploymentStatus);
        }

        protected override void AddOutputs()
        {
            AddOutput<int?>("RetirementAge", model => model.Retirement.RetirementAge);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // The null-conditional index gives null when the array is null, and CanRetire then
            // returns false. Statuses after the first are ignored.
            return new[] { CreateResult("RetirementAge", CanRetire(EmploymentStatus?[0])) };
        }

        /// <summary>
        /// True only for part-time, full-time, self-employed, on-contract or student. For example,
        /// Other or null gives false.
        /// </summary>
        internal static bool CanRetire(EmploymentStatus? employmentStatus)
        {
            return employmentStatus != null &&
            (employmentStatus == Enums.EmploymentStatus.EmployedPartTime ||
            employmentStatus == Enums.EmploymentStatus.EmployedFullTime ||
            employmentStatus == Enums.EmploymentStatus.SelfEmployed ||
            employmentStatus == Enums.EmploymentStatus.OnContract ||
            employmentStatus == Enums.EmploymentStatus.Student);
        }
    }
}
