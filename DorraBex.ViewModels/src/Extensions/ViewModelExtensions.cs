/*
 * Walks view model trees by reflection. ViewModelInfo wraps one labelled property of a view model
 * and reads its label, relevance and errors, plus its position when it sits in a one-of-many list.
 * GetViewModelInfos flattens a tree into these wrappers. FindAllInstancesOfType collects property
 * values of a given type at every depth. CopyTo moves passthrough-marked values from one tree into
 * a tree with matching property names. A separate extension builds a form's PDF file location from
 * its document id and application number.
 */
namespace DorraBex.ViewModels.Extensions {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using DorraBex.DataModel;
	using DorraBex.DataModel.Enums;
	using DorraBex.Framework.Interfaces;
	using DorraBex.Framework.Validation.Attributes;
	using DorraBex.ViewModels.DirectDebit;
	using DorraBex.ViewModels.ProductTransfer;

	/// <summary>
	/// Each wrapper gets a fresh Guid as Identifier, so two wrappers for the same property still
	/// have different identifiers.
	/// </summary>
	public class ViewModelInfo {
		public IViewModel ViewModel;
		public string PropertyName;
		private readonly IOneOfManyViewModel _parentOneOfMany;
		private readonly PropertyInfo _propertyInfo;

		public string Identifier = Guid.NewGuid().ToString();

		public ViewModelInfo(IViewModel viewModel, string propertyName, IOneOfManyViewModel parentOneOfMany) {
			ViewModel = viewModel;
			PropertyName = propertyName;
			_parentOneOfMany = parentOneOfMany;
			// Looks the property up by name on the view model's runtime type, once per wrapper.
			_propertyInfo = viewModel.GetType().GetProperty(PropertyName);
		}

		public string Label {
			get {
				// Takes the first LabelAttribute, including inherited ones. Wrappers made by
				// GetViewModelInfos always have one, because only labelled properties are wrapped
				// there.
				var labelAttribute = (LabelAttribute)_propertyInfo.GetCustomAttributes(typeof(LabelAttribute), true)[0];
				// With no ReferenceProperty the fixed Description is used. Otherwise the text is
				// read at call time from the named property, so the label can change along with
				// the view model.
				if (string.IsNullOrEmpty(labelAttribute.ReferenceProperty)) {
					return labelAttribute.Description;
				}

				// to display dynamic text
				return (string)ViewModel.GetType().GetProperty(labelAttribute.ReferenceProperty).GetValue(ViewModel, null);
			}
		}

		public int? Index {
			// Null when the field is outside any one-of-many list; otherwise the index the parent
			// list reports for this view model.
			get { return ParentOneOfMany == null ? (int?) null : ParentOneOfMany.IndexOf(ViewModel); }
		}

		public bool HasParentOneOfMany(IOneOfManyViewModel oneOfMany) {
			return ParentOneOfMany == oneOfMany;
		}

		public IOneOfManyViewModel ParentOneOfMany {
			get { return _parentOneOfMany; }
		}

		public bool IsRelevant {
			// A field counts as relevant only when its whole view model is relevant and the field
			// itself is too.
			get { return ViewModel.HasRelevance && ViewModel.IsRelevant(PropertyName); }
		}

		public bool HasError {
			// Error collections are non-generic, so each entry is cast to string; Cast throws on
			// any entry that is not a string.
			get { return ViewModel.GetErrors(PropertyName).Cast<string>().Any(); }
		}

		public string GetError() {
			// The first error message, or null when there are none.
			return ViewModel.GetErrors(PropertyName).Cast<string>().FirstOrDefault();
		}

		public override string ToString() {
			// Diagnostic text. Building it evaluates Label, IsRelevant and HasError, so it runs
			// the same reflection and validation lookups they do.
			return ViewModel.GetType().Name + "." + PropertyName
				+", Id=" + Identifier +", Index=" + Index +", IsRelevant=" + IsRelevant +", HasError="+HasError +", Label="+Label
				;
		}
	}

	public static class FormMetadataExtensions {
		public static System.IO.FileInfo GetKfiPdfLocation(this FormMetadata metadata) {
			// For example, KfiDocumentId 12 and ApplicationNumber 345 give "12-345.pdf" inside the
			// PDFs folder.
			var filename = string.Format("{0}-{1}.pdf", metadata.KfiDocumentId, metadata.ApplicationNumber);
			return new System.IO.FileInfo(System.IO.Path.Combine(DorraBex.Offline.Storage.StorageProviders.StorageLocator.PDFsFolder, filename));
		}
	}

