/*
 * Copies a directory tree recursively. It counts the source files first so that each copied file
 * can report a completion percentage through ProgressChanged, together with the source and target
 * paths. An instance runs one copy at a time. Copy returns quietly when the source is missing or
 * the target is the source itself, and it throws when an existing target lies inside the source.
 * Whatever happens, the finally block reports 100 while still marked as copying and then resets
 * the state to 0 without raising an event, so subscribers always see 100 as the last step.
 */
using System;
using System.Collections;
using System.IO;

namespace DorraBex.Offline.Storage.StorageProviders
{
    class FileCopier
    {
        /// <summary>
        /// Progress state is shared between Copy, InternalCopy and UpdateProgress, and readers see
        /// it through the public properties.
        /// </summary>
        bool isCopying;
        int filesToCopy;
        int filesCopied;
        string sourceFile;
        string targetFile;
        double percentComplete;

        public void Copy(string source, string target, bool overwrite)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            if (target == null)
                throw new ArgumentNullException("target");

            // Blocks a second Copy on the same instance, for example one started from a
            // ProgressChanged handler.
            if (isCopying)
                throw new InvalidOperationException("Copy operation already in progress");

            isCopying = true;

            try
            {
                // A trailing separator is added before the existence check.
                DirectoryInfo di1 = new DirectoryInfo(AppendDirectorySeparator(source));
                // Check for the existance of the source folder
                if (!di1.Exists)
                {
                    return;
                }

                // Check the target folder to make sure 
                // that it exists and is not a sub-directory of the source
                DirectoryInfo di2 = new DirectoryInfo(target);
                // Walks up the parents of an existing target. For example, source "C:\src" and
                // target "C:\src\bak" meet "C:\src" as a parent and throw. A target that does not
                // exist yet is not checked.
                if (di2.Exists)
                {
                    if (SamePath(di2, di1))
                    {
                        return;
                    }

                    di2 = di2.Parent;
                    while (di2 != null)
                    {
                        if (SamePath(di2, di1))
                        {
                            throw new IOException("Target folder is a subfolder of the source folder.");
                        }
                        di2 = di2.Parent;
                    }
                }

                // The total is counted recursively once, before copying; InternalCopy raises it if
                // more files turn up.
                filesToCopy = GetFiles(new DirectoryInfo(source), "*", null, true).Length;
                filesCopied = 0;
                InternalCopy(source, target, overwrite);
            }
            finally
            {
                // This also runs after the early returns, so a missing source still reports 100
                // before the reset.
                UpdateProgress(100, null, null);
                isCopying = false;
                UpdateProgress(0, null, null);
            }
        }

