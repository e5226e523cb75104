/*
 * Builds validation rules from the ValidationAttribute instances on model properties. Each
 * distinct model type in the tree is visited once through ForEachDeclaredProperty, so rules are
 * added per type and property, not per instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Framework.Validation.Rules;

namespace DorraBex.Framework.Extensions
{
    public static class ValidationExtensions
    {
        public static void AddDeclaredRules(this ICollection<IValidationRule> rules, ModelBase model)
        {
            model.ForEachDeclaredProperty((t, i) => AddDeclaredRules(rules, t, i));
        }
        private static void AddDeclaredRules(ICollection<IValidationRule> rules, Type modelType, PropertyInfo propertyInfo)
        {
            // Builds x => x.Property typed to the model type, which each attribute uses to create
            // its rule; attributes that return null add no rule.
            var x = Expression.Parameter(modelType, "x");
            var propertyLambda = Expression.Lambda(Expression.Property(x, propertyInfo), new[] {x});
            foreach (ValidationAttribute attr in propertyInfo.GetCustomAttributes(typeof (ValidationAttribute), false).Cast<ValidationAttribute>())
            {
                var rule = attr.CreateRuleFor(modelType, propertyInfo, propertyLambda);
                if (rule != null) rules.Add(rule);
            }
        }
    }
}