	/// <summary>
	/// Extension methods for view models
	/// </summary>
	public static class ViewModelExtensions {
		/// <summary>
		/// Lazy: property getters run only as the caller enumerates, in the order reflection
		/// returns the properties. A one-of-many property expands into each item's fields, tagged
		/// with that list as parent. A plain child view model expands with no parent, so children
		/// nested inside a list item lose the list link. Any other property is yielded only if it
		/// has a LabelAttribute.
		/// </summary>
		public static IEnumerable<ViewModelInfo> GetViewModelInfos(this IViewModel viewModel, IOneOfManyViewModel parentOneOfMany = null) {
			var props = viewModel.GetType().GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);

			foreach (var propertyInfo in props) {
				// Tested before IViewModel, so a one-of-many is always expanded through its items
				// rather than as a single child.
				if (typeof(IOneOfManyViewModel).IsAssignableFrom(propertyInfo.PropertyType)) {
					var oneOfMany = (IOneOfManyViewModel)propertyInfo.GetValue(viewModel, null);
					foreach (var item in oneOfMany.ViewModels) {
						foreach (var subViewModelInfo in item.GetViewModelInfos(oneOfMany))
							yield return subViewModelInfo;
					}
					continue;
				}

				if (typeof(IViewModel).IsAssignableFrom(propertyInfo.PropertyType)) {
					var child = (IViewModel)propertyInfo.GetValue(viewModel, null);
					foreach (var subViewModelInfo in child.GetViewModelInfos())
						yield return subViewModelInfo;
					continue;
				}

				// Unlabelled properties, such as the ...Visible flags, are skipped.
				if(!propertyInfo.GetCustomAttributes(typeof(LabelAttribute), true).Any()) continue;

				yield return new ViewModelInfo(viewModel, propertyInfo.Name, parentOneOfMany);
				continue;
			}
		}

		/// <summary>
		/// Recursively searches the properties of the given view model for instances of T
		/// </summary>
		/// <returns>a collection containing all instances (including child properties) of type T</returns>
		public static IEnumerable<T> FindAllInstancesOfType<T>(this IViewModel viewModel) where T : class {
			// A property assignable to T is yielded, even when its value is null, and is still
			// descended into. So a T that is itself a view model also contributes the T instances
			// beneath it. Unlike GetViewModelInfos, list items carry no parent information.
			var viewmodelType = viewModel.GetType();
			var properties = viewmodelType.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);

			foreach(var viewModelPropertyInfo in properties) {
				if (typeof (T).IsAssignableFrom(viewModelPropertyInfo.PropertyType))
					yield return (T)viewModelPropertyInfo.GetValue(viewModel, null);

				if (typeof (IOneOfManyViewModel).IsAssignableFrom(viewModelPropertyInfo.PropertyType)) {
					var oneOfMany = (IOneOfManyViewModel)viewModelPropertyInfo.GetValue(viewModel, null);
					foreach (var item in oneOfMany.ViewModels) {
						foreach (var subViewModelInfo in FindAllInstancesOfType<T>(item))
							yield return subViewModelInfo;
					}
				}
				else if (typeof (IViewModel).IsAssignableFrom(viewModelPropertyInfo.PropertyType)) {
					var child = (IViewModel) viewModelPropertyInfo.GetValue(viewModel, null);
					foreach (var subViewModelInfo in child.FindAllInstancesOfType<T>()) 
						yield return subViewModelInfo;
				}
			}
		}

		/// <summary>
		/// Will copy all relevant data from the source to the target.
		/// 
		/// Note: Calls the CopyTo method recursively for all viewmodel properties
		/// 
		/// Note: Only copies properties that have the PassThroughAttribute set to something
		/// </summary>
		public static void CopyTo(this IViewModel source, IViewModel target) {
			// Works in two passes over the source's public properties. The first copies each
			// passthrough-marked value, skipping it when a bool companion named Name + "Visible"
			// is false (for example, Whose is copied only while WhoseVisible is true) or when the
			// target has no property of that name. The second recurses into each property typed as
			// a view model.
			var sourceType = source.GetType();
			var sourceProperties = sourceType.GetProperties();

			foreach (var sourceProperty in sourceProperties.Where(p => p.GetCustomAttributes(true).OfType<PassthroughAttribute>().Any())) {
				var visibilityProperty = sourceType.GetProperty(sourceProperty.Name + "Visible");
				if (visibilityProperty != null && !(bool) visibilityProperty.GetValue(source))
					continue;

				var targetProperty = target.GetType().GetProperty(sourceProperty.Name);
				if (targetProperty == null)
					continue;

				targetProperty.SetValue(target, sourceProperty.GetValue(source));
			}

			// recursively copy into child view models
			foreach (var sourceProperty in sourceProperties.Where(p => typeof (IViewModel).IsAssignableFrom(p.PropertyType))) {
				var targetProperty = target.GetType().GetProperty(sourceProperty.Name);
				if (targetProperty == null)
					continue;

                // Child view models are matched by name only. Values go into the target's existing
                // child; no new child is created.
                CopyTo((IViewModel)sourceProperty.GetValue(source), (IViewModel)targetProperty.GetValue(target));
			}
		}
	}
}
