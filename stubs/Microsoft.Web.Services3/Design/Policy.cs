// Stand-in for the WSE 3.0 library (Microsoft.Web.Services3): a policy, the list of assertions
// whose client filters a WebServicesClientProtocol runs over each message.
using System.Collections.ObjectModel;

namespace Microsoft.Web.Services3.Design
{
	public class Policy
	{
		private readonly Collection<PolicyAssertion> assertions = new Collection<PolicyAssertion>();

		public Collection<PolicyAssertion> Assertions
		{
			get { return assertions; }
		}

		/// <summary>
		/// Runs each assertion's client output filter over an outgoing envelope, in order.
		/// </summary>
		internal void ProcessClientOutput(SoapEnvelope envelope)
		{
			FilterCreationContext context = new FilterCreationContext();
			foreach (PolicyAssertion assertion in assertions)
			{
				SoapFilter filter = assertion.CreateClientOutputFilter(context);
				if (filter != null && filter.ProcessMessage(envelope) == SoapFilterResult.Terminate)
					return;
			}
		}

		/// <summary>
		/// Runs the client input filters over an incoming envelope, last assertion first.
		/// </summary>
		internal void ProcessClientInput(SoapEnvelope envelope)
		{
			FilterCreationContext context = new FilterCreationContext();
			for (int i = assertions.Count - 1; i >= 0; i--)
			{
				SoapFilter filter = assertions[i].CreateClientInputFilter(context);
				if (filter != null && filter.ProcessMessage(envelope) == SoapFilterResult.Terminate)
					return;
			}
		}
	}

	public abstract class PolicyAssertion
	{
		public abstract SoapFilter CreateClientInputFilter(FilterCreationContext context);
		public abstract SoapFilter CreateClientOutputFilter(FilterCreationContext context);
		public abstract SoapFilter CreateServiceInputFilter(FilterCreationContext context);
		public abstract SoapFilter CreateServiceOutputFilter(FilterCreationContext context);
	}

	/// <summary>
	/// Passed to an assertion when its filters are made.
	/// </summary>
	public class FilterCreationContext
	{
	}
}
