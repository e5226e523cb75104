/*
 * A deep-copy contract, plus a typed variant that narrows the result.
 */
namespace DorraBex.Utilities
{
    public interface IDeepCloneable
    {
        object DeepClone();
    }

    public interface IDeepCloneable<out T> : IDeepCloneable
    {
        new T DeepClone();
    }
}
