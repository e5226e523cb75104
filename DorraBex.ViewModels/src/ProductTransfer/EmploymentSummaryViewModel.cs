/*
 * Wraps one EmploymentDetails record for the product-transfer employment summary. The employment
 * status is read from and written to that record directly, and whether it shows is decided by the
 * record's own relevance check. Income entry is handed to an IncomeFieldsViewModel built over the
 * same record, so both view models edit one shared object.
 */
using System.Collections.Generic;
using DorraBex.Framework.Model;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.ViewModels.Shared;
using DorraBex.Utilities.StringUtils;

namespace DorraBex.ViewModels.ProductTransfer
{
    public class EmploymentSummaryViewModel : ViewModelBase
    {
        public EmploymentSummaryViewModel(EmploymentDetails model) : base(model)
        {
            // _model must be assigned before the next line, because the income child is built from
            // it and would otherwise receive null.
            _model = model;

            // The assignment goes through the Income setter, so _income holds whatever
            // RegisterChildViewModel hands back rather than the instance created here.
            Income = RegisterChildViewModel(new IncomeFieldsViewModel(_model, false), () => Income);
        }

        private readonly EmploymentDetails _model;
        private IncomeFieldsViewModel _income;

        /// <summary>
        /// EmploymentStatus-ref
        /// </summary>
        [Passthrough("")]
        [Label("Employment Status")]
        public EmploymentStatus? EmploymentStatus
        {
            get => _model.EmploymentStatus;
            set => _model.EmploymentStatus = value;
        }

        /// <summary>
        /// Not cached: every read asks the record whether the EmploymentStatus property is
        /// relevant, so the answer follows the record's current state.
        /// </summary>
        public bool? EmploymentStatusVisible =>
            _model.IsRelevant(StringFrom.Expr(() => EmploymentStatus));

        /// <summary>
        /// A new list is built on every read, so bindings get a fresh instance each time. It offers
        /// five statuses, and benefits and the other statuses are not among them; a model already holding
        /// another value will not match any entry.
        /// </summary>
        public List<KeyValuePair<EmploymentStatus, string>> EmploymentStatusItemSource => new List<KeyValuePair<EmploymentStatus, string>>
                {
                    new KeyValuePair<EmploymentStatus, string>(DataModel.Enums.EmploymentStatus.EmployedFullTime, DataModel.Enums.EmploymentStatus.EmployedFullTime.GetEnumDescription()),
                    new KeyValuePair<EmploymentStatus, string>(DataModel.Enums.EmploymentStatus.EmployedPartTime, DataModel.Enums.EmploymentStatus.EmployedPartTime.GetEnumDescription()),
                    new KeyValuePair<EmploymentStatus, string>(DataModel.Enums.EmploymentStatus.OnContract, DataModel.Enums.EmploymentStatus.OnContract.GetEnumDescription()),
                    new KeyValuePair<EmploymentStatus, string>(DataModel.Enums.EmploymentStatus.SelfEmployed, DataModel.Enums.EmploymentStatus.SelfEmployed.GetEnumDescription()),
                    new KeyValuePair<EmploymentStatus, string>(DataModel.Enums.EmploymentStatus.Retired, DataModel.Enums.EmploymentStatus.Retired.GetEnumDescription()),
                };

        /// <summary>
        /// Income-ref
        /// </summary>
        public IncomeFieldsViewModel Income
        {
            get => _income;
            // SetField receives the backing field by reference together with the property
            // expression, so assignments go through the base class rather than writing _income
            // directly.
            set => SetField(ref _income, value, () => Income);
        }

        /// <summary>
        /// Left empty, so changes to this view model's own properties trigger no extra work here.
        /// </summary>
        protected override void HandleLocalPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
        }
    }
}
