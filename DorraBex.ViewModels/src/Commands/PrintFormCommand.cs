/*
 * Command that builds a printable form for a saved product transfer off the UI thread and shows it
 * in a document viewer. A busy flag disables the command while a print job runs. The continuation
 * that shows the result and clears the flag runs back on the calling thread's synchronization
 * context.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Xml;
using DorraBex.DataModel;
using DorraBex.Offline.Forms.Shared.DocumentViewer;
using DorraBex.Utilities.Logging;
using DorraBex.ViewModels.Services;

namespace DorraBex.ViewModels.Commands
{
	public class PrintFormCommand : ICommand
	{
	    private readonly string _saveId;
		private readonly LocalStorageService _localStorage;
		private bool _isBusy;

		public event EventHandler CanExecuteChanged;

	    public PrintFormCommand(string saveId)
	    {
	        _saveId = saveId;
		    _localStorage = new LocalStorageService();
	    }

	    private bool IsBusy
		{
			get { return _isBusy; }
			set
			{
				// CanExecuteChanged is raised only on an actual change, so repeated sets do not
				// trigger extra UI requeries.
				if (_isBusy == value) { return; }
					_isBusy = value;
				OnCanExecuteChanged();
			}
		}

		public void Execute(object parameter)
		{
            IsBusy = true;

		    // The scheduler is captured before the background work starts so the continuation runs
		    // on the caller's context; this throws where no synchronization context exists.
		    var taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            Task.Factory.StartNew(() =>
		    {
			    var formViewModel = FormViewModelFactory.CreateForPrintForm(_localStorage.Load<ProductTransferDataModel>(_saveId));
				var htmlController = new HtmlViewGenerator();
			    var xDocument = htmlController.GetHtml(formViewModel);

			    // The generated XDocument is converted to an XmlDocument, which is the type the
			    // viewer call receives.
			    var xmlDocument = new XmlDocument();
			    using (var reader = xDocument.CreateReader())
			    {
				    xmlDocument.Load(reader);
			    }
				
			    return xmlDocument;
		    }).ContinueWith(task =>
		    {
			    // If the background task faulted, its error is logged and no viewer opens; IsBusy is
			    // reset either way so the command becomes available again.
			    try
			    {
				    if (task.IsFaulted)
				    {
					    Logging.Log.Error("Printing the form failed", task.Exception);
					    return;
				    }
				    BriterioDocumentViewer.ShowPrintFormDocument(task.Result);
			    }
			    finally
			    {
				    IsBusy = false;
			    }

		    }, taskScheduler);
		}

		public bool CanExecute(object parameter)
		{
			return !IsBusy;
		}

		protected virtual void OnCanExecuteChanged()
		{
			EventHandler canExecuteChanged = CanExecuteChanged;
			if (canExecuteChanged != null) { canExecuteChanged(this, EventArgs.Empty); }
		}		
	}
}
