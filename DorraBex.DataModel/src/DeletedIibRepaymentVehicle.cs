/*
 * A RepaymentVehicle subclass whose values come from another vehicle through CopyFrom, and which
 * always reports that it has no errors.
 */
using DorraBex.Framework.Model;

namespace DorraBex.DataModel
{
    public class DeletedIibRepaymentVehicle : RepaymentVehicle
    {
        public DeletedIibRepaymentVehicle(ModelBase parent) : base(parent)
        {
        }

        /// <summary>
        /// HasErrors is fixed at false, so the inherited rules never flag this object, whatever
        /// values CopyFrom brings in.
        /// </summary>
        public override bool HasErrors => false;

        /// <summary>
        /// Assigns twelve properties from the source, the three Iib ones included, and leaves every
        /// other member as it is. A null source throws NullReferenceException on the first read.
        /// </summary>
        public void CopyFrom(RepaymentVehicle sourceRepaymentVehicle)
        {
            IibIdentifier = sourceRepaymentVehicle.IibIdentifier;
            IsIibOriginated = sourceRepaymentVehicle.IsIibOriginated;
            IibOrderingPriority = sourceRepaymentVehicle.IibOrderingPriority;
            Whose = sourceRepaymentVehicle.Whose;
            Type = sourceRepaymentVehicle.Type;
            Provider = sourceRepaymentVehicle.Provider;
            Value = sourceRepaymentVehicle.Value;
            MonthlyContribution = sourceRepaymentVehicle.MonthlyContribution;
            PolicyNumber = sourceRepaymentVehicle.PolicyNumber;
            DeclaredMaturityAmount = sourceRepaymentVehicle.DeclaredMaturityAmount;
            StartDate = sourceRepaymentVehicle.StartDate;
            MaturityDate = sourceRepaymentVehicle.MaturityDate;
        }
    }
}
