/*
 * Renders a form view model as an HTML document held in an XDocument, by reflecting over its view
 * model properties. GetHtml emits the embedded style sheet and the form title, then walks main
 * tabs, sub tabs and fields in turn. Each level returns null or an empty array when it has nothing
 * to print, and LINQ to XML ignores null content, so empty tabs drop out without extra checks.
 * Fields come from GetPropertiesWithValues, which flattens nested view models. They are then split
 * into collection tables, a paired label/value table and numbered one-of-many sections that are
 * rendered recursively. Labels come from LabelAttribute and values from
 * FormatFieldValueFromProperty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DorraBex.DataModel;
using DorraBex.Framework.Interfaces;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities;

namespace DorraBex.ViewModels.Services
{
    public class HtmlViewGenerator
    {
        #region Fields

        /// <summary>
        /// Screen and print media get different font sizes and padding. The five field-col widths
        /// add up to 100% and match the five cells of each simple-field row: label, value,
        /// separator, label, value.
        /// </summary>
        private const string StlyeDeclaration = @"
@media screen {
    * { font-size: 12pt; }
    body { padding: 50px; }
}
@media print {
    * { font-size: 6pt; }
    body { padding: 0px; }
}
body { font-family: Sans-Serif; } 
.field-col-1 { width: 32%; } 
.field-col-2 { width: 15%; } 
.field-col-3 { width: 6%; } 
.field-col-4 { width: 32%; } 
.field-col-5 { width: 15%; } 
.value { font-style: italic; }
table {
  width: 100%;
  margin-bottom: 40px;
}
th {
  text-align: left;
}
td.label, td.value {
  padding-bottom: 15px;
}
h2 {
  border-bottom: 1px solid grey;
}
    ";

        private const string PropertyLabelClass = "label";
        private const string PropertyValueClass = "value";
        private const string SubTabClass = "subtab";
        private const string MainTabClass = "maintab";

        #endregion

        #region Methods

        public XDocument GetHtml(FormViewModelBase formViewModel)
        {
            // Main tabs that yield null are skipped, because null content is ignored when the body
            // element is built.
            return new XDocument(
                new XElement("html",
                    new XElement("head",
                        new XElement("style", StlyeDeclaration)),
                    new XElement("body", 
                        new XElement("h1", formViewModel.FormTitle),
                        GenerateMainTabsHtml(formViewModel.MainTabs.MainTabs))));
        }

        private object[] GenerateMainTabsHtml(IEnumerable<MainTabViewModel> mainTabs)
        {
            // A main tab is kept when it is visible, or when it is hidden but one of its sub tabs
            // carries PrintFormRelevantAttribute, so flagged content still prints from hidden
            // tabs.
            return mainTabs
                .Where(mt => mt.IsVisible || mt.SubTabs.Any(st => st.HasAttribute<PrintFormRelevantAttribute>()))
                .Select(GenerateMainTabHtml)
                .ToArray();
        }

        private static object GenerateMainTabHtml(MainTabViewModel mt)
        {
            var subTabs = GenerateSubTabsHtml(mt.SubTabs);

            // All returns true for an empty sequence too, so a tab with no printable sub tabs
            // yields null. Union removes duplicates by reference, so repeated null entries
            // collapse into one, which the div then ignores.
            return subTabs.All(sth => sth == null) ? null 
                : new XElement("div",
                    new object[]
                    {
                        new XAttribute("class", MainTabClass),
                        new XElement("h2", mt.Text),
                    }.Union(subTabs).ToArray());
        }

        private static object[] GenerateSubTabsHtml(IEnumerable<SubTabViewModelBase> subTabs)
        {
            // A sub tab prints when it has relevance and is not marked PrintFormIgnoreAttribute,
            // or whenever it is marked PrintFormRelevantAttribute, which overrides both relevance
            // and the ignore marker.
            var subTabsArray = subTabs.Where(st =>
                (st.HasRelevance && !st.HasAttribute<PrintFormIgnoreAttribute>()) ||
                (st.HasAttribute<PrintFormRelevantAttribute>()))
            .ToArray();

            //If a tab page has only one sub tab, it plainly looks better not to print the sub tab header.
            return subTabsArray.Length == 1
                ? subTabsArray.Select(GenerateNoHeaderSubTabHtml).ToArray()
                : subTabsArray.Select(GenerateSubTabHtml).ToArray();
        }

        private static object GenerateNoHeaderSubTabHtml(SubTabViewModelBase subTab)
        {
            var fieldsHtml = GenerateFieldsHtml(subTab);
            // Returns null rather than an empty div, so the All-null check in GenerateMainTabHtml
            // can drop the whole main tab.
            return fieldsHtml.IsEmpty()
                ? null
                : new XElement("div", 
                    new XAttribute("class", SubTabClass),
                    fieldsHtml);
        }

        private static object GenerateSubTabHtml(SubTabViewModelBase subTab)
        {
            var fieldsHtml = GenerateFieldsHtml(subTab);
            // Follows the same null rule as GenerateNoHeaderSubTabHtml, with the sub tab text
            // added as an h3 heading.
            return fieldsHtml.IsEmpty() 
                ? null
                : new XElement("div",
                    new XAttribute("class", SubTabClass),
                    new XElement("h3", subTab.Text),
                    fieldsHtml);
        }

        /// <summary>
        /// Output order is fixed: collection tables first, then one table of simple fields, then
        /// each one-of-many set. The recursive call for each sub view model returns a nested array,
        /// which LINQ to XML flattens when it is added as content.
        /// </summary>
        private static object[] GenerateFieldsHtml(IViewModel viewModel)
        {
            var propertiesWithValues = GetPropertiesWithValues(viewModel).ToList();

            var collectionButOneOfManyProperties =
                propertiesWithValues.Where(p => p.PropertyInfo.PropertyType.IsAssignableToGenericType(typeof(ObservableCollection<>))).ToArray();

            var collectionsHtml = new List<object>();
            // Each ObservableCollection property becomes its own table. Collections with no view
            // model items give null and are left out.
            foreach (var collection in collectionButOneOfManyProperties.Select(p => p.Value as IEnumerable))
            {
                var collectionHtml = GenerateCollectionHtml(collection);
                if (collectionHtml != null)
                    collectionsHtml.Add(collectionHtml);
            }

            // Filled as a side effect of GenerateSimpleProperties and not read again in this
            // method.
            var outputFields = new List<OutputField>();
            // Simple fields are all properties that are neither one-of-many sets nor collections.
            var simpleHtml = GenerateSimpleProperties(propertiesWithValues
                .Where(p => !p.PropertyInfo.PropertyType.IsAssignableToGenericType(typeof(OneOfManyViewModel<,>)))
                .Where(p => !p.PropertyInfo.PropertyType.IsAssignableToGenericType(typeof(ObservableCollection<>)))
                .ToArray(), outputFields, viewModel);

            var viewModelSets = propertiesWithValues
                .Where(p => p.PropertyInfo.PropertyType.IsAssignableToGenericType(typeof(OneOfManyViewModel<,>)))
                .ToArray();

            var viewModelsHtml = new List<object>();
            foreach (var oomVm in viewModelSets.Select(o => o.Value as IOneOfManyViewModel))
            {
                // Numbering restarts at 1 for each set and the total comes from oomVm.Count: with
                // three view models and prefix P, the headings read P 1 of 3, P 2 of 3, P 3 of 3.
                var index = 1;
                foreach (var subViewModel in oomVm.ViewModels)
                {
                    viewModelsHtml.Add(new XElement("h4",
                        string.Format("{0} {1} of {2}", oomVm.StatusTextPrefix, index++, oomVm.Count)));
                    viewModelsHtml.Add(GenerateFieldsHtml(subViewModel));
                }
            }

            var htmlObjects = new List<object>();

            if (collectionsHtml.Any())
                htmlObjects.AddRange(collectionsHtml);

            // An empty simpleHtml means there are no labelled simple fields, so no empty table is
            // emitted.
            if (simpleHtml.Any())
                htmlObjects.Add(new XElement("table", simpleHtml));

            htmlObjects.AddRange(viewModelsHtml);

            return htmlObjects.ToArray();
        }

        private static object[] GenerateSimpleProperties(IEnumerable<PropertyWithValue> simples, IList<OutputField> outputFields, IViewModel viewModel)
        {
            GetOutputFields(simples, outputFields, viewModel);

            // Returning here, before the colgroup is built, prevents a table that holds only a
            // colgroup.
            if (outputFields.IsEmpty())
                return new object[] { };

            var colGroup = new XElement("colgroup",
                new XElement("col", new XAttribute("class", "field-col-1")),
                new XElement("col", new XAttribute("class", "field-col-2")),
                new XElement("col", new XAttribute("class", "field-col-3")),
                new XElement("col", new XAttribute("class", "field-col-4")),
                new XElement("col", new XAttribute("class", "field-col-5")));

            // Puts two fields on each row; FormOutputFieldsIntoPairs handles an odd count.
            var fields = FormOutputFieldsIntoPairs(outputFields).Select(GenerateOutputFieldPairHtml);

            return new object[] { colGroup }.Union(fields).ToArray();
        }

        private static XElement GenerateCollectionHtml(IEnumerable collection)
        {
            // Items that are not IViewModel are skipped. If none remain, the caller gets null and
            // omits the table.
            var collectionArray = collection.OfType<IViewModel>().ToArray();
            if (collectionArray.IsEmpty())
                return null;

            var mappedCollection = collectionArray
                .Select(GetPropertiesWithValues)
                .ToArray();

            // Column headers come from the first item only, taking each of its properties whose
            // label is not null.
            XElement head = new XElement("thead", new XElement("tr",
                    mappedCollection[0]
                        .Select(d => TryGetLabel(d.PropertyInfo, d.ViewModel))
                        .Where(x => x != null)
                        .Select(
                            y =>
                                new XElement("th", y))));

            // Each row applies the same label filter to its own item, so cells line up with the
            // headers as long as every item yields the same labelled properties.
            var body = new XElement("tbody", mappedCollection.Select(pwv => new XElement("tr", pwv
                .Where(p => TryGetLabel(p.PropertyInfo, p.ViewModel) != null)
                .Select(p => new XElement("td", FormatFieldValueFromProperty(p.PropertyInfo, p.Value)))
            )));

            return new XElement("table", head, body);
        }

        private static void GetOutputFields(IEnumerable<PropertyWithValue> viewModelPropertyValues, IList<OutputField> outputFields, IViewModel viewModel)
        {
            foreach (var viewModelPropertyValue in viewModelPropertyValues)
            {
                var propertyInfo = viewModelPropertyValue.PropertyInfo;

                var label = TryGetLabel(propertyInfo, viewModelPropertyValue.ViewModel);
                // Properties with no label, or with an empty one, are not printed.
                if (string.IsNullOrEmpty(label))
                    continue;

                string formattedValue = FormatFieldValueFromProperty(propertyInfo, viewModelPropertyValue.Value);

                outputFields.Add(new OutputField(label, formattedValue));
            }
        }

        private static string FormatFieldValueFromProperty(PropertyInfo propertyInfo, object value)
        {
            string formattedValue;
            // Null is caught before any cast. The later branches test the declared property type,
            // so a nullable bool or DateTime is handled like its plain type.
            if (value == null)
            {
                formattedValue = Formatting.MissingDataSymbol;
            }
            else if (propertyInfo.PropertyType.IsTypeOrNullable<bool>())
            {
                formattedValue = (bool)value ? "Yes" : "No";
            }
            else if (propertyInfo.PropertyType.IsTypeOrNullable<DateTime>())
            {
                var dateTimeValue = (DateTime) value;
                // DateTime.MinValue counts as unset and shows the missing-data symbol. Other dates
                // print as two-digit day, two-digit month and four-digit year, separated by
                // slashes, whatever the current culture.
                formattedValue = dateTimeValue == DateTime.MinValue
                    ? Formatting.MissingDataSymbol
                    : dateTimeValue.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            else if (propertyInfo.PropertyType.IsTypeOrNullable<Enum>())
            {
                // Enums print the description text from EnumHelpers rather than the raw member
                // name.
                formattedValue = EnumHelpers.GetEnumDescription((Enum)value);
            }
            else
            {
                formattedValue = value.ToString();
            }
            return formattedValue;
        }

        private static IEnumerable<PropertyWithValue> GetPropertiesWithValues(IViewModel viewModel)
        {
            // Takes public instance properties only. It drops those declared on the base view
            // model types or directly on a OneOfManyViewModel<,>, those marked
            // PrintFormIgnoreAttribute, indexers (which GetValue without index arguments cannot
            // read), and any hidden by a companion Visible flag.
            var validProperties = viewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType != typeof(SubTabViewModelBase))
                .Where(p => p.DeclaringType != typeof(ViewModelBase))
                .Where(p => p.DeclaringType != typeof(IViewModel))
                .Where(p => !IsOneOfManyViewModel(p.DeclaringType))
                .Where(p => !p.HasAttribute<PrintFormIgnoreAttribute>())
                .Where(p => p.GetIndexParameters().Length == 0)
                .Where(p => IsVisible(viewModel, p));

            var viewModelPropertyValues = new List<PropertyWithValue>();
            
            foreach (var property in validProperties)
            {
                // Nested view models that are not one-of-many sets are flattened. Their properties
                // join this list with the nested instance as owner, so labels and Visible flags
                // are looked up on it.
                if (typeof(IViewModel).IsAssignableFrom(property.PropertyType) &&
                    !typeof(IOneOfManyViewModel).IsAssignableFrom(property.PropertyType))
                {
                    viewModelPropertyValues.AddRange(GetPropertiesWithValues(property.GetValue(viewModel, null) as IViewModel));
                }
                else
                {
                    // One-of-many sets stay as single entries, so GenerateFieldsHtml can render
                    // them as numbered sections.
                    viewModelPropertyValues.Add(new PropertyWithValue(viewModel, property, property.GetValue(viewModel, null)));
                }
            }

            return viewModelPropertyValues;
        }

        private static object GenerateOutputFieldPairHtml(Tuple<OutputField, OutputField> outputFieldPair)
        {
            // The middle cell is a spacer that fills the narrow field-col-3 column.
            return new XElement("tr",
                CreateFieldLabelTdElement(outputFieldPair.Item1),
                CreateFieldValueTdElement(outputFieldPair.Item1),
                new XElement("td", " "), //Separator
                CreateFieldLabelTdElement(outputFieldPair.Item2),
                CreateFieldValueTdElement(outputFieldPair.Item2));
        }

        private static XElement CreateFieldLabelTdElement(OutputField outputField)
        {
            // A missing second field gives a null label and value, which LINQ to XML drops. The
            // empty cells that remain keep the row at five columns.
            var labelText = outputField?.Label;
            return new XElement("td", labelText, new XAttribute("class", PropertyLabelClass));
        }

        private static XElement CreateFieldValueTdElement(OutputField outputField)
        {
            var valueText = outputField?.ValueText;
            return new XElement("td", valueText, new XAttribute("class", PropertyValueClass));
        }

        private static IEnumerable<Tuple<OutputField, OutputField>> FormOutputFieldsIntoPairs(IList<OutputField> outputFields)
        {
            var outputFieldPairs = new List<Tuple<OutputField, OutputField>>();
            // The index advances twice per pass: five fields give the pairs (0,1), (2,3) and
            // (4,null).
            for (var i = 0; i < outputFields.Count; i++)
            {
                var first = outputFields[i];

                i++;

                OutputField second = null;
                if (i < outputFields.Count)
                    second = outputFields[i];

                outputFieldPairs.Add(new Tuple<OutputField, OutputField>(first, second));
            }
            return outputFieldPairs;
        }

        private static bool IsVisible(IViewModel viewModel, PropertyInfo property)
        {
            // A property named Amount is hidden when the view model has a bool AmountVisible
            // property that returns false. Without such a property it stays visible.
            var visiblePropertyName = property.Name + "Visible";

            var visibleProperty = viewModel.GetType().GetProperty(visiblePropertyName, typeof (bool));

            if (visibleProperty == null)
                return true;

            return (bool) visibleProperty.GetValue(viewModel, null);
        }

        private static string TryGetLabel(PropertyInfo property, IViewModel viewModel)
        {
            // Only the first LabelAttribute found is used.
            var attributeList = property.GetCustomAttributes(typeof(LabelAttribute), false);

            var attribute = attributeList.FirstOrDefault() as LabelAttribute;

            if (attribute == null)
                return null;

            // When ReferenceProperty is set, the label is read from that string property on the
            // owning view model, and a missing property yields null, which hides the field.
            // Otherwise the fixed Description is used.
            if (!string.IsNullOrWhiteSpace(attribute.ReferenceProperty))
            {
                var referencedProperty = viewModel.GetType().GetProperty(attribute.ReferenceProperty, typeof(string));
                if (referencedProperty == null)
                    return null;

                return (string)referencedProperty.GetValue(viewModel, null);
            }

            return attribute.Description;
        }

        private static bool IsOneOfManyViewModel(Type type)
        {
            // Matches only closed forms of OneOfManyViewModel<,> itself, not types derived from
            // it.
            return type.IsGenericType &&
                   type.GetGenericTypeDefinition() == typeof(OneOfManyViewModel<,>);
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// One printed field: its label and its value already formatted as text.
        /// </summary>
        private class OutputField
        {
            public OutputField(string label, string valueText)
            {
                Label = label;
                ValueText = valueText;
            }

            public string Label { get; private set; }
            public string ValueText { get; private set; }
        }

        /// <summary>
        /// Keeps the owning view model next to the property, because after flattening the property
        /// may belong to a nested view model rather than the one being printed.
        /// </summary>
        private class PropertyWithValue
        {
            public PropertyWithValue(IViewModel viewModel, PropertyInfo property, object value)
            {
                ViewModel = viewModel;
                PropertyInfo = property;
                Value = value;
            }

            public IViewModel ViewModel { get; private set; }
            public PropertyInfo PropertyInfo { get; private set; }
            public object Value { get; private set; }
        }
        #endregion
    }
}
