/*
 * Lists the occupiers of a ModelCollection, wrapping each one in an OccupiersDetailViewModel made
 * by the supplied factory.
 */
using DorraBex.DataModel;
using DorraBex.ViewModels.Shared;
using DorraBex.Framework.Model;

namespace DorraBex.ViewModels.Applicants
{
    public class OccupiersListViewModel : OneOfManyViewModel<Occupier, OccupiersDetailViewModel>
    {
        public OccupiersListViewModel(ModelCollection<Occupier> loans, System.Func<Occupier, OccupiersDetailViewModel> viewModelFactory) : base(loans, viewModelFactory)
        {
            // The trailing space is part of the prefix value handed to the base class.
            StatusTextPrefix = "Occupier ";
        }

        protected override void HandleLocalCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
        }
    }
}
