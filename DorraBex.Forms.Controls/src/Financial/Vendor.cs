/*
 * Builds a vendor-details sub-tab with a relationship yes/no answer and its free-text details, a
 * contact name, a telephone number and an address. The constructor creates and positions every
 * child control through InitializeComponent. Beyond layout, the only behaviour is the Address
 * Search button, whose click hands the address control to QuickAddressWrapper.VerifyAddress.
 */
using System;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

using DorraBex.Offline.XmlManager;
using DorraBex.Offline.Storage;


namespace DorraBex.Forms.Controls.Financial {
/// <summary>
/// Summary description for Vendor.
/// </summary>
public class Vendor : DorraBex.Forms.Controls.SubTabNamelessContainer {
    #region Private Members

    private System.Windows.Forms.Label lblVendorRelationship;
    /// <summary>
    /// Free-text details of the relationship. Unlike the occupant fields, it has no MaxLength set.
    /// </summary>
    private System.Windows.Forms.TextBox txtVendorRelationship;
    /// <summary>
    /// Declared as Button, but InitializeComponent creates a BriterioButton, so that type's
    /// behaviour applies.
    /// </summary>
    private System.Windows.Forms.Button btnValidateVendorAddress;
    private DorraBex.Offline.Forms.Shared.AddressWithoutFlatNo vendorAddress;
    private System.Windows.Forms.TextBox txtVendorContactName;
    private System.Windows.Forms.Label lblVendorContactName;
    /// <summary>
    /// A TelephoneNumber control whose content is set through ControlText rather than Text.
    /// </summary>
    private DorraBex.Offline.Forms.Shared.TelephoneNumber txtVendorTelNo;
    private System.Windows.Forms.Label lblVendorInternetOn;
    private System.Windows.Forms.Label lblVendorTelNo;
    /// <summary>
    /// Starts with neither Yes nor No checked, so no answer is preset.
    /// </summary>
    private DorraBex.Offline.Forms.Shared.YesNo yesNoVendorRelationship;
    private System.Windows.Forms.Label lblVendorRelationship2;
    private System.Windows.Forms.Label lblVendorDetailsNote;

    #endregion


    #region Constructor

    /// <summary>
    /// InitializeComponent must run first, because every control field stays null until it is
    /// called.
    /// </summary>
    public  Vendor (
    ) {
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();
    }

    #endregion

    #region Protected Comms Members

    /// <summary>
    /// Overridden with an empty body and no base call, so the base implementation does not run and
    /// no values are loaded into the fields here.
    /// </summary>
    protected override void  OnLoadInitialisation() {
    }


    #endregion

    #region Button Event Handlers

    private void btnValidateVendorAddress_Click(object sender, System.EventArgs e) {
        // Passes the address control itself. The label beside the button tells the user this
        // lookup needs an internet connection.
        QuickAddressWrapper.VerifyAddress (vendorAddress);
    }

    #endregion

