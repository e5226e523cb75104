using System.Collections.Generic;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    /// <summary>
    /// Shows the "Whose" owner choice for another property only when the application has more than
    /// one applicant.
    /// </summary>
    public class OtherPropertiesWhoseRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public int? ApplicantCount;

        protected override void AddInputs()
        {
            AddInput("ApplicantCount", model => model.ApplicantCount);
        }

        protected override void AddOutputs()
        {
            AddOutput("Whose", model => model.FinancialHistory.OtherProperties.Properties.AnyInstance.Whose);
        }
            
        /// <summary>
        /// The Whose field that forces the applicant to specify here if the Other Property they are adding is 
        /// their sole property or with the other applicant if there are 2 - this rule just hides the Whose 
        /// drop down on page OtherPropertyUpdateAdd when there is only 1 applicant
        /// Using reverse logic here - having to check if there is more than one applicant, instead of checking if
        /// there is only one as the MVP Framework requires explicit yes/no relevance
        /// </summary>
        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // An unknown applicant count defaults to 1, so the choice stays hidden until a second
            // applicant is known.
            return new[]
                   {
                       CreateResult("Whose", ApplicantCount.GetValueOrDefault(1) > 1)
                   };
        }
    }
}
