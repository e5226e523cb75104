/*
 * Obtains and unlocks tickets from a remote authentication service. A ticket-granting request
 * derives a key from the user's credentials, encrypts a timestamp authenticator with it, and uses
 * the same key to decrypt the client data the service returns. A session-ticket request does the
 * same with a caller-supplied session key, adding a user authenticator. UnlockTicket derives the
 * credential key again, checks the ticket's P2_AUTH property with it and decrypts the ticket's
 * session key. Service failures become AuthenticationException with a status, and one Rijndael
 * instance in ECB mode with zero padding serves every encrypt and decrypt call on the handler.
 */
using com.ixveLor.ServiceModel;
using com.ixveLor.ServiceModel.Protocols;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using DorraBex.Security.Authentication.WebServices;
using DorraBex.Security.Credentials;
using DorraBex.Security.Cryptography;

namespace DorraBex.Security.Authentication
{
	public class AuthenticationHandler
	{
		public AuthenticationHandler()
		{
			// ECB uses no IV, which is why every CreateEncryptor and CreateDecryptor call here
			// passes null; zero padding leaves trailing zero bytes after decryption, which
			// UnlockTicket strips.
			cryptoAlgorithm = SymmetricAlgorithm.Create("Rijndael");
			cryptoAlgorithm.Mode = CipherMode.ECB;
			cryptoAlgorithm.Padding = PaddingMode.Zeros;
		}

        /// <summary>
        /// Validates both arguments, wraps the user name in a user identity and delegates; the
        /// request is built in InternalGetTicketGrantingTicket.
        /// </summary>
        public SecurityTicket GetTicketGrantingTicket(string user, ICredential credentials)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            if (credentials == null)
            {
                throw new ArgumentNullException("credentials");
            }

            return InternalGetTicketGrantingTicket(
				new DorraBex.Security.Principal.NrIdentity(DorraBex.Security.Principal.NrIdentityType.User, "RALDARO", user), credentials);
        }

		/// <summary>
		/// The same sessionKey encrypts the outgoing authenticators and later decrypts the client
		/// data the service returns.
		/// </summary>
		public SecurityTicket GetSessionTicket(string user, byte[] sessionKey, byte[] serverTicket)
		{
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

			if (sessionKey == null)
			{
				throw new ArgumentNullException("sessionKey");
			}

			if (serverTicket == null)
			{
				throw new ArgumentException("serverTicket");
			}

			DorraBex.Security.Principal.NrIdentity identity = new DorraBex.Security.Principal.NrIdentity(DorraBex.Security.Principal.NrIdentityType.User, "RALDARO", user);
			return InternalGetSessionTicket(identity, sessionKey, serverTicket);
		}
		
		/// <remarks>
		/// If the ticket is unlocked properly, the ticket returned by this method will have its
		/// session key property filled in.
		/// </remarks>
		public SecurityTicket UnlockTicket(string user, SecurityTicket ticket, ICredential credentials)
		{
			// Stays null after any failure in the try block below, so a null transform after it is
			// the single signal for InvalidCredentials, whether the cause was a bad key, bad
			// Base64, a decrypt error or a name mismatch.
			ICryptoTransform transform = null;

			try
			{
                DorraBex.Security.Principal.NrIdentity identity = new DorraBex.Security.Principal.NrIdentity(DorraBex.Security.Principal.NrIdentityType.User, "RALDARO", user);
				// The dictionary indexer throws when the client data has no P2_AUTH entry, and the
				// catch below turns that into InvalidCredentials.
				string passbackCredentials = ticket.ClientData.Properties["P2_AUTH"];
			
				// These three steps repeat InternalGetTicketGrantingTicket with the same
				// arguments, so the same credentials give the same key that requested the ticket.
				credentials = EncodeCredentials(identity, credentials);
				
				Key key = KeyProvider.CreateKey(credentials);
				key = KeyEncoder.EncodeKey(key, null, "SHA-256", 32, 1);
				
				transform = cryptoAlgorithm.CreateDecryptor(key.Data.ToArray(), null);
				byte[] data = CryptographyUtility.Decrypt(Convert.FromBase64String(passbackCredentials), transform);
				// Zero padding leaves NUL bytes after the decrypted name; for example, a 5-byte
				// name decrypts to 16 bytes with 11 zeros, so every NUL is removed before
				// comparing.
				passbackCredentials = System.Text.Encoding.UTF8.GetString(data).Replace("\0", "");
				
				// A decrypted value that differs from the user name is treated the same as a
				// thrown error.
				if (passbackCredentials != identity.Name)
				{
					transform = null;
				}
			}
			catch
			{
				transform = null;
			}
			
			if (transform == null)
			{
	            throw new AuthenticationException(AuthenticationExceptionStatus.InvalidCredentials);
			}

			// Decrypt the client session key.
			try
			{
				// Decrypts the session key with the same transform and stores it back on the
				// ticket's client data, so the caller's ticket object is changed and then
				// returned.
				ticket.ClientData.SessionKey = CryptographyUtility.Decrypt(ticket.ClientData.SessionKey, transform);
			}
			catch
			{
                throw new AuthenticationPrototolException("Error decrypting session key, please notify DorraBex.");
			}

			return ticket;
		}

