/*
 * Exposes RuleMetaData entries as a ReadOnlyCollection, so callers can read them but cannot add or
 * remove any.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DorraBex.Framework.RuleEngine
{
    using DorraBex.Framework.Model;

    public interface IRuleEngineMetaData
	{
        ReadOnlyCollection<RuleMetaData> RulesMetaData { get; }
	}
}
