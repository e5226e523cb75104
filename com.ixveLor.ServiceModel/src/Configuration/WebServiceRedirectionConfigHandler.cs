/*
 * Turns an XML configuration section into a redirection configuration seeded from the parent
 * section's object. It applies an optional integer timeout and adds one path-to-URI redirection
 * for each serviceRedirection child.
 */
namespace com.ixveLor.ServiceModel.Configuration
{
	using System;
	using System.Configuration;
	using System.Xml;

	public class WebServiceRedirectionConfigHandler : IConfigurationSectionHandler
	{
		public WebServiceRedirectionConfigHandler()
		{
		}

		public object Create(object parent, object configContext, XmlNode section)
		{
			WebServiceRedirectionConfig config = new WebServiceRedirectionConfig(parent as WebServiceRedirectionConfig);
			XmlAttribute timeoutAttribute = section.Attributes != null ? section.Attributes["timeout"] : null;
			int timeout;
			// A missing or non-integer timeout is skipped without error; only a successfully
			// parsed value sets the override.
			if (timeoutAttribute != null && int.TryParse(timeoutAttribute.Value, out timeout))
			{
				config.SetTimeoutOverride(timeout);
			}

			XmlNodeList redirectionNodes = section.SelectNodes("serviceRedirection");
			foreach (XmlNode redirectionNode in redirectionNodes)
			{
				string path = ConfigHandlerXmlUtility.GetAndRemoveStringAttribute(redirectionNode, "path", true);
				Uri redirectUri;
				XmlAttribute redirectUriAttribute = ConfigHandlerXmlUtility.GetAndRemoveAttribute(redirectionNode, "redirectUri", true);
				try
				{
					redirectUri = new Uri(redirectUriAttribute.Value);
				}
				catch (Exception ex)
				{
					// Passing the attribute lets the configuration error point at the offending
					// redirectUri.
					throw new ConfigurationErrorsException("Invalid uri specified.", ex, redirectUriAttribute);
				}
				// Runs after path and redirectUri are taken off the node, so only leftover
				// attributes are flagged as unknown.
				ConfigHandlerXmlUtility.CheckForUnknownAttributes(redirectionNode);
				config.AddRedirection(path, redirectUri);
			}
			return config;
		}
	}
}
