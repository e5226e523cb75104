/*
 * Exposes one applicant's previous job title for editing. The property reads and writes straight
 * through to the employment model given to the base constructor, so no separate copy is kept.
 * TabTitle joins the applicant's forename and surname with a fixed heading, as in "Forename
 * Surname - PREVIOUS EMPLOYMENT DETAILS". HasErrors reports only the model's error state for that
 * one property.
 */
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities;
using System.ComponentModel;
using StringUtils = DorraBex.Utilities.StringUtils;
using ViewModel_PreviousEmploymentDetails = DorraBex.DataModel.PreviousEmploymentDetails;

namespace DorraBex.ViewModels
{
    public class PreviousEmploymentViewModel : SubTabViewModelBase
    {
        #region Reference Fields

        /// <summary>
        /// The alias resolves to the DataModel type; this is the same instance passed to the base.
        /// </summary>
        private readonly ViewModel_PreviousEmploymentDetails _previousEmploymentDetailsModel;
        private readonly Applicant _applicant;

        #endregion

        public PreviousEmploymentViewModel(Applicant applicant, ViewModel_PreviousEmploymentDetails employmentModel) 
            : base(employmentModel)
        {
            _applicant = applicant;
            _previousEmploymentDetailsModel = employmentModel;
        }

        public string TabTitle => $"{_applicant.Forename} {_applicant.Surname} - PREVIOUS EMPLOYMENT DETAILS";
 
        #region Model To ViewModel Fields

        [Passthrough("")]
        [Label("Previous Job Title")]
        public string PreviousJobTitle
        {
            get => _previousEmploymentDetailsModel.PreviousJobTitle;
            set => _previousEmploymentDetailsModel.PreviousJobTitle = value;
        }

        #endregion Model To ViewModel Fields

        /// <summary>
        /// The property name comes from the expression, so errors on other model properties are not
        /// counted here.
        /// </summary>
        public override bool HasErrors 
            => _previousEmploymentDetailsModel.HasError(StringUtils.StringFrom.Expr(() => _previousEmploymentDetailsModel.PreviousJobTitle));

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
