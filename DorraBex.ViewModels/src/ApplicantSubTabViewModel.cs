/*
 * Provides a sub-tab base whose title combines the applicant's name with a fixed section title. It
 * re-raises a TabTitle change whenever the applicant's Forename or Surname changes. When an
 * applicant index is given and both name parts are empty, the title falls back to an ordinal
 * prefix such as "1ST APPLICANT - " in front of the section title.
 */
using System.Linq.Expressions;
using DorraBex.DataModel;
using DorraBex.Utilities;
using DorraBex.ViewModels.Tabs;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels
{
    public class ApplicantSubTabViewModel : SubTabViewModelBase
    {
        #region Dependencies

        readonly Applicant _applicant;
        /// <summary>
        /// Optional position of the applicant, used only to index _applicantTitlePrefix, so only 0
        /// and 1 map to a prefix.
        /// </summary>
        readonly int? _applicantIndex;
        readonly string _mainTitle;

        #endregion

        #region Constructor

        /// <summary>
        /// Without an index, an applicant with no name gets the bare main title.
        /// </summary>
        public ApplicantSubTabViewModel(string mainTitle, Applicant applicant)
            : this(mainTitle, applicant, null)
        {
        }

        readonly string[] _applicantTitlePrefix = new[]
        {
            "1ST APPLICANT - ",
            "2ND APPLICANT - ",
        };

        public ApplicantSubTabViewModel(string mainTitle, Applicant applicant, int? applicantIndex)
        {
            _applicant = applicant;
            _applicantIndex = applicantIndex;
            _mainTitle = mainTitle;

            // Forename and Surname names are built from expressions rather than typed as strings,
            // so the comparison follows any renaming of those properties.
            _applicant.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == StringUtils.StringFrom.Expr(() => applicant.Forename) || args.PropertyName == StringUtils.StringFrom.Expr(() => applicant.Surname))
                {
                    // Tab title depends on the applicant's name
                    OnPropertyChanged(StringUtils.StringFrom.Expr(() => TabTitle));
                }
            };
        }

        #endregion

        #region Properties

        public string TabTitle
        {
            get
            {
                // Example: index 0, both names empty and main title "COUNTRIES" give "1ST
                // APPLICANT - COUNTRIES".
                if (_applicantIndex != null
                    && string.IsNullOrEmpty(_applicant.Forename)
                    && string.IsNullOrEmpty(_applicant.Surname))
                {
                    return string.Format("{0}{1}", _applicantTitlePrefix[(int)_applicantIndex], _mainTitle);
                }

                if (string.IsNullOrEmpty(_applicant.Forename) && string.IsNullOrEmpty(_applicant.Surname))
                {
                    return _mainTitle;
                }

                // A missing name part formats as empty: Forename "Ann", Surname null and title "X"
                // give "Ann  - X", with two spaces.
                return string.Format("{0} {1} - {2}",
                    _applicant.Forename,
                    _applicant.Surname,
                    _mainTitle);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Empty because title updates are raised by the applicant handler in the constructor.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args) { }

        #endregion
    }
}
