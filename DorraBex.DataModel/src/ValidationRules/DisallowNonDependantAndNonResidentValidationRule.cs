/*
 * Flags an occupier recorded as neither a dependant nor living in the property, putting the same
 * result on both fields.
 */
using System.Collections.Generic;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Utilities;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.DataModel.ValidationRules
{
    public class DisallowNonDependantAndNonResidentValidationRule : ValidationRule<Occupier>
    {
        public bool? IsDependant;
        public bool? LiveInProperty;

        protected override void AddInputs()
        {
            base.AddInput(StringFrom.Expr(() => IsDependant), m => m.IsDependant);
            base.AddInput(StringFrom.Expr(() => LiveInProperty), m => m.LiveInProperty);
        }

        protected override void AddOutputs()
        {
            base.AddOutput(StringFrom.Expr(() => IsDependant), m => m.IsDependant);
            base.AddOutput(StringFrom.Expr(() => LiveInProperty), m => m.LiveInProperty);
        }

        public override IEnumerable<ValidationResult> Validate()
        {
            // Only two explicit false answers fail; a null counts as unanswered and passes, so
            // false with null is valid while false with false is not.
            var isValid = IsDependant != false || LiveInProperty != false;

            // two outputs are validated here to display the valid results on the ui
            yield return CreateResult(StringFrom.Expr(() => IsDependant), isValid);
            yield return CreateResult(StringFrom.Expr(() => LiveInProperty), isValid);
        }

        public override string ErrorMessage
        {
            get { return "Please indicate if this person is a dependant or an occupier."; }
        }
    }
}
