/*
 * Edits a three-part code in three two-character boxes separated by dash labels, and exchanges it
 * through ControlText as one dash-joined string. When a keystroke fills the first or second box,
 * focus moves on to the next box. Each box's text changes go to KeyHandler. SetErrorHandler and
 * SetTabIndex let the owning form drive error display and tab order for all three boxes at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	public class SortCode : System.Windows.Forms.UserControl, ITextControl
	{
		public System.Windows.Forms.TextBox tbPartOne;
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox tbPartTwo;
		public System.Windows.Forms.TextBox tbPartThree;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SortCode()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.tbPartOne = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tbPartTwo = new System.Windows.Forms.TextBox();
			this.tbPartThree = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// tbPartOne
			// 
			this.tbPartOne.Location = new System.Drawing.Point(0,0);
			this.tbPartOne.MaxLength = 2;
			this.tbPartOne.Name = "tbPartOne";
			this.tbPartOne.Size = new System.Drawing.Size(26, 20);
			this.tbPartOne.TabIndex = 0;
			this.tbPartOne.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPartOne_KeyPress);
			this.tbPartOne.TextChanged += new System.EventHandler(this.tbPartOne_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(30, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(8, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "-";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(74, 2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(8, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "-";
			// 
			// tbPartTwo
			// 
			this.tbPartTwo.Location = new System.Drawing.Point(44,0);
			this.tbPartTwo.MaxLength = 2;
			this.tbPartTwo.Name = "tbPartTwo";
			this.tbPartTwo.Size = new System.Drawing.Size(26, 20);
			this.tbPartTwo.TabIndex = 3;
			this.tbPartTwo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPartTwo_KeyPress);
			this.tbPartTwo.TextChanged += new System.EventHandler(this.tbPartTwo_TextChanged);
			// 
			// tbPartThree
			// 
			this.tbPartThree.Location = new System.Drawing.Point(88,0);
			this.tbPartThree.MaxLength = 2;
			this.tbPartThree.Name = "tbPartThree";
			this.tbPartThree.Size = new System.Drawing.Size(26, 20);
			this.tbPartThree.TabIndex = 5;
			this.tbPartThree.TextChanged += new System.EventHandler(this.tbPartThree_TextChanged);
			// 
			// SortCode
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tbPartThree);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbPartTwo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tbPartOne);
			this.Name = "SortCode";
			this.Size = new System.Drawing.Size(114, 20);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		public void Clear()
		{
			tbPartOne.Text=tbPartTwo.Text=tbPartThree.Text="";
		}

		private void tbPartOne_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// KeyPress runs before the character is inserted. A length of 1 therefore means this
			// key, if KeyHandler returns true, becomes the second character and fills the box, so
			// focus moves to the next box.
			if (KeyHandler.HandleAlphaNumericsKeyPress(sender, e) && tbPartOne.Text.Length == 1)
				tbPartTwo.Focus();
		}

		private void tbPartTwo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (KeyHandler.HandleAlphaNumericsKeyPress(sender, e) && tbPartTwo.Text.Length == 1)
				tbPartThree.Focus();
		}

		private void tbPartOne_TextChanged(object sender, System.EventArgs e)
		{
			KeyHandler.HandleTextChanged("",false,true,sender,e);
		}

		private void tbPartTwo_TextChanged(object sender, System.EventArgs e)
		{
			KeyHandler.HandleTextChanged("",false,true,sender,e);
		}

		private void tbPartThree_TextChanged(object sender, System.EventArgs e)
		{
			KeyHandler.HandleTextChanged("",false,true,sender,e);		
		}

		#region ITextControl Members

		public string ControlText
		{
			get	
			{
				string part1 = tbPartOne.Text ;
				string part2 = tbPartTwo.Text ;
				string part3 = tbPartThree.Text ;

				string[] parts = { part1, part2, part3 };
				string text = String.Join("-", parts);

				// Three empty boxes join to "--", which is reported as empty so an unfilled code
				// reads as no value. A partly filled code such as "12--" is returned unchanged.
				if (text == "--")
				{
					text = string.Empty;
				}

				return text;
			}
			set
			{
				string partOne = "";
				string partTwo = "";
				string partThree = "";

				string delimiter = "-";
				char[] splitter = delimiter.ToCharArray();

				string[] parts = null;
				// Splitting into at most three parts keeps any further dashes in the third part.
				// "12-34-56" gives 12, 34 and 56. "12-34" leaves the third box empty. "1-2-3-4"
				// puts "3-4" in the third box.
				parts = value.Split(splitter,3);

				int count = parts.Length;

				if (count > 0)
				{
					partOne = parts[0];
				}

				if (count > 1)
				{
					partTwo = parts[1];
				}

				if (count > 2)
				{
					partThree = parts[2];
				}

				tbPartOne.Text = partOne;
				tbPartTwo.Text = partTwo;
				tbPartThree.Text = partThree;
			}
		}

		public bool DisplayOnly
		{
			set
			{
				tbPartOne.Enabled = !value;
				tbPartTwo.Enabled = !value;
				tbPartThree.Enabled = !value;
			}
		}

	    public void SetErrorHandler (System.Windows.Forms.ErrorProvider errorProvider,System.Windows.Forms.ErrorProvider mandatoryProvider, bool valid, bool mandatory, string message)
        {
			if (valid)
			{
                                // A valid value clears the error and, for a mandatory control,
                                // puts the message on the mandatory provider instead.
                                errorProvider.SetError(this,"");
                                mandatoryProvider.SetError(this,mandatory ? message : "") ;
			}
			else
			{
                                // An invalid value shows the message on the error provider and
                                // clears the mandatory provider, so only one of the two providers
                                // carries text for this control at a time.
                                errorProvider.SetError(this,message);
                                mandatoryProvider.SetError(this,"");
			}
		}

        public int SetTabIndex(int tabIndex)
		{
			// Numbers the control and then its three boxes in order, and returns the next free
			// index. For example, 20 gives the control 20 and the boxes 21 to 23, and 24 is
			// returned.
			this.TabIndex=tabIndex++;

			this.tbPartOne.TabIndex=tabIndex++;
			this.tbPartTwo.TabIndex=tabIndex++;
			this.tbPartThree.TabIndex=tabIndex++;
			return tabIndex;
		}
		#endregion

	}
}
