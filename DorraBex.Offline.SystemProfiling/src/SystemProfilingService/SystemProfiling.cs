using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace DorraBex.Offline.SystemProfiling.SystemProfilingService {
	public class SystemProfiling : com.ixveLor.ServiceModel.ServiceClient, DorraBex.Offline.SystemProfiling.SystemProfilingService.ISystemProfiling {

		protected override com.ixveLor.ServiceModel.Protocols.IClientProtocol CreateClientProtocol() {
			return new SystemProfilingClientProtocol();
		}
		
		/// <remarks/>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		[System.ComponentModel.DesignerCategoryAttribute("code")]
		[System.Web.Services.WebServiceBindingAttribute(Name="SystemProfilingSoap", Namespace="http://ixvelor.co.uk/webservices/raldaro")]
	    internal class SystemProfilingClientProtocol : com.ixveLor.ServiceModel.Protocols.SoapHttpServiceClientProtocol
		{
			private AuthHeader authHeaderValueField;

			private System.Threading.SendOrPostCallback UpdateLastSeenOperationCompleted;

			private System.Threading.SendOrPostCallback UpdateProfilesOperationCompleted;

			private System.Threading.SendOrPostCallback UploadAndUpdateProfilesOperationCompleted;

			public SystemProfilingClientProtocol()
			{
				this.Url = "http://localhost/BRITERIOWebServices/SystemProfiling.asmx";
			}
			/// <remarks/>
			public AuthHeader AuthHeaderValue {
				get { return this.authHeaderValueField; }
				set { this.authHeaderValueField = value; }
			}

			/// <remarks/>
			public event UpdateLastSeenCompletedEventHandler UpdateLastSeenCompleted;

			/// <remarks/>
			public event UpdateProfilesCompletedEventHandler UpdateProfilesCompleted;

			/// <remarks/>
			public event UploadAndUpdateProfilesCompletedEventHandler UploadAndUpdateProfilesCompleted;
			/// <remarks/>
			[System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
			[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/UpdateLastSeen", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
			public bool UpdateLastSeen(string systemID) {
				object[] results = this.Invoke("UpdateLastSeen", new object[] {
						systemID});
				return ((bool)(results[0]));
			}

			/// <remarks/>
			public void UpdateLastSeenAsync(string systemID) {
				this.UpdateLastSeenAsync(systemID, null);
			}

			/// <remarks/>
			public void UpdateLastSeenAsync(string systemID, object userState) {
				if ((this.UpdateLastSeenOperationCompleted == null)) {
					this.UpdateLastSeenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLastSeenOperationCompleted);
				}
				this.InvokeAsync("UpdateLastSeen", new object[] {
						systemID}, this.UpdateLastSeenOperationCompleted, userState);
			}

			private void OnUpdateLastSeenOperationCompleted(object arg) {
				if ((this.UpdateLastSeenCompleted != null)) {
					System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
					this.UpdateLastSeenCompleted(this, new UpdateLastSeenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}

			/// <remarks/>
			[System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
			[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/UpdateProfiles", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
			public bool UpdateProfiles(string systemID, string profileXml) {
				object[] results = this.Invoke("UpdateProfiles", new object[] {
						systemID,
						profileXml});
				return ((bool)(results[0]));
			}

			/// <remarks/>
			public void UpdateProfilesAsync(string systemID, string profileXml) {
				this.UpdateProfilesAsync(systemID, profileXml, null);
			}

			/// <remarks/>
			public void UpdateProfilesAsync(string systemID, string profileXml, object userState) {
				if ((this.UpdateProfilesOperationCompleted == null)) {
					this.UpdateProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProfilesOperationCompleted);
				}
				this.InvokeAsync("UpdateProfiles", new object[] {
						systemID,
						profileXml}, this.UpdateProfilesOperationCompleted, userState);
			}

			private void OnUpdateProfilesOperationCompleted(object arg) {
				if ((this.UpdateProfilesCompleted != null)) {
					System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
					this.UpdateProfilesCompleted(this, new UpdateProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}

			/// <remarks/>
			[System.Web.Services.Protocols.SoapHeaderAttribute("AuthHeaderValue")]
			[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://ixvelor.co.uk/webservices/raldaro/UploadAndUpdateProfiles", RequestNamespace="http://ixvelor.co.uk/webservices/raldaro", ResponseNamespace="http://ixvelor.co.uk/webservices/raldaro", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
			public bool UploadAndUpdateProfiles(string systemID, string profileXml, string updateProfileXml) {
				object[] results = this.Invoke("UploadAndUpdateProfiles", new object[] {
						systemID,
						profileXml,
						updateProfileXml});
				return ((bool)(results[0]));
			}

			/// <remarks/>
			public void UploadAndUpdateProfilesAsync(string systemID, string profileXml, string updateProfileXml) {
				this.UploadAndUpdateProfilesAsync(systemID, profileXml, updateProfileXml, null);
			}

			/// <remarks/>
			public void UploadAndUpdateProfilesAsync(string systemID, string profileXml, string updateProfileXml, object userState) {
				if ((this.UploadAndUpdateProfilesOperationCompleted == null)) {
					this.UploadAndUpdateProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadAndUpdateProfilesOperationCompleted);
				}
				this.InvokeAsync("UploadAndUpdateProfiles", new object[] {
						systemID,
						profileXml,
						updateProfileXml}, this.UploadAndUpdateProfilesOperationCompleted, userState);
			}

			private void OnUploadAndUpdateProfilesOperationCompleted(object arg) {
				if ((this.UploadAndUpdateProfilesCompleted != null)) {
					System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
					this.UploadAndUpdateProfilesCompleted(this, new UploadAndUpdateProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}

			/// <remarks/>
			public new void CancelAsync(object userState) {
				base.CancelAsync(userState);
			}
		}
		bool ISystemProfiling.UpdateLastSeen(string systemID) {
            object[] retValue = base.Invoke("UpdateLastSeen", new object[] {
                        systemID});
            return ((bool)(retValue[0]));
        }
        
        bool ISystemProfiling.UpdateProfiles(string systemID, string profileXml) {
            object[] retValue = base.Invoke("UpdateProfiles", new object[] {
                        systemID,
                        profileXml});
            return ((bool)(retValue[0]));
        }
        
        bool ISystemProfiling.UploadAndUpdateProfiles(string systemID, string profileXml, string updateProfileXml) {
            object[] retValue = base.Invoke("UploadAndUpdateProfiles", new object[] {
                        systemID,
                        profileXml,
                        updateProfileXml});
            return ((bool)(retValue[0]));
        }
    }
}
