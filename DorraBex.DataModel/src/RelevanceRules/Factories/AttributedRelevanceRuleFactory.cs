/*
 * Builds relevance rules from attributes on a model's properties. CreateRulesFromAttributes visits
 * each declared property of the attribute model and checks its FormType and IllustrationType
 * attributes against the metadata of the state model. A property excluded by either check gets an
 * AlwaysIrrelevantRule, made by reflection for its own model and property types. The form-type
 * check runs first and ends the visit for that property, so the illustration check, and its error
 * for KFI and ProductTransfer forms, applies only to properties that pass the form-type check.
 */
using System;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.Relevance;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.DataModel.Enums;
using DorraBex.Shared.Utilities;
using DorraBex.Framework.Model;
using DorraBex.Framework.Extensions;

namespace DorraBex.DataModel.RelevanceRules.Factories
{
    public class AttributedRelevanceRuleFactory
    {
        public static IEnumerable<IRelevanceRule> CreateRulesFromAttributes(ModelBase attributeInputModel, IExposeMetadata stateInputModel)
        {
            var declaredRules = new List<IRelevanceRule>();

            attributeInputModel.ForEachDeclaredProperty((modelType, propertyInfo) =>
            {
                if (IsExcludedByFormType(stateInputModel, propertyInfo))
                {
                    AddAlwaysIrrelevantRule(declaredRules, modelType, propertyInfo);
                    return;
                }

                if (IsExcludedByIllustrationType(stateInputModel, propertyInfo))
                {
                    if (stateInputModel.Metadata.FormType == FormType.Kfi
                        || stateInputModel.Metadata.FormType == FormType.ProductTransfer)
                    {
                        throw new InvalidOperationException("The property '" + modelType.Name + "." + propertyInfo.Name + "' is attributed with "
                            + "an illustration type exclusion but this cannot be used with KFI or ProductTransfer since the model can swap between " 
                            + "BTL and Residential on-the-fly. You need to remove the [BuyToLet] and [Residential] attributes and replace them with rules.");
                    }

                    AddAlwaysIrrelevantRule(declaredRules, modelType, propertyInfo);
                }
            });

            return declaredRules;
        }

        private static bool IsExcludedByFormType(IExposeMetadata stateInputModel, PropertyInfo propertyInfo)
        {
            // Inherit is false, so only attributes declared directly on this property are read; a
            // property with none is never excluded by form type.
            var formTypeAttributes = propertyInfo.GetCustomAttributes(typeof(FormTypeAttribute), false).Cast<FormTypeAttribute>().ToList();
            if (formTypeAttributes.IsEmpty())
            {
                return false;
            }

            // The allowed form types are OR-ed together; the empty check above keeps Aggregate,
            // which throws on an empty sequence, from running with no attributes.
            var allowedFormTypes = formTypeAttributes.Select(x => x.FormType)
                                                     .Aggregate((a, b) => a | b);
            
            var relevantFormType = allowedFormTypes & stateInputModel.Metadata.FormType;

            // The property is excluded unless every bit of the current form type is in the allowed
            // set. With distinct flags, attributes for Kfi and ProductTransfer on a Kfi form give
            // Kfi back, so the property is kept.
            return relevantFormType != stateInputModel.Metadata.FormType;
        }

        private static bool IsExcludedByIllustrationType(IExposeMetadata stateInputModel, PropertyInfo propertyInfo)
        {
            var illustrationTypeAttributes = propertyInfo.GetCustomAttributes(typeof(IllustrationTypeAttribute), false).Cast<IllustrationTypeAttribute>().ToList();
            if (illustrationTypeAttributes.IsEmpty())
            {
                return false;
            }

            var allowedIllustrationTypes = illustrationTypeAttributes.Select(x => x.IllustrationType).Aggregate((a, b) => a | b);
            // A property that carries illustration attributes is excluded whenever the
            // illustration type is missing or Unknown.
            if (!stateInputModel.Metadata.IllustrationType.HasValue
                || stateInputModel.Metadata.IllustrationType == IllustrationType.Unknown)
            {
                return true;
            }

            var relevantIllustrationType = allowedIllustrationTypes & stateInputModel.Metadata.IllustrationType;

            return relevantIllustrationType != stateInputModel.Metadata.IllustrationType;
        }

        private static void AddAlwaysIrrelevantRule(List<IRelevanceRule> ruleList, Type modelType, PropertyInfo propertyInfo)
        {
            // Compose the expression for the property
            var parameterExpr = Expression.Parameter(modelType, "x");
            var propertyExpr = Expression.Property(parameterExpr, propertyInfo);
            // Expression.Lambda infers a Func of the model and property types, so the lambda's
            // runtime type matches the constructor parameter of the closed rule type.
            var outputExpr = Expression.Lambda(propertyExpr, parameterExpr);

            var relevanceRuleType = typeof(AlwaysIrrelevantRule<,>);

            // Closes the AlwaysIrrelevantRule class using the model and property types. Then finds the constructor on the generic type
            var genericType = relevanceRuleType.MakeGenericType(modelType, propertyInfo.PropertyType);
            var constructor = genericType.GetConstructor(new Type[] { outputExpr.GetType() });

            if (constructor == null)
            {
                throw new InvalidOperationException("Failed to find rule constructor matching expected types.");
            }

            // Invokes the constructor, passing in the output expression
            ruleList.Add(constructor.Invoke(new object[] { outputExpr }) as IRelevanceRule);
        }
    }
}
