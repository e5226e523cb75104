/*
 * Tags a property with the one form type it belongs to. Each concrete attribute is a parameterless
 * marker that returns a fixed FormType value through the abstract FormType property. Every tag
 * also counts as a data dictionary constraint.
 */
using System;
using DorraBex.DataModel.Attributes;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel.RelevanceRules.Attributes
{
    /// <summary>
    /// Subclasses inherit this AttributeUsage, so every form tag applies only to properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class FormTypeAttribute : Attribute, IDataDictionaryConstraint
    {
        public abstract FormType FormType { get; }
    }

    public class KfiAttribute: FormTypeAttribute
    {
        public override FormType FormType => FormType.Kfi;
    }

    public class KfiT7Attribute : FormTypeAttribute
    {
        public override FormType FormType => FormType.KfiT7;
    }

    public class DipAttribute : FormTypeAttribute
    {
        public override FormType FormType => FormType.Dip;
    }

    public class FafAttribute : FormTypeAttribute
    {
        public override FormType FormType => FormType.Faf;
    }

    public class ProductTransferAttribute : FormTypeAttribute
    {
        public override FormType FormType => FormType.ProductTransfer;
    }
}
