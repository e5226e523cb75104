/*
 * Keeps one process-wide index of stored documents, keyed by each file's path relative to the data
 * folder, and reads, writes and deletes the files through DocumentRepositoryStorageElement. The
 * first access to Instance builds the object: it creates the data and PDF folders if they are
 * missing, then walks the data folder to register an element for every file already on disk.
 * Remove, GetData, Add and Size are marked Synchronized, so they lock on the single instance and
 * run one at a time. A file exists on disk before its key is added to the index, and it is deleted
 * before its key is removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using DorraBex.Offline.Storage.DataCompression;
using DorraBex.Offline.Storage.DataProtection;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Shared.Encryption;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Storage
{
    public class DocumentRepositoryStorage
    {
        /// <summary>
        /// Guards the lazy creation in Instance; it is separate from the per-instance lock that
        /// Synchronized methods take.
        /// </summary>
        private static readonly object token = new object();
        /// <summary>
        /// Add compares Size against this with &lt;=, so a write is still accepted when the index
        /// already holds exactly this many keys.
        /// </summary>
        private const int MaximumNumberOfMessages = 10000;
        private static DocumentRepositoryStorage instance;
        private string dataDirectory;
        private string pdfDirectory;
        /// <summary>
        /// Maps each key to its element. It is filled by the constructor and by Add, and it is read
        /// and changed only inside Synchronized members.
        /// </summary>
        private Dictionary<string, DocumentRepositoryStorageElement> dataStore = new Dictionary<string, DocumentRepositoryStorageElement>();

        public static DocumentRepositoryStorage Instance
        {
            get
            {
                // Checking and assigning under the lock means that concurrent first calls create
                // only one instance.
                lock (DocumentRepositoryStorage.token)
                {
                    if (DocumentRepositoryStorage.instance == null)
                    {
                        DocumentRepositoryStorage.instance = new DocumentRepositoryStorage();
                    }
                }

                return DocumentRepositoryStorage.instance;
            }
        }

        /// <summary>
        /// If creating a folder or scanning throws, the error is logged and rethrown out of
        /// Instance, and the field stays null, so the next access tries again.
        /// </summary>
        private DocumentRepositoryStorage()
        {
            this.dataDirectory = StorageLocator.DataFolder;
            this.pdfDirectory = StorageLocator.PDFsFolder;
            try
            {
                if (!Directory.Exists(this.dataDirectory))
                {
                    Directory.CreateDirectory(this.dataDirectory);
                }

                if (!Directory.Exists(this.pdfDirectory))
                {
                    Directory.CreateDirectory(this.pdfDirectory);
                }

                // Only the data folder is indexed; the PDF folder is created here but never
                // scanned.
                this.AddFiles(this.dataDirectory);
            }
            catch (IOException ex)
            {
                DorraBex.Utilities.Logging.Logging.Log.Error(ex.Message, ex);
                throw;
            }
            catch (Exception ex)
            {
                DorraBex.Utilities.Logging.Logging.Log.Error(ex.Message, ex);
                throw;
            }
        }

        private void AddFiles(string directory)
        {
            // Recurses depth first. A file whose element cannot be opened or added, for example
            // because of a duplicate key, is logged and skipped, so one bad file does not stop the
            // rest from loading.
            foreach (string file in Directory.GetFiles(directory))
            {
                // The key is the path relative to the data folder, e.g. "C:\\Data\\a\\b.bin" gives
                // "a\\b.bin", which matches how the element rebuilds its file name; on systems with
                // '/' separators they are turned into '\\' the same way.
                string key = file.Replace(this.dataDirectory + Path.DirectorySeparatorChar, "").Replace(Path.DirectorySeparatorChar, '\\');
                try
                {
                    // OpenElement takes (directory, key), the reverse of CreateElement's (key,
                    // directory).
                    this.dataStore.Add(key, DocumentRepositoryStorageElement.OpenElement(this.dataDirectory, key));
                }
                catch (Exception ex)
                {
                    DorraBex.Utilities.Logging.Logging.Log.Error("Couldn't add file from data store.", ex);
                }
            }

            foreach (string subDirectory in Directory.GetDirectories(directory))
            {
                this.AddFiles(subDirectory);
            }
        }

        private int Size
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                // Add calls this while already holding the instance lock; the monitor is
                // reentrant, so this does not deadlock.
                return this.dataStore.Count;
            }
        }

        /// <summary>
        /// A null key throws ArgumentNullException and an empty key throws
        /// ArgumentOutOfRangeException. An unknown key does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Remove(string key)
        {
            if (object.Equals(key, null))
            {
                throw new ArgumentNullException("key");
            }

            if (key.Length == 0)
            {
                throw new ArgumentOutOfRangeException("key");
            }

            try
            {
                if (this.dataStore.ContainsKey(key))
                {
                    // The file is deleted first, so if Delete throws, the key stays indexed and
                    // the log below can report the full file name.
                    this.dataStore[key].Delete();
                    this.dataStore.Remove(key);
                }
            }
            catch (Exception ex)
            {
                string file = key;
                if (this.dataStore.ContainsKey(key))
                {
                    file = this.dataStore[key].FileName;
                }
                DorraBex.Utilities.Logging.Logging.Log.ErrorFormat("DocumentRepositoryStorage.Remove() failed for '{0}'", ex, file);
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public object GetData(string key)
        {
            try
            {
                // An unknown key returns null. A null key makes ContainsKey throw, and that is
                // logged and rethrown like any read failure.
                if (this.dataStore.ContainsKey(key))
                {
                    return this.dataStore[key].Read();
                }

                return null;
            }
            catch (Exception ex)
            {
                DorraBex.Utilities.Logging.Logging.Log.Error(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// The file is written before the key is indexed, so a failed write leaves the index
        /// unchanged. Adding an existing key overwrites its file and keeps the element already
        /// stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Add(string key, object keyData)
        {
            try
            {
                if (this.Size <= MaximumNumberOfMessages)
                {
                    // The using block disposes the element, but Dispose has no body, so the
                    // element stored in the index can still be used.
                    using (DocumentRepositoryStorageElement element = DocumentRepositoryStorageElement.CreateElement(key, this.dataDirectory))
                    {
                        element.Write(keyData);
                        if (!this.dataStore.ContainsKey(key))
                        {
                            this.dataStore.Add(key, element);
                        }
                    }
                }
                else
                {
                    // This exception is caught by the outer handler, which logs it a second time
                    // and rethrows it.
                    DorraBex.Utilities.Logging.Logging.Log.ErrorFormat("DocumentRepositoryStorage.Add({0}) failed - Storage is Full", key);
                    throw new Exception();
                }
            }
            catch (Exception ex)
            {
                DorraBex.Utilities.Logging.Logging.Log.Error(ex.Message, ex);
                throw;
            }
        }
    }
}