		private IAuthenticationService CreateAuthenticationService()
		{			
            return (IAuthenticationService)ServiceClientFactory.Factory.CreateServiceClient(string.Empty, typeof(IAuthenticationService));
		}

		/// <summary>
		/// Only credentials whose moniker format is PlainText, compared ignoring case, are
		/// converted to the identity's profile's preferred format; others are returned unchanged.
		/// The cast throws InvalidCastException if such credentials do not implement
		/// IConvertibleCredential.
		/// </summary>
		private ICredential EncodeCredentials(IIdentity identity, ICredential credentials)
		{
			CredentialsMoniker moniker = new CredentialsMoniker(credentials.Moniker);

			if (moniker.Format.Equals(CredentialsFormat.PlainText, StringComparison.InvariantCultureIgnoreCase))
			{
				SecurityProfile profile = SecurityProfile.Find(identity);
				return ((IConvertibleCredential) credentials).ConvertTo(profile.PreferedCredentialsFormat);
			}
			
			return credentials;
		}
		
		/// <summary>
		/// Serializes the authenticators through a CryptoStream into memory and returns the
		/// ciphertext, padded with zeros to whole 16-byte blocks.
		/// </summary>
		private byte[] EncryptAuthenticators(byte[] key, params object[] authenticators)
		{
            using (MemoryStream target = new MemoryStream())
            {
                using (CryptoStream crypto = new CryptoStream(target, cryptoAlgorithm.CreateEncryptor(key, null), CryptoStreamMode.Write))
                {
                    AuthenticatorSerializer.Serialize(crypto, authenticators);
                    // FlushFinalBlock pads and encrypts the last partial block before ToArray
                    // reads the buffer; disposing the CryptoStream closes target, but
                    // MemoryStream.ToArray still works on a closed stream.
                    crypto.FlushFinalBlock();
                }
                
                return target.ToArray();
            }
		}
		
		/// <summary>
		/// Decrypts on the fly as ClientTicketData.Deserialize reads from the CryptoStream.
		/// </summary>
		private ClientTicketData DecryptClientTicketData(byte[] key, byte[] data)
		{
            using (MemoryStream target = new MemoryStream(data))
            {
                using (CryptoStream source = new CryptoStream(target, cryptoAlgorithm.CreateDecryptor(key, null), CryptoStreamMode.Read))
                {
                    return ClientTicketData.Deserialize(source);
                }
            }
		}
		
