/*
 * Exposes one source of funding as two bindable fields, each with a visibility flag. The
 * constructor registers the source as the data model under an empty key. The passthrough
 * properties read and write its fields directly, and the Visible properties ask the source whether
 * the matching field is relevant.
 */
using System;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.ViewModels.Attributes;
using DorraBex.ViewModels.Shared;
using DorraBex.Framework.Validation;
using StringUtils = DorraBex.Utilities.StringUtils;
namespace DorraBex.ViewModels
{
    public class SourceOfFundingViewModel : ViewModelBase
    {
        private readonly SourceOfFunding _source;

        public SourceOfFundingViewModel(SourceOfFunding source)
        {
            _source = RegisterDataModel(String.Empty, source);
        }


        [Passthrough]
        [Label("Source of funding")]
        public TypeOfFunding? TypeOfFunding
        {
            get { return _source.TypeOfFunding; }
            set { _source.TypeOfFunding = value; }
        }

        [CollapseWhenInvisible]
        public bool TypeOfFundingVisible
        {
            // The field name is produced from an expression on the model property, so a rename is
            // checked at compile time, unlike a string literal.
            get { return _source.IsRelevant(StringUtils.StringFrom.Expr(() => _source.TypeOfFunding)); }
        }

        [Passthrough]
        [Label("Source of funding details")]
        public string Details
        {
            get { return _source.Details; }
            set { _source.Details = value; }
        }

        [CollapseWhenInvisible]
        public bool DetailsVisible
        {
            get { return _source.IsRelevant(StringUtils.StringFrom.Expr(() => _source.Details)); }
        }


        protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {

        }
    }
}
