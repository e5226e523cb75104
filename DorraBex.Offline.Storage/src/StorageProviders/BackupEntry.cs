/*
 * Serializable record of one backup, its folder and start time, written as the XML attributes
 * "path" and "date". The parameterless constructor, which XmlSerializer needs, starts with an
 * empty path and DateTime.MinValue.
 */
using System;

using System.Xml.Serialization;

namespace DorraBex.Offline.Storage.StorageProviders
{
    [Serializable]
    [XmlRootAttribute("BackupEntry")]
    public sealed class BackupEntry
    {
        string path;
        DateTime date;

        public BackupEntry() : this(string.Empty, DateTime.MinValue) { }

        public BackupEntry(string path, DateTime date)
        {
            this.path = path;
            this.date = date;
        }

        [XmlAttribute("date")]
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }

        [XmlAttribute("path")]
        public string Path
        {
            get { return path; }
            set
            {
                // A null value is stored as an empty string, so Path never returns null.
                path = value;
                if (path == null) path = string.Empty;
            }
        }
    }
}
