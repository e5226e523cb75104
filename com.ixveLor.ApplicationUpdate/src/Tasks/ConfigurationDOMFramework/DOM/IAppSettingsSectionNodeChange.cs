/*
 * Contract for an XML-serializable change applied to a Configuration object.
 */
using System.Configuration;
using System.Xml.Serialization;

namespace com.ixveLor.ApplicationUpdate.Tasks.ConfigurationDOMFramework.DOM
{
	public interface IAppSettingsSectionNodeChange: IXmlSerializable
	{
		void Apply(System.Configuration.Configuration configuration);
	}
}
