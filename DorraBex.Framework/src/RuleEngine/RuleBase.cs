/*
 * Abstract base for rules that declare their inputs and outputs as lambda expressions over model
 * properties, keyed by name. Subclasses fill the declarations by calling AddInput and AddOutput
 * from AddInputs and AddOutputs, which the Inputs and Outputs properties invoke lazily on first
 * read. Each input key must be the name of a public field on the concrete rule, and the lambda's
 * property type must equal that field's type, or its element type when the field is an array. A
 * binding fills those fields, sets BindingId and then calls Execute to get the rule's results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.Framework.Extensions;

namespace DorraBex.Framework.RuleEngine
{
    public abstract class RuleBase : IDisposable
    {
        /// <summary>
        /// Keyed by DependencyKey, so adding the same input key twice makes Dictionary.Add throw.
        /// </summary>
        private readonly Dictionary<DependencyKey, LambdaExpression> _inputs =
            new Dictionary<DependencyKey, LambdaExpression>();

        private readonly Dictionary<DependencyKey, LambdaExpression> _outputs =
            new Dictionary<DependencyKey, LambdaExpression>();

        /// <summary>
        /// Being internal, only types in this assembly can derive directly.
        /// </summary>
        internal RuleBase()
        {
            // Defaults to the concrete runtime type's name; subclasses may replace it through the
            // protected setter.
            Name = GetType().Name;
        }

        public string Name { get; protected set; }

        internal string BindingId { get; set; }

        internal IEnumerable<KeyValuePair<DependencyKey, LambdaExpression>> Inputs
        {
            get
            {
                // Declarations are built only while the dictionary is empty; a rule whose
                // AddInputs adds nothing calls it again on every read.
                if (_inputs.Count == 0)
                    AddInputs();

                // Returns a read-only snapshot, so callers cannot change the dictionary and later
                // additions do not appear in an earlier result.
                return _inputs.ToList().AsReadOnly();
            }
        }

        internal IEnumerable<KeyValuePair<DependencyKey, LambdaExpression>> Outputs
        {
            get
            {
                if (_outputs.Count == 0)
                    AddOutputs();

                return _outputs.ToList().AsReadOnly();
            }
        }

        internal abstract Type AnchorType { get; }

        internal void AddInput(string inputKey, LambdaExpression inputExpr)
        {
            // GetField with default binding flags finds public fields only, so a private field
            // name fails the check below.
            var fieldInfo = GetType().GetField(inputKey);

            // Validation
            if (fieldInfo == null)
                throw new ArgumentException("The given input key '" + inputKey + "' must be the name of a field on the rule");

            ValidateDependency(inputExpr, true, fieldInfo);

            // Validation runs before Add, so a rejected lambda leaves no entry behind.
            _inputs.Add(new DependencyKey(inputKey, DependencyType.Input), inputExpr);
        }

        internal void AddOutput(string outputKey, LambdaExpression outputExpr)
        {
            // Outputs get only the shape checks, because an output key does not have to name a
            // field.
            ValidateDependency(outputExpr, false, null);

            _outputs.Add(new DependencyKey(outputKey, DependencyType.Output), outputExpr);
        }

        /// <summary>
        /// Called after the binding has copied current model values into the input fields.
        /// </summary>
        internal abstract IEnumerable<RuleResult> Execute();
        protected abstract void AddInputs();
        protected abstract void AddOutputs();

        private static void ValidateDependency(LambdaExpression lambdaExpr, bool isInput, FieldInfo inputFieldInfo)
        {
            if (lambdaExpr == null)
                throw new ArgumentNullException("lambdaExpr", "Dependency expressions must not be null");

            // The lambda body must be a property access such as m => m.Amount; a parameter body,
            // another member kind or any other node is rejected.
            if (lambdaExpr.Body.NodeType == ExpressionType.Parameter)
                throw new ArgumentException("Input dependency expression cannot be a plain parameter expression");

            var memberExpression = lambdaExpr.Body as MemberExpression;

            if (memberExpression == null)
                throw new ArgumentException("Dependency expressions must resolve to a Member");

            var propertyInfo = memberExpression.Member as PropertyInfo;

            if (propertyInfo == null)
                throw new ArgumentException("Dependency expressions must resolve to a Property");

            if (isInput)
            {
                if (propertyInfo.PropertyType.IsNotValidForDependency())
                    throw new ArgumentException("Dependency expressions must resolve to a Property of type String or Nullable<>");

                // Example: a field of type int?[] accepts a lambda ending in an int? property, and
                // a field of type int? also needs an int? property.
                if ((inputFieldInfo.FieldType.IsArray && propertyInfo.PropertyType != inputFieldInfo.FieldType.GetElementType())
                    || (!inputFieldInfo.FieldType.IsArray && propertyInfo.PropertyType != inputFieldInfo.FieldType))
                    throw new ArgumentException("Lambda member type and input field type mismatch");
            }
        }

        public override string ToString()
        {
            return "Name = " + Name + ", BindingId = " + BindingId;
        }

        public virtual void Dispose()
        {
        }
    }
}
