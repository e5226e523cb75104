/*
 * Builds the other occupants sub-tab. It holds a warning label loaded from resources, a yes/no
 * question about other occupants, and a panel of occupier fields: surname, forename, date of
 * birth, a relationship list, other relationship text and hidden free-text details. A OneOfXItems
 * control sits below them. The constructor runs InitializeComponent first and only then configures
 * that control, so SetItems works on a fully built child.
 */
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DorraBex.Offline.Forms.Shared;


namespace DorraBex.Forms.Controls.Financial {
/// <summary>
/// Summary description for OtherOccupants.
/// </summary>
public class OtherOccupants : DorraBex.Forms.Controls.SubTabNamelessContainer {

    #region Private Members

    /// <summary>
    /// Starts with Yes checked and No unchecked, as set in InitializeComponent.
    /// </summary>
    private DorraBex.Offline.Forms.Shared.YesNo yesNoAnyOtherOccupiers;
    private System.Windows.Forms.Panel pnlOccupiers;
    /// <summary>
    /// Starts hidden along with its label and accepts at most 180 characters over several lines.
    /// </summary>
    private System.Windows.Forms.TextBox tbOtherOccupierDetails;
    private System.Windows.Forms.Label lblOtherOccupierDetails;
    private DorraBex.Offline.Forms.Shared.DateFields dfOccDoB;
    private System.Windows.Forms.ComboBox cmbOccRelationship;
    private System.Windows.Forms.Label lblOccRelationship;
    private System.Windows.Forms.TextBox tbOccForename;
    private System.Windows.Forms.Label lblOccForename;
    private System.Windows.Forms.TextBox tbOccSurname;
    private System.Windows.Forms.Label lblOccSurname;
    private System.Windows.Forms.TextBox tbOccRelationship;
    private System.Windows.Forms.Label lblOtherRelationship;
    /// <summary>
    /// The designer sets innerCeiling to 10, then the constructor calls SetItems with singular and
    /// plural captions and a range of 1 to 4.
    /// </summary>
    private DorraBex.Offline.Forms.Shared.OneOfXItems oneOfXOccupiers;
    private System.Windows.Forms.Label lblAnyOtherOccupiers;
    private System.Windows.Forms.Label lblOccDob;
    private System.Windows.Forms.Label lblOtherOccupiersWarning;

    #endregion


    #region Constructor

    public  OtherOccupants() {
        // This call is required by the Windows.Forms Designer.
        InitializeComponent();

        //We wish to show between 1-4 sets of controls, which,
        //when showing, will say "Occupier" or "Occupiers"
        oneOfXOccupiers.SetItems (
            "Occupier", 
            "Occupiers", 
            1, 
            4
        );
    }

    #endregion

    #region Protected Comms Members

    /// <summary>
    /// Left empty, so loading this tab adds no work beyond the base class.
    /// </summary>
    protected override void  OnLoadInitialisation() {
    }

    #endregion

