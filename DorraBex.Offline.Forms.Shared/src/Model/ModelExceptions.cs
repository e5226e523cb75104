/*
 * Builds, without throwing, the model's exceptions: a NotSupportedException naming a type, and a
 * DataItemNotFound whose message ends with the node path, e.g. "data/title".
 */
using System;

namespace DorraBex.Offline.Forms.Shared.Model
{
    class ModelExceptions
    {
        private ModelExceptions()
        {
        }

        internal static NotSupportedException TypeNotSupported(Type t)
        {
            return new NotSupportedException("This operation is not supported for a class of type: " + t.Name);
        }

        internal static DataItemNotFound ItemNotFound(string nodeName)
        {
            return new DataItemNotFound(String.Format("data/{0}", nodeName));
        }
    }
}
