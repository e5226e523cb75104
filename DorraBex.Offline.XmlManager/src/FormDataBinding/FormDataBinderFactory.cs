/*
 * Creates the binder for a logical field name from a form's configuration XML. One factory per
 * form type is cached in a locked static map, and its config is loaded from storage the first time
 * that form type is requested. GetFormDataBinder finds the config element by name and picks a
 * binder name from the element's shape. GetBinder then resolves that name through BinderRegistry,
 * creates the type and initialises it with the element. Callers get null when no element, rule or
 * registered type matches, or when creation fails.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.FormIllustration;
using DorraBex.Offline.XmlManager;
using DorraBex.Utilities.Logging;

namespace DorraBex.Offline.XmlManager.FormDataBinding
{
    public class FormDataBinderFactory
    {
        private static object token = new object();
        /// <summary>
        /// The map is keyed only by form type, so an illustration passed on a later call for the
        /// same type is ignored, and the first config stays in use.
        /// </summary>
        private static Dictionary<Type, FormDataBinderFactory> factories = new Dictionary<Type, FormDataBinderFactory>();

        private Type formType;
        private XmlDocument config;
        private IFormIllustration fi = null;

        private FormDataBinderFactory(Type formType, IFormIllustration fi, XmlDocument config)
        {
            this.formType = formType;
            this.fi = fi;
            this.config = config;
        }

        public static FormDataBinderFactory GetFactory(Type formType, IFormIllustration fi)
        {
            FormDataBinderFactory factory = null;

            lock (token)
            {
                if (factories.ContainsKey(formType))
                {
                    factory = factories[formType];
                }
                else
                {
                    StorageManager manager = new StorageManager();
                    XmlDocument config = manager.GetFormConfigData(fi.FormType, fi.IllustrationType);

                    factory = new FormDataBinderFactory(formType, fi, config);
                    factories.Add(formType, factory);
                }
            }

            return factory;
        }

        public IFormDataBinder GetFormDataBinder(string logicalName)
        {
            IFormDataBinder binder = null;

            // The logical name is placed unescaped inside single quotes, and the first matching
            // element in document order is used.
            XmlNode configNode = config.SelectSingleNode(string.Format("//*[@name='{0}']", logicalName));
            if (configNode != null)
            {
                // Order decides when several rules fit. Anything inside a cx_selector is context
                // aware even if it has a control attribute; after that come a direct control, a
                // collaborator with a control, a list element, and finally a custom_binder name.
                if (configNode.SelectSingleNode("ancestor-or-self::cx_selector") != null)
                {
                    binder = GetBinder(BinderRegistry.ContextAwareFormDataBinder, configNode, logicalName);
                }
                else if (configNode.Attributes["control"] != null)
                {
                    binder = GetBinder(BinderRegistry.SimpleFormDataBinder, configNode, logicalName);
                }
                else if (configNode.SelectSingleNode("child::collaborators/collaborator[@control]") != null)
                {
                    binder = GetBinder(BinderRegistry.SimpleFormDataCollaboratorBinder, configNode, logicalName);
                }
                else if (configNode.SelectSingleNode("self::list") != null) 
                {
                    binder = GetBinder(BinderRegistry.ListFormDataBinder, configNode, logicalName);
                }
                else if (configNode.Attributes["custom_binder"] != null) 
                {
                    string customBinderName = configNode.Attributes["custom_binder"].Value;
                    binder = GetBinder(customBinderName, configNode, logicalName);
				}
            }

            return binder;
        }

        private IFormDataBinder GetBinder(string binderName, XmlNode configNode, string logicalName)
        {
            try 
            {
                Type binderType = BinderRegistry.Instance.GetRegisteredBinder(formType, binderName);

                if (binderType == null)
                {
                    return null;
                }

                // Activator needs a public parameterless constructor. Creation failures are caught
                // below and logged as warnings instead of being thrown.
                object binderInst = Activator.CreateInstance(binderType);
                  
                if (typeof(IFormDataBinder).IsAssignableFrom(binderInst.GetType()))
                {
                    IFormDataBinder binder = (IFormDataBinder)binderInst;
                    binder.Initialise(this.formType, this.fi, configNode);

                    return binder;
				}
                else 
                {
                    Logging.Log.WarnFormat("Configured binder '{0}' for data item '{1}' does not implement IFormDataBinder",
                        binderName, logicalName);
                }
            }
            catch (Exception ex)
            {
                Logging.Log.WarnFormat("Failed to create instance of configured binder '{0}' for data item '{1}'\n[{2}]",
                    binderName, logicalName, ex.Message);
            }

            return null;
        }
    }
}
