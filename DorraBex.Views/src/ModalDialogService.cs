using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace DorraBex.Views
{
	using DorraBex.Framework.Services;
	using DorraBex.Offline.Forms.Shared;
	using DorraBex.Shared.Utilities;

	/// <summary>
	/// A class which implements the <see cref="IModalDialogService"/>
	/// interface, providing functionality for showing modal dialogs in
	/// and about this application.
	/// </summary>
	public class ModalDialogService : IModalDialogService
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
			// A null callback is allowed, because ShowDialogInternal skips the call when it has no
			// callback.
			this.ShowDialog(viewModel, null);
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
			// A new template window is made on every call. A WPF window cannot be shown again once
			// it has closed, so templates are never reused.
			ShowDialogInternal(viewModel, onDialogClose, new BriterioDialogTemplate());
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
			// Create a 50%-opaque black cover form to display over the application
			var mdiForm = GetMdiForm();
			// The cover is a Windows Forms form, so it sits over the application frame, which is a
			// Windows Forms form too. Opacity 0.5 lets the frame show through at half strength.
			var cover = new Form()
			{
				BackColor = System.Drawing.Color.Black,
				Opacity = 0.5,
				FormBorderStyle = FormBorderStyle.None,
				ShowInTaskbar = false,
				StartPosition = FormStartPosition.Manual
			};

			// ClientRectangle is given in client coordinates. It is turned into screen coordinates
			// because a form with Manual start position is placed on the screen. This puts the
			// cover over the client area only, leaving the title bar and borders uncovered.
			cover.Location = mdiForm.PointToScreen(mdiForm.ClientRectangle.Location);
			cover.Size = mdiForm.ClientSize;
			// Owning the cover by the frame keeps it above the frame and out of the taskbar's
			// window order.
			cover.Show(mdiForm);

			// Show the contained dialog
			var dialogTemplate = new BriterioContainedDialogTemplate();
			// The nullable result is dropped because contained dialogs give only the view model
			// back. onDialogClose is called without a null check, so a null callback throws once
			// the dialog closes.
			try
			{
				ShowDialogInternal(viewModel, (vm, result) => onDialogClose(vm), dialogTemplate);
			}
			finally
			{
				// Close the black cover
				cover.Close();
			}
		}

		/// <summary>
		/// Show the given dialog and call the given callback when done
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
		/// <param name="dialogTemplate">
		/// The dialog template to show the dialog with.
		/// </param>
		private static void ShowDialogInternal<TDialogViewModel>(TDialogViewModel viewModel, Action<TDialogViewModel, bool?> onDialogClose, Window dialogTemplate)
			where TDialogViewModel : IDialogViewModel
		{
			// Check the view model was provided
			if (viewModel == null)
			{
				// The check comes before the window is bound or shown, so a bad call never opens
				// an empty dialog.
				throw new ArgumentException("A view model must be provided.", "viewModel");
			}

			// Bind the dialog template to the view model
			dialogTemplate.DataContext = viewModel;

			// Setting the owner before ShowDialog keeps the WPF dialog modal over the Windows
			// Forms frame and centred over it, not left loose behind it.
			ParentToMdiFrame(dialogTemplate);
			dialogTemplate.ShowDialog();

			// Attempt to pick out the result from the dialog view model
			bool? result = null;
			var modalDialogViewModel = viewModel as IModalDialogViewModel;
			if (modalDialogViewModel != null)
			{
				// A null DialogResult, as when the window is closed without a choice, is passed on
				// as false. Only view models that are not modal get null.
				result = modalDialogViewModel.DialogResult ?? false;
			}

			// Call the on close method
			if (onDialogClose != null)
			{
				// The callback runs after the window has closed, but it still runs before
				// DataContext is cleared.
				onDialogClose(viewModel, result);
			}

			// Reset the data context
			dialogTemplate.DataContext = null;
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
			return BriterioMessageBox.Show(message, SystemOptions.ProductName, buttons, icon);
		}

		/// <summary>
		/// Parent the given window to the application frame
		/// </summary>
		/// <param name="window"></param>
		private static void ParentToMdiFrame(Window window)
		{
			var helper = new WindowInteropHelper(window);
			// The frame is found again on every call, so this throws when no MDI container is
			// open.
			helper.Owner = GetMdiForm().Handle;
		}

		/// <summary>
		/// Get the form type app
		/// </summary>
		/// <returns></returns>
		private static Form GetMdiForm()
		{
			// First throws InvalidOperationException when no open form is an MDI container, for
			// example before the frame is shown or after it closes.
			return System.Windows.Forms.Application.OpenForms.Cast<Form>().First(f => f.IsMdiContainer);
		}
	}
}
