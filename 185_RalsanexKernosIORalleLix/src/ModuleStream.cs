using System;
using System.IO;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// Defines a stream that is to be used with a module.
	/// </summary>
	public class ModuleStream : Stream
	{
		/// <summary>
		/// Every read, write and timeout is passed to this module; the stream keeps no state of the
		/// device apart from its buffers.
		/// </summary>
		private readonly Module module;

		private int bytesToWrite = 0;
        /// <summary>
        /// The write buffer starts at 1024 bytes and grows on demand; it does not depend on
        /// maximumReadSize.
        /// </summary>
        private byte[] writeBuffer = new byte[1024];

		/// <summary>
		/// Holds one packet from the module; bytesToRead counts its unread bytes, starting at
		/// currentReadPosition.
		/// </summary>
		private byte[] readBuffer;
		private int bytesToRead = 0;
		private int currentReadPosition = 0;

		private bool autoFlush;

		/// <summary>
		/// Creates a new ModuleStream for the specified <see cref="Module">Module</see>.
		/// </summary>
		/// <param name="module">Module for which we are creating a stream.</param>
		public ModuleStream(Module module) : this(module, 1024)
		{
		}

		/// <summary>
		/// Creates a new ModuleStream for the specified <see cref="Module">Module</see>.
		/// </summary>
		/// <param name="module">Module for which we are creating a stream.</param>
		/// <param name="maximumReadSize">The maximum read size when using the Read method.
		/// This parameter has no incidence on the write buffer size, which starts at 1024.</param>
		public ModuleStream(Module module, int maximumReadSize)
		{
			// Zero is allowed, but a buffer of length 0 makes each Standard read return no data.
			if (maximumReadSize < 0)
				throw new ArgumentOutOfRangeException("maximumReadSize");

			this.module = module;
			readBuffer = new byte[maximumReadSize];
		}

		/// <summary>
		/// Gets the module on which this ModuleStream is opened.
		/// </summary>
		/// <value>The module opened .</value>
		public Module Module
		{
			get
			{
				return module;
			}
		}

		#region Stream Support

		/// <summary>
		/// Gets a value indicating whether the current ModuleStream supports reading.
		/// </summary>
		/// <returns>A value indicating whether the current ModuleStream supports reading.</returns>
		/// <value>true if the ModuleStream supports reading; otherwise, false. The default is true.</value>
		public override bool CanRead
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current stream supports seeking.
		/// </summary>
		/// <returns>A value indicating whether the current stream supports seeking.</returns>
		/// <value></value>
		public override bool CanSeek
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the current ModuleStream supports writing.
		/// </summary>
		/// <returns>A value indicating whether the current ModuleStream supports writing.</returns>
		/// <value></value>
		public override bool CanWrite
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets a value that determines whether the current stream can time out.
		/// </summary>
		/// <returns>A value that determines whether the current stream can time out.</returns>
		/// <value></value>
		public override bool CanTimeout
		{
			get
			{
				return true;
			}
		}

        /// <summary>
		/// Gets or sets a value, in miliseconds, that determines how long the stream will attempt to read before timing out.
		/// </summary>
		/// <returns>A value, in miliseconds, that determines how long the stream will attempt to read before timing out.</returns>
		/// <value></value>
		/// <exception cref="InvalidOperationException">The operation times out when reading data.</exception>
		[Unit(Ralsanex.Kernos.Unit.ms)]
		public override int ReadTimeout
		{
			get
			{
				return this.module.ReadTimeout;
			}
			set
			{
				this.module.ReadTimeout = value;
			}
		}

        /// <summary>
		/// Gets or sets a value, in miliseconds, that determines how long the stream will attempt to write before timing out.
		/// </summary>
		/// <returns>A value, in miliseconds, that determines how long the stream will attempt to write before timing out.</returns>
		/// <value></value>
		/// <exception cref="InvalidOperationException">The operation times out when writing data.</exception>
		[Unit(Ralsanex.Kernos.Unit.ms)]
		public override int WriteTimeout
		{
			get
			{
				return this.module.WriteTimeout;
			}
			set
			{
				this.module.WriteTimeout = value;
			}
		}

		/// <summary>
		/// Gets the length in bytes of the stream.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// A long value representing the length of the stream in bytes.
		/// </returns>
		/// <exception cref="NotSupportedException">A class derived from Stream does not support seeking. </exception>
		public override long Length
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets or sets the position within the current stream.
		/// </summary>
		/// <value></value>
		/// <returns>
		/// The current position within the stream.
		/// </returns>
		/// <exception cref="NotSupportedException">A class derived from Stream does not support seeking. </exception>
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

		#endregion

		#region Read

		/// <summary>
		/// Reads a sequence of bytes from the current ModuleStream and advances the position within the ModuleStream by the number of bytes read.
		/// </summary>
		/// <param name="buffer">An array of bytes. This method copies data from the current ModuleStream to buffer.</param>
		/// <param name="offset">The location in buffer to begin reading the data.</param>
		/// <param name="count">The number of bytes to read from the current ModuleStream.</param>
		/// <returns>
		/// The number of bytes read. The number may be less than count if the number of bytes to be read is greater than the maximum read size.
		/// </returns>
		/// <exception cref="ArgumentNullException">buffer is a null reference (Nothing in Visual Basic). </exception>
		/// <exception cref="ArgumentOutOfRangeException">offset is less than 0. </exception>
		/// <exception cref="ArgumentOutOfRangeException">count is less than 0. </exception>
		/// <exception cref="ArgumentException">The sum of offset and count is larger than the buffer length. </exception>
		/// <exception cref="InvalidOperationException">The last packet was not read totally.</exception>
		/// <filterpriority>1</filterpriority>
		public override int Read(byte[] buffer, int offset, int count)
		{
			if (buffer == null)
			{
				throw new ArgumentNullException("buffer");
			}
			if (offset < 0)
			{
				throw new ArgumentOutOfRangeException("offset");
			}
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException("count");
			}
			if ((offset + count) > buffer.Length)
			{
				throw new ArgumentException(Messages.OffsetAndCountGreaterThanLength());
			}

			// Standard modules are read one whole packet at a time into readBuffer; other module
			// types are read directly into the caller's buffer.
			if (module.Type == ModuleType.Standard)
            {
                // A new packet is fetched only when the request is larger than what remains, and
                // only if nothing remains.
                if (count > bytesToRead)
                {
					// A request larger than the leftover would otherwise mix the rest of one
					// packet with the next, so the caller must drain the leftover first.
					if (bytesToRead != 0)
						throw new InvalidOperationException(Messages.LastPacketNotReadTotally());

					bytesToRead = module.Read(readBuffer, 0, this.readBuffer.Length);
					currentReadPosition = 0;
                }

				// The result is capped at the packet size: with maximumReadSize 1024 and a
				// 100-byte packet, a request for 500 returns 100.
				if (bytesToRead < count)
					count = bytesToRead;

				Buffer.BlockCopy(readBuffer, currentReadPosition, buffer, offset, count);
				currentReadPosition += count;
				bytesToRead -= count;
				return count;
            }

			return module.Read(buffer, offset, count);
		}

		/// <summary>
		/// Reads a byte from the module and advances the read position one byte.
		/// </summary>
		/// <returns>The byte, cast to an Int32.</returns>
		/// <exception cref="InvalidOperationException">The operation times out when reading data.</exception>
		/// <filterpriority>2</filterpriority>
		public override int ReadByte()
		{
			if (module.Type == ModuleType.Standard)
			{
				// Fetches a new packet only when the current one is used up; an empty packet ends
				// the read with -1, as Module.ReadByte does.
				if (bytesToRead == 0)
				{
					bytesToRead = module.Read(readBuffer, 0, this.readBuffer.Length);
					currentReadPosition = 0;
					if (bytesToRead == 0)
						return -1;
				}

				byte val = readBuffer[currentReadPosition];
				currentReadPosition++;
				bytesToRead--;
				return val;
			}

			return module.ReadByte();
		}

		#endregion

		#region Write

		/// <summary>
		/// Writes a sequence of bytes to the current ModuleStream and advances the current position within this ModuleStream by the number of bytes written.
		/// </summary>
		/// <param name="buffer">An array of bytes. This method copies count bytes from buffer to the current ModuleStream.</param>
		/// <param name="offset">The zero-based byte offset in buffer at which to begin copying bytes to the current ModuleStream.</param>
		/// <param name="count">The number of bytes to be written to the current ModuleStream.</param>
		/// <exception cref="ArgumentNullException">buffer is a null reference (Nothing in Visual Basic) </exception>
		/// <exception cref="ArgumentOutOfRangeException">offset is less than 0. </exception>
		/// <exception cref="ArgumentOutOfRangeException">count is less than 0. </exception>
		/// <exception cref="ArgumentException">The sum of offset and count is larger than the buffer length. </exception>
		/// <filterpriority>1</filterpriority>
		public override void Write(byte[] buffer, int offset, int count)
		{
			if (buffer == null)
			{
				throw new ArgumentNullException("buffer");
			}
			if (offset < 0)
			{
				throw new ArgumentOutOfRangeException("offset");
			}
			if (count < 0)
			{
				throw new ArgumentOutOfRangeException("count");
			}
			if ((offset + count) > buffer.Length)
			{
				throw new ArgumentException(Messages.OffsetAndCountGreaterThanLength());
			}

			// Growth at least doubles the buffer: with 1024 bytes and 900 held, writing 200 gives
			// max(2048, 1100) = 2048 bytes.
			if ((bytesToWrite + count) > writeBuffer.Length)
			{
				byte[] newWriteBuffer = new byte[Math.Max(writeBuffer.Length * 2, bytesToWrite + count)];
				// Only the first bytesToWrite bytes are valid, so only those are carried over.
				Buffer.BlockCopy(writeBuffer, 0, newWriteBuffer, 0, bytesToWrite);
				writeBuffer = newWriteBuffer;
			}
			Buffer.BlockCopy(buffer, offset, writeBuffer, bytesToWrite, count);
            bytesToWrite += count;

			// When AutoFlush is on, each Write sends its bytes at once and bytesToWrite goes back
			// to 0.
			if (autoFlush)
				Flush();
		}

		/// <summary>
		/// Writes a byte to the stream and advances the current position by one byte.
		/// </summary>
		/// <param name="value">The unsigned byte to write to the stream.</param>
		/// <exception cref="InvalidOperationException">The operation times out when writing data.</exception>
		/// <filterpriority>2</filterpriority>
		public override void WriteByte(byte value)
		{
			// Doubling alone is enough here because only one byte is added.
			if ((bytesToWrite + 1) > writeBuffer.Length)
			{
				byte[] newWriteBuffer = new byte[writeBuffer.Length * 2];
				Buffer.BlockCopy(writeBuffer, 0, newWriteBuffer, 0, bytesToWrite);
				writeBuffer = newWriteBuffer;
			}
			writeBuffer[bytesToWrite] = value;
			bytesToWrite++;

			if (autoFlush)
				Flush();
		}

		/// <summary>
		/// Gets or sets a value indicating whether to automatically flush the stream after each Write.
		/// </summary>
		/// <value>
		/// <c>true</c> if data automatically flushed; otherwise, <c>false</c>.
		/// </value>
		public bool AutoFlush
		{
			get
			{
				return autoFlush;
			}
			set
			{
				autoFlush = value;
			}
		}

		/// <summary>
		/// Clears all buffers for this stream and causes any buffered data to be written to the underlying module.
		/// </summary>
		/// <filterpriority>2</filterpriority>
		public override void Flush()
		{
			// Sends everything buffered since the last flush in one module write, even when
			// bytesToWrite is 0.
			module.Write(writeBuffer, 0, bytesToWrite);
			// Reset only after Write returns, so if the module write throws, the bytes remain
			// buffered.
			bytesToWrite = 0;
		}

		#endregion

		#region Other unsupported methods

		/// <summary>
		/// Sets the position of the current stream to the given value.
		/// </summary>
		/// <param name="offset">The point relative to origin from which to begin seeking. </param>
		/// <param name="origin">Specifies the beginning, the end, or the current position as a reference point for origin.</param>
		/// <returns>
		/// The new position in the stream.
		/// </returns>
		/// <exception cref="NotSupportedException">A class derived from Stream does not support seeking. </exception>
		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sets the length of the current stream.
		/// </summary>
		/// <param name="value">The desired length of the current stream in bytes. </param>
		/// <exception cref="NotSupportedException">The current stream is unable to resize.</exception>
		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets the number of bytes left to read.
		/// </summary>
		/// <value>The bytes to read.</value>
		public int BytesToRead
		{
			// Counts what is left of the current packet and applies only to Standard modules.
			get
			{
				return bytesToRead;
			}
		}

		/// <summary>
		/// Gets the number of bytes that were written but not flushed.
		/// </summary>
		/// <value>The bytes to write.</value>
		public int BytesToWrite
		{
			get
			{
				return bytesToWrite;
			}
		}

		#endregion
	}
}