		/// <summary>
		/// Maps a service-call failure to an AuthenticationException by its type. SOAP faults are
		/// read through their detail, client protocol errors become CommunicationError and version
		/// mismatches become InvalidVersion. Anything else becomes Unspecified, with the original
		/// as the inner exception.
		/// </summary>
		private AuthenticationException TranslateException(Exception exception)
		{
			// Was a SOAP exception received from the server?
			if (exception is SoapException)
			{
				SoapException e = (SoapException) exception;

				try
				{
				    return AuthenticationExceptionSoapDetail.TranslateSoapException(e);
				}
				catch
				{
					// If the detail cannot be read as AuthenticationExceptionSoapDetail, the fault
					// is reported as ServerError with the SOAP message.
					return new AuthenticationException(AuthenticationExceptionStatus.ServerError, e.Message, e);
				}
			}
			else if (exception is ClientProtocolException)
			{
				// Passing a null message makes the constructor take the inner exception's message.
				return new AuthenticationException(AuthenticationExceptionStatus.CommunicationError, null, exception);
			}
			else if (exception is InvalidVersionException)
			{
				return new AuthenticationException(AuthenticationExceptionStatus.InvalidVersion, exception.Message);
			}
			
			return new AuthenticationException(AuthenticationExceptionStatus.Unspecified, exception.Message, exception);
		}

        /// <summary>
        /// Static, so every handler takes authenticator timestamps from one shared source.
        /// </summary>
        private static ServerTimeStamp timeStampService = new ServerTimeStamp();
        private SymmetricAlgorithm cryptoAlgorithm;

		/// <summary>
		/// If the service returns no expiry, the ticket expires at the current local time.
		/// </summary>
		private SecurityTicket InternalGetTicketGrantingTicket(DorraBex.Security.Principal.NrIdentity identity, ICredential credentials)
		{
			credentials = EncodeCredentials(identity, credentials);

			Key key = KeyProvider.CreateKey(credentials);
			// The encoded key bytes both encrypt the request's authenticators and decrypt the
			// returned client data, so they are computed once here.
			byte[] encodedKeyData = KeyEncoder.EncodeKey(key, null, "SHA-256", 32, 1).Data.ToArray();
			
			byte[] encryptedAuthenticators = EncryptAuthenticators(encodedKeyData, new object[] {new TimeStampAuthenticator(timeStampService.TimeStamp)});
			
			TicketGrantingTicketRequest request = new TicketGrantingTicketRequest();
			request.client = identity.Name;
			request.server = "SERVER:RALDARO\\RALDARO";
			request.credentialsMoniker = credentials.Moniker;
			request.authenticators = encryptedAuthenticators;
			request.cryptographyScheme = "SCHEME_A";

			Ticket wsResult = null;
			
			try
			{
				wsResult = CreateAuthenticationService().getTicketGrantingTicket(request);
			}
			catch (Exception e)
			{
				// Only exceptions from the service call are translated; failures in key derivation
				// above or in decryption below propagate as thrown.
				throw TranslateException(e);
			}

			// Decrypt the authentication data.
			ClientTicketData data = DecryptClientTicketData(encodedKeyData, wsResult.clientData);

			// Create the security ticket and return it to the caller.
			return new SecurityTicket(new DorraBex.Security.Principal.NrIdentity(wsResult.server), (TicketFlags) wsResult.flags, 
				wsResult.expires.GetValueOrDefault(DateTime.Now), data, wsResult.serverTicket);
		}

		/// <summary>
		/// Uses the message of an underlying WebException when there is one, otherwise a fixed
		/// message; both map to CommunicationError.
		/// </summary>
		private AuthenticationException TranslateClientProtocolException(ClientProtocolException e)
		{
			if (e.InnerException is System.Net.WebException)
			{
				return new AuthenticationException(AuthenticationExceptionStatus.CommunicationError, 
					e.InnerException.Message);
			}

			return new AuthenticationException(AuthenticationExceptionStatus.CommunicationError, "Unspecified communication error.");
		}

