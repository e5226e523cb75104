using System;
using System.Xml;
using DorraBex.Framework.Extensions;
using DorraBex.Framework.Model;
using DorraBex.Shared.Utilities;
using DorraBex.DataModel.Enums;

namespace DorraBex.DataModel.LegacyIntegration
{
    /// <summary>
    /// Keeps one mapped property of a model in step with its node in the legacy XML. The handlers
    /// stay attached for as long as the model lives.
    /// </summary>
    internal class LegacyXmlUpdateCallback
	{
        public LegacyXmlUpdateCallback(XmlNode legacyXmlModel, ModelBase modelBase, string propertyName, Action<XmlNode> changeCallback, FormType formType, IllustrationType illustrationType)
	    {
			// Error changes are forwarded only while the property is relevant. Irrelevant
			// properties are handled by the relevance handler below.
			modelBase.ErrorsChanged += (sender, args) =>
				                       {
										   if (args.PropertyName != propertyName)
											   return;

										   if (!modelBase.IsRelevant(propertyName))
											   return;

										   // The path is rebuilt on every event because collection
										   // item indexes can shift between events.
										   var legacyXmlPath = LegacyModelXPathGenerator.GetLegacyXmlPath(sender as ModelBase, propertyName, formType, illustrationType);
										   ExecuteCallback(legacyXmlModel, changeCallback, args.PropertyName, sender as ModelBase, legacyXmlPath);
                                       };

            // Acts only when the property becomes irrelevant, so the callback can clear its node.
            // Becoming relevant is left to later value changes.
            modelBase.RelevanceChanged += (sender, propName) =>
                                          {
											  if (propName != propertyName)
												  return;
											  if (modelBase.IsRelevant(propertyName))
												  return;

                                              var legacyXmlPath = LegacyModelXPathGenerator.GetLegacyXmlPath(sender as ModelBase, propertyName, formType, illustrationType);
                                              ExecuteCallback(legacyXmlModel, changeCallback, propertyName, sender as ModelBase, legacyXmlPath);
                                          };

            modelBase.PropertyChanged += (sender, args) =>
                                         {
                                             if (args.PropertyName != propertyName)
                                                 return;

                                             if (!modelBase.IsRelevant(propertyName))
                                                 return;

                                             var legacyXmlPath = LegacyModelXPathGenerator.GetLegacyXmlPath(sender as ModelBase, propertyName, formType, illustrationType);
                                             ExecuteCallback(legacyXmlModel, changeCallback, args.PropertyName, sender as ModelBase, legacyXmlPath);
                                         };
	    }

        /// <summary>
        /// A null path from an unmapped property is passed to SelectSingleNode as is.
        /// </summary>
        private static void ExecuteCallback(XmlNode legacyXmlModel, Action<XmlNode> changeCallback, string propertyName, ModelBase modelBase, string legacyXmlPath)
        {
            //Simply invoking changeCallback(null) here to remove the nodes is not enough. For example, broker address contact
            //fields are custom for each legacy screen, so we cannot just blindly delete this node as it  contains unsupported
            //fields. also this method will only try removing a node from the leaves all the way to the root and so it will 
            //not allow to remove entire legacy custom blocks. also this method will not work for collections for the same
            //reason as above, which is we cannot blindly delete one node to get rid of the entire collection. I think it is
            //much better to leave empty nodes in the legacy model and have individual legacy converters check if nodes are empty
            //and NOT perform logic.
            var node = legacyXmlModel.SelectSingleNode(legacyXmlPath);
            // A text() step matches nothing when the element has no text yet, so the element
            // itself is tried.
            if (node == null && legacyXmlPath.EndsWith("/text()"))
            {
                //try removing the text() at the end of the path in case the issue was ".../text()" part causing the issue.
                legacyXmlPath = legacyXmlPath.Substring(0, legacyXmlPath.Length - 7);
                node = legacyXmlModel.SelectSingleNode(legacyXmlPath);
                if (node != null)
                {
                    // The element found this way is passed directly, without going through
                    // OuterElementOrSelf.
                    changeCallback(node);
                    return;
                }
            }
            if (node == null)
            {
                // Every property that has a path must resolve to a node, so a mismatch surfaces as
                // an exception rather than a dropped update.
                throw new NullReferenceException("The legacy xpath '" + legacyXmlPath + "' created from type '" + modelBase.GetType().Name + "' and property '" + propertyName + "' did not match an element in the xml model. This is probably because a legacy mapping attribute has been defined on this property but it should be filtered out by form or illustration type.");
            }
            changeCallback(node.OuterElementOrSelf());
        }
	}
}
