using System;
using System.Windows.Forms;

namespace DorraBex.Views
{
	using DorraBex.Framework.Services;

	/// <summary>
	/// A class which implements the <see cref="IModalDialogService"/>
	/// interface, and provides dummy methods for use when the services
	/// are uninitialized.
	/// </summary>
	public class ModalDialogNullService : IModalDialogService
	{
		/// <summary>
		/// Show the given modal dialog
		/// </summary>
		/// <typeparam name="TDialogViewModel">
		/// The type of view model to show.
		/// </typeparam>
		/// <param name="viewModel">
		/// The view model to show.
		/// </param>
		public void ShowDialog<TDialogViewModel>(TDialogViewModel viewModel)
			where TDialogViewModel : IModalDialogViewModel
		{

		}

		/// <summary>
		/// Show the given modal dialog and call the given callback when done
		/// </summary>
		/// <typeparam name="TDialogViewModel">
		/// The type of view model to show.
		/// </typeparam>
		/// <param name="viewModel">
		/// The view model to show.
		/// </param>
		/// <param name="onDialogClose">
		/// The callback to call when the dialog is closed.
		/// </param>
		public void ShowDialog<TDialogViewModel>(TDialogViewModel viewModel, Action<TDialogViewModel, bool?> onDialogClose)
			where TDialogViewModel : IModalDialogViewModel
		{

		}

		/// <summary>
		/// Show the given contained dialog and call the given callback when done
		/// </summary>
		/// <typeparam name="TDialogViewModel">
		/// The type of view model to show.
		/// </typeparam>
		/// <param name="viewModel">
		/// The view model to show.
		/// </param>
		/// <param name="onDialogClose">
		/// The callback to call when the dialog is closed.
		/// </param>
		public void ShowContainedDialog<TDialogViewModel>(TDialogViewModel viewModel, Action<TDialogViewModel> onDialogClose)
			where TDialogViewModel : IDialogViewModel
		{

		}

		/// <summary>
		/// Show a classic message box dialog
		/// </summary>
		/// <param name="message">The message to show</param>
		/// <param name="buttons">The buttons to display</param>
		/// <param name="icon">The icon to display</param>
		/// <returns></returns>
		public DialogResult ShowMessageBox(string message, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
		{
			// Nothing is shown to the user, so OK is always returned. A caller that branches on
			// Yes, No or Cancel will take its OK path and never see a refusal, which matters for
			// any confirmation asked before services are set up.
			return DialogResult.OK;
		}
	}
}
