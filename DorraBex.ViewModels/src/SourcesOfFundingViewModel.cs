/*
 * Builds the funding tab of the mortgage section. A collection view model holds the sources of
 * funding and creates one SourceOfFundingViewModel per SourceOfFunding through a factory.
 * InitButtons adds a navigation control for moving between the sources.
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
	public class SourcesOfFundingViewModel : SubTabViewModelBase
	{
		#region private

		private string _tabTitle;

		private string _tabSubTitle;



		#endregion private

		public SourcesOfFundingViewModel(ModelCollection<SourceOfFunding> sourcesOfFunding)
		{
			// Sources receives the value returned by RegisterChildViewModel and is also the
			// property that registration points back to.
			Sources = RegisterChildViewModel(
				new SourcesOfFundingCollectionViewModel(sourcesOfFunding, (SourceOfFunding source) => new SourceOfFundingViewModel(source)),
				() => Sources);

			TabTitle = "MORTGAGE REQUIRED - FUNDING THE ACCOUNT";
			TabSubTitle = "Please give details of how the mortgage payments will be funded.";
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
		/// <summary>
		/// An auto-property, unlike the titles, so assigning it raises no change notification.
		/// </summary>
		public SourcesOfFundingCollectionViewModel Sources { get; set; }

		public override void InitButtons()
		{
			// Buttons comes from the base call, and the navigation control relies on Sources
			// having been set in the constructor.
			base.InitButtons();
			Buttons.Add(new OneOfManyInNavigationViewModel(Sources));
		}

		protected override void HandleLocalPropertyChanged(object sender, PropertyChangedEventArgs args)
		{
		}

	}

	public class SourcesOfFundingCollectionViewModel : OneOfManyViewModel<SourceOfFunding, SourceOfFundingViewModel>
	{
		public SourcesOfFundingCollectionViewModel(ModelCollection<SourceOfFunding> dataContext, Func<SourceOfFunding, SourceOfFundingViewModel> factoryMethod)
			: base(dataContext, factoryMethod)
		{
			// No trailing space here, unlike the other-property prefix "Property ".
			StatusTextPrefix = "Source";
		}

		protected override void HandleLocalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
		}
	}
}
