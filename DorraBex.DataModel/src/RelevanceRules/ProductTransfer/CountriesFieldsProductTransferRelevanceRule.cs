/*
 * Turns the applicant country fields of a product transfer on or off. The rule registers three
 * change flags from the model as inputs and eight country fields as outputs. DetermineRelevance
 * reads the three flags into its public fields and gives every country field the same relevance.
 */
using System.Collections.Generic;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class CountriesFieldsProductTransferRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        /// <summary>
        /// Tells us whether we are requiring additional borrowing
        /// </summary>
        public bool? RequiresAdditionalBorrowing;

        /// <summary>
		/// Tells us whether we are changing the term.
		/// </summary>
        public bool? IsTermChanging;

        /// <summary>
		/// Tells us whether we are changing the repayment method.
		/// </summary>
        public bool? IsRepaymentMethodChanging;

        protected override void AddInputs()
        {
            // Each input name matches a public field declared above, and DetermineRelevance reads
            // those fields.
            AddInput("RequiresAdditionalBorrowing", m => m.RequiresAdditionalBorrowing);
            AddInput("IsTermChanging", m => m.IsTermChanging);
            AddInput("IsRepaymentMethodChanging", m => m.IsRepaymentMethodChanging);
        }

        protected override void AddOutputs()
        {
            // AnyInstance points each output at the country field of every applicant, not of one
            // chosen applicant.
            AddOutput<Country?>("CountryOfNationality1", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfNationality1);
            AddOutput<Country?>("CountryOfNationality2", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfNationality2);
            AddOutput<Country?>("CountryOfNationality3", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfNationality3);
            AddOutput<Country?>("CountryOfCitizenship1", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfCitizenship1);
            AddOutput<Country?>("CountryOfCitizenship2", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfCitizenship2);
            AddOutput<Country?>("CountryOfCitizenship3", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfCitizenship3);
            AddOutput<Country?>("CountryOfResidence", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfResidence);
            AddOutput<Country?>("CountryOfBirth", m => m.Applicants.AnyInstance.CountryAssociations.CountryOfBirth);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A null flag counts as false. All three null gives false. If
            // RequiresAdditionalBorrowing is null and IsTermChanging is true, the result is true.
            var isRelevant = RequiresAdditionalBorrowing == true || IsTermChanging == true || IsRepaymentMethodChanging == true;

            {
                // Each name passed to CreateResult must match a name registered in AddOutputs. All
                // eight fields share the one flag.
                yield return CreateResult("CountryOfNationality1", isRelevant);
                yield return CreateResult("CountryOfNationality2", isRelevant);
                yield return CreateResult("CountryOfNationality3", isRelevant);
                yield return CreateResult("CountryOfCitizenship1", isRelevant);
                yield return CreateResult("CountryOfCitizenship2", isRelevant);
                yield return CreateResult("CountryOfCitizenship3", isRelevant);
                yield return CreateResult("CountryOfResidence", isRelevant);
                yield return CreateResult("CountryOfBirth", isRelevant);
            }
        }
    }
}
