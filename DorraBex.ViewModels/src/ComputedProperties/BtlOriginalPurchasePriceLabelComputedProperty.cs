/*
 * Keeps a buy-to-let value label in step with the mortgage's IsLastSixMonthPurchase answer and
 * pushes the text out through the setter delegate. The property name is captured once and compared
 * against the names in both PropertyChanged and RelevanceChanged. The constructor runs the update
 * once, so the label is correct from the start.
 */
using System;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ComputedProperties
{
    public class BtlOriginalPurchasePriceLabelComputedProperty
    {
        readonly NewLoanDataModel _dataModel;
        readonly Mortgage _mortgage;
        readonly Action<string> _setter;

        readonly string _propertyNameIsLastSixMonthPurchase;

        public BtlOriginalPurchasePriceLabelComputedProperty(NewLoanDataModel dataModel, Mortgage mortgage, Action<string> setter)
        {
            _propertyNameIsLastSixMonthPurchase = StringUtils.StringFrom.Expr(() => _mortgage.IsLastSixMonthPurchase);
            
            _dataModel = dataModel;
            _mortgage = mortgage;
            _setter = setter;

            _mortgage.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == _propertyNameIsLastSixMonthPurchase)
                {
                    UpdateLabel();
                }
            };
            _mortgage.RelevanceChanged += (sender, propertyName) =>
            {
                if (propertyName == _propertyNameIsLastSixMonthPurchase)
                {
                    UpdateLabel();
                }
            };

            UpdateLabel();
        }

        void UpdateLabel()
        {
            // Illustration types other than buy-to-let leave the label untouched, because the
            // setter is never called. A change of illustration type alone does not re-run this
            // method.
            if (_dataModel.Metadata.IllustrationType == IllustrationType.BuyToLet)
            {
                if (_mortgage.IsRelevant(_propertyNameIsLastSixMonthPurchase))
                {
                    if (_mortgage.IsLastSixMonthPurchase.HasValue)
                    {
                        if (_mortgage.IsLastSixMonthPurchase.Value)
                        {
                            _setter("Original Purchase Price");
                            return;
                        }
                    }
                }

                // Reached when the question is not relevant, is unanswered, or is answered false.
                _setter("Estimated Value");
            }
        }
    }
}
