/*
 * Defines the Security test collection and two helpers that change process-wide settings, which is
 * why the collection's tests must not run in parallel. OfflineUser points SecurityConfiguration at
 * a new temporary folder and commits its credentials chain and a user-data dictionary there. Its
 * Dispose clears the active service factory and deletes the folder. UnreachableServer installs
 * itself as the active ServiceClientFactory and answers only for IAuthenticationService, and both
 * of its ticket calls throw ClientProtocolException wrapping WebException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Protocols;
using DorraBex.Security.Authentication.Offline;
using DorraBex.Security.Authentication.WebServices;
using DorraBex.Security.Configuration;
using DorraBex.Security.Credentials;
using Xunit;

namespace Enterprise.Tests.Security
{
    /// <summary>
    /// With DisableParallelization, xUnit runs this collection apart from every other collection.
    /// Its tests share one LenderServices.Restoration instance, which is disposed after the last of
    /// them.
    /// </summary>
    [CollectionDefinition("Security", DisableParallelization = true)]
    public class SecurityCollection : ICollectionFixture<LenderServices.Restoration>
    {
    }

    /// <summary>
    /// A user whose credentials are stored offline, in a fresh offline folder: the password
    /// layer, then the three default personal information answers, then the user data.
    /// </summary>
    internal sealed class OfflineUser : IDisposable
    {
        public const string User = "tester";
        public const string Password = "Secret123";
        public const string SecretValue = "user-specific-key-value";
        public static readonly string[] Answers = { "school", "town", "maiden" };

        /// <summary>
        /// Each instance gets its own folder, so credentials from an earlier instance cannot be
        /// picked up.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "sec-" + Guid.NewGuid().ToString("N"));

        public OfflineUser()
        {
            // A static setting, so it stays in force for all later code in the process until
            // something replaces it.
            SecurityConfiguration.BaseOfflineDataPath = Folder;

            CredentialsChain chain = new CredentialsChain();
            // The password layer holds a single credential in its SHA form.
            chain.Add(new CredentialsLayer { Sha(new PasswordCredentials(Password, CredentialsFormat.PlainText)) });
            CredentialsLayer answers = new CredentialsLayer();
            for (int i = 0; i < Answers.Length; i++)
                answers.Add(Answer(PersonalInfoQuestions.DefaultQuestions[i], Answers[i]));
            chain.Add(answers);

            using (OfflineCredentials store = new OfflineCredentials(User))
            {
                // The user data is stored with the chain, and CredentialsProtectionTests reads it
                // back only with the key of the answer layer.
                store.Update(chain, new Dictionary<string, object> { { "Secret", SecretValue } });
                store.Commit();
            }
        }

        public static ICredential Sha(ICredential credentials)
        {
            // The cast throws InvalidCastException for a credential that is not
            // IConvertibleCredential.
            return ((IConvertibleCredential)credentials).ConvertTo(CredentialsFormat.Sha);
        }

        public static ICredential Answer(string question, string answer)
        {
            return Sha(new PersonalInfoCredentials(new PersonalInfo(question, answer), CredentialsFormat.PlainText));
        }

        public static string AnswerTo(string question)
        {
            // Depends on Answers sharing index order with DefaultQuestions, as set up in the
            // constructor.
            return Answers[PersonalInfoQuestions.DefaultQuestions.IndexOf(question)];
        }

        public void Dispose()
        {
            // Clears any factory installed by UnreachableServer.Use so later tests do not inherit
            // it.
            com.ixveLor.ServiceModel.Configuration.ServiceConfiguration.ActiveFactory = null;
            // Only IOException is swallowed, so a file still in use does not fail cleanup, while
            // other exceptions propagate.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Stands for the lender's authentication server when it cannot be reached: every call fails
    /// the way the SOAP client reports a network failure.
    /// </summary>
    internal sealed class UnreachableServer : ServiceClientFactory, IAuthenticationService
    {
        public static void Use()
        {
            com.ixveLor.ServiceModel.Configuration.ServiceConfiguration.ActiveFactory = new UnreachableServer();
        }

        /// <summary>
        /// Serves only the authentication service, and any other requested type throws
        /// TypeLoadException naming that type.
        /// </summary>
        public override object CreateServiceClient(string context, Type serviceType)
        {
            if (serviceType == typeof(IAuthenticationService))
                return this;
            throw new TypeLoadException(serviceType.FullName);
        }

        public Ticket getTicketGrantingTicket(TicketGrantingTicketRequest request)
        {
            // Both ticket calls fail identically, as a protocol exception with a WebException
            // inside.
            throw new ClientProtocolException("Call failure: unreachable", new WebException("unreachable"));
        }

        public Ticket getSessionTicket(SessionTicketRequest request)
        {
            throw new ClientProtocolException("Call failure: unreachable", new WebException("unreachable"));
        }
    }
}
