/*
 * Signals a failed registration step, carrying a RegistrationResult and a required description of
 * the action that failed; both constructors refuse a null or empty description with
 * ArgumentException, and the two values are read-only afterwards.
 */
using System;

namespace DorraBex.Registration.Core
{
    public class RegistrationException : Exception
    {
        private RegistrationResult result;

        private string failedAction;




        public RegistrationException(RegistrationResult result, string failedAction, string message) : base(message)
        {
            // This check runs after the base constructor has already taken the message, so an
            // empty failedAction aborts construction with ArgumentException instead of producing
            // this exception.
            if (string.IsNullOrEmpty(failedAction))
            {
                throw new ArgumentException("A description of the failed action must be supplied");
            }
            this.result = result;
            this.failedAction = failedAction;
        }



        public RegistrationException(RegistrationResult result, string failedAction, string message,
            Exception innerException) : base(message, innerException)
        {
            if (string.IsNullOrEmpty(failedAction))
            {
                throw new ArgumentException("A description of the failed action must be supplied");
            }
            this.result = result;
            this.failedAction = failedAction;
        }



        public RegistrationResult Result
        {
            get { return result; }
        }



        public string FailedAction
        {
            get { return failedAction; }
        }
    }
}
