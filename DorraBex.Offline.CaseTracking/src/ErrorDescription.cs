/*
 * Shows a fixed-size dialog describing a case's transaction error. The constructor builds the
 * controls first, then stores the case and parent and calls init, which fills the two labels from
 * the case. When the case ID is empty the intro uses generic wording, and when the error text is
 * empty a placeholder is shown. The OK button is both AcceptButton and CancelButton, so Enter, Esc
 * and a click all close the form with DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DorraBex.Offline.Storage;
using DorraBex.Offline.CaseTracking.Forms;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Utilities.Properties;

namespace DorraBex.Offline.CaseTracking
{
  public class ErrorDescription : System.Windows.Forms.Form
  {
    private Button btnOK;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private Case doc;
    private GroupBox grpbxFrame;
    private Label lblIntro;
    private Label lblErrorText;
    private Label lblFooter;
    private IShowForm _mdiParent;

    /// <summary>
    /// InitializeComponent must run before init, because init writes to labels that do not exist
    /// until the designer code creates them.
    /// </summary>
    public ErrorDescription(Case _case, IShowForm mdiParent)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      doc = _case;
      _mdiParent = mdiParent;
      init();
    }

    private void init()
    {
      // Only an exactly empty CaseID picks the generic sentence; a null CaseID takes the other
      // branch and concatenates as nothing.
      if(doc.CaseID=="")
      {
        lblIntro.Text="An error occured in the transaction of this case. A description of the error is given below.";
      }
      else
      {
        lblIntro.Text="An error occured in the transaction of case " + doc.CaseID + ". A description of the error is given below.";
      }
      
      if(doc.ErrorText=="")
      {
        lblErrorText.Text="(No error description available.)";
      }
      else
      {
        lblErrorText.Text=doc.ErrorText;
      }
    }

    #region Windows Form UI

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only the designer's component container is released here; the controls are disposed by the
      // base Form.
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDescription));
      this.btnOK = new DorraBex.Offline.Forms.Shared.BriterioButton();
      this.grpbxFrame = new System.Windows.Forms.GroupBox();
      this.lblFooter = new System.Windows.Forms.Label();
      this.lblIntro = new System.Windows.Forms.Label();
      this.lblErrorText = new System.Windows.Forms.Label();
      this.grpbxFrame.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnOK.Location = new System.Drawing.Point(104, 234);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(82, 23);
      this.btnOK.TabIndex = 517;
      this.btnOK.Text = "&OK";
      this.btnOK.UseVisualStyleBackColor = false;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // grpbxFrame
      // 
      this.grpbxFrame.Controls.Add(this.lblFooter);
      this.grpbxFrame.Controls.Add(this.lblIntro);
      this.grpbxFrame.Controls.Add(this.lblErrorText);
      this.grpbxFrame.Location = new System.Drawing.Point(16, 8);
      this.grpbxFrame.Name = "grpbxFrame";
      this.grpbxFrame.Size = new System.Drawing.Size(260, 218);
      this.grpbxFrame.TabIndex = 520;
      this.grpbxFrame.TabStop = false;
      // 
      // lblFooter
      // 
      this.lblFooter.Location = new System.Drawing.Point(16, 180);
      this.lblFooter.Name = "lblFooter";
      this.lblFooter.Size = new System.Drawing.Size(230, 28);
      this.lblFooter.TabIndex = 522;
      this.lblFooter.Text = "If this problem persists contact DorraBex.";
      // 
      // lblIntro
      // 
      this.lblIntro.Location = new System.Drawing.Point(16, 18);
      this.lblIntro.Name = "lblIntro";
      this.lblIntro.Size = new System.Drawing.Size(230, 40);
      this.lblIntro.TabIndex = 521;
      // 
      // lblErrorText
      // 
      this.lblErrorText.Location = new System.Drawing.Point(16, 64);
      this.lblErrorText.Name = "lblErrorText";
      this.lblErrorText.Size = new System.Drawing.Size(230, 112);
      this.lblErrorText.TabIndex = 520;
      // 
      // ErrorDescription
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.SystemColors.Window;
      this.CancelButton = this.btnOK;
      this.ClientSize = new System.Drawing.Size(292, 266);
      this.Controls.Add(this.grpbxFrame);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = Resources.ApplicationIcon;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ErrorDescription";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "ERROR";
      this.grpbxFrame.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region Events

    private void btnOK_Click(object sender, System.EventArgs e)
    {
      // Closing returns DialogResult.Cancel, the result set on btnOK in the designer code.
      this.Close();
    }
    #endregion

  }
}
