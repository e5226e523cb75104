using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DorraBex.Client.Utilities;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Summary description for AIPRef.
	/// </summary>
	public class AIPRef : System.Windows.Forms.UserControl, ITextControl
	{
		private System.Windows.Forms.TextBox tbAIPRef;
		private ErrorProvider errorProvider;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public AIPRef()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			
		}

		public void Focus()
		{
			tbAIPRef.Focus();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tbAIPRef = new System.Windows.Forms.TextBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// tbAIPRef
			// 
			this.tbAIPRef.Location = new System.Drawing.Point(2, 2);
			this.tbAIPRef.MaxLength = 8;
			this.tbAIPRef.Name = "tbAIPRef";
			this.tbAIPRef.Size = new System.Drawing.Size(106, 20);
			this.tbAIPRef.TabIndex = 58;
			this.tbAIPRef.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbAIPRef_KeyPress);
			this.tbAIPRef.TextChanged += new System.EventHandler(this.tbAIPRef_TextChanged);
			// 
			// errorProvider
			// 
			this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.errorProvider.ContainerControl = this;
			// 
			// AIPRef
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tbAIPRef);
			this.Name = "AIPRef";
			this.Size = new System.Drawing.Size(144, 24);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public string GetAIPRef()
		{
			return this.tbAIPRef.Text;
		}
		/// <summary>
		/// Keys are filtered through the shared numeric handler. MaxLength 8 on the box caps the
		/// reference at eight characters.
		/// </summary>
		private void tbAIPRef_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			KeyHandler.HandleNumericOnlyKeyPress(sender, e);
		}
		private void tbAIPRef_TextChanged(object sender, System.EventArgs e)
		{
			KeyHandler.HandleTextChanged("", false, true, sender, e);
		}

		#region ITextControl Members
		/// <summary>
		/// This gives the same text as GetAIPRef, exposed through ITextControl so generic form code
		/// can read and write it.
		/// </summary>
		public string ControlText
		{
			get
			{
				string i = tbAIPRef.Text;
				return (i);
			}
			set
			{
				tbAIPRef.Text = value;
			}
		}

		public bool DisplayOnly
		{
			set
			{
				this.tbAIPRef.Enabled = !value;
			}
		}

		/// <summary>
		/// When valid, errorProvider is cleared and mandatoryProvider shows the message if the
		/// control is mandatory. When invalid, the message goes to errorProvider and
		/// mandatoryProvider is cleared, so at most one provider shows a message for this control.
		/// </summary>
		public void SetErrorHandler(ErrorProvider errorProvider, 
			ErrorProvider mandatoryProvider, 
			bool valid, bool mandatory, string errorMessage)
		{

			if(valid)
			{
				errorProvider.SetError(this, "");
				mandatoryProvider.SetError(this, mandatory ? errorMessage : "");
			}
			else
			{
				errorProvider.SetError(this, errorMessage);
				mandatoryProvider.SetError(this, "");
			}
		}
		#endregion

		#region TAB INDEX 10xx
		// * ----------------------------------------------
		// * 1001 - 1099
		// * ----------------------------------------------
		public int SetTabIndex(int tabIndex)
		{
			// For example, 1001 gives the control 1001 and the box 1002, and returns 1003 as the
			// next free index.
			this.TabIndex = tabIndex++;
			tbAIPRef.TabIndex = tabIndex++;
			return tabIndex;
		}
		#endregion
	}
}
