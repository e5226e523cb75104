/*
 * Key pairing a context string with a service type, used to find registered implementations in
 * ServiceConfiguration. Both parts must be non-null and cannot be changed after construction.
 */
using System;

namespace com.ixveLor.ServiceModel {
	public sealed class ServiceIdentifier {
		public ServiceIdentifier( string context, Type serviceType ){
			if( context == null ) {
				throw new ArgumentNullException( "context" );
			}

			if( serviceType == null ){
				throw new ArgumentNullException( "serviceType" );
			}
			
			mContext = context;
			mServiceType = serviceType;
		}

		public string Context {
			get {
				return( mContext );
			}
		}

		public Type ServiceType {
			get {
				return( mServiceType );
			}
		}

		public override bool Equals(object obj) {
			if( (object)this == obj ) {
				return( true );
			}

			ServiceIdentifier target = obj as ServiceIdentifier;

			// Contexts compare with ordinal string equality and types with Type.Equals, which
			// matches the XOR of the two hash codes below, so equal identifiers hash alike.
			return( target != null && target.mContext == mContext && target.ServiceType.Equals( mServiceType ) );
		}

		public override int GetHashCode() {
			return( mContext.GetHashCode() ^ mServiceType.GetHashCode() );
		}

		private string mContext;

		private Type mServiceType;
	}
}
