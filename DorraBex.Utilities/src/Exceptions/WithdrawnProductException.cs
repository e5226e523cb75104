/*
 * Declares an exception that carries a message and passes both message and inner cause to
 * Exception.
 */
using System;

namespace DorraBex.Utilities.Exceptions
{
    public class WithdrawnProductException : Exception
    {
        public WithdrawnProductException (string message, Exception cause) : base(message, cause)
        {
        }
    }
}
