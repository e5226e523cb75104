/*
 * Holds one nullable ValuationType. The legacy mapping binds it to a different form control for
 * each form type: cboValuationType for Kfi forms and cmbPropertyValuation for Faf forms.
 */
using System;
using DorraBex.DataModel.Enums;
using DorraBex.DataModel.LegacyIntegration.Attributes;
using DorraBex.DataModel.LegacyIntegration.Attributes.Mapping;
using DorraBex.Framework.Model;


namespace DorraBex.DataModel
{
    public class Valuation : ModelBase
    {
        private ValuationType? _type;

        public Valuation(ModelBase parent) : base(parent)
        { }

        /// <summary>
        /// LegacyXmlUpdate is applied alongside both mappings, and each mapping reads its control
        /// with the Value node type.
        /// </summary>
        [LegacyXmlUpdate]
        [LegacyXmlMappingProperty("cboValuationType", LegacyXmlDataNodeType.Value, FormType.Kfi)]
        [LegacyXmlMappingProperty("cmbPropertyValuation", LegacyXmlDataNodeType.Value, FormType.Faf)]
        public ValuationType? Type
        {
            get { return _type; }
            set
            {
                SetField(ref _type, value, () => Type);
            }
        }
    }
}
