/*
 * Binds the buy-to-let details of a product transfer, passing each answer straight through to the
 * BtlDetails model. Setting LivedIn to true also shows a warning dialog through the located modal
 * dialog service. The value is stored before the dialog, so the answer is kept while the user is
 * told such loans are unavailable. The estimated let date, ground rent and service charge each
 * have a Visible flag that asks the model whether that field is relevant.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DorraBex.DataModel;
using DorraBex.ViewModels.Tabs;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Framework.Services;
using DorraBex.Utilities.ServiceLocation;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.ProductTransfer;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class BtlDetailsViewModel : SubTabViewModelBase
    {
        private readonly BtlDetails _dataModel;

        public BtlDetailsViewModel(BtlDetails dataModel)
            : base(dataModel)
        {
            _dataModel = dataModel;
        }

        [Passthrough]
        [Label("Is the applicant or a related person to reside in this property during the mortgage term?")]
        public bool? LivedIn
        {
            get { return _dataModel.LivedIn; }
            set 
            { 
                _dataModel.LivedIn = value; 
                // GetValueOrDefault(false) treats null like false, so clearing the answer or
                // setting false shows nothing. The message appears on every set to true, even when
                // the value was already true.
                if(value.GetValueOrDefault(false))
                {
                    // The dialog service is resolved at the moment of the set, so one must be
                    // registered with ServiceLocator before this setter runs. The box shows a
                    // single OK button and an exclamation icon.
                    ServiceLocator.Instance.Resolve<IModalDialogService>().ShowMessageBox("BTL mortgages are not available when the property is to be occupied by the applicant or a related person.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        [Passthrough]
        [Label("Monthly rental income")]
        public int? MonthlyRentalIncome
        {
            get { return _dataModel.MonthlyRentalIncome; }
            set { _dataModel.MonthlyRentalIncome = value; }
        }

        [Passthrough]
        [Label("Is your tenancy")]
        public TenancyType? TenancyType
        {
            get { return _dataModel.TenancyType; }
            set { _dataModel.TenancyType = value; }
        }

        [Passthrough]
        [Label("Current annual income (excluding rental)")]
        public int? AnnualIncome
        {
            get { return _dataModel.AnnualIncome; }
            set { _dataModel.AnnualIncome = value; }
        }

        [Passthrough]
        [Label("Is this property currently let?")]
        public bool? CurrentlyLet
        {
            get { return _dataModel.CurrentlyLet; }
            set { _dataModel.CurrentlyLet = value; }
        }

        [Passthrough]
        [Label("When is this property likely to be let?")]
        public DateTime? EstimatedLetDate
        {
            get { return _dataModel.EstimatedLetDate; }
            set { _dataModel.EstimatedLetDate = value; }
        }

        public bool EstimatedLetDateVisible
        {
            // Whether the let date is asked is left to the model, which can weigh the CurrentlyLet
            // answer.
            get { return _dataModel.IsRelevant(StringFrom.Expr(() => _dataModel.EstimatedLetDate)); }
        }

        [Passthrough]
        [Label("Is this property a flat?")]
        public bool? IsFlat
        {
            get { return _dataModel.IsFlat; }
            set { _dataModel.IsFlat = value; }
        }

        [Passthrough]
        [Label("How much annual ground rent is charged?")]
        public int? GroundRent
        {
            get { return _dataModel.GroundRent; }
            set { _dataModel.GroundRent = value; }
        }

        public bool GroundRentVisible
        {
            // Ground rent and service charge visibility are decided by the model in the same way.
            get { return _dataModel.IsRelevant(StringFrom.Expr(() => _dataModel.GroundRent)); }
        }

        [Passthrough]
        [Label("What is the annual service charge?")]
        public int? ServiceCharge
        {
            get { return _dataModel.ServiceCharge; }
            set { _dataModel.ServiceCharge = value; }
        }



        public bool ServiceChargeVisible
        {
            get { return _dataModel.IsRelevant(StringFrom.Expr(() => _dataModel.ServiceCharge)); }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
