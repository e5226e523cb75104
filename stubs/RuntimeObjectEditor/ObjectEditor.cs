// Stand-in for the Runtime Object Editor (RuntimeObjectEditor): a window to inspect and change the
// properties of the application's open windows while it runs.
using System.Windows.Forms;

namespace RuntimeObjectEditor
{
	public class ObjectEditor
	{
		private static readonly ObjectEditor instance = new ObjectEditor();
		private Form window;

		public static ObjectEditor Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// The key combination that opens the editor; empty when it is only opened through Show.
		/// </summary>
		public string HotKey { get; set; }

		/// <summary>
		/// Shows the editor: pick one of the open windows and its properties are listed for editing.
		/// </summary>
		public void Show()
		{
			if (window != null && !window.IsDisposed)
			{
				window.Activate();
				return;
			}

			window = new Form();
			window.Text = "Object Editor";
			window.Width = 420;
			window.Height = 600;

			PropertyGrid grid = new PropertyGrid();
			grid.Dock = DockStyle.Fill;
			ComboBox forms = new ComboBox();
			forms.Dock = DockStyle.Top;
			forms.DropDownStyle = ComboBoxStyle.DropDownList;
			forms.DisplayMember = "Name";
			foreach (Form form in Application.OpenForms)
			{
				if (form != window)
					forms.Items.Add(form);
			}
			forms.SelectedIndexChanged += delegate { grid.SelectedObject = forms.SelectedItem; };

			window.Controls.Add(grid);
			window.Controls.Add(forms);
			window.Show();
			if (forms.Items.Count > 0)
				forms.SelectedIndex = 0;
		}
	}
}
