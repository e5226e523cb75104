/*
 * Presents the contract fields of one employment as properties that read and write the employment
 * data model directly. Each field has a Visible flag that asks that model whether the field is
 * relevant, using the field's own property name. The contract address is a child address view
 * model built over the employment's contract address and registered with the base.
 */
using System;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Employment;
using StringFrom = DorraBex.Utilities.StringUtils.StringFrom;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Contract page of one employment: the contract's end and renewal, and the contracting
    /// employer's name, address and contact details.
    /// </summary>
    public class ContractViewModel : ApplicantSubTabViewModel
    {
        /// <summary>
        /// Registered under the empty name, which matches the Passthrough attributes below that
        /// give no name.
        /// </summary>
        private readonly EmploymentDetails _employment;
        private readonly AddressViewModel _contractAddressViewModel;

        public ContractViewModel(Applicant applicant, int? applicantIndex, EmploymentDetails employment)
            : base("CONTRACT DETAILS", applicant, applicantIndex)
        {
            // The registered model is returned and kept, so every property below reads and writes
            // this same instance.
            _employment = RegisterDataModel(string.Empty, employment);
            // The lambda names the ContractAddress property, which ties the child view model to
            // it. The employment must not be null, because its ContractAddress is read here.
            _contractAddressViewModel = RegisterChildViewModel(new AddressViewModel(employment.ContractAddress), () => ContractAddress);
        }

        public AddressViewModel ContractAddress
        {
            get { return _contractAddressViewModel; }
        }

        [Passthrough]
        [Label("Contract Expiry Date")]
        public DateTime? ContractExpiry
        {
            get { return _employment.ContractExpiry; }
            set { _employment.ContractExpiry = value; }
        }

        [CollapseWhenInvisible]
        public bool ContractExpiryVisible
        {
            // StringFrom.Expr turns the lambda into the name "ContractExpiry", which is passed to
            // the data model's relevance check. The view model property must keep the name of the
            // data model property it passes through, or the check asks about a different field.
            get { return _employment.IsRelevant(StringFrom.Expr(() => ContractExpiry)); }
        }

        [Passthrough]
        [Label("Will the contract be renewed?")]
        public bool? ContractWillBeRenewed
        {
            get { return _employment.ContractWillBeRenewed; }
            set { _employment.ContractWillBeRenewed = value; }
        }

        [CollapseWhenInvisible]
        public bool ContractWillBeRenewedVisible
        {
            get { return _employment.IsRelevant(StringFrom.Expr(() => ContractWillBeRenewed)); }
        }

        [Passthrough]
        [Label("Contract Employer Name")]
        public string ContractEmployerName
        {
            get { return _employment.ContractEmployerName; }
            set { _employment.ContractEmployerName = value; }
        }

        [CollapseWhenInvisible]
        public bool ContractEmployerNameVisible
        {
            get { return _employment.IsRelevant(StringFrom.Expr(() => ContractEmployerName)); }
        }

        [Passthrough]
        [Label("Contact Name")]
        public string ContractContactName
        {
            get { return _employment.ContractContactName; }
            set { _employment.ContractContactName = value; }
        }

        [CollapseWhenInvisible]
        public bool ContractContactNameVisible
        {
            get { return _employment.IsRelevant(StringFrom.Expr(() => ContractContactName)); }
        }

        [Passthrough]
        [Label("Telephone Number")]
        public string ContractTelephoneNumber
        {
            get { return _employment.ContractTelephoneNumber; }
            set { _employment.ContractTelephoneNumber = value; }
        }

        [CollapseWhenInvisible]
        public bool ContractTelephoneNumberVisible
        {
            get { return _employment.IsRelevant(StringFrom.Expr(() => ContractTelephoneNumber)); }
        }

        [Passthrough]
        [Label("Fax Number")]
        public string ContractFaxNumber
        {
            get { return _employment.ContractFaxNumber; }
            set { _employment.ContractFaxNumber = value; }
        }

        [CollapseWhenInvisible]
        public bool ContractFaxNumberVisible
        {
            get { return _employment.IsRelevant(StringFrom.Expr(() => ContractFaxNumber)); }
        }

        /// <summary>
        /// Nothing on this page is recomputed when one of its own properties changes.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
