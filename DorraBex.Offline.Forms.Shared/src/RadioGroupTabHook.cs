using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// Placed inside a GroupBox so it becomes the single tab stop for the group's radio buttons,
	/// which are taken out of the tab order and renumbered after it.
	/// </summary>
	public class RadioGroupTabHook : UserControl
	{
		private System.ComponentModel.Container components = null;
		private GroupBox m_oldGroupBox;
		/// <summary>
		/// Focus colour for use in tab screen.
		/// </summary>
		private Color m_focusColor = Color.FromArgb(250, 245, 245);

		public RadioGroupTabHook()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// This allows us to get a focus rectangle around us in Windows XP.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.Dock = DockStyle.Fill;
			this.TabStop = true;
		}

		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged (e);

			// Unhook from the previous parent first, or a reparented hook would keep receiving the
			// old group's ControlAdded and ControlRemoved events.
			if (m_oldGroupBox != null)
			{
				m_oldGroupBox.ControlAdded -= new ControlEventHandler(Parent_ControlAdded);
				m_oldGroupBox.ControlRemoved -= new ControlEventHandler(Parent_ControlRemoved);
			}

			if (this.Parent != null)
			{
				// Make sure we are the *very* first control in the tab order on the parent
				// (except for other RadioGroupTabHooks). 
				this.TabIndex = this.Parent.TabIndex + 1;

				// Add ourselves as handlers for the ControlAdded/Removed methods.
				this.Parent.ControlAdded += new ControlEventHandler(Parent_ControlAdded);
				this.Parent.ControlRemoved += new ControlEventHandler(Parent_ControlRemoved);
				
				// Now find all instances of RadioButtons - we know we first in the taborder,
				// so we'll iterate through and just set the TabIndex accordingly. 
				int tabIndex = this.TabIndex + 1;
				// Numbering follows the order of the parent's Controls collection, so radio
				// buttons get consecutive indexes starting just after this control's own.
				foreach (Control ctrl in this.Parent.Controls)
				{
					if (ctrl is RadioButton)
					{
						ctrl.TabStop = false;
						ctrl.TabIndex = tabIndex++;

						// Repaint when a radio button loses focus so a focus rectangle drawn by
						// this control is cleared.
						ctrl.LostFocus += new EventHandler(control_LostFocus);
					}
				}

				// Store the old groupbox (our parent) in order to correctly remove
				// the ControlAdded etc. handlers.
				m_oldGroupBox = this.Parent as GroupBox;
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);

			// Force a redraw so we get a focus rectangle
			this.Refresh();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);

			// Force a redraw so we remove the focus rectangle.
			this.Refresh();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);

			// When moving from one radio button to another, we need to make those RadioButtons' TabStop
			// set to true to ensure the Accessibility system in .NET knows to move across.
			if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
			{
				// Parent is assumed non-null here; a key press arriving while the control is
				// unparented would throw.
				foreach (Control ctrl in this.Parent.Controls)
				{
					if (ctrl is RadioButton)
					{
						ctrl.TabStop = true;
					}
				}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
			this.SuspendLayout();
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "RadioGroupTabHook";
			this.Size = new System.Drawing.Size(120, 40);
			this.ResumeLayout(false);

		}
		#endregion

		private void Parent_ControlAdded(object sender, ControlEventArgs e)
		{
			// Late-added radio buttons get TabStop cleared and the focus handler, but their
			// TabIndex is not renumbered as in OnParentChanged.
			if (e.Control is RadioButton)
			{
				e.Control.TabStop = false;
				e.Control.LostFocus += new EventHandler(control_LostFocus);
			}
		}

		private void Parent_ControlRemoved(object sender, ControlEventArgs e)
		{
			if (e.Control is RadioButton)
			{
				e.Control.LostFocus-=new EventHandler(control_LostFocus);

			}
		}

		private void control_LostFocus(object sender, EventArgs e)
		{
			// Force a redraw so we remove the focus rectangle.
			this.Refresh();
		}

	}
}
