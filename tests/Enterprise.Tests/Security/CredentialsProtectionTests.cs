/*
 * Tests that credentials-protected data and the offline credential store give their contents only
 * to the credentials they were sealed with. The first test round-trips bytes through
 * CredentialsProtectedData. The second builds an OfflineUser, scans the one .cred file it writes
 * for plaintext, then opens the store layer by layer: the hashed password yields a key, that key
 * is needed to open the answer layer, and the answer's key opens the user data. AssertStatus is
 * shared with OfflineLoginTests.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DorraBex.Security.Authentication;
using DorraBex.Security.Authentication.Offline;
using DorraBex.Security.Credentials;
using Xunit;

namespace Enterprise.Tests.Security
{
    [Collection("Security")]
    public class CredentialsProtectionTests
    {
        [Fact]
        public void ProtectedData_OpensOnlyWithTheCredentialsItWasProtectedWith()
        {
            byte[] data = Encoding.UTF8.GetBytes("layer key material");
            CredentialsProtectedData protectedData = new CredentialsProtectedData(CredentialsProtectionSchemes.Offline, data,
                new PasswordCredentials("right", CredentialsFormat.PlainText));

            Assert.Equal(data, protectedData.Unprotect(new PasswordCredentials("right", CredentialsFormat.PlainText)));
            // A wrong password surfaces as CryptographicException rather than as wrong bytes.
            Assert.Throws<CryptographicException>(() => protectedData.Unprotect(new PasswordCredentials("wrong", CredentialsFormat.PlainText)));
        }

        [Fact]
        public void StoredCredentials_AreEncryptedOnDisk_AndRecoveredLayerByLayer()
        {
            using (OfflineUser offline = new OfflineUser())
            {
                // Single requires exactly one .cred file in the user's fresh folder.
                byte[] file = Directory.GetFiles(offline.Folder, "*.cred").Select(File.ReadAllBytes).Single();
                string passwordSha = Encoding.UTF8.GetString(OfflineUser.Sha(new PasswordCredentials(OfflineUser.Password, CredentialsFormat.PlainText)).Encode());
                // The secret, the password hash and the type name must not appear as raw UTF-8
                // bytes anywhere in the file.
                Assert.False(Contains(file, OfflineUser.SecretValue));
                Assert.False(Contains(file, passwordSha));
                Assert.False(Contains(file, "RALDARO.PasswordCredentials"));

                using (OfflineCredentials store = new OfflineCredentials(OfflineUser.User))
                {
                    ICredential answer = OfflineUser.Answer("Q002", "town");
                    // The first layer is opened with no previous key, and the key it returns opens
                    // the next layer.
                    byte[] passwordKey = store.Authenticate(OfflineUser.Sha(new PasswordCredentials(OfflineUser.Password, CredentialsFormat.PlainText)), null);
                    byte[] answerKey = store.Authenticate(answer, passwordKey);
                    Assert.Equal(OfflineUser.SecretValue, store.GetUserData(answerKey)["Secret"]);

                    // A password one character away from the right one is still refused.
                    AssertStatus(AuthenticationExceptionStatus.InvalidCredentials,
                        () => store.Authenticate(OfflineUser.Sha(new PasswordCredentials("Secret124", CredentialsFormat.PlainText)), null));
                    // The answers only open with the key of the password layer.
                    AssertStatus(AuthenticationExceptionStatus.InvalidCredentials, () => store.Authenticate(answer, null));
                    // A wrong answer is refused even when the password key is valid.
                    AssertStatus(AuthenticationExceptionStatus.InvalidCredentials, () => store.Authenticate(OfflineUser.Answer("Q002", "city"), passwordKey));
                }
            }
        }

        /// <summary>
        /// Requires the action to throw AuthenticationException with exactly this status. It is
        /// internal and static so OfflineLoginTests can use it through using static.
        /// </summary>
        internal static void AssertStatus(AuthenticationExceptionStatus status, Action action)
        {
            Assert.Equal(status, Assert.Throws<AuthenticationException>(action).Status);
        }

        private static bool Contains(byte[] data, string text)
        {
            byte[] pattern = Encoding.UTF8.GetBytes(text);
            // Tries every start offset where the pattern still fits and compares slices. An empty
            // text matches at offset 0, so it returns true.
            for (int i = 0; i + pattern.Length <= data.Length; i++)
                if (data.Skip(i).Take(pattern.Length).SequenceEqual(pattern))
                    return true;
            return false;
        }
    }
}
