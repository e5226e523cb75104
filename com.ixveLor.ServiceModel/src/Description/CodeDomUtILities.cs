/*
 * Builds fresh CodeDom copies of parameter declarations, type references and method signatures,
 * and offers lookup and add-if-absent helpers for types, base types, members, referenced
 * assemblies and namespace imports. CreateMethod calls CreateParameterDeclaration for each
 * parameter, and both of them call CreateTypeReference, which recurses through array element
 * types. The helpers keep no state between calls.
 */
using System;
using System.CodeDom;
using System.Reflection;
using System.Web;
using System.Web.Services;
using System.Web.Services.Configuration;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace com.ixveLor.ServiceModel.Description
{
	internal sealed class CodeDomUtilities
	{
		/// <summary>
		/// The private constructor means the class is used only through its static members.
		/// </summary>
		private CodeDomUtilities()
		{
		}
		#region CodeDom Utilities

		internal static CodeParameterDeclarationExpression CreateParameterDeclaration(CodeParameterDeclarationExpression source)
		{
			CodeParameterDeclarationExpression target = new CodeParameterDeclarationExpression();
			target.Name = source.Name;
			target.Direction = source.Direction;
			if (source.Type != null)
			{
				target.Type = CreateTypeReference(source.Type);
			}
			return target;
		}

		/// <summary>
		/// Array references are rebuilt recursively: a source whose element type is int with rank 2
		/// becomes a new reference wrapping a new int reference, with rank 2. Any other reference
		/// copies only its BaseType.
		/// </summary>
		internal static CodeTypeReference CreateTypeReference(CodeTypeReference source)
		{
			CodeTypeReference target;
			if (source.ArrayElementType != null)
			{
				target = new CodeTypeReference(CreateTypeReference(source.ArrayElementType), source.ArrayRank);
			}
			else
			{
				target = new CodeTypeReference(source.BaseType);
			}

			return target;
		}

		/// <summary>
		/// Only the name, the parameters and the return type are copied; every other setting of the
		/// new method keeps its default.
		/// </summary>
		internal static CodeMemberMethod CreateMethod(CodeMemberMethod source)
		{
			CodeMemberMethod target = new CodeMemberMethod();
			target.Name = source.Name;
			foreach (CodeParameterDeclarationExpression parameter in source.Parameters)
			{
				target.Parameters.Add(CreateParameterDeclaration(parameter));
			}
			if (source.ReturnType != null)
			{
				target.ReturnType = CreateTypeReference(source.ReturnType);
			}
			return target;
		}

		internal static CodeTypeDeclaration FindTypeDeclaration(CodeNamespace codeNamespace, string typeName)
		{
			foreach (CodeTypeDeclaration typeDeclaration in codeNamespace.Types)
			{
				if (typeDeclaration.Name == typeName)
				{
					return typeDeclaration;
				}
			}

			return null;
		}

		internal static CodeTypeReference FindBaseType(CodeTypeDeclaration type, string baseType)
		{
			foreach (CodeTypeReference reference in type.BaseTypes)
			{
				if (reference.BaseType == baseType)
					return reference;
			}
			return null;
		}

		internal static CodeTypeMember FindMember(CodeTypeDeclaration type, string memberName, Type memberType)
		{
			foreach (CodeTypeMember typeMember in type.Members)
			{
				// A null memberType matches any member with that name. Otherwise the member's
				// runtime type must equal memberType exactly, so a subclass of the requested type
				// does not match.
				if (typeMember.Name == memberName && (memberType == null || typeMember.GetType().Equals(memberType)))
				{
					return typeMember;
				}
			}

			return null;
		}

		internal static void AddReferencedAssembly(CodeCompileUnit codeUnit, Assembly assembly)
		{
			// CodeBase is a URI, so LocalPath turns it into a file system path, and that path
			// string is what gets compared and stored.
			string location = new Uri(assembly.CodeBase).LocalPath;
			foreach (string existingAssembly in codeUnit.ReferencedAssemblies)
			{
				if (existingAssembly == location)
					return;
			}

			codeUnit.ReferencedAssemblies.Add(location);
		}

		internal static void AddNamespaceImport(CodeNamespace codeNamespace, string namespaceImport)
		{
			// The import is added only when no existing import has the same namespace string, so
			// repeated calls leave a single entry.
			foreach (CodeNamespaceImport codeImport in codeNamespace.Imports)
			{
				if (codeImport.Namespace == namespaceImport)
					return;
			}

			codeNamespace.Imports.Add(new CodeNamespaceImport(namespaceImport));
		}
		#endregion
	}
}
