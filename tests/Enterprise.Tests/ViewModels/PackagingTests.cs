/*
 * Checks that PackagingViewModel's DocsToSend list of requested evidence follows changes to the
 * model. The model starts as a residential transfer with capital and interest parts, an endowment
 * vehicle and a full-time employed applicant, which asks for nothing. Three changes then ask for
 * three documents in a set order. The rule engine is bound with the additional borrowing relevance
 * rule and no validation rules.
 */
using System.Collections.Generic;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.RelevanceRules.ProductTransfer;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Rules;
using DorraBex.ViewModels.ProductTransfer;
using Xunit;

namespace Enterprise.Tests.ViewModels
{
    public class PackagingTests
    {
        [Fact]
        public void TheDocumentsAskedForFollowTheChangesAndTheStrategies()
        {
            var model = new ProductTransferDataModel();
            // No additional borrowing is asked for.
            RuleEngine.BindAndMonitor(model, new List<IRelevanceRule> { new AdditionalBorrowingRelevanceRule() }, new List<IValidationRule>());
            model.Metadata.IllustrationType = IllustrationType.Residential;
            model.CurrentMortgage.LoanElements.Add();
            model.CurrentMortgage.LoanElements[0].RepaymentMethod = RepaymentMethod.CapitalAndInterest;
            model.NewMortgage.LoanElements.Add();
            var newPart = model.NewMortgage.LoanElements[0];
            newPart.RepaymentMethod = RepaymentMethod.CapitalAndInterest;
            model.NewMortgage.RepaymentVehicles[0].Type = RepaymentVehicleType.EndowmentPolicy;
            model.Applicants[0].Employments[0].EmploymentStatus = EmploymentStatus.EmployedFullTime;
            // The view model is built once the starting state is set, and it still sees later
            // changes to the model without being rebuilt.
            var packaging = new PackagingViewModel(model, new GenerateKfiValidator());

            Assert.Empty(packaging.DocsToSend);

            // Moving a part to interest only asks for each strategy's evidence; a term change
            // asks for income evidence; an execution only sale asks for its letter.
            newPart.RepaymentMethod = RepaymentMethod.InterestOnly;
            model.IsTermChanging = true;
            model.AdvisedSale = false;
            var docs = packaging.DocsToSend.Select(d => d.DocText).ToList();

            // The order is fixed: the execution-only letter first, then the endowment evidence,
            // then the heading for income evidence.
            Assert.Equal(3, docs.Count);
            Assert.StartsWith("Please provide an Execution Only Confirmation Letter", docs[0]);
            Assert.StartsWith("Endowment policy", docs[1]);
            Assert.Equal("For each employed customer:", docs[2]);
        }
    }
}
