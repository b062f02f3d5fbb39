using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// Access to the RalleLix bus driver through its device file. Every request names the module by
	/// card, link, unit and slot, followed by one argument (a register address or a timeout) and, for
	/// writes, the data bytes.
	/// </summary>
	internal static class RalleLixDriver
	{
		const string DeviceName = @"\\.\RalleLix";

		const uint GenericRead = 0x80000000;
		const uint GenericWrite = 0x40000000;
		const uint FileShareReadWrite = 0x3;
		const uint OpenExisting = 3;

		// Control codes of the module driver, as listed in IoCtrlCode of
		// 195_Ralsanex/src/Platform/FtbControlAccess/FtbDriverCommands.cs.
		const uint IoctlReadByte = 0x222051;
		const uint IoctlWriteByte = 0x222055;
		const uint IoctlReadFifo = 0x2220C9;
		const uint IoctlWriteFifo = 0x2220CD;

		const int HeaderSize = 5 * sizeof(int);

		/// <summary>
		/// Position of a module on the bus.
		/// </summary>
		internal struct ModulePosition
		{
			public readonly int Card;
			public readonly int Link;
			public readonly int Unit;
			public readonly int Slot;

			public ModulePosition(Address address)
			{
				Card = address.Card;
				Link = address.Link;
				Unit = address.Unit;
				Slot = address.Slot;
			}
		}

		/// <summary>
		/// Opens the driver; throws <see cref="DriverNotLoadedException"/> when its device does not exist.
		/// </summary>
		internal static IntPtr Open()
		{
			IntPtr handle = SafeNativeMethods.CreateFile(DeviceName, GenericRead | GenericWrite, FileShareReadWrite,
				IntPtr.Zero, OpenExisting, 0, IntPtr.Zero);
			if (handle == IntPtr.Zero || handle == new IntPtr(-1))
			{
				int error = Marshal.GetLastWin32Error();
				if (error == SafeNativeMethods.ErrorFileNotFound || error == SafeNativeMethods.ErrorPathNotFound)
				{
					throw new DriverNotLoadedException();
				}
				throw new Win32Exception(error);
			}
			return handle;
		}

		internal static void Close(IntPtr driverHandle)
		{
			SafeNativeMethods.CloseHandle(driverHandle);
		}

		internal static byte ReadByte(IntPtr driverHandle, ModulePosition modulePosition, int address)
		{
			byte[] output = new byte[1];
			Control(driverHandle, IoctlReadByte, Request(modulePosition, address, null, 0, 0), output);
			return output[0];
		}

		internal static void WriteByte(IntPtr driverHandle, ModulePosition modulePosition, int address, byte value)
		{
			Control(driverHandle, IoctlWriteByte, Request(modulePosition, address, new byte[] { value }, 0, 1), null);
		}

		/// <summary>
		/// Reads at most count bytes from the module's output FIFO, waiting up to timeout
		/// milliseconds for data; returns the number of bytes read.
		/// </summary>
		internal static int ReadFifo(IntPtr driverHandle, ModulePosition modulePosition, byte[] buffer, int offset, int count, int timeout)
		{
			byte[] output = new byte[count];
			int read = Control(driverHandle, IoctlReadFifo, Request(modulePosition, timeout, null, 0, 0), output);
			Buffer.BlockCopy(output, 0, buffer, offset, read);
			return read;
		}

		internal static void WriteFifo(IntPtr driverHandle, ModulePosition modulePosition, byte[] buffer, int offset, int count, int timeout)
		{
			Control(driverHandle, IoctlWriteFifo, Request(modulePosition, timeout, buffer, offset, count), null);
		}

		static byte[] Request(ModulePosition modulePosition, int argument, byte[] data, int offset, int count)
		{
			byte[] request = new byte[HeaderSize + count];
			int[] header = { modulePosition.Card, modulePosition.Link, modulePosition.Unit, modulePosition.Slot, argument };
			Buffer.BlockCopy(header, 0, request, 0, HeaderSize);
			if (count > 0)
			{
				Buffer.BlockCopy(data, offset, request, HeaderSize, count);
			}
			return request;
		}

		static int Control(IntPtr driverHandle, uint code, byte[] input, byte[] output)
		{
			int bytesReturned;
			if (SafeNativeMethods.DeviceIoControl(driverHandle, code, input, input.Length,
				output, output == null ? 0 : output.Length, out bytesReturned, IntPtr.Zero) == 0)
			{
				throw new Win32Exception(Marshal.GetLastWin32Error());
			}
			return bytesReturned;
		}
	}
}
