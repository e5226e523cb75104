using System;
using Microsoft.Web.Services3.Design;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Security;


namespace DorraBex.Security.WebServices
{
	/// <summary>
	/// Enables a web service client to negotiate and security services policy.
	/// </summary>
	public sealed class NrSecurityTokenAssertion : PolicyAssertion
	{
		/// <summary>
		/// Both actors default to empty, and the setters reject null.
		/// </summary>
		private string serviceActor;
		private string clientActor;

		/// <summary>
		/// Initialises a new instance of the class.
		/// </summary>
		public NrSecurityTokenAssertion()
		{
			this.serviceActor = string.Empty;
			this.clientActor = string.Empty;
		}

		/// <summary>
		/// Creates the filter required for the input pipeline of a client web service.
		/// </summary>
		/// <param name="context">Filter creation context.</param>
		/// <returns>Soap filter.</returns>
		public override SoapFilter CreateClientInputFilter(FilterCreationContext context)
		{
			// Client side only. The service-side creators throw NotSupportedException.
			return new ClientInputFilter(this);
		}

		/// <summary>
		/// Creates the filter required for the output pipeline of a client web service.
		/// </summary>
		/// <param name="context">Filter creation context.</param>
		/// <returns>Soap filter.</returns>
		public override SoapFilter CreateClientOutputFilter(FilterCreationContext context)
		{
			return new ClientOutputFilter(this);
		}

		/// <summary>
		/// Service side input filters are not supported.
		/// </summary>
		/// <param name="context">Filter creation context.</param>
		/// <returns>Soap filter.</returns>
		public override SoapFilter CreateServiceInputFilter(FilterCreationContext context)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Service side output filters are not supported.
		/// </summary>
		/// <param name="context">Filter creation context.</param>
		/// <returns>Soap filter.</returns>
		public override SoapFilter CreateServiceOutputFilter(FilterCreationContext context)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets or sets the service actor, with whom we will perform 
		/// the secure timestamp exchange.
		/// </summary>
		public string ServiceActor
		{
			get { return serviceActor; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				serviceActor = value;
			}
		}

		/// <summary>
		/// Gets or sets the client actor, the actor with whom we will perform
		/// the secure timestamp exchange.
		/// </summary>
		public string ClientActor
		{
			get { return clientActor; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				clientActor = value;
			}
		}

		#region ClientInputFilter
		class ClientInputFilter : ReceiveSecurityFilter
		{
			/// <summary>
			/// Passes serviceActor for both actor arguments.
			/// </summary>
			public ClientInputFilter(NrSecurityTokenAssertion assertion)
				: base(assertion.serviceActor, true, assertion.serviceActor)
			{ }

			public override void ValidateMessageSecurity(SoapEnvelope envelope, Microsoft.Web.Services3.Security.Security security)
			{
			}
		}
		#endregion

		#region ClientOutputFilter
		class ClientOutputFilter : SendSecurityFilter
		{
			/// <summary>
			/// Passes serviceActor first and clientActor third.
			/// </summary>
			public ClientOutputFilter(NrSecurityTokenAssertion assertion)
				: base(assertion.serviceActor, true, assertion.clientActor)
			{ }

			public override void SecureMessage(SoapEnvelope envelope, Microsoft.Web.Services3.Security.Security security)
			{
				// Add token to SOAP request
				NrSecurityToken token = new NrSecurityToken();
				// A new token per message gives each request a fresh authenticator and a
				// 300-second token lifetime. The header timestamp set below lives 86400 seconds.
				security.Tokens.Add(token);

				// Require receiving parties to understand the security header
				security.MustUnderstand = true;

				// Set time to live
				security.Timestamp.TtlInSeconds = 24 * 3600;
			}

			/// <summary>
			/// Processes the message.
			/// </summary>
			public override SoapFilterResult ProcessMessage(SoapEnvelope envelope)
			{
				return base.ProcessMessage(envelope);
			}
		}
		#endregion
	}
}