    #region Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
        if( disposing && components != null ) {
            components.Dispose();
        }
        base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OtherOccupants));
        this.yesNoAnyOtherOccupiers = new DorraBex.Offline.Forms.Shared.YesNo();
        this.pnlOccupiers = new System.Windows.Forms.Panel();
        this.tbOtherOccupierDetails = new System.Windows.Forms.TextBox();
        this.lblOtherOccupierDetails = new System.Windows.Forms.Label();
        this.dfOccDoB = new DorraBex.Offline.Forms.Shared.DateFields();
        this.cmbOccRelationship = new System.Windows.Forms.ComboBox();
        this.lblOccRelationship = new System.Windows.Forms.Label();
        this.lblOccDob = new System.Windows.Forms.Label();
        this.tbOccForename = new System.Windows.Forms.TextBox();
        this.lblOccForename = new System.Windows.Forms.Label();
        this.tbOccSurname = new System.Windows.Forms.TextBox();
        this.lblOccSurname = new System.Windows.Forms.Label();
        this.tbOccRelationship = new System.Windows.Forms.TextBox();
        this.lblOtherRelationship = new System.Windows.Forms.Label();
        this.oneOfXOccupiers = new DorraBex.Offline.Forms.Shared.OneOfXItems();
        this.lblAnyOtherOccupiers = new System.Windows.Forms.Label();
        this.lblOtherOccupiersWarning = new System.Windows.Forms.Label();
        this.pnlOccupiers.SuspendLayout();
        this.SuspendLayout();
        // 
        // yesNoAnyOtherOccupiers
        // 
        this.yesNoAnyOtherOccupiers.BackColor = System.Drawing.SystemColors.Window;
        this.yesNoAnyOtherOccupiers.ControlText = "1";
        this.yesNoAnyOtherOccupiers.Location = new System.Drawing.Point(272, 72);
        this.yesNoAnyOtherOccupiers.Name = "yesNoAnyOtherOccupiers";
        this.yesNoAnyOtherOccupiers.NoChecked = false;
        this.yesNoAnyOtherOccupiers.Size = new System.Drawing.Size(96, 24);
        this.yesNoAnyOtherOccupiers.TabIndex = 1032;
        this.yesNoAnyOtherOccupiers.YesChecked = true;
        // 
        // pnlOccupiers
        // 
        this.pnlOccupiers.Controls.Add(this.tbOtherOccupierDetails);
        this.pnlOccupiers.Controls.Add(this.lblOtherOccupierDetails);
        this.pnlOccupiers.Controls.Add(this.dfOccDoB);
        this.pnlOccupiers.Controls.Add(this.cmbOccRelationship);
        this.pnlOccupiers.Controls.Add(this.lblOccRelationship);
        this.pnlOccupiers.Controls.Add(this.lblOccDob);
        this.pnlOccupiers.Controls.Add(this.tbOccForename);
        this.pnlOccupiers.Controls.Add(this.lblOccForename);
        this.pnlOccupiers.Controls.Add(this.tbOccSurname);
        this.pnlOccupiers.Controls.Add(this.lblOccSurname);
        this.pnlOccupiers.Controls.Add(this.tbOccRelationship);
        this.pnlOccupiers.Controls.Add(this.lblOtherRelationship);
        this.pnlOccupiers.Location = new System.Drawing.Point(16, 104);
        this.pnlOccupiers.Name = "pnlOccupiers";
        this.pnlOccupiers.Size = new System.Drawing.Size(388, 188);
        this.pnlOccupiers.TabIndex = 1034;
        // 
        // tbOtherOccupierDetails
        // 
        this.tbOtherOccupierDetails.Location = new System.Drawing.Point(162, 2);
        this.tbOtherOccupierDetails.MaxLength = 180;
        this.tbOtherOccupierDetails.Multiline = true;
        this.tbOtherOccupierDetails.Name = "tbOtherOccupierDetails";
        this.tbOtherOccupierDetails.Size = new System.Drawing.Size(192, 52);
        this.tbOtherOccupierDetails.TabIndex = 1006;
        this.tbOtherOccupierDetails.Visible = false;
        // 
        // lblOtherOccupierDetails
        // 
        this.lblOtherOccupierDetails.ForeColor = System.Drawing.SystemColors.WindowText;
        this.lblOtherOccupierDetails.Location = new System.Drawing.Point(2, 6);
        this.lblOtherOccupierDetails.Name = "lblOtherOccupierDetails";
        this.lblOtherOccupierDetails.Size = new System.Drawing.Size(138, 28);
        this.lblOtherOccupierDetails.TabIndex = 1005;
        this.lblOtherOccupierDetails.Text = "Please give details";
        this.lblOtherOccupierDetails.Visible = false;
        // 
        // dfOccDoB
        // 
        this.dfOccDoB.BackColor = System.Drawing.SystemColors.Window;
        this.dfOccDoB.ControlText = "";
        this.dfOccDoB.Location = new System.Drawing.Point(142, 110);
        this.dfOccDoB.Name = "dfOccDoB";
        this.dfOccDoB.Size = new System.Drawing.Size(188, 20);
        this.dfOccDoB.TabIndex = 5;
        // 
        // cmbOccRelationship
        // 
        this.cmbOccRelationship.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cmbOccRelationship.Location = new System.Drawing.Point(162, 136);
        this.cmbOccRelationship.Name = "cmbOccRelationship";
        this.cmbOccRelationship.Size = new System.Drawing.Size(192, 21);
        this.cmbOccRelationship.TabIndex = 7;
        // 
        // lblOccRelationship
        // 
        this.lblOccRelationship.Location = new System.Drawing.Point(0, 138);
        this.lblOccRelationship.Name = "lblOccRelationship";
        this.lblOccRelationship.Size = new System.Drawing.Size(88, 16);
        this.lblOccRelationship.TabIndex = 6;
        this.lblOccRelationship.Text = "Relationship";
        // 
        // lblOccDob
        // 
        this.lblOccDob.Location = new System.Drawing.Point(0, 112);
        this.lblOccDob.Name = "lblOccDob";
        this.lblOccDob.Size = new System.Drawing.Size(88, 16);
        this.lblOccDob.TabIndex = 4;
        this.lblOccDob.Text = "Date of Birth";
        // 
        // tbOccForename
        // 
        this.tbOccForename.Location = new System.Drawing.Point(162, 84);
        this.tbOccForename.MaxLength = 15;
        this.tbOccForename.Name = "tbOccForename";
        this.tbOccForename.Size = new System.Drawing.Size(192, 20);
        this.tbOccForename.TabIndex = 3;
        // 
        // lblOccForename
        // 
        this.lblOccForename.Location = new System.Drawing.Point(0, 86);
        this.lblOccForename.Name = "lblOccForename";
        this.lblOccForename.Size = new System.Drawing.Size(88, 16);
        this.lblOccForename.TabIndex = 2;
        this.lblOccForename.Text = "Forename";
        // 
        // tbOccSurname
        // 
        this.tbOccSurname.Location = new System.Drawing.Point(162, 60);
        this.tbOccSurname.MaxLength = 20;
        this.tbOccSurname.Name = "tbOccSurname";
        this.tbOccSurname.Size = new System.Drawing.Size(192, 20);
        this.tbOccSurname.TabIndex = 1;
        // 
        // lblOccSurname
        // 
        this.lblOccSurname.Location = new System.Drawing.Point(0, 60);
        this.lblOccSurname.Name = "lblOccSurname";
        this.lblOccSurname.Size = new System.Drawing.Size(88, 16);
        this.lblOccSurname.TabIndex = 0;
        this.lblOccSurname.Text = "Surname";
        // 
        // tbOccRelationship
        // 
        this.tbOccRelationship.Location = new System.Drawing.Point(162, 162);
        this.tbOccRelationship.MaxLength = 120;
        this.tbOccRelationship.Name = "tbOccRelationship";
        this.tbOccRelationship.Size = new System.Drawing.Size(192, 20);
        this.tbOccRelationship.TabIndex = 1;
        // 
        // lblOtherRelationship
        // 
        this.lblOtherRelationship.Location = new System.Drawing.Point(0, 164);
        this.lblOtherRelationship.Name = "lblOtherRelationship";
        this.lblOtherRelationship.Size = new System.Drawing.Size(150, 16);
        this.lblOtherRelationship.TabIndex = 6;
        this.lblOtherRelationship.Text = "Other Relationship";
        // 
        // oneOfXOccupiers
        // 
        this.oneOfXOccupiers.BackColor = System.Drawing.SystemColors.Window;
        this.oneOfXOccupiers.innerCeiling = 10;
        this.oneOfXOccupiers.Location = new System.Drawing.Point(30, 305);
        this.oneOfXOccupiers.Name = "oneOfXOccupiers";
        this.oneOfXOccupiers.Setup = false;
        this.oneOfXOccupiers.Size = new System.Drawing.Size(336, 24);
        this.oneOfXOccupiers.SkipRefresh = false;
        this.oneOfXOccupiers.TabIndex = 1033;
        // 
        // lblAnyOtherOccupiers
        // 
        this.lblAnyOtherOccupiers.Location = new System.Drawing.Point(16, 72);
        this.lblAnyOtherOccupiers.Name = "lblAnyOtherOccupiers";
        this.lblAnyOtherOccupiers.Size = new System.Drawing.Size(248, 24);
        this.lblAnyOtherOccupiers.TabIndex = 1030;
        this.lblAnyOtherOccupiers.Text = "Are there any other occupants?";
        this.lblAnyOtherOccupiers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblOtherOccupiersWarning
        // 
        this.lblOtherOccupiersWarning.Location = new System.Drawing.Point(16, 24);
        this.lblOtherOccupiersWarning.Name = "lblOtherOccupiersWarning";
        this.lblOtherOccupiersWarning.Size = new System.Drawing.Size(724, 46);
        this.lblOtherOccupiersWarning.TabIndex = 1031;
        this.lblOtherOccupiersWarning.Text = resources.GetString("lblOtherOccupiersWarning.Text");
        // 
        // OtherOccupants
        // 
        this.BackColor = System.Drawing.SystemColors.Window;
        this.Controls.Add(this.yesNoAnyOtherOccupiers);
        this.Controls.Add(this.pnlOccupiers);
        this.Controls.Add(this.oneOfXOccupiers);
        this.Controls.Add(this.lblAnyOtherOccupiers);
        this.Controls.Add(this.lblOtherOccupiersWarning);
        this.Name = "OtherOccupants";
        this.SubTitle = "";
        this.Title = "OTHER OCCUPANTS";
        this.Controls.SetChildIndex(this.lblOtherOccupiersWarning, 0);
        this.Controls.SetChildIndex(this.lblAnyOtherOccupiers, 0);
        this.Controls.SetChildIndex(this.oneOfXOccupiers, 0);
        this.Controls.SetChildIndex(this.pnlOccupiers, 0);
        this.Controls.SetChildIndex(this.yesNoAnyOtherOccupiers, 0);
        this.pnlOccupiers.ResumeLayout(false);
        this.pnlOccupiers.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

}
}
