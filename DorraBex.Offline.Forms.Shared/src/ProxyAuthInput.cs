using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Provided access to the proxy authentication credentials input form.
	/// </summary>
	public class ProxyAuthInput
	{
		/// <summary>
		/// A first attempt passes bHasTriedBefore as false.
		/// </summary>
		public static DialogResult Show(string proxyAddress, ref string username, ref string password)
		{
			return Show(proxyAddress, ref username, ref password, false);
		}

        public static DialogResult Show(string proxyAddress, ref string username, ref string password, bool bHasTriedBefore)
		{
			ProxyAuthInputForm pasr = new ProxyAuthInputForm(proxyAddress, bHasTriedBefore);
			pasr.ShowDialog();

            // The ref arguments are overwritten only on OK; otherwise the caller's values are
            // kept.
            if (pasr.ReturnValue == DialogResult.OK)
            {
				username = pasr.Username;
				password = pasr.Password;
            }
			return pasr.ReturnValue;
		}
	}
}
