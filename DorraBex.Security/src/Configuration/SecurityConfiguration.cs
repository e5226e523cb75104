/*
 * Keeps process-wide security settings and, on the first Initialize call, registers a symmetric
 * protection scheme for offline credentials with CredentialsProtectionScheme. Initialize uses
 * double-checked locking on lockObject, so concurrent callers run the registration once. The flag
 * is set only after InternalInitialize returns, so if it throws, a later call tries again.
 */
using System;
using DorraBex.Security.Credentials;
using System.Security.Cryptography;

namespace DorraBex.Security.Configuration
{
    /// <summary>
    /// Represents the central security configuration.
    /// </summary>
    public static class SecurityConfiguration
    {
        static object lockObject = new object();
        static bool isInitialized = false;
        /// <summary>
        /// Expanded once, when the type is first used, from the TEMP environment variable; the
        /// setter replaces it without any check.
        /// </summary>
        static string baseOfflineDataPath = System.Environment.ExpandEnvironmentVariables(@"%TEMP%");


        /// <summary>
        /// Gets or sets the base path for the Offline Store.
        /// </summary>
        public static string BaseOfflineDataPath
        {
            get { return baseOfflineDataPath; }
            set { baseOfflineDataPath = value; }
        }

        /// <summary>
        /// Initializes the security configuration.
        /// </summary>
        public static void Initialize()
        {
            if (!isInitialized) {
                lock (lockObject) {
                    if (!isInitialized) {
                        InternalInitialize();
                        isInitialized = true;
                    }
                }
            }
        }

        private static void InternalInitialize()
        {
            SymmetricAlgorithm algorithm = SymmetricAlgorithm.Create("Rijndael");
            algorithm.Padding = PaddingMode.Zeros;
            algorithm.Mode = CipherMode.CBC;
            // Guid.ToByteArray yields 16 bytes, which matches the 128-bit block size that Rijndael
            // uses by default.
            algorithm.IV = new Guid("{47936D53-EAEE-4B4F-8836-37FFAD521D58}").ToByteArray();

            // The scheme receives this algorithm instance and the name "SHA-256", uses the ASCII
            // bytes of the Offline scheme name as its salt, and is given an iteration count of 1.
            CredentialsProtectionScheme.AddScheme(new SymmetricAlgorithmProtectionScheme(CredentialsProtectionSchemes.Offline,
                algorithm, "SHA-256", System.Text.Encoding.ASCII.GetBytes(CredentialsProtectionSchemes.Offline), 1));
        }
    }
}
