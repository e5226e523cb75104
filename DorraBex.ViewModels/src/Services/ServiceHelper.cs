using System;
using DorraBex.RemoteServices.IntermediaryPlatform;
using DorraBex.Utilities.Logging;

namespace DorraBex.ViewModels.Services
{
    /// <summary>
    /// Calls a remote service, turning a failed call into a response that carries the exception.
    /// A rejection from the intermediary platform is an answer rather than a failure, so it is
    /// passed on to the caller.
    /// </summary>
    public static class ServiceHelper
    {
        public static ServiceResponse<T> Call<T>(Func<T> serviceCall)
        {
            return Call(serviceCall, null);
        }

        /// <summary>
        /// The failure handler, when given, is told of a failed call after it is logged.
        /// </summary>
        public static ServiceResponse<T> Call<T>(Func<T> serviceCall, Action<Exception> failureHandler)
        {
            if (serviceCall == null)
            {
                throw new ArgumentNullException("serviceCall");
            }

            try
            {
                return new ServiceResponse<T> { Result = serviceCall() };
            }
            catch (IntermediaryPlatformException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logging.Log.Error("Service call failed", ex);
                if (failureHandler != null)
                {
                    failureHandler(ex);
                }

                return new ServiceResponse<T> { Exception = ex };
            }
        }

        public class ServiceResponse<T>
        {
            public T Result { get; set; }

            public Exception Exception { get; set; }

            public bool HasException
            {
                get { return Exception != null; }
            }
        }
    }
}
