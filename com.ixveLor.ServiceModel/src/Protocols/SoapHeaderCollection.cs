/*
 * Maps SOAP header names either to their declared header Type or to a header instance. Both
 * constructors fill every entry with a Type. Setting an entry to an instance of exactly that type
 * replaces the Type, and setting it to null puts the Type back. AssignTo writes each instance onto
 * the same-named public field or property of a target object.
 */
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Web.Services.Protocols;

namespace com.ixveLor.ServiceModel.Protocols
{
	public class SoapHeaderCollection : NameObjectCollectionBase
	{
		internal SoapHeaderCollection(MemberInfoArrayList headerMembers)
		{
			foreach (MemberInfo memberInfo in headerMembers)
			{
				// Null entries are skipped, as are members that are neither fields nor properties.
				if (memberInfo == null) continue;

				if (memberInfo.MemberType == MemberTypes.Field)
				{
					BaseAdd(memberInfo.Name, ((FieldInfo)memberInfo).FieldType);
				}
				else if (memberInfo.MemberType == MemberTypes.Property)
				{
					BaseAdd(memberInfo.Name, ((PropertyInfo)memberInfo).PropertyType);
				}
			}
		}

		public SoapHeaderCollection(string[] headerNames, Type[] headerTypes)
		{
			if (headerNames == null)
			{
				throw new ArgumentNullException("headerNames");
			}
			if (headerTypes == null)
			{
				throw new ArgumentNullException("headerTypes");
			}
			if (headerNames.Length != headerTypes.Length)
			{
				throw new ArgumentException("", "headerTypes");
			}
			if (Array.IndexOf(headerTypes, null) != -1)
			{
				throw new ArgumentException("array value cannot contain nulls", "headerTypes");
			}
			if (Array.IndexOf(headerNames, null) != -1)
			{
				throw new ArgumentException("array value cannot contain nulls", "headerNames");
			}

			foreach (Type headerType in headerTypes)
			{
				if (!typeof(SoapHeader).IsAssignableFrom(headerType))
				{
					throw new ArgumentException("value must contains SoapHeader types", "headerTypes");
				}
			}

			headerNames = (string[])headerNames.Clone();
			headerTypes = (Type[])headerTypes.Clone();

			int index = 0;
			foreach (string headerName in headerNames)
			{
				BaseAdd(headerName, headerTypes[index++]);
			}
		}

		public void AssignTo(object target)
		{
			// Entries that still hold a Type read as null through the indexer and are skipped, so
			// only headers that were given a value are written. The first member found under the
			// name is used, and a missing member throws MemberAccessException.
			Type targetType = target.GetType();
			foreach (string memberName in Keys)
			{
				object value = this[memberName];

				if (value != null)
				{
					MemberInfo[] members = targetType.GetMember(memberName, MemberTypes.Field | MemberTypes.Property, BindingFlags.Instance | BindingFlags.Public);

					if (members == null || members.Length == 0)
					{
						throw new MemberAccessException(string.Format("Unable to set header \"{0:s}\", the member does not exist.", memberName));
					}

					PropertyInfo propertyInfo = members[0] as PropertyInfo;

					if (propertyInfo != null)
					{
						propertyInfo.SetValue(target, value, null);
					}
					else
					{
						FieldInfo fieldInfo = (FieldInfo)members[0];
						fieldInfo.SetValue(target, value);
					}
				}
			}
		}

		/// <summary>
		/// Returns what the entry should hold next. With a null new value, a stored instance is
		/// replaced by its Type, while a stored Type yields null, which callers treat as no change.
		/// Otherwise the new value's type must equal the stored Type, or the stored instance's
		/// type, exactly; for an entry declared as AuthHeader, a subclass of AuthHeader is
		/// rejected.
		/// </summary>
		private static object GetHeaderValue(object oldValue, object newValue)
		{
			if (newValue == null)
			{
				SoapHeader header = oldValue as SoapHeader;
				if (header != null) 
				{
					newValue = header.GetType();
				}
			}
			else
			{
				Type oldType = oldValue as Type;
				if (oldType == null)
				{
					oldType = oldValue.GetType();
				}

				if (!oldType.Equals(newValue.GetType()))
				{
					throw new ArgumentException(string.Format("value must be of type {0:s}", oldType.Name), "value");
				}
			}

			return newValue;
		}

		public SoapHeader this[int index]
		{
			get
			{
				return BaseGet(index) as SoapHeader;
			}
			set
			{
				object current = GetHeaderValue(BaseGet(index), value);
				if (current != null)
				{
					BaseSet(index, current);
				}
			}
		}

		public object this[string name]
		{
			get
			{
				// Until a value is set the entry holds a Type, so this returns null.
				return BaseGet(name) as SoapHeader;
			}
			set
			{
				object oldValue = BaseGet(name);
				// An unknown name throws instead of adding an entry, so the collection keeps only
				// the names it was built with.
				if (oldValue == null)
				{
					throw new ArgumentException(string.Format("no header with the name {0:s} has been defined.", name), "value");
				}
				object current = GetHeaderValue(BaseGet(name), value);
				if (current != null)
				{
					BaseSet(name, current);
				}
			}
		}
	}
}
