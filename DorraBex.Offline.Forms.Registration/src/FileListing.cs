using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Forms.Registration
{
	/// <summary>
	/// Lists files allowing for individual selection by users.
	/// </summary>
	public class FileListing : System.Windows.Forms.Form
	{
		private string m_RootFolder;
		private ArrayList m_Files;
		private IList<string> m_Excludes;

		private LinkLabel link;
		private DorraBex.Offline.Forms.Shared.BriterioButton btnClose;
		private System.Windows.Forms.Panel pnlFileList;
		private System.Windows.Forms.ComboBox cboSubFolder;
		private System.Windows.Forms.Label lblSubFolder;
		private System.Windows.Forms.Label lblOnScreenText;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileListing));
			this.btnClose = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.pnlFileList = new System.Windows.Forms.Panel();
			this.cboSubFolder = new System.Windows.Forms.ComboBox();
			this.lblSubFolder = new System.Windows.Forms.Label();
			this.lblOnScreenText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClose.Location = new System.Drawing.Point(154, 402);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(82, 20);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pnlFileList
			// 
			this.pnlFileList.AutoScroll = true;
			this.pnlFileList.Location = new System.Drawing.Point(10, 91);
			this.pnlFileList.Name = "pnlFileList";
			this.pnlFileList.Size = new System.Drawing.Size(374, 305);
			this.pnlFileList.TabIndex = 1;
			// 
			// cboSubFolder
			// 
			this.cboSubFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSubFolder.Location = new System.Drawing.Point(136, 64);
			this.cboSubFolder.Name = "cboSubFolder";
			this.cboSubFolder.Size = new System.Drawing.Size(248, 21);
			this.cboSubFolder.TabIndex = 2;
			this.cboSubFolder.SelectedIndexChanged += new System.EventHandler(this.cboSubFolder_SelectedIndexChanged);
			// 
			// lblSubFolder
			// 
			this.lblSubFolder.Location = new System.Drawing.Point(4, 62);
			this.lblSubFolder.Name = "lblSubFolder";
			this.lblSubFolder.Size = new System.Drawing.Size(128, 23);
			this.lblSubFolder.TabIndex = 0;
			this.lblSubFolder.Text = "Document Directory";
			this.lblSubFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblOnScreenText
			// 
			this.lblOnScreenText.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblOnScreenText.Location = new System.Drawing.Point(0, 0);
			this.lblOnScreenText.Margin = new System.Windows.Forms.Padding(0);
			this.lblOnScreenText.Name = "lblOnScreenText";
			this.lblOnScreenText.Padding = new System.Windows.Forms.Padding(15);
			this.lblOnScreenText.Size = new System.Drawing.Size(392, 80);
			this.lblOnScreenText.TabIndex = 0;
			this.lblOnScreenText.Text = resources.GetString("lblOnScreenText.Text");
			// 
			// FileListing
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(392, 432);
			this.Controls.Add(this.cboSubFolder);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblSubFolder);
			this.Controls.Add(this.lblOnScreenText);
			this.Controls.Add(this.pnlFileList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FileListing";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Delegates with an empty exclusion list, so every file in the chosen folder is listed.
		/// </summary>
		public FileListing(string title, string rootFolder) : this(title, rootFolder, new List<string>())
		{}

		public FileListing(
			string title,
			string rootFolder,
			IList<string> excludes)
		{
			this.InitializeComponent();
			// Set Form's title
			this.Text = title;

			// Set file listing
			m_RootFolder = rootFolder;
			m_Excludes = excludes;
			// The raw rootFolder is used for the folder scan, while m_RootFolder (kept as given,
			// including any leading or trailing backslashes) is used for the file paths below.
			string targetDirectory = rootFolder;

			// Add Folders to combo box
			cboSubFolder.Items.Clear();
			// Only the immediate subfolders are offered, by name only. GetDirectories throws if
			// rootFolder does not exist.
			foreach (string s in Directory.GetDirectories(rootFolder))
			{
				cboSubFolder.Items.Add(Path.GetFileName(s));
			}
			cboSubFolder.Visible = cboSubFolder.Items.Count > 0;
			lblSubFolder.Visible = cboSubFolder.Items.Count > 0;
			// The panel shifts to fill the space left by a hidden combo. With the combo it spans
			// 91 to 395, and without it 65 to 397. Both end above the Close button at 402.
			if (cboSubFolder.Items.Count > 0)
			{
				this.pnlFileList.Location = new System.Drawing.Point(this.pnlFileList.Location.X, 91);
				this.pnlFileList.Size = new System.Drawing.Size(this.pnlFileList.Width, 304);
			}
			else
			{
				this.pnlFileList.Location = new System.Drawing.Point(this.pnlFileList.Location.X, 65);
				this.pnlFileList.Size = new System.Drawing.Size(this.pnlFileList.Width, 332);
			}

			// Controls File List display
			if (cboSubFolder.Items.Count == 0)
			{
				// Construct list of files in root directory
				m_Files = ConstructFileList(m_RootFolder, excludes);
			}
			else
			{
				// Assigning SelectedIndex raises cboSubFolder_SelectedIndexChanged, which builds
				// and shows that folder's list once. The list is then rebuilt on the next line.
				cboSubFolder.SelectedIndex = 0;
				m_Files = ConstructFileList( Path.Combine(m_RootFolder, cboSubFolder.SelectedItem.ToString()), excludes );
			}
			
			ListFiles();
		}

		#region List Files
		private void ListFiles()
		{
			// Links from the previous folder are dropped before the new set is added.
			pnlFileList.Controls.Clear();

			Graphics g = pnlFileList.CreateGraphics();

			// get maximum width of file name
			float maxWidth = 0f;
			for(int i = 0; i < m_Files.Count; i++)
			{
				float w = g.MeasureString(((FileInfo)m_Files[i]).Name, Control.DefaultFont).Width;
				if( w > maxWidth)
				{
					maxWidth = w;
				}
			}

			// position buttons nicely
			int x = 15;												// left margin
			int y = 25;												// top margin
			// Each row is 20 pixels below the last, starting at 25. For example, the third file (i
			// = 2) sits at y = 65.
			int l = 20;												// height between controls

			// Put a button and text in on each line
			for (int i=0;i<m_Files.Count;i++)
			{
				FileInfo file = (FileInfo)m_Files[i];

				link = new LinkLabel();
				link.AutoSize = true;
				link.Location = new Point(x, y + i*l);

				// Set the colors of the link
				link.ActiveLinkColor = Color.FromArgb(227, 2, 127);
				link.VisitedLinkColor = Color.FromArgb(96, 36, 108);

				// The extension is hidden from the user. The full path travels in LinkData and is
				// what a click opens.
				link.Text = Path.GetFileNameWithoutExtension(file.Name);
				link.Width = link.Text.Length;
				link.Links.Add(0, link.Width, file.FullName);
				link.LinkClicked += new LinkLabelLinkClickedEventHandler(link_LinkClicked);
				pnlFileList.Controls.Add(link);
			}
		}
		#endregion

		// Handles Hyperlink click
		private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Determine which link was clicked within the LinkLabel
			(sender as LinkLabel).Links[(sender as LinkLabel).Links.IndexOf(e.Link)].Visited = true;
			
			// Display the appropriate link based on the value of the LinkData
			// property of the Link object.    
			FileUtils.ProcessStartFile( e.Link.LinkData.ToString() );
		}

		/// <summary>
		/// Creates an array of files under the root folder.
		/// </summary>
		/// <param name="targetDirectory">Fully qualified target directory</param>
		/// <returns>ArrayList of FileInfo objects</returns>
		private ArrayList ConstructFileList(string targetDirectory)
		{
			// Lists every file in the folder, with no extensions excluded.
			return ConstructFileList(targetDirectory, new List<string>());
		}

		/// <summary>
		/// Creates an array of files under the root folder.
		/// </summary>
		/// <param name="targetDirectory">Fully qualified target directory</param>
		/// <param name="excludes">Array of file extensions to ignore.</param>
		/// <returns>ArrayList of FileInfo objects</returns>
		private ArrayList ConstructFileList(string targetDirectory, IList<string> excludes)
		{
			ArrayList files = new ArrayList();

			DirectoryInfo directory = new DirectoryInfo(targetDirectory);

			// Only files directly in the folder are returned, not those in subfolders.
			FileInfo[] fileArray = directory.GetFiles();

			foreach (FileInfo file in fileArray)
			{
				// Extensions are compared without their leading dot. For example, "report.pdf" is
				// checked against the list as "pdf".
				if (!excludes.Contains(file.Extension.TrimStart('.')))
				{
					files.Add(file);
				}
			}

			return files;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cboSubFolder_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_Files = ConstructFileList( Path.Combine(m_RootFolder, cboSubFolder.SelectedItem.ToString()), m_Excludes );
			ListFiles();
		}
	}
}
