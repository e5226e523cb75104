/*
 * Decides, per applicant, whether the PortExisting question about a current DorraBex mortgage is
 * shown. A first pass finds the earliest applicant who holds such a mortgage and has already
 * chosen to port it. A second pass shows the question only to DorraBex mortgage holders, and only
 * to that applicant once one has been found. It is never shown for custom builds or buy-to-let.
 */
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules
{
    public class ResidenceExistingMortgagePortingRelevanceRule : RelevanceRule<NewLoanDataModel>
    {
        public IllustrationType? IllustrationType;
        public bool? IsCustomBuild;
        public bool?[] HaveExistingMortgage;
        public MortgageLenders?[] Lender;
        public bool?[] PortExisting;

        protected override void AddInputs()
        {
            AddInput(nameof(IllustrationType), m => m.Metadata.IllustrationType);
            AddInput(nameof(IsCustomBuild), m => m.IsCustomBuild);
            AddInput(nameof(HaveExistingMortgage), m => m.Applicants.AnyInstance.HaveExistingMortgage);
            AddInput(nameof(Lender), m => m.Applicants.AnyInstance.CurrentResidenceMortgage.Lender);
            AddInput(nameof(PortExisting), m => m.Applicants.AnyInstance.CurrentResidenceMortgage.PortExisting);
        }

        protected override void AddOutputs()
        {
            AddOutput(nameof(PortExisting), m => m.Applicants.AnyInstance.CurrentResidenceMortgage.PortExisting);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
            // A value of -1 means nobody has chosen to port yet, which leaves the question open to
            // every DorraBex mortgage holder.
            var portingApplicantIndex = -1;
            for (var i = 0; i < HaveExistingMortgage.Length; i++)
            {
                // The first applicant who has an DorraBex mortgage and already chose to port wins;
                // Lender and PortExisting are read at the same index, so they must be at least as
                // long as HaveExistingMortgage.
                if (HaveExistingMortgage[i] == true && Lender[i] == MortgageLenders.DorraBex && PortExisting[i] == true)
                {
                    portingApplicantIndex = i;
                    break;
                }
            }

            for (var i = 0; i < HaveExistingMortgage.Length; i++)
            {
                var hasDorraBexMortgage = HaveExistingMortgage[i] == true && Lender[i] == MortgageLenders.DorraBex;
                // Take two applicants who both hold DorraBex mortgages. If applicant 1 has
                // PortExisting true, index 1 wins, so applicant 0's question is hidden and
                // applicant 1's stays shown. If neither has answered yes, both see the question. A
                // null IsCustomBuild or a null IllustrationType does not hide it.
                var shouldDisplayPortExisting = hasDorraBexMortgage
                                                && (portingApplicantIndex < 0 || i == portingApplicantIndex)
                                                && IsCustomBuild != true
                                                && IllustrationType != Enums.IllustrationType.BuyToLet;

                yield return CreateResult(nameof(PortExisting), shouldDisplayPortExisting, i);
            }
        }
    }
}
