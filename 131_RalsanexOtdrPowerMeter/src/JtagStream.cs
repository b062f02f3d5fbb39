/*
 * Wraps a USB device handle as a Stream. Write only appends bytes to an in-memory queue, Flush
 * sends the whole queue as one transfer to endpoint 0x01 and empties it, and Read first flushes,
 * then asks endpoint 0x81 for up to count bytes. The constructor opens the device path, wakes the
 * device and powers it on, and an explicit Dispose powers it off before closing the handle.
 * Seeking is not supported, Length reports only the queued byte count, and once the handle is zero
 * every member that checks it throws ObjectDisposedException.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using Ralsanex.Otdr.PowerMeter.Properties;

namespace Ralsanex.Otdr.PowerMeter
{
    /// <summary>
    /// Represents a USB JTAG IO stream.
    /// </summary>
    public class JtagStream : Stream
    {
        #region Public Properties
        
        public override bool CanRead { get { return true; } }
        
        public override bool CanSeek { get { return false; } }

        public override bool CanWrite { get { return true; } }
        
        public override long Length
        {
            get
            {
                // Counts bytes written but not yet sent: 0 before the first Write and after each
                // Flush.
                if (this.handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
                return this.buffer == null ? 0 : this.buffer.Length;
            }
        }
        
        public override long Position
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion // Public properties

        #region Private fields & constants
        
        /// <summary>
        /// Output queued by Write; SetLength replaces it with a new array on every resize.
        /// </summary>
        private byte[] buffer;

        private IntPtr handle;
        private IntPtr handleOut;
        private IntPtr handleIn;

        #endregion // Private fields & constants
        
        #region Constructors & Dispose
        
	    /// <summary>
	    /// The finalizer path closes handles but skips PowerOff, which runs only from an explicit
	    /// Dispose.
	    /// </summary>
	    ~JtagStream()
	    {
            this.Dispose(false);
	    }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing) this.PowerOff();

                // Each handle is zeroed after closing, so a repeated Dispose does not close it
                // again and later calls see the stream as disposed.
                if (this.handle != IntPtr.Zero)
                {
                    SafeNativeMethods.CloseHandle(this.handle);
                    this.handle = IntPtr.Zero;
                }

                if (this.handleOut != IntPtr.Zero)
                {
                    SafeNativeMethods.CloseHandle(this.handleOut);
                    this.handleOut = IntPtr.Zero;
                }
                if (this.handleIn != IntPtr.Zero)
                {
                    SafeNativeMethods.CloseHandle(this.handleIn);
                    this.handleIn = IntPtr.Zero;
                }
            }
            finally
            {
                // Runs in finally, so the base Stream is disposed even if closing a handle throws.
                base.Dispose(disposing);
            }
        }

        #endregion // Constructors

        #region Public Methods
        
        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Allocates a zeroed array of the new size and copies the common prefix: shrinking from 5
        /// to 2 keeps the first 2 bytes, growing to 8 pads with zeros, and 0 empties the queue.
        /// </summary>
        public override void SetLength(long value)
        {
            if (this.handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);

            byte[] newBuffer = new byte[value];
            Array.Clear(newBuffer, 0, newBuffer.Length);
            if (this.buffer != null)
            {
                Array.Copy(this.buffer, newBuffer, this.buffer.Length <= newBuffer.Length ? this.buffer.Length : newBuffer.Length);
            }
            this.buffer = newBuffer;
        }

        /// <summary>
        /// Appends rather than overwrites: with 3 bytes queued, writing 2 grows the queue to 5 and
        /// places them at indexes 3 and 4. Nothing reaches the device until Flush, and an offset
        /// and count that run past the array end are rejected by Array.Copy.
        /// </summary>
        public override void Write(byte[] array, int offset, int count)
        {
            if (this.handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);

            if (array == null)
            {
                throw new ArgumentNullException();
            }
            if (offset < 0 || count < 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            int originalLength = 0;
            if (this.buffer != null)
            {
                originalLength = this.buffer.Length;
            }

            this.SetLength(originalLength + count);
            
            Array.Copy(array, offset, this.buffer, originalLength, count);
        }

        #endregion // Public methods
        
        #region Constructors
        
        public JtagStream(string deviceIOPath)
        {
            this.handle = SafeNativeMethods.CreateFile(deviceIOPath,
                SafeNativeMethods.GENERIC.READ | SafeNativeMethods.GENERIC.WRITE,
                SafeNativeMethods.FILE_SHARE.WRITE | SafeNativeMethods.FILE_SHARE.READ,
                IntPtr.Zero,
                SafeNativeMethods.OPEN_NEW_OR_EXISTING.OPEN_EXISTING,
                0,
                IntPtr.Zero);

            // A zero handle or -1 marks CreateFile failure, reported as ArgumentException naming
            // the path.
            if (this.handle == IntPtr.Zero || this.handle.ToInt32() == -1)
            {
                throw new ArgumentException(String.Format(Resources.DeviceIOPathNotFoundMessage, deviceIOPath));
            }
            
            // Wake-up comes before power-on, and either one failing throws UsbIOException.
            this.WakeUp();
            this.PowerOn();
        }
        
        #endregion // Constructors

        #region Public Methods

        public override void Flush()
        {
            if (this.handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);

            // An empty queue sends nothing, so two Flush calls in a row make only one transfer.
            if (this.buffer != null && this.buffer.Length > 0)
            {
                try
                {
                    SafeNativeMethods.SINGLE_TRANSFER request = new SafeNativeMethods.SINGLE_TRANSFER();
                    request.ucEndpointAddress = 0x01;

                    int BytesReturned;
                    if (SafeNativeMethods.DeviceIoControl(
                            this.handle,
                            SafeNativeMethods.IOCTL_EZUSB.BULK_OR_INTERRUPT_WRITE,
                            ref request,
                            SafeNativeMethods.SINGLE_TRANSFER.Size,
                            this.buffer,
                            this.buffer.Length,
                            out BytesReturned,
                            IntPtr.Zero) == 0)
                    {
                        throw new UsbIOException(Marshal.GetLastWin32Error());
                    }
                }
                finally
                {
                    // The queue is cleared in finally, so bytes from a failed transfer are
                    // dropped, not resent by the next Flush.
                    this.SetLength(0);
                }
            }
        }

        public override int Read(byte[] array, int offset, int count)
        {
            if (this.handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
            
            if (array == null)
            {
                throw new ArgumentNullException();
            }
            // The whole array goes to the driver, so only offset 0 is accepted and count may not
            // exceed the array length.
            if (count < 0 || array.Length < count || offset != 0)
            {
                throw new ArgumentException();
            }

            // Pending writes are sent before the read so the device has received them first.
            this.Flush();

            SafeNativeMethods.SINGLE_TRANSFER request = new SafeNativeMethods.SINGLE_TRANSFER();
            request.ucEndpointAddress = 0x81;

            int BytesReturned;
            if (SafeNativeMethods.DeviceIoControl(
                    this.handle,
                    SafeNativeMethods.IOCTL_EZUSB.BULK_OR_INTERRUPT_WRITE,
                    ref request,
                    SafeNativeMethods.SINGLE_TRANSFER.Size,
                    array,
                    count,
                    out BytesReturned,
                    IntPtr.Zero) == 0)
            {
                throw new UsbIOException(Marshal.GetLastWin32Error());
            }

            // The driver may return fewer bytes than count, which is why
            // JTAGBitBangReader.ReadFully loops on this call.
            return BytesReturned;
        }
        
        #endregion // Public Methods
        
        #region Private Methods
        
        /// <summary>
        /// Sends vendor request 0xe1 with wValue 2 and wIndex 2, and failure throws UsbIOException;
        /// PowerOff sends the same request with wValue 0.
        /// </summary>
        private void PowerOn()
        {
            SafeNativeMethods.SINGLE_TRANSFER PowerUpRequest = new SafeNativeMethods.SINGLE_TRANSFER();
            PowerUpRequest.wValue = 0x0002;
            PowerUpRequest.bmRequest = 0x40;
            PowerUpRequest.bRequest = 0xe1;
            PowerUpRequest.wIndex = 0x0002;
            PowerUpRequest.ulTimeOut = 0x00000005;

            SafeNativeMethods.SINGLE_TRANSFER PowerUpTransfer;
            int ReturnedLength;
            if (SafeNativeMethods.DeviceIoControl(
                    this.handle,
                    SafeNativeMethods.IOCTL_EZUSB.VENDOR_OR_CLASS_REQUEST, 
                    ref PowerUpRequest,
                    SafeNativeMethods.SINGLE_TRANSFER.Size,
                    out PowerUpTransfer,
                    SafeNativeMethods.SINGLE_TRANSFER.Size,
                    out ReturnedLength,
                    IntPtr.Zero) == 0)
            {
                throw new UsbIOException(Marshal.GetLastWin32Error());
            }
        }
        
        private void PowerOff()
        {
            SafeNativeMethods.SINGLE_TRANSFER PowerDownRequest = new SafeNativeMethods.SINGLE_TRANSFER();
            PowerDownRequest.bmRequest = 0x40;
            PowerDownRequest.bRequest = 0xe1;
            PowerDownRequest.wValue = 0x0000;
            PowerDownRequest.wIndex = 0x0002;
            PowerDownRequest.ulTimeOut = 0x00000005;

            SafeNativeMethods.SINGLE_TRANSFER PowerDownTransfer;
            int ReturnedLength;
            // The result is ignored, so a failing power-off never stops Dispose from closing the
            // handle.
            SafeNativeMethods.DeviceIoControl(
                    this.handle,
                    SafeNativeMethods.IOCTL_EZUSB.VENDOR_OR_CLASS_REQUEST,
                    ref PowerDownRequest,
                    SafeNativeMethods.SINGLE_TRANSFER.Size,
                    out PowerDownTransfer,
                    SafeNativeMethods.SINGLE_TRANSFER.Size,
                    out ReturnedLength,
                    IntPtr.Zero);
        }
        
        /// <summary>
        /// Sends a four-byte value of 1 with the WAKE_SUS_DEVICE control code, and failure throws
        /// UsbIOException.
        /// </summary>
        private void WakeUp()
        {
            int WakeUpRequest = 0x00000001;
            int ReturnedLength;
            int BytesReturned;

            if (SafeNativeMethods.DeviceIoControl(
                    this.handle,
                    SafeNativeMethods.IOCTL_EZUSB.WAKE_SUS_DEVICE,
                    ref WakeUpRequest,
                    4,
                    out ReturnedLength,
                    4,
                    out BytesReturned,
                    IntPtr.Zero) == 0)
            {
                throw new UsbIOException(Marshal.GetLastWin32Error());
            }
        }
        
        #endregion // Private Methods        
    }
}
