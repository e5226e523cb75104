/*
 * Lays out a tab, built on SubTabNamelessContainer, for a confirm-and-save step. It has a
 * read-only user ID with an editable email, three more read-only user ID and email rows for
 * administrators, and a telephone box limited to 12 characters. It also has buttons to save, view
 * required documents and upload documents. The class only builds its layout and attaches no
 * handlers, so other code reads the public fields and wires the buttons.
 */
namespace DorraBex.Forms.Controls.Forms.Faf
{
    public class TabConfirmSaveUserControl : SubTabNamelessContainer
    {
        public TabConfirmSaveUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty, and it does not call the base method, so loading this tab runs no setup of its
        /// own.
        /// </summary>
        protected override void OnLoadInitialisation()
        {
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose (disposing true) and
        /// only when it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabConfirmSaveUserControl));
            this.btnSave = new DorraBex.Offline.Forms.Shared.BriterioButton();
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
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(648, 306);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 20);
            this.btnSave.TabIndex = 1000;
            this.btnSave.Text = "Confirm && &Save";
            this.btnSave.UseVisualStyleBackColor = false;
            // 
            // label53
            // 
            this.label53.ForeColor = System.Drawing.Color.Blue;
            this.label53.Location = new System.Drawing.Point(544, 73);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(216, 19);
            this.label53.TabIndex = 1083;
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
            this.btnViewRequiredDocs.TabIndex = 1080;
            this.btnViewRequiredDocs.Text = "Required Documents";
            this.btnViewRequiredDocs.UseVisualStyleBackColor = false;
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(24, 136);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(111, 16);
            this.label51.TabIndex = 1079;
            this.label51.Text = "Administrator(s):";
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(303, 136);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(57, 16);
            this.label50.TabIndex = 1078;
            this.label50.Text = "Email:";
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(24, 298);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(492, 50);
            this.label49.TabIndex = 1077;
            this.label49.Text = resources.GetString("label49.Text");
            // 
            // tbConfirmSaveTel
            // 
            this.tbConfirmSaveTel.Location = new System.Drawing.Point(97, 264);
            this.tbConfirmSaveTel.MaxLength = 12;
            this.tbConfirmSaveTel.Name = "tbConfirmSaveTel";
            this.tbConfirmSaveTel.Size = new System.Drawing.Size(192, 20);
            this.tbConfirmSaveTel.TabIndex = 1075;
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(24, 267);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(57, 16);
            this.label48.TabIndex = 1076;
            this.label48.Text = "Tel:";
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(24, 244);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(732, 17);
            this.label47.TabIndex = 1074;
            this.label47.Text = "Please enter the preferred telephone number to contact you on should we need to sp" +
    "eak to you about this application:";
            // 
            // tbConfirmSaveEmail3
            // 
            this.tbConfirmSaveEmail3.Location = new System.Drawing.Point(306, 207);
            this.tbConfirmSaveEmail3.MaxLength = 80;
            this.tbConfirmSaveEmail3.Name = "tbConfirmSaveEmail3";
            this.tbConfirmSaveEmail3.Size = new System.Drawing.Size(192, 20);
            this.tbConfirmSaveEmail3.TabIndex = 1073;
            // 
            // tbConfirmSaveUserId3
            // 
            this.tbConfirmSaveUserId3.Location = new System.Drawing.Point(97, 208);
            this.tbConfirmSaveUserId3.MaxLength = 20;
            this.tbConfirmSaveUserId3.Name = "tbConfirmSaveUserId3";
            this.tbConfirmSaveUserId3.ReadOnly = true;
            this.tbConfirmSaveUserId3.Size = new System.Drawing.Size(192, 20);
            this.tbConfirmSaveUserId3.TabIndex = 1071;
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(24, 211);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(67, 16);
            this.label46.TabIndex = 1072;
            this.label46.Text = "User ID (3):";
            // 
            // tbConfirmSaveEmail2
            // 
            this.tbConfirmSaveEmail2.Location = new System.Drawing.Point(306, 181);
            this.tbConfirmSaveEmail2.MaxLength = 80;
            this.tbConfirmSaveEmail2.Name = "tbConfirmSaveEmail2";
            this.tbConfirmSaveEmail2.Size = new System.Drawing.Size(192, 20);
            this.tbConfirmSaveEmail2.TabIndex = 1070;
            // 
            // tbConfirmSaveUserId2
            // 
            this.tbConfirmSaveUserId2.Location = new System.Drawing.Point(97, 182);
            this.tbConfirmSaveUserId2.MaxLength = 20;
            this.tbConfirmSaveUserId2.Name = "tbConfirmSaveUserId2";
            this.tbConfirmSaveUserId2.ReadOnly = true;
            this.tbConfirmSaveUserId2.Size = new System.Drawing.Size(192, 20);
            this.tbConfirmSaveUserId2.TabIndex = 1068;
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(24, 185);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(67, 16);
            this.label45.TabIndex = 1069;
            this.label45.Text = "User ID (2):";
            // 
            // tbConfirmSaveEmail1
            // 
            this.tbConfirmSaveEmail1.Location = new System.Drawing.Point(306, 155);
            this.tbConfirmSaveEmail1.MaxLength = 80;
            this.tbConfirmSaveEmail1.Name = "tbConfirmSaveEmail1";
            this.tbConfirmSaveEmail1.Size = new System.Drawing.Size(192, 20);
            this.tbConfirmSaveEmail1.TabIndex = 1067;
            // 
            // tbConfirmSaveUserId1
            // 
            this.tbConfirmSaveUserId1.Location = new System.Drawing.Point(97, 156);
            this.tbConfirmSaveUserId1.MaxLength = 20;
            this.tbConfirmSaveUserId1.Name = "tbConfirmSaveUserId1";
            this.tbConfirmSaveUserId1.ReadOnly = true;
            this.tbConfirmSaveUserId1.Size = new System.Drawing.Size(192, 20);
            this.tbConfirmSaveUserId1.TabIndex = 1065;
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(24, 159);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(67, 16);
            this.label41.TabIndex = 1066;
            this.label41.Text = "User ID (1):";
            // 
            // tbConfirmSaveEmail
            // 
            this.tbConfirmSaveEmail.Location = new System.Drawing.Point(97, 99);
            this.tbConfirmSaveEmail.MaxLength = 80;
            this.tbConfirmSaveEmail.Name = "tbConfirmSaveEmail";
            this.tbConfirmSaveEmail.Size = new System.Drawing.Size(192, 20);
            this.tbConfirmSaveEmail.TabIndex = 1063;
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(24, 102);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(57, 16);
            this.label44.TabIndex = 1064;
            this.label44.Text = "Email:";
            // 
            // tbConfirmSaveUserId
            // 
            this.tbConfirmSaveUserId.Location = new System.Drawing.Point(97, 73);
            this.tbConfirmSaveUserId.MaxLength = 20;
            this.tbConfirmSaveUserId.Name = "tbConfirmSaveUserId";
            this.tbConfirmSaveUserId.ReadOnly = true;
            this.tbConfirmSaveUserId.Size = new System.Drawing.Size(192, 20);
            this.tbConfirmSaveUserId.TabIndex = 1061;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(24, 76);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(57, 16);
            this.label43.TabIndex = 1062;
            this.label43.Text = "User ID:";
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(24, 29);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(732, 30);
            this.label42.TabIndex = 1060;
            this.label42.Text = "We will send you and your registered administrators regular case tracking updates" +
    " to let you know how your application is progressing, it is therefore important" +
    " we have your correct information.\r\n";
            // 
            // tbViewedRequiredDocs
            // 
            this.tbViewedRequiredDocs.Font = new System.Drawing.Font("Microsoft Sans Serif", 2.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbViewedRequiredDocs.Location = new System.Drawing.Point(651, 264);
            this.tbViewedRequiredDocs.Name = "tbViewedRequiredDocs";
            this.tbViewedRequiredDocs.Size = new System.Drawing.Size(100, 11);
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
            this.btnDocumentUpload.TabIndex = 1105;
            this.btnDocumentUpload.Text = "Document &Upload";
            this.btnDocumentUpload.UseVisualStyleBackColor = false;
            // 
            // TabConfirmSaveUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btnDocumentUpload);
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
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tbViewedRequiredDocs);
            this.Name = "TabConfirmSaveUserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.tbViewedRequiredDocs, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.btnSave, 0);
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
            this.Controls.SetChildIndex(this.btnDocumentUpload, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public Offline.Forms.Shared.BriterioButton btnSave;
        public System.Windows.Forms.Label label53;
        public Offline.Forms.Shared.BriterioButton btnViewRequiredDocs;
        public System.Windows.Forms.Label label51;
        public System.Windows.Forms.Label label50;
        public System.Windows.Forms.Label label49;
        public System.Windows.Forms.TextBox tbConfirmSaveTel;
        public System.Windows.Forms.Label label48;
        public System.Windows.Forms.Label label47;
        public System.Windows.Forms.TextBox tbConfirmSaveEmail3;
        public System.Windows.Forms.TextBox tbConfirmSaveUserId3;
        public System.Windows.Forms.Label label46;
        public System.Windows.Forms.TextBox tbConfirmSaveEmail2;
        public System.Windows.Forms.TextBox tbConfirmSaveUserId2;
        public System.Windows.Forms.Label label45;
        public System.Windows.Forms.TextBox tbConfirmSaveEmail1;
        public System.Windows.Forms.TextBox tbConfirmSaveUserId1;
        public System.Windows.Forms.Label label41;
        public System.Windows.Forms.TextBox tbConfirmSaveEmail;
        public System.Windows.Forms.Label label44;
        public System.Windows.Forms.TextBox tbConfirmSaveUserId;
        public System.Windows.Forms.Label label43;
        public System.Windows.Forms.Label label42;
        public Offline.Forms.Shared.BriterioButton btnDocumentUpload;
        /// <summary>
        /// At 651,264 and 100x11 it lies inside btnViewRequiredDocs (614–758, 261–281). Because it
        /// was moved to child index 0 before the button was, the button is drawn in front of it.
        /// </summary>
        public System.Windows.Forms.TextBox tbViewedRequiredDocs;
    }
}
