/*
 * Wraps one additional-borrowing purpose record for data binding, passing Amount and Purpose
 * straight through to the model and offering a list of purpose choices. The choice list comes from
 * a shared item source object, which is asked each time for the options that fit this model. When
 * that source raises ItemSourceChanged, the view model re-announces PurposeItemSource so bound
 * controls fetch the list again.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using DorraBex.ViewModels.Shared;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class AdditionalBorrowingPurposeViewModel : ViewModelBase
    {
        private readonly AdditionalBorrowingPurpose _model;
        private readonly AdditionalBorrowingPurposesItemSource _purposeItemSource;

        public AdditionalBorrowingPurposeViewModel(AdditionalBorrowingPurpose model, int index, AdditionalBorrowingPurposesItemSource purposeItemSource)
            : base(model)
        {
            _model = model;
            _purposeItemSource = purposeItemSource;

            _purposeItemSource.ItemSourceChanged += (sender, args) => OnPropertyChanged(StringFrom.Expr(() => PurposeItemSource));
        }

        [Passthrough]
        [Label("Amount")]
        public decimal? Amount
        {
            get { return _model.Amount; }
            set { _model.Amount = value; }
        }

        [Passthrough]
        [Label("What is the purpose of your customer's additional borrowing")]
        public BorrowingPurpose? Purpose
        {
            get { return _model.Purpose; }
            set { _model.Purpose = value; }
        }

        public List<KeyValuePair<string, string>> PurposeItemSource
        {
            get
            {
                // A new list is built from the current model on every read, so the change event
                // raised in the constructor is the only cue bound controls get to read it again.
                return _purposeItemSource.GetItemSource(_model);
            }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
