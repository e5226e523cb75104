/*
 * Winsock P/Invoke declarations for being told when the machine's address list changes. WSAIoctl
 * takes the address-list-change control code, WSAEventSelect binds the address-list-change event
 * bit to an event handle, and WSAGetLastError reads the failure code.
 */
using System;
using System.Runtime.InteropServices;

namespace com.ixveLor.Net.NativeMethods
{
    /// <summary>
    /// The Winsock calls NetworkListener uses to be told of address-list changes (ws2_32.dll, Windows only).
    /// </summary>
    internal static class Socks
    {
        internal enum SocketError
        {
            Success = 0,
            /// <summary>
            /// 10035 is Winsock's WSAEWOULDBLOCK code.
            /// </summary>
            WouldBlock = 10035
        }

        internal enum IOControlCode : uint
        {
            /// <summary>
            /// SIO_ADDRESS_LIST_CHANGE.
            /// </summary>
            AddressListChange = 0x28000017
        }

        [Flags]
        internal enum AsyncEventBits
        {
            /// <summary>
            /// Bit 9, value 512: FD_ADDRESS_LIST_CHANGE.
            /// </summary>
            FdAddressListChange = 1 << 9
        }

        [DllImport("ws2_32.dll", SetLastError = true)]
        internal static extern SocketError WSAIoctl(IntPtr socket, IOControlCode ioControlCode, byte[] inBuffer, int inBufferSize,
            byte[] outBuffer, int outBufferSize, out int bytesReturned, IntPtr overlapped, IntPtr completionRoutine);

        [DllImport("ws2_32.dll", SetLastError = true)]
        internal static extern SocketError WSAEventSelect(IntPtr socket, IntPtr eventHandle, AsyncEventBits networkEvents);

        [DllImport("ws2_32.dll")]
        internal static extern SocketError WSAGetLastError();
    }
}
