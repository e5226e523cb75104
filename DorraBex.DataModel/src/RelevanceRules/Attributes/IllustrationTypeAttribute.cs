/*
 * Tags a property with the illustration type it belongs to. Each subclass returns one fixed
 * IllustrationType through the abstract property, and counts as a data dictionary constraint.
 */
using System;
using DorraBex.DataModel.Attributes;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel.RelevanceRules.Attributes
{
    /// <summary>
    /// Subclasses inherit this usage, so the tags apply only to properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class IllustrationTypeAttribute : Attribute, IDataDictionaryConstraint
    {
        public abstract IllustrationType IllustrationType { get; }
    }

    public class BuyToLetAttribute : IllustrationTypeAttribute
    {
        public override IllustrationType IllustrationType => IllustrationType.BuyToLet;
    }

    public class ResidentialAttribute : IllustrationTypeAttribute
    {
        public override IllustrationType IllustrationType => IllustrationType.Residential;
    }
}
