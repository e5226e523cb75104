/*
 * Decides whether the National Insurance number is asked for an applicant by looking at the status
 * of every employment the applicant has. The input gathers one status per employment into an
 * array, and the number is relevant once any of them is part-time, full-time, on contract,
 * self-employed or retired.
 */
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class EmploymentNationalInsuranceNumberRelevance : RelevanceRule<Applicant>
    {
        public EmploymentStatus?[] EmploymentStatus;

        protected override void AddInputs()
        {
            // AnyInstance reads the status from each employment, which is why the field is an
            // array and not a single value.
            AddInput("EmploymentStatus", a => a.Employments.AnyInstance.EmploymentStatus);
        }

        protected override void AddOutputs()
        {
            AddOutput("NationalInsuranceNumber", a => a.NationalInsuranceNumber);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // Any stops at the first match; an empty array, or one holding only nulls or other
            // statuses, gives not relevant.
            yield return CreateResult("NationalInsuranceNumber", EmploymentStatus.Any(es => es != null && (es == Enums.EmploymentStatus.EmployedPartTime ||
                                                                                                                               es == Enums.EmploymentStatus.EmployedFullTime ||
                                                                                                                               es == Enums.EmploymentStatus.OnContract ||
                                                                                                                               es == Enums.EmploymentStatus.SelfEmployed ||
                                                                                                                               es == Enums.EmploymentStatus.Retired)));
        }
    }
}
