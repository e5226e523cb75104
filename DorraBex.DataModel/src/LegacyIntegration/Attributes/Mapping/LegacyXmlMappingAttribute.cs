/*
 * Attribute types that tie a model class or property to a legacy XML element name, each scoped to
 * one form type and one illustration type. The abstract base holds the name, the two scopes and a
 * DerivedType, and the subclasses differ mainly in where they may be applied and in extras such as
 * a data node type. The ignore and skip variants pass an empty element name, which the collection
 * attribute reports through IgnoreMapping. Most subclasses allow multiple instances, so one member
 * can carry a separate mapping for each form and illustration combination.
 */
using System;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel.LegacyIntegration.Attributes.Mapping
{

    /// <summary>
    /// Base mapping from a model member to a legacy XML element, scoped by form and illustration
    /// type; Unknown is the default for both.
    /// </summary>
    public abstract class LegacyXmlMappingAttribute : Attribute
    {
        public FormType FormType { get; set; }

        public IllustrationType IllustrationType { get; set; }

        public string ElementName { get; set; }

        public LegacyXmlMappingAttribute(string elementName, FormType formType, IllustrationType illustrationType)
        {
            ElementName = elementName;
            FormType = formType;
            IllustrationType = illustrationType;
            // Defaults to object so that ToString can read DerivedType.Name without a null check;
            // a named attribute argument can replace it after construction.
            DerivedType = typeof(object);
        }

        public Type DerivedType { get; set; }

        public override string ToString()
        {
            // With the ignore attribute's defaults this yields "ElementName = '', FormType =
            // 'Unknown', IllustrationType = 'Unknown', DerivedType = 'Object'".
            return string.Format("ElementName = '{0}', FormType = '{1}', IllustrationType = '{2}', DerivedType = '{3}'",
                                 ElementName, FormType, IllustrationType, DerivedType.Name);
        }
    }

    /// <summary>
    /// Derives from the model-base attribute, so a reflection lookup for that base type also
    /// returns collection mappings.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class LegacyXmlMappingCollectionAttribute : LegacyXmlMappingModelBaseAttribute
    {
        public LegacyXmlMappingCollectionAttribute(string elementName, FormType formType = FormType.Unknown,
                                                   IllustrationType illustrationType = IllustrationType.Unknown)
            : base(elementName, formType, illustrationType)
        {
        }

        public bool IgnoreMapping
        {
            // True for a null or empty name, so the skip subclass, which passes string.Empty,
            // reports true unless ElementName is set afterwards.
            get { return string.IsNullOrEmpty(ElementName); }
        }
    }

    public class LegacyXmlMappingIgnore : LegacyXmlMappingAttribute
    {
        /// <summary>
        /// Passes an empty element name; neither this class nor the abstract base declares
        /// AttributeUsage, so the defaults apply: any target, one instance per member.
        /// </summary>
        public LegacyXmlMappingIgnore(FormType formType = FormType.Unknown,
                                      IllustrationType illustrationType = IllustrationType.Unknown) : base("", formType, illustrationType)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true)]
    public class LegacyXmlMappingModelBaseAttribute : LegacyXmlMappingAttribute
    {
        public LegacyXmlMappingModelBaseAttribute(string elementName, FormType formType = FormType.Unknown,
                                                  IllustrationType illustrationType = IllustrationType.Unknown)
            : base(elementName, formType, illustrationType)
        {
        }
    }


    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class LegacyXmlMappingPropertyAttribute : LegacyXmlMappingAttribute
    {
        public LegacyXmlMappingPropertyAttribute(string elementName, LegacyXmlDataNodeType dataNodeType = LegacyXmlDataNodeType.None, FormType formType = FormType.Unknown,
                                                 IllustrationType illustrationType = IllustrationType.Unknown)
            : base(elementName, formType, illustrationType)
        {
            DataNodeType = dataNodeType;
        }

        public LegacyXmlDataNodeType DataNodeType { get; set; }

        public override string ToString()
        {
            // Adds the node type to the base text, e.g. ", DataNodeType = 'None'" when no node
            // type was given.
            return base.ToString() + string.Format(", DataNodeType = '{0}'", DataNodeType);
        }
    }

    public class LegacyXmlMappingSkipCollectionAttribute : LegacyXmlMappingCollectionAttribute
    {
        /// <summary>
        /// Inherits the collection attribute's usage, so it applies to properties and may repeat,
        /// and its empty name makes IgnoreMapping true.
        /// </summary>
        public LegacyXmlMappingSkipCollectionAttribute(FormType formType = FormType.Unknown,
                                                       IllustrationType illustrationType = IllustrationType.Unknown)
            : base(string.Empty, formType, illustrationType)
        {
        }
    }
}
