/*
 * Occupiers view model that always reports no relevance and no errors, whatever occupiers and
 * applicant it wraps.
 */
using DorraBex.DataModel;

namespace DorraBex.ViewModels.Applicants
{
    public class NullOccupiersViewModel : OccupiersViewModel
    {

        /// <summary>
        /// Both arguments go straight to the base constructor; this class stores nothing of its
        /// own.
        /// </summary>
        public NullOccupiersViewModel(Occupiers occupiers, Applicant applicant)
            : base(occupiers, applicant)
        {
        }

        public override bool HasRelevance => false;
        public override bool HasErrors => false;
    }
}
