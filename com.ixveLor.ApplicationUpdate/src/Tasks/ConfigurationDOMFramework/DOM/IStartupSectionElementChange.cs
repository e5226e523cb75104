/*
 * Contract for an XML-serializable change applied to a given ConfigurationSection.
 */
using System.Configuration;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
	public interface IStartupSectionElementChange: IXmlSerializable
	{
		void Apply(ConfigurationSection startupSection);
	}
}
