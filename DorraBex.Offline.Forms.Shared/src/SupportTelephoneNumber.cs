/*
 * Shows a support text read from the system token store under one key. The text is read at
 * construction and again whenever the store reports that the key changed. Change notices may come
 * from another thread, so the label is updated through Invoke when needed. Interest in the key is
 * unregistered on dispose.
 */
using System;
using DorraBex.Offline.Storage.Configuration;
using System.Windows.Forms;
using System.Drawing;

namespace DorraBex.Offline.Forms.Shared
{
	public class SupportTelephoneNumber : System.Windows.Forms.UserControl
	{
		private delegate void LabelUpdater(string newText);
		private const string SupportTextKey = "LOG_SYSTEM_SUPPORT_TEXT";
		private System.Windows.Forms.Label lblSupportTelNo;

		private System.ComponentModel.Container components = null;
		
		public SupportTelephoneNumber()
		{
			InitializeComponent();
			this.UpdateControlText(GetLatestSupportText());
			//register for updates
			RALDAROConfiguration.SystemTokenStore.RegisterInterest(SupportTextKey, new TokenChangedHandler(SupportTextChangedHandler));
		}

		private void SupportTextChangedHandler(string tokenKey)
		{
			this.UpdateControlText(GetLatestSupportText());
		}

		private string GetLatestSupportText()
		{
			string selectedText = string.Empty;
			// A missing key leaves the label empty instead of failing construction.
			try
			{
				selectedText = RALDAROConfiguration.SystemTokenStore.GetSystemTokenAsString(SupportTextKey);
			}
			catch (System.Collections.Generic.KeyNotFoundException)
			{
				//Accept this exception at this point and use the empty default.
			}
			return selectedText;

		}

		private void UpdateControlText(string newText)
		{
			// Change notices can arrive off the UI thread. Invoke marshals the update to the
			// label's thread and waits for it to finish.
			if(lblSupportTelNo.InvokeRequired)
			{
				lblSupportTelNo.Invoke(new LabelUpdater(this.SetControlText), new object[] {newText});
			}
			else
			{
				this.SetControlText(newText);
			}
		}

		private void SetControlText(string newText)
		{
			// Literal backslash-n sequences in the stored text become real line breaks, so a
			// multi-line label can be kept in a single token value.
			this.lblSupportTelNo.Text = newText.Replace("\\n", Environment.NewLine);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				//Unregister interest in the support text
				RALDAROConfiguration.SystemTokenStore.UnregisterInterest(SupportTextKey, new TokenChangedHandler(SupportTextChangedHandler));
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblSupportTelNo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblSupportTelNo
			// 
			this.lblSupportTelNo.BackColor = System.Drawing.Color.Transparent;
			this.lblSupportTelNo.CausesValidation = false;
			this.lblSupportTelNo.Enabled = false;
			this.lblSupportTelNo.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lblSupportTelNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSupportTelNo.Location = new System.Drawing.Point(7, 1);
			this.lblSupportTelNo.Name = "lblSupportTelNo";
			this.lblSupportTelNo.Size = new System.Drawing.Size(280, 32);
			this.lblSupportTelNo.TabIndex = 609;
			this.lblSupportTelNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SupportTelephoneNumber
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.CausesValidation = false;
			this.Controls.Add(this.lblSupportTelNo);
			this.Enabled = false;
			this.Name = "SupportTelephoneNumber";
			this.Size = new System.Drawing.Size(280, 32);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
