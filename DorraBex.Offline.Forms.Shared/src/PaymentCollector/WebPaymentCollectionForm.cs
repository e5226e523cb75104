using System;
using System.Text;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared.PaymentCollector
{
	/// <summary>
	/// Shows the payment site in a browser window: the parameters are posted to SiteUrl, and the
	/// payment counts as made once the site returns its result with transStatus=Y.
	/// </summary>
	public class WebPaymentCollectionForm : Form
	{
		private WebBrowser webBrowser;

		public WebPaymentCollectionForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
			// 
			// WebPaymentCollectionForm
			// 
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.Controls.Add(this.webBrowser);
			this.Name = "WebPaymentCollectionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Fee Payment";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The address of the payment page.
		/// </summary>
		public string SiteUrl { get; set; }

		/// <summary>
		/// The form-encoded parameters posted to the payment page.
		/// </summary>
		public string ParameterString { get; set; }

		/// <summary>
		/// Set when the payment site reported a completed payment.
		/// </summary>
		public bool PaymentMade { get; private set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			webBrowser.Navigate(SiteUrl, string.Empty, Encoding.UTF8.GetBytes(ParameterString ?? string.Empty),
				"Content-Type: application/x-www-form-urlencoded\r\n");
		}

		private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			if (e.Url != null && e.Url.Query.IndexOf("transStatus=Y", StringComparison.OrdinalIgnoreCase) >= 0)
			{
				PaymentMade = true;
			}
		}
	}
}
