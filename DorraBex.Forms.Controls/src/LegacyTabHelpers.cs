/*
 * Keeps two static, process-wide sets of tab names and wires sub tabs to a shared view model.
 * BindSubTab binds a view's inner content to a path on that view model, where LegacySubTabView
 * picks it up. Unless the tab is mixed, it records the name as view-model managed. It also records
 * the name in the second set when there is no content view. A name can be registered only once
 * until ClearViewModelManagedTabsRegistry runs, so binding the same tab twice without clearing
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using DorraBex.ViewModels.LegacyIntegration;

namespace DorraBex.Forms.Controls
{
	public class LegacyTabHelpers
	{
		private static readonly HashSet<string> ViewModelManagedTabNames = new HashSet<string>();
		private static readonly HashSet<string> ViewModelManagedWinformsTabNames = new HashSet<string>();

		public static void RegisterViewModelManagedTab(string tabName)
		{
			// HashSet.Add returns false for a name already present, which turns a duplicate
			// registration into an exception.
			if (!ViewModelManagedTabNames.Add(tabName))
				throw new Exception(string.Format(
					"{0}(): Already contains {1}.  Have you called {2}()?", 
					nameof(RegisterViewModelManagedTab), tabName, nameof(ClearViewModelManagedTabsRegistry)));
		}
		public static void RegisterViewModelManagedWinformsTab(string tabName)
		{
			if (!ViewModelManagedWinformsTabNames.Add(tabName))
				throw new Exception(string.Format(
					"{0}(): Already contains {1}.  Have you called {2}()?",
					nameof(RegisterViewModelManagedWinformsTab), tabName, nameof(ClearViewModelManagedTabsRegistry)));
		}

		public static bool IsViewModelManagedTab(string tabName)
		{
			return ViewModelManagedTabNames.Contains(tabName);
		}
		public static bool IsViewModelManagedWinformsTab(string tabName)
		{
			return ViewModelManagedWinformsTabNames.Contains(tabName);
		}

		/// <summary>
		/// Must run before tabs are bound again, or re-registration throws.
		/// </summary>
		public static void ClearViewModelManagedTabsRegistry()
		{
			ViewModelManagedTabNames.Clear();
			ViewModelManagedWinformsTabNames.Clear();
		}

		public static void BindSubTab(LegacySubTabView tabView, ContentControl tabContentView, string bindingPath, LegacyMainTabsViewModel dataContext)
		{
			tabView.DataContext = dataContext;
			// The binding has no explicit source, so it resolves against the DataContext just set.
			// Path "X" yields dataContext.X.
			BindingOperations.SetBinding(tabView.Content as System.Windows.DependencyObject, System.Windows.FrameworkElement.DataContextProperty, new Binding(bindingPath));

			// Mixed tabs get the binding but stay out of both registries.
			if (tabView is LegacyMixedSubTabView)
				return;

			RegisterViewModelManagedTab(tabView.TabControlName);

			// the tabContentView will not exist for tabs which are entirely ViewModel Managed
			if (tabContentView == null)
			{
				// A tab with no content view ends up in both sets.
				RegisterViewModelManagedWinformsTab(tabView.TabControlName);
				return;
			}
			
			tabContentView.DataContext = dataContext;
			// Same path as above, so the tab view and the content view share one sub view model.
			BindingOperations.SetBinding(tabContentView.Content as System.Windows.DependencyObject, System.Windows.FrameworkElement.DataContextProperty, new Binding(bindingPath));
		}
	}
}
