using System;
using System.IO;
using System.Security;
using DorraBex.Offline.Storage;

namespace DorraBex.Components
{
    /// <summary>
    /// Provides the mechanism to validate the content of a component directory/file system
    /// based upon the MD5 Sum of the given files within it
    /// </summary>
    public class ComponentIntegrityValidator
    {
        /// <summary>
        /// The component location
        /// </summary>
        private FileSystemInfo location;

        /// <summary>
        /// Whether the component files are encrypted
        /// </summary>
        private bool encrypted;

        /// <summary>
        /// The files in the component location
        /// </summary>
        private FileInfo[] files;

        /// <summary>
        /// Creates an instance of this validator utility class
        /// </summary>
        /// <param name="location">The component location</param>
        public ComponentIntegrityValidator(DirectoryInfo location, bool encrypted)
        {
            if (location == null)
            {
                throw new ArgumentNullException("location");
            }

            this.location = location;
            this.encrypted = encrypted;
            // The file list is taken once and covers only the top level of the directory. Files
            // added later, and items that name a subfolder path, are never found.
            files = location.GetFiles();
        }

        /// <summary>
        /// Gets the location of the component to validate
        /// </summary>
        public FileSystemInfo Location
        {
            get { return location; }
        }


        /// <summary>
        /// Validates the integrity of the files in any given component directory
        /// </summary>
        /// <returns>True if valid, else false</returns>
        public bool Validate(Manifest manifest)
        {
            // Every manifest item must exist, while files on disk that the manifest does not list
            // are ignored. An item with no checksum only needs to exist.
            foreach (ManifestItem item in manifest.Items)
            {
                FileInfo file = FindFile(item.Name);
                if (file == null)
                {
                    return false;
                }

                // Check the checksums
                if (item.Checksum != null)
                {
                    // Two hex digits make one byte, e.g. "0aff" becomes {0x0A, 0xFF}. A non-hex
                    // digit throws FormatException, which is not caught here.
                    var md5Hash = HexStringToBytes(item.Checksum);
                    var provider = new System.Security.Cryptography.MD5CryptoServiceProvider();

                    byte[] actualMd5Hash = null;
                    StorageManager storageManager = new StorageManager();
                    try
                    {
                        // For an encrypted component the hash is taken over the decrypted content,
                        // so manifest checksums must be of the plain content. A wrong key or a
                        // damaged file makes the component invalid instead of throwing.
                        using (Stream stream = storageManager.LoadFromFile(file, encrypted))
                        {
                            actualMd5Hash = provider.ComputeHash(stream);
                        }
                    }
                    catch (IndexOutOfRangeException)
                    {
                        // Thrown by Encryption Mechanism
                        return false;
                    }
                    catch(System.Security.Cryptography.CryptographicException)
                    {
                        // Thrown by the Crypto Stream
                        return false;
                    }

                    if (!CompareHashes(md5Hash, actualMd5Hash))
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Compares two given hash values
        /// </summary>
        /// <param name="expectedHash">The expected has</param>
        /// <param name="actualHash">The actual hash</param>
        /// <returns></returns>
        private bool CompareHashes(byte[] expectedHash, byte[] actualHash)
        {
            // Checked first so that arrays of different length, such as a checksum missing a digit
            // pair, give false rather than an index error. An MD5 hash is 16 bytes, so a matching
            // checksum has 32 hex digits.
            if (expectedHash.Length != actualHash.Length)
            {
                return false;
            }
            for (int i = 0; i < expectedHash.Length; i++)
            {
                if (expectedHash[i] != actualHash[i])
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Converts a hexadecimal string into its bytes
        /// </summary>
        /// <param name="hexString">The hexadecimal string to convert</param>
        /// <returns>The bytes represented by the string</returns>
        private byte[] HexStringToBytes(string hexString)
        {
            // An odd trailing digit is dropped by the integer division.
            int length = hexString.Length / 2;
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return bytes;
        }


        /// <summary>
        /// Finds the file within the files collection
        /// </summary>
        /// <param name="filename">The filename to find</param>
        /// <returns>The file or null if not found</returns>
        private FileInfo FindFile(string filename)
        {
            foreach (FileInfo file in files)
            {
                // The name match is exact and case-sensitive.
                if (file.Name == filename)
                {
                    return file;
                }
            }
            return null;
        }

    }
}
