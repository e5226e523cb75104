namespace DorraBex.Framework.Validation.Rules
{
}
