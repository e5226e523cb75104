/*
 * Exception for a missing data item, whose name is added to the message.
 */
using System;

namespace DorraBex.Offline.Forms.Shared.Model
{
    public class DataItemNotFound : ApplicationException
    {
        internal DataItemNotFound(string dataItem)
            : base("The data item could not be found: " + dataItem)
        {
        }
    }
}
