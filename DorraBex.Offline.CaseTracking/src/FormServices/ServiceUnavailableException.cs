/*
 * Exception that carries only a message, passed to the base Exception.
 */
using System;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    public class ServiceUnavailableException : Exception
    {
        public ServiceUnavailableException(string msg) : base(msg)
        {
        }
    }
}
