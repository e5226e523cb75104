/*
 * Bit flags for illustration kinds; Residential | BuyToLet equals 3.
 */
namespace DorraBex.Shared.Utilities.Enums
{
    using System;

    [Flags]
    public enum IllustrationType
    {
        Unknown = 0,
        Residential = 1,
        BuyToLet = 1 << 1,
    }
}
