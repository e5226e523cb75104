/*
 * Builds the XPath to a field's data by joining each context's data_path with slashes, from the
 * outermost parent inward, and adding a positional predicate for list contexts. It is a lazily
 * created shared instance that recurses through ParentContext, so every context in the chain needs
 * a config element with a data_path.
 */
using System;
using System.Text;
using System.Xml;

using DorraBex.Offline.FormDataModel;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    internal class XPathBuilder
    {
        private static readonly object token = new object();
        private static XPathBuilder instance;

        private XPathBuilder() { }

        public static XPathBuilder Instance
        {
            get
            {
                lock (token)
                {
                    if (instance == null)
                    {
                        instance = new XPathBuilder();
                    }
                }

                return instance;
            }
        }

        public string GetDataXPath(FieldContext context, XmlDocument config)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (config == null)
            {
                throw new ArgumentNullException("config");
            }

            // The first element with the logical name is used. A missing element and a missing
            // data_path raise different exceptions.
            XmlNode configNode = config.SelectSingleNode(string.Format("//*[@name='{0}']", context.LogicalName));
            if (configNode == null)
            {
                throw new ArgumentOutOfRangeException(string.Format(
                    "There is no config for logical name '{0}'", context.LogicalName));
            }

            XmlAttribute dataPath = configNode.Attributes["data_path"];
            if (dataPath == null)
            {
                throw new FormatException(string.Format(
                    "Config for logical name '{0}' does not have a data path attribute", context.LogicalName));
            }

            StringBuilder xpath = new StringBuilder();

            xpath.Append(dataPath.Value);

            if (typeof(ListContext).IsAssignableFrom(context.GetType()))
            {
                ListContext listContext = (ListContext)context;
                // For example, a field with data_path 'value' whose parent list context has
                // data_path 'loans/loan' and Index 2 gives 'loans/loan[2]/value'.
                xpath.Append(string.Format("[{0}]", listContext.Index));
            }

            if (context.ParentContext != null)
            {
                xpath.Insert(0, "/");
                xpath.Insert(0, this.GetDataXPath(context.ParentContext, config));
            }

            return xpath.ToString();
        }
    }
}
