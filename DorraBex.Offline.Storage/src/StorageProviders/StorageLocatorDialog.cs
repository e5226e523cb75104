/*
 * Windows Forms dialog that asks for a folder in which the application stores files. The text box
 * starts with StorageLocator.DefaultStorageLocation. On every close, the typed text has its
 * environment variables expanded and is checked with StorageLocator.CanCreateLogDirectory. If that
 * passes, the unexpanded text is saved under HKEY_CURRENT_USER. If either step fails, a message is
 * shown and the close is cancelled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace DorraBex.Offline.Storage.StorageProviders
{
    public class StorageLocatorDialog : Form
    {
        private const String StorageLocationRegistryPath = "Software\\Northwind Finance\\StorageLocation";

        private System.ComponentModel.IContainer components = null;
        private Button btnOk;
        private Label lblWelcomeMessage;
        private TextBox txtPath;
        private Button btnBrowse;
        private FolderBrowserDialog folderBrowser;
        private PictureBox picMessageIcon;

        /// <summary>
        /// Expanded form of the typed path, read through Path. It is assigned before validation, so
        /// after a failed check it still holds the rejected value.
        /// </summary>
        private String path = String.Empty;

        public StorageLocatorDialog()
        {
            InitializeComponent();
        }

        private void StorageLocatorDialog_Load(Object sender, EventArgs e)
        {
            ShowIconImage(SystemIcons.Question);
            txtPath.Text = StorageLocator.DefaultStorageLocation;
        }

        private void ShowIconImage(System.Drawing.Icon iconToShow)
        {
            // Update the form to display the icon
            picMessageIcon.Height = iconToShow.Height;
            picMessageIcon.Width = iconToShow.Width;
            picMessageIcon.Image = iconToShow.ToBitmap();
        }

        private void StorageLocatorDialog_FormClosing(Object sender, FormClosingEventArgs e)
        {
		    // This handler runs for any close, including the window's close box, so the dialog
		    // cannot be dismissed until a path passes both checks.
		    if (CheckPath())
            {
			    DialogResult =  DialogResult.OK;
		    }
            else
            {
			    e.Cancel = true;
			    DialogResult = DialogResult.None;
		    }
	    }

        public Boolean CheckPath()
        {
                path = Environment.ExpandEnvironmentVariables(txtPath.Text);
                if (!StorageLocator.CanCreateLogDirectory(path))
                {
                    //Invalid Value
                    MessageBox.Show("The specified path could not be accessed."); 
                    return false;
                }
                try
                {
                    // The raw text is stored, so input like %TEMP%\x keeps the variable in the
                    // registry while Path returns the expanded folder.
                    UpdateRegistry(txtPath.Text);
                }
                catch{
                    //Invalid Update
                    MessageBox.Show("Unable to save user setting."); 
                    return false;}
                return true;
		
	    }

	    private void UpdateRegistry(String path)
        {
		    RegistryKey key = Registry.CurrentUser.CreateSubKey(StorageLocationRegistryPath);
		    // An empty name writes the key's default value.
		    if(key != null) key.SetValue(String.Empty, path);
	    }

        public String Path
        {
            get { return path; }
        }

        private void browseButton_Click(Object sender, EventArgs e)
        {
		    DialogResult res = folderBrowser.ShowDialog();
            if (DialogResult.OK == res)
            {
                // Only fills the text box; validation waits until the dialog closes.
                txtPath.Text = folderBrowser.SelectedPath;
            }
	    }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOk = new Button();
            this.lblWelcomeMessage = new Label();
            this.txtPath = new TextBox();
            this.btnBrowse = new Button();
            this.folderBrowser = new FolderBrowserDialog();
            this.picMessageIcon = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picMessageIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(378, 96);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // lblWelcomeMessage
            // 
            this.lblWelcomeMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblWelcomeMessage.Location = new Point(60, 13);
            this.lblWelcomeMessage.Name = "lblWelcomeMessage";
            this.lblWelcomeMessage.Size = new Size(393, 39);
            this.lblWelcomeMessage.TabIndex = 2;
            this.lblWelcomeMessage.Text = "The application was either unable to determine or unable to access the file store. Please specify a location for the application to store files";
            this.lblWelcomeMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txtPath
            // 
            this.txtPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtPath.Location = new Point(10, 70);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(362, 20);
            this.txtPath.TabIndex = 3;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBrowse.Location = new Point(378, 67);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(75, 23);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.browseButton_Click);
            // 
            // folderBrowser
            // 
            this.folderBrowser.Description = "File Store Location";
            // 
            // picMessageIcon
            // 
            this.picMessageIcon.Location = new Point(13, 13);
            this.picMessageIcon.Name = "picMessageIcon";
            this.picMessageIcon.Size = new Size(41, 39);
            this.picMessageIcon.TabIndex = 5;
            this.picMessageIcon.TabStop = false;
            // 
            // StorageLocatorDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 136);
            this.Controls.Add(this.picMessageIcon);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lblWelcomeMessage);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1024, 170);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(480, 170);
            this.Name = "StorageLocatorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Select a Storage Location";
            this.TopMost = true;
            this.FormClosing += new FormClosingEventHandler(this.StorageLocatorDialog_FormClosing);
            this.Load += new EventHandler(this.StorageLocatorDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picMessageIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
