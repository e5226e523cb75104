/*
 * Enumerates the kinds of legacy XML data node, with None as zero.
 */
namespace DorraBex.DataModel.LegacyIntegration.Attributes.Mapping
{
    public enum LegacyXmlDataNodeType
    {
        None = 0,
        Text = 1,
        Value = 2
    }
}
