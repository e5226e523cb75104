/*
 * Holds a person's links to countries as a child model node. It stores up to three nationalities,
 * three citizenships and three tax residences, with each tax residence paired by number with a tax
 * ID, plus one country of residence and one of birth. Every property reads straight from its
 * private field and writes through the inherited SetField, passing the field by ref, the new value
 * and a lambda that points back at the property. Attributes on each property carry its Dip, Faf
 * and ProductTransfer markers, any Mandatory or Length rule, and the legacy XML names it maps to.
 * No property reads or checks another, so the slots can be set in any order.
 */
using System.Linq.Expressions;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.RelevanceRules.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;
using DorraBex.Framework.Validation.Attributes;

namespace DorraBex.DataModel
{
	public class CountryAssociations : ModelBase
	{
        /// <summary>
        /// The constructor sets none of these fields, so every one starts null and a property reads
        /// null until its setter has run.
        /// </summary>
        private Country? _countryOfNationality1;
	    private Country? _countryOfNationality2;
	    private Country? _countryOfNationality3;
	    private Country? _countryOfCitizenship1;
	    private Country? _countryOfCitizenship2;
	    private Country? _countryOfCitizenship3;
	    private Country? _countryOfResidence;
	    private Country? _countryOfBirth;
	    private Country? _countryOfTaxResidence1;
	    private Country? _countryOfTaxResidence2;
	    private Country? _countryOfTaxResidence3;
	    /// <summary>
	    /// Each tax ID pairs by number with CountryOfTaxResidence1 to 3, but nothing in this class
	    /// links them. Clearing a country leaves its tax ID unchanged, and a tax ID can be set with
	    /// no country.
	    /// </summary>
	    private string _taxIdForCountryOfTaxResidence1;
	    private string _taxIdForCountryOfTaxResidence2;
	    private string _taxIdForCountryOfTaxResidence3;

		/// <summary>
		/// The only constructor needs a parent, which it passes to ModelBase. Every instance must
		/// therefore be created under an existing model node.
		/// </summary>
		public CountryAssociations(ModelBase parent) : base(parent){}

