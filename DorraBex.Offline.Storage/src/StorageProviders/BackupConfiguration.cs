/*
 * Holds the settings for one backup job: catalog file, source and target folders, how often to
 * back up (12 hours by default) and how many backups to keep (3 by default). Instances come only
 * from GetConfiguration, which knows just the name "Storage" and returns null for any other name.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Threading;
using DorraBex.Shared.Encryption;

namespace DorraBex.Offline.Storage.StorageProviders
{
    public class BackupConfiguration
    {
        string catalogFile;        
        string sourcePath;
        string targetPath;
        TimeSpan frequency = new TimeSpan(12, 0, 0);        
        int maximumNumberOfBackups = 3;

        BackupConfiguration(string catalogFile, string sourcePath, string targetPath)
        {
            this.catalogFile = catalogFile;
            this.sourcePath = sourcePath;
            this.targetPath = targetPath;
        }

        public static string UserFileName
        {
            get
            {
                IPrincipal principal = Thread.CurrentPrincipal;

                if (principal == null || principal.Identity == null)
                {
                    throw new InvalidOperationException("Unable to determine logged on user.");
                }
                else
                {
                    string[] parts = principal.Identity.Name.Split('/', '\\');
                    return SHAHash.GetSafeHashedKeyForFilenames(parts[parts.Length - 1]);
                }
            }
        }

        public static BackupConfiguration GetConfiguration(string name)
        {
            if (name == "Storage")
            {
                // The target is a "Backup" folder beside the storage root, reached with "..", and
                // the catalog lives inside that target.
                string target = Path.Combine(StorageLocator.RootStorageLocation, "..\\Backup");
                string source = StorageLocator.RootStorageLocation;
                string catalog = Path.Combine(target, "Catalog.xml");

                return new BackupConfiguration(catalog, source, target);
            }
            else
            {
                return null;
            }
        }

        public TimeSpan Frequency
        {
            get { return frequency; }
            set
            {
                // Zero is allowed. BackupTask treats a backup as due when last date plus frequency
                // is earlier than now, so zero makes almost every run take a backup.
                if (value.TotalMilliseconds < 0)
                    throw new ArgumentOutOfRangeException("value", value, "value must be greater than or equal to zero.");

                frequency = value;
            }
        }

        public int MaximumNumberOfBackups
        {
            get { return maximumNumberOfBackups; }
            set
            {
                // At least one backup must be kept; zero or a negative value throws.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("value", value, "value must be greater than zero.");

                maximumNumberOfBackups = value;
            }
        }

        public string CatalogFile
        {
            get { return catalogFile; }
            // The catalog path can be replaced without validation.
            set { catalogFile = value; }
        }

        public string SourcePath
        {
            get { return sourcePath; }
        }

        public string TargetPath
        {
            get { return targetPath; }
        }
    }
}
