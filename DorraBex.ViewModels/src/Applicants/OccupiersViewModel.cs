/*
 * Hosts the dependants and occupiers sub-tab for one applicant. It holds the question of whether
 * any occupiers exist, a child list over the occupiers collection, and a navigation button for
 * that list. The applicant is only read, to build a tab title that is re-announced when the
 * applicant's name changes.
 */
using DorraBex.DataModel;
using DorraBex.ViewModels.Shared;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Attributes;
using System.ComponentModel;
using DorraBex.ViewModels.Tabs;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.Applicants
{
    public class OccupiersViewModel : SubTabViewModelBase
    {
        /// <summary>
        /// Not registered as a data model, and read only for the names in TabTitle.
        /// </summary>
        private readonly Applicant _applicant;
        private readonly Occupiers _occupiers;

        private OccupiersListViewModel _occupiersListViewModel;

        public OccupiersViewModel(Occupiers occupiers, Applicant applicant)
        {
            _applicant = applicant;
            _occupiers = RegisterDataModel("", occupiers);

            // The factory gives each occupier in the collection its own OccupiersDetailViewModel.
            _occupiersListViewModel = RegisterChildViewModel(new OccupiersListViewModel(_occupiers.List, occupier => new OccupiersDetailViewModel(occupier)), () => Occupiers);
        }


        public override void InitButtons()
        {
            // Base buttons are set up first, so the occupier navigation entry is added after them.
            base.InitButtons();

            Buttons.Add(new OneOfManyInNavigationViewModel(_occupiersListViewModel));
        }

        public string TabTitle
        {
            // For example, forename Ann and surname Lee give "Ann Lee - DEPENDANT & OCCUPIER
            // DETAILS". A null name formats as empty text.
            get { return string.Format("{0} {1} - DEPENDANT & OCCUPIER DETAILS", _applicant.Forename, _applicant.Surname); }
        }

        public OccupiersListViewModel Occupiers
        {
            get { return _occupiersListViewModel; }
            set { SetField(ref _occupiersListViewModel, value, () => Occupiers); }
        }
        
        [Passthrough]
        [Label("Does the applicant(s) have any dependants or occupiers?")]
        public bool? HasOccupiers
        {
            get { return _occupiers.HasOccupiers; }
            set { _occupiers.HasOccupiers = value; }
        }

        public bool HasOccupiersVisible
        {
            get { return _occupiers.IsRelevant(StringUtils.StringFrom.Expr(() => _occupiers.HasOccupiers)); }
        }


        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // TabTitle has no backing field, so a change to either name must be turned into a
            // TabTitle notification here before the view can pick up the new title.
            if (args.PropertyName == StringUtils.StringFrom.Expr(() => _applicant.Forename) || 
                args.PropertyName == StringUtils.StringFrom.Expr(() => _applicant.Surname))
            {
                OnPropertyChanged(StringUtils.StringFrom.Expr(() => TabTitle));
            }
        }
    }
}
