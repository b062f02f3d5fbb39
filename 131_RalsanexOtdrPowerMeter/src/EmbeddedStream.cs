using System;
using System.IO;
using System.Runtime.InteropServices;

using Ralsanex.Otdr.PowerMeter.Properties;

namespace Ralsanex.Otdr.PowerMeter
{
    /// <summary>
    /// The command stream of the power meter's embedded controller, over its USB device path: the
    /// bytes written are sent on the bulk OUT endpoint at Flush, and a read first flushes them, then
    /// takes the answer from the bulk IN endpoint. The device's model name and serial number are its
    /// USB product and serial number strings.
    /// </summary>
    public class EmbeddedStream : Stream
    {
        private const byte OutEndpoint = 0x01;
        private const byte InEndpoint = 0x81;
        private const int PacketSize = 64;

        private IntPtr handle;
        private readonly MemoryStream output = new MemoryStream();
        private readonly byte[] input = new byte[PacketSize];
        private int inputOffset;
        private int inputCount;
        private TimeSpan timeout = TimeSpan.FromSeconds(5);
        private volatile bool suspending;

        public EmbeddedStream(string deviceIOPath)
        {
            this.handle = Open(deviceIOPath);
            WakeUp(this.handle);
        }

        public override bool CanRead { get { return true; } }

        public override bool CanSeek { get { return false; } }

        public override bool CanWrite { get { return true; } }

        public override long Length { get { throw new NotSupportedException(); } }

        public override long Position
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        /// <summary>The time a transfer may take, in whole seconds.</summary>
        public TimeSpan Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>True from a Suspend until the following Resume.</summary>
        public bool Suspending
        {
            get { return suspending; }
        }

        public string SerialNumber
        {
            get { return GetString(false); }
        }

        public string GetModelName()
        {
            return GetString(true);
        }

        /// <summary>
        /// Marks the stream as suspending, so that pollers stop sending commands, and removes the
        /// controller's power when asked.
        /// </summary>
        public void Suspend(bool powerOff)
        {
            suspending = true;
            if (powerOff)
                SetPower(CheckHandle(), false);
        }

        /// <summary>Wakes the device, powers its controller and ends the suspending state.</summary>
        public void Resume()
        {
            IntPtr device = CheckHandle();
            WakeUp(device);
            SetPower(device, true);
            suspending = false;
        }

        /// <summary>Gives the controller of the device at that path its power.</summary>
        public static void PowerOn(string deviceIOPath)
        {
            SetPower(deviceIOPath, true);
        }

