using System.ComponentModel;
using DorraBex.Utilities.Attributes;

namespace DorraBex.DataModel.Enums
{
    /// <summary>
    /// Display order comes from the Order attribute, not from the numeric value, so renumbering
    /// Order reorders the list without changing stored values.
    /// </summary>
    public enum EmploymentStatus
    {
        [Order(1), Description("Employed full time")]
        EmployedFullTime = 7,
        [Order(2), Description("Employed part time")]
        EmployedPartTime = 8,
        [Order(3), Description("Self-employed")]
        SelfEmployed = 9,
        /// <summary>
        /// The view models' names for statuses this enum's lists do not offer (ReadOnly): a business
        /// owner's employer address is the trading address.
        /// </summary>
        [Order(3), Description("Business owner"), ReadOnly(true)]
        BusinessOwner = 16,
        [Order(3), Description("Self-employed (freelance)"), ReadOnly(true)]
        SelfEmployedFreelance = 17,
        [Order(4), Description("Contract")]
        OnContract = 6,
        [Order(5), Description("Homemaker")]
        Homemaker = 13,
        [Order(6), Description("Benefits")]
        Benefits = 14,
        [Order(7), Description("Unemployed")]
        Unemployed = 12,
        [Order(8), Description("Student")]
        Student = 10,
        [Order(9), Description("Retired")]
        Retired = 3,
        /// <summary>
        /// Other keeps the highest Order so it is listed last, and its value 99 sits apart from the
        /// real statuses.
        /// </summary>
        [Order(10), Description("Other")]
        Other = 99,
        /// <summary>
        /// For an employment whose income is not needed (an over-budget straight balance swap).
        /// </summary>
        [Order(11), Description("Not applicable")]
        NotApplicable = 15,
    }
}
