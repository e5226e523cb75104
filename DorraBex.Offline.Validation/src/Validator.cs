/*
 * Declares the abstract Validate contract and an attribute that carries a Type.
 */
using System.Collections;
using System.Xml;
using System;

namespace DorraBex.Offline.Validation
{
	public abstract class Validator
	{
		public abstract void Validate(Hashtable result, XmlNode refData);
	}

	public class ValidatorType : Attribute
	{
		private Type type;

		/// <summary>
		/// MyType stays null with this constructor.
		/// </summary>
		public ValidatorType()
		{
			
		}

		public ValidatorType(Type type)
		{
			this.type = type;
		}

		public Type MyType
		{
			get
			{
				return type;
			}
		}
	}
}
