/*
 * Decides whether previous employment details are asked for an employed or contract worker whose
 * current job began less than six months before today. The status and commencement date come from
 * the employment record, and both must be present before the date is checked.
 */
using System;
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    /// <summary>
    /// This rule determines if the PreviousEmploymentDetails are relevant for an employee
    /// who has completed less than 6 months with their current employer.
    /// </summary>
    public class PreviousEmploymentDetailsRelevanceRule : Framework.Relevance.Rules.RelevanceRule<EmploymentDetails>
    {
        #region Inputs
        
        public DateTime? EmploymentCommencement;
        public EmploymentStatus? EmploymentStatus;
        #endregion
        #region Rule Implementation

        public PreviousEmploymentDetailsRelevanceRule()
        {
            Name = "PreviousEmploymentDetails Relevance Rule";
        }

        protected override void AddInputs()
        {
            AddInput("EmploymentStatus", e => e.EmploymentStatus);
            AddInput("EmploymentCommencement", e => e.EmploymentCommencement);
        }

        protected override void AddOutputs()
        {
            AddOutput("PreviousEmploymentDetails", a => a.PreviousEmploymentDetails);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            bool isRelevant = false;

            if (EmploymentCommencement.HasValue && EmploymentStatus.HasValue)
            {
                // Self-employed and all other statuses leave the details not relevant, whatever
                // the start date.
                if (EmploymentStatus.Value == Enums.EmploymentStatus.EmployedFullTime || 
                    EmploymentStatus.Value == Enums.EmploymentStatus.EmployedPartTime || 
                    EmploymentStatus.Value == Enums.EmploymentStatus.OnContract)
                {
                    // Adds six calendar months and compares with the start of today: a job begun
                    // five months ago gives a future date and is relevant, while one begun exactly
                    // six months ago at midnight lands on today and is not.
                    isRelevant = EmploymentCommencement.Value.AddMonths(6) > DateTime.Now.Date;
                }
            }

            return new List<RelevanceResult>
            {
                CreateResult("PreviousEmploymentDetails", isRelevant)
            };
        }

        #endregion
    }
}
