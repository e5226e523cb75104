/*
 * Pairs one model instance with the property names its dependencies refer to, keyed by
 * DependencyKey, so that key type can tell dependencies apart for the same instance.
 */
using System.Collections.Generic;
using System.Linq;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.RuleEngine
{
    /// <summary>Describes dependencies that relate to a specific instance of a type.</summary>
    internal class DependencyInfo
    {
        public DependencyInfo(ModelBase instance, IDictionary<DependencyKey, string> keyedPropertyNames)
        {
            Instance = instance;
            KeyedPropertyNames = keyedPropertyNames;
        }

        public ModelBase Instance { get; private set; }

        public IDictionary<DependencyKey, string> KeyedPropertyNames { get; private set; }

        public override string ToString()
        {
            // Prints the instance's runtime type name followed by each key/name pair in
            // KeyValuePair's default form, and throws if Instance or KeyedPropertyNames is null.
            return "ModelBase type " + Instance.GetType().Name
                + ", KeyedPropertyNames = " + string.Join(",", KeyedPropertyNames);
        }
    }
}
