using System;
using System.Linq.Expressions;
using DorraBex.Framework.Model;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.Framework.RuleEngine
{
    /// <summary>A generic rule that represents a business or validation rule.</summary>
    /// <typeparam name="T">The anchor (or aggregate root) to use for the rule.</typeparam>
    public abstract class GenericRule<T> : RuleBase
        where T : ModelBase
    {
        /// <summary>
        /// Sealed so that the anchor always stays T and a subclass cannot change it.
        /// </summary>
        internal sealed override Type AnchorType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Adds the input expression of the specified property to to the validation callback.
        /// </summary>
        /// <typeparam name="T1">The type of the property being inspected.</typeparam>
        /// <param name="inputKey">The input key for accessing the property from the validation callback.</param>
        /// <param name="inputExpr">The path to the property to inspect.</param>
        protected void AddInput<T1>(string inputKey, Expression<Func<T, T1>> inputExpr)
        {
            // The typed form makes every input path start at the anchor T, so a bad path fails at
            // compile time. The expression then goes to RuleBase as given.
            base.AddInput(inputKey, inputExpr);
        }

        /// <summary>
        /// Adds an input keyed by the rule field the expression names, e.g. AddInput(() => Amounts, m => ...).
        /// </summary>
        protected void AddInput<TField, T1>(Expression<Func<TField>> inputKeyExpr, Expression<Func<T, T1>> inputExpr)
        {
            AddInput(StringFrom.Expr(inputKeyExpr), inputExpr);
        }

        /// <summary>
        /// Adds an output that can be written to via the dynamic IDictionary interface.
        /// </summary>
        /// <typeparam name="T1">The type of the output being written to.</typeparam>
        /// <param name="outputKey">The output key for writing on the validation callback.</param>
        /// <param name="outputExpr">The path to the property to write to.</param>
        protected void AddOutput<T1>(string outputKey, Expression<Func<T, T1>> outputExpr)
        {
            // Same as for inputs: output paths must start at T before they reach RuleBase.
            base.AddOutput(outputKey, outputExpr);
        }
    }
}
