/*
 * Values are 1, 2, 4, 5 and 6. No member is 3 or 0.
 */
using System;

namespace DorraBex.DataModel.Enums
{
    public enum MaritalStatus
    {
        Divorced = 1,
        Married = 2,
        Separated = 4,
        Single = 5,
        Widowed = 6
    }
}
