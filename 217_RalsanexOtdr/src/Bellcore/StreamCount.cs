namespace Ralsanex.Otdr.Bellcore
{
	using System;
	using System.IO;

	/// <summary>
	/// A stream which doesn't support seek but is counting the bytes read.
	/// </summary>
	internal class StreamCount : Stream
	{
		/// <summary>
		/// Wrapped stream. Every operation except Seek, Position, Length and SetLength is passed
		/// straight to it.
		/// </summary>
		private Stream stream;
		/// <summary>
		/// Total bytes returned by Read. Because Position throws, this is the only way to know how
		/// far a non-seekable stream has been read.
		/// </summary>
		private long bytesRead;

		/// <summary>
		/// Initializes a new instance of the <see cref="StreamCount"/> class.
		/// </summary>
		/// <param name="stream">The wrapped stream used to read or write.</param>
		public StreamCount(Stream stream)
		{
			this.stream = stream;
		}

		/// <summary>
		/// Gets the stream wrapped by StreamCount.
		/// </summary>
		/// <value>
		/// The stream associated with the current instance of StreamCount.
		/// </value>
		public Stream WrappedStream
		{
			get { return this.stream; }
		}

		/// <summary>
		/// Gets or sets the number of bytes read by the stream.
		/// </summary>
		/// <value>
		/// The count of bytes read so far in the stream.
		/// </value>
		public long BytesRead
		{
			get { return this.bytesRead; }
			// The setter allows the count to be reset or moved by the caller. Read keeps adding to
			// whatever value is there.
			set { this.bytesRead = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the StreamCount object supports
		/// reading.
		/// </summary>
		/// <value>
		/// True if the StreamCount object supports reading; otherwise, false.
		/// </value>
		public override bool CanRead
		{
			get { return this.stream.CanRead; }
		}

		/// <summary>
		/// Gets a value indicating whether the StreamCount object supports
		/// seeking.
		/// </summary>
		/// <value>
		/// True if the StreamCount object supports seeking; otherwise, false.
		/// </value>
		public override bool CanSeek
		{
			// This is always false, even when the wrapped stream can seek, so readers take their
			// forward-only paths.
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the StreamCount object supports
		/// writing.
		/// </summary>
		/// <value>
		/// True if the StreamCount object supports writing; otherwise, false.
		/// </value>
		public override bool CanWrite
		{
			get { return this.stream.CanWrite; }
		}

		/// <summary>
		/// Gets the length in bytes of the stream. This method is supported
		/// only if CanSeek is true.
		/// </summary>
		/// <value>
		/// A long value representing the length of the stream in bytes.
		/// </value>
		/// <exception cref="System.NotSupportedException">A class derived
		/// from Stream does not support seeking.</exception>
		/// <exception cref="System.IO.IOException">An I/O error occurs.
		/// </exception>
		public override long Length
		{
			get { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Gets or sets the position within the current stream. This method
		/// is supported only if CanSeek is true.
		/// </summary>
		/// <value>
		/// The current position within the stream.
		/// </value>
		/// <exception cref="System.IO.IOException">An I/O error occurs.
		/// </exception>
		/// <exception cref="System.NotSupportedException">The stream does not
		/// support seeking.</exception>
		public override long Position
		{
			// Position throws instead of returning BytesRead, so code that checks CanSeek first
			// never reaches it.
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Clears all buffers for this stream and causes any buffered data
		/// to be written to the underlying device.
		/// </summary>
		public override void Flush()
		{
			this.stream.Flush();
		}

		/// <summary>
		/// Reads a block of bytes from the stream and writes the data in a
		/// given buffer. While reading, the number of bytes read is tracked.
		/// </summary>
		/// <param name="buffer">When this method returns, this buffer
		/// contains the specified byte array with the values between offset
		/// and (offset + count -1) replaced by the bytes read from the
		/// current source.</param>
		/// <param name="offset">The byte offset in buffer at which to begin
		/// reading.</param>
		/// <param name="count">The maximum number of bytes to be read from
		///  the current stream.</param>
		/// <returns>The total number of bytes read into the buffer. This can
		/// be less than the number of bytes requested if that many bytes are
		/// not currently available, or zero if the end of the stream is
		/// reached.</returns>
		/// <exception cref="System.ArgumentException">The sum of offset and
		/// count is larger than the buffer length.</exception>
		/// <exception cref="System.ObjectDisposedException">Methods were
		/// called after the stream was closed.</exception>
		public override int Read(byte[] buffer, int offset, int count)
		{
			// Only the bytes actually returned are counted. A short read or end of stream adds
			// less than count, or 0.
			int read = this.stream.Read(buffer, offset, count);
			this.bytesRead += read;
			return read;
		}

		/// <summary>
		/// Sets the position within the current stream.
		/// </summary>
		/// <param name="offset">A byte offset relative to the origin
		/// parameter.</param>
		/// <param name="origin">A value of type
		/// System.IO.SeekOrigin indicating the reference point used to
		/// obtain the new position.</param>
		/// <returns>The new position within the current stream.</returns>
		/// <exception cref="System.IO.IOException">An I/O error occurs.
		/// </exception>
		/// <exception cref="System.NotSupportedException">The stream does not
		/// support seeking, such as if the stream is constructed from a pipe
		/// or console output.</exception>
		/// <exception cref="System.ObjectDisposedException">Methods were
		/// called after the stream was closed.</exception>
		public override long Seek(long offset, SeekOrigin origin)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Sets the length of the current stream.
		/// </summary>
		/// <param name="value">The desired length of the current stream in
		/// bytes.</param>
		/// <exception cref="System.IO.IOException">An I/O error occurs.
		/// </exception>
		/// <exception cref="System.NotSupportedException">The stream does not
		/// support both writing and seeking, such as if the stream is
		/// constructed from a pipe or console output.</exception>
		/// <exception cref="System.ObjectDisposedException">Methods were
		/// called after the stream was closed.</exception>
		public override void SetLength(long value)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes a block of bytes to the wrapped stream using data from a
		/// buffer. No bytes written are counted.
		/// </summary>
		/// <param name="buffer">An array of bytes. This method copies count
		/// bytes from the buffer to the current stream.</param>
		/// <param name="offset">The byte offset in buffer at which to begin
		/// copying bytes to the current stream.</param>
		/// <param name="count">The number of bytes to be written to the
		/// current stream.</param>
		/// <exception cref="System.ArgumentException">The sum of offset and
		/// count is larger than the buffer length.</exception>
		/// <exception cref="System.IO.IOException">An I/O error occurs.
		/// </exception>
		/// <exception cref="System.NotSupportedException">The stream does not
		/// support writing.</exception>
		/// <exception cref="System.ObjectDisposedException">Methods were
		/// called after the stream was closed.</exception>
		public override void Write(byte[] buffer, int offset, int count)
		{
			// Writes are not counted, so BytesRead reflects only input.
			this.stream.Write(buffer, offset, count);
		}
	}
}
