/*
 * Links one page of a BriterioTabControl to a view model. The view model arrives as the
 * DataContext of an inner ContentControl. Whenever that DataContext changes, the old object's
 * ErrorsChanged and PropertyChanged handlers are removed and the new object's are added. The
 * page's text, visibility and completed state are then pushed from the new object. The three
 * virtual Set methods do the pushing, so subclasses can replace any of them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DorraBex.Offline.TabControl;

namespace DorraBex.Forms.Controls
{
	public class LegacySubTabView : ContentControl
	{
		/// <summary>
		/// Page looked up by key in the constructor; every Set method writes to this page.
		/// </summary>
		private readonly BriterioTabPageControl _ultraTab;
		/// <summary>
		/// Its DataContext, not this control's own, drives the listeners.
		/// </summary>
		private readonly ContentControl _contentControl;
		
		public Dictionary<string, ICommand> Buttons { get; set; }

		public LegacySubTabView(BriterioTabControl tabControl, string tabIndex)
		{
			_ultraTab = tabControl.AllTabPages[tabIndex];

			_contentControl = new ContentControl();
			Content = _contentControl;

			_contentControl.DataContextChanged += new DependencyPropertyChangedEventHandler((object sender, DependencyPropertyChangedEventArgs args) => SetupEventListeners(_contentControl.DataContext));
		}

		public string TabControlName { get { return _ultraTab.Name; } }

		/// <summary>
		/// Remembers which object is subscribed, so the next change can detach it. Without this, an
		/// old view model would keep updating the page.
		/// </summary>
		private object _currentDataContext = null;
		private void SetupEventListeners(object dataContext)
		{
			if (_currentDataContext != null)
			{
				if (_currentDataContext is System.ComponentModel.INotifyDataErrorInfo)
				{
					(_currentDataContext as System.ComponentModel.INotifyDataErrorInfo).ErrorsChanged -= OnErrorsChanged;
				}

				if (_currentDataContext is System.ComponentModel.INotifyPropertyChanged)
				{
					(_currentDataContext as System.ComponentModel.INotifyPropertyChanged).PropertyChanged -= OnPropertyChanged;
				}
			}

			// A null context leaves nothing subscribed and the page keeps its last state.
			_currentDataContext = dataContext;

			if (_currentDataContext is System.ComponentModel.INotifyDataErrorInfo)
			{
				(_currentDataContext as System.ComponentModel.INotifyDataErrorInfo).ErrorsChanged += OnErrorsChanged;
				// Pushes the current state at once instead of waiting for the first event.
				SetErrors(_currentDataContext as System.ComponentModel.INotifyDataErrorInfo);
			}
			if (_currentDataContext is System.ComponentModel.INotifyPropertyChanged)
			{
				(_currentDataContext as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += OnPropertyChanged;
				SetText(_currentDataContext as System.ComponentModel.INotifyPropertyChanged);
				SetVisibility(_currentDataContext as System.ComponentModel.INotifyPropertyChanged);
			}
		}
		private void OnErrorsChanged(object sender, System.ComponentModel.DataErrorsChangedEventArgs e)
		{
			SetErrors(sender as System.ComponentModel.INotifyDataErrorInfo);
		}
		/// <summary>
		/// Any property change refreshes all three values. If the sender lacks
		/// INotifyDataErrorInfo, the cast yields null and SetErrors returns early.
		/// </summary>
		private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			SetText(sender as System.ComponentModel.INotifyPropertyChanged);
			SetVisibility(sender as System.ComponentModel.INotifyPropertyChanged);
			SetErrors(sender as System.ComponentModel.INotifyDataErrorInfo);
		}

		#region LegacyTabView methodology

		protected virtual void SetText(System.ComponentModel.INotifyPropertyChanged propertyChanged)
		{
			// Reflection finds a public Text property by name; its value is lower-cased, e.g.
			// "Income Details" becomes "income details".
			var textProperty = propertyChanged.GetType().GetProperty("Text");
			if (textProperty != null)
				_ultraTab.Text = ((string)textProperty.GetValue(propertyChanged, null)).ToLower();
		}
		protected virtual void SetVisibility(System.ComponentModel.INotifyPropertyChanged propertyChanged)
		{
			// Read through reflection only when the view model exposes a public IsVisible
			// property.
			var visibleProperty = propertyChanged.GetType().GetProperty("IsVisible");
			if (visibleProperty != null)
				_ultraTab.Visible = (bool)visibleProperty.GetValue(propertyChanged, null);
		}
		protected virtual void SetErrors(System.ComponentModel.INotifyDataErrorInfo sender)
		{
			if (sender == null)
				return;

			// The page counts as completed exactly when the view model reports no errors.
			_ultraTab.Completed = !sender.HasErrors;
		}

		#endregion
	}
}
