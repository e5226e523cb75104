/*
 * Two values, 1 and 2. The default 0 matches neither member.
 */
namespace DorraBex.DataModel.Enums
{
    public enum Gender
    {
        Male = 1,
        Female = 2
    }
}
