/*
 * Validation rule that fails when the selected value is null or its type's default. The message
 * defaults to a shared constant.
 */
using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    // ReSharper disable once InconsistentNaming
    public class MandatoryValidationRule<T, T1> : SimpleValidationRule<T, T1> where T : ModelBase
    {
        public const string MandatoryErrorMessage = "Please complete this mandatory field";

        private readonly string _errorMessage;

        public MandatoryValidationRule(Expression<Func<T, T1>> selectorExpr) : this(selectorExpr, MandatoryErrorMessage)
        {
        }

        public MandatoryValidationRule(Expression<Func<T, T1>> selectorExpr, string errorMessage) : base(selectorExpr)
        {
            var type = typeof(T1);
            // Nullable types are unwrapped for the rule name, so int? gives "Mandatory Int32
            // Rule".
            if (type.IsGenericType && type.GetGenericTypeDefinition() is Type t && t == typeof(Nullable<>))
            {
                type = type.GetGenericArguments()[0];
            }

            Name = "Mandatory " + type.Name + " Rule";
            _errorMessage = errorMessage;
        }

        /// <summary>
        /// A default value counts as missing: 0 for int and false for bool. For reference and
        /// nullable types, the default is null.
        /// </summary>
        protected override bool Validate(T1 value) => value is not null && !value.Equals(default(T1));

        public override string ErrorMessage => _errorMessage;
    }
}
