/*
 * Supplies an always-passing DummyValidationRule for the model, and upper-cases the first
 * character of text box input.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.Client.Utilities;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    public class CapitaliseFirstLetterAttribute : ValidationAttribute, IModifierAttribute
    {
        internal override IValidationRule CreateRuleFor(Type modelType, PropertyInfo property, LambdaExpression inputLambda)
        {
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
                // Only a lower-case first character triggers a change. Input starting with a
                // digit, a space or a capital is left alone, and false is returned.
                if (char.IsLower(newText[0]))
                {
                    var selectionStart = textBox.SelectionStart + 1;
                    // For example, "smith" becomes "Smith"; the caret then moves one place past
                    // its earlier position.
                    textBox.Text = char.ToUpper(newText[0]) + newText.Substring(1);
                    textBox.SelectionStart = selectionStart;
                    return true;
                }
            }

            return false;
        }
    }
}
