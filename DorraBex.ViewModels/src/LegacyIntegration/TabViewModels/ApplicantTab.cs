/*
 * Wraps the applicant main tab, exposing typed sub-tabs looked up by name and sorting the
 * repeatable employment and income sub-tabs into five lists by Id prefix. The lists are filled
 * once in the constructor from the SubTabs present at that time, while the other properties call
 * GetSubTab on each read.
 */
using System.Collections.Generic;
using System.Linq;
using DorraBex.ViewModels.Applicants;
using DorraBex.ViewModels.Tabs;

namespace DorraBex.ViewModels.LegacyIntegration.TabViewModels
{
	public class ApplicantTab : LegacyMainTabViewModel
	{
		public ApplicantTab(MainTabViewModel mainTabViewModel)
			: base(mainTabViewModel)
		{
			Employments = new List<SubTabViewModelBase>();
			Incomes = new List<SubTabViewModelBase>();
			SelfEmployments = new List<SubTabViewModelBase>();
			Contracts = new List<SubTabViewModelBase>();
			PreviousEmployments = new List<SubTabViewModelBase>();
			// A sub-tab whose Id matches no prefix goes into no list, and the else-if chain puts
			// each sub-tab into at most one list.
			foreach (SubTabViewModelBase subTabViewModel in mainTabViewModel.SubTabs)
			{
				if (subTabViewModel.Id.StartsWith(SubTabNames.EmploymentPrefix))
					Employments.Add(subTabViewModel);
				else if (subTabViewModel.Id.StartsWith(SubTabNames.IncomePrefix))
					Incomes.Add(subTabViewModel);
				else if (subTabViewModel.Id.StartsWith(SubTabNames.SelfEmploymentPrefix))
					SelfEmployments.Add(subTabViewModel);
				else if (subTabViewModel.Id.StartsWith(SubTabNames.ContractPrefix))
					Contracts.Add(subTabViewModel);
				else if (subTabViewModel.Id.StartsWith(SubTabNames.PreviousEmploymentPrefix))
					PreviousEmployments.Add(subTabViewModel);
			}
		}

		/// <summary>
		/// The explicit cast throws InvalidCastException if the sub-tab found under this name is of
		/// another type.
		/// </summary>
		public OccupiersViewModel Occupiers { get { return (OccupiersViewModel)GetSubTab(SubTabNames.Occupiers); } }
		public PersonalViewModel Personal { get { return (PersonalViewModel)GetSubTab(SubTabNames.Personal); } }

		public CountriesViewModel Countries { get { return (CountriesViewModel)GetSubTab(SubTabNames.Countries); } }
		public ResidenceViewModel Residence
		{
			get
			{
				// Prefers the ResidenceDip sub-tab whenever one with that exact Id exists, and
				// otherwise uses the plain Residence one; both must be ResidenceViewModel or the
				// cast fails.
				if (MainTabViewModel.SubTabs.Any(st => st.Id == SubTabNames.ApplicantResidenceDip))
					return (ResidenceViewModel)GetSubTab(SubTabNames.ApplicantResidenceDip);

				return (ResidenceViewModel)GetSubTab(SubTabNames.ApplicantResidence);
			}
		}
		public ResidenceOptionalViewModel ResidenceOptional { get { return (ResidenceOptionalViewModel)GetSubTab(SubTabNames.ApplicantResidenceOptional); } }

		/// <summary>
		/// Setters are private, so callers can change the contents of the lists but cannot replace
		/// the lists.
		/// </summary>
		public List<SubTabViewModelBase> Employments { get; private set; }
		public List<SubTabViewModelBase> Incomes { get; private set; }
		public List<SubTabViewModelBase> SelfEmployments { get; private set; }
		public List<SubTabViewModelBase> Contracts { get; private set; }
		public List<SubTabViewModelBase> PreviousEmployments { get; private set; }

		public TaxDetailsViewModel TaxDetails { get { return (TaxDetailsViewModel)GetSubTab(SubTabNames.TaxDetails); } }

		public ExistingMortgageViewModel ExistingMortgage { get { return (ExistingMortgageViewModel)GetSubTab(SubTabNames.ExistingMortgage); } }
	}
}
