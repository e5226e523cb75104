// Stand-in for the WSE 3.0 library (Microsoft.Web.Services3): the security element of the
// microsoft.web.services3 section, with its timing settings (300 seconds each by default).
using System.Configuration;

namespace Microsoft.Web.Services3.Security.Configuration
{
	public class SecurityConfiguration : ConfigurationElement
	{
		private static readonly ConfigurationProperty defaultTtl = new ConfigurationProperty("defaultTtlInSeconds", typeof(DefaultTtlConfigElement), null, ConfigurationPropertyOptions.None);
		private static readonly ConfigurationProperty timeTolerance = new ConfigurationProperty("timeToleranceInSeconds", typeof(TimeToleranceConfigElement), null, ConfigurationPropertyOptions.None);
		private static readonly ConfigurationPropertyCollection properties = new ConfigurationPropertyCollection { defaultTtl, timeTolerance };

		protected override ConfigurationPropertyCollection Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// Lifetime given to outgoing messages' timestamps.
		/// </summary>
		internal DefaultTtlConfigElement DefaultTtlInSeconds
		{
			get { return (DefaultTtlConfigElement)this[defaultTtl]; }
		}

		/// <summary>
		/// Clock difference allowed when checking incoming messages' timestamps.
		/// </summary>
		internal TimeToleranceConfigElement TimeToleranceInSeconds
		{
			get { return (TimeToleranceConfigElement)this[timeTolerance]; }
		}
	}

	/// <summary>
	/// An element holding a number of seconds in its value attribute.
	/// </summary>
	public abstract class SecondsConfigElement : ConfigurationElement
	{
		private static readonly ConfigurationProperty value = new ConfigurationProperty("value", typeof(int), 300, ConfigurationPropertyOptions.None);
		private static readonly ConfigurationPropertyCollection properties = new ConfigurationPropertyCollection { value };

		protected override ConfigurationPropertyCollection Properties
		{
			get { return properties; }
		}

		internal int Value
		{
			get { return (int)this[value]; }
		}
	}

	public class DefaultTtlConfigElement : SecondsConfigElement
	{
	}

	public class TimeToleranceConfigElement : SecondsConfigElement
	{
	}
}
