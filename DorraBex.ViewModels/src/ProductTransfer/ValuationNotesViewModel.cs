/*
 * Exposes the product transfer's ValuationNotes for editing. Both error state and relevance are
 * read from the data model for that one property, so this step's status follows the single field.
 */
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.ViewModels.Tabs;
using StringUtils = DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class ValuationNotesViewModel : SubTabViewModelBase
    {
        private readonly ProductTransferDataModel _model;

        /// <summary>
        /// The model goes to the base and is also kept here, because the overrides below query it
        /// directly.
        /// </summary>
        public ValuationNotesViewModel(ProductTransferDataModel model) : base(model)
        {
            _model = model;
        }

        [Passthrough(""), Label("Please explain why you have amended the valuation figure")]
        public string ValuationNotes
        {
            get { return _model.ValuationNotes; }
            set { _model.ValuationNotes = value; }
        }

        /// <summary>
        /// Errors and relevance use the same property name, so the status of this step rests on
        /// ValuationNotes alone.
        /// </summary>
        public override bool HasErrors => _model.HasError(StringUtils.StringFrom.Expr(() => _model.ValuationNotes));

        public override bool HasRelevance => _model.IsRelevant(StringUtils.StringFrom.Expr(() => _model.ValuationNotes));

        protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }
    }
}
