/*
 * Watches the host's address lists for changes and reports them through the NetworkChanged event
 * or a CheckForChanges poll. For each IP family that is both requested and supported by the OS,
 * the constructor opens a non-blocking datagram socket and a manual-reset event. Setup then asks
 * Winsock to signal that event when the address list changes. Adding the first NetworkChanged
 * handler registers one-shot thread-pool waits on the events, and each callback re-arms both the
 * notification and its wait while handlers remain. mVersion and mThreadPoolVersion, guarded by a
 * lock on the instance, keep a change that a poll has already handled from being raised a second
 * time.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Sockets;
using System.Security.Permissions;
using System.Threading;
using com.ixveLor.Net.NativeMethods;

namespace com.ixveLor.Net
{
    /// <summary>
    ///  侦听网络连通性变化. 参见: http://groups.google.com/group/microsoft.public.inetsdk.programming.h323/browse_thread/thread/a5098a022738b93a/baa65ae9da9458c4
    /// </summary>
    public class NetworkListener : IDisposable
    {
        /// <summary>
        /// Set once, under the lock, at the end of Dispose. It is read both outside and inside the
        /// lock, so calls made after disposal return or throw early.
        /// </summary>
        private bool mIsDisposed;

        /// <summary>
        /// For each family, the socket signals the event and the registered handle tracks the
        /// thread-pool wait on it. All three stay null while that family is not in use.
        /// </summary>
        private Socket mIpV4Socket;
        private ManualResetEvent mIpV4WaitHandle;
        private RegisteredWaitHandle mIpV4StopHandle;

        private Socket mIpV6Socket;
        private ManualResetEvent mIpV6WaitHandle;
        private RegisteredWaitHandle mIpV6StopHandle;

        /// <summary>
        /// Starts as the requested families and loses each flag whose socket was not created, so
        /// the IPVersions property reports only the families actually watched.
        /// </summary>
        private IPVersions mIPVersions;

        /// <summary>
        /// mVersion counts handled changes. mThreadPoolVersion is the count when the waits were
        /// last registered, so a callback armed before a later change sees a mismatch and raises
        /// nothing; it still renews its wait.
        /// </summary>
        private int mVersion;
        private int mThreadPoolVersion;

        /// <summary>
        /// Evaluated once per process. On other platforms no notification is armed, and IsConnected
        /// falls back to NetworkInterface.
        /// </summary>
        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        public NetworkListener()
            : this(IPVersions.All)
        {
        }

        /// <summary>
        /// Example: IPVersions.All on a host without IPv6 creates only mIpV4Socket and leaves
        /// mIPVersions equal to Version4. Setup then skips the null IPv6 socket.
        /// </summary>
        public NetworkListener(IPVersions ipVersions)
        {
            mIPVersions = ipVersions;

            if ((ipVersions & IPVersions.Version4) != 0 && Socket.OSSupportsIPv4)
            {
                mIpV4Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP);
                // In non-blocking mode the address-list ioctl returns at once with WouldBlock
                // instead of waiting for a change.
                mIpV4Socket.Blocking = false;
                mIpV4WaitHandle = new ManualResetEvent(false);
            }
            else
                mIPVersions &= ~IPVersions.Version4;

            if ((ipVersions & IPVersions.Version6) != 0 && Socket.OSSupportsIPv6)
            {
                mIpV6Socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Dgram, ProtocolType.IP);
                mIpV6Socket.Blocking = false;
                mIpV6WaitHandle = new ManualResetEvent(false);
            }
            else
                mIPVersions &= ~IPVersions.Version6;

            Setup(ipVersions);
        }

        ~NetworkListener()
        {
            // Passes false so the finalizer thread only marks the instance disposed and leaves the
            // sockets and events alone.
            Dispose(false);
        }

        /// <summary>
        /// Re-arms only the families named in ipVersions. Resetting the manual-reset event first
        /// clears the previous signal, since otherwise it would stay set and a new wait would fire
        /// at once.
        /// </summary>
        private void Setup(IPVersions ipVersions)
        {
            if (mIpV4Socket != null && (ipVersions & IPVersions.Version4) != 0)
            {
                mIpV4WaitHandle.Reset();
                Setup(mIpV4Socket, mIpV4WaitHandle);
            }

            if (mIpV6Socket != null && (ipVersions & IPVersions.Version6) != 0)
            {
                mIpV6WaitHandle.Reset();
                Setup(mIpV6Socket, mIpV6WaitHandle);
            }
        }

        /// <summary>
        /// Issues the address-list-change ioctl and then binds the FD_ADDRESS_LIST_CHANGE event to
        /// waitHandle, so a change sets the event. Because each arming reports one change, this is
        /// called again after every handled change. Failures raise SocketException with the Winsock
        /// error.
        /// </summary>
        private static void Setup(Socket socket, WaitHandle waitHandle)
        {
            // Address-list notifications are a Winsock feature; elsewhere the handle is never signalled.
            if (!IsWindows)
                return;

            int dummy;

            Socks.SocketError code = Socks.WSAIoctl(
                socket.Handle,
                Socks.IOControlCode.AddressListChange,
                null,
                0,
                null,
                0,
                out dummy,
                IntPtr.Zero,
                IntPtr.Zero);

            // WSAWOULDBLOCK is Ok when using a non-blocking socket
            if (code != Socks.SocketError.Success)
            {
                // The ioctl result only marks failure; the specific error code comes from
                // WSAGetLastError.
                code = Socks.WSAGetLastError();
                if (code != Socks.SocketError.WouldBlock)
                    throw new SocketException((int)code);
            }

            code = Socks.WSAEventSelect(
                socket.Handle,
                waitHandle.SafeWaitHandle.DangerousGetHandle(),
                Socks.AsyncEventBits.FdAddressListChange);

            if (code != Socks.SocketError.Success)
                throw new SocketException((int)Socks.WSAGetLastError());
        }

        /// <summary>
        /// Runs on a thread-pool thread once a registered event is set, with state carrying the
        /// family given at registration. The unlocked check avoids taking the lock after disposal,
        /// and the locked check covers a Dispose that ran in between.
        /// </summary>
        private void NetworkChangedCallback(object state, bool signaled)
        {
            if (mIsDisposed)
                return;

            lock (this)
            {
                if (mIsDisposed)
                    return;

                // A change that CheckForChanges has already handled is not raised again.
                if (mThreadPoolVersion == mVersion)
                    OnNetworkChanged((IPVersions)state);

                // Waits are registered to run once, so this re-registration keeps the family
                // watched. It is skipped after the last handler is removed, because Stop has
                // already dropped the registrations.
                if (mNetworkChanged != null)
                    Start((IPVersions)state);
            }
        }

        /// <summary>
        /// Records mVersion, then registers an execute-once wait with no timeout for each live
        /// family. Example: Start runs at mVersion 3 and a poll raises it to 4, so the callback
        /// sees 3 != 4 and raises nothing, while its own Start records 4.
        /// </summary>
        private void Start(IPVersions ipVersions)
        {
            if (ipVersions == IPVersions.None)
                return;

            mThreadPoolVersion = mVersion;

            if (mIpV4Socket != null && (ipVersions & IPVersions.Version4) != 0)
                mIpV4StopHandle = ThreadPool.UnsafeRegisterWaitForSingleObject(mIpV4WaitHandle,
                                                                                NetworkChangedCallback,
                                                                                IPVersions.Version4,
                                                                                -1, true);
            if (mIpV6Socket != null && (ipVersions & IPVersions.Version6) != 0)
                mIpV6StopHandle = ThreadPool.UnsafeRegisterWaitForSingleObject(mIpV6WaitHandle,
                                                                                NetworkChangedCallback,
                                                                                IPVersions.Version6,
                                                                                -1, true);
        }

        /// <summary>
        /// Drops the thread-pool registrations and clears the fields so a later Start can register
        /// again. Called when the last handler leaves and during Dispose.
        /// </summary>
        private void Stop()
        {
            if (mIpV6StopHandle != null)
            {
                mIpV6StopHandle.Unregister(mIpV6WaitHandle);
                mIpV6StopHandle = null;
            }

            if (mIpV4StopHandle != null)
            {
                mIpV4StopHandle.Unregister(mIpV4WaitHandle);
                mIpV4StopHandle = null;
            }
        }

        public IPVersions IPVersions
        {
            get { return mIPVersions; }
        }

        /// <summary>
        /// Both callers here hold the instance lock. Incrementing mVersion first invalidates
        /// callbacks armed earlier, and re-arming before the handlers run lets a change that
        /// happens during a handler still be caught.
        /// </summary>
        protected void OnNetworkChanged(IPVersions changedIPVersions)
        {
            mVersion++;

            Setup(changedIPVersions);

            if (mNetworkChanged != null)
                mNetworkChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Polls the events with a zero timeout and handles any signalled family here, so it works
        /// with or without handlers. Example: if only the IPv6 event is set, versions becomes
        /// Version6, only IPv6 is re-armed, and the method returns true.
        /// </summary>
        public bool CheckForChanges()
        {
            if (mIsDisposed)
                throw new ObjectDisposedException(GetType().Name);

            bool networkChanged = false;

            lock (this)
            {
                if (mIsDisposed)
                    throw new ObjectDisposedException(GetType().Name);

                var versions = IPVersions.None;

                if (mIpV4Socket != null && mIpV4WaitHandle.WaitOne(0, false))
                    versions |= IPVersions.Version4;

                if (mIpV6Socket != null && mIpV6WaitHandle.WaitOne(0, false))
                    versions |= IPVersions.Version6;

                if (versions != IPVersions.None)
                {
                    networkChanged = true;
                    OnNetworkChanged(versions);
                }
            }

            return networkChanged;
        }

        /// <summary>
        /// Grows by one for each handled change, whether from a callback or a poll. Comparing two
        /// reads shows whether a change happened in between.
        /// </summary>
        public int Version
        {
            get { return mVersion; }
        }

        /// <summary>
        /// On Windows, SENS is asked first when it is available, and WinInet's connected state is
        /// the fallback. The value placed in desc is ignored.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                int desc = 0;
                if (!IsWindows)
                    return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
                return
                    (SensApi.IsSensAvailable && SensApi.IsNetworkAlive(ref desc))
                    || WinInet.InternetGetConnectedState(out desc, 0);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Proper exceptions are rethrown.")]
        public event EventHandler NetworkChanged
        {
            // Only the change from no handlers to one starts the waits, so adding further handlers
            // does not register duplicate waits.
            add
            {
                lock (this)
                {
                    if (mIsDisposed)
                        throw new ObjectDisposedException(GetType().Name);

                    bool wasActive = mNetworkChanged != null;

                    mNetworkChanged += value;

                    if (!wasActive)
                        Start(IPVersions.All);
                }
            }
            // Waits stop only when the last handler leaves. Removing a handler that was never
            // added leaves the registrations as they are.
            remove
            {
                lock (this)
                {
                    if (mIsDisposed)
                        throw new ObjectDisposedException(GetType().Name);

                    bool wasActive = mNetworkChanged != null;

                    mNetworkChanged -= value;

                    if (wasActive && mNetworkChanged == null)
                        Stop();
                }
            }
        }

        /// <summary>
        /// Private backing delegate that doubles as the listening flag: a non-null value means
        /// thread-pool waits are active.
        /// </summary>
        private event EventHandler mNetworkChanged;

        /// <summary>
        /// Repeat calls return early through the double-checked flag. The lock keeps a running
        /// callback or poll from seeing half-closed sockets and events.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (mIsDisposed)
                return;

            lock (this)
            {
                if (mIsDisposed)
                    return;

                if (disposing)
                {
                    // Cleanup "managed" objects

                    Stop();

                    if (mIpV6Socket != null)
                    {
                        mIpV6Socket.Close();
                        mIpV6Socket = null;
                    }

                    if (mIpV6WaitHandle != null)
                    {
                        mIpV6WaitHandle.Close();
                        mIpV6WaitHandle = null;
                    }

                    if (mIpV4Socket != null)
                    {
                        mIpV4Socket.Close();
                        mIpV4Socket = null;
                    }

                    if (mIpV4WaitHandle != null)
                    {
                        mIpV4WaitHandle.Close();
                        mIpV4WaitHandle = null;
                    }
                }

                mIsDisposed = true;
            }
        }

        #region Создание и освобождение

        /// <summary>
        /// Shares one listener through a weak reference. Callers reuse it while anyone holds it,
        /// and after it is collected the next read creates a new one. The second read under the
        /// type lock stops two threads from each creating an instance.
        /// </summary>
        public static NetworkListener CachedInstance
        {
            get
            {
                var instance = (NetworkListener)sCachedInstance.Target;

                if (instance == null)
                    lock (typeof(NetworkListener))
                    {
                        instance = (NetworkListener)sCachedInstance.Target;
                        if (instance == null)
                        {
                            instance = new NetworkListener();
                            sCachedInstance.Target = instance;
                        }
                    }

                return instance;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released everything, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Starts empty, so the first CachedInstance read creates the listener.
        /// </summary>
        private static WeakReference sCachedInstance = new WeakReference(null);

        #endregion
    }
}
