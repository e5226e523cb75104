/*
 * Draws one clickable tab as a UserControl wrapping a single Label, coloured from a TabState that
 * records whether the tab is current or completed. Clicking the label raises BeforeClick, clears
 * IsCurrent on every other TabLabel among the parent's controls (or in a supplied ArrayList),
 * marks this tab current, raises Clicked, then raises AfterClick. RefreshTab turns the state into
 * colours, and the mouse enter and leave handlers swap in highlight colours for tabs that are not
 * current. Setting TabCompleted or TabIsCurrent repaints at once.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DorraBex.Client.Utilities;

namespace DorraBex.Offline.Forms.TabControlLib
{
	/// <summary>
	/// Per-tab flags; a new state is visible, not current and not completed, and Name and Parent
	/// can only be set through the constructor.
	/// </summary>
	public class TabState
	{
		public TabState()
		{
			this.Visible = true;
			this.IsCurrent = false;
			this.Completed = false;
		}

		public TabState(string name, string parent)
			: this()
		{
			this.Name = name;
			this.Parent = parent;
		}

		public string Name { get; private set; }
		public string Parent { get; private set; }

		public bool Completed { get; set; }
		public bool IsCurrent { get; set; }
		public bool Visible { get; set; }
	}

	public class TabLabel : System.Windows.Forms.UserControl
	{
		#region Colours
		/// <summary>
		/// Three looks: current (white), completed (grey) and incomplete (light tint), each
		/// non-current look with a darker hover variant.
		/// </summary>
		private static Color COLOR_CURRENT = Color.White;
		private static Color COLOR_TEXT_CURRENT = Color.Black;

		private static Color COLOR_TEXT_COMPLETE = Color.DimGray;
		private static Color COLOR_TEXT_OTHER = Color.FromArgb(80, 31, 91);

		/// <summary>
		/// Matches the label's designer back colour, so a new tab already looks incomplete before
		/// RefreshTab first runs.
		/// </summary>
		private static Color COLOR_INCOMPLETE = Color.FromArgb(248, 240, 236);
		private static Color COLOR_INCOMPLETE_HIGHLIGHT = Color.FromArgb(234, 214, 200);

		private static Color COLOR_COMPLETE = Color.FromArgb(179, 179, 179);
		private static Color COLOR_COMPLETE_HIGHLIGHT = Color.LightGray;
		#endregion

		private TabState _tabState;

		private string tabText;
		private int tabWidth;
		private int tabHeight;
		private int index;
		private int _selectedIndex;

		private bool mVisible;

		private System.Windows.Forms.Label lblTab;
		private System.Windows.Forms.ToolTip toolTip;

		private System.ComponentModel.IContainer components;

		public event System.EventHandler Clicked;
		public event System.EventHandler BeforeClick;

		protected virtual void OnBeforeClick()
		{
			System.EventHandler handler = BeforeClick;

			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		public event System.EventHandler AfterClick;

		protected virtual void OnAfterClick()
		{
			System.EventHandler handler = AfterClick;

			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		public TabLabel()
		{
			InitializeComponent();

			// Keeps its own copy of visibility so the Visible property returns the last value set
			// through it.
			this.mVisible = base.Visible;

			// Sizes the label to the control: the designer makes the label 86 wide and the control
			// 88, so both end up 88.
			this.TabWidth = this.Width;
			this.TabHeight = this.Height;
			this._tabState = new TabState();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			this.lblTab = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// lblTab
			// 
			this.lblTab.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(240)), ((System.Byte)(236)));
			this.lblTab.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblTab.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(80)), ((System.Byte)(31)), ((System.Byte)(91)));
			this.lblTab.Location = new System.Drawing.Point(0, 0);
			this.lblTab.Name = "lblTab";
			this.lblTab.Size = new System.Drawing.Size(86, 48);
			this.lblTab.TabIndex = 0;
			this.lblTab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblTab.Click += new System.EventHandler(this.lblTab_Click);
			this.lblTab.MouseEnter += new System.EventHandler(this.lblTab_MouseEnter);
			this.lblTab.MouseLeave += new System.EventHandler(this.lblTab_MouseLeave);
			// 
			// TabLabel
			// 
			this.Controls.Add(this.lblTab);
			this.Name = "TabLabel";
			this.Size = new System.Drawing.Size(88, 48);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Makes this tab the current one and raises Clicked when a tab is clicked
		/// </summary>
		public void lblTab_Click(object sender, System.EventArgs e)
		{
			// BeforeClick is raised outside the try, while AfterClick sits in the finally and is
			// raised even when a Clicked handler throws.
			this.OnBeforeClick();
			try
			{
				if (this.ParentForm != null && this.ParentForm.ActiveControl != null)
				{
					// Runs FormUtils' lost-focus and validated helpers on the form's active
					// control before the tab switch.
					FormUtils.InvokeLostFocus(this.ParentForm.ActiveControl);
					FormUtils.InvokeValidated(this.ParentForm.ActiveControl);
				}

				IEnumerable controls;
				// Callers may pass an ArrayList of controls as sender to choose which tabs are
				// cleared; otherwise the parent's child controls are scanned.
				if (sender is System.Collections.ArrayList)
					controls = sender as System.Collections.ArrayList;
				else
					controls = this.Parent.Controls;

				foreach (Control control in controls)
				{
					// Only other TabLabel instances are cleared, so at most this tab in the
					// scanned set stays current.
					if (control is TabLabel && control != this)
					{
						TabLabel tab = control as TabLabel;
						tab._tabState.IsCurrent = false;
						tab.RefreshTab();
					}
				}

				this._tabState.IsCurrent = true;
				this.RefreshTab();
				// Clicked is raised only after every tab has been repainted, so handlers see the
				// new current tab.
				if (Clicked != null)
					Clicked.Invoke(this, e);
			}
			finally
			{
				this.OnAfterClick();
			}
		}

		public void RefreshTab()
		{
			// Current wins over completed: a tab that is both is drawn white with black text.
			if (this._tabState.IsCurrent)
			{
				lblTab.BackColor = COLOR_CURRENT;
				lblTab.ForeColor = COLOR_TEXT_CURRENT;
				return;
			}
			if (this._tabState.Completed)
			{
				lblTab.BackColor = COLOR_COMPLETE;
				lblTab.ForeColor = COLOR_TEXT_COMPLETE;
				return;
			}

			lblTab.BackColor = COLOR_INCOMPLETE;
			lblTab.ForeColor = COLOR_TEXT_OTHER;
		}

		private void lblTab_MouseEnter(object sender, System.EventArgs e)
		{
			// Hover never recolours the current tab; a completed tab goes LightGray and an
			// incomplete one a darker tint.
			if (!this._tabState.IsCurrent)
			{
				if (this._tabState.Completed)
				{
					lblTab.BackColor = COLOR_COMPLETE_HIGHLIGHT;
					lblTab.ForeColor = COLOR_TEXT_COMPLETE;
				}
				else
				{
					lblTab.BackColor = COLOR_INCOMPLETE_HIGHLIGHT;
					lblTab.ForeColor = COLOR_TEXT_OTHER;
				}
			}
		}

		private void lblTab_MouseLeave(object sender, System.EventArgs e)
		{
			// Restores the same colours RefreshTab would choose for a non-current tab.
			if (!this._tabState.IsCurrent)
			{
				if (this._tabState.Completed)
				{
					lblTab.BackColor = COLOR_COMPLETE;
					lblTab.ForeColor = COLOR_TEXT_COMPLETE;
				}
				else
				{
					lblTab.BackColor = COLOR_INCOMPLETE;
					lblTab.ForeColor = COLOR_TEXT_OTHER;
				}
			}
		}

		//----------------------------------------
		//		Properties
		//----------------------------------------

		[Browsable(true)]
		[Category(DesignerStrings.CatAppearance)]
		public bool TabCompleted
		{
			get { return this._tabState.Completed; }
			set
			{
				this._tabState.Completed = value;
				this.RefreshTab();
			}
		}

		[Browsable(true)]
		[Category(DesignerStrings.CatAppearance)]
		public bool TabIsCurrent
		{
			get { return this._tabState.IsCurrent; }
			set
			{
				this._tabState.IsCurrent = value;
				this.RefreshTab();
			}
		}

		[Browsable(true)]
		[Category(DesignerStrings.CatAppearance)]
		public string TabText
		{
			get { return this.tabText; }
			set
			{
				this.tabText = value;
				lblTab.Text = this.tabText;
			}
		}

		[Browsable(true)]
		[Category(DesignerStrings.CatAppearance)]
		public float TabTextSize
		{
			get { return lblTab.Font.SizeInPoints; }
			// Keeps the font family but builds the font in regular style at the new point size.
			set { lblTab.Font = new System.Drawing.Font(lblTab.Font.FontFamily, value); }
		}

		[Browsable(true)]
		[Category(DesignerStrings.CatLayout)]
		public int TabWidth
		{
			get { return this.tabWidth; }
			set
			{
				// Label and control widths are kept equal, so the label always fills the control.
				this.tabWidth = value;
				lblTab.Width = this.tabWidth;
				this.Width = this.tabWidth;
			}
		}

		[Browsable(true)]
		[Category(DesignerStrings.CatLayout)]
		public int TabHeight
		{
			get { return this.tabHeight; }
			set
			{
				this.tabHeight = value;
				lblTab.Height = this.tabHeight;
				this.Height = this.tabHeight;
			}
		}

		/// <summary>
		/// Stored as given; nothing in this class reads it.
		/// </summary>
		public int Index
		{
			get { return this.index; }
			set { this.index = value; }
		}

		public int selectedIndex
		{
			get { return this._selectedIndex; }
			set { this._selectedIndex = value; }
		}

		public new bool Visible
		{
			get { return this.mVisible; }
			set
			{
				this.mVisible = value;
				// Hides Control.Visible so the getter reports the value set here rather than the
				// effective visibility.
				base.Visible = value;
			}
		}

		[Browsable(true)]
		[Category(DesignerStrings.CatAppearance)]
		public string ToolTip
		{
			// The text is held by the ToolTip component against the label, so it shows when
			// hovering the label.
			get { return toolTip.GetToolTip(this.lblTab); }
			set { toolTip.SetToolTip(this.lblTab, value); }
		}
	}
}