        public static void PowerOff(string deviceIOPath)
        {
            SetPower(deviceIOPath, false);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            CheckHandle();
            output.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            IntPtr device = CheckHandle();
            if (output.Length == 0)
                return;

            byte[] data = output.ToArray();
            // The bytes are dropped even when the transfer fails: a command is never sent twice.
            output.SetLength(0);
            Transfer(device, OutEndpoint, data, data.Length);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            IntPtr device = CheckHandle();
            if (buffer == null)
                throw new ArgumentNullException("buffer");
            if (offset < 0 || count < 0 || offset + count > buffer.Length)
                throw new ArgumentException();

            if (inputCount == 0)
            {
                Flush();
                inputOffset = 0;
                inputCount = Transfer(device, InEndpoint, input, input.Length);
            }

            int read = Math.Min(count, inputCount);
            Array.Copy(input, inputOffset, buffer, offset, read);
            inputOffset += read;
            inputCount -= read;
            return read;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (this.handle != IntPtr.Zero)
            {
                SafeNativeMethods.CloseHandle(this.handle);
                this.handle = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }

        private IntPtr CheckHandle()
        {
            if (this.handle == IntPtr.Zero)
                throw new ObjectDisposedException(GetType().FullName);
            return this.handle;
        }

        private string GetString(bool product)
        {
            IntPtr device = CheckHandle();
            SafeNativeMethods.SINGLE_TRANSFER_DD descriptor;
            if (SafeNativeMethods.GetUsbDeviceDescriptor(device, out descriptor) == 0)
                throw new UsbIOException(Marshal.GetLastWin32Error());

            string text;
            byte index = product ? descriptor.DeviceDescriptor.iProduct : descriptor.DeviceDescriptor.iSerialNumber;
            if (SafeNativeMethods.GetUsbString(device, index, out text) == 0)
                throw new UsbIOException(Marshal.GetLastWin32Error());
            return text;
        }

        private int Transfer(IntPtr device, byte endpoint, byte[] data, int length)
        {
            SafeNativeMethods.SINGLE_TRANSFER request = new SafeNativeMethods.SINGLE_TRANSFER();
            request.ucEndpointAddress = endpoint;
            request.ulTimeOut = (uint)timeout.TotalSeconds;

            int transferred;
            if (SafeNativeMethods.DeviceIoControl(device, SafeNativeMethods.IOCTL_ADAPT_SEND_NON_EP0_DIRECT,
                    ref request, SafeNativeMethods.SINGLE_TRANSFER.Size, data, length, out transferred, IntPtr.Zero) == 0)
            {
                throw new UsbIOException(Marshal.GetLastWin32Error());
            }
            return transferred;
        }

        private static IntPtr Open(string deviceIOPath)
        {
            IntPtr device = SafeNativeMethods.CreateFile(deviceIOPath,
                SafeNativeMethods.GENERIC_READ | SafeNativeMethods.GENERIC_WRITE,
                SafeNativeMethods.FILE_SHARE_READ | SafeNativeMethods.FILE_SHARE_WRITE,
                IntPtr.Zero, SafeNativeMethods.OPEN_EXISTING, 0, IntPtr.Zero);
            if (device == IntPtr.Zero || device.ToInt64() == SafeNativeMethods.INVALID_HANDLE)
                throw new ArgumentException(String.Format(Resources.DeviceIOPathNotFoundMessage, deviceIOPath));
            return device;
        }

        private static void SetPower(string deviceIOPath, bool on)
        {
            IntPtr device = Open(deviceIOPath);
            try
            {
                WakeUp(device);
                SetPower(device, on);
            }
            finally
            {
                SafeNativeMethods.CloseHandle(device);
            }
        }

        /// <summary>
        /// The vendor request that powers the controller (the one JtagStream sends): 0xE1, value 2
        /// for on and 0 for off, index 2.
        /// </summary>
        private static void SetPower(IntPtr device, bool on)
        {
            SafeNativeMethods.SINGLE_TRANSFER request = new SafeNativeMethods.SINGLE_TRANSFER();
            request.bmRequest = SafeNativeMethods.REQ_VENDOR | SafeNativeMethods.HOST_TO_DEVICE | SafeNativeMethods.TGT_DEVICE;
            request.bRequest = 0xe1;
            request.wValue = (ushort)(on ? 0x0002 : 0x0000);
            request.wIndex = 0x0002;
            request.ulTimeOut = 5;

            SafeNativeMethods.SINGLE_TRANSFER reply;
            int returned;
            if (SafeNativeMethods.DeviceIoControl(device, SafeNativeMethods.IOCTL_ADAPT_SEND_EP0_CONTROL_TRANSFER,
                    ref request, SafeNativeMethods.SINGLE_TRANSFER.Size, out reply,
                    SafeNativeMethods.SINGLE_TRANSFER.Size, out returned, IntPtr.Zero) == 0)
            {
                throw new UsbIOException(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>Puts the device in its working power state (D0).</summary>
        private static void WakeUp(IntPtr device)
        {
            int state = 1;
            int result;
            int returned;
            if (SafeNativeMethods.DeviceIoControl(device, SafeNativeMethods.IOCTL_ADAPT_SET_DEVICE_POWER_STATE,
                    ref state, 4, out result, 4, out returned, IntPtr.Zero) == 0)
            {
                throw new UsbIOException(Marshal.GetLastWin32Error());
            }
        }
    }
}
