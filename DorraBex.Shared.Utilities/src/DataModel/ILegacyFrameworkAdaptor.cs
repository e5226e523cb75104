/*
 * Contract whose single method returns an error string for an XPath.
 */
namespace DorraBex.Shared.Utilities.DataModel
{
    public interface ILegacyFrameworkAdaptor
    {
        string GetError(string xpath);
    }
}
