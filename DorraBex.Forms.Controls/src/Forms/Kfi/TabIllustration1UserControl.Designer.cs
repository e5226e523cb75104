using System.Windows.Forms;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared;

namespace DorraBex.Forms.Controls.Forms.Kfi
{
    public class TabIllustration1UserControl : SubTabNamelessContainer
    {
        public System.Windows.Forms.Label lblHeadingILLUSTRATIONDETAILSI;
        public System.Windows.Forms.ComboBox cboNetwork;
        public System.Windows.Forms.Label lblNetwork;
        public System.Windows.Forms.Label lblIntermediary;
        public System.Windows.Forms.ComboBox cboIntermediary;
        public System.Windows.Forms.GroupBox grpOpenKFI;
        public KFI kfiRef;
        public System.Windows.Forms.RadioButton rbNew;
        public System.Windows.Forms.RadioButton rbKFI;
        public System.Windows.Forms.RadioButton rbAIP;
        public AIPRef aipRef;
        public BriterioButton btnOpenForm;
        public System.Windows.Forms.GroupBox grpIllustrationType;
        public System.Windows.Forms.RadioButton rbTogether;
        public System.Windows.Forms.RadioButton rbBuyToLet;
        public RadioGroupTabHook radioGroupTabHook1;
        public System.Windows.Forms.GroupBox grpbxBorderForIntermediary;

