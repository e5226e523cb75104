/*
 * Turns a form's XML configuration into a list of main tabs, each holding its sub-tabs. For loads
 * the XML through a StorageManager by form and illustration type, and the private constructor
 * parses it at once, so MainTabs is filled before the instance is returned. Each maintab element,
 * and each tab inside it, becomes one entry per context. The context count comes from the
 * max_contexts attribute of an enclosing cx_selector. Each entry's key is built from its name
 * attribute and, for applicant, property and sub-tabs, its context index.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DorraBex.Client.Utilities;
using DorraBex.DataModel.Enums;
using DorraBex.Offline.Storage;

namespace DorraBex.Offline.Forms.Shared.Config
{
    public class FormConfiguration
    {
        public static FormConfiguration For(IllustrationType illustrationType, FormType formType)
        {
            var storageManager = new StorageManager();
            var configData = storageManager.GetFormConfigData(formType,illustrationType);
            return new FormConfiguration(configData);
        }

        public IList<MainTab> MainTabs { get; private set; }
        /// <summary>
        /// Flattens every main tab's sub-tabs in list order into a new list on each read, so adding
        /// to the result does not change the main tabs.
        /// </summary>
        public IList<SubTab> SubTabs => MainTabs.SelectMany(mt => mt.SubTabs).ToList();

        private readonly XmlDocument _configData;
        
        private FormConfiguration(XmlDocument configData)
        {
            _configData = configData;
            ParseTabConfiguration();
        }

        private void ParseTabConfiguration()
        {
            MainTabs = new List<MainTab>();

            // The XPath union takes main tabs placed directly under config and those wrapped in a
            // cx_selector, returned in document order.
            var mainTabElements = _configData.SelectNodes("/form/config/maintab|/form/config/cx_selector/maintab")
                .OfType<XmlElement>();
            foreach (var mainTabElement in mainTabElements)
            {
                var maxContexts = ParseMaxContexts(mainTabElement);

                // One MainTab per context: a maintab under a cx_selector with max_contexts 3
                // yields entries for indexes 1, 2 and 3; without the attribute it yields one.
                for (var ctxIndex = 1; ctxIndex <= maxContexts; ctxIndex++)
                {
                    MainTabs.Add(ParseMainTabConfiguration(mainTabElement, ctxIndex));
                }
            }
        }

        private MainTab ParseMainTabConfiguration(XmlElement mainTabElement, int ctxIndex)
        {
            var mainTab = new MainTab
            {
                SupportsMultipleContexts = mainTabElement.SelectSingleNode("parent::cx_selector") != null,
                IsApplicantMainTab = mainTabElement.SelectSingleNode("parent::cx_selector[@mgr_name='applicant']") != null,
                IsPropertyMainTab = mainTabElement.SelectSingleNode("parent::cx_selector[@mgr_name='property']") != null,
            };

            // A maintab outside a property cx_selector still counts as a property tab when it has
            // a child maintab whose event_mgr_name is property.
            if (!mainTab.IsPropertyMainTab)
            {
                mainTab.IsPropertyMainTab = mainTabElement.SelectSingleNode("maintab[@event_mgr_name='property']") != null;
            }

            // The applicant test comes first, so a tab that is flagged both ways gets the
            // applicant key; plain tabs use the bare name, with no context index.
            if (mainTab.IsApplicantMainTab)
            {
                mainTab.Key = FormUtils.GetApplicantMainTabKey(mainTabElement.Attributes["name"].Value, ctxIndex);
            }
            else if (mainTab.IsPropertyMainTab)
            {
                mainTab.Key = FormUtils.GetPropertyMainTabKey(mainTabElement.Attributes["name"].Value, ctxIndex);
            }
            else
            {
                mainTab.Key = mainTabElement.Attributes["name"].Value;
            }

            mainTab.SubTabs = ParseSubTabConfiguration(mainTabElement, mainTab);

            return mainTab;
        }

        private static List<SubTab> ParseSubTabConfiguration(XmlElement mainTabElement, MainTab mainTab)
        {
            var subTabs = new List<SubTab>();

            // Sub-tabs come from direct tab children and from tabs inside a child cx_selector, and
            // each is expanded by its own context count. Every entry points back to the given main
            // tab.
            var subTabElements = mainTabElement.SelectNodes("tab|cx_selector/tab")
                .OfType<XmlElement>();
            foreach (var subTabElement in subTabElements)
            {
                var maxContexts = ParseMaxContexts(subTabElement);

                for (var ctxIndex = 1; ctxIndex <= maxContexts; ctxIndex++)
                {
                    subTabs.Add(new SubTab
                    {
                        Key = FormUtils.GetSubTabKey(subTabElement.Attributes["name"].Value, ctxIndex),
                        ParentTab = mainTab
                    });
                }
            }

            return subTabs;
        }

        /// <summary>
        /// Returns 1 unless the parent is a cx_selector with max_contexts. Convert.ToInt32 throws
        /// on non-numeric text, and a value of 0 or less makes the callers' loops add nothing.
        /// </summary>
        private static int ParseMaxContexts(XmlElement contextualElement)
        {
            var maxContexts = 1;

            var maxContextsAttr = contextualElement.SelectSingleNode("parent::cx_selector/@max_contexts");
            if (maxContextsAttr != null)
            {
                maxContexts = System.Convert.ToInt32(maxContextsAttr.Value);
            }

            return maxContexts;
        }

        public class MainTab
        {
            public string Key { get; internal set; }
	        public List<SubTab> SubTabs { get; internal set; }
	        public bool SupportsMultipleContexts { get; internal set; }
            public bool IsPropertyMainTab { get; internal set; }
            public bool IsApplicantMainTab { get; internal set; }
        }

        public class SubTab
        {
            public string Key;
            public MainTab ParentTab;
        }
    }
}
