/*
 * Read-only, fixed-size IList view over a MemberInfo array. Because it is a struct, a default
 * instance holds a null array; every member checks for that and behaves like the shared Empty
 * list, so Count is 0, Contains is false and IndexOf is -1. Each IList member that would change
 * the list throws the NotSupportedException built by ExceptionBuilder.
 */
using System;
using System.Reflection;
using System.Collections;

namespace com.ixveLor.ServiceModel.Protocols {
	internal struct MemberInfoArrayList : ICollection, IList {
		public MemberInfoArrayList( MemberInfo[] memberInfos ) {
			if( memberInfos == null ) {
				throw new ArgumentNullException( "memberInfos" );
			}
			mMemberInfos = memberInfos;
		}

		public MemberInfo this[int index] {
			get {
				if( mMemberInfos == null ) {
					// A default instance reads the zero-length Empty array, so any index throws
					// IndexOutOfRangeException.
					return( Empty[index] ); 
				}
				return( mMemberInfos[index] );
			}
		}

		public bool IsSynchronized {
			get {
				return( false );
			}
		}

		public int Count {
			get {
				if( mMemberInfos == null ) {
					return( 0 );
				}
				return( mMemberInfos.Length );
			}
		}

		public void CopyTo( Array array, int index ) {
			if( mMemberInfos != null ) {
				mMemberInfos.CopyTo( array, index );
				return;
			}
			Empty.CopyTo( array, index );
		}

		/// <summary>
		/// The wrapped array itself serves as the lock object; for a default instance this is null.
		/// </summary>
		public object SyncRoot {
			get {
				return( mMemberInfos );
			}
		}

		public IEnumerator GetEnumerator() {
			if( mMemberInfos == null ) {
				return( Empty.GetEnumerator() );
			}
			return( mMemberInfos.GetEnumerator() );
		}

		public bool IsReadOnly {
			get {
				return( true );
			}
		}

		/// <summary>
		/// The nongeneric IList indexer reuses the typed getter, and assignment is refused like the
		/// other changes.
		/// </summary>
		object IList.this[int index] {
			get {
				return( this[index] );
			}
			set {
				throw ExceptionBuilder.ReadonlyListException();
			}
		}

		void IList.RemoveAt(int index) {
			throw ExceptionBuilder.ReadonlyListException();
		}

		void IList.Insert(int index, object value) {
			throw ExceptionBuilder.ReadonlyListException();
		}

		void IList.Remove(object value) {
			throw ExceptionBuilder.ReadonlyListException();
		}

		public bool Contains( object value ) {
			if( mMemberInfos == null ) {
				return( false );
			}
			return( Array.IndexOf( mMemberInfos, value ) != -1 );
		}

		void IList.Clear() {
			throw ExceptionBuilder.ReadonlyListException();
		}

		public int IndexOf( object value ) {
			if( mMemberInfos == null ) {
				return( -1 );
			}
			return( Array.IndexOf( mMemberInfos, value ) );
		}

		int IList.Add(object value) {
			throw ExceptionBuilder.ReadonlyListException();
		}

		public bool IsFixedSize {
			get {
				return( true );
			}
		}

		private MemberInfo[] mMemberInfos;

		public static readonly MemberInfoArrayList Empty = new MemberInfoArrayList( new MemberInfo[0] );
	}
}
