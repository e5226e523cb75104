/*
 * Shows a modal proxy-credentials dialog for the given proxy address and copies the entered
 * username and password into the caller's ref arguments only when the form reports OK; otherwise
 * the caller's values stay unchanged.
 */
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Provided access to the proxy authentication credentials input form.
	/// </summary>
	public class ProxyAuthInput
	{
		public static DialogResult Show(string proxyAddress, ref string username, ref string password)
		{
			// Passes false for bHasTriedBefore.
			return Show(proxyAddress, ref username, ref password, false);
		}

        public static DialogResult Show(string proxyAddress, ref string username, ref string password, bool bHasTriedBefore)
		{
			ProxyAuthInputForm authForm = new ProxyAuthInputForm(proxyAddress, bHasTriedBefore);
			authForm.ShowDialog();

            // The form's own ReturnValue is checked, not the ShowDialog result.
            if (authForm.ReturnValue == DialogResult.OK)
            {
				username = authForm.Username;
				password = authForm.Password;
            }
			return authForm.ReturnValue;
		}
	}
}
