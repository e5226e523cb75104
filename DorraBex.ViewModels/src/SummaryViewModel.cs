/*
 * Shows the residential purchase cost and loan amount as formatted, read-only text. The
 * constructor registers three data models: the first mortgage under an empty key, its first loan
 * element under ModelResidentialLoanElement, and its property under ModelResidentialProperty. Each
 * Passthrough attribute names the key that its property reads from.
 */
using System;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Summary page containing Purchase Cost and Estimated Mortgage Amount
    /// </summary>
    public class SummaryViewModel : SubTabViewModelBase
    {
        private const string ModelResidentialLoanElement = "ResidentialLoanElement";
        private const string ModelResidentialProperty = "ResidentialProperty";

        private readonly ModelCollection<Mortgage> _mortgages;
        private readonly Mortgage _residentialMortgage;
        private readonly PropertyDetails _residentialProperty;
        private readonly LoanElement _residentialLoanElement;

        /// <summary>
        /// Initializes a new instance of the <see cref="SummaryViewModel" /> class.
        /// </summary>
        public SummaryViewModel(ModelCollection<Mortgage> mortgages)
        {
            _mortgages = mortgages;
            // Index 0 is read from both collections, so at least one mortgage with at least one
            // loan element must exist.
            _residentialMortgage = RegisterDataModel(String.Empty, _mortgages[0]);
            _residentialLoanElement = RegisterDataModel(ModelResidentialLoanElement, _residentialMortgage.LoanElements[0]);
            _residentialProperty = RegisterDataModel(ModelResidentialProperty, _residentialMortgage.Property);
        }

        [Passthrough(ModelResidentialProperty)]
        public string PurchaseCost
        {
            get
            {
                return FormatCurrencyString(_residentialProperty.PurchaseCost);
            }
        }

        [Passthrough(ModelResidentialLoanElement)]
        public string Amount
        {
            get
            {
                return FormatCurrencyString(_residentialLoanElement.Amount);
            }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            
        }

        private string FormatCurrencyString(decimal? value)
        {
            decimal val = value ?? 0m;
            // Null and zero both give an empty string. Other values get two decimals and group
            // separators from the current culture, e.g. 1234.5 gives "1,234.50" where the
            // separator is a comma. The two zero placeholders also pad, so 5 gives "05.00".
            return (val != 0m ? string.Format("{0:0,0.00}", val) : string.Empty);
        }
    }
}
