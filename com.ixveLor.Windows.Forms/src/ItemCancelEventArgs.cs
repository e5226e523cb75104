/*
 * Item event data with a Cancel flag that handlers can set for the raising code to read.
 */
namespace com.ixveLor.Windows.Forms{
	public class ItemCancelEventArgs : ItemEventArgs {
		bool cancel;

		public ItemCancelEventArgs(int index) : base(index) { }

		public bool Cancel {
			get { return cancel; }
			set { cancel = value; }
		}
	}
}
