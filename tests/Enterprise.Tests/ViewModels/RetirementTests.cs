using System.Collections.Generic;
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
    public class RetirementTests
    {
        /// <summary>
        /// The product transfer's retirement screen asks the first employment's state benefits of an
        /// applicant on benefits and the pension income of a retired one, as the income rule makes them
        /// relevant (a transfer that is not a straight balance swap).
        /// </summary>
        [Fact]
        public void TheRetirementScreen_AsksStateBenefitsOfTheBenefitsStatus_AndPensionOfTheRetired()
        {
            var model = new ProductTransferDataModel();
            RuleEngine.BindAndMonitor(model, new List<IRelevanceRule> { new ProductTransferIncomeFieldsRelevanceRule(model) }, new List<IValidationRule>());
            model.IsStraightBalanceSwap = false;
            var employment = model.Applicants[0].Employments[0];
            var screen = new RetirementViewModel.RetirementEmploymentSubViewModel(employment);

            employment.EmploymentStatus = EmploymentStatus.Benefits;
            Assert.True(screen.BenefitsVisible);
            Assert.False(screen.PensionIncomeVisible);

            employment.EmploymentStatus = EmploymentStatus.Retired;
            Assert.False(screen.BenefitsVisible);
            Assert.True(screen.PensionIncomeVisible);
        }
    }
}
