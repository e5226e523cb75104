using System;
using System.CodeDom;
using System.Collections;
using System.Text;
using System.Web.Services.Description;
using com.ixveLor.ServiceModel.Protocols;
namespace com.ixveLor.ServiceModel.Description
{
    public sealed class WebClientProtocolImporter
    {
        /// <summary>
        /// Pairs an operation name with its binding entry; the operation table stores these.
        /// </summary>
        private class ServiceOperationInfo
        {
            private string mName;

            private OperationBinding mOperation;

            public ServiceOperationInfo(string name, OperationBinding operation)
            {
                this.mName = name;
                this.mOperation = operation;
            }

            public string Name
            {
                get
                {
                    return this.mName;
                }
            }

            public OperationBinding Operation
            {
                get
                {
                    return this.mOperation;
                }
            }
        }

        /// <summary>
        /// Classifies a generated proxy method as a synchronous call or as the Begin or End half of
        /// an asynchronous pair.
        /// </summary>
        private enum MethodType
        {
            Invoke,
            BeginInvoke,
            EndInvoke
        }

        private CodeNamespace mServiceCodeNamespace;

        private CodeCompileUnit mServiceCodeUnit;

        private CodeNamespace mInterfaceCodeNamespace;

        private CodeCompileUnit mInterfaceCodeUnit;

        private Service mService;

        private Binding mBinding;

        /// <summary>
        /// Keyed by operation name. A name seen once maps to one ServiceOperationInfo, and a name
        /// bound several times (an overloaded operation) maps to an ArrayList of them.
        /// </summary>
        private Hashtable mOperations = new Hashtable();

        private Hashtable mHeaders = new Hashtable();

        private CodeTypeDeclaration mProtocolObjectType;

        private CodeTypeDeclaration mInterfaceType;

        private CodeTypeDeclaration mServiceType;

        /// <summary>
        /// Set once per import; when false, no type name is shortened anywhere.
        /// </summary>
        private bool mCanAdjustTypeNames;

        private WebClientProtocolImporter()
        {
        }

        private static bool IsSoapBinding(Binding binding)
        {
            return binding.Extensions.Find(typeof(SoapBinding)) != null;
        }

        /// <summary>
        /// The verb is compared case-insensitively, so "get" matches a binding declared with GET.
        /// </summary>
        private static bool IsHttpBinding(Binding binding, string verb)
        {
            HttpBinding httpBinding = (HttpBinding)binding.Extensions.Find(typeof(HttpBinding));
            if (httpBinding == null)
            {
                return false;
            }
            return string.Compare(httpBinding.Verb, verb, true) == 0;
        }

