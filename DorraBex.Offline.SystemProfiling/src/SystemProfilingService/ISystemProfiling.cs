using System.Web.Services;
using System;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace DorraBex.Offline.SystemProfiling.SystemProfilingService {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3074")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ixvelor.co.uk/webservices/raldaro")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://ixvelor.co.uk/webservices/raldaro", IsNullable=false)]
    public class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string userNameField;
        
        private string passwordField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UserName {
            get { return this.userNameField; }
            set { this.userNameField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Password {
            get { return this.passwordField; }
            set { this.passwordField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get { return this.anyAttrField; }
            set { this.anyAttrField = value; }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void UpdateLastSeenCompletedEventHandler(object sender, UpdateLastSeenCompletedEventArgs e);
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void UpdateProfilesCompletedEventHandler(object sender, UpdateProfilesCompletedEventArgs e);
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void UploadAndUpdateProfilesCompletedEventHandler(object sender, UploadAndUpdateProfilesCompletedEventArgs e);
	
	public interface ISystemProfiling {
        
        /// <remarks/>
		bool UpdateLastSeen(string systemID);
        
        /// <remarks/>
        bool UpdateProfiles(string systemID, string profileXml);
        
        /// <remarks/>
        bool UploadAndUpdateProfiles(string systemID, string profileXml, string updateProfileXml);
    }

}
