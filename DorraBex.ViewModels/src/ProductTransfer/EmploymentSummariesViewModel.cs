/*
 * Groups the employment summary view models of a collection of applicants under the shared
 * one-of-many base, marks the set as fixed-size with an "Applicant " status prefix, and reports
 * relevance and errors as the combined state of its child view models.
 */
using System;
using System.Collections.Specialized;
using DorraBex.DataModel;
using DorraBex.Framework.Interfaces;
using DorraBex.Framework.Model;
using DorraBex.ViewModels.Shared;
using System.Linq;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class EmploymentSummariesViewModel : OneOfManyViewModel<Applicant, EmploymentSummaryViewModel>
    {
        public EmploymentSummariesViewModel(ModelCollection<Applicant> dataContext, Func<Applicant, EmploymentSummaryViewModel> factoryMethod) : base(dataContext, factoryMethod)
        {
            IsFixedSize = true;
            StatusTextPrefix = "Applicant ";
        }

        /// <summary>
        /// True when at least one child summary is relevant, and false when there are no children.
        /// </summary>
        public override bool HasRelevance
        {
            get
            {
                return ViewModels.Any(vm => vm.Value.HasRelevance);
            }
        }

        /// <summary>
        /// Any single child with errors marks the whole group as having errors.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                return ViewModels.Any(vm => vm.Value.HasErrors);
            }
        }

        /// <summary>
        /// Left empty, so changes to the applicant collection trigger no extra handling at this
        /// level.
        /// </summary>
        protected override void HandleLocalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        { }
    }
}
