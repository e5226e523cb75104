/*
 * Builds a lazily created singleton that reads the context-information component from the
 * component cache. It deserializes the component as an XML list of contextual info items and
 * indexes them by a dotted key, so lookups by id return each item's RTF text. A logout drops the
 * singleton, but the static dictionary outlives it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using DorraBex.Components.Core;
using DorraBex.Shared.Utilities;
using DorraBex.Shared.Utilities.DataModel;
using DorraBex.Utilities.Events;

namespace DorraBex.Components
{
    public class ContextualInfoHelper
    {
        private static ContextualInfoHelper _instance;

        private ContextualInfoHelper()
        {
            // The load runs before the logout subscription, so a failed load throws out of the
            // constructor and no handler is registered.
            LoadControlInformationFromComponentCache();

            SystemOptions.ApplicationEvents.Subscribe<UserLoggedOut>(HandleUserLoggedOut);
        }

        private static void HandleUserLoggedOut(UserLoggedOut obj)
        {
            _instance = null;
        }

        public static ContextualInfoHelper Instance
        {
            get { return _instance ?? (_instance = new ContextualInfoHelper()); }
        }

        private static void LoadControlInformationFromComponentCache()
        {
            // Because the dictionary is static, a new instance created after a logout returns here
            // and reuses the items loaded earlier.
            if (CIItems != null)
            {
                return;
            }

            Component CIComponent = ComponentCache.GetComponent(ComponentName.ContextInformation);

            if (CIComponent == null)
            {
                throw new System.NullReferenceException("Attempted to fetch ComponentName.ContextInformation but the component returned is null.");
            }

            if (!CIComponent.IsValid())
            {
                throw new ComponentValidityException(string.Format("Could not load ContextualInformation since the component '{0}' is invalid.", ComponentName.ContextInformation));
            }

            using (Stream s = CIComponent.Load())
            {
                var serializer = new XmlSerializer(typeof(List<ContextualInfoItem>));
                // Each key is FormType, IllustrationType and Control joined by dots, so Quote, Std
                // and Rate give Quote.Std.Rate; two items with the same key make ToDictionary
                // throw ArgumentException.
                CIItems = ((List<ContextualInfoItem>)serializer.Deserialize(s)).ToDictionary(c => c.FormType + "." + c.IllustrationType + "." + c.Control, c => c);
            }
        }
        
        public string GetContextualInfoText(string contextualInformationId)
        {
            // An unknown id returns null instead of throwing, and the id must match the dotted key
            // form.
            if (!CIItems.ContainsKey(contextualInformationId))
            {
                return null;
            }

            return CIItems[contextualInformationId].Rtf;
        }

        private static Dictionary<string, ContextualInfoItem> CIItems { get; set; }
    }
}
