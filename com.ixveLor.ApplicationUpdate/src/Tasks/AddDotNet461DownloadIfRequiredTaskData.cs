/*
 * Holds the two strings for the .NET 4.6.1 check task, read from the sourceUri and target XML
 * attributes; the task uses SourceUri as the download source and Target for both the download and
 * the installer path.
 */
using System;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks
{
    [Serializable]
    public class AddDotNet461DownloadIfRequiredTaskData
    {
        private string _sourceUri;
        private string _target;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and the chain leaves both values as
        /// empty strings.
        /// </summary>
        public AddDotNet461DownloadIfRequiredTaskData() : this(string.Empty)
        {
        }

        public AddDotNet461DownloadIfRequiredTaskData(string sourceUri) : this(sourceUri, string.Empty)
        {
        }

        /// <summary>
        /// The values are stored exactly as passed, so a null given here stays null, whereas the
        /// property setters below turn null into an empty string.
        /// </summary>
        public AddDotNet461DownloadIfRequiredTaskData(string sourceUri, string target)
        {
            _sourceUri = sourceUri;
            _target = target;
        }

        [XmlAttribute(AttributeName = "sourceUri")]
        public string SourceUri
        {
            get { return _sourceUri; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                _sourceUri = value;
            }
        }

        [XmlAttribute(AttributeName = "target")]
        public string Target
        {
            get { return _target; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                _target = value;
            }
        }
    }
}
