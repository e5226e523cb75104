/*
 * Chooses the wording of the builder-registration question from IsCustomBuild. The label is
 * refreshed when that property's value or relevance changes, and once at construction. The result
 * is handed to the caller through the setter delegate.
 */
using System;
using DorraBex.DataModel;
using DorraBex.Utilities;
using StringUtils = DorraBex.Utilities.StringUtils;


namespace DorraBex.ViewModels.ComputedProperties
{
    public class BuilderRegisteredLabelComputedProperty
    {
        readonly NewLoanDataModel _dataModel;
        readonly Action<string> _setter;

        public BuilderRegisteredLabelComputedProperty(NewLoanDataModel dataModel, Action<string> setter)
        {
            _dataModel = dataModel;
            _setter = setter;

            // The name is taken from the expression once and shared by both handlers.
            string propertyNameIsCustomBuild = StringUtils.StringFrom.Expr(() => _dataModel.IsCustomBuild);
            _dataModel.PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == propertyNameIsCustomBuild)
                {
                    UpdateLabel();
                }
            };

            _dataModel.RelevanceChanged += (sender, propertyName) =>
            {
                if (propertyName == propertyNameIsCustomBuild)
                {
                    UpdateLabel();
                }
            };

            UpdateLabel();
        }

        void UpdateLabel()
        {
            // Comparing against true treats null the same as false, so an unanswered custom-build
            // question gets the longer wording that also asks about architect certification.
            bool isCustomBuild = _dataModel.IsCustomBuild == true;

            if (isCustomBuild)
                _setter("Is the builder registered with a new build warranty provider?");
            else
                _setter("Is the builder registered with a new build warranty provider / Does the property have architect certification?");
        }
    }
}
