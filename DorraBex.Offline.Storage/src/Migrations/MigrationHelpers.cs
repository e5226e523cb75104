/*
 * Extension methods that migrations use to add, update, rename and remove fields, child elements
 * and attributes in the form XML. Fields are field elements keyed by a name attribute, and they
 * hold their data either in a value attribute or as element text, depending on DataNodeType. The
 * IfMissing and IfExists variants let a migration run over a model that already has the change
 * without duplicating fields or adding attributes. The sequence overloads apply the single-element
 * version to each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Storage.Migrations
{
    internal static class MigrationHelpers
    {
        /// <summary>
        /// Appends a new field without checking for an existing one and returns the field itself; a
        /// null or empty initialValue is replaced with xmlData.NullValue instead of being stored
        /// empty.
        /// </summary>
        public static XElement CreateField(this XElement parent, string fieldName, DataNodeType nodeType, string displayText = null, string initialValue = null, string displayType = null)
        {
            if (string.IsNullOrEmpty(initialValue))
            {
                initialValue = xmlData.NullValue;
            }

            var field = new XElement("field",
                                     new XAttribute("name", fieldName));

            if (nodeType == DataNodeType.Value)
            {
                field.Add(new XAttribute("value", initialValue));
            }
            else
            {
                // Node types other than Value store the data as element text rather than as an
                // attribute.
                field.Add(initialValue);
            }

            if (!string.IsNullOrEmpty(displayText))
            {
                field.Add(new XAttribute("display_text", displayText));
            }

            if (!string.IsNullOrEmpty(displayType))
            {
                field.Add(new XAttribute("displayType", displayType));
            }

            parent.Add(field);

            return field;
        }

        public static XElement CreateFieldIfMissing(this XElement parent,
                                                    string fieldName,
                                                    DataNodeType nodeType,
                                                    string displayText = null,
                                                    string initialValue = null,
                                                    string displayType = null)
        {
            // Only direct child field elements of parent are checked, and an existing field is
            // left untouched; parent rather than the field is returned, so calls can be chained.
            var xpath = string.Format("field[@name='{0}']", fieldName);
            
            if (!((System.Collections.IEnumerable)parent.XPathEvaluate(xpath)).Cast<XElement>().Any())
            {
                CreateField(parent, fieldName, nodeType, displayText, initialValue, displayType);
            }

            return parent;
        }

        public static XElement CreateOrUpdateFieldValue(this XElement target, string fieldName, string attributeValue)
        {
            // Looks only at direct child fields; a new field is appended when none has that name,
            // otherwise only its value attribute is replaced.
            var targetField = target.Elements("field").FirstOrDefault(f => f.Attribute("name").Value == fieldName);
            if (targetField == null)
            {
                targetField = new XElement("field", new XAttribute("name", fieldName), new XAttribute("value", attributeValue));
                target.Add(targetField);
            }
            else
            {
                targetField.Attribute("value").Value = attributeValue;
            }

            return targetField;
        }

        public static IEnumerable<XElement> CreateOrUpdateAttributes(this IEnumerable<XElement> target, string attributeName, string attributeValue)
        {
            // The sequence is turned into a list first, so it is enumerated once and the returned
            // list holds exactly the elements that were updated; a null value removes the
            // attribute, as SetAttributeValue does.
            var returns = target.ToList();
            foreach (var element in returns)
            {
                element.SetAttributeValue(attributeName, attributeValue);
            }
            return returns;
        }

        public static XElement CreateOrUpdateAttribute(this XElement target, string attributeName, string attributeValue)
        {
            target.SetAttributeValue(attributeName, attributeValue);
            return target;
        }

        public static XElement CreateOrUpdateElementWithValue(this XElement target, string elementName, string elementValue)
        {
            var element = CreateElementIfMissing(target, elementName);
            // Setting Value replaces all existing child content of the element with the text.
            element.Value = elementValue;

            return element;
        }

        public static XElement CreateElementIfMissing(this XElement target, string elementName)
        {
            // Only the first direct child with that name is used.
            var element = target.Element(elementName);
            if (element == null)
            {
                element = new XElement(elementName);
                target.Add(element);
            }

            return element;
        }

        public static void CreateDisplayTextIfMissing(this XElement target, string displayText)
        {
            // Despite the name, an existing display_text is overwritten whenever displayText is
            // non-empty, while null or empty leaves the element unchanged.
            if (!string.IsNullOrEmpty(displayText))
            {
                target.SetAttributeValue("display_text", displayText);
            }
        }

        public static void UpdateAttributeIfExists(this IEnumerable<XElement> target, string attributeName, string value)
        {
            if (target == null)
                return;

            foreach (var element in target)
            {
                // An element only has the attribute changed if it already carries it, and nothing
                // is created.
                UpdateAttributeIfExists(element, attributeName, value);
            }
        }

        public static void CreateFieldIfMissing(this IEnumerable<XElement> target, 
                                                string fieldName, 
                                                DataNodeType nodeType, 
                                                string displayText = null,
                                                string initialValue = null,
                                                string displayType = null)
        {
            if (target == null)
                return;

            foreach (var element in target)
            {
                // Each element in the sequence gets the field added unless it already has a direct
                // child field with that name.
                CreateFieldIfMissing(element, fieldName, nodeType, displayText, initialValue, displayType);
            }
        }

        public static void UpdateAttributeIfExists(this XElement target, string attributeName, string value)
        {
            if (target == null)
                return;

            var attribute = target.Attribute(attributeName);
            if (attribute == null)
                return;

            attribute.Value = value;
        }

        public static string GetElementValueOrDefault(this XElement target, string elementName, string defaultValue)
        {
            // Reads a direct child's text, which for an element with children is all its
            // descendant text joined; an element that exists but is empty returns an empty string,
            // not defaultValue.
            var element = target.Element(elementName);
            if (element == null)
            {
                return defaultValue;
            }
            else
            {
                return element.Value;
            }

        }

        public static void RemoveAttribute(this IEnumerable<XElement> target, string attributeName)
        {
            foreach (var element in target)
            {
                // Removing an attribute does not change the element sequence being iterated.
                var attribute = element.Attribute(attributeName);
                //make sure not null so we dont error
                if (attribute != null)
                    attribute.Remove();
            }
        }

        public static void NormaliseDisplayTextAttribute(this XElement target)
        {
            // Renames displayText to display_text; the value is copied before removal, and any
            // existing display_text is overwritten by it.
            var displayTextAttribute = target.Attribute("displayText");
            if (displayTextAttribute != null)
            {
                //copy the value for the new attribute
                target.CreateOrUpdateAttribute("display_text", displayTextAttribute.Value);
                //remove the old attribute
                displayTextAttribute.Remove();
            }
        }

        public static void NormaliseDisplayTextAttribute(this IEnumerable<XElement> target)
        {
            foreach (var element in target)
            {
                element.NormaliseDisplayTextAttribute();
            }
        }
    }
}
