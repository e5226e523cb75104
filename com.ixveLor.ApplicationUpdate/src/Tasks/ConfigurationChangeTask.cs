/*
 * Opens a config file, after variable substitution, as an exe configuration through a file map.
 * Each configured section change is applied to it in list order, and the file is saved once at the
 * end. If a change throws, Save is never reached and the file keeps its earlier content.
 */
using System.Configuration;
using com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
    /// <summary>
    /// Summary description for ConfigurationChangeTask.
    /// </summary>
    [TaskData(typeof(ConfigurationChangeTaskData))]
    public class ConfigurationChangeTask : TaskProcessorBase
    {
        private ConfigurationChangeTaskData taskData;

        public override void Execute()
        {
            this.taskData = (ConfigurationChangeTaskData)this.TaskData;
            if (this.taskData == null)
            {
                throw ExceptionBuilder.TaskInitializeNotCalled();
            }

            string configFile = ReplaceVariables(this.taskData.ConfigFileName);
            ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap();
            fileMap.ExeConfigFilename = configFile;
            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

            foreach (IConfigurationSectionChange change in this.taskData.ConfigurationChanges)
            {
                change.Apply(config);
            }
            config.Save();
        }
    }
}
