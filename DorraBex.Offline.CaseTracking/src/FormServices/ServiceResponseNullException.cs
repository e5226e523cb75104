/*
 * Exception that carries only a message, passed to the base Exception.
 */
using System;

namespace DorraBex.Offline.CaseTracking.FormServices
{
    public class ServiceResponseNullException : Exception
    {
        public ServiceResponseNullException(string msg) : base(msg)
        {
        }
    }
}
