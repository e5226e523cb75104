/*
 * Builds a confirm-and-save tab with the main user ID and email, three more user ID and email rows
 * under an administrators heading, a telephone box, notes and three buttons. The constructor
 * creates everything through InitializeComponent and attaches no event handlers, so the hosting
 * form fills the boxes, reads them back and handles the clicks.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.BtlFaf
{
	/// <summary>
	/// Confirm-and-save tab. Its controls are public so the hosting form can fill them, read them
	/// and wire up their buttons.
	/// </summary>
	public class TabConfirmSaveUserControl : SubTabNamelessContainer
	{
        // Declare buttons
        public BriterioButton btnSave;

        // Declare text boxes
        public Label label51;
        public Label label50;
        public Label label49;
        /// <summary>
        /// Limited to 12 characters when the control is built.
        /// </summary>
        public TextBox tbConfirmSaveTel;
        public Label label48;
        public Label label47;
        /// <summary>
        /// All four e-mail boxes accept at most 80 characters. They stay editable, while the user
        /// ID boxes beside them are read-only.
        /// </summary>
        public TextBox tbConfirmSaveEmail3;
        /// <summary>
        /// The user ID boxes are read-only and allow at most 20 characters, so they show only what
        /// the host puts in them.
        /// </summary>
        public TextBox tbConfirmSaveUserId3;
        public Label label46;
        public TextBox tbConfirmSaveEmail2;
        public TextBox tbConfirmSaveUserId2;
        public Label label45;
        /// <summary>
        /// Each numbered pair shares a row, with the user ID at x 97 and its email at x 306; rows
        /// 1, 2 and 3 step down 26 pixels from y 155.
        /// </summary>
        public TextBox tbConfirmSaveEmail1;
        public TextBox tbConfirmSaveUserId1;
        public Label label41;
        public TextBox tbConfirmSaveEmail;
        public Label label44;
        /// <summary>
        /// The main user ID and its email are stacked in one column instead, at y 73 and y 99.
        /// </summary>
        public TextBox tbConfirmSaveUserId;
        public Label label43;
        public Label label42;        
        public BriterioButton btnViewRequiredDocs;
        /// <summary>
        /// Drawn in a 4 pt font at the same place as the Required Documents button. Because it is
        /// ordered last, it sits behind that button. It is also left out of tab navigation.
        /// </summary>
        public TextBox tbViewedRequiredDocs;
        /// <summary>
        /// Its tab index of 1103 is the highest here, while btnSave has 616, so btnSave comes
        /// before every other control on this tab in tab order.
        /// </summary>
        public BriterioButton btnDocumentUpload;
        public Label label53;

		public TabConfirmSaveUserControl():base()
		{
			// Must run before the host touches any public field, since every control field is null
			// until it does.
			InitializeComponent();            
		}

		/// <summary>
		/// Deliberately empty. This tab needs no set-up when it loads.
		/// </summary>
		protected override void OnLoadInitialisation()
		{		
            
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Guards against components never having been created.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true, so the base class always gets its own
			// clean-up.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabConfirmSaveUserControl));
			this.label53 = new System.Windows.Forms.Label();
			this.btnViewRequiredDocs = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.label51 = new System.Windows.Forms.Label();
			this.label50 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.tbConfirmSaveTel = new System.Windows.Forms.TextBox();
			this.label48 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.tbConfirmSaveEmail3 = new System.Windows.Forms.TextBox();
			this.tbConfirmSaveUserId3 = new System.Windows.Forms.TextBox();
			this.label46 = new System.Windows.Forms.Label();
			this.tbConfirmSaveEmail2 = new System.Windows.Forms.TextBox();
			this.tbConfirmSaveUserId2 = new System.Windows.Forms.TextBox();
			this.label45 = new System.Windows.Forms.Label();
			this.tbConfirmSaveEmail1 = new System.Windows.Forms.TextBox();
			this.tbConfirmSaveUserId1 = new System.Windows.Forms.TextBox();
			this.label41 = new System.Windows.Forms.Label();
			this.tbConfirmSaveEmail = new System.Windows.Forms.TextBox();
			this.label44 = new System.Windows.Forms.Label();
			this.tbConfirmSaveUserId = new System.Windows.Forms.TextBox();
			this.label43 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.btnSave = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.tbViewedRequiredDocs = new System.Windows.Forms.TextBox();
			this.btnDocumentUpload = new DorraBex.Offline.Forms.Shared.BriterioButton();
			this.SuspendLayout();
			// 
			// lblHeading
			// 
			this.lblHeading.Text = "";
			// 
			// lblSubHeading
			// 
			this.lblSubHeading.Text = "";
			// 
			// label53
			// 
			this.label53.ForeColor = System.Drawing.Color.Blue;
			this.label53.Location = new System.Drawing.Point(544, 73);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(216, 19);
			this.label53.TabIndex = 1101;
			this.label53.Text = "Send us your documents using the button:";
			this.label53.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnViewRequiredDocs
			// 
			this.btnViewRequiredDocs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
			this.btnViewRequiredDocs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnViewRequiredDocs.ForeColor = System.Drawing.Color.White;
			this.btnViewRequiredDocs.Location = new System.Drawing.Point(614, 261);
			this.btnViewRequiredDocs.Name = "btnViewRequiredDocs";
			this.btnViewRequiredDocs.Size = new System.Drawing.Size(144, 20);
			this.btnViewRequiredDocs.TabIndex = 1100;
			this.btnViewRequiredDocs.Text = "Required Documents";
			this.btnViewRequiredDocs.UseVisualStyleBackColor = false;
			// 
			// label51
			// 
			this.label51.Location = new System.Drawing.Point(24, 136);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(111, 16);
			this.label51.TabIndex = 1099;
			this.label51.Text = "Administrator(s):";
			// 
			// label50
			// 
			this.label50.Location = new System.Drawing.Point(303, 136);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(57, 16);
			this.label50.TabIndex = 1098;
			this.label50.Text = "Email:";
			// 
			// label49
			// 
			this.label49.Location = new System.Drawing.Point(24, 298);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(492, 50);
			this.label49.TabIndex = 1097;
			this.label49.Text = resources.GetString("label49.Text");
			// 
			// tbConfirmSaveTel
			// 
			this.tbConfirmSaveTel.Location = new System.Drawing.Point(97, 264);
			this.tbConfirmSaveTel.MaxLength = 12;
			this.tbConfirmSaveTel.Name = "tbConfirmSaveTel";
			this.tbConfirmSaveTel.Size = new System.Drawing.Size(192, 20);
			this.tbConfirmSaveTel.TabIndex = 1095;
			// 
			// label48
			// 
			this.label48.Location = new System.Drawing.Point(24, 267);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(57, 16);
			this.label48.TabIndex = 1096;
			this.label48.Text = "Tel:";
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(24, 244);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(732, 17);
			this.label47.TabIndex = 1094;
			this.label47.Text = "Please enter the preferred telephone number to contact you on should we need to s" +
    "peak to you about this application:";
			// 
			// tbConfirmSaveEmail3
			// 
			this.tbConfirmSaveEmail3.Location = new System.Drawing.Point(306, 207);
			this.tbConfirmSaveEmail3.MaxLength = 80;
			this.tbConfirmSaveEmail3.Name = "tbConfirmSaveEmail3";
			this.tbConfirmSaveEmail3.Size = new System.Drawing.Size(192, 20);
			this.tbConfirmSaveEmail3.TabIndex = 1093;
			// 
			// tbConfirmSaveUserId3
			// 
			this.tbConfirmSaveUserId3.Location = new System.Drawing.Point(97, 208);
			this.tbConfirmSaveUserId3.MaxLength = 20;
			this.tbConfirmSaveUserId3.Name = "tbConfirmSaveUserId3";
			this.tbConfirmSaveUserId3.ReadOnly = true;
			this.tbConfirmSaveUserId3.Size = new System.Drawing.Size(192, 20);
			this.tbConfirmSaveUserId3.TabIndex = 1091;
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(24, 211);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(67, 16);
			this.label46.TabIndex = 1092;
			this.label46.Text = "User ID (3):";
			// 
			// tbConfirmSaveEmail2
			// 
			this.tbConfirmSaveEmail2.Location = new System.Drawing.Point(306, 181);
			this.tbConfirmSaveEmail2.MaxLength = 80;
			this.tbConfirmSaveEmail2.Name = "tbConfirmSaveEmail2";
			this.tbConfirmSaveEmail2.Size = new System.Drawing.Size(192, 20);
			this.tbConfirmSaveEmail2.TabIndex = 1090;
			// 
			// tbConfirmSaveUserId2
			// 
			this.tbConfirmSaveUserId2.Location = new System.Drawing.Point(97, 182);
			this.tbConfirmSaveUserId2.MaxLength = 20;
			this.tbConfirmSaveUserId2.Name = "tbConfirmSaveUserId2";
			this.tbConfirmSaveUserId2.ReadOnly = true;
			this.tbConfirmSaveUserId2.Size = new System.Drawing.Size(192, 20);
			this.tbConfirmSaveUserId2.TabIndex = 1088;
			// 
			// label45
			// 
			this.label45.Location = new System.Drawing.Point(24, 185);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(67, 16);
			this.label45.TabIndex = 1089;
			this.label45.Text = "User ID (2):";
			// 
			// tbConfirmSaveEmail1
			// 
			this.tbConfirmSaveEmail1.Location = new System.Drawing.Point(306, 155);
			this.tbConfirmSaveEmail1.MaxLength = 80;
			this.tbConfirmSaveEmail1.Name = "tbConfirmSaveEmail1";
			this.tbConfirmSaveEmail1.Size = new System.Drawing.Size(192, 20);
			this.tbConfirmSaveEmail1.TabIndex = 1087;
			// 
			// tbConfirmSaveUserId1
			// 
			this.tbConfirmSaveUserId1.Location = new System.Drawing.Point(97, 156);
			this.tbConfirmSaveUserId1.MaxLength = 20;
			this.tbConfirmSaveUserId1.Name = "tbConfirmSaveUserId1";
			this.tbConfirmSaveUserId1.ReadOnly = true;
			this.tbConfirmSaveUserId1.Size = new System.Drawing.Size(192, 20);
			this.tbConfirmSaveUserId1.TabIndex = 1085;
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(24, 159);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(67, 16);
			this.label41.TabIndex = 1086;
			this.label41.Text = "User ID (1):";
			// 
			// tbConfirmSaveEmail
			// 
			this.tbConfirmSaveEmail.Location = new System.Drawing.Point(97, 99);
			this.tbConfirmSaveEmail.MaxLength = 80;
			this.tbConfirmSaveEmail.Name = "tbConfirmSaveEmail";
			this.tbConfirmSaveEmail.Size = new System.Drawing.Size(192, 20);
			this.tbConfirmSaveEmail.TabIndex = 1083;
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(24, 102);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(57, 16);
			this.label44.TabIndex = 1084;
			this.label44.Text = "Email:";
			// 
			// tbConfirmSaveUserId
			// 
			this.tbConfirmSaveUserId.Location = new System.Drawing.Point(97, 73);
			this.tbConfirmSaveUserId.MaxLength = 20;
			this.tbConfirmSaveUserId.Name = "tbConfirmSaveUserId";
			this.tbConfirmSaveUserId.ReadOnly = true;
			this.tbConfirmSaveUserId.Size = new System.Drawing.Size(192, 20);
			this.tbConfirmSaveUserId.TabIndex = 1081;
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(24, 76);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(57, 16);
			this.label43.TabIndex = 1082;
			this.label43.Text = "User ID:";
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(24, 29);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(732, 30);
			this.label42.TabIndex = 1080;
			this.label42.Text = "We will send you and your registered administrators regular case tracking updates" +
    " to let you know how your application is progressing, it is therefore important" +
    " we have your correct information.\r\n";
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
			this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSave.ForeColor = System.Drawing.Color.White;
			this.btnSave.Location = new System.Drawing.Point(651, 305);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(110, 20);
			this.btnSave.TabIndex = 616;
			this.btnSave.Text = "Confirm && &Save";
			this.btnSave.UseVisualStyleBackColor = false;
			// 
			// tbViewedRequiredDocs
			// 
			this.tbViewedRequiredDocs.Font = new System.Drawing.Font("Microsoft Sans Serif", 4F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbViewedRequiredDocs.Location = new System.Drawing.Point(658, 264);
			this.tbViewedRequiredDocs.Name = "tbViewedRequiredDocs";
			this.tbViewedRequiredDocs.Size = new System.Drawing.Size(97, 14);
			this.tbViewedRequiredDocs.TabIndex = 1081;
			this.tbViewedRequiredDocs.TabStop = false;
			this.tbViewedRequiredDocs.Text = "textBox2";
			// 
			// btnDocumentUpload
			// 
			this.btnDocumentUpload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
			this.btnDocumentUpload.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDocumentUpload.ForeColor = System.Drawing.Color.White;
			this.btnDocumentUpload.Location = new System.Drawing.Point(581, 96);
			this.btnDocumentUpload.Name = "btnDocumentUpload";
			this.btnDocumentUpload.Size = new System.Drawing.Size(144, 20);
			this.btnDocumentUpload.TabIndex = 1103;
			this.btnDocumentUpload.Text = "Document &Upload";
			this.btnDocumentUpload.UseVisualStyleBackColor = false;
			// 
			// TabConfirmSaveUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.btnDocumentUpload);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.label42);
			this.Controls.Add(this.label43);
			this.Controls.Add(this.tbConfirmSaveUserId);
			this.Controls.Add(this.label44);
			this.Controls.Add(this.tbConfirmSaveEmail);
			this.Controls.Add(this.label41);
			this.Controls.Add(this.tbConfirmSaveUserId1);
			this.Controls.Add(this.tbConfirmSaveEmail1);
			this.Controls.Add(this.label45);
			this.Controls.Add(this.tbConfirmSaveUserId2);
			this.Controls.Add(this.tbConfirmSaveEmail2);
			this.Controls.Add(this.label46);
			this.Controls.Add(this.tbConfirmSaveUserId3);
			this.Controls.Add(this.tbConfirmSaveEmail3);
			this.Controls.Add(this.label47);
			this.Controls.Add(this.label48);
			this.Controls.Add(this.tbConfirmSaveTel);
			this.Controls.Add(this.label49);
			this.Controls.Add(this.label50);
			this.Controls.Add(this.label51);
			this.Controls.Add(this.btnViewRequiredDocs);
			this.Controls.Add(this.label53);
			this.Controls.Add(this.tbViewedRequiredDocs);
			this.Name = "TabConfirmSaveUserControl";
			this.Size = new System.Drawing.Size(775, 300);
			this.SubTitle = "";
			this.Title = "";
			this.Controls.SetChildIndex(this.tbViewedRequiredDocs, 0);
			this.Controls.SetChildIndex(this.lblHeading, 0);
			this.Controls.SetChildIndex(this.lblSubHeading, 0);
			this.Controls.SetChildIndex(this.label53, 0);
			this.Controls.SetChildIndex(this.btnViewRequiredDocs, 0);
			this.Controls.SetChildIndex(this.label51, 0);
			this.Controls.SetChildIndex(this.label50, 0);
			this.Controls.SetChildIndex(this.label49, 0);
			this.Controls.SetChildIndex(this.tbConfirmSaveTel, 0);
			this.Controls.SetChildIndex(this.label48, 0);
			this.Controls.SetChildIndex(this.label47, 0);
			this.Controls.SetChildIndex(this.tbConfirmSaveEmail3, 0);
			this.Controls.SetChildIndex(this.tbConfirmSaveUserId3, 0);
			this.Controls.SetChildIndex(this.label46, 0);
			this.Controls.SetChildIndex(this.tbConfirmSaveEmail2, 0);
			this.Controls.SetChildIndex(this.tbConfirmSaveUserId2, 0);
			this.Controls.SetChildIndex(this.label45, 0);
			this.Controls.SetChildIndex(this.tbConfirmSaveEmail1, 0);
			this.Controls.SetChildIndex(this.tbConfirmSaveUserId1, 0);
			this.Controls.SetChildIndex(this.label41, 0);
			this.Controls.SetChildIndex(this.tbConfirmSaveEmail, 0);
			this.Controls.SetChildIndex(this.label44, 0);
			this.Controls.SetChildIndex(this.tbConfirmSaveUserId, 0);
			this.Controls.SetChildIndex(this.label43, 0);
			this.Controls.SetChildIndex(this.label42, 0);
			this.Controls.SetChildIndex(this.btnSave, 0);
			this.Controls.SetChildIndex(this.btnDocumentUpload, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
