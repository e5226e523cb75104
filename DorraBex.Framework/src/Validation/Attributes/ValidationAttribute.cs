using System;
using System.Reflection;
using System.Linq.Expressions;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.Framework.Validation.Attributes
{
    /// <summary>
    /// Base class for all validation attributes
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class ValidationAttribute : Attribute
    {
        /// <summary>
        /// Creates a validation rule for the attribute (including error message)
        /// This method is only meant to be called by the caching layer and not to be called by consumers
        /// </summary>
        /// <param name="modelType">The type of the model for which this validation rule will be used</param>
        /// <param name="property">The property to be validated</param>
        /// <param name="inputLambda">The lambda to use to get to the property value</param>
        /// <returns>The rule</returns>
        internal abstract IValidationRule CreateRuleFor(Type modelType, PropertyInfo property, LambdaExpression inputLambda);
    }
}
