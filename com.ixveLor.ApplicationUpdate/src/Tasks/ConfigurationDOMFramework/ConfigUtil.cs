using System.Configuration;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework
{
    /// <summary>
    /// Provides methods that will wrap common configuration processes to make life easier from within this framework.
    /// </summary>
    public class ConfigUtil
    {
        /// <summary>
        /// Safely tries to get an ConfigurationSection from a supplied configuration
        /// </summary>
        public static bool TryGetConfigSection<T>(System.Configuration.Configuration configuration, out T result) where T: ConfigurationSection
        {
            // Sections are matched by exact runtime type, so a section whose type only derives
            // from T is never returned; the first exact match wins.
            ConfigurationSection section = null;

            foreach (ConfigurationSection item in configuration.Sections)
            {
                string name = item.SectionInformation.Name;
                
                if (item.GetType() == typeof(T))
                {
                    section = (T)(object)item;
                    break;
                }
            }

            // With no match, section is still null, so result is null and the method returns
            // false.
            result = (T)(object)section;
            if (result != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Safely tries to get a ConfigurationSectionGroup from a supplied configuration
        /// </summary>
        public static bool TryGetConfigSectionGroup<T>(System.Configuration.Configuration configuration, out T result) where T : ConfigurationSectionGroup
        {
            // Section groups use the same rule: exact runtime type, first match wins, and null
            // plus false when none matches.
            ConfigurationSectionGroup group = null;

            foreach (ConfigurationSectionGroup item in configuration.SectionGroups)
            {
                string name = item.SectionGroupName;

                if (item.GetType() == typeof(T))
                {
                    group = (T)(object)item;
                    break;
                }
            }

            result = (T)(object)group;
            if (result != null)
                return true;
            else
                return false;
        }
    }
}
