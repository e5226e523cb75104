/*
 * Fills a fixed dialog with one row per illustration in a caller-supplied Hashtable, then acts on
 * the single radio button the user checks. Each Hashtable value is an ArrayList read by position:
 * 0 is the form ID, 1 the row label, 2 the PDF file name, 3 a status where "2" means submitted, 4
 * a second submission argument and 5 the code that enables the buttons. The constructor builds the
 * designer controls first, and then Initialise adds a label and three radio buttons per row to
 * pnlKFIList. btnOK_Click later walks that same panel, works out the row from the button's
 * position, and opens the form through IShowForm, opens the PDF, or submits through
 * CaseManagement. Only one button can be checked at a time because all of them share the panel as
 * their container.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DorraBex.Offline.CaseTracking.CaseTracking;
using DorraBex.Offline.Forms.Shared;
using DorraBex.Offline.Storage;
using DorraBex.Offline.Storage.StorageProviders;
using DorraBex.Utilities.Properties;

namespace DorraBex.Offline.CaseTracking.Forms
{
	/// <summary>
	/// Summary description for KFIPicker.
	/// </summary>
	public class KFIPicker : Form
	{
        /// <summary>
        /// Row pitch in pixels: row i sits at 18*i. With 16-pixel-high controls this leaves a
        /// 2-pixel gap, and the 126-pixel panel shows seven rows before AutoScroll adds a
        /// scrollbar.
        /// </summary>
        static int TOP_OFFSET = 18;
        /// <summary>
        /// RB1 is the left edge for Edit, RB2 for View/Print and RB3 for Submit. On screen the
        /// order is Edit, View/Print, Submit, which is not the order in which the buttons are
        /// added.
        /// </summary>
        static int LEFT_OFFSET_RB1 = 128;
        static int LEFT_OFFSET_RB2 = 178;
        static int LEFT_OFFSET_RB3 = 260;

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpbxContainer;
		private System.Windows.Forms.Label lblID;
		private System.Windows.Forms.Label lblIntro;
        private System.Windows.Forms.Panel pnlKFIList;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

        /// <summary>
        /// The foreach in Initialise casts every key to int. btnOK_Click looks rows up by row
        /// index, so the keys are expected to run 0, 1, 2 in step with their sorted order.
        /// </summary>
        private Hashtable KFIs;
        private string formType;
        private IShowForm mdiParent;
        private CaseManagement parentCaseManagement;

		/// <summary>
		/// InitializeComponent must run first so that lblIntro and pnlKFIList exist, and the fields
		/// must be stored before Initialise because it reads KFIs and formType.
		/// </summary>
		public KFIPicker(Hashtable _KFIs, string _formType, IShowForm _mdiParent, CaseManagement _parentCM)
		{
			InitializeComponent();

			mdiParent = _mdiParent;
            parentCaseManagement = _parentCM;
	        formType = _formType;
            KFIs = _KFIs;

            Initialise();
		}

		/// <summary>
		/// Initialise.
		/// </summary>
		private void Initialise() 
		{
            // For example, 3 entries with formType "Case" give "There are 3 Illustrations
            // associated with this Case". Zero entries also take the plural branch and leave the
            // panel empty.
            int count = KFIs.Count;
            if (count != 1)
            {
                lblIntro.Text = "There are " + count.ToString() + " Illustrations associated with this " + formType;
            }
            else
            {
                lblIntro.Text = "There is " + count.ToString() + " Illustration associated with this " +
                formType;
            }
            
            lblIntro.Text += ". Please select an Illustration to open or submit.";
	
			// Create the KFI list
			int i = 0; // To keep track of row count
            // Sorting makes the row order, and with it the button order that btnOK_Click relies
            // on, ascend by key instead of following Hashtable enumeration order.
            ArrayList key = new ArrayList(KFIs.Keys);
			key.Sort();
            
            foreach (int k in key)
			{
				Label lblKFIRef = new Label();
                lblKFIRef.Text = ((ArrayList)KFIs[k])[1].ToString();
                // The label is added before its row's buttons but is not a RadioButton, so
                // btnOK_Click does not count it.
                lblKFIRef.Top = TOP_OFFSET * i;
				lblKFIRef.Width = 125;
                lblKFIRef.Height = 16;
                pnlKFIList.Controls.Add(lblKFIRef);
                // "2" enables Edit and Submit, "0" only Edit, and "1" only View/Print. Any other
                // value adds the label and three disabled buttons, as btnOK counts three buttons per row.
                switch (((ArrayList)KFIs[k])[5].ToString())
                {
                    case ("2"):
                        AddEditRadioButton(i, true);
                        AddSubmitRadioButton(i, true);
                        AddViewPrintRadioButton(i, false);
                        break;
                    case ("0"):
                        AddEditRadioButton(i, true);
                        AddSubmitRadioButton(i, false);
                        AddViewPrintRadioButton(i, false);
                        break;
                    case ("1"):
                        AddEditRadioButton(i, false);
                        AddSubmitRadioButton(i, false);
                        AddViewPrintRadioButton(i, true);
                        break;
                    default:
                        AddEditRadioButton(i, false);
                        AddSubmitRadioButton(i, false);
                        AddViewPrintRadioButton(i, false);
                        break;
                }
				
				i++;
			}
		} // private void Initialise()

		/// <summary>
		/// Adds an 'Edit' radiobutton to the list of existing KFIs.
		/// </summary>
        private void AddEditRadioButton(int counter, bool enabled)
        {
            // btnOK_Click switches on the Tag "Form" to open the illustration form. A disabled
            // button cannot be checked by the user, so it never triggers an action.
            RadioButton rdbEdit = new RadioButton();
            rdbEdit.Text = "Edit";
            rdbEdit.Top = TOP_OFFSET * counter;
            rdbEdit.Left = LEFT_OFFSET_RB1;
            rdbEdit.Width = 50;
            rdbEdit.Height = 16;
            rdbEdit.Tag = "Form";
            rdbEdit.Enabled = enabled;
            pnlKFIList.Controls.Add(rdbEdit);
        }

		/// <summary>
		/// Adds an 'View/Print' radiobutton to the list of existing KFIs.
		/// </summary>
		private void AddViewPrintRadioButton(int counter, bool enabled) 
		{
			// The Tag "PDF" sends btnOK_Click to the branch that opens the stored PDF.
			RadioButton rdbViewPrint = new RadioButton();
			rdbViewPrint.Text = "View/Print";
            rdbViewPrint.Top = TOP_OFFSET * counter;
			rdbViewPrint.Left = LEFT_OFFSET_RB2;
            rdbViewPrint.Width = 100;
            rdbViewPrint.Height = 16;
			rdbViewPrint.Tag = "PDF";
            rdbViewPrint.Enabled = enabled;
            pnlKFIList.Controls.Add(rdbViewPrint);
		}

		/// <summary>
		/// Adds an 'Submit' radiobutton to the list of existing KFIs.
		/// </summary>
		private void AddSubmitRadioButton(int counter, bool enabled) 
		{
            // The Tag "Submit" sends btnOK_Click to the submission branch.
            RadioButton rdbSubmit = new RadioButton();
			rdbSubmit.Text = "Submit";
            rdbSubmit.Top = TOP_OFFSET * counter;
            rdbSubmit.Left = LEFT_OFFSET_RB3;
            rdbSubmit.Width = 60;
            rdbSubmit.Height = 16;
            rdbSubmit.Tag = "Submit";
            rdbSubmit.Enabled = enabled;
            pnlKFIList.Controls.Add(rdbSubmit);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only when disposing is true, while base.Dispose always runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KFIPicker));
			this.btnOK = new BriterioButton();
			this.btnCancel = new BriterioButton();
            this.grpbxContainer = new System.Windows.Forms.GroupBox();
			this.lblID = new System.Windows.Forms.Label();
			this.lblIntro = new System.Windows.Forms.Label();
            this.pnlKFIList = new System.Windows.Forms.Panel();
            this.grpbxContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(104, 234);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(82, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "&OK";
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(190, 234);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(82, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
            // grpbxContainer
            // 
            this.grpbxContainer.Controls.Add(this.lblID);
            this.grpbxContainer.Controls.Add(this.lblIntro);
            this.grpbxContainer.Controls.Add(this.pnlKFIList);
            this.grpbxContainer.Location = new System.Drawing.Point(16, 8);
            this.grpbxContainer.Name = "grpbxContainer";
            this.grpbxContainer.Size = new System.Drawing.Size(346, 218);
            this.grpbxContainer.TabIndex = 7;
            this.grpbxContainer.TabStop = false;
			// 
			// lblID
			// 
            this.lblID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblID.Location = new System.Drawing.Point(6, 54);
			this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(110, 26);
			this.lblID.TabIndex = 14;
            this.lblID.Text = "Illustration Ref. No. / Creation Date";
			// 
			// lblIntro
			// 
			this.lblIntro.Location = new System.Drawing.Point(6, 16);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(336, 28);
			this.lblIntro.TabIndex = 13;
			// 
			// pnlKFIList
			// 
            this.pnlKFIList.AutoScroll = true;
            this.pnlKFIList.Location = new System.Drawing.Point(6, 82);
            this.pnlKFIList.Name = "pnlKFIList";
            this.pnlKFIList.Size = new System.Drawing.Size(334, 126);
            this.pnlKFIList.TabIndex = 12;
            // 
			// KFIPicker
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(378, 266);
            this.Controls.Add(this.grpbxContainer);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = Resources.ApplicationIcon;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "KFIPicker";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Illustration";
            this.grpbxContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion Windows Form Designer generated code

		/// <summary>
		/// Also runs when Enter is pressed, because btnOK is the AcceptButton. closeForm starts
		/// true and is set false by every path that should keep the dialog open: nothing selected,
		/// a missing or unopenable PDF, an already submitted illustration, or the user answering
		/// No.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			bool closeForm = true;

			// Records whether a checked button was found during the scan.
			bool more = false;
            // Counts only radio buttons, three per row in the order they were added. So rbCounter
            // / 3 is the row, and rbCounter % 3 gives 0 for Edit, 1 for Submit and 2 for
            // View/Print; for example, rbCounter 4 is row 1's Submit.
            int rbCounter = 0;
            foreach (Control c in pnlKFIList.Controls)
            {
                if (c is RadioButton)
                {
                    if (((RadioButton)c).Checked)
                    {
                        more = true;
                        switch ((string)c.Tag)
                        {
                            case ("Form"):
                                // The row index is used directly as the Hashtable key, and entry 0
                                // of that row is the form ID.
                                openKFI(((ArrayList)KFIs[rbCounter / 3])[0].ToString());
                                closeForm = true;
                                break;
                            case ("PDF"):
                                String PDFPath = ((ArrayList)KFIs[rbCounter / 3])[2].ToString();
                                // An empty path goes to the explanation branch below instead of
                                // trying to open the folder itself.
                                if (PDFPath != "" && PDFPath != null)
                                {
                                    try
                                    {
                                        Cursor.Current = Cursors.WaitCursor;
                                        // The stored value is a file name relative to the PDFs
                                        // folder.
                                        String fullPath = Path.Combine(StorageLocator.PDFsFolder, PDFPath);

                                        // The inner try covers only the launch, so a launch
                                        // failure gets the viewer-specific message. The outer
                                        // catch handles anything else, such as Path.Combine
                                        // rejecting the path.
                                        try
                                        {
                                            // Opened with the viewer the system has for it (shell execute on Windows, xdg-open on Unix).
                                            DorraBex.Shared.Utilities.FileUtils.ProcessStartFile(fullPath);
                                            closeForm = true;
                                        }
                                        catch (Exception)
                                        {
                                            BriterioMessageBox.Show(
                                                "Sorry, there was a problem opening the Illustration PDF document.\nThis issue may occur if you do not have a PDF viewer installed.",
                                                "DorraBex Online - Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            closeForm = false;
                                        }

                                        Cursor.Current = Cursors.Default;
                                    }
                                    catch
                                    {
                                        BriterioMessageBox.Show("Error loading Illustration PDF document.", "Error", MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
                                        closeForm = false;
                                    }
                                }
                                else
                                {
                                    // If there is no associated PDF then state reason
                                    String noPDFMsg = "There is no PDF file for this Illustration.";

                                    // Status "2" means submitted, so the extra reason is added
                                    // only for unsubmitted illustrations.
                                    if (((ArrayList)KFIs[rbCounter / 3])[3].ToString() != "2")
                                    {
                                        noPDFMsg += " The Illustration has not been submitted.";
                                    }

                                    BriterioMessageBox.Show(noPDFMsg, "No PDF");
                                    closeForm = false;
                                }

                                break;
                            case ("Submit"):
                                // This check runs before the confirmation, so a submitted
                                // illustration is never resubmitted from here. The break leaves
                                // only the switch, and the loop break further down then ends the
                                // scan.
                                if (((ArrayList)KFIs[rbCounter / 3])[3].ToString() == "2")
                                {
                                    BriterioMessageBox.Show("This Illustration has already been submitted.", "Cannot submit Illustration");
                                    closeForm = false;
                                    break;
                                }

                                if (BriterioMessageBox.Show("Are you sure you want to generate this Illustration?", "Submit Illustration", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    ArrayList data = (ArrayList)KFIs[rbCounter / 3];
                                    // Entries 0 and 4 of the row go to SubmitSingleForm. Whether
                                    // the call succeeds or fails, closeForm stays true, so the
                                    // dialog closes after the message.
                                    if (parentCaseManagement.SubmitSingleForm(data[0].ToString(), data[4].ToString()) == true)
                                    {
                                        BriterioMessageBox.Show("Illustration submitted successfully.", "Submit Illustration");
                                    }
                                    else
                                    {
                                        BriterioMessageBox.Show("Illustration submission failed.", "Submit Illustration", MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                                    }	                                   
                                }
                                else
                                {
                                    closeForm = false;
                                }
                                break;
                        }// end switch

                        // Stops at the first checked button; since the panel allows only one,
                        // later rows need no check.
                        break;
                    }
                    // Only unchecked buttons reach this increment, because a checked one breaks
                    // out of the loop first.
                    rbCounter++;
                }
            }// end foreach
			
			// more stays false when nothing is checked, which also happens when every row is
			// disabled or the list is empty.
			if (!more) 
			{
                BriterioMessageBox.Show("Please select a Illustration form or PDF to open.", this.Text);
				closeForm = false;
			}
			
			if (closeForm) 
			{
				this.Close();
			}
		} // private void btnOK_Click(object sender, System.EventArgs e)


        private void openKFI(String formID)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The wait cursor is shown for the duration of the MDI parent's ShowForm call, which
            // is given "KFI" and the form ID.
            mdiParent.ShowForm("KFI", formID, false);       // <RequestID>
            Cursor.Current = Cursors.Default;
        }
        
		/// <summary>
		/// Escape also reaches this handler, because btnCancel is the form's CancelButton.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}// public class KFIPicker : Form
} // End of namespace DorraBex.Offline.CaseTracking.Forms
