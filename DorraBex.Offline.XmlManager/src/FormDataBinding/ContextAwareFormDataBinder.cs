/*
 * Binds a field inside a context selector only for the list row that the selector currently shows.
 * It finds the nearest cx_selector ancestor in the config and gets that selector's xmlDataManager
 * by its mgr_name. When the row's one-based list index matches the manager's zero-based
 * selectedIndex, it hands the field to a freshly initialised SimpleFormDataBinder; other rows are
 * left unbound.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;

using DorraBex.Offline.FormDataModel;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    public class ContextAwareFormDataBinder : BaseFormDataBinder
    {
        private static Dictionary<string, XPathExpression> cache = new Dictionary<string, XPathExpression>();

        public override void BindFormData(FieldContext context, IFormControlProvider controlProvider, IFormDataProvider dataProvider)
        {
            // A null parent passes this check; the cast below then yields null, which is
            // tested before listContext.Index is read.
            if (context.ParentContext != null && !typeof(ListContext).IsAssignableFrom(context.ParentContext.GetType()))
            {
                throw new ArgumentException("For ContextAwareFormDataBinder the parent context should be a ListBindingContext");
            }

            ListContext listContext = (ListContext)context.ParentContext;

            System.Xml.XmlNode cxSelectorNode = this.configNode.SelectSingleNode("ancestor::cx_selector");
            if (cxSelectorNode != null)
            {
                System.Xml.XmlAttribute mgrNameAttr = cxSelectorNode.Attributes["mgr_name"];
                if (mgrNameAttr != null)
                {
                    string value = mgrNameAttr.Value;
                    xmlManagerDictionary dict = DorraBex.Offline.XmlManager.xmlManagerDictionary.getXmlManagerDictionary();
                    xmlDataManager manager = dict.getXmlManager(value);
                    // For example, the second row has Index 2, so it binds only when selectedIndex
                    // is 1. Without a parent list context, or without a manager for the name,
                    // nothing is bound.
                    if (manager != null && listContext != null && listContext.Index - 1 == manager.selectedIndex)
                    {
                        SimpleFormDataBinder binder = new SimpleFormDataBinder();
                        binder.Initialise(this.formType, this.fi, this.configNode);
                        binder.BindFormData(context, controlProvider, dataProvider);
                    }
                }                
            }
        }
    }
}
