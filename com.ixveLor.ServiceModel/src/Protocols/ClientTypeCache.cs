/*
 * Maps a Type to an object in a synchronized Hashtable that is created on the first write, under a
 * double-checked lock; reads before that return null, and assigning null removes the entry.
 */
using System;
using System.Collections;

namespace com.ixveLor.ServiceModel.Protocols {
	internal sealed class ClientTypeCache {
		internal object this[Type key] {
			get {
				if( mHashtable == null ) {
					return( null );
				}

				return( mHashtable[key] );
			}
			set {
				if( mHashtable == null ) {
					lock( this ) {
						if( mHashtable == null ) {
							mHashtable = Hashtable.Synchronized( new Hashtable() );
						}
					}
				}
				if( value == null ) {
					mHashtable.Remove( key );
				}
				else {
					mHashtable[key] = value;
				}
			}
		}

		private Hashtable mHashtable;
	}
}
