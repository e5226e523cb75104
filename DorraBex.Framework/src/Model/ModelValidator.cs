/*
 * Holds a static, generic Validate entry point restricted to ModelBase-derived models.
 */
namespace DorraBex.Framework.Model
{
    internal static class ModelValidator
    {
        internal static void Validate<T>(T model)
            where T : ModelBase
        {
        }
    }
}
