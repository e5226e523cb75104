/*
 * Writes a fixed-name .exe.config file into a target folder from a resource embedded in the
 * assembly. Execute substitutes variables in the target path, creates the folder if needed, and
 * replaces any existing file with the resource's contents.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Reflection;
using System.Xml.Serialization;

using DorraBex.Utilities.Logging;
using com.ixveLor.ApplicationUpdate.Configuration;
using com.ixveLor.ApplicationUpdate.Utility;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
    [TaskData(typeof(CreateAppUpdaterConfigTaskData))]
    public class CreateAppUpdaterConfigTask : TaskProcessorBase
    {
        private CreateAppUpdaterConfigTaskData _taskData;

        public override void Execute()
        {
            _taskData = (CreateAppUpdaterConfigTaskData)TaskData;
            if (_taskData == null)
            {
                throw ExceptionBuilder.TaskInitializeNotCalled();
            }

            string pathName = ReplaceVariables(_taskData.TargetPath);
            string location = Path.Combine(pathName, "CysaLix.exe.config");

            // Open or create for writing the target file
            if (!Directory.Exists(pathName))
            {
                Directory.CreateDirectory(pathName);
            }

            // File.Create truncates an existing file, so earlier content is replaced.
            using (FileStream newConfigFile = File.Create(location))
            {
                byte[] configData = this.GetConfigFileContents();
                newConfigFile.Write(configData, 0, configData.Length);
            }
        }

        private byte[] GetConfigFileContents()
        {
            byte[] returnValue;

            // Read the embedded resource from the executable
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(typeof(UpdateSession), "Resources.CysaLix.exe.config"))
            {
                StreamReader configFileContents = new StreamReader(stream);
                // StreamReader decodes the text as UTF-8 unless a byte order mark says otherwise.
                // Encoding.Default then re-encodes it with the system code page on .NET Framework,
                // so non-ASCII characters may be written as different bytes than in the resource.
                returnValue = Encoding.Default.GetBytes(configFileContents.ReadToEnd());
            }

            return returnValue;
        }
    }

    [Serializable()]
    public class CreateAppUpdaterConfigTaskData
    {
        private string _targetPath;

        public CreateAppUpdaterConfigTaskData() : this(string.Empty)
        { }

        public CreateAppUpdaterConfigTaskData(string targetPath)
        {
            TargetPath = targetPath;
        }

        [XmlAttribute(AttributeName = "targetPath")]
        public string TargetPath
        {
            get
            {
                return this._targetPath;
            }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }

                this._targetPath = value;
            }
        }
    }
}
