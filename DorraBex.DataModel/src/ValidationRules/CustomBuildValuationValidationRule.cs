/*
 * Requires each mortgage's valuation type to be the custom build valuation when the application is
 * marked as custom build. It yields one result per mortgage index on the ValuationType field.
 */
using System;
using System.Collections.Generic;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.DataModel.ValidationRules
{
    public class CustomBuildValuationValidationRule : ValidationRule<NewLoanDataModel>
    {
        public bool? IsCustomBuild;

        public FormType? FormType;

        public IllustrationType? IllustrationType;

        /// <summary>
        /// There is one entry per mortgage, and its length sets how many results Validate yields.
        /// </summary>
        public ValuationType?[] ValuationType;

        protected override void AddInputs()
        {
            AddInput<bool?>("IsCustomBuild", m => m.IsCustomBuild);
            AddInput<FormType?>("FormType", m => m.Metadata.FormType);
            AddInput<IllustrationType?>("IllustrationType", m => m.Metadata.IllustrationType);
            AddInput<ValuationType?>("ValuationType", m => m.Mortgages.AnyInstance.Property.Valuation.Type);
        }

        protected override void AddOutputs()
        {
            AddOutput<ValuationType?>("ValuationType", m => m.Mortgages.AnyInstance.Property.Valuation.Type);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            for (int i = 0; i < ValuationType.Length; i++)
            {
                // A null or false flag passes every mortgage, and only an explicit true enforces
                // the type. For example, with the flag true, a mortgage with any other valuation
                // type fails at its index.
                bool result = (IsCustomBuild != true)
                    || ValuationType[i] == DorraBex.DataModel.Enums.ValuationType.CustomBuildValuation;

                // A null message is passed, and the index i ties the result to the matching
                // mortgage.
                yield return CreateResult("ValuationType", result, null, i);
            }
        }

        public override string ErrorMessage
        {
            get
            {
                return "Only 'Custom Build Valuation' can be chosen for a Custom Build application.";
            }
        }
    }
}
