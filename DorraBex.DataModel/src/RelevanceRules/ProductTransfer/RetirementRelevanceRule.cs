/*
 * Makes each applicant's retirement details relevant when the application changes the mortgage in
 * any of three ways: additional borrowing, a changing term or a changing repayment method.
 */
using System.Collections.Generic;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance;
using DorraBex.Framework.Relevance.Rules;

namespace DorraBex.DataModel.RelevanceRules.ProductTransfer
{
    public class RetirementRelevanceRule : RelevanceRule<ProductTransferDataModel>
    {
        public bool? RequiresAdditionalBorrowing;
        public bool? IsTermChanging;
        public bool? IsRepaymentMethodChanging;

        protected override void AddInputs()
        {
            AddInput<bool?>("RequiresAdditionalBorrowing", m => m.RequiresAdditionalBorrowing);
            AddInput<bool?>("IsTermChanging", m => m.IsTermChanging);
            AddInput<bool?>("IsRepaymentMethodChanging", m => m.IsRepaymentMethodChanging);
        }

        protected override void AddOutputs()
        {
            // The output is the whole Retirement object of every applicant, not single fields
            // within it.
            AddOutput<Retirement>("Retirement", m => m.Applicants.AnyInstance.Retirement);
        }

        public override IEnumerable<RelevanceResult> DetermineRelevance()
        {
			// Comparing with true treats a null answer as no, so the section shows only when at
			// least one answer is explicitly yes.
			bool isRelevant = RequiresAdditionalBorrowing == true || IsTermChanging == true || IsRepaymentMethodChanging == true;
            return new List<RelevanceResult>
            {
                CreateResult(nameof(Retirement), isRelevant)
            };
        }
    }
}
