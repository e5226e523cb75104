/*
 * Supplies a validation rule that always passes and rewrites text box input so each
 * space-separated word starts with a capital letter. CreateRuleFor builds a DummyValidationRule
 * for the model through reflection, and Modify does the rewriting.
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
    public class CamelCaseAttribute : ValidationAttribute, IModifierAttribute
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
                // Only the first character of each word is checked, so "john Smith" triggers a
                // rewrite but "John sMITH" does not. Empty pieces from repeated spaces are
                // skipped.
                bool hasAnyLowercase = newText.Split(' ').Any(i => i.Length > 0 && char.IsLower(i[0]));

                if (hasAnyLowercase)
                {
                    var selectionStart = textBox.SelectionStart + 1;
                    // Splitting and joining on single spaces keeps runs of spaces intact, so "ann
                    // lee" becomes "Ann  Lee".
                    textBox.Text = string.Join(" ", newText.Split(' ').Select(i => i.Length == 0 ? i : char.ToUpper(i[0]) + i.Substring(1)));
                    textBox.SelectionStart = selectionStart;
                    return true;
                }
            }

            return false;
        }
    }
}
