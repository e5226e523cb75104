using System.Windows.Forms;

namespace DorraBex.Forms.Controls
{
	/// <summary>
	/// Represents the third property description tab.
	/// </summary>
	public partial class FafPropertyThree : SubTabNamelessContainer
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public FafPropertyThree()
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
			// Only an explicit Dispose call releases the contained components; the finaliser path
			// skips them.
			if (disposing )
			{
				if (components != null)
				{
					this.components.Dispose();
				}
			}

			// Kept outside the check so base cleanup runs in both cases.
			base.Dispose( disposing );
		}
	}
}
