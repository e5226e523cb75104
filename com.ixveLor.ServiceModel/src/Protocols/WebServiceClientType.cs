/*
 * Reflects a client protocol type once to find which public instance fields or properties receive
 * incoming SOAP headers. The SoapHeaderAttribute entries with the In direction are read from every
 * public method, and each member name is resolved at most once. The resolved members, in the order
 * they were found, become HeaderMembers.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Web.Services.Protocols;

namespace com.ixveLor.ServiceModel.Protocols
{
	internal class WebServiceClientType
	{
		#region Constructors

		internal WebServiceClientType(Type type)
		{
			mReflectedType = type;

			Hashtable mapping = new Hashtable();
			ArrayList mappedMembers = new ArrayList();

			LogicalMethodInfo[] methods = LogicalMethodInfo.Create(type.GetMethods());
			foreach (LogicalMethodInfo method in methods)
			{
				SoapHeaderAttribute[] headerAttributes = (SoapHeaderAttribute[])method.GetCustomAttributes(typeof(SoapHeaderAttribute));
				BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Public;
				MemberTypes memberTypes = MemberTypes.Field | MemberTypes.Property;
				foreach (SoapHeaderAttribute headerAttribute in headerAttributes)
				{
					// Direction is a flag set, so both In and InOut pass. The mapping check keeps
					// the first attribute that names a member and ignores later ones, even on
					// other methods.
					if ((headerAttribute.Direction & SoapHeaderDirection.In) == SoapHeaderDirection.In && mapping[headerAttribute.MemberName] == null)
					{
						MemberInfo[] members = type.GetMember(headerAttribute.MemberName, memberTypes, bindingFlags);
						// A single match is taken whatever its type. With several matches, the
						// first whose type is a SoapHeader is taken, and if none is, the name
						// stays unmapped.
						if (members.Length == 1)
						{
							mapping.Add(headerAttribute.MemberName, members[0]);
							mappedMembers.Add(members[0]);
						}
						else
						{
							foreach (MemberInfo memberInfo in members)
							{
								Type memberType = GetMemberType(memberInfo);
								if (typeof(SoapHeader).IsAssignableFrom(memberType))
								{
									mapping.Add(headerAttribute.MemberName, memberInfo);
									mappedMembers.Add(memberInfo);
									break;
								}
							}
						}
					}
				}
			}

			mHeaderMembers = new MemberInfoArrayList((MemberInfo[])mappedMembers.ToArray(typeof(MemberInfo)));
		}

		private static Type GetMemberType(MemberInfo memberInfo)
		{
			if (memberInfo.MemberType == MemberTypes.Field)
			{
				return ((FieldInfo)memberInfo).FieldType;
			}
			else if (memberInfo.MemberType == MemberTypes.Property)
			{
				return ((PropertyInfo)memberInfo).PropertyType;
			}

			// Any other kind of member gives null, which IsAssignableFrom treats as not a header
			// type.
			return null;
		}
		#endregion

		#region Properties
		private Type mReflectedType;
		internal Type ReflectedType
		{
			get { return mReflectedType; }
		}

		private MemberInfoArrayList mHeaderMembers;
		internal MemberInfoArrayList HeaderMembers
		{
			get { return mHeaderMembers; }
		}
		#endregion
	}
}