		/// <summary>
		/// Only SOAP and client protocol exceptions are translated here, and other exceptions
		/// propagate unchanged. The returned ticket must carry an expiry, because expires.Value
		/// throws InvalidOperationException when it is null.
		/// </summary>
		private SecurityTicket InternalGetSessionTicket(DorraBex.Security.Principal.NrIdentity identity, byte[] sessionKey, byte[] serverTicket)
		{
			SessionTicketRequest request = new SessionTicketRequest();
			request.client = identity.Name;
			request.server = "SERVER:RALDARO\\RALDARO";
			// Copied so later changes to the caller's array do not alter the request.
			request.serverTicket = (byte[]) serverTicket.Clone();
			// Two authenticators, a timestamp and then the user name, are encrypted directly with
			// the raw session key rather than with a derived key.
			request.authenticators = EncryptAuthenticators(sessionKey, new object[] {new TimeStampAuthenticator(timeStampService.TimeStamp), new UserAuthenticator(identity.Name)});

			Ticket wsResult = null;

			try
			{
				wsResult = CreateAuthenticationService().getSessionTicket(request);
			}
			catch (SoapException e)
			{
                throw AuthenticationExceptionSoapDetail.TranslateSoapException(e);
			}
            catch (ClientProtocolException e)
            {
                throw TranslateClientProtocolException(e);
            }

			// Create the security ticket and return it to the caller.
            return new SecurityTicket(new DorraBex.Security.Principal.NrIdentity(wsResult.server), (TicketFlags) wsResult.flags, 
                wsResult.expires.Value, DecryptClientTicketData(sessionKey, wsResult.clientData), wsResult.serverTicket);
		}

		/// <summary>
		/// Shape of the fault element inside a SOAP fault's detail, deserialized with XmlSerializer
		/// to choose a status.
		/// </summary>
		[XmlType("fault", Namespace = Namespace), XmlRoot("fault", Namespace = Namespace)]
		public class AuthenticationExceptionSoapDetail {
            public const string Namespace = "http://authentication.webservice.raldaro.ixvelor.com";

			[XmlElement("source")]
			public string Source;
			[XmlElement("message")]
			public string Message;

#region Account States
			[XmlElement("accountState")]
			public int AccountState;
			
			private const int StateInactive = 0x0002;
			private const int StateLocked = 0x0004;
			/// <summary>
			/// Each locked sub-state combines the StateLocked bit 0x0004 with a bit of its own, so
			/// the tests below compare the masked value with the whole constant rather than
			/// checking for a nonzero AND.
			/// </summary>
			private const int StateLockedPiReset = 0x000C;
			private const int StateLockedOtpRequired = 0x0014;
			private const int StateLockedOtpReset = 0x0024;
#endregion

			public static AuthenticationException TranslateSoapException(SoapException e)
			{
				XmlSerializer serializer = new XmlSerializer(typeof(AuthenticationExceptionSoapDetail));
				// Only the first child of the detail element is read; a missing or differently
				// shaped element throws, which TranslateException catches.
				AuthenticationExceptionSoapDetail detail = (AuthenticationExceptionSoapDetail) serializer.Deserialize(new XmlNodeReader(e.Detail.FirstChild));

				switch (detail.Source)
				{
					case "LoginSystemException":
						return new AuthenticationException(AuthenticationExceptionStatus.ServerError, detail.Message, e);

					case "FailedLoginException":
						return new AuthenticationException(AuthenticationExceptionStatus.InvalidCredentials, detail.Message, e);

					case "IllegalAccountStateException": 
						// Flags accumulate onto Unspecified, so one state can set several. For
						// example, 0x001C contains both 0x000C and 0x0014 and sets
						// AccountLockedPiReset and AccountLockedOtpRequired, while 0x0004 alone
						// matches none and leaves Unspecified.
						AuthenticationExceptionStatus status = AuthenticationExceptionStatus.Unspecified;

						if ((detail.AccountState & StateLockedPiReset) == StateLockedPiReset)
						{
							status = status | AuthenticationExceptionStatus.AccountLockedPiReset;
						}
				
						if ((detail.AccountState & StateLockedOtpRequired) == StateLockedOtpRequired)
						{
							status = status | AuthenticationExceptionStatus.AccountLockedOtpRequired;
						}

						if ((detail.AccountState & StateLockedOtpReset) == StateLockedOtpReset)
						{
							status = status | AuthenticationExceptionStatus.AccountLockedOtpReset;
						}

						if ((detail.AccountState & StateInactive) == StateInactive)
						{
							status = status | AuthenticationExceptionStatus.AccountInactive;
						}

						return new AuthenticationException(status, detail.Message, e);

					// Any other Source value, including null, falls back to Unspecified with the
					// server's message.
					default: 
						return new AuthenticationException(AuthenticationExceptionStatus.Unspecified, detail.Message, e);
				}
			}
		}
	}
}
