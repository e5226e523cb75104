/*
 * Each entry ties a rule type to a property name and an Input or Output direction, and
 * IRuleMetaData holds a settable list of entries.
 */
using System;
using System.Collections.Generic;

namespace DorraBex.Framework.Model
{
    public enum ModelBaseRuleMetaDataType
    {
        Input, Output
    }

    public struct ModelBaseRuleMetaData
    {
        public Type RuleType;
        public ModelBaseRuleMetaDataType Direction;
        public string PropertyName;
    }

    public interface IRuleMetaData
	{
        List<ModelBaseRuleMetaData> Rules { get; set; }
	}
}
