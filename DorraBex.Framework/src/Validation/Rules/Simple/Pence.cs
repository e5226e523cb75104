/*
 * A three-valued setting, and a default-initialised Pence is Optional because Optional is its zero
 * value.
 */
namespace DorraBex.Framework.Validation.Rules.Simple
{
    public enum Pence
    {
        Optional,
        Required,
        None
    }
}
