/*
 * Reads and writes fee amounts and their payment methods directly in an XML form-data node, so the
 * node is the only store of these values. Each property evaluates a relative XPath against the
 * node on every get and set, with nothing cached, so changes made to the node elsewhere show up at
 * once. Amounts go through double helpers, and payment methods go through EnumConverters in both
 * directions.
 */
using System;
using System.Xml;
using DorraBex.Offline.Forms.Shared.Model;
using DorraBex.Offline.Forms.Shared.Model.Enums;
using DorraBex.Offline.Forms.Shared.Model.Helpers;
using FeePaymentMethod = DorraBex.Offline.Forms.Shared.Model.Enums.FeePaymentMethod;
using DorraBex.Shared.Utilities;
using DorraBex.Utilities.XmlUtils;

namespace DorraBex.Offline.Forms.Shared
{
	public class Fees : IFees
	{
		/// <summary>
		/// Holds the caller's node itself, so every setter edits the caller's document.
		/// </summary>
		readonly XmlNode _formData;

		public Fees(XmlNode formData)
		{
			_formData = formData;
		}

		public Double ArrangementFee
		{
			get
			{
				// Getter paths end in /text() and setter paths stop at the field element, so a
				// renamed field must be changed in both strings to stay in step.
				return _formData.SelectSingleNodeAsDouble("field[@name='grpPaymentMethod.txtArrangementFee']/text()");
			}
			set
			{
				XmlUtils.SetDouble(_formData, "field[@name='grpPaymentMethod.txtArrangementFee']", value);
			}
		}

		public Double ValuationFee
		{
			get
			{
				return _formData.SelectSingleNodeAsDouble("field[@name='grpPaymentMethod.txtValuationFee']/text()");
			}
			set
			{
				XmlUtils.SetDouble(_formData, "field[@name='grpPaymentMethod.txtValuationFee']", value);
			}
		}

		public Double ApplicationFee
		{
			get
			{
				return _formData.SelectSingleNodeAsDouble("field[@name='grpPaymentMethod.txtApplicationFee']/text()");
			}
			set
			{
				XmlUtils.SetDouble(_formData, "field[@name='grpPaymentMethod.txtApplicationFee']", value);
			}
		}

		public FeePaymentMethod ArrangementFeeMethod
		{
			get
			{
				// Methods live in the field's value attribute, not its text, and the string is
				// mapped to and from FeePaymentMethod by EnumConverters.
				return EnumConverters.ConvertToFeePaymentMethodEnum(XmlUtils.GetInnerText(_formData, "field[@name='grpPaymentMethod.paymentMethod_arrange']/@value"));
			}
			set
			{
				XmlUtils.SetInnerText(_formData, "field[@name='grpPaymentMethod.paymentMethod_arrange']/@value", EnumConverters.ConvertFromFeePaymentMethodEnum(value));
			}
		}

		public FeePaymentMethod ValuationFeeMethod
		{
			get
			{
				return EnumConverters.ConvertToFeePaymentMethodEnum(XmlUtils.GetInnerText(_formData, "field[@name='grpPaymentMethod.paymentMethod_valuation']/@value"));
			}
			set
			{
				XmlUtils.SetInnerText(_formData, "field[@name='grpPaymentMethod.paymentMethod_valuation']/@value", EnumConverters.ConvertFromFeePaymentMethodEnum(value));
			}
		}

		public FeePaymentMethod ApplicationFeeMethod
		{
			get
			{
				return EnumConverters.ConvertToFeePaymentMethodEnum(XmlUtils.GetInnerText(_formData, "field[@name='grpPaymentMethod.paymentMethod_application']/@value"));
			}
			set
			{
				XmlUtils.SetInnerText(_formData, "field[@name='grpPaymentMethod.paymentMethod_application']/@value", EnumConverters.ConvertFromFeePaymentMethodEnum(value));
			}
		}
	}
}
