using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using DorraBex.Security.Credentials;

namespace DorraBex.Security.Authentication.Offline
{
    /// <summary>
    /// The user's credentials kept on this machine, so the user can sign in without the server.
    /// </summary>
    /// <remarks>
    /// The credentials are stored as a chain of layers (see <see cref="Update"/>). Each layer has
    /// its own random key, protected once under every credential of the layer together with the
    /// key of the layer before. The user data is protected under the key of the last layer. The
    /// store is kept in a hidden file, encrypted for the user, that stays open until disposed.
    /// </remarks>
    public sealed class OfflineCredentials : IDisposable
    {
        private const string UserDataMoniker = "RALDARO.UserData";
        private const int LayerKeySize = 32;

        private string user;
        private OfflineUserFileStream file;
        private CredentialsProtectedDataStore store;

        /// <summary>
        /// Opens the offline credentials of the user.
        /// </summary>
        public OfflineCredentials(string user)
        {
            if (user == null)
                throw new ArgumentNullException("user");

            this.user = user;
            OfflineData.CreateOfflineDirectory();
            this.file = new OfflineUserFileStream(OfflineData.GetUserFilePrefix(user) + ".cred",
                FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            OfflineData.SecureFile(this.file.Path);
            this.store = new CredentialsProtectedDataStore(user);

            if (this.file.Length > 0) {
                try {
                    using (CryptoStream crypto = new CryptoStream(this.file, OfflineData.GetFileDecryptor(user), CryptoStreamMode.Read))
                        this.store.Load(crypto);
                }
                catch (Exception) {
                    // An unreadable store holds no usable credentials.
                    this.store = new CredentialsProtectedDataStore(user);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether credentials of this kind are stored.
        /// </summary>
        public bool CanAuthenticate(ICredential credentials)
        {
            if (credentials == null)
                throw new ArgumentNullException("credentials");

            return this.CanAuthenticate(credentials.Moniker);
        }

        /// <summary>
        /// Gets a value indicating whether credentials with this moniker are stored.
        /// </summary>
        public bool CanAuthenticate(string moniker)
        {
            if (moniker == null)
                throw new ArgumentNullException("moniker");

            CheckDisposed();
            return this.store.ProtectedData.ContainsKey(moniker);
        }

        /// <summary>
        /// Checks the credentials against the stored ones and returns the key of their layer.
        /// </summary>
        /// <param name="credentials">The credentials, in the format they were stored in.</param>
        /// <param name="key">The key of the layer before, <see langword="null"/> for the first layer.</param>
        /// <exception cref="AuthenticationException">
        /// <see cref="AuthenticationExceptionStatus.NoOfflineCredentials"/> when no such credentials are stored,
        /// <see cref="AuthenticationExceptionStatus.InvalidCredentials"/> when the credentials or the key are wrong.
        /// </exception>
        public byte[] Authenticate(ICredential credentials, byte[] key)
        {
            if (credentials == null)
                throw new ArgumentNullException("credentials");

            CheckDisposed();
            CredentialsProtectedData data;
            if (!this.store.ProtectedData.TryGetValue(credentials.Moniker, out data))
                throw new AuthenticationException(AuthenticationExceptionStatus.NoOfflineCredentials);

            try {
                return data.Unprotect(new LayerCredentials(credentials, key));
            }
            catch (CryptographicException e) {
                throw new AuthenticationException(AuthenticationExceptionStatus.InvalidCredentials, null, e);
            }
        }

        /// <summary>
        /// Stores a new chain of credentials and the user data, replacing those of the same monikers.
        /// </summary>
        public void Update(CredentialsChain chain, IDictionary<string, object> userData)
        {
            if (chain == null)
                throw new ArgumentNullException("chain");

            CheckDisposed();
            byte[] previousKey = null;
            using (RandomNumberGenerator random = RandomNumberGenerator.Create()) {
                foreach (CredentialsLayer layer in chain) {
                    byte[] layerKey = new byte[LayerKeySize];
                    random.GetBytes(layerKey);

                    foreach (ICredential credentials in layer)
                        this.store.ProtectedData[credentials.Moniker] = new CredentialsProtectedData(CredentialsProtectionSchemes.Offline,
                            layerKey, new LayerCredentials(credentials, previousKey));

                    previousKey = layerKey;
                }
            }

            using (MemoryStream stream = new MemoryStream()) {
                new BinaryFormatter().Serialize(stream, new Dictionary<string, object>(userData ?? new Dictionary<string, object>()));
                this.store.ProtectedData[UserDataMoniker] = new CredentialsProtectedData(CredentialsProtectionSchemes.Offline,
                    stream.ToArray(), new LayerCredentials(null, previousKey));
            }
        }

        /// <summary>
        /// Returns the stored user data, opened with the key of the last layer of the chain.
        /// </summary>
        public IDictionary<string, object> GetUserData(byte[] key)
        {
            CheckDisposed();
            CredentialsProtectedData data;
            if (!this.store.ProtectedData.TryGetValue(UserDataMoniker, out data))
                return new Dictionary<string, object>();

            byte[] bytes;
            try {
                bytes = data.Unprotect(new LayerCredentials(null, key));
            }
            catch (CryptographicException e) {
                throw new AuthenticationException(AuthenticationExceptionStatus.InvalidCredentials, null, e);
            }

            using (MemoryStream stream = new MemoryStream(bytes))
                return (IDictionary<string, object>)new BinaryFormatter().Deserialize(stream);
        }

        /// <summary>
        /// Removes every stored credential and the user data.
        /// </summary>
        public void Clear()
        {
            CheckDisposed();
            this.store.ProtectedData.Clear();
        }

        /// <summary>
        /// Writes the changes to the user's file. An empty store leaves the file empty, and an
        /// empty file is deleted when the credentials are disposed.
        /// </summary>
        public void Commit()
        {
            CheckDisposed();
            if (!this.store.IsDirty)
                return;

            this.file.SetLength(0);
            this.file.Position = 0;
            if (this.store.ProtectedData.Count > 0) {
                using (CryptoStream crypto = new CryptoStream(this.file, OfflineData.GetFileEncryptor(this.user), CryptoStreamMode.Write)) {
                    this.store.Save(crypto, true);
                    crypto.FlushFinalBlock();
                }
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

        private void CheckDisposed()
        {
            if (this.file == null)
                throw new ObjectDisposedException(GetType().FullName);
        }

        /// <summary>
        /// Credentials bound to the key of the layer before, so a layer only opens after the ones before it.
        /// </summary>
        private sealed class LayerCredentials : ICredential
        {
            private ICredential credentials;
            private byte[] key;

            public LayerCredentials(ICredential credentials, byte[] key)
            {
                this.credentials = credentials;
                this.key = key ?? new byte[0];
            }

            public string Moniker
            {
                get { return this.credentials != null ? this.credentials.Moniker : UserDataMoniker; }
            }

            public string Format
            {
                get { return this.credentials != null ? this.credentials.Format : CredentialsFormat.PlainText; }
            }

            public byte[] Encode()
            {
                byte[] encoded = this.credentials != null ? this.credentials.Encode() : new byte[0];
                byte[] result = new byte[encoded.Length + this.key.Length];
                Array.Copy(encoded, result, encoded.Length);
                Array.Copy(this.key, 0, result, encoded.Length, this.key.Length);
                return result;
            }
        }
    }
}
