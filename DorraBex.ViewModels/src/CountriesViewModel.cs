/*
 * Presents an applicant's country associations as a sub tab: three nationality slots, three
 * citizenship slots, and one each for residence and birth. Every property reads and writes
 * straight through to the CountryAssociations object registered in the constructor. The tab title
 * comes from the base class with the section name "COUNTRIES", prefixed by the applicant's
 * position when both name parts are empty.
 */
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.ViewModels
{
    public class CountriesViewModel : ApplicantSubTabViewModel
    {
        private readonly CountryAssociations _countryAssociations;

        /// <summary>
        /// applicantIndex goes to the base title logic. There, 0 selects "1ST APPLICANT - " and 1
        /// selects "2ND APPLICANT - " when the applicant has no name; BtlFafFormViewModel passes 0
        /// or 1.
        /// </summary>
        public CountriesViewModel(Applicant applicant, int? applicantIndex)
            : base("COUNTRIES", applicant, applicantIndex)
        {
            // Registered under an empty prefix, the same empty string that every Passthrough
            // attribute below carries. The returned object is the one all getters and setters use.
            _countryAssociations = RegisterDataModel("", applicant.CountryAssociations);
        }

        #region Model Properties - [Property Name] = "TabSubTitle"

        /// <summary>
        /// Constant guidance text. This class itself does not check the minimum it describes.
        /// </summary>
        public string TabSubTitle { get { return "Please enter at least one Country of Nationality and at least one Country of Citizenship."; } }

        [Passthrough("")]
        [Label("Country of Nationality")]
        public Country? CountryOfNationality1
        {
            get { return _countryAssociations.CountryOfNationality1; }
            set { _countryAssociations.CountryOfNationality1 = value; }
        }

        [Passthrough("")]
        [Label("Country of Nationality")]
        public Country? CountryOfNationality2
        {
            get { return _countryAssociations.CountryOfNationality2; }
            set { _countryAssociations.CountryOfNationality2 = value; }
        }

        [Passthrough("")]
        [Label("Country of Nationality")]
        public Country? CountryOfNationality3
        {
            get { return _countryAssociations.CountryOfNationality3; }
            set { _countryAssociations.CountryOfNationality3 = value; }
        }

        [Passthrough("")]
        [Label("Country of Citizenship")]
        public Country? CountryOfCitizenship1
        {
            get { return _countryAssociations.CountryOfCitizenship1; }
            set { _countryAssociations.CountryOfCitizenship1 = value; }
        }

        [Passthrough("")]
        [Label("Country of Citizenship")]
        public Country? CountryOfCitizenship2
        {
            get { return _countryAssociations.CountryOfCitizenship2; }
            set { _countryAssociations.CountryOfCitizenship2 = value; }
        }

        [Passthrough("")]
        [Label("Country of Citizenship")]
        public Country? CountryOfCitizenship3
        {
            get { return _countryAssociations.CountryOfCitizenship3; }
            set { _countryAssociations.CountryOfCitizenship3 = value; }
        }

        [Passthrough("")]
        [Label("Country of Residence")]
        public Country? CountryOfResidence
        {
            get { return _countryAssociations.CountryOfResidence; }
            set { _countryAssociations.CountryOfResidence = value; }
        }

        [Passthrough("")]
        [Label("Country of Birth")]
        public Country? CountryOfBirth
        {
            get { return _countryAssociations.CountryOfBirth; }
            set { _countryAssociations.CountryOfBirth = value; }
        }

        #endregion

        /// <summary>
        /// Empty because no local property change needs handling; all state lives in the registered
        /// CountryAssociations.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args) { }
    }
}
