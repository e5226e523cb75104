using System;
using System.Collections.Generic;
using DorraBex.Components.Core;
using System.Runtime.CompilerServices;

namespace DorraBex.Components
{
    /// <summary>
    /// Provides a cache of components, returning cached components for any given component name
    /// if available and marking any components that are dirty when explicitly directed
    /// </summary>
    public class ComponentCache
    {
        /// <summary>
        /// A thread token.
        /// </summary>
        private static readonly object token = new object();

        /// <summary>
        /// A cache of components
        /// </summary>
        static Dictionary<ComponentName, Component> cache = new Dictionary<ComponentName, Component>();

        /// <summary>
        /// A list that holds the names of any dirty components that may need to be instantiated
        /// again for the component manager to work correctly
        /// </summary>
        static List<ComponentName> dirtyList = new List<ComponentName>();


        /// <summary>
        /// Private constructor ensuring that this class cannot be instantiated accidentally
        /// </summary>
        private ComponentCache() { }

        /// <summary>
        /// Gets the component for the given name
        /// </summary>
        /// <param name="componentName">The name of the component to get</param>
        /// <returns>The component if exists, else null</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static Component GetComponent(ComponentName componentName)
        {
            // Synchronized on a static method locks the ComponentCache type, so this method and
            // MarkDirty never interleave. A missing or dirty entry is rebuilt from a new
            // Component, which reloads the manifest.
            if (!cache.ContainsKey(componentName) || dirtyList.Contains(componentName))
            {
                if (cache.ContainsKey(componentName))
                {
                    // Removed before rebuilding so that a rebuild which fails validation leaves no
                    // stale entry behind.
                    cache.Remove(componentName);
                }

                Component component = new Component(componentName);
                // Invalid components are not cached, so every later call repeats the full checksum
                // validation and returns null.
                if (component.IsValid())
                {
                    cache.Add(componentName, component);
                }

                // Cleared even when the rebuild was invalid, since the name is not cached in that
                // case anyway.
                if (dirtyList.Contains(componentName))
                {
                    dirtyList.Remove(componentName);
                }
                
            }

            // Check incase IsValid() fails
            if (!cache.ContainsKey(componentName))
            {
                return null;
            }

            return cache[componentName];
        }

        /// <summary>
        /// Sets the dirty flag for the given component name
        /// </summary>
        /// <param name="componentName">The component name to mark as dirty</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static void MarkDirty(ComponentName componentName)
        {
            // Only cached names are marked, because an uncached name is built fresh on its next
            // request.
            if (cache.ContainsKey(componentName) && !dirtyList.Contains(componentName))
            {
                dirtyList.Add(componentName);
            }
        }
    }
}
