/*
 * Holds whose Iva it is plus its start and satisfied dates as strings. The [CustomValidation]
 * Validate method reports when the satisfied date falls before the Iva date.
 */
using System;
using System.Collections;
using System.Xml;
using DorraBex.Shared.Utilities;

namespace DorraBex.Offline.Validation.Generic
{
	/// <summary>
	/// Summary description for IvaValidator.
	/// </summary>
	/// 

	[Serializable]
	public class IvaValidator
	{
		private string whoseIva;
		private string dateOfIva;
		private string dateOfIvaSatisfied;

		public string WhoseIva
		{
			get { return whoseIva; }
			set { whoseIva = value; }
		}

		public string DateOfIva
		{
			get { return dateOfIva; }
			set { dateOfIva = value; }
		}

		public string DateOfIvaSatisfied
		{
			get { return dateOfIvaSatisfied; }
			set { dateOfIvaSatisfied = value; }
		}

		[CustomValidation]
		public void Validate(Hashtable results, XmlNode refData, string prefix)
		{
			DateTime iva = DateTime.MinValue;
			DateTime ivaSatisfied = DateTime.MinValue;

			// Nothing is added unless both dates convert, and equal dates pass. Example: an Iva
			// date in May with a satisfied date in April of the same year adds HALT019 under
			// prefix + "DateOfIvaSatisfied".
			if (Utils.ConvertToDate(DateOfIva, out iva))
			{
				if (Utils.ConvertToDate(DateOfIvaSatisfied, out ivaSatisfied))
				{
					if (ivaSatisfied < iva)
						Utils.AddToHash(results, prefix + "DateOfIvaSatisfied", "HALT019");
				}
			}
		}
	}
}
