using System;
using System.IO;
using System.Security.Cryptography;

namespace DorraBex.Security.Authentication.Offline
{
    /// <summary>
    /// The user's failed sign-in counts kept on this machine, so they survive a restart. The
    /// counts are kept in a hidden file, encrypted for the user, that stays open until disposed.
    /// </summary>
    public sealed class OfflineAccountState : IDisposable
    {
        private string user;
        private OfflineUserFileStream file;
        private int passwordStrikeCount;
        private int personalInfoStrikeCount;

        /// <summary>
        /// Opens the account state of the user.
        /// </summary>
        public OfflineAccountState(string user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            this.user = user;
            OfflineData.CreateOfflineDirectory();
            this.file = new OfflineUserFileStream(OfflineData.GetUserFilePrefix(user) + ".state",
                FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            OfflineData.SecureFile(this.file.Path);

            if (this.file.Length > 0) {
                try {
                    using (CryptoStream crypto = new CryptoStream(this.file, OfflineData.GetFileDecryptor(user), CryptoStreamMode.Read))
                    using (BinaryReader reader = new BinaryReader(crypto)) {
                        this.passwordStrikeCount = reader.ReadInt32();
                        this.personalInfoStrikeCount = reader.ReadInt32();
                    }
                }
                catch (Exception) {
                    // An unreadable state file starts the counts again; the offline credentials
                    // are cleared by the login session whenever a limit is passed.
                    this.passwordStrikeCount = 0;
                    this.personalInfoStrikeCount = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of failed password attempts since the last success.
        /// </summary>
        public int PasswordStrikeCount
        {
            get { return this.passwordStrikeCount; }
            set { this.passwordStrikeCount = value; }
        }

        /// <summary>
        /// Gets or sets the number of failed personal information attempts since the last success.
        /// </summary>
        public int PersonalInfoStrikeCount
        {
            get { return this.personalInfoStrikeCount; }
            set { this.personalInfoStrikeCount = value; }
        }

        /// <summary>
        /// Writes the counts to the user's file.
        /// </summary>
        public void Commit()
        {
            if (this.file == null)
                throw new ObjectDisposedException(GetType().FullName);

            this.file.SetLength(0);
            this.file.Position = 0;
            using (CryptoStream crypto = new CryptoStream(this.file, OfflineData.GetFileEncryptor(this.user), CryptoStreamMode.Write))
            using (BinaryWriter writer = new BinaryWriter(crypto)) {
                writer.Write(this.passwordStrikeCount);
                writer.Write(this.personalInfoStrikeCount);
                writer.Flush();
                crypto.FlushFinalBlock();
            }
            this.file.Flush();
        }

        /// <summary>
        /// Closes the user's file without writing uncommitted changes.
        /// </summary>
        public void Dispose()
        {
            if (this.file != null) {
                this.file.MakeDisposable();
                this.file.Dispose();
                this.file = null;
            }
        }
    }
}
