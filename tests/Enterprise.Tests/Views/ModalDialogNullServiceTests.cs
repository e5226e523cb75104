using System;
using System.Windows.Forms;
using DorraBex.Framework.Services;
using DorraBex.Views;
using Xunit;

namespace Enterprise.Tests.Views
{
    public class ModalDialogNullServiceTests
    {
        private class Dialog : IDialogViewModel
        {
            public string AutomationId { get { return "dialog"; } }
            public event EventHandler CloseRequested { add { } remove { } }
        }

        [Fact]
        public void NoInteraction_AnswersOkToAnyQuestionAndNeverCallsBack()
        {
            IModalDialogService service = new ModalDialogNullService();

            Assert.Equal(DialogResult.OK, service.ShowMessageBox("Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question));

            bool calledBack = false;
            service.ShowContainedDialog(new Dialog(), d => calledBack = true);
            Assert.False(calledBack);
        }
    }
}
