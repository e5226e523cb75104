using System.Windows.Forms;

namespace DorraBex.Forms.Controls
{
	/// <summary>
	/// Represents the builders deposit tab.
	/// </summary>
	public partial class BuildersDeposit : SubTabNamelessContainer
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public BuildersDeposit()
		{
			InitializeComponent();
		}

		protected override void OnLoadInitialisation()
		{
		}

		/// <summary>
		/// Dispose method.
		/// </summary>
		/// <param name="disposing"> 
		/// true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Contained components are released only on an explicit Dispose call, not on the
			// finaliser path.
			if (disposing )
			{
				if (components != null)
				{
					this.components.Dispose();
				}
			}

			// Runs outside the check so the base class cleanup is never skipped.
			base.Dispose( disposing );
		}
	}
}