        /// <summary>
        /// Each property lists the same legacy name twice, once under FormType.Unknown and once
        /// under FormType.Faf. When renaming a mapping, change both entries so the two forms stay
        /// in step.
        /// </summary>
        [Dip]
		[Faf]
		[ProductTransfer]
		[Mandatory]
        [LegacyXmlMappingProperty("cmbCountryOfNationality1", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfNationality1", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfNationality1
		{
			get { return _countryOfNationality1; }
            // The lambda refers to the property itself rather than to a string, so renaming the
            // property keeps the reference valid at compile time. When copying a setter to add a
            // slot, change both the ref field and the lambda, or the new property will write into
            // another slot's field.
            set { SetField(ref _countryOfNationality1, value, () => CountryOfNationality1); }
		}

        /// <summary>
        /// The second and third slots of each group carry no Mandatory. Only the first nationality,
        /// first citizenship and first tax residence are marked as required.
        /// </summary>
        [Dip]
		[Faf]
		[ProductTransfer]
        [LegacyXmlMappingProperty("cmbCountryOfNationality2", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfNationality2", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfNationality2
		{
			get { return _countryOfNationality2; }
            set { SetField(ref _countryOfNationality2, value, () => CountryOfNationality2); }
		}

        [Dip]
		[Faf]
		[ProductTransfer]
        [LegacyXmlMappingProperty("cmbCountryOfNationality3", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfNationality3", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfNationality3
		{
			get { return _countryOfNationality3; }
            set { SetField(ref _countryOfNationality3, value, () => CountryOfNationality3); }
		}

		[Dip]
		[Faf]
		[ProductTransfer]
		[Mandatory]
        [LegacyXmlMappingProperty("cmbCountryOfCitizenship1", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfCitizenship1", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfCitizenship1
		{
			get { return _countryOfCitizenship1; }
            set { SetField(ref _countryOfCitizenship1, value, () => CountryOfCitizenship1); }
		}

        [Dip]
		[Faf]
		[ProductTransfer]
        [LegacyXmlMappingProperty("cmbCountryOfCitizenship2", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfCitizenship2", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfCitizenship2
		{
			get { return _countryOfCitizenship2; }
            set { SetField(ref _countryOfCitizenship2, value, () => CountryOfCitizenship2); }
		}

        [Dip]
		[Faf]
		[ProductTransfer]
        [LegacyXmlMappingProperty("cmbCountryOfCitizenship3", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfCitizenship3", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfCitizenship3
		{
			get { return _countryOfCitizenship3; }
            set { SetField(ref _countryOfCitizenship3, value, () => CountryOfCitizenship3); }
		}

		/// <summary>
		/// Residence and birth each have a single slot, and both carry Mandatory.
		/// </summary>
		[Dip]
		[Faf]
		[ProductTransfer]
		[Mandatory]
        [LegacyXmlMappingProperty("cmbCountryOfResidence", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfResidence", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfResidence
		{
			get { return _countryOfResidence; }
            set { SetField(ref _countryOfResidence, value, () => CountryOfResidence); }
		}

		[Dip]
		[Faf]
		[ProductTransfer]
		[Mandatory]
        [LegacyXmlMappingProperty("cmbCountryOfBirth", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfBirth", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfBirth
		{
			get { return _countryOfBirth; }
            set { SetField(ref _countryOfBirth, value, () => CountryOfBirth); }
		}

		[Dip]
		[Faf]
		[ProductTransfer]
		[Mandatory]
        [LegacyXmlMappingProperty("cmbCountryOfTaxResidence1", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfTaxResidence1", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfTaxResidence1
		{
			get { return _countryOfTaxResidence1; }
            set { SetField(ref _countryOfTaxResidence1, value, () => CountryOfTaxResidence1); }
		}

		[Dip]
		[Faf]
		[ProductTransfer]
        [LegacyXmlMappingProperty("cmbCountryOfTaxResidence2", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfTaxResidence2", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfTaxResidence2
		{
			get { return _countryOfTaxResidence2; }
            set { SetField(ref _countryOfTaxResidence2, value, () => CountryOfTaxResidence2); }
		}

		[Dip]
		[Faf]
		[ProductTransfer]
        [LegacyXmlMappingProperty("cmbCountryOfTaxResidence3", LegacyXmlDataNodeType.Value, FormType.Unknown)]
		[LegacyXmlMappingProperty("cmbCountryOfTaxResidence3", LegacyXmlDataNodeType.Value, FormType.Faf)]
		public Country? CountryOfTaxResidence3
		{
			get { return _countryOfTaxResidence3; }
            set { SetField(ref _countryOfTaxResidence3, value, () => CountryOfTaxResidence3); }
		}

		/// <summary>
		/// Countries map with LegacyXmlDataNodeType.Value, while tax IDs map with Text. Length(1,
		/// 30) appears here without Mandatory, so a tax ID is not marked as required even though
		/// CountryOfTaxResidence1 is.
		/// </summary>
		[Dip]
		[Faf]
		[ProductTransfer]
		[Length(1, 30)]
        [LegacyXmlMappingProperty("tbTaxIdForCountryOfTaxResidence1", LegacyXmlDataNodeType.Text, FormType.Unknown)]
		[LegacyXmlMappingProperty("tbTaxIdForCountryOfTaxResidence1", LegacyXmlDataNodeType.Text, FormType.Faf)]
		public string TaxIdForCountryOfTaxResidence1
		{
			get { return _taxIdForCountryOfTaxResidence1; }
			set { SetField(ref _taxIdForCountryOfTaxResidence1, value, () => TaxIdForCountryOfTaxResidence1); }
		}

		[Dip]
		[Faf]
		[ProductTransfer]
		[Length(1, 30)]
        [LegacyXmlMappingProperty("tbTaxIdForCountryOfTaxResidence2", LegacyXmlDataNodeType.Text, FormType.Unknown)]
		[LegacyXmlMappingProperty("tbTaxIdForCountryOfTaxResidence2", LegacyXmlDataNodeType.Text, FormType.Faf)]
		public string TaxIdForCountryOfTaxResidence2
		{
			get { return _taxIdForCountryOfTaxResidence2; }
			set { SetField(ref _taxIdForCountryOfTaxResidence2, value, () => TaxIdForCountryOfTaxResidence2); }
		}

		[Dip]
		[Faf]
		[ProductTransfer]
		[Length(1, 30)]
        [LegacyXmlMappingProperty("tbTaxIdForCountryOfTaxResidence3", LegacyXmlDataNodeType.Text, FormType.Unknown)]
		[LegacyXmlMappingProperty("tbTaxIdForCountryOfTaxResidence3", LegacyXmlDataNodeType.Text, FormType.Faf)]
		public string TaxIdForCountryOfTaxResidence3
		{
			get { return _taxIdForCountryOfTaxResidence3; }
			// As with the other slots, a null value can be passed here. The Length rule is
			// declared only as an attribute and is not checked inside the setter.
			set { SetField(ref _taxIdForCountryOfTaxResidence3, value, () => TaxIdForCountryOfTaxResidence3); }
		}
	}
}
