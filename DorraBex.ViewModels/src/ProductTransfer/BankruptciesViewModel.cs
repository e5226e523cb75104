/*
 * Drives the bankruptcy part of the financial details. HasBankruptcy passes straight through to
 * the model, and a one-of-many collection view covers the model's bankruptcies. A factory given to
 * that collection wraps each bankruptcy record in a BankruptcyDetailViewModel. Error and relevance
 * changes from the collection are raised again as this view model's own, so the parent tab learns
 * about edits inside single bankruptcies. Relevance follows whether the model marks its
 * Bankruptcies list relevant.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Controls;
using DorraBex.DataModel;
using DorraBex.Framework.Interfaces;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class BankruptciesViewModel : SubTabViewModelBase
    {
        private readonly PastBankruptcies _model;
        private string _tabTitle;
        private string _tabSubTitle;
        private BankruptcyDetailsViewModel _bankruptcyDetails;

        public BankruptciesViewModel(PastBankruptcies model)
            : base(model)
        {
            _model = model;

            BankruptcyDetails = new BankruptcyDetailsViewModel(model.Bankruptcies, b => new BankruptcyDetailViewModel(b));
            // The event arguments carry this class's type name rather than a property name, so
            // listeners see one change for the whole tab.
            BankruptcyDetails.ErrorsChanged += (s, a) => OnErrorsChanged(new DataErrorsChangedEventArgs(GetType().Name));
            // Relevance changes are forwarded the same way, named after this type.
            BankruptcyDetails.RelevanceChanged += (s, a) => OnRelevanceChanged(GetType().Name);

            TabTitle = "FINANCIAL DETAILS - BANKRUPTCY DETAILS";
            TabSubTitle = "Please enter values in whole pounds, decimal points will not be recognised";
        }

        public override void InitButtons()
        {
            base.InitButtons();
            // This reads the backing field, so BankruptcyDetails must already be assigned when
            // buttons are built.
            Buttons.Add(new OneOfManyInNavigationViewModel(_bankruptcyDetails));
        }

        [Passthrough]
        public bool? HasBankruptcy
        {
            get { return _model.HasBankruptcy; }
            set { _model.HasBankruptcy = value; }
        }

        public BankruptcyDetailsViewModel BankruptcyDetails
        {
            get { return _bankruptcyDetails; }
            set { SetField(ref _bankruptcyDetails, value, () => BankruptcyDetails); }
        }

        public string TabTitle
        {
            get { return _tabTitle; }
            set { SetField(ref _tabTitle, value, () => TabTitle); }
        }

        public string TabSubTitle
        {
            get { return _tabSubTitle; }
            set { SetField(ref _tabSubTitle, value, () => TabSubTitle); }
        }

        public override bool HasRelevance
        {
            // Relevance is judged on the Bankruptcies list as a whole, not on HasBankruptcy
            // directly.
            get { return _model.IsRelevant(StringFrom.Expr(() => _model.Bankruptcies)); }
        }

        public class BankruptcyDetailsViewModel : OneOfManyViewModel<Bankruptcy, BankruptcyDetailViewModel>
        {
            public BankruptcyDetailsViewModel(Framework.Model.ModelCollection<Bankruptcy> dataContext, System.Func<Bankruptcy, BankruptcyDetailViewModel> factoryMethod)
            : base(dataContext, factoryMethod)
            {
                // Placed before the collection's status text; the trailing space separates it from
                // what follows.
                StatusTextPrefix = "Bankruptcy ";
            }

            protected override void HandleLocalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
            }
        }

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
