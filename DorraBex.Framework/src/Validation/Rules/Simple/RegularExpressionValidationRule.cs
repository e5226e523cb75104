using System;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using DorraBex.Framework.Model;

namespace DorraBex.Framework.Validation.Rules.Simple
{
    public class RegularExpressionValidationRule<T> : SimpleValidationRule<T, string> where T : ModelBase
    {
        private const string RuleName = "Regular Expression Rule";

        private readonly string _errorMessage;
        private readonly Regex _regex;

        public RegularExpressionValidationRule(Expression<Func<T, string?>> selectorExpr, Regex regex, string errorMessage = "Incorrect format") : base(selectorExpr!)
        {
            Name = RuleName;

            if (regex == null)
            {
                throw new ArgumentNullException(nameof(regex), "A Regex must be supplied.");
            }
            // Recreate regex with options included so that the compiled flag is set. 
            _regex = new Regex(@"\A(?:" + regex.ToString() + @")\z", RegexOptions.Compiled | regex.Options);
            _errorMessage = errorMessage;
        }

        protected override bool Validate(string? value)
        {
            if (value is null)
                return true;

            var match = _regex.Match(value);
            // The pattern is wrapped in start and end anchors, so a successful match covers the whole input.
            return match.Success && match.Length == value.Length;
        }

        public override string? ErrorMessage => _errorMessage;
    }
}
