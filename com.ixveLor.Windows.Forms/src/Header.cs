/*
 * Wraps the Windows native header control as a WinForms control whose columns live in one
 * HeaderItemCollection, with storage swapped between an ArrayList-backed list while no handle
 * exists and a native-backed list while one does. CreateHandle and DestroyHandle move every item
 * across through UpdateCollectionInnerList, so callers can add columns before or after the window
 * exists. Notifications from the native control come back reflected through WndProc, and OcmNotify
 * sends each one to a handler. The handlers clamp widths, copy native changes back into HeaderItem
 * objects and raise the item events kept in the inherited Events list. Style changes recreate the
 * handle, and layout asks the native control for its preferred height.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace com.ixveLor.Windows.Forms {
    /// <summary>
    /// Wraps the native SysHeader32 control. Columns live in a managed list until the handle exists
    /// and in the native control while it does.
    /// </summary>
    public class Header : Control {
        /// <summary>
        /// Header notification codes compared against NMHDR.code in OcmNotify; the W names are the
        /// Unicode forms of the item notifications.
        /// </summary>
        private const int HDN_BEGINDRAG = -310;
        private const int HDN_ENDDRAG = -311;
        private const int HDN_ITEMCHANGINGW = -320;
        private const int HDN_ITEMCHANGEDW = -321;
        private const int HDN_ITEMCLICKW = -322;
        private const int HDN_ITEMDBLCLICKW = -323;
        private const int HDN_BEGINTRACKW = -326;
        private const int HDN_ENDTRACKW = -327;
        private const int HDN_TRACKW = -328;
        /// <summary>
        /// HDITEM mask bits: HDI_WIDTH selects the cxy field and HDI_LPARAM the lParam field, which
        /// the native list uses to hold each item's Id.
        /// </summary>
        private const uint HDI_WIDTH = 0x1;
        private const uint HDI_LPARAM = 0x8;
        /// <summary>
        /// Passed to InitCommonControlsEx in CreateHandle so that the common control window classes
        /// are registered before a SysHeader32 window is created.
        /// </summary>
        private const int ICC_WIN95_CLASSES = 0xFF;

        /// <summary>
        /// Native header style bits ORed into CreateParams; a change needs a new handle to take
        /// effect.
        /// </summary>
        private int styleFlags = 0x2C6;
        /// <summary>
        /// Keys into the inherited Events list; each On* method looks up its handler by one of
        /// these keys, and the matching event accessor adds or removes handlers under the same key.
        /// </summary>
        public static object ItemDoubleClickEventKey = new object();
        public static object ItemClickEventKey = new object();
        public static object ItemTrackEventKey = new object();
        public static object ItemBeginTrackEventKey = new object();
        public static object ItemEndTrackEventKey = new object();

        /// <summary>
        /// The same collection object is returned by Items for the life of the control; only its
        /// inner list is replaced when the handle is created or destroyed.
        /// </summary>
        private HeaderItemCollection items;

        /// <summary>
        /// The native header control (comctl32) exists only on Windows; elsewhere the items stay in
        /// the in-memory list and the control draws nothing of its own.
        /// </summary>
        private static readonly bool nativeHeader = Environment.OSVersion.Platform == PlatformID.Win32NT;
        
        public Header() {
            // Starts with an in-memory list; CreateHandle moves the items into the native control.
            items = new HeaderItemCollection(this, new ArrayListHeaderCollection(this));
            
            // With UserPaint and AllPaintingInWmPaint off, drawing is left to the native
            // SysHeader32 window procedure, and ResizeRedraw invalidates the control on every
            // resize.
            SetStyle(ControlStyles.ContainerControl, false);
            SetStyle(ControlStyles.UserPaint, false);
            SetStyle(ControlStyles.AllPaintingInWmPaint, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.EnableNotifyMessage, true);

            // Default width in pixels; the height is set later by NativeLayoutHeader from the
            // native control's preferred size.
            Width = 200;
        }

        public HeaderItemCollection Items {
            get {
                return items;
            }
        }

        /// <summary>
        /// Resolves the item's current position and pushes its full HDITEM to the native control.
        /// In native mode, IndexOf costs one HDM_GETITEMW per column searched.
        /// </summary>
        internal void ItemChanged(HeaderItem item, string propertyName) {
            NativeItemChanged(Items.IndexOf(item), propertyName);
        }

        /// <summary>
        /// Maps to the HDS_DRAGDROP bit in styleFlags, so changing it recreates an existing handle.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowDrag {
            get { return GetNativeStyle(NativeMethods.HDS_DRAGDROP);} 
            set{SetNativeStyle(NativeMethods.HDS_DRAGDROP, value);}
        }

        /// <summary>
        /// True only when every bit of flag is set, so a flag made of several bits reports false
        /// when just some of them are on.
        /// </summary>
        protected bool GetNativeStyle(int flag) {
            return (styleFlags & flag) == flag;
        }

        /// <summary>
        /// Clearing uses XOR, which turns the flag off only because the equality check already
        /// shows it is set.
        /// </summary>
        protected void SetNativeStyle(int flag, bool value) {
            // Nothing happens when the flag already has the requested value, so repeated
            // assignments do not recreate the handle.
            if(GetNativeStyle(flag) != value) {
                if(value) {
                    styleFlags |= flag;
                }else{
                    styleFlags ^= flag;
                }
                // The recreated window reads CreateParams again and so picks up the new
                // styleFlags; the columns travel out and back in through DestroyHandle and
                // CreateHandle.
                if(IsHandleCreated) {
                    RecreateHandle();
                }
            }
        }

        /// <summary>
        /// Switches storage and appends every old item into the new list in order, so items survive
        /// handle creation and destruction.
        /// </summary>
        private void UpdateCollectionInnerList(IHeaderItemList newList) {
            // The new list is installed before the copy, and items are inserted straight into it
            // rather than through InsertHeader. Each item therefore keeps its Id and Header, and
            // in native mode the Id becomes the lParam lookup key again.
            IHeaderItemList oldList = items.InnerList;
            items.InnerList = newList;
            // Appending starts at the new list's current count. For example, old [A, B, C] into an
            // empty list gives Insert(0, A), Insert(1, B), Insert(2, C), which keeps the order.
            int i = newList.Count;
            foreach(HeaderItem hitem in oldList) {
                newList.Insert(i++, hitem);
            }
        }

        private void NativeItemChanged(int index, string propertyName) {
            // Without a handle, or off Windows, the ArrayList storage holds the item object
            // itself, so there is nothing to push.
            if(IsHandleCreated && nativeHeader) {
                NativeMethods.HDITEM hitem = Items[index].ToHDITEM();
                if(NativeMethods.SendMessage(
                    new HandleRef(this, Handle),
                    (int)WindowMessages.HDM_SETITEMW,
                    index,
                    ref hitem).ToInt32() == 0) {
                    // HDM_SETITEMW returns zero on failure; Win32Exception with no arguments picks
                    // up the last Win32 error.
                    throw new Win32Exception();
                }
            }
        }

        protected override void OnFontChanged(EventArgs e) {
            base.OnFontChanged(e);
            // Font changes alter the native header height, so the layout is recomputed.
            OnLayout(new LayoutEventArgs(this, "Font"));
        }

        protected override void OnLayout(LayoutEventArgs levent) {
            base.OnLayout(levent);
            NativeLayoutHeader();
        }

        /// <summary>
        /// InitLayout runs when the control is added to a container, so the height is fitted as
        /// soon as a Parent exists.
        /// </summary>
        protected override void InitLayout() {
            base.InitLayout();
            NativeLayoutHeader();
        }

        /// <summary>
        /// The class name SysHeader32 makes Windows create the native header window, and the
        /// styleFlags bits are ORed onto the base window style.
        /// </summary>
        protected override CreateParams CreateParams {
            [SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.UnmanagedCode)]
            get{
                CreateParams cp = base.CreateParams;
                cp.ClassName = "SysHeader32";
                cp.Style |= styleFlags;
                return cp;
            }
        }

        /// <summary>
        /// Common controls are initialised only on first creation, not when the handle is
        /// recreated.
        /// </summary>
        protected override void CreateHandle() {
            if (!RecreatingHandle && nativeHeader) {
                NativeMethods.INITCOMMONCONTROLSEX icc = new NativeMethods.INITCOMMONCONTROLSEX();
                icc.dwICC = ICC_WIN95_CLASSES;
                NativeMethods.InitCommonControlsEx(icc);
            }
            base.CreateHandle();
            // Off Windows the items stay in the ArrayList list and no header messages are sent.
            if (!nativeHeader) {
                return;
            }

            // Must follow base.CreateHandle because the native list sends messages to the new
            // handle.
            UpdateCollectionInnerList(new NativeHeaderCollection(this));
            // Fits the height now that there is a native window to ask.
            NativeLayoutHeader();
        }

        protected override void DestroyHandle() {
            // Items are copied back out of the native control while its handle is still alive.
            UpdateCollectionInnerList(new ArrayListHeaderCollection(this));
            base.DestroyHandle();
        }

        protected override void WndProc(ref Message m) {
            switch(m.Msg) {
                // Header notifications come back reflected from the parent; any not handled here
                // go on to the base procedure.
                case (int)WindowMessages.WM_REFLECT+(int)WindowMessages.WM_NOTIFY:
                    if(!OcmNotify(ref m)) {
                        base.WndProc(ref m);
                    }
                    break;
                case (int)WindowMessages.WM_SETCURSOR:
                    // Passing WM_SETCURSOR to the default procedure lets the native control show
                    // its own cursors, such as the column-resize cursor.
                    DefWndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// The lParam of a reflected WM_NOTIFY points at a structure that begins with NMHDR, whose
        /// code selects the handler. Returning true keeps the message from the base procedure, so
        /// each handler must set m.Result itself where the notification expects a value, and
        /// unknown codes return false.
        /// </summary>
        private unsafe bool OcmNotify(ref Message m) {
            NativeMethods.NMHDR* nmhdr = (NativeMethods.NMHDR*)(void*)m.LParam;
            switch(nmhdr->code) {
                case HDN_BEGINDRAG:
                    HdnBeginDrag(ref m);
                    return true;
                case HDN_ENDDRAG:
                    HdnEndDrag(ref m);
                    return true;
                case HDN_ITEMCLICKW:
                    HdnItemClick(ref m);
                    return true;
                case HDN_ITEMDBLCLICKW:
                    HdnItemDblClick(ref m);
                    return true;
                case HDN_TRACKW:
                    HdnTrack(ref m);
                    return true;
                case HDN_BEGINTRACKW:
                    HdnBeginTrack(ref m);
                    return true;
                case HDN_ENDTRACKW:
                    HdnEndTrack(ref m);
                    return true;
                case HDN_ITEMCHANGINGW:
                    HdnItemChanging(ref m);
                    return true;
                case HDN_ITEMCHANGEDW:
                    HdnItemChanged(ref m);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Clamps a width change to the item's minimum and maximum by writing cxy directly into the
        /// native HDITEM before the control applies it.
        /// </summary>
        private void HdnItemChanging(ref Message m) {
            // The HDITEM is read as a copy, so a clamped width has to be written back into the
            // memory at pItem for the native control to see it; pItem can be zero when the
            // notification carries no item data.
            NativeMethods.NMHEADER nmheader = (NativeMethods.NMHEADER)m.GetLParam(typeof(NativeMethods.NMHEADER));
            if(nmheader.pItem != IntPtr.Zero) {
                NativeMethods.HDITEM hitem = (NativeMethods.HDITEM)Marshal.PtrToStructure(nmheader.pItem, typeof(NativeMethods.HDITEM));
                // Only width changes are clamped; other fields named in the mask pass through
                // untouched.
                if((hitem.mask & HDI_WIDTH) != 0) {
                    HeaderItem item = Items[nmheader.iItem];
                    int value = hitem.cxy;
                    // Example with MinimumWidth 20 and MaximumWidth 300: cxy 5 becomes 20, cxy 400
                    // becomes 300 and cxy 150 is left alone. If the minimum exceeds the maximum,
                    // the maximum wins because it is checked last.
                    if(value < item.MinimumWidth) {
                        value = item.MinimumWidth;
                    }
                    if(value > item.MaximumWidth) {
                        value = item.MaximumWidth;
                    }
                    // Writes a 32-bit value at the byte offset of cxy inside the native structure,
                    // and only when clamping changed the width.
                    if(value != hitem.cxy) {
                        Marshal.WriteInt32(
                            nmheader.pItem,
                            (int)Marshal.OffsetOf(typeof(NativeMethods.HDITEM), "cxy"),
                            value
                            );
                    }
                }
            }
        }

        /// <summary>
        /// Copies whatever the native change touched, per its mask, back into the managed item.
        /// </summary>
        private void HdnItemChanged(ref Message m) {
            NativeMethods.NMHEADER nmheader = (NativeMethods.NMHEADER)m.GetLParam(typeof(NativeMethods.NMHEADER));
            if(nmheader.pItem != IntPtr.Zero) {
                NativeMethods.HDITEM hitem = (NativeMethods.HDITEM)Marshal.PtrToStructure(nmheader.pItem, typeof(NativeMethods.HDITEM));
                // UpdateItem asks the native control again for exactly the fields named in the
                // mask, then hands them to the managed item.
                UpdateItem(nmheader.iItem, hitem.mask);
            }
        }

        private void HdnBeginDrag(ref Message m) {
            NativeMethods.NMHEADER nmheader = (NativeMethods.NMHEADER)m.GetLParam(typeof(NativeMethods.NMHEADER));
            if(nmheader.pItem != IntPtr.Zero) {
                ItemCancelEventArgs e = new ItemCancelEventArgs(nmheader.iItem);
                if(e.Cancel) {
                    // A nonzero result tells the native control not to carry out its own drag
                    // handling for this item.
                    m.Result = (IntPtr)1;
                }
            }
        }

        private void HdnEndDrag(ref Message m) {
            NativeMethods.NMHEADER nmheader = (NativeMethods.NMHEADER)m.GetLParam(typeof(NativeMethods.NMHEADER));
            if(nmheader.pItem != IntPtr.Zero) {
                ItemCancelEventArgs e = new ItemCancelEventArgs(nmheader.iItem);
                if(e.Cancel) {
                    m.Result = (IntPtr)1;
                }
            }
        }

        private void HdnItemClick(ref Message m) {
            NativeMethods.NMHEADER nmheader = (NativeMethods.NMHEADER)m.GetLParam(typeof(NativeMethods.NMHEADER));
            // The native index is passed through unchanged; ItemClick handlers use it to look the
            // column up in Items.
            OnItemClick(new ItemEventArgs(nmheader.iItem));
        }

        /// <summary>
        /// Setting Result to 1 tells the control to cancel the tracking step.
        /// </summary>
        private void HdnTrack(ref Message m) {
            NativeMethods.NMHEADER nmheader = (NativeMethods.NMHEADER)m.GetLParam(typeof(NativeMethods.NMHEADER));
            ItemCancelEventArgs e = new ItemCancelEventArgs(nmheader.iItem);
            OnItemTrack(e);
            if(e.Cancel) {
                m.Result = (IntPtr)1;
            }else{
                // Result is set explicitly to zero so the tracking step goes ahead when no handler
                // cancels it.
                m.Result = IntPtr.Zero;
            }
        }

        private void HdnBeginTrack(ref Message m) {
            NativeMethods.NMHEADER nmheader = (NativeMethods.NMHEADER)m.GetLParam(typeof(NativeMethods.NMHEADER));
            ItemCancelEventArgs e = new ItemCancelEventArgs(nmheader.iItem);
            // Cancelling here stops the user from starting to resize that column at all.
            OnItemBeginTrack(e);
            if(e.Cancel) {
                m.Result = (IntPtr)1;
            }else{
                m.Result = IntPtr.Zero;
            }
        }

        private void HdnEndTrack(ref Message m) {
            NativeMethods.NMHEADER nmheader = (NativeMethods.NMHEADER)m.GetLParam(typeof(NativeMethods.NMHEADER));
            // Width is read back once tracking ends so the managed item matches the dragged size.
            UpdateItem(nmheader.iItem, HDI_WIDTH);
            // ItemEndTrack is raised after UpdateItem, so handlers already see the final width in
            // the HeaderItem.
            OnItemEndTrack(new ItemEventArgs(nmheader.iItem));
        }

        private void HdnItemDblClick(ref Message m) {
            NativeMethods.NMHEADER nmheader = (NativeMethods.NMHEADER)m.GetLParam(typeof(NativeMethods.NMHEADER));
            OnItemDoubleClick(new ItemEventArgs(nmheader.iItem));
        }

        /// <summary>
        /// Requests only the fields named in mask through HDM_GETITEMW and passes the partly filled
        /// HDITEM to the item's Update. Without a handle it does nothing, and a failed request
        /// throws before the item is touched.
        /// </summary>
        private void UpdateItem(int index, uint mask) {
            if(IsHandleCreated) {
                NativeMethods.HDITEM hitem = new NativeMethods.HDITEM();
                hitem.mask = mask;
                if(NativeMethods.SendMessage(
                    new HandleRef(this, Handle),
                    (int)WindowMessages.HDM_GETITEMW,
                    index,
                    ref hitem).ToInt32() == 0) {
                    throw new Win32Exception();
                }
                Items[index].Update(hitem);
            }
        }

        /// <summary>
        /// Each On* method looks its delegate up in Events by key and calls it with this control as
        /// sender; overriding one lets a subclass act before or instead of the subscribed handlers.
        /// </summary>
        protected virtual void OnItemDoubleClick(ItemEventArgs e) {
            ItemEventHandler handler = (ItemEventHandler)Events[ItemDoubleClickEventKey];
            if(handler != null) {
                handler(this, e);
            }
        }

        protected virtual void OnItemClick(ItemEventArgs e) {
            ItemEventHandler handler = (ItemEventHandler)Events[ItemClickEventKey];
            if(handler != null) {
                handler(this, e);
            }
        }

        protected virtual void OnItemTrack(ItemCancelEventArgs e) {
            ItemCancelEventHandler handler = (ItemCancelEventHandler)Events[ItemTrackEventKey];
            if(handler != null) {
                handler(this, e);
            }
        }

        protected virtual void OnItemBeginTrack(ItemCancelEventArgs e) {
            ItemCancelEventHandler handler = (ItemCancelEventHandler)Events[ItemBeginTrackEventKey];
            if(handler != null) {
                handler(this, e);
            }
        }

        protected virtual void OnItemEndTrack(ItemEventArgs e) {
            ItemEventHandler handler = (ItemEventHandler)Events[ItemEndTrackEventKey];
            if(handler != null) {
                handler(this, e);
            }
        }

        /// <summary>
        /// Handlers are stored in the shared Events list under the static keys, so the control
        /// holds no delegate fields of its own.
        /// </summary>
        public event ItemEventHandler ItemClick {
            add { Events.AddHandler(ItemClickEventKey, value); }
            remove { Events.RemoveHandler(ItemClickEventKey, value); }
        }

        public event ItemEventHandler ItemDoubleClick {
            add { Events.AddHandler(ItemDoubleClickEventKey, value); }
            remove { Events.RemoveHandler(ItemDoubleClickEventKey, value); }
        }

        public event ItemCancelEventHandler ItemBeginTrack {
            add { Events.AddHandler(ItemBeginTrackEventKey, value); }
            remove { Events.RemoveHandler(ItemBeginTrackEventKey, value); }
        }

        public event ItemCancelEventHandler ItemTrack {
            add { Events.AddHandler(ItemTrackEventKey, value); }
            remove { Events.RemoveHandler(ItemTrackEventKey, value); }
        }

        public event ItemEventHandler ItemEndTrack {
            add { Events.AddHandler(ItemEndTrackEventKey, value); }
            remove { Events.RemoveHandler(ItemEndTrackEventKey, value); }
        }

        /// <summary>
        /// Asks the native control for its preferred height within the client rectangle and adopts
        /// it. Skipped with no parent. RECT and WINDOWPOS live in unmanaged memory because HDLAYOUT
        /// carries pointers to them.
        /// </summary>
        private void NativeLayoutHeader() {
            if(Parent == null || !nativeHeader) {
                return;
            }
            IntPtr rectPointer = IntPtr.Zero;
            IntPtr posPointer = IntPtr.Zero;
            try{
                rectPointer = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NativeMethods.RECT)));
                posPointer = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(NativeMethods.WINDOWPOS)));
                // The client rectangle is the area offered to the native control, which fills the
                // WINDOWPOS with the position and size it wants.
                Marshal.StructureToPtr(NativeMethods.RECT.FromRectangle(ClientRectangle), rectPointer, false);
                NativeMethods.HDLAYOUT hdlayout = new NativeMethods.HDLAYOUT(rectPointer, posPointer);
                if(NativeMethods.SendMessage(
                    Handle,
                    (int)WindowMessages.HDM_LAYOUT,
                    0,
                    ref hdlayout).ToInt32() == 0) {
                    // HDM_LAYOUT returns zero on failure; the finally block still frees both
                    // buffers.
                    throw new Win32Exception();
                }
                NativeMethods.WINDOWPOS positionInfo = (NativeMethods.WINDOWPOS)Marshal.PtrToStructure(posPointer, typeof(NativeMethods.WINDOWPOS));
                // Only the preferred height is taken; width and position stay under WinForms
                // layout.
                Height = positionInfo.cy;
            }finally{
                // Each pointer is checked separately because AllocCoTaskMem throws on failure,
                // which can leave the first buffer allocated and the second still zero.
                if(rectPointer != IntPtr.Zero) {
                    Marshal.FreeCoTaskMem(rectPointer);
                }
                if(posPointer != IntPtr.Zero) {
                    Marshal.FreeCoTaskMem(posPointer);
                }
            }
        }

        /// <summary>
        /// Storage used while there is no native handle, or off Windows: a plain ordered list in
        /// which Insert returns the requested index, because ArrayList inserts exactly there.
        /// </summary>
        private class ArrayListHeaderCollection : IHeaderItemList {
            private Header owner;

            private ArrayList items = new ArrayList();

            public ArrayListHeaderCollection(Header owner) {
                this.owner = owner;
            }

            public HeaderItem this[int index] {
                get { return (HeaderItem)items[index];}
                // Replaces the slot directly; the Id and Header of both the old and the new item
                // are left as they are.
                set { items[index] = value;}
            }

            public int Insert(int index, HeaderItem item) {
                items.Insert(index, item);
                return index;
            }

            public int IndexOf(HeaderItem item) {
                return items.IndexOf(item);
            }

            public void RemoveAt(int index) {
                items.RemoveAt(index);
            }

            public bool IsSynchronized {
                get { return false;}
            }

            public int Count {
                get { return items.Count;}
            }

            public void CopyTo(Array array, int index) {
                items.CopyTo(array, index);
            }

            public object SyncRoot {
                get { return owner;}
            }

            public IEnumerator GetEnumerator() {
                return items.GetEnumerator();
            }
        }

        /// <summary>
        /// Item list backed by the native control. Each native item's lParam holds the managed
        /// item's Id, which is the key into the hashtable.
        /// </summary>
        private class NativeHeaderCollection : IHeaderItemList {
            private Header owner;
            /// <summary>
            /// Maps Id to HeaderItem. Count is read from here, so its entries must stay in step
            /// with the items held by the native control.
            /// </summary>
            private Hashtable items = new Hashtable();
            private int version;

            public NativeHeaderCollection(Header owner) {
                if(owner == null) {
                    throw new ArgumentNullException("owner");
                }
                this.owner = owner;
            }

            public HeaderItem this[int index] {
                get {
                    NativeMethods.HDITEM hitem = new NativeMethods.HDITEM();
                    // Only lParam is requested, so each access costs one native round trip and
                    // then one hashtable lookup.
                    hitem.mask = HDI_LPARAM;
                    if(NativeMethods.SendMessage(
                        new HandleRef(owner, owner.Handle),
                        (int)WindowMessages.HDM_GETITEMW,
                        index,
                        ref hitem).ToInt32() == 0) {
                        throw new Win32Exception();
                    }
                    // Looks the item up by the Id stored in the native item's lParam, not by
                    // position.
                    return (HeaderItem)items[hitem.lParam];
                    
                }
                set { }
            }

            public int Insert(int index, HeaderItem item) {
                NativeMethods.HDITEM hitem = item.ToHDITEM();
                int rc = NativeMethods.SendMessage(
                    new HandleRef(this.owner, this.owner.Handle),
                    (int)WindowMessages.HDM_INSERTITEMW, 
                    index, 
                    ref hitem).ToInt32();
                // HDM_INSERTITEM returns the actual index, or -1 when it fails.
                if(rc == -1) {
                    throw new Win32Exception();
                }
                // The hashtable entry is added only after the native insert succeeds, so a failed
                // insert leaves Count unchanged.
                items.Add(item.Id, item);
                version++;
                // Returns the index the native control actually used; for example, inserting at 10
                // into a header with 3 columns places the item at the end and returns 3.
                return rc;
            }

            public void RemoveAt(int index) {
                // The item is fetched before deletion because its index no longer resolves
                // afterwards.
                HeaderItem item = this[index];

                int rc = NativeMethods.SendMessage(
                    new HandleRef(this.owner, this.owner.Handle),
                    (int)WindowMessages.HDM_DELETEITEM, 
                    index,
                    0).ToInt32();

                // HDM_DELETEITEM returns zero on failure, in which case the hashtable and the
                // item's Header are left untouched.
                if(rc == 0) {
                    throw new Win32Exception();
                }
                version++;
                item.Header = null;
                // Removing the entry after the native delete keeps Count equal to the native item
                // count.
                items.Remove(item.Id);
            }

            /// <summary>
            /// One HDITEM is reused for every query. The result is -1 when no native item's lParam
            /// equals the item's Id, for example for an item held by another header.
            /// </summary>
            public int IndexOf(HeaderItem item) {
                NativeMethods.HDITEM hitem = new NativeMethods.HDITEM();
                hitem.mask = HDI_LPARAM;
                HandleRef hwnd = new HandleRef(owner, owner.Handle);
                // Linear search, one native round trip per column.
                for(int i  = 0; i < Count; ++i) {
                    if(NativeMethods.SendMessage(
                        hwnd,
                        (int)WindowMessages.HDM_GETITEMW,
                        i,
                        ref hitem).ToInt32() == 0) {
                        throw new Win32Exception();
                    }
                    if(hitem.lParam == item.Id) {
                        return i;
                    }
                }
                return -1;
            }

            public bool IsSynchronized {
                get { return false;}
            }

            /// <summary>
            /// Copies in native column order, which costs one native round trip per element through
            /// the enumerator.
            /// </summary>
            public void CopyTo(Array array, int index) {
                if(array == null) {
                    throw new ArgumentNullException("array");
                }
                foreach(HeaderItem item in this) {
                    array.SetValue(item, index++);
                }
            }

            public object SyncRoot {
                get { return owner;}
            }

            /// <summary>
            /// Served from the hashtable, so reading Count sends no message to the native control.
            /// </summary>
            public int Count {
                get { return items.Count;}
            }

            public IEnumerator GetEnumerator() {
                return new Enumerator(this);
            }

            /// <summary>
            /// index is -1 before the first MoveNext, -2 after the end, and otherwise the current
            /// position. Each step reads the item through the owner's indexer, so the order is the
            /// native order at the time of that step.
            /// </summary>
            private class Enumerator : IEnumerator {
                private Header.NativeHeaderCollection owner;
                private object current;
                private int version;
                private int index = -1;

                public Enumerator(Header.NativeHeaderCollection owner) {
                    this.owner = owner;
                    this.version = owner.version;
                }

                /// <summary>
                /// Returning to -1 also works after the end, so an enumeration can be restarted.
                /// </summary>
                public void Reset() {
                    index = -1;
                }

                public object Current {
                    get {
                        if(index == -1) {
                            throw new InvalidOperationException("Enumeration not started, call MoveNext().");
                        }
                        if(index == -2) {
                            throw new InvalidOperationException("Enumeration finished.");
                        }
                        return current;
                    }
                }

                public bool MoveNext() {
                    if(index == -2) {
                        return false;
                    }
                    index++;
                    // Index -2 marks a finished enumeration so that Current and MoveNext can tell
                    // it apart from one that has not started.
                    if(index >= owner.Count) {
                        index = -2;
                        return false;
                    }
                    // The item is cached so that Current does not query the native control again.
                    current = owner[index];
                    return true;
                }
            }
        }
        
        /// <summary>
        /// Public list that validates items, assigns Ids and Header ownership, and leaves storage
        /// to whichever IHeaderItemList is installed. nextId lives here rather than in the inner
        /// list, so Ids keep counting across handle recreation.
        /// </summary>
        public class HeaderItemCollection : IList {
            private Header owner;
            private IHeaderItemList innerList;
            private int nextId;

            internal HeaderItemCollection(Header owner, IHeaderItemList innerList) {
                if(owner == null) {
                    throw new ArgumentNullException("owner");
                }
                if(innerList == null) {
                    throw new ArgumentNullException("innerList");
                }
                this.owner = owner;
                this.innerList = innerList;
            }

            internal IHeaderItemList InnerList {
                get { return this.innerList;}
                set {
                    if(value == null) {
                        throw new ArgumentNullException("value");
                    }
                    innerList = value;
                }
            }

            /// <summary>
            /// Ids run upward and wrap back to 0 on overflow, so they stay non-negative; an Id is
            /// unique only until the wrap.
            /// </summary>
            private int GenerateId() {
                int id = nextId;
                // With nextId at int.MaxValue, the call returns int.MaxValue and the increment
                // wraps to int.MinValue in the default unchecked arithmetic, which the check turns
                // into 0.
                if(++nextId < 0) {
                    nextId = 0;
                }
                return id;
            }

            private int InsertHeader(int index, HeaderItem value) {
                if(value == null) {
                    throw new ArgumentNullException("value");
                }
                // An item can belong to only one header because it records its owner and Id.
                if(value.Header != null) {
                    throw new ArgumentException("A HeaderItem may only be added to one Header at a time.", "value");
                }
                // Id and Header are set before the inner insert because the native list keys its
                // hashtable by the Id.
                value.Id = GenerateId();
                value.Header = owner;
                return innerList.Insert(index, value);
            }

            private void RemoveHeader(int index) {
                // The item is fetched before removal because afterwards the index no longer refers
                // to it.
                HeaderItem value = this[index];
                innerList.RemoveAt(index);
                value.Header = null;
                // Resets ownership so the item can be added again elsewhere.
                value.Id = 0;
            }

            private HeaderItem IListValidate(object value, bool allowNull) {
                if(!allowNull && value == null) {
                    throw new ArgumentNullException("value");
                }
                HeaderItem item = value as HeaderItem;
                if(item == null) {
                    throw new ArgumentNullException("value", string.Format("value must be of type {0:s}", typeof(HeaderItem).FullName));
                }
                return item;
            }

            public HeaderItem this[int index] {
                get { return innerList[index];}
                // Replacing is remove then insert, so the new item gets a fresh Id; assigning the
                // item already at that index leaves it unchanged.
                set {
                    if(value == null) {
                        throw new ArgumentNullException("value");
                    }
                    if(value.Header != null) {
                        throw new ArgumentException("A HeaderItem may only be added to one Header at a time.", "value");
                    }
                    if((HeaderItem)this[index] != value) {
                        RemoveHeader(index);
                        InsertHeader(index, value);
                    }
                }
            }

            /// <summary>
            /// Appends at the current count and returns the index the inner list reports.
            /// </summary>
            public int Add(HeaderItem item) {
                return InsertHeader(Count, item);
            }

            public void Insert(int index, HeaderItem item) {
                InsertHeader(index, item);
            }

            public void Remove(HeaderItem item) {
                int index = IndexOf(item);
                // Does nothing when the item is not in this collection.
                if(index != -1) {
                    RemoveAt(index);
                }
            }

            public int IndexOf(HeaderItem item) {
                // A null item short-circuits to -1 without asking the inner list, which in native
                // mode would mean a native round trip for each column.
                if(item == null) {
                    return -1;
                }
                return innerList.IndexOf(item);
            }

            public bool Contains(HeaderItem item) {
                return IndexOf(item) != -1;
            }

            public bool IsReadOnly {
                get { return false;}
            }

            object IList.this[int index] {
                get { return this[index];}
                // Values set through the non-generic interface are checked by IListValidate, which
                // rejects anything that is not a HeaderItem before the typed setter runs.
                set { this[index] = IListValidate(value, false);}
            }

            public void RemoveAt(int index) {
                RemoveHeader(index);
            }

            int IList.Add(object value) {
                return InsertHeader(Count, IListValidate(value, false));
            }

            void IList.Insert(int index, object value) {
                InsertHeader(index, IListValidate(value, false));
            }

            void IList.Remove(object value) {
                // Values of other types are ignored silently instead of raising an error.
                HeaderItem item = value as HeaderItem;
                if(item != null) {
                    Remove(item);
                }
            }

            bool IList.Contains(object value) {
                HeaderItem item = value as HeaderItem;
                if(value != null) {
                    return IndexOf(item) != -1;
                }
                return false;
            }

            /// <summary>
            /// Removes from the end so no remaining item has to shift position.
            /// </summary>
            public void Clear() {
                // In native mode, each removal costs one HDM_GETITEMW to find the item and one
                // HDM_DELETEITEM.
                while(Count > 0) {
                    RemoveAt(Count - 1);
                }
            }

            int IList.IndexOf(object value) {
                // Values of other types report -1.
                HeaderItem item = value as HeaderItem;
                if(item != null) {
                    return innerList.IndexOf(item);
                }
                return -1;
            }

            public bool IsFixedSize {
                get	{ return false;}
            }

            public bool IsSynchronized  {
                get { return false;}
            }

            /// <summary>
            /// Delegates to the inner list, so in native mode it reflects the hashtable count.
            /// </summary>
            public int Count {
                get { return innerList.Count;}
            }

            public void CopyTo(Array array, int index) {
                this.innerList.CopyTo(array, index);
            }

            public object SyncRoot {
                get { return owner;}
            }

            public IEnumerator GetEnumerator() {
                return innerList.GetEnumerator();
            }
        }

        /// <summary>
        /// Contract shared by both stores: Insert returns the index actually used, and IndexOf
        /// returns -1 when the item is absent.
        /// </summary>
        internal interface IHeaderItemList : ICollection {
            HeaderItem this[int index] {get; set;}
            int Insert(int index, HeaderItem item);
            int IndexOf(HeaderItem item);
            void RemoveAt(int index);
        }
    }
}