        public TabIllustration1UserControl()
        {
            InitializeComponent();
        }
        protected override void OnLoadInitialisation()
        {


        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeadingILLUSTRATIONDETAILSI = new System.Windows.Forms.Label();
            this.cboNetwork = new System.Windows.Forms.ComboBox();
            this.lblNetwork = new System.Windows.Forms.Label();
            this.lblIntermediary = new System.Windows.Forms.Label();
            this.cboIntermediary = new System.Windows.Forms.ComboBox();
            this.grpbxBorderForIntermediary = new System.Windows.Forms.GroupBox();
            this.grpOpenKFI = new System.Windows.Forms.GroupBox();
            this.btnOpenForm = new DorraBex.Offline.Forms.Shared.BriterioButton();
            this.aipRef = new DorraBex.Offline.Forms.Shared.AIPRef();
            this.kfiRef = new DorraBex.Offline.Forms.Shared.KFI();
            this.rbNew = new System.Windows.Forms.RadioButton();
            this.rbKFI = new System.Windows.Forms.RadioButton();
            this.rbAIP = new System.Windows.Forms.RadioButton();
            this.grpIllustrationType = new System.Windows.Forms.GroupBox();
            this.rbTogether = new System.Windows.Forms.RadioButton();
            this.rbBuyToLet = new System.Windows.Forms.RadioButton();
            this.radioGroupTabHook1 = new DorraBex.Offline.Forms.Shared.RadioGroupTabHook();
            this.grpOpenKFI.SuspendLayout();
            this.grpIllustrationType.SuspendLayout();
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
            // lblHeadingILLUSTRATIONDETAILSI
            // 
            this.lblHeadingILLUSTRATIONDETAILSI.AutoSize = true;
            this.lblHeadingILLUSTRATIONDETAILSI.BackColor = System.Drawing.SystemColors.Window;
            this.lblHeadingILLUSTRATIONDETAILSI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeadingILLUSTRATIONDETAILSI.Location = new System.Drawing.Point(22, 14);
            this.lblHeadingILLUSTRATIONDETAILSI.Name = "lblHeadingILLUSTRATIONDETAILSI";
            this.lblHeadingILLUSTRATIONDETAILSI.Size = new System.Drawing.Size(153, 13);
            this.lblHeadingILLUSTRATIONDETAILSI.TabIndex = 0;
            this.lblHeadingILLUSTRATIONDETAILSI.Text = "ILLUSTRATION DETAILS";
            // 
            // cboNetwork
            // 
            this.cboNetwork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNetwork.ItemHeight = 13;
            this.cboNetwork.Location = new System.Drawing.Point(462, 107);
            this.cboNetwork.Name = "cboNetwork";
            this.cboNetwork.Size = new System.Drawing.Size(275, 21);
            this.cboNetwork.TabIndex = 1;
            // 
            // lblNetwork
            // 
            this.lblNetwork.BackColor = System.Drawing.SystemColors.Window;
            this.lblNetwork.Location = new System.Drawing.Point(459, 91);
            this.lblNetwork.Name = "lblNetwork";
            this.lblNetwork.Size = new System.Drawing.Size(295, 15);
            this.lblNetwork.TabIndex = 535;
            this.lblNetwork.Text = "Which Club or Network are you using for this application?";
            // 
            // lblIntermediary
            // 
            this.lblIntermediary.BackColor = System.Drawing.SystemColors.Window;
            this.lblIntermediary.Location = new System.Drawing.Point(459, 48);
            this.lblIntermediary.Name = "lblIntermediary";
            this.lblIntermediary.Size = new System.Drawing.Size(138, 14);
            this.lblIntermediary.TabIndex = 534;
            this.lblIntermediary.Text = "Please select Intermediary";
            // 
            // cboIntermediary
            // 
            this.cboIntermediary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIntermediary.ItemHeight = 13;
            this.cboIntermediary.Location = new System.Drawing.Point(462, 64);
            this.cboIntermediary.Name = "cboIntermediary";
            this.cboIntermediary.Size = new System.Drawing.Size(216, 21);
            this.cboIntermediary.TabIndex = 0;
            // 
            // grpbxBorderForIntermediary
            // 
            this.grpbxBorderForIntermediary.Location = new System.Drawing.Point(443, 34);
            this.grpbxBorderForIntermediary.Name = "grpbxBorderForIntermediary";
            this.grpbxBorderForIntermediary.Size = new System.Drawing.Size(312, 108);
            this.grpbxBorderForIntermediary.TabIndex = 616;
            this.grpbxBorderForIntermediary.TabStop = false;
            // 
            // grpOpenKFI
            // 
            this.grpOpenKFI.BackColor = System.Drawing.SystemColors.Window;
            this.grpOpenKFI.Controls.Add(this.btnOpenForm);
            this.grpOpenKFI.Controls.Add(this.aipRef);
            this.grpOpenKFI.Controls.Add(this.kfiRef);
            this.grpOpenKFI.Controls.Add(this.rbNew);
            this.grpOpenKFI.Controls.Add(this.rbKFI);
            this.grpOpenKFI.Controls.Add(this.rbAIP);
            this.grpOpenKFI.Location = new System.Drawing.Point(26, 34);
            this.grpOpenKFI.Name = "grpOpenKFI";
            this.grpOpenKFI.Size = new System.Drawing.Size(401, 108);
            this.grpOpenKFI.TabIndex = 1;
            this.grpOpenKFI.TabStop = false;
            this.grpOpenKFI.Text = "Open Illustration";
            // 
            // btnOpenForm
            // 
            this.btnOpenForm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(36)))), ((int)(((byte)(108)))));
            this.btnOpenForm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOpenForm.ForeColor = System.Drawing.Color.White;
            this.btnOpenForm.Location = new System.Drawing.Point(347, 75);
            this.btnOpenForm.Name = "btnOpenForm";
            this.btnOpenForm.Size = new System.Drawing.Size(33, 20);
            this.btnOpenForm.TabIndex = 5;
            this.btnOpenForm.Text = "Go";
            this.btnOpenForm.UseVisualStyleBackColor = false;
            // 
            // aipRef
            // 
            this.aipRef.BackColor = System.Drawing.Color.Transparent;
            this.aipRef.ControlText = "";
            this.aipRef.Enabled = false;
            this.aipRef.Location = new System.Drawing.Point(244, 17);
            this.aipRef.Name = "aipRef";
            this.aipRef.Size = new System.Drawing.Size(140, 23);
            this.aipRef.TabIndex = 1;
            // 
            // kfiRef
            // 
            this.kfiRef.BackColor = System.Drawing.SystemColors.Window;
            this.kfiRef.ControlText = "";
            this.kfiRef.Enabled = false;
            this.kfiRef.Location = new System.Drawing.Point(244, 44);
            this.kfiRef.Name = "kfiRef";
            this.kfiRef.Size = new System.Drawing.Size(138, 24);
            this.kfiRef.TabIndex = 3;
            // 
            // rbNew
            // 
            this.rbNew.Checked = true;
            this.rbNew.Location = new System.Drawing.Point(19, 76);
            this.rbNew.Name = "rbNew";
            this.rbNew.Size = new System.Drawing.Size(192, 20);
            this.rbNew.TabIndex = 4;
            this.rbNew.TabStop = true;
            this.rbNew.Text = "Start new Illustration form";
            // 
            // rbKFI
            // 
            this.rbKFI.Location = new System.Drawing.Point(19, 36);
            this.rbKFI.Name = "rbKFI";
            this.rbKFI.Size = new System.Drawing.Size(215, 40);
            this.rbKFI.TabIndex = 2;
            this.rbKFI.Text = "Base this Illustration on existing Illustration form";
            // 
            // rbAIP
            // 
            this.rbAIP.Location = new System.Drawing.Point(19, 19);
            this.rbAIP.Name = "rbAIP";
            this.rbAIP.Size = new System.Drawing.Size(230, 20);
            this.rbAIP.TabIndex = 0;
            this.rbAIP.Text = "Base this Illustration on existing DIP form";
            // 
            // grpIllustrationType
            // 
            this.grpIllustrationType.BackColor = System.Drawing.SystemColors.Window;
            this.grpIllustrationType.Controls.Add(this.rbTogether);
            this.grpIllustrationType.Controls.Add(this.rbBuyToLet);
            this.grpIllustrationType.Controls.Add(this.radioGroupTabHook1);
            this.grpIllustrationType.Location = new System.Drawing.Point(26, 154);
            this.grpIllustrationType.Margin = new System.Windows.Forms.Padding(0);
            this.grpIllustrationType.Name = "grpIllustrationType";
            this.grpIllustrationType.Size = new System.Drawing.Size(401, 56);
            this.grpIllustrationType.TabIndex = 1029;
            this.grpIllustrationType.TabStop = false;
            this.grpIllustrationType.Text = "Illustration type";
            this.grpIllustrationType.Visible = false;
            // 
            // rbTogether
            // 
            this.rbTogether.BackColor = System.Drawing.SystemColors.Window;
            this.rbTogether.Location = new System.Drawing.Point(116, 23);
            this.rbTogether.Name = "rbTogether";
            this.rbTogether.Size = new System.Drawing.Size(105, 20);
            this.rbTogether.TabIndex = 2;
            this.rbTogether.Text = "Residential";
            this.rbTogether.UseVisualStyleBackColor = false;
            // 
            // rbBuyToLet
            // 
            this.rbBuyToLet.BackColor = System.Drawing.SystemColors.Window;
            this.rbBuyToLet.Location = new System.Drawing.Point(20, 23);
            this.rbBuyToLet.Name = "rbBuyToLet";
            this.rbBuyToLet.Size = new System.Drawing.Size(75, 20);
            this.rbBuyToLet.TabIndex = 3;
            this.rbBuyToLet.Text = "Buy to let";
            this.rbBuyToLet.UseVisualStyleBackColor = false;
            // 
            // radioGroupTabHook1
            // 
            this.radioGroupTabHook1.BackColor = System.Drawing.SystemColors.Window;
            this.radioGroupTabHook1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupTabHook1.Location = new System.Drawing.Point(3, 16);
            this.radioGroupTabHook1.Name = "radioGroupTabHook1";
            this.radioGroupTabHook1.Size = new System.Drawing.Size(395, 37);
            this.radioGroupTabHook1.TabIndex = 1;
            // 
            // TabIllustration1UserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.grpIllustrationType);
            this.Controls.Add(this.cboNetwork);
            this.Controls.Add(this.lblNetwork);
            this.Controls.Add(this.lblIntermediary);
            this.Controls.Add(this.cboIntermediary);
            this.Controls.Add(this.grpbxBorderForIntermediary);
            this.Controls.Add(this.grpOpenKFI);
            this.Controls.Add(this.lblHeadingILLUSTRATIONDETAILSI);
            this.Name = "TabIllustration1UserControl";
            this.Size = new System.Drawing.Size(775, 300);
            this.SubTitle = "";
            this.Title = "";
            this.Controls.SetChildIndex(this.lblSubHeading, 0);
            this.Controls.SetChildIndex(this.lblHeading, 0);
            this.Controls.SetChildIndex(this.lblHeadingILLUSTRATIONDETAILSI, 0);
            this.Controls.SetChildIndex(this.grpOpenKFI, 0);
            this.Controls.SetChildIndex(this.grpbxBorderForIntermediary, 0);
            this.Controls.SetChildIndex(this.cboIntermediary, 0);
            this.Controls.SetChildIndex(this.lblIntermediary, 0);
            this.Controls.SetChildIndex(this.lblNetwork, 0);
            this.Controls.SetChildIndex(this.cboNetwork, 0);
            this.Controls.SetChildIndex(this.grpIllustrationType, 0);
            this.grpOpenKFI.ResumeLayout(false);
            this.grpIllustrationType.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
