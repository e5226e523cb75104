/*
 * Honorifics with no attributes, so any display text must come from the member names. Values skip
 * numbers such as 11, 13 and 20, which cast to unnamed values.
 */
namespace DorraBex.DataModel.Enums
{
    public enum Title
    {
        Mr = 1,
        Mrs = 2,
        Miss = 3,
        Ms = 4,
        Bish = 5,
        Brig = 6,
        Capt = 7,
        Cllr = 8,
        Col = 9,
        Comm = 10,
        Dr = 12,
        Flt = 14,
        Gen = 16,
        Jdge = 18,
        Lady = 19,
        Lord = 22,
        Mstr = 23,
        Prof = 28,
        Rev = 29,
        Sgt = 30,
        Sir = 31,
        Vis = 32
    }
}