        void UpdateProgress(double percentComplete, string sourceFile, string targetFile)
        {
            this.percentComplete = percentComplete;
            this.sourceFile = sourceFile;
            this.targetFile = targetFile;

            // Events are raised only while a copy is active, which silences the reset in Copy's
            // finally block.
            if (isCopying && ProgressChanged != null)
            {
                ProgressChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler ProgressChanged;

        public bool IsCopying
        {
            get { return isCopying; }
        }

        public double PercentComplete
        {
            get { return percentComplete; }
        }

        public string TargetFile
        {
            get { return targetFile; }
        }

        public string SourceFile
        {
            get { return sourceFile; }
        }

        // -------------------------
        // Static Helpers
        // -------------------------

        static void AddFiles(ArrayList list, DirectoryInfo directory, string pattern, bool recurse)
        {
            // A missing directory adds nothing. Otherwise matching files are added depth first,
            // the current directory before its subfolders.
            if (!directory.Exists)
            {
                return;
            }
            // Add the all of the files in the current directory, 
            // which match the search pattern.
            list.AddRange(directory.GetFiles(pattern));

            if (recurse)
            {
                // Recursively add all of the files in all 
                // sub directories.
                DirectoryInfo[] subdirs = directory.GetDirectories();
                foreach (DirectoryInfo subdir in subdirs)
                {
                    AddFiles(list, subdir, pattern, recurse);
                }
            }
        }

        /// <summary>
        /// Collects files matching the include pattern and then removes those also matched by the
        /// exclude pattern, comparing lowercased full paths. For example, "*" with exclude "*.tmp"
        /// gives every file except the .tmp ones. With a null or empty exclude, the include list is
        /// returned as it is.
        /// </summary>
        static FileInfo[] GetFiles(DirectoryInfo root, string includeFilter, string excludeFilter, bool recurse)
        {
            if (!root.Exists)
            {
                return new FileInfo[0];
            }

            // Create an ArrayList to hold the search pattern results.
            ArrayList files = new ArrayList();

            // Begin the recursive search
            AddFiles(files, root, includeFilter, recurse);

            if (excludeFilter == null || excludeFilter.Length == 0)
            {
                return (FileInfo[])files.ToArray(typeof(FileInfo));
            }

            Hashtable excludeHash = new Hashtable();
            ArrayList excludedFiles = new ArrayList();

            AddFiles(excludedFiles, root, excludeFilter, recurse);

            foreach (FileInfo file in excludedFiles)
            {
                excludeHash.Add(file.FullName.ToLower(), null);
            }

            if (excludeHash.Count == 0)
            {
                return (FileInfo[])files.ToArray(typeof(FileInfo));
            }

            ArrayList filteredFiles = new ArrayList();

            foreach (FileInfo file in files)
            {
                if (!excludeHash.ContainsKey(file.FullName.ToLower()))
                {
                    filteredFiles.Add(file);
                }
            }

            return (FileInfo[])filteredFiles.ToArray(typeof(FileInfo));
        }

        string AppendDirectorySeparator(string path)
        {
            if (path == null)
                throw new ArgumentNullException("path");

            // An empty path becomes just the separator; "C:\data" becomes "C:\data\", and a path
            // already ending in either separator is left as it is.
            if (path.Length == 0) return path + Path.DirectorySeparatorChar;

            char lastChar = path[path.Length - 1];
            if (lastChar != Path.DirectorySeparatorChar && lastChar != Path.AltDirectorySeparatorChar)
                return path + Path.DirectorySeparatorChar;
            else
                return path;
        }

        static bool SamePath(DirectoryInfo a, DirectoryInfo b)
        {
            // Trailing separators are trimmed and the comparison ignores case, so "C:\Data\" and
            // "c:\data" count as the same.
            string pa = a.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string pb = b.FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return string.Equals(pa, pb, StringComparison.OrdinalIgnoreCase);
        }

        void InternalCopy(string source, string target, bool overwrite)
        {
            source = AppendDirectorySeparator(source);
            target = AppendDirectorySeparator(target);
            if (!Directory.Exists(target))
            {
                Directory.CreateDirectory(target);
            }

            DirectoryInfo sourceInfo = new DirectoryInfo(source);
            string dstName = null;

            foreach (FileSystemInfo info in sourceInfo.GetFileSystemInfos())
            {
                if (info is FileInfo)
                {
                    dstName = Path.Combine(target, info.Name);
                    // With overwrite off, an existing target file is left untouched but still
                    // counted as copied for progress.
                    if (File.Exists(dstName))
                    {
                        if (overwrite)
                        {
                            File.Copy(info.FullName, dstName, true);
                        }
                    }
                    else
                    {
                        File.Copy(info.FullName, dstName);
                    }

                    // If more files exist than were counted, the total grows so the percentage
                    // never goes past 100. For example, with 4 counted and a fifth file, the total
                    // becomes 5 and this file reports 80%.
                    if (filesCopied + 1 > filesToCopy)
                        filesToCopy = filesCopied + 1;

                    // The percentage is taken before the increment, so each file reports the share
                    // already done before it; the first file reports 0.
                    UpdateProgress(((double)filesCopied / filesToCopy) * 100d, info.FullName, dstName);
                    filesCopied++;
                }

                else if (info is DirectoryInfo)
                {
                    // target already ends with a separator, so appending the subfolder name gives
                    // its nested target path.
                    InternalCopy(info.FullName, target + info.Name, overwrite);
                }
            }
        }
    }
}
