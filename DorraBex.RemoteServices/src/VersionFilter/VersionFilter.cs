using System.Xml.Serialization;

namespace DorraBex.RemoteServices.VersionFilter
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://version.filters.webservice.raldaro.ixvelor.com")]
	public class VersionFilter {
	
		private string filterTypeField;
	
		private string[] formTypesField;
	
		private int idField;
	
		private string[] illustrationTypesField;
	
		private string[] methodsField;
	
		private string minimumClientVersionField;
	
		private string[] servicesField;
	
		[System.Xml.Serialization.XmlElementAttribute(Order=0, IsNullable=true)]
		public string filterType {
			get {
				return this.filterTypeField;
			}
			set {
				this.filterTypeField = value;
			}
		}
	
		[System.Xml.Serialization.XmlArrayAttribute(Order=1, IsNullable=true)]
		[System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
		public string[] formTypes {
			get {
				return this.formTypesField;
			}
			set {
				this.formTypesField = value;
			}
		}
	
		[System.Xml.Serialization.XmlElementAttribute(Order=2)]
		public int id {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
	
		[System.Xml.Serialization.XmlArrayAttribute(Order=3, IsNullable=true)]
		[System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
		public string[] illustrationTypes {
			get {
				return this.illustrationTypesField;
			}
			set {
				this.illustrationTypesField = value;
			}
		}
	
		[System.Xml.Serialization.XmlArrayAttribute(Order=4, IsNullable=true)]
		[System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
		public string[] methods {
			get {
				return this.methodsField;
			}
			set {
				this.methodsField = value;
			}
		}
	
		[System.Xml.Serialization.XmlElementAttribute(Order=5, IsNullable=true)]
		public string minimumClientVersion {
			get {
				return this.minimumClientVersionField;
			}
			set {
				this.minimumClientVersionField = value;
			}
		}
	
		[System.Xml.Serialization.XmlArrayAttribute(Order=6, IsNullable=true)]
		[System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false)]
		public string[] services {
			get {
				return this.servicesField;
			}
			set {
				this.servicesField = value;
			}
		}
	}
}