    #region Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
        // The guard skips disposal when the components container was never created, which avoids a
        // NullReferenceException.
        if( disposing && components != null ) {
            components.Dispose();
        }
        // Called whatever the value of disposing, so the base control always releases its own
        // resources and child controls.
        base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.lblVendorRelationship = new System.Windows.Forms.Label();
        this.txtVendorRelationship = new System.Windows.Forms.TextBox();
        this.btnValidateVendorAddress = new DorraBex.Offline.Forms.Shared.BriterioButton();
        this.vendorAddress = new DorraBex.Offline.Forms.Shared.AddressWithoutFlatNo();
        this.txtVendorTelNo = new DorraBex.Offline.Forms.Shared.TelephoneNumber();
        this.lblVendorInternetOn = new System.Windows.Forms.Label();
        this.lblVendorTelNo = new System.Windows.Forms.Label();
        this.txtVendorContactName = new System.Windows.Forms.TextBox();
        this.lblVendorContactName = new System.Windows.Forms.Label();
        this.lblVendorDetailsNote = new System.Windows.Forms.Label();
        this.yesNoVendorRelationship = new DorraBex.Offline.Forms.Shared.YesNo();
        this.lblVendorRelationship2 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // lblVendorRelationship
        // 
        this.lblVendorRelationship.Location = new System.Drawing.Point(8, 53);
        this.lblVendorRelationship.Name = "lblVendorRelationship";
        this.lblVendorRelationship.Size = new System.Drawing.Size(272, 16);
        this.lblVendorRelationship.TabIndex = 1010;
        this.lblVendorRelationship.Text = "Any relationship with Vendor?";
        // 
        // txtVendorRelationship
        // 
        this.txtVendorRelationship.Location = new System.Drawing.Point(114, 76);
        this.txtVendorRelationship.Name = "txtVendorRelationship";
        this.txtVendorRelationship.Size = new System.Drawing.Size(213, 20);
        this.txtVendorRelationship.TabIndex = 1052;
        this.txtVendorRelationship.Text = "";
        // 
        // lblVendorInternetOn
        // 
        this.lblVendorInternetOn.Location = new System.Drawing.Point(236, 302);
        this.lblVendorInternetOn.Name = "lblVendorInternetOn";
        this.lblVendorInternetOn.Size = new System.Drawing.Size(164, 28);
        this.lblVendorInternetOn.TabIndex = 1051;
        this.lblVendorInternetOn.Text = "You must be connected to the internet to use this facility";
        this.lblVendorInternetOn.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // btnValidateVendorAddress
        // 
        this.btnValidateVendorAddress.Location = new System.Drawing.Point(422, 306);
        this.btnValidateVendorAddress.Name = "btnValidateVendorAddress";
        this.btnValidateVendorAddress.Size = new System.Drawing.Size(107, 23);
        this.btnValidateVendorAddress.TabIndex = 1050;
        this.btnValidateVendorAddress.Text = "Address Search";
        this.btnValidateVendorAddress.UseVisualStyleBackColor = false;
        this.btnValidateVendorAddress.Click += new System.EventHandler(this.btnValidateVendorAddress_Click);
        // 
        // vendorAddress
        // 
        this.vendorAddress.BackColor = System.Drawing.SystemColors.Window;
        this.vendorAddress.Location = new System.Drawing.Point(409, 124);
        this.vendorAddress.Name = "vendorAddress";
        this.vendorAddress.Size = new System.Drawing.Size(310, 168);
        this.vendorAddress.TabIndex = 1053;
        // 
        // txtVendorTelNo
        // 
        this.txtVendorTelNo.BackColor = System.Drawing.Color.Transparent;
        this.txtVendorTelNo.ControlText = "";
        this.txtVendorTelNo.Location = new System.Drawing.Point(510, 100);
        this.txtVendorTelNo.Name = "txtVendorTelNo";
        this.txtVendorTelNo.Size = new System.Drawing.Size(192, 20);
        this.txtVendorTelNo.TabIndex = 1031;
        // 
        // lblVendorTelNo
        // 
        this.lblVendorTelNo.Location = new System.Drawing.Point(407, 102);
        this.lblVendorTelNo.Name = "lblVendorTelNo";
        this.lblVendorTelNo.Size = new System.Drawing.Size(102, 16);
        this.lblVendorTelNo.TabIndex = 1042;
        this.lblVendorTelNo.Text = "Telephone Number";
        // 
        // txtVendorContactName
        // 
        this.txtVendorContactName.Location = new System.Drawing.Point(510, 76);
        this.txtVendorContactName.Name = "txtVendorContactName";
        this.txtVendorContactName.Size = new System.Drawing.Size(192, 20);
        this.txtVendorContactName.TabIndex = 1029;
        this.txtVendorContactName.Text = "";
        // 
        // lblVendorContactName
        // 
        this.lblVendorContactName.Location = new System.Drawing.Point(408, 77);
        this.lblVendorContactName.Name = "lblVendorContactName";
        this.lblVendorContactName.Size = new System.Drawing.Size(88, 16);
        this.lblVendorContactName.TabIndex = 1040;
        this.lblVendorContactName.Text = "Contact Name";
        // 
        // lblVendorDetailsNote
        // 
        this.lblVendorDetailsNote.Location = new System.Drawing.Point(409, 53);
        this.lblVendorDetailsNote.Name = "lblVendorDetailsNote";
        this.lblVendorDetailsNote.Size = new System.Drawing.Size(342, 18);
        this.lblVendorDetailsNote.TabIndex = 1039;
        this.lblVendorDetailsNote.Text = "Please give details of vendor selling the property";
        // 
        // yesNoVendorRelationship
        // 
        this.yesNoVendorRelationship.BackColor = System.Drawing.SystemColors.Window;
        this.yesNoVendorRelationship.ControlText = "";
        this.yesNoVendorRelationship.Location = new System.Drawing.Point(170, 48);
        this.yesNoVendorRelationship.Name = "yesNoVendorRelationship";
        this.yesNoVendorRelationship.NoChecked = false;
        this.yesNoVendorRelationship.Size = new System.Drawing.Size(96, 24);
        this.yesNoVendorRelationship.TabIndex = 1054;
        this.yesNoVendorRelationship.YesChecked = false;
        // 
        // lblVendorRelationship2
        // 
        this.lblVendorRelationship2.Location = new System.Drawing.Point(8, 79);
        this.lblVendorRelationship2.Name = "lblVendorRelationship2";
        this.lblVendorRelationship2.Size = new System.Drawing.Size(100, 14);
        this.lblVendorRelationship2.TabIndex = 1055;
        this.lblVendorRelationship2.Text = "Please give details";
        // 
        // Vendor
        // 
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.lblVendorRelationship2);
        this.Controls.Add(this.yesNoVendorRelationship);
        this.Controls.Add(this.vendorAddress);
        this.Controls.Add(this.txtVendorRelationship);
        this.Controls.Add(this.lblVendorInternetOn);
        this.Controls.Add(this.btnValidateVendorAddress);
        this.Controls.Add(this.txtVendorTelNo);
        this.Controls.Add(this.lblVendorTelNo);
        this.Controls.Add(this.txtVendorContactName);
        this.Controls.Add(this.lblVendorContactName);
        this.Controls.Add(this.lblVendorDetailsNote);
        this.Controls.Add(this.lblVendorRelationship);
        this.Name = "Vendor";
        this.SubTitle = "";
        this.Title = "VENDOR DETAILS";
        this.Controls.SetChildIndex(this.lblVendorRelationship, 0);
        this.Controls.SetChildIndex(this.lblVendorDetailsNote, 0);
        this.Controls.SetChildIndex(this.lblVendorContactName, 0);
        this.Controls.SetChildIndex(this.txtVendorContactName, 0);
        this.Controls.SetChildIndex(this.lblVendorTelNo, 0);
        this.Controls.SetChildIndex(this.txtVendorTelNo, 0);
        this.Controls.SetChildIndex(this.btnValidateVendorAddress, 0);
        this.Controls.SetChildIndex(this.lblVendorInternetOn, 0);
        this.Controls.SetChildIndex(this.txtVendorRelationship, 0);
        this.Controls.SetChildIndex(this.vendorAddress, 0);
        this.Controls.SetChildIndex(this.yesNoVendorRelationship, 0);
        this.Controls.SetChildIndex(this.lblVendorRelationship2, 0);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion
}
}
