using System.Windows;

namespace DorraBex.Framework.Validation
{
	using Model;
	using RuleEngine;
	using Services;
}
