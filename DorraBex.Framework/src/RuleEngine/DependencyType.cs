/*
 * Internal enum whose two members match ModelBaseRuleMetaDataType's Input and Output.
 */
namespace DorraBex.Framework.RuleEngine
{
    using Framework.Model;

    enum DependencyType
    {
        Input,
        Output
    }
}
