/*
 * Supplies the direct debit guarantee as a fixed RTF document for display in a sub-tab. The view
 * model keeps no state beyond the model handed to its base class, never reports errors and ignores
 * local property changes.
 */
namespace DorraBex.ViewModels.DirectDebit {
	using System.ComponentModel;
	using DorraBex.Framework.Model;
	using DorraBex.ViewModels.Tabs;

	public class DirectDebitGuaranteeViewModel : SubTabViewModelBase {
		/// <summary>
		/// Any ModelBase is accepted, because the model is only passed on to the base class.
		/// </summary>
		public DirectDebitGuaranteeViewModel(ModelBase model) : base(model) { }

        public string GuaranteeMessage
        {
            get
            {
                // Verbatim RTF text: the @ literal passes backslashes through unchanged, and the
                // braces must stay balanced. Each paragraph is a bulleted item with a hanging
                // indent, and the last one also adds justification.
                return @"{\rtf1\ansi\ansicpg1252\deff0\deflang2057\deflangfe2057{\fonttbl{\f0\fswiss\fprq2\fcharset0 Microsoft Sans Serif;}{\f1\fnil\fcharset2 Symbol;}}
{\*\generator Msftedit 5.41.21.2510;}\viewkind4\uc1\pard{\pntext\f1\'B7\tab}{\*\pn\pnlvlblt\pnf1\pnindent360{\pntxtb\'B7}}\nowidctlpar\fi-360\li360\sa60\tx360\f0\fs16 This Guarantee is offered by all banks and building societies that accept instructions to pay Direct Debits.\par
{\pntext\f1\'B7\tab}If there are any changes to the amount, date or frequency of your Direct Debit DorraBex (a trading name of Lorritec Bank PLC) will notify you 10 working days in advance of your account being debited or as otherwise agreed. If you request DorraBex to collect a payment, confirmation of the amount and date will be given to you at the time of the request.\par
{\pntext\f1\'B7\tab}If an error is made in the payment of your Direct Debit by DorraBex or your bank or building society you are entitled to a full and immediate refund of the amount paid from your bank or building society.\par
{\pntext\f1\'B7\tab}If you receive a refund you are not entitled to, you must pay it back when DorraBex asks you to.\par
\pard{\pntext\f1\'B7\tab}{\*\pn\pnlvlblt\pnf1\pnindent360{\pntxtb\'B7}}\nowidctlpar\fi-360\li360\sa60\qj\tx360 You can cancel a Direct Debit at any time by simply contacting your bank or building society. Written confirmation may be required. Please also notify us.\par
}";
            }
        }

		protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args) {
		}

		public override bool HasErrors {
			// Always false, since the guarantee is fixed text with nothing to validate.
			get { return false; }
		}
	}
}
