/*
 * A header name and its value array, both set only in the constructor. The array is returned
 * as-is, so callers can still change its elements.
 */
namespace DorraBex.SecureMessaging
{
    public class MessageHeader
    {
        private string name;

        public string Name
        {
            get { return name; }
        }
        private string[] values;

        public string[] Values
        {
            get { return values; }
        }

        public MessageHeader(string headerName, string[] headerValues)
        {
            name = headerName;
            values = headerValues;
        }
    }
}
