/*
 * Builds one entry view model for each purpose slot of the additional borrowing, up to
 * maxPurposes. All entries share one item source, so each entry's choices leave out purposes
 * already taken by another entry. Error changes in any entry are reported as errors of the
 * Purposes property and count toward HasErrors. The page's relevance is taken from the model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities.StringUtils;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.ProductTransfer
{
    /// <summary>
    /// Purposes page of the additional borrowing: one entry (amount and purpose) for each of the
    /// first maxPurposes purpose slots, each purpose chosen once, and the home improvement details.
    /// </summary>
    public class AdditionalBorrowingPurposesViewModel : SubTabViewModelBase
    {
        private readonly AdditionalBorrowing _model;

        public AdditionalBorrowingPurposesViewModel(AdditionalBorrowing model, int maxPurposes)
            : base(model)
        {
            _model = model;
            // A single source shared by every entry is what keeps one purpose from being chosen by
            // two entries.
            var itemSource = new AdditionalBorrowingPurposesItemSource(model.Purposes);
            // Take stops at maxPurposes, and the index is the entry's position from zero. For
            // example, with five slots and maxPurposes 3, entries exist for slots 0, 1 and 2. If
            // the model holds fewer slots than maxPurposes, there are simply fewer entries.
            Purposes = model.Purposes.AllItemsForLegacy
                .Take(maxPurposes)
                .Select((purpose, index) => new AdditionalBorrowingPurposeViewModel(purpose, index, itemSource))
                .ToList();

            foreach (var purpose in Purposes)
            {
                // Errors from an entry are relayed under the name "Purposes", so anything bound to
                // the list re-reads the page's errors.
                purpose.ErrorsChanged += (sender, args) => OnErrorsChanged(new DataErrorsChangedEventArgs(StringFrom.Expr(() => Purposes)));
            }
        }

        public List<AdditionalBorrowingPurposeViewModel> Purposes { get; private set; }

        [Passthrough]
        [Label("Please give details of the home improvements")]
        public string HomeImprovementDetail
        {
            get { return _model.HomeImprovementDetail; }
            set { _model.HomeImprovementDetail = value; }
        }

        public bool HomeImprovementDetailVisible
        {
            get { return _model.IsRelevant(StringFrom.Expr(() => HomeImprovementDetail)); }
        }

        /// <summary>
        /// Read only: it has no setter.
        /// </summary>
        [Passthrough]
        public decimal? PurposeTotalAmount
        {
            get { return _model.PurposeTotalAmount; }
        }

        /// <summary>
        /// Shown while there is additional borrowing.
        /// </summary>
        public override bool HasRelevance
        {
            get { return _model.HasRelevance; }
        }

        public override bool HasErrors
        {
            // Entries are separate view models, so their errors are added to the page's own errors
            // here.
            get { return base.HasErrors || Purposes.Any(purpose => purpose.HasErrors); }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
