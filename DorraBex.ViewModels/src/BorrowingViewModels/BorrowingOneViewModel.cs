/*
 * Exposes the purchase price portion of a property's details for binding, along with a label and a
 * flag that depend on whether shared ownership is active on the loan. The view model listens to
 * the loan model and re-announces those dependent properties when that flag changes, because they
 * read the loan model directly.
 */
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.ViewModels.Tabs;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.BorrowingViewModels
{
    public class BorrowingOneViewModel : SubTabViewModelBase
    {
        private readonly NewLoanDataModel _newLoanDataModel;
        private readonly PropertyDetails _propertyDetails;

        public BorrowingOneViewModel(NewLoanDataModel newLoanDataModel, PropertyDetails propertyDetails)
        {
            _newLoanDataModel = newLoanDataModel;
            // The property details are registered and the returned instance is kept; the loan
            // model is only held and observed.
            _propertyDetails = RegisterDataModel(string.Empty, propertyDetails);
            // Without this handler, bindings on the label and the shared-ownership flag would keep
            // stale values after the loan's flag changes.
            newLoanDataModel.PropertyChanged += (model, args) =>
            {
                if (args.PropertyName == StringUtils.StringFrom.Expr(() => newLoanDataModel.IsSharedOwnershipActive))
                {
                    OnPropertyChanged(StringUtils.StringFrom.Expr(() => PurchasePriceLabel));
                    OnPropertyChanged(StringUtils.StringFrom.Expr(() => IsSharedOwnership));
                }
            };
        }

        [Passthrough("")]
        public decimal? PurchasePricePortion
        {
            get { return _propertyDetails.PurchasePricePortion; }
            set { _propertyDetails.PurchasePricePortion = value; }
        }

        public bool PurchasePricePortionVisible
        {
            get { return _propertyDetails.IsRelevant(StringUtils.StringFrom.Expr(() => _propertyDetails.PurchasePricePortion)); }
        }

        public string PurchasePriceLabel
        {
            get
            {
                // The nullable flag is compared with true, so both null and false give the
                // purchase price label.
                return _newLoanDataModel.IsSharedOwnershipActive == true ? "Property value" : "Purchase price or estimated value";
            }
        }

        public bool IsSharedOwnership
        {
            get { return _newLoanDataModel.IsSharedOwnershipActive == true; }
        }
     
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
