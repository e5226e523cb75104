/*
 * Builds the arrears sub-tab: the model's Arrear collection is wrapped in a one-of-many child view
 * model, which turns each Arrear into an ArrearDetailViewModel through the factory lambda. The
 * constructor registers that child and sets fixed title text. InitButtons then adds a navigation
 * button over the same child. The change handlers here are empty, so edits and collection changes
 * need no local handling.
 */
using DorraBex.DataModel;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using System.Collections.Specialized;
using System.ComponentModel;
using DorraBex.Utilities;

namespace DorraBex.ViewModels
{
    public class ArrearsViewModel : SubTabViewModelBase
    {

        #region Reference Fields

        private string _tabSubTitle;
        private string _tabTitle;

        #endregion Reference Fields

        public ArrearsViewModel(PastArrears model) 
        {
            // The lambda runs per Arrear in model.Arrears, so each entry gets its own detail view
            // model.
            var arrears = new ArrearDetailsViewModel(model.Arrears, a => new ArrearDetailViewModel(a));
            // The expression names the property the registered child is tied to, and the returned
            // child is stored in it.
            ArrearDetails = RegisterChildViewModel(arrears, () => ArrearDetails);

            TabTitle = "FINANCIAL DETAILS - ARREARS DETAILS";
            TabSubTitle = "Please enter values in whole pounds, decimal points will not be recognised";
        }

        public override void InitButtons()
        {
            base.InitButtons();
            // Added after the base buttons, and bound to the child collection held in
            // _arrearDetails.
            Buttons.Add(new OneOfManyInNavigationViewModel(this._arrearDetails));
        }

        #region Model To ViewModel Fields

        private ArrearDetailsViewModel _arrearDetails;
        public ArrearDetailsViewModel ArrearDetails
        {
            get => _arrearDetails;
            set => SetField(ref _arrearDetails, value, () => ArrearDetails);
        }


        public string TabTitle
        {
            get => _tabTitle;
            set => SetField(ref _tabTitle, value, () => TabTitle);
        }

        public string TabSubTitle
        {
            get => _tabSubTitle;
            set => SetField(ref _tabSubTitle, value, () => TabSubTitle);
        }

        #endregion Model To ViewModel Fields

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        #region ViewModel Class

        public class ArrearDetailsViewModel : OneOfManyViewModel<Arrear, ArrearDetailViewModel>
        {
            public ArrearDetailsViewModel(ModelCollection<Arrear> dataContext, System.Func<Arrear, ArrearDetailViewModel> factoryMethod)
                : base(dataContext, factoryMethod)
            {
                // The trailing space keeps any text appended after the prefix separated from it.
                this.StatusTextPrefix = "Arrear ";
            }

            protected override void HandleLocalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
            }
        }
        #endregion ViewModel Class
    }
}
