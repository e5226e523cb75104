/*
 * A single expenditure row whose label text, type and parsed amount are read and written through
 * properties backed by the designer controls.
 */
using System.Windows.Forms;
using DorraBex.Client.Utilities;
using DorraBex.Offline.Forms.Shared.Model;

namespace DorraBex.Forms.Controls.Financial
{
    public partial class SingleExpenditure : UserControl, IRecurseScope
    {
        public SingleExpenditure()
        {
            InitializeComponent();
        }

        public string Label
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        public ExpenditureType ExpenditureType { get; set; }

        /// <summary>
        /// Read-only, parsed on each get; text that is not a whole number gives 0, so "12.50" or ""
        /// yields 0 and "-5" yields -5.
        /// </summary>
        public int Amount
        {
            get
            {
                int value;
                if (!int.TryParse(txtAmount.Text, out value))
                    return 0;

                return value;
            }
        }
    }
}