        /// <summary>
        /// Protocol names are matched case-insensitively and an empty name counts as SOAP. The
        /// binding of the first matching port is returned, and an unrecognized protocol gives null,
        /// which makes InternalImport skip the service.
        /// </summary>
        private static Binding FindBinding(Service service, string protocolName)
        {
            switch (protocolName.ToLower())
            {
                case "httpget":
                {
                    foreach (Port port in service.Ports)
                    {
                        // The port refers to its binding by name, resolved in the service's own
                        // description.
                        Binding binding = service.ServiceDescription.Bindings[port.Binding.Name];
                        if (!WebClientProtocolImporter.IsHttpBinding(binding, "GET"))
                        {
                            continue;
                        }
                        return binding;
                    }
                    return null;
                }
                case "httppost":
                {
                    foreach (Port port in service.Ports)
                    {
                        Binding binding = service.ServiceDescription.Bindings[port.Binding.Name];
                        if (!WebClientProtocolImporter.IsHttpBinding(binding, "POST"))
                        {
                            continue;
                        }
                        return binding;
                    }
                    return null;
                }
                case "soap":
                case "":
                {
                    foreach (Port port in service.Ports)
                    {
                        Binding binding = service.ServiceDescription.Bindings[port.Binding.Name];
                        if (!WebClientProtocolImporter.IsSoapBinding(binding))
                        {
                            continue;
                        }
                        return binding;
                    }
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Each recognized framework proxy base class name is replaced with the matching protocol
        /// class from this library, placed first in the base list, and its namespace is imported.
        /// Returns true when at least one base was recognized; ExtendCode leaves the type alone
        /// otherwise.
        /// </summary>
        private bool UpdateProtocolObjectBaseType()
        {
            Type type = null;
            for (int i = 0; i < this.mProtocolObjectType.BaseTypes.Count; i++)
            {
                CodeTypeReference codeTypeReference = this.mProtocolObjectType.BaseTypes[i];
                string baseType = codeTypeReference.BaseType;
                if (baseType != null)
                {
                    if (!(baseType == "System.Web.Services.Protocols.SoapHttpClientProtocol"))
                    {
                        if (!(baseType == "System.Web.Services.Protocols.HttpGetClientProtocol"))
                        {
                            if (!(baseType == "System.Web.Services.Protocols.HttpPostClientProtocol"))
                            {
                                if (baseType == "Microsoft.Web.Services3.WebServicesClientProtocol")
                                {
                                    type = typeof(WseSoapClientProtocol);
                                }
                            }
                            else
                            {
                                type = typeof(HttpPostServiceClientProtocol);
                            }
                        }
                        else
                        {
                            type = typeof(HttpGetServiceClientProtocol);
                        }
                    }
                    else
                    {
                        type = typeof(SoapHttpServiceClientProtocol);
                    }
                    if (type != null)
                    {
                        this.mProtocolObjectType.BaseTypes.Remove(codeTypeReference);
                        this.mProtocolObjectType.BaseTypes.Insert(0, new CodeTypeReference(type));
                        CodeDomUtilities.AddNamespaceImport(this.mServiceCodeNamespace, type.Namespace);
                    }
                }
            }
            return type != null;
        }

        /// <summary>
        /// Recognition follows the generated asynchronous pattern. A Begin method qualifies if its
        /// second-to-last parameter is callback of type AsyncCallback, e.g. BeginGetQuote(string
        /// symbol, AsyncCallback callback, object asyncState); an End method qualifies if its first
        /// parameter is asyncResult of type IAsyncResult. Anything else, including a Begin name
        /// without that parameter, is Invoke.
        /// </summary>
        private static WebClientProtocolImporter.MethodType GetMethodType(CodeMemberMethod method)
        {
            CodeTypeReference codeTypeReference;
            if (method.Name.StartsWith("Begin") && method.Parameters.Count >= 2)
            {
                CodeParameterDeclarationExpression item = method.Parameters[method.Parameters.Count - 2];
                if (item.Name == "callback")
                {
                    codeTypeReference = item.Type;
                    if (codeTypeReference != null && codeTypeReference.BaseType == new CodeTypeReference(typeof(AsyncCallback)).BaseType)
                    {
                        return WebClientProtocolImporter.MethodType.BeginInvoke;
                    }
                }
            }
            else if (method.Name.StartsWith("End") && method.Parameters.Count >= 1)
            {
                CodeParameterDeclarationExpression codeParameterDeclarationExpression = method.Parameters[0];
                if (codeParameterDeclarationExpression.Name == "asyncResult")
                {
                    codeTypeReference = codeParameterDeclarationExpression.Type;
                    if (codeTypeReference != null && codeTypeReference.BaseType == new CodeTypeReference(typeof(IAsyncResult)).BaseType)
                    {
                        return WebClientProtocolImporter.MethodType.EndInvoke;
                    }
                }
            }
            return WebClientProtocolImporter.MethodType.Invoke;
        }

        /// <summary>
        /// Rebuilt for each service from its chosen binding, so entries from an earlier service
        /// never leak into the next.
        /// </summary>
        private void ReadServiceOperations()
        {
            this.mOperations.Clear();
            foreach (OperationBinding operation in this.mBinding.Operations)
            {
                WebClientProtocolImporter.ServiceOperationInfo operationInfo = new WebClientProtocolImporter.ServiceOperationInfo(operation.Name, operation);
                object item = this.mOperations[operation.Name];
                if (item == null)
                {
                    this.mOperations[operation.Name] = operationInfo;
                }
                else if (!(item is ArrayList))
                {
                    // The second occurrence of a name turns the single entry into a list, and
                    // later occurrences are appended to that list.
                    this.mOperations[operation.Name] = new ArrayList(new object[] { item, operationInfo });
                }
                else
                {
                    ((ArrayList)item).Add(operationInfo);
                }
            }
        }

        /// <summary>
        /// The Begin or End prefix (5 or 3 characters) is removed before lookup, so BeginGetQuote
        /// and EndGetQuote both check the operation GetQuote.
        /// </summary>
        private bool IsMethodBoundToOperation(string methodName, WebClientProtocolImporter.MethodType methodType, Binding binding)
        {
            if (methodType != WebClientProtocolImporter.MethodType.BeginInvoke)
            {
                if (methodType == WebClientProtocolImporter.MethodType.EndInvoke)
                {
                    methodName = methodName.Substring(3, methodName.Length - 3);
                }
            }
            else
            {
                methodName = methodName.Substring(5, methodName.Length - 5);
            }
            if (this.mOperations[methodName] != null)
            {
                return true;
            }
            StringBuilder trimmedName = new StringBuilder(methodName);
            // A methodName that is empty after the prefix is removed matches no operation.
            while (trimmedName.Length > 0 && char.IsNumber(trimmedName[trimmedName.Length - 1]))
            {
                // Trailing digits are stripped one at a time, and a stem counts only if it names
                // an overloaded operation. E.g. with operation Add bound twice, Add1 trims to Add,
                // which holds an ArrayList, so it matches; with Add bound once, Add1 does not
                // match.
                trimmedName.Length--;
                object item = this.mOperations[trimmedName.ToString()];
                if (item != null && item is ArrayList)
                {
                    return true;
                }
            }
            return false;
        }

        private string GetTypeName(string typeName)
        {
            if (!this.mCanAdjustTypeNames)
            {
                return typeName;
            }
            return this.AdjustTypeName(typeName);
        }

        private void ExtendCode()
        {
            // A proxy with no recognized base class is left exactly as generated.
            if (!this.UpdateProtocolObjectBaseType())
            {
                return;
            }
            this.mProtocolObjectType.Name = this.GetTypeName(this.mProtocolObjectType.Name);
            // The rewritten code refers to this library's types and to configuration classes, so
            // both assemblies are added to the unit's references.
            CodeDomUtilities.AddReferencedAssembly(this.mServiceCodeUnit, System.Reflection.Assembly.GetExecutingAssembly());
            this.mServiceCodeUnit.ReferencedAssemblies.Add("System.Configuration.dll");
            // Without an interface unit the proxy only gets its new base class; no outer type or
            // interface is built.
            if (this.mInterfaceCodeUnit == null)
            {
                return;
            }
            // A found interface is reused as is and receives no new members; only an interface
            // created here is filled from the proxy methods.
            bool interfaceCreated = false;
            string typeName = this.GetTypeName(string.Format("I{0:s}", this.mService.Name));
            this.mInterfaceType = CodeDomUtilities.FindTypeDeclaration(this.mInterfaceCodeNamespace, typeName);
            if (this.mInterfaceType == null)
            {
                this.mInterfaceType = new CodeTypeDeclaration(typeName)
                {
                    IsInterface = true
                };
                this.mInterfaceCodeNamespace.Types.Insert(0, this.mInterfaceType);
                CodeDomUtilities.AddNamespaceImport(this.mInterfaceCodeNamespace, "System");
                interfaceCreated = true;
            }
            // The outer type takes the proxy's current name, e.g. StockService, and the proxy
            // itself becomes StockServiceClientProtocol.
            this.mServiceType = new CodeTypeDeclaration(this.mProtocolObjectType.Name)
            {
                IsInterface = false
            };
            this.mServiceType.BaseTypes.Add(new CodeTypeReference(typeof(ServiceClient)));
            this.mServiceType.BaseTypes.Add(new CodeTypeReference(this.mInterfaceType.Name));
            this.mProtocolObjectType.Name = string.Concat(this.mProtocolObjectType.Name, "ClientProtocol");
            // The generated CreateClientProtocol is a protected override that returns a new
            // instance of the nested proxy.
            CodeMemberMethod codeMemberMethod = new CodeMemberMethod();
            codeMemberMethod.Name = "CreateClientProtocol";
            codeMemberMethod.ReturnType = new CodeTypeReference(typeof(IClientProtocol));
            codeMemberMethod.Attributes = MemberAttributes.Family | MemberAttributes.Override;
            codeMemberMethod.Statements.Add(new CodeMethodReturnStatement(new CodeObjectCreateExpression(new CodeTypeReference(this.mProtocolObjectType.Name), new CodeExpression[0])));
            this.mServiceType.Members.Add(codeMemberMethod);
            this.mServiceType.Members.Add(this.mProtocolObjectType);
            this.mProtocolObjectType.TypeAttributes = this.mProtocolObjectType.TypeAttributes ^ System.Reflection.TypeAttributes.VisibilityMask;
            this.mProtocolObjectType.TypeAttributes = this.mProtocolObjectType.TypeAttributes | System.Reflection.TypeAttributes.NotPublic;
            // The outer type takes the proxy's slot in the namespace, so from here on the proxy
            // exists only as a nested member. This needs the proxy to still be in the list when
            // IndexOf runs.
            this.mServiceCodeNamespace.Types[this.mServiceCodeNamespace.Types.IndexOf(this.mProtocolObjectType)] = this.mServiceType;
            foreach (CodeTypeMember member in this.mProtocolObjectType.Members)
            {
                CodeMemberMethod proxyMethod = member as CodeMemberMethod;
                if (proxyMethod == null)
                {
                    continue;
                }
                // Each method member is classified first. Only those whose stripped name maps to
                // an operation of the binding are copied, so other generated helpers stay only on
                // the nested proxy.
                WebClientProtocolImporter.MethodType methodType = WebClientProtocolImporter.GetMethodType(proxyMethod);
                if (!this.IsMethodBoundToOperation(proxyMethod.Name, methodType, this.mBinding))
                {
                    continue;
                }
                this.CopyMethodToOuterType(proxyMethod, methodType, interfaceCreated);
            }
        }

        /// <summary>
        /// Builds a private CreateProtocolObject method on the outer type whose body returns a new
        /// nested proxy constructed with the outer instance as its argument.
        /// </summary>
        private void DefineCreateProtocolObjectMethod()
        {
            CodeMemberMethod codeMemberMethod = new CodeMemberMethod()
            {
                Name = "CreateProtocolObject",
                ReturnType = new CodeTypeReference(this.mProtocolObjectType.Name),
                Attributes = MemberAttributes.Private
            };
            codeMemberMethod.Statements.Add(new CodeMethodReturnStatement(new CodeObjectCreateExpression(this.mProtocolObjectType.Name, new CodeExpression[] { new CodeThisReferenceExpression() })));
            this.mServiceType.Members.Add(codeMemberMethod);
        }

        /// <summary>
        /// Builds a private GetProtocolObject(IAsyncResult asyncResult) on the outer type. It
        /// recovers the nested proxy from the ProtocolObject property of asyncResult cast to
        /// ServiceClientAsyncResult.
        /// </summary>
        private void DefineGetProtocolObjectMethod()
        {
            CodeMemberMethod codeMemberMethod = new CodeMemberMethod()
            {
                Name = "GetProtocolObject",
                ReturnType = new CodeTypeReference(this.mProtocolObjectType.Name),
                Attributes = MemberAttributes.Private
            };
            codeMemberMethod.Parameters.Add(new CodeParameterDeclarationExpression(typeof(IAsyncResult), "asyncResult"));
            this.mServiceType.Members.Add(codeMemberMethod);
            codeMemberMethod.Statements.Add(new CodeMethodReturnStatement(new CodeCastExpression(this.mProtocolObjectType.Name, new CodePropertyReferenceExpression(new CodeCastExpression(typeof(ServiceClientAsyncResult), new CodeArgumentReferenceExpression("asyncResult")), "ProtocolObject"))));
        }

        /// <summary>
        /// Adds a copy of a proxy method to the outer type as a private explicit implementation of
        /// the interface. When the interface was created in this run, a body-less copy is added to
        /// the interface as well.
        /// </summary>
        private void CopyMethodToOuterType(CodeMemberMethod method, WebClientProtocolImporter.MethodType methodType, bool addToInterface)
        {
            CodeMemberMethod codeMemberMethod = CodeDomUtilities.CreateMethod(method);
            this.mServiceType.Members.Add(codeMemberMethod);
            codeMemberMethod.Attributes = codeMemberMethod.Attributes ^ MemberAttributes.ScopeMask;
            codeMemberMethod.Attributes = codeMemberMethod.Attributes | MemberAttributes.Private;
            codeMemberMethod.PrivateImplementationType = new CodeTypeReference(this.mInterfaceType.Name);
            // The statement objects themselves are added, not cloned, so the copy and the nested
            // proxy's method share the same statement instances.
            foreach (CodeStatement statement in method.Statements)
            {
                codeMemberMethod.Statements.Add(statement);
            }
            if (addToInterface)
            {
                this.mInterfaceType.Members.Add(CodeDomUtilities.CreateMethod(method));
            }
        }

        private ServiceDescriptionImportWarnings InternalImport(ServiceDescriptionImporter importer, CodeNamespace serviceNamespace, CodeCompileUnit serviceUnit, CodeNamespace interfaceNamespace, CodeCompileUnit interfaceUnit)
        {
            // The importer runs first so the proxy types exist. The name collision check then
            // covers all generated types before any service is processed.
            ServiceDescriptionImportWarnings serviceDescriptionImportWarning = importer.Import(serviceNamespace, serviceUnit);
            this.mServiceCodeNamespace = serviceNamespace;
            this.mServiceCodeUnit = serviceUnit;
            this.mInterfaceCodeNamespace = interfaceNamespace;
            this.mInterfaceCodeUnit = interfaceUnit;
            this.mCanAdjustTypeNames = this.CheckAdjustTypeNames();
            foreach (ServiceDescription serviceDescription in importer.ServiceDescriptions)
            {
                foreach (Service service in serviceDescription.Services)
                {
                    this.mService = service;
                    this.mBinding = WebClientProtocolImporter.FindBinding(service, importer.ProtocolName);
                    if (this.mBinding == null)
                    {
                        continue;
                    }
                    this.ReadServiceOperations();
                    // The Wse variant, named service name plus Wse, is processed before the plain
                    // proxy; either may be absent.
                    this.mProtocolObjectType = CodeDomUtilities.FindTypeDeclaration(this.mServiceCodeNamespace, string.Concat(service.Name, "Wse"));
                    if (this.mProtocolObjectType != null)
                    {
                        this.ExtendCode();
                    }
                    this.mProtocolObjectType = CodeDomUtilities.FindTypeDeclaration(this.mServiceCodeNamespace, service.Name);
                    if (this.mProtocolObjectType != null)
                    {
                        this.ExtendCode();
                    }
                    // Only a missing plain proxy is an error: a service whose binding was found
                    // but whose proxy type was not generated stops the whole import.
                    if (this.mProtocolObjectType != null)
                    {
                        continue;
                    }
                    throw ExceptionBuilder.CodeImportMissingType(service.Name);
                }
            }
            // Shortening every type name waits until all services are processed, so the lookups by
            // service name above find the names as generated.
            if (this.mCanAdjustTypeNames)
            {
                this.AdjustTypeNames();
            }
            return serviceDescriptionImportWarning;
        }

        /// <summary>
        /// Drops one doubled Service: StockServiceService becomes StockService (7 characters
        /// removed), and StockServiceServiceWse becomes StockServiceWse (ServiceWse removed, Wse
        /// appended). The length checks keep a bare ServiceService or ServiceServiceWse unchanged.
        /// </summary>
        private string AdjustTypeName(string typeName)
        {
            if (typeName.EndsWith("ServiceService") && typeName.Length > 14)
            {
                typeName = typeName.Substring(0, typeName.Length - 7);
            }
            else if (typeName.EndsWith("ServiceServiceWse") && typeName.Length > 17)
            {
                typeName = string.Concat(typeName.Substring(0, typeName.Length - 10), "Wse");
            }
            return typeName;
        }

        /// <summary>
        /// Records each type under the service namespace's name plus its adjusted name. Returns
        /// false when two different types would end up with the same name, e.g. StockService and
        /// StockServiceService. The table is shared across both namespaces, so a collision between
        /// them also counts.
        /// </summary>
        private bool CheckAdjustedTypeNames(Hashtable nameTable, CodeNamespace codeNamespace)
        {
            foreach (CodeTypeDeclaration type in codeNamespace.Types)
            {
                string qualifiedName = string.Format("{0:s}.{1:s}", this.mServiceCodeNamespace.Name, this.AdjustTypeName(type.Name));
                CodeTypeDeclaration item = nameTable[qualifiedName] as CodeTypeDeclaration;
                if (item != null && item != type)
                {
                    return false;
                }
                nameTable[qualifiedName] = type;
            }
            return true;
        }

        private bool CheckAdjustTypeNames()
        {
            Hashtable nameTable = new Hashtable();
            if (!this.CheckAdjustedTypeNames(nameTable, this.mServiceCodeNamespace))
            {
                return false;
            }
            // The interface namespace is checked separately only when it is a different object
            // from the service namespace.
            if (this.mServiceCodeNamespace != this.mInterfaceCodeNamespace && !this.CheckAdjustedTypeNames(nameTable, this.mInterfaceCodeNamespace))
            {
                return false;
            }
            return true;
        }

        private void AdjustTypeNames(CodeNamespace codeNamespace)
        {
            foreach (CodeTypeDeclaration type in codeNamespace.Types)
            {
                type.Name = this.AdjustTypeName(type.Name);
            }
        }

        private void AdjustTypeNames()
        {
            this.AdjustTypeNames(this.mServiceCodeNamespace);
            if (this.mServiceCodeNamespace != this.mInterfaceCodeNamespace)
            {
                this.AdjustTypeNames(this.mInterfaceCodeNamespace);
            }
        }

        /// <summary>
        /// Each call uses a fresh importer instance, so no per-service state carries between calls;
        /// only importer is null-checked here.
        /// </summary>
        public static ServiceDescriptionImportWarnings Import(ServiceDescriptionImporter importer, CodeNamespace serviceNamespace, CodeCompileUnit serviceUnit, CodeNamespace interfaceNamespace, CodeCompileUnit interfaceUnit)
        {
            if (importer == null)
            {
                throw new ArgumentNullException("importer");
            }
            WebClientProtocolImporter webClientProtocolImporter = new WebClientProtocolImporter();
            return webClientProtocolImporter.InternalImport(importer, serviceNamespace, serviceUnit, interfaceNamespace, interfaceUnit);
        }
    }
}
