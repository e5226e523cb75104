/*
 * Shows one applicant's national insurance number as a page field that reads and writes the
 * applicant model directly and is shown only while the applicant counts that field as relevant.
 */
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using StringFrom = DorraBex.Utilities.StringUtils.StringFrom;

namespace DorraBex.ViewModels
{
    /// <summary>
    /// Tax details page of one applicant: the national insurance number.
    /// </summary>
    public class TaxDetailsViewModel : ApplicantSubTabViewModel
    {
        private readonly Applicant _applicant;

        public TaxDetailsViewModel(Applicant applicant, int? applicantIndex)
            : base("TAX DETAILS", applicant, applicantIndex)
        {
            _applicant = RegisterDataModel(string.Empty, applicant);
        }

        [Passthrough]
        [Label("National Insurance Number")]
        public string NationalInsuranceNumber
        {
            get { return _applicant.NationalInsuranceNumber; }
            set { _applicant.NationalInsuranceNumber = value; }
        }

        [CollapseWhenInvisible]
        public bool NationalInsuranceNumberVisible
        {
            // Named as the field plus Visible, so the bound control takes it as its visibility
            // and, being marked CollapseWhenInvisible, collapses while the field is not relevant.
            get { return _applicant.IsRelevant(StringFrom.Expr(() => NationalInsuranceNumber)); }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
