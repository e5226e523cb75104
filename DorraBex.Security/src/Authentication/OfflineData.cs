/*
 * Manages per-user offline files: it builds a case-insensitive, hash-derived file name for a user
 * inside the configured offline directory, creates that directory as hidden, and builds matching
 * encrypt and decrypt transforms keyed from the user name. OfflineUserFileStream is a FileStream
 * whose explicit Dispose only takes effect after MakeDisposable has been called, and which deletes
 * its file if it is still empty when it closes.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using DorraBex.Security.Cryptography;
using System.IO;
using DorraBex.Security.Credentials;
using DorraBex.Security.Configuration;
using System.Text.RegularExpressions;

using DorraBex.Utilities;

namespace DorraBex.Security.Authentication
{
    class OfflineUserFileStream: FileStream
    {
        /// <summary>
        /// Until MakeDisposable sets this, Dispose(true) returns without closing anything, so a
        /// using block alone leaves the stream open.
        /// </summary>
        private bool disposable = false;
        private string path;

        public OfflineUserFileStream(string path, FileMode mode, FileAccess access, FileShare share)
            : base(path, mode, access, share)
        {
            this.path = path;
        }

        internal void MakeDisposable()
        {
            disposable = true;
        }

        internal string Path
        {
            get { return path; }
        }

        protected override void Dispose(bool disposing)
        {
            // Finalization (disposing false) always runs this path; an explicit Dispose runs it
            // only once the stream has been marked.
            if (disposable || !disposing)
            {
                // Length is read before base.Dispose because it cannot be read once the stream is
                // closed. For example, a file that was created but never written has Length 0 and
                // is removed.
                bool deleteEmptyFile = path != null && !SafeFileHandle.IsClosed && this.Length == 0;
                base.Dispose(disposing);
                if (deleteEmptyFile)
                {
                    // err... there are data races here that I'm not worried about
                    try
                    {
                        File.Delete(path);
                    }
                    catch { }
                }
                // With path cleared, a later Dispose call finds path null and does not try to
                // delete again.
                path = null;
            }
        }
    }

    static class OfflineData
    {
        internal static string GetUserFilePrefix(string user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            // Lowercasing makes user names that differ only in case map to the same file;
            // Encoding.ASCII turns each non-ASCII character into '?'.
            byte[] userBytes = Encoding.ASCII.GetBytes(user.ToLower());
            byte[] encodedKeyBytes = KeyEncoder.EncodeKey(userBytes, null, "MD5", 16, 1);
            byte[] encodedSaltBytes = KeyEncoder.EncodeKey(userBytes, Encoding.ASCII.GetBytes("SALT"), "MD5", 16, 1);
            // Each encoding is Base64-encoded and the two are joined with '.'. The regex strips
            // '\', '/' and '=' padding, so the result is usable as a file name.
            return Path.Combine(SecurityConfiguration.BaseOfflineDataPath, 
                Regex.Replace(Convert.ToBase64String(encodedKeyBytes) + "." +
                    Convert.ToBase64String(encodedSaltBytes), @"[\\\/=]", ""));
        }

        internal static string CreateOfflineDirectory()
        {
            DirectoryInfo info = new DirectoryInfo(SecurityConfiguration.BaseOfflineDataPath);
            if (!info.Exists)
            {
                info.Create();
                // The object is rebuilt so that its Attributes and FullName reflect the newly
                // created directory.
                info = new DirectoryInfo(SecurityConfiguration.BaseOfflineDataPath);
            }
            // The Hidden flag is added on every call, including when the directory already
            // existed; other attributes are kept.
            info.Attributes |= FileAttributes.Hidden;
            return info.FullName;
        }

        internal static ICryptoTransform GetFileEncryptor(string user)
        {
            if (user == null)
                throw new ArgumentNullException("user");
            
            CredentialsProtectionScheme encryptionScheme = CredentialsProtectionScheme.GetScheme(
                CredentialsProtectionSchemes.Offline);

            // The credential text is MachineKey followed by the lowercased user name, the same as
            // in GetFileDecryptor, so both transforms for one user match in any letter case.
            return encryptionScheme.CreateEncryptor(new PasswordCredentials(MachineKey + user.ToLower(),
                    CredentialsFormat.PlainText));
        }

        internal static ICryptoTransform GetFileDecryptor(string user)
        {
            if (user == null)
                throw new ArgumentNullException("user");
            
            CredentialsProtectionScheme encryptionScheme = CredentialsProtectionScheme.GetScheme(
                CredentialsProtectionSchemes.Offline);

            return encryptionScheme.CreateDecryptor(new PasswordCredentials(MachineKey + user.ToLower(),
                    CredentialsFormat.PlainText));
        }

        internal static string MachineKey
        {
            get
            {
                return "MachineSID";
            }
        }

        internal static void SecureFile(string path)
        {
            FileInfo file = new FileInfo(path);
            // Only adds Hidden and keeps the file's other attributes.
            file.Attributes |= FileAttributes.Hidden;
        }
    }
}
