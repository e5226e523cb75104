/*
 * Takes one backup by creating a new time-stamped folder under the backup path and copying the
 * whole source tree into it with FileCopier. Copier progress is copied into PercentComplete and
 * CurrentFile and then re-raised as this object's ProgressChanged. The returned BackupEntry
 * records the start time and the folder created.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using DorraBex.Offline.Storage.Configuration;

namespace DorraBex.Offline.Storage.StorageProviders
{
    public class Backup
    {
        double percentComplete;
        string currentFile;

        public BackupEntry PerformBackup(string sourcePath, string backupPath)
        {
            BackupEntry entry = new BackupEntry();
            entry.Date = DateTime.Now;
            // The folder name has one-second resolution, so two runs in the same second rely on
            // the suffix logic in CreateBackupDirectory.
            entry.Path = CreateBackupDirectory(backupPath, entry.Date.ToString("yyyyMMddHHmmss"));

            FileCopier copier = new FileCopier();
            copier.ProgressChanged += new EventHandler(CopierProgressChanged);
            // Passing true overwrites files that already exist in the target.
            copier.Copy(sourcePath, entry.Path, true);

            return entry;
        }

        public event EventHandler ProgressChanged;

        public double PercentComplete
        {
            get { return percentComplete; }
        }

        public string CurrentFile
        {
            get { return currentFile; }
        }

        string CreateBackupDirectory(string directoryName, string baseSubDirectoryName)
        {
            if (baseSubDirectoryName.IndexOfAny(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }) != -1)
                throw new ArgumentException("baseName must be a valid file name");

            DirectoryInfo root = new DirectoryInfo(directoryName);
            if (!root.Exists)
                root.Create(RALDAROConfiguration.DefaultDirectorySecurity);

            int index = 0;
            string directory = Path.Combine(root.FullName, baseSubDirectoryName);
            // On a name collision, a three-digit counter is appended to the base name, so "base"
            // becomes "base000" and then "base001", until a free name is found.
            while (Directory.Exists(directory))
                directory = Path.Combine(root.FullName, baseSubDirectoryName) + (index++).ToString("d3");

            Directory.CreateDirectory(directory);

            return directory;
        }

        /// <summary>
        /// State is stored before the event is raised, so handlers reading PercentComplete and
        /// CurrentFile see the values for this step.
        /// </summary>
        void CopierProgressChanged(object sender, EventArgs e)
        {
            FileCopier copier = (FileCopier)sender;
            
            percentComplete = copier.PercentComplete;
            currentFile = copier.SourceFile;

            if (ProgressChanged != null)
            {
                ProgressChanged(this, EventArgs.Empty);
            }
        }
    }
}
