using System;
using torbera.exceptions;

	/// <summary>
	/// Byte buffer with a cursor. Multi-byte values are read and written big-endian, as font files
	/// store them. There are no bounds checks beyond array indexing.
	/// </summary>
	abstract class BinaryStreamBuffer {
	
		protected byte[] Data = null;
		private string fileName = null;
		public int Position = 0;

		public BinaryStreamBuffer() {
		}

		public BinaryStreamBuffer( byte[] stream, string fileName ) {
			this.fileName = fileName;
			if ( stream != null ) {
				Data = stream;
			}
		}
		
		public string getFileName() {
			return fileName;
		}
		
		public uint readUInt32() {
			// The bytes are reversed into a temporary array because BitConverter uses the
			// machine's byte order. For example, bytes 00 00 01 02 give 258 on a little-endian
			// machine.
			byte[] ff = new byte[ 4];
			ff[3] = Data[ Position + 0 ];
			ff[2] =  Data[ Position + 1 ];
			ff[1] = Data[ Position + 2 ];
			ff[0] = Data[ Position + 3 ];
			uint i = (uint) System.BitConverter.ToUInt32((byte[])ff, 0);
			Position += 4;
			return i;
		}
    
    
	public int readInt32() {
			byte[] ff = new byte[ 4];
			ff[3] = Data[ Position + 0 ];
			ff[2] =  Data[ Position + 1 ];
			ff[1] = Data[ Position + 2 ];
			ff[0] = Data[ Position + 3 ];
			int i = (int) System.BitConverter.ToInt32((byte[])ff, 0);
			Position += 4;
			return i;
		}
		
		public void setFileName( string fileName) {
			this.fileName = fileName;
		}
		
		/**
		* Reads the next byte from the stream
		* @return the next byte from the stream
		*/
		public Byte readByte() {
		return (Byte)((Byte)Data[Position++]);
		}
		
		/// <summary>
		/// Reads the next byte from the stream
		/// </summary>
		/// <returns>The next byte from the stream</returns>
		public Byte readNextByte() {
		return (Byte)((Byte)Data[Position++]);
		}


		/**
		* Reads the next 2 bytes from the stream and converts them to an unsigned short
		* @return the next 2 bytes from the stream converted to an unsigned short
		*/
		public ushort readUInt16() {
		byte[] ff = new byte[ 2];
			ff[1] = Data[ Position + 0 ];
			ff[0] =  Data[ Position + 1 ];
		
		ushort i = (ushort) System.BitConverter.ToUInt16 ((byte[]) ff, 0);
		Position += 2;
		return i;
		}

		/**
		* Reads the 2 bytes from the stream starting at the specified start and converts them to an unsigned short 
		* @param start the start of the 2 bytes to be read
		* @return the 2 bytes from the stream converted to an unsigned short
		*/
		public ushort readUInt16At( int start ) {
		// Reads at an absolute index but still advances Position by 2.
		byte[] ff = new byte[ 2];
			ff[1] = Data[ start + 0 ];
			ff[0] =  Data[ start + 1 ];
		
		ushort i = (ushort) System.BitConverter.ToUInt16 ((byte[]) ff, 0);
		Position += 2;
		return i;
		}

		/**
		* Reads the next 2 bytes from the stream and converts them to a signed short
		* @return the next 2 bytes from the stream converted to a signed short
		*/
		public short readInt16() {
		byte[] ff = new byte[ 2];
		ff[1] = Data[ Position + 0 ];
		ff[0] =  Data[ Position + 1 ];
		short i = System.BitConverter.ToInt16( ff, 0);
		Position += 2;
		return i;
		}

		/// <summary>
		/// Reads at an absolute index and leaves Position unchanged.
		/// </summary>
		public short readInt16At ( int position ) {
			byte[] ff = new byte[ 2];
		ff[1] = Data[ position + 0 ];
		ff[0] =  Data[ position + 1 ];
		return System.BitConverter.ToInt16 (ff, 0);
		}

		/**
		* @return the entire buffer
		*/
		public byte[] getData() {
		return (byte[]) Data;
		}

		/**
		* Returns a given number of bytes as array of bytes from the stream. 
		* @param p_iNumBytes the number of bytes to read
		* @return an array of bytes
		*/
		public byte[] readBytes( int p_iNumBytes ) {
		byte[] buffer = new byte[p_iNumBytes];
		Array.Copy( (Array) Data, Position, (Array) buffer, 0, p_iNumBytes );
		Position += p_iNumBytes;
		return buffer;
		}
		
		/**
	* @return the number of bytes held in the buffer (NOT the number left to be read)
	*/
	public int getLength() {
		if ( Data == null ) return 0;
		return Data.Length;
	}

	/**
	* Sets the position in the stream (next read for get* methods).
	* @param newPos the new position
	*/
	public void setPosition( int newPos ) {
		// Position may equal the length, which puts the cursor at the end for the next write or
		// read.
		if ( newPos < 0 || newPos > Data.Length ) 
			throw new TORBERAException("attempted to set _data position to invalid value");
		
		Position = newPos;
	}

	/**
	* @return the current position in the stream (the next read using get* methods will begin at this position)
	*/
	public int getPosition() { return Position; }
	
	/// <summary>
	/// Allocates a new buffer of the given size
	/// </summary>
	/// <param name="bufferSize">The size of the buffer to create</param>
	public void allocate( int bufferSize ) {
		try {
			Data = new byte[bufferSize];
		} catch ( OutOfMemoryException e ) {
			Console.WriteLine("OutOfMemory allocating " + bufferSize + " bytes" );
			throw e;
		}
	}
	
	/// <summary>
	/// Writes a byte at the current position and advances the stream pointer
	/// </summary>
	/// <param name="p_byValue">The value to write to the stream</param>
	public void writeByte(byte p_byValue) {
		Data[Position++] = p_byValue;
	}
	
	/// <summary>
	/// Sets the stream pointer at a specific position and writes a byte there. Cursor stays at its original position.
	/// </summary>
	/// <param name="p_iPosition">The number of bytes from the beginning of the stream (starting at 0)</param>
	/// <param name="p_byValue">The value to be set at this position</param>
	public void writeByteAt( int p_iPosition, byte p_byValue ) {
		// The cursor is restored after the write, so callers can patch earlier fields, such as
		// table offsets.
		int iSavedPos = Position;
		Position = p_iPosition;
		this.writeByte( p_byValue );
		Position = iSavedPos;
	}

	/**
	 * Writes a 16-bit integer to the array.
	 * 
	 * @param v the 16-bit integer to write.
	 */
	public void writeUInt16(int v) {
	// High byte first. Only the low 16 bits of v are written.
	byte highByte = (byte) ( (v >> 8) & 0xFF);
	byte lowByte = (byte) ( (v) & 0xFF);
		this.writeByte( highByte );
		this.writeByte( lowByte );
	}

	/**
	 * Writes a 16-bit integer to the array at a given position.
	 * @param p_iPosition the position to write the value to
	 * @param v the 16-bit integer to write.
	 */
	public void writeUInt16At( int p_iPosition, int v) {
	int save = Position;
	Position = p_iPosition;
	
	byte highByte = (byte) ( ( v >> 8) & 0xFF);
	byte lowByte = (byte) ( ( v ) & 0xFF);
		this.writeByte( highByte );
		this.writeByte( lowByte );
		Position = save;
	}
		
	
	/**
	 * Writes a 32-bit integer to the array.
	 * @param v the 32-bit integer to write.
	 */
	public void writeUInt32(int v) {
	byte byte3 = (byte) ( ( v >> 24) & 0xFF);
	byte byte2 = (byte) ( ( v >> 16) & 0xFF);
	byte byte1 = (byte) ( ( v >>  8) & 0xFF);
	byte byte0 = (byte) ( ( v >>  0) & 0xFF);
		this.writeByte( byte3 );
		this.writeByte( byte2 );
		this.writeByte( byte1 );
		this.writeByte( byte0 );
	}

	/**
	 * Writes a 32-bit integer to the array at a given position.
	 * @param p_iPosition the position to write the value to
	 * @param v the 32-bit integer to write
	 */
	public void writeUInt32At( int p_iPosition, int v ) {
		int save = Position;
		Position = p_iPosition;

		this.writeUInt32( v );
		Position = save;
	}

	/**
	* Writes a String to the array.
	* @param p_strValue the String to write.
	*/
	public void writeAscii(String p_strValue) {
	try {
			// Each character becomes one ASCII byte. If the write fails, the exception is
			// swallowed and the cursor does not move.
			System.Text.Encoding.ASCII.GetBytes(p_strValue, 0, p_strValue.Length, Data, Position );
			Position += p_strValue.Length;
	} catch (System.Exception ) {
	}
	}

	/**
	 * Writes a String to the array at a given position.
	 * @param p_iPosition the position to write the value to
	 * @param p_strValue the String to write.
	 */
	public void writeAsciiAt( int p_iPosition, String p_strValue) {
	int save = Position;
	Position = p_iPosition;
	this.writeAscii( p_strValue );
	Position = save;
	}
	
	public void padToFourBytes() {
		// For example, a position of 9 gives 3 zero bytes, and 12 gives 0.
		int paddings = (4 - Position % 4) % 4;
		for (int i = 0; i < paddings; i ++ ) {
			this.writeByte( (byte)0 );
		}
	}
	
	}
