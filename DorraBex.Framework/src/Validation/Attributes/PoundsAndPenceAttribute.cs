using System;
using DorraBex.Framework.Validation.Rules;
using DorraBex.Framework.Validation.Rules.Simple;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Validation requiring a pounds and pence value to be a priori an integer representing pence
    /// </summary>
    public class PoundsAndPenceAttribute : ValidationAttribute
    {
        readonly Pence _penceOptions;

        /// <summary>
        /// Pence are optional.
        /// </summary>
        public PoundsAndPenceAttribute() : this(Pence.Optional)
        {
        }

        /// <summary>
        /// Allows specification of options (as to whether zero pence are expected or otherwise)
        /// </summary>
        /// <param name="penceOptions">Providing zero pence is mandatory, not allowed or optional</param>
        public PoundsAndPenceAttribute(Pence penceOptions)
        {
            _penceOptions = penceOptions;
        }

        /// <summary>
        /// The pence options
        /// </summary>
        public Pence PenceOptions { get { return _penceOptions; } }

        internal override IValidationRule CreateRuleFor(Type modelType, System.Reflection.PropertyInfo property, System.Linq.Expressions.LambdaExpression inputLambda)
        {
            var ruleType = typeof(PoundsAndPenceValidationRule<>).MakeGenericType(modelType);
            // The constructor must take the lambda's runtime type and a Pence; otherwise creation
            // throws.
            var ruleConstructor = ruleType.GetConstructor(new[] { inputLambda.GetType(), typeof(Pence) });

            if (ruleConstructor == null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            return ruleConstructor.Invoke(new object[] { inputLambda, _penceOptions }) as IValidationRule;
        }
    }
}
