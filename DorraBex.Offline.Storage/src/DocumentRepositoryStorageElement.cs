/*
 * Stands for one file under the data folder and turns objects into and out of its on-disk bytes.
 * Write appends a MAC, compresses and then encrypts. Read undoes those steps in reverse order:
 * decrypt, decompress, then strip the MAC. The app setting "Debug.SkipEncryptDecryptData" is read
 * once for each element, and when it is true the bytes are stored and read without that pipeline.
 */
using System;
using System.Configuration;
using System.IO;
using DorraBex.Offline.Storage.DataCompression;
using DorraBex.Offline.Storage.DataProtection;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Storage
{
    public class DocumentRepositoryStorageElement : IDisposable
    {
        public string FileName { get; private set; }

        private bool _isSkipEncryptDecryptData;

        public static DocumentRepositoryStorageElement OpenElement(string directory, string key)
        {
            return new DocumentRepositoryStorageElement(key, directory);
        }

        public static DocumentRepositoryStorageElement CreateElement(string key, string directory)
        {
            return new DocumentRepositoryStorageElement(key, directory);
        }

        // To prevent direct instantiation
        private DocumentRepositoryStorageElement(string key, string directory)
        {
            // The key may contain subfolders. For example, directory "C:\Data" and key "a\b.bin"
            // give "C:\Data\a\b.bin".
            this.FileName = directory + "\\" + key;

            bool result;
            // This is true only when the setting exists and parses as true; a missing or
            // unparsable value leaves the pipeline on.
            _isSkipEncryptDecryptData = bool.TryParse(ConfigurationManager.AppSettings["Debug.SkipEncryptDecryptData"], out result) && result;
        }

        public void Dispose()
        {
        }

        public object Read()
        {
            try
            {
                // A file that has disappeared gives null, not an exception.
                if (!File.Exists(FileName))
                {
                    return null;
                }

                var newFile = File.ReadAllBytes(FileName);

                if (!_isSkipEncryptDecryptData)
                {
                    newFile = DefaultDataProtection.Instance.Decrypt(newFile);
                    newFile = new DefaultDataCompression().Decompress(newFile);
                    newFile = DefaultDataProtection.Instance.RemoveMAC(newFile);
                }

                var newObject = Utils.ToObject(newFile);

                // When the bytes do not turn back into an object, the raw byte array is returned,
                // so callers may receive a byte[].
                return newObject != null ? newObject : newFile;
            }
            catch (Exception ex)
            {
                DorraBex.Utilities.Logging.Logging.Log.Error(ex.Message, ex);
                throw;
            }
        }

        public void Write(object objectToWrite)
        {
            try
            {
                // A byte[] is stored as it is; any other object is first converted with
                // Utils.ToBytes.
                var result = objectToWrite as byte[] ?? Utils.ToBytes(objectToWrite);

                if (!_isSkipEncryptDecryptData)
                {
                    result = DefaultDataProtection.Instance.AppendMAC(result);
                    result = new DefaultDataCompression().Compress(result);
                    result = DefaultDataProtection.Instance.Encrypt(result);
                }

                // The parent folder is taken from the last backslash, so nested keys create any
                // missing subfolders before the write.
                var directory = FileName.Substring(0, FileName.LastIndexOf("\\"));
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                // FileMode.Create truncates an existing file, so rewriting a key replaces its
                // whole content.
                using (var stream = new FileStream(FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    stream.Write(result, 0, result.Length);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and rethrown, so callers such as Add see that the write failed.
                DorraBex.Utilities.Logging.Logging.Log.ErrorFormat("DocumentRepositoryStorageElement.Write() failed for '{0}'", ex, FileName);
                throw;
            }
        }

        public void Delete()
        {
            // When the file is already gone, this does nothing.
            if (File.Exists(FileName))
            {
                File.Delete(FileName);
            }
        }
    }
}
