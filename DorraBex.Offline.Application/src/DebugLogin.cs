/*
 * Logs in without user input by answering each step of a LoginWorkflow with a username, password
 * and three security answers read from SystemOptions. Login creates and starts the workflow, which
 * then calls Handle once per activity. Handle answers password requests and security questions,
 * and it ends the process on a failure notice. When the workflow reports completion, LoginComplete
 * is raised and the workflow is disposed and cleared. CanLogin reports whether all five configured
 * values are non-empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DorraBex.Security.Login.Workflow;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Application
{
    public class DebugLogin : IWorkflowActivityHandler
    {
        /// <summary>
        /// Field initializers run once per instance, so these values are copied from SystemOptions
        /// when the object is constructed.
        /// </summary>
        private string _username = SystemOptions.DebugLoginUsername;
        private string _password = SystemOptions.DebugLoginPassword;
        private string _answer1 = SystemOptions.DebugLoginAnswer1;
        private string _answer2 = SystemOptions.DebugLoginAnswer2;
        private string _answer3 = SystemOptions.DebugLoginAnswer3;

        private LoginWorkflow _workflow;


        public event EventHandler LoginComplete;


        public bool CanLogin()
        {
            // Returns false if any one of the five values is null or empty, so a single missing
            // answer is enough to fail.
            return !string.IsNullOrEmpty(_username) &&
                   !string.IsNullOrEmpty(_password) &&
                   !string.IsNullOrEmpty(_answer1) &&
                   !string.IsNullOrEmpty(_answer2) &&
                   !string.IsNullOrEmpty(_answer3);
        }

        public void Login()
        {
            _workflow = new LoginWorkflow(this);
            // The handler is attached before Start, so a completion raised during Start is still
            // received.
            _workflow.LoginComplete += WorkflowLoginComplete;
            _workflow.Start();
        }


        public void Handle(IWorkflowActivity currentActivity)
        {
            // User Password
            if (currentActivity is RequestUserPassword)
            {
                ((RequestUserPassword)currentActivity).RespondWithUserPassword(_username, _password);
                return;
            }

            // Security Answers
            if (currentActivity is PersonalInfoRequest)
            {
                PersonalInfoRequest currentActivityAsPersonalInfoRequest = currentActivity as PersonalInfoRequest;

                // The workflow identifies each security question by a code. Codes Q001, Q002 and
                // Q003 map to the first, second and third configured answer.
                var questionMap = new Dictionary<string, string>() {
                    { "Q001", _answer1 },
                    { "Q002", _answer2 },
                    { "Q003", _answer3 }
                };

                // A question code other than the three in the map makes the dictionary indexer
                // throw KeyNotFoundException.
                currentActivityAsPersonalInfoRequest.RespondWithAnswer(questionMap[currentActivityAsPersonalInfoRequest.Question]);
                return;
            }


            // Failure
            if (currentActivity is OperationFailedNotification)
            {
                var notification = (OperationFailedNotification)currentActivity;
                var exceptionString = "Login Failed with exception :\n\n" + notification.Exception;
                MessageBox.Show(exceptionString);
                // MessageBox.Show blocks until the message is dismissed, and then the process ends
                // with exit code 1.
                Environment.Exit(1);
                return;
            }


            // Not handled
            Console.WriteLine("'{0}' is not handled in the debug login: {0}", currentActivity.GetType());
        }


        private void WorkflowLoginComplete(object sender, EventArgs e)
        {
            // The finally block disposes and clears the workflow even if a LoginComplete
            // subscriber throws, and the exception still reaches the caller.
            try
            {
                OnLoginComplete();
            }
            finally
            {
                _workflow.Dispose();
                _workflow = null;
            }
        }

        protected virtual void OnLoginComplete()
        {
            // The delegate is copied to a local first, so a subscriber that detaches between the
            // null check and the call cannot cause a null invocation.
            EventHandler handler = LoginComplete;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
