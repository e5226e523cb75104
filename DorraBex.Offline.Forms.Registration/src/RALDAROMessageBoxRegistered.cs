using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Registration.Core;

namespace DorraBex.Offline.Forms.Registration
{
    /// <summary>
    /// The notice shown once a registration has been accepted: the new user's username and
    /// one-time password, or, for an administrator who was already registered, the username now
    /// associated.
    /// </summary>
    public static class RALDAROMessageBoxRegistered
    {
        private const string Caption = "DorraBex Online : Information";

        public static DialogResult Show(RegistrationResults results, bool alreadyRegistered)
        {
            string text;
            if (alreadyRegistered)
            {
                text = string.Format("Registration successful. The administrator {0} is now associated with you.",
                    results.NewUsername);
            }
            else
            {
                text = string.Format("Registration successful.\n\nUsername: {0}\nOne-time password: {1}\n\n" +
                    "Please note these details: the one-time password must be changed at the first login.",
                    results.NewUsername, results.OneTimePassword);
            }
            return BriterioMessageBox.Show(text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
