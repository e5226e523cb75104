/*
 * Lets an object expose its form metadata through one read-only property.
 */
namespace DorraBex.DataModel
{
    public interface IExposeMetadata
    {
        FormMetadata Metadata { get; }
    }
}
