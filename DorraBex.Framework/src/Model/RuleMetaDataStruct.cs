/*
 * Plain data structs that describe which rule types read or write which model properties, with one
 * list of per-property entries for each rule.
 */
using System;
using System.Collections.Generic;

namespace DorraBex.Framework.Model
{
    public struct RuleMetaData
    {
        public Type RuleType { get; set; }
        /// <summary>
        /// Copying a RuleMetaData copies only this list reference, so every copy shares the same
        /// list.
        /// </summary>
        public List<RulePropertyMetaData> PropertyMetaData { get; set; }
    }

    public struct RulePropertyMetaData
    {
        public string NameOnDataModel { get; set; }
        public string NameOnRule { get; set; }
        public Type PropertyType { get; set; }
        public Type RuleType { get; set; }
        /// <summary>
        /// Unlike its siblings this is a public field; it marks the entry as an input or an output
        /// of the rule.
        /// </summary>
        public ModelBaseRuleMetaDataType Direction;
    }
}
