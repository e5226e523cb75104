/*
 * Shows locally stored product information in an embedded web browser, under a header with a logo,
 * the support number and a Main Menu button. The constructor builds the controls, locks down the
 * browser's drop, navigation, menu, shortcut, scrollbar and script-error behaviour, and then opens
 * Content.html from the BrochureWare storage folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Offline.Application
{
	/// <summary>
	/// Displays the locally stored product information.
	/// </summary>
	public class BrochureWareForm : System.Windows.Forms.Form
	{
        #region UI controls

        private System.Windows.Forms.Panel _panelHeader;
		private System.Windows.Forms.Label _headerLabel;
		private System.Windows.Forms.PictureBox _logoImage;
        private BriterioButton _btnMainMenu;
        private System.Windows.Forms.WebBrowser _webBrowser;
        
        #endregion
        private SupportTelephoneNumber supportTelephoneNumber;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager _resources = new System.ComponentModel.ComponentResourceManager(typeof(BrochureWareForm));
            this._panelHeader = new System.Windows.Forms.Panel();
            this._headerLabel = new System.Windows.Forms.Label();
            this._logoImage = new System.Windows.Forms.PictureBox();
            this._btnMainMenu = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this._webBrowser = new System.Windows.Forms.WebBrowser();
            this.supportTelephoneNumber = new DorraBex.Offline.Forms.Shared.SupportTelephoneNumber();
            this._panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._logoImage)).BeginInit();
            this.SuspendLayout();
            // 
            // _panelHeader
            // 
            this._panelHeader.Controls.Add(this.supportTelephoneNumber);
            this._panelHeader.Controls.Add(this._logoImage);
            this._panelHeader.Controls.Add(this._headerLabel);
            this._panelHeader.Controls.Add(this._btnMainMenu);
            this._panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this._panelHeader.Location = new System.Drawing.Point(0, 0);
            this._panelHeader.Name = "_panelHeader";
            this._panelHeader.Size = new System.Drawing.Size(792, 100);
            this._panelHeader.TabIndex = 617;
            // 
            // _headerLabel
            // 
            this._headerLabel.BackColor = System.Drawing.Color.Transparent;
            this._headerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._headerLabel.Location = new System.Drawing.Point(12, 9);
            this._headerLabel.Name = "_headerLabel";
            this._headerLabel.Size = new System.Drawing.Size(287, 40);
            this._headerLabel.TabIndex = 618;
            this._headerLabel.Text = "product information";
            // 
            // _logoImage
            // 
            this._logoImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._logoImage.Image = ((System.Drawing.Image)(_resources.GetObject("_logoImage.Image")));
            this._logoImage.Location = new System.Drawing.Point(600, 12);
            this._logoImage.Name = "_logoImage";
            this._logoImage.Size = new System.Drawing.Size(180, 75);
            this._logoImage.TabIndex = 617;
            this._logoImage.TabStop = false;
            // 
            // _btnMainMenu
            // 
            this._btnMainMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btnMainMenu.Location = new System.Drawing.Point(18, 69);
            this._btnMainMenu.Name = "_btnMainMenu";
            this._btnMainMenu.Size = new System.Drawing.Size(75, 20);
            this._btnMainMenu.TabIndex = 616;
            this._btnMainMenu.Text = "Main Menu";
            this._btnMainMenu.Click += new System.EventHandler(this.BtnMainMenuClick);
            // 
            // _webBrowser
            // 
            this._webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this._webBrowser.Location = new System.Drawing.Point(0, 100);
            this._webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this._webBrowser.Name = "_webBrowser";
            this._webBrowser.Size = new System.Drawing.Size(792, 466);
            this._webBrowser.TabIndex = 618;
            // 
            // supportTelephoneNumber
            // 
            this.supportTelephoneNumber.BackColor = System.Drawing.SystemColors.Window;
            this.supportTelephoneNumber.CausesValidation = false;
            this.supportTelephoneNumber.Enabled = false;
            this.supportTelephoneNumber.Location = new System.Drawing.Point(300, 20);
            this.supportTelephoneNumber.Name = "supportTelephoneNumber";
            this.supportTelephoneNumber.Size = new System.Drawing.Size(280, 32);
            this.supportTelephoneNumber.TabIndex = 619;
            // 
            // BrochureWareForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this._webBrowser);
            this.Controls.Add(this._panelHeader);
            this.Icon = ((System.Drawing.Icon)(_resources.GetObject("$this.Icon")));
            this.Name = "BrochureWareForm";
            this.Text = "Product Information";
            this._panelHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._logoImage)).EndInit();
            this.ResumeLayout(false);

        }

		public BrochureWareForm()
		{
			// The controls must exist before the browser properties are set and the page is
			// loaded.
			InitializeComponent();

            // Set the window settings
            SetBrowserProperties();

            // Load the brochureware
            LoadBrochure();
        }

		/// <summary>
		/// Load the brochure - displays the contents of %PATH%\Brochureware\Content.html
		/// </summary>
		public void LoadBrochure()
		{
			// The folder comes from StorageLocator.BrochureWare, and the file name is fixed.
			string contentPath = Path.Combine(StorageLocator.BrochureWare, "Content.html");
            _webBrowser.Navigate(contentPath);
		}

		/// <summary>
		/// Set the internal properties of the web browser
		/// </summary>
        private void SetBrowserProperties()
        {
            // Disable dragging files into the window
            _webBrowser.AllowWebBrowserDrop = false;

            // Prevent the user navigating from the content of the brochureware
            _webBrowser.AllowNavigation = false;

            // Remove the context menu
            _webBrowser.IsWebBrowserContextMenuEnabled = false;

            // Remove shortcut keys
            _webBrowser.WebBrowserShortcutsEnabled = false;

            // Remove scrollbars
            _webBrowser.ScrollBarsEnabled = false;

            // Ignore all navigation failures
            _webBrowser.ScriptErrorsSuppressed = true;
        }

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Main Menu only closes this form; any return to a menu is left to whatever opened it.
		/// </summary>
		private void BtnMainMenuClick(object sender, EventArgs e)
		{
			Close();
		}
	}
}
