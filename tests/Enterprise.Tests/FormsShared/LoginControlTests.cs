/*
 * Drives the shared login control's password-change fields as a user would: text goes into the new
 * password and confirmation boxes, and the control's error provider is read for each box after
 * every change.
 */
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared.Login;
using Xunit;

namespace Enterprise.Tests.FormsShared
{
    public class LoginControlTests
    {
        /// <summary>
        /// Reaches the control's protected error provider and child controls. Both helpers search
        /// nested controls and take the first match, so a misspelt name throws instead of passing.
        /// </summary>
        private class TestLoginControl : LoginControl
        {
            public string ErrorOf(string controlName)
            {
                return errorProvider.GetError(Controls.Find(controlName, true)[0]);
            }

            public void Type(string controlName, string text)
            {
                Controls.Find(controlName, true)[0].Text = text;
            }
        }

        [Fact]
        public void NewPassword_MustMeetThePolicy_AndTheConfirmationMustMatchIt()
        {
            using (var login = new TestLoginControl())
            {
                login.Type("newPasswordText", "short");
                Assert.NotEqual(string.Empty, login.ErrorOf("newPasswordText"));

                login.Type("newPasswordText", "Abcdefg1");
                Assert.Equal(string.Empty, login.ErrorOf("newPasswordText"));

                // The confirmation is compared with the new password typed earlier, so this step
                // depends on the order above.
                login.Type("confirmPasswordText", "Abcdefg2");
                Assert.Equal("Your 'Password' and 'Password' confirmation do not match, please re-enter.", login.ErrorOf("confirmPasswordText"));

                login.Type("confirmPasswordText", "Abcdefg1");
                Assert.Equal(string.Empty, login.ErrorOf("confirmPasswordText"));

                login.Type("confirmPasswordText", "");
                Assert.Equal("Please enter the one time passcode you have thats associated with the user.", login.ErrorOf("confirmPasswordText"));
            }
        }
    }
}
