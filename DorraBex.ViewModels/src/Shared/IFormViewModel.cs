/*
 * Describes a form screen to the other view models: its names, application number, tabs, metadata
 * and data model, plus its validation, relevance and business rules and a settable RuleEngine.
 * CloseRequested asks the host to close the form, and HandleFormClosing receives the Windows Forms
 * closing arguments, whose Cancel flag can stop the close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DorraBex.DataModel;
using DorraBex.Framework.Model;
using DorraBex.Framework.Relevance.Rules;
using DorraBex.Framework.RuleEngine;
using DorraBex.Framework.Validation.Rules;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.Shared
{
    public interface IFormViewModel
    {
        string FormName { get; }
        string FormTitle { get; }
        string ApplicationNumber { get; }
        string ApplicationNumberText { get; }
        string IntermediarySupport { get; }

        bool IsClosingOrClosed { get; }

        MainTabsViewModel MainTabs { get; }

        FormMetadata Metadata { get; }

        ModelBase DataModel { get; }

        ICollection<IValidationRule> ValidationRules { get; }
        IEnumerable<IRelevanceRule> RelevanceRules { get; }

        IEnumerable<IBusinessRule> BusinessRules { get; }

        RuleEngine RuleEngine { get; set; }

        event Action CloseRequested;

        void HandleFormClosing(FormClosingEventArgs args);
    }
}
