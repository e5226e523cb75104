/*
 * Holds a pair of field names, one in KfiField and one in FormField, with three flags and an error
 * text; all fields are internal, so only this assembly reads them.
 */
namespace DorraBex.Offline.Forms.Shared
{
    public struct MaterialChange
    {
        internal string KfiField;
        internal string FormField;
        internal bool UseValue;
        internal bool UseInt;
        internal bool NullEqualsZero;
        internal string Error;

        public MaterialChange(string kfi, string form, bool isValue, bool isInt, string error)
        {
            KfiField = kfi;
            FormField = form;
            UseValue = isValue;
            UseInt = isInt;
            // The five-argument form leaves NullEqualsZero false.
            NullEqualsZero = false;
            // The error is kept with a leading comma, so "x" is stored as ",x".
            Error = "," + error;
        }
        public MaterialChange(string kfi, string form, bool isValue, bool isInt, bool nullEqualsZero, string error)
        {
            KfiField = kfi;
            FormField = form;
            UseValue = isValue;
            UseInt = isInt;
            NullEqualsZero = nullEqualsZero;
            Error = "," + error;
        }
    }

   
}
