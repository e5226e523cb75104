/*
 * Runs a backup as a task. It loads the catalog or starts an empty one, sorts it by date, backs up
 * when the newest entry is older than the configured frequency, removes the oldest backups beyond
 * the limit, and saves the catalog. Progress is reported at 0, then from 20 to 80 while files
 * copy, at 80 for cleanup and saving, and at 100 at the end.
 */
using System;
using System.IO;
using com.ixveLor.Tasks;
using DorraBex.Utilities.Logging;
using System.Security.AccessControl;
using DorraBex.Offline.Storage.Configuration;

namespace DorraBex.Offline.Storage.StorageProviders
{
    public class BackupTask : TaskBase
    {
        private BackupConfiguration configuration;

        public BackupTask(string configurationName)
        {
            // GetConfiguration returns null for unknown names, and PerformExecute would then fail
            // when it first reads the configuration.
            this.configuration = BackupConfiguration.GetConfiguration(configurationName);
        }

        public override bool ReportsProgress
        {
            get { return true; }
        }

        public override string Description
        {
            get { return "Backup Task"; }
        }

        void ReportProgress(string description, int percentComplete)
        {
            base.ReportProgress(new com.ixveLor.Tasks.ProgressChangedEventArgs(description, percentComplete));
        }

        protected override void PerformExecute()
        {
            BackupCatalog catalog = InitializeCatalog();

            ReportProgress("Checking backup status", 0);
            PerformBackupIfDue(catalog);

            ReportProgress("Removing obsolete files", 80);
            CleanBackups(catalog);

            ReportProgress("Saving catalog", 80);
            catalog.Save(configuration.CatalogFile);

            ReportProgress("Backup complete", 100);
        }

        private void PerformBackupIfDue(BackupCatalog catalog)
        {
            // The due check reads the last entry as the newest. For example, if that entry is at
            // 08:00 with a 12-hour frequency, the next backup happens on the first run after
            // 20:00.
            if (catalog.Entries.Count == 0 || catalog.Entries[catalog.Entries.Count - 1].Date.Add(configuration.Frequency) < DateTime.Now)
            {
                Backup backup = new Backup();
                backup.ProgressChanged += new EventHandler(BackupProgressChanged);
                catalog.Entries.Add(backup.PerformBackup(configuration.SourcePath, configuration.TargetPath));
            }
        }

        private void CleanBackups(BackupCatalog catalog)
        {
            int maximumBackups = configuration.MaximumNumberOfBackups;
            // This guard keeps at least one backup even if the property ever held a lower value.
            if (maximumBackups < 1) maximumBackups = 1;

            int index = 0;
            // Entries are taken from the front. For example, 5 entries with a limit of 3 give
            // excess 2, so the first two are removed. Removing an entry shifts the list, so index
            // stays at 0 after a success.
            int excess = catalog.Entries.Count - maximumBackups;
            for (int i = 0; i < excess; i++)
            {
                BackupEntry entry = catalog.Entries[index];
                DirectoryInfo directory = new DirectoryInfo(entry.Path);
                if (directory.Exists)
                {
                    try
                    {
                        // Read-only attributes are cleared first so the recursive Delete can
                        // remove the whole tree.
                        StorageManager.AttemptReadOnlyRemoval(directory, true);
                        directory.Delete(true);
                        catalog.Entries.RemoveAt(index);
                    }
                    catch (Exception ex)
                    {
                        Logging.Log.Warn("Unable to remove backup directory", ex);
                        // A folder that cannot be deleted keeps its entry, and index moves past
                        // it. Because the loop still runs only excess times, such failures leave
                        // more entries than the limit.
                        index++;
                    }
                }
                else
                {
                    // An entry whose folder is already gone is simply dropped from the catalog.
                    catalog.Entries.RemoveAt(index);
                }

            }
        }
       
        void BackupProgressChanged(object sender, EventArgs e)
        {
            Backup backup = (Backup)sender;

            // Maps copy progress from 0–100 onto 20–80 of the task. For example, 50% gives 20 + 30
            // = 50.
            int percent = 20 + (int)((backup.PercentComplete / 100.0d) * 60.0d);

            ReportProgress(backup.CurrentFile ?? string.Empty, percent);
        }

        private BackupCatalog InitializeCatalog()
        {
            BackupCatalog catalog = null;
            try
            {
                // Any failure while loading is swallowed, and the finally block falls back to an
                // empty catalog, so a broken catalog file starts the history over.
                if (File.Exists(configuration.CatalogFile))
                {
                    catalog = BackupCatalog.Load(configuration.CatalogFile);
                }
            }
            catch { }
            finally
            {
                if (catalog == null)
                    catalog = new BackupCatalog();
            }

            // Both the due check, which reads the last entry, and cleanup, which removes from the
            // front, depend on the order this sort produces.
            catalog.SortEntriesByDate(true);

            return catalog;
        }
    }
}
