using System.Windows.Forms;

namespace DorraBex.Offline.Forms.Shared
{
	/// <summary>
	/// A combo box to show income frequency
	/// </summary>
	public class IncomeFrequencyComboBox : ComboBox
	{

		/// <summary>
		/// Income Frequency String table
		/// </summary>
		string[] incomeFrequency = { "", "Annually", "Monthly","Weekly", "Half yearly","Quarterly","Fortnightly"};

		/// <summary>
		/// Generate a dropdown box
		/// </summary>
		public IncomeFrequencyComboBox()
		{
			// DropDownList allows only listed items. The leading "" entry gives a blank choice,
			// and reordering the array changes each item's SelectedIndex.
			this.Text = "";
			DropDownStyle = ComboBoxStyle.DropDownList;
			DataSource=incomeFrequency;
		}
	}
}
