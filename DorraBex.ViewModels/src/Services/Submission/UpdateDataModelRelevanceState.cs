namespace DorraBex.ViewModels.Services.Submission
{
    using System;
    using DataModel;
    using DataModel.BusinessRules.Factories;
    using DataModel.RelevanceRules.Factories;
    using DataModel.ValidationRules.Factories;
    using Framework.RuleEngine;

    /// <summary>
    /// Works the form's relevance out again for its form type (an illustration copy holds only what
    /// an illustration needs), by binding the rules to it, so only relevant data is sent.
    /// </summary>
    internal class UpdateDataModelRelevanceState : IFormSubmissionHandler
    {
        public void Handle(FormSubmissionContext context)
        {
            var model = context.FormModel as ProductTransferDataModel;
            if (model == null)
                throw new ArgumentException(string.Format("Unable to determine the rules of model type {0}",
                    context.FormModel.GetType().Name));

            var relevanceRules = RelevanceRulesFactory.GetRules(model);
            relevanceRules.AddRange(BusinessRulesFactory.GetRules(model));
            RuleEngine.BindAndMonitor(model, relevanceRules, ValidationRulesFactory.GetRules(model));
        }
    }
}
