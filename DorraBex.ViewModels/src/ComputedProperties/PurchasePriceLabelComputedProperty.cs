/*
 * Derives the purchase price label from four inputs: shared ownership and custom build on the loan
 * data model, and last-six-month purchase and mortgage type on the mortgage. Three of these names
 * are watched on each model's PropertyChanged and RelevanceChanged, and the constructor also
 * computes the label once. The text goes out through the setter delegate, and the order of the
 * rules lives in UpdateLabel.
 */
using System;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;


namespace DorraBex.ViewModels.ComputedProperties
{
    public class PurchasePriceLabelComputedProperty
    {
        readonly NewLoanDataModel _dataModel;
        readonly Mortgage _mortgage;
        readonly Action<string> _setter;

        readonly string _propertyNameIsSharedOwnership;
        readonly string _propertyNameIsCustomBuild;
        readonly string _propertyNameIsLastSixMonthPurchase;

        public PurchasePriceLabelComputedProperty(NewLoanDataModel dataModel, Mortgage mortgage, Action<string> setter)
        {
            // These three names are the only ones that trigger an update; a change to
            // MortgageType, the illustration type or the form type alone does not re-run
            // UpdateLabel.
            _propertyNameIsLastSixMonthPurchase = StringUtils.StringFrom.Expr(() => _mortgage.IsLastSixMonthPurchase);
            _propertyNameIsSharedOwnership = StringUtils.StringFrom.Expr(() => _dataModel.IsSharedOwnership);
            _propertyNameIsCustomBuild = StringUtils.StringFrom.Expr(() => _dataModel.IsCustomBuild);

            _dataModel = dataModel;
            _mortgage = mortgage;
            _setter = setter;

            _dataModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == _propertyNameIsSharedOwnership || args.PropertyName == _propertyNameIsCustomBuild)
                {
                    UpdateLabel();
                }
            };

            _dataModel.RelevanceChanged += (sender, propertyName) =>
            {
                if (propertyName == _propertyNameIsSharedOwnership || propertyName == _propertyNameIsCustomBuild)
                {
                    UpdateLabel();
                }
            };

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
                   
            // Runs once so the label is set before any change event arrives.
            UpdateLabel();
        }

        /// <summary>
        /// Rules are tried in order and the first match wins: shared ownership, then custom build,
        /// then full application form, then remortgage, else Purchase Price.
        /// </summary>
        void UpdateLabel()
        {
            // Shared ownership wins over custom build when both are true on a residential illustration.
            if (_dataModel.Metadata.IllustrationType == IllustrationType.Residential && _dataModel.IsRelevant(_propertyNameIsSharedOwnership))
            {
                // A missing answer or false falls through to the next rule.
                if (_dataModel.IsSharedOwnership.HasValue)
                {
                    if (_dataModel.IsSharedOwnership.Value)
                    {
                        _setter("Property Value");
                        return;
                    }
                }
            }

            // Example: residential, shared ownership false and custom build true gives "Property
            // value after completion".
            if (_dataModel.Metadata.IllustrationType == IllustrationType.Residential &&  _dataModel.IsRelevant(_propertyNameIsCustomBuild))
            {
                if (_dataModel.IsCustomBuild.HasValue)
                {
                    if (_dataModel.IsCustomBuild.Value)
                    {
                        _setter("Property value after completion");
                        return;
                    }
                }
            }

            // On a full application form the remortgage rule is never reached.
            if (_dataModel.Metadata.FormType == FormType.Faf)
            {
                // Example: on a full application form, a relevant answer of true gives "Original
                // Purchase Price"; false, null or an irrelevant question gives the combined
                // "Purchase Price or Estimated Value".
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
                _setter("Purchase Price or Estimated Value");
                return;
            }

            // Reached only off the full application form; an unset mortgage type falls through to
            // the default.
            if (_mortgage.MortgageType.HasValue)
            {
                if (_mortgage.MortgageType.Value == MortgageType.Remortgage)
                {
                    _setter("Estimated Value");
                    return;
                }
            }
           

            // Example: a form that is not a full application form, with any mortgage type other
            // than Remortgage or with none chosen, ends here.
            _setter("Purchase Price");
        }
    }
}
