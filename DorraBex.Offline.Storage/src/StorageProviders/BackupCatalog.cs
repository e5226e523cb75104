/*
 * Holds the list of backup entries and reads or writes it as one XML file through XmlSerializer.
 * Load builds a new catalog from a file, and Save writes the current entries, creating the folder
 * first. SortEntriesByDate only reorders the list in memory, so the new order is kept only after a
 * Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DorraBex.Offline.Storage.StorageProviders
{
    /// <summary>
    /// The list of backups taken, kept as an XML file beside them.
    /// </summary>
    [Serializable]
    [XmlRoot("BackupCatalog")]
    public sealed class BackupCatalog
    {
        List<BackupEntry> entries = new List<BackupEntry>();

        /// <summary>
        /// The property has no setter, so XmlSerializer adds the loaded entries into the list
        /// created with the object; that list must therefore exist from construction.
        /// </summary>
        [XmlElement("BackupEntry")]
        public List<BackupEntry> Entries
        {
            get { return entries; }
        }

        public static BackupCatalog Load(string catalogFile)
        {
            using (FileStream stream = new FileStream(catalogFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return (BackupCatalog)new XmlSerializer(typeof(BackupCatalog)).Deserialize(stream);
            }
        }

        public void Save(string catalogFile)
        {
            string directory = Path.GetDirectoryName(catalogFile);
            // A bare file name gives an empty directory, which means the current folder, so there
            // is nothing to create.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            // FileMode.Create replaces the contents of an existing catalog file.
            using (FileStream stream = new FileStream(catalogFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                new XmlSerializer(typeof(BackupCatalog)).Serialize(stream, this);
            }
        }

        /// <summary>
        /// Ascending puts the oldest backup first.
        /// </summary>
        public void SortEntriesByDate(bool ascending)
        {
            entries.Sort(delegate(BackupEntry x, BackupEntry y)
            {
                // Swapping the arguments reverses the order; an older x against a newer y gives a
                // negative result when ascending, so x goes first.
                return ascending ? x.Date.CompareTo(y.Date) : y.Date.CompareTo(x.Date);
            });
        }
    }
}
