namespace DorraBex.Utilities.StringUtils
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Provides a centralised control for converting value types
    /// such as ints and bools to strings.  This is important to achieve
    /// since in later releases we may wish to move over to languages other
    /// than english - this capability will remove the need to have a large
    /// and complex effort to update code to move to another language.
    /// </summary>
    public static class StringFrom
    {
        /// <summary>
        /// Marker written for a null bool; XmlNullable turns it back into an empty string.
        /// </summary>
        private const string NullString = "{null}";

        /// <summary>
        /// Convert a boolean to a string. It is preferable to use this
        /// rather than hard coding "TRUE" and "FALSE", or casting - as
        /// we do not know if this will be a constant in future developments
        /// </summary>
        /// <param name="valueToConvert">The value to convert</param>
        /// <returns></returns>
        public static string Bool(bool? valueToConvert)
        {
            // False is written as "2", not "0"; StringAs.Bool reads both "2" and "0" as false.
            if (valueToConvert == null)
                return NullString;

            if (!valueToConvert.Value)
                return "2";

            return "1";
        }

        public static string Bool(bool valueToConvert)
        {
            if (!valueToConvert)
                return "2";

            return "1";
        }

        /// <summary>
        /// If the value is the null marker then return an empty string,
        /// otherwise return the value unchanged.
        /// </summary>
        /// <param name="nullableValue"></param>
        /// <returns></returns>
        public static string XmlNullable(string nullableValue)
        {
            if (nullableValue == NullString)
                return string.Empty;
            return nullableValue;
        }

        /// <summary>
        /// Get the name of the property of the supplied linq expression - will remove any conversion if present
        /// so that the property name may be easily used in comparisons, used so that type safe strings may be safely
        /// converted to their underlying string value anywhere
        /// </summary>
        /// <param name="selectorExpression">An expression from which the string value of a property name is required</param>
        /// <returns>String version of property name</returns>
        [DebuggerStepThrough]
        public static string Expr(Expression<Func<object>> selectorExpression)
        {
            return GetMember(selectorExpression.Body, true);
        }

        [DebuggerStepThrough]
        public static string Expr<T>(Expression<Func<T>> selectorExpression)
        {
            return GetMember(selectorExpression.Body, true);
        }

        [DebuggerStepThrough]
        public static string Expr<T>(Expression<Func<T, object>> selectorExpression)
        {
            return GetMember(selectorExpression.Body, true);
        }

        [DebuggerStepThrough]
        private static string GetMember(Expression expression, bool firstRecursion)
        {
            if (expression == null)
                throw new ArgumentNullException(@"expression");

            if (expression is MemberExpression)
            {
                var expressionMember = expression as MemberExpression;
                // For () => x.y, the captured x shows up as a field on a constant closure object.
                if (expressionMember.Expression is ConstantExpression)
                {
                    // special case if we have 'quoted' = f(() => x.y) - strip away the 'x.' as the displayed
                    // name is in context of 'x' rather than of field's underlying class
                    return firstRecursion ? expressionMember.Member.Name : string.Empty;
                }

                // special lambda case, f(() => o.prop.subProp) where 'prop' does not actually exist 
                // but is marked as CompilerGenerated.. this is the best way to detect a pesky 
                // lambda created closure - probably not really intended for use outside compiler..
                var expressionParent = expressionMember.Expression as MemberExpression;
                // Member chains through a compiler-generated class are closure captures; their
                // path is dropped and only the last member name is returned.
                if (expressionParent != null && Attribute.GetCustomAttributes(expressionParent.Member.DeclaringType, typeof(CompilerGeneratedAttribute), true).Any())
                {
                    // special case of closure member access that we don't want to be included in the sub-property view
                    // therefore strip away the 'o.prop.' and typically resulting in expression.Member.Name => 'subProp'
                    return expressionMember.Member.Name;
                }

                // x.y.z => 'x.y.z' where x.y also evaluates as a z expression
                var subResult = GetMember(expressionMember.Expression, false);
                // () => a.b.c gives "b.c" when a is a captured variable, and x => x.b.c gives
                // "b.c".
                return (string.IsNullOrEmpty(subResult) ? "" : subResult + ".") + expressionMember.Member.Name;
            }

            if (expression is ParameterExpression)
            {
                // special case here to ignore the function's parameter name i.e. 'o' from 'x => x.y' and thus just take 'y'
                return string.Empty;
            }

            // Skips conversions such as boxing a value-type property into object, so x =>
            // (object)x.Count still gives "Count".
            if (expression is UnaryExpression)
            {
                return GetMember((expression as UnaryExpression).Operand, true);
            }

            // Method calls, indexers and constants are not supported and throw.
            throw new InvalidOperationException("Invalid expression of type '" + expression.Type.Name + "''");
        }
    }
}
