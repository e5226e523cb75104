using System.Windows;

namespace DorraBex.Framework.Validation
{
    using Framework.Validation.Attributes;
    using Model;
    using RuleEngine;
    using DorraBex.Framework.Validation.Rules;
}
