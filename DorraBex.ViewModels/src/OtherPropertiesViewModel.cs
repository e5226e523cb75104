/*
 * Builds the "other property details" tab of financial details. A collection view model holds the
 * applicant's other properties and creates one OtherPropertyDetailViewModel per OtherProperty
 * through a factory. InitButtons adds a navigation control for moving between the properties.
 * DebugOtherPropertiesViewModel constructs the tab over a DebugModel with fixed form metadata.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using DorraBex.DataModel;
using DorraBex.DataModel.Enums;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation;
using DorraBex.Framework.Validation.Attributes;
using DorraBex.Utilities;
using DorraBex.ViewModels.Shared;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels
{
	public class OtherPropertiesViewModel : SubTabViewModelBase
	{
		private string _tabTitle;
		private string _tabSubTitle;
		private OtherPropertiesCollectionViewModel _otherPropertiesCollectionViewModel;

		/// <summary>
		/// The factory captures metadata, so every property detail view model shares the same
		/// FormMetadata; the collection is registered against the OtherProperties property.
		/// </summary>
		public OtherPropertiesViewModel(OtherProperties otherProperties, FormMetadata metadata)
			: base()
		{
			_otherPropertiesCollectionViewModel = RegisterChildViewModel(
				new OtherPropertiesCollectionViewModel(otherProperties.Properties, (OtherProperty otherProperty) => new OtherPropertyDetailViewModel(otherProperty, metadata)),
			() => OtherProperties);

			// Set through the properties so that SetField raises change notifications.
			TabTitle = "FINANCIAL DETAILS - OTHER PROPERTY DETAILS";
			TabSubTitle = "Please ensure all information provided is accurate as it could cause delay to your application";
		}

		public string TabTitle
		{
			get => _tabTitle;
			set => SetField(ref _tabTitle, value, () => TabTitle);
		}

		public string TabSubTitle
		{
			get => _tabSubTitle;
			set => SetField(ref _tabSubTitle, value, () => TabSubTitle);
		}

		public OtherPropertiesCollectionViewModel OtherProperties
		{
			get => _otherPropertiesCollectionViewModel;
			set => SetField(ref _otherPropertiesCollectionViewModel, value, () => OtherProperties);
		}

		protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
		}

        public override void InitButtons()
        {
            // base.InitButtons must run first to create Buttons before the navigation control for
            // the collection is appended.
            base.InitButtons();
			Buttons.Add(new OneOfManyInNavigationViewModel(_otherPropertiesCollectionViewModel));
        }
	}

	public class OtherPropertiesCollectionViewModel : OneOfManyViewModel<OtherProperty, OtherPropertyDetailViewModel>
	{
		public OtherPropertiesCollectionViewModel(ModelCollection<OtherProperty> dataContext, Func<OtherProperty, OtherPropertyDetailViewModel> factoryMethod)
			: base(dataContext, factoryMethod)
		{
			// The prefix ends with a space, unlike the funding tab's "Source".
			StatusTextPrefix = "Property ";
		}

		protected override void HandleLocalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
		}
	}

	public class DebugOtherPropertiesViewModel : OtherPropertiesViewModel
	{
		/// <summary>
		/// Supplies a DebugModel, whose base receives null, and metadata built from null with the
		/// form type and illustration type set explicitly.
		/// </summary>
		public DebugOtherPropertiesViewModel()
			: base(new DebugModel(), new FormMetadata(null)
			{
				FormType = DataModel.Enums.FormType.Faf,
				IllustrationType = IllustrationType.Residential
			})
		{

		}

		public class DebugModel : OtherProperties
		{
			public DebugModel()
				: base(null)
			{
			}
		}
	}
}
