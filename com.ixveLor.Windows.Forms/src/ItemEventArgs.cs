/*
 * Event data carrying the index of the item an event concerns.
 */
using System;

namespace com.ixveLor.Windows.Forms{
	public class ItemEventArgs : EventArgs {
		int index;
		public ItemEventArgs(int item) { index = item; }

		public int Index {
			get { return index; }
		}
	}
}
