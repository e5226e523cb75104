/*
 * Supplies an always-passing DummyValidationRule for the model, and upper-cases the whole text box
 * input when it contains any lower-case letter.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.Client.Utilities;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    public class CapitaliseAllLettersAttribute : ValidationAttribute, IModifierAttribute
    {
        internal override IValidationRule CreateRuleFor(Type modelType, PropertyInfo property, LambdaExpression inputLambda)
        {
            // Reflection closes the rule over the model type and looks for a constructor that
            // takes the lambda's runtime type. A selector that does not return string finds none,
            // and the method throws.
            var ctr = typeof(DummyValidationRule<>)
                .MakeGenericType(modelType)
                .GetConstructor(new[] { inputLambda.GetType() });
            if (ctr == null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            return (IValidationRule)ctr.Invoke(new object[] { inputLambda });

        }
        
        public bool Modify(ITextBoxFilter textBox, string newText)
        {
            if (newText.Length > 0)
            {
                if (newText.Any(ch => char.IsLower(ch)))
                {
                    // The caret goes one place past where it was before the rewrite, and true
                    // reports that Text was replaced, so "ab1" becomes "AB1".
                    var selectionStart = textBox.SelectionStart + 1;
                    textBox.Text = newText.ToUpper();
                    textBox.SelectionStart = selectionStart;
                    return true;
                }
            }

            return false;
        }
    }
}
