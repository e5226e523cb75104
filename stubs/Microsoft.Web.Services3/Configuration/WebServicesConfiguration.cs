// Stand-in for the WSE 3.0 library (Microsoft.Web.Services3): the microsoft.web.services3
// configuration section, of which only the security element is modelled.
using System.Configuration;
using Microsoft.Web.Services3.Security.Configuration;

namespace Microsoft.Web.Services3.Configuration
{
	public class WebServicesConfiguration : ConfigurationSection
	{
		private const string SectionName = "microsoft.web.services3";

		private static readonly ConfigurationProperty security = new ConfigurationProperty("security", typeof(SecurityConfiguration), null, ConfigurationPropertyOptions.None);
		private static readonly ConfigurationPropertyCollection properties = new ConfigurationPropertyCollection { security };

		protected override ConfigurationPropertyCollection Properties
		{
			get { return properties; }
		}

		/// <summary>
		/// The security settings of the application's configuration, or the defaults when it has
		/// no microsoft.web.services3 section.
		/// </summary>
		public static SecurityConfiguration SecurityConfiguration
		{
			get
			{
				WebServicesConfiguration section = ConfigurationManager.GetSection(SectionName) as WebServicesConfiguration ?? new WebServicesConfiguration();
				return (SecurityConfiguration)section[security];
			}
		}
	}
}
