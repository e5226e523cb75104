/*
 * Shows mortgages one at a time, building a MortgageViewModel for each from a factory that
 * captures the shared NewLoanDataModel. Each MortgageViewModel hands that model to its base. It
 * then builds two separate RepaymentVehiclesViewModel instances over the same repayment vehicle
 * collection and form metadata.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Employment;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.Framework.Extensions;
using DorraBex.ViewModels.Attributes;

namespace DorraBex.ViewModels
{
    public class MortgagesViewModel : OneOfManyViewModel<Mortgage, MortgageViewModel>
    {
        public MortgagesViewModel(ModelCollection<Mortgage> mortgages, NewLoanDataModel newLoanDataModel)
            : base(mortgages, mortgage => new MortgageViewModel(mortgage, newLoanDataModel))
        {
        }

        #region Event Handling
        protected override void HandleLocalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
        }
        #endregion   
    }

    public class MortgageViewModel : ViewModelBase
    {
        public MortgageViewModel(Mortgage mortgage, NewLoanDataModel newLoanDataModel)
            : base(newLoanDataModel)
        {
            // Both instances wrap the same collection, so vehicle edits made through one appear in
            // the other. Each keeps its own Details navigator, selection and total.
            RepaymentVehicles = new RepaymentVehiclesViewModel(mortgage.RepaymentVehicles, newLoanDataModel.Metadata);
            RepaymentVehiclesSummary = new RepaymentVehiclesViewModel(mortgage.RepaymentVehicles, newLoanDataModel.Metadata);
        }

        public RepaymentVehiclesViewModel RepaymentVehicles { get; private set; }
        public RepaymentVehiclesViewModel RepaymentVehiclesSummary { get; private set; }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {

        }
    }
}
