/*
 * Tests two view model helpers. A ViewModelBase property marked Passthrough is expected to relay
 * its model's change notifications and validation errors under the same property name.
 * AdditionalBorrowingPurposesItemSource is expected to offer each borrowing purpose to only one
 * purpose item. LoanViewModel is the smallest view model over a single LoanElement.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ValidationRules;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Framework.Validation.Rules;
using DorraBex.ViewModels.ProductTransfer;
using DorraBex.ViewModels.Shared;
using Xunit;

namespace Enterprise.Tests.ViewModels
{
    public class PassthroughTests
    {
        /// <summary>
        /// Shows a loan part's capital amount, as the view models show their models' fields.
        /// </summary>
        private class LoanViewModel : ViewModelBase
        {
            private readonly LoanElement _loan;

            /// <summary>
            /// Hands the loan to the base class, which the test shows answering for the loan's
            /// property names.
            /// </summary>
            public LoanViewModel(LoanElement loan) : base(loan)
            {
                _loan = loan;
            }

            /// <summary>
            /// The attribute ties this property to the model property of the same name, so changes
            /// and errors raised on the loan reach listeners on the view model.
            /// </summary>
            [Passthrough]
            public decimal? CapitalRepaymentAmount
            {
                get { return _loan.CapitalRepaymentAmount; }
                set { _loan.CapitalRepaymentAmount = value; }
            }

            public bool CapitalRepaymentAmountVisible => _loan.IsRelevant(nameof(LoanElement.CapitalRepaymentAmount));

            /// <summary>
            /// Left empty, so the view model takes no action of its own when its properties change.
            /// </summary>
            protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
            {
            }
        }

        [Fact]
        public void APassthroughPropertyCarriesItsModelsChangesAndErrors()
        {
            var model = new NewLoanDataModel();
            var loan = model.Mortgages[0].LoanElements[0];
            // Only the part-and-part validation rule runs, so any error on the view model comes
            // from it.
            RuleEngine.BindAndMonitor(model, new List<IRelevanceRule>(), new List<IValidationRule> { new PartAndPartValidationRule() });
            var viewModel = new LoanViewModel(loan);
            var changed = new List<string>();
            var errorsChanged = new List<string>();
            viewModel.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            viewModel.ErrorsChanged += (s, e) => errorsChanged.Add(e.PropertyName);

            loan.RepaymentMethod = RepaymentMethod.PartAndPart;
            loan.Amount = 150000m;
            loan.InterestOnlyAmount = 40000m;
            // Interest only 40000 plus capital 100000 comes to 140000, short of the 150000 amount,
            // and the test expects an error for the capital property.
            loan.CapitalRepaymentAmount = 100000m;

            Assert.Contains("CapitalRepaymentAmount", changed);
            Assert.Contains("CapitalRepaymentAmount", errorsChanged);
            Assert.True(viewModel.HasErrors);
            Assert.NotEmpty(viewModel.GetErrors("CapitalRepaymentAmount").Cast<object>());
            // The property name resolves to the very loan object it passes through to.
            Assert.Same(loan, viewModel.GetModelFromPropertyName("CapitalRepaymentAmount"));

            // Set through the view model: 40000 + 110000 equals the 150000 amount, and the error
            // must clear.
            viewModel.CapitalRepaymentAmount = 110000m;
            Assert.False(viewModel.HasErrors);
            Assert.Empty(viewModel.GetErrors("CapitalRepaymentAmount").Cast<object>());
        }

        [Fact]
        public void EachPurposeCanBeGivenOnce()
        {
            var purposes = new AdditionalBorrowing(null).Purposes;
            var itemSource = new AdditionalBorrowingPurposesItemSource(purposes);
            var changes = 0;
            itemSource.ItemSourceChanged += (s, e) => changes++;

            // Choosing a purpose on the first item raises exactly one ItemSourceChanged.
            purposes.AllItemsForLegacy[0].Purpose = BorrowingPurpose.DebtConsolidation;

            Assert.Equal(1, changes);
            // Other items no longer offer the purpose already taken, while the item holding it
            // still offers it, with its display text.
            Assert.DoesNotContain("DebtConsolidation", itemSource.GetItemSource(purposes.AllItemsForLegacy[1]).Select(p => p.Key));
            Assert.Contains("DebtConsolidation", itemSource.GetItemSource(purposes.AllItemsForLegacy[0]).Select(p => p.Key));
            Assert.Equal("Personal Debt Consolidation", itemSource.GetItemSource(purposes.AllItemsForLegacy[0]).Single(p => p.Key == "DebtConsolidation").Value);
        }
    }
}
