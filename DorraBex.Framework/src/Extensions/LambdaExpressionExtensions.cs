/*
 * Reads property chains out of member-access lambdas such as x => x.A.Items.AnyInstance.B.C, where
 * a member declared on a model collection type marks a hop from a collection into its items.
 * GetPropertyInfo takes the final member. IsParentModelCollection and HasTwoOrMoreModelCollections
 * walk the chain from the outermost member back toward the parameter. SplitOnCollections cuts the
 * chain at each such hop into separate lambdas, one per level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace DorraBex.Framework.Extensions
{
    internal static class LambdaExpressionExtensions
    {
        /// <summary>
        /// A body whose member is a field, not a property, yields null.
        /// </summary>
        internal static PropertyInfo GetPropertyInfo(this LambdaExpression selectorExpression)
        {
            if (selectorExpression == null)
            {
                throw new ArgumentNullException("selectorExpression");
            }

            var expression = selectorExpression.Body as MemberExpression;
            if (expression == null)
            {
                throw new ArgumentException("The body must be a member expression");
            }

            return expression.Member as PropertyInfo;
        }

        /// <summary>
        /// Worked example for x =&gt; x.A.Items.AnyInstance.B.C: the result is ([x =&gt; x.A.Items,
        /// a =&gt; a.B], "C"). The final member is returned only as the name. The member declared
        /// on the collection (AnyInstance) is dropped. Each segment below a hop gets a new
        /// parameter of the collection's item type.
        /// </summary>
        internal static Tuple<List<LambdaExpression>, string> SplitOnCollections(this LambdaExpression selectorExpression)
        {
            if (selectorExpression == null)
            {
                throw new ArgumentNullException("selectorExpression");
            }

            var expression = selectorExpression.Body as MemberExpression;
            if (expression == null)
            {
                throw new ArgumentException("The body must be a member expression");
            }

            // The outermost member is skipped on the first pass, because it is returned separately
            // as propertyName.
            var isFirst = true;
            var propertyName = expression.Member.Name;
            var expressions = new List<LambdaExpression>();

            while (expression != null)
            {
                var lambdaPropertyNames = new List<string>();

                // On later passes, expression is the collection-typed member that ended the
                // previous segment, for example Items, so it becomes the last property of this
                // segment.
                if (!isFirst) lambdaPropertyNames.Add(expression.Member.Name);

                ParameterExpression parameterExpression = null;
                while (parameterExpression == null)
                {
                    // Reaching the lambda parameter ends the final segment. Setting expression to
                    // null then stops the outer loop.
                    if (expression.Expression.NodeType == ExpressionType.Parameter)
                    {
                        parameterExpression = expression.Expression as ParameterExpression;
                        expression = expression.Expression as MemberExpression;
                    }
                    else
                    {
                        expression = expression.Expression as MemberExpression;
                        // The member's declaring type is a model collection, so the walk has
                        // crossed into the items. The segment's parameter takes the collection's
                        // generic argument T, and the walk resumes at the collection property
                        // itself.
                        if (expression.Member.DeclaringType.IsModelCollection())
                        {
                            var parameterType = expression.Member.DeclaringType.GetGenericArguments()[0];
                            parameterExpression = Expression.Parameter(parameterType, "a");
                            expression = expression.Expression as MemberExpression;
                        }
                        else
                        {
                            lambdaPropertyNames.Add(expression.Member.Name);
                        }
                    }
                }

                // Sometimes the list of lambdaPropertyNames is empty as we want to impact
                // everything in the modelCollection.
                if (lambdaPropertyNames.Any())
                {
                    // Names were gathered from the outside in, so they are reversed to build the
                    // access from the parameter outward. In the example, ["Items", "A"] becomes
                    // x.A.Items.
                    lambdaPropertyNames.Reverse();
                    Expression propertyExpression = Expression.Property(parameterExpression, lambdaPropertyNames.First());
                    foreach (var lambdaPropertyName in lambdaPropertyNames.Skip(1))
                    {
                        propertyExpression = Expression.Property(propertyExpression, lambdaPropertyName);
                    }
                    expressions.Add(Expression.Lambda(propertyExpression, parameterExpression));
                }

                parameterExpression = null;
                isFirst = false;
            }

            // Segments were found from the innermost outward. Reversing puts the root-parameter
            // segment first.
            expressions.Reverse();

            return Tuple.Create(expressions, propertyName);
        }

        /// <summary>
        /// Returns true when the outermost member or any member above it is declared on a model
        /// collection type. For x =&gt; x.Items.AnyInstance.C, AnyInstance is found on the second
        /// step. The walk stops at the parameter.
        /// </summary>
        internal static bool IsParentModelCollection(this LambdaExpression expression)
        {
            if (expression == null)
            {
                throw new ArgumentException("expression");
            }

            var memberExpression = expression.Body as MemberExpression;

            if (memberExpression == null)
            {
                throw new ArgumentException("The body must be a member expression");
            }

            if (memberExpression.Member.DeclaringType.IsModelCollection())
            {
                return true;
            }

            while (memberExpression.Expression != null
                && memberExpression.Expression.NodeType != ExpressionType.Parameter)
            {
                memberExpression = memberExpression.Expression as MemberExpression;

                if (memberExpression.Member.DeclaringType.IsModelCollection())
                {
                    return true;
                }
            }

            return false;
        }

        internal static bool HasTwoOrMoreModelCollections(this LambdaExpression expression)
        {
            return CountModelCollectionsInLambdaExpression(expression.Body) >= 2;
        }

        /// <summary>
        /// Recursively counts the chain members declared on a model collection type, stopping at
        /// the parameter. x =&gt; x.Outer.AnyInstance.Inner.AnyInstance.C counts 2. Any node that
        /// is neither a member access nor the parameter, such as a method call, throws.
        /// </summary>
        private static int CountModelCollectionsInLambdaExpression(this Expression expression)
        {
            if (expression == null || expression.NodeType == ExpressionType.Parameter)
            {
                return 0;
            }

            var memberExpression = expression as MemberExpression;

            if (memberExpression == null)
            {
                throw new ArgumentException("The expression must be a member expression");
            }

            if (memberExpression.Member.DeclaringType.IsModelCollection())
            {
                return CountModelCollectionsInLambdaExpression(memberExpression.Expression) + 1;
            }

            return CountModelCollectionsInLambdaExpression(memberExpression.Expression);
        }
    }
}
