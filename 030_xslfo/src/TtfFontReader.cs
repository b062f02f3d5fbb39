/*
 * Parses a big-endian TrueType font held in one byte array, and can also write a font into such an
 * array; reads and writes share a single cursor, position. ReadTableDirectory must run first,
 * because the table readers seek through TableDirectory. The glyph count from ReadMaxp and the
 * advanceWidth from ReadHhea size the NamedRecord array that ReadHmtx builds. ReadCmap, ReadLoca
 * and ReadPost then fill such an array, and ReadLoca also needs the Leading value set by ReadHead.
 * For output, AllocateData sizes the buffer, the Write methods fill it, and Register and
 * Unregister pass the reader to the directory for checksums and table writing.
 */
using xslfo;
internal class TtfFontReader : System.ICloneable {
  /// <summary>
  /// Whole font image: Load fills it for reading and AllocateData creates it for writing, and
  /// position indexes it in both cases.
  /// </summary>
  private byte[] data = null;

  private string filePath;

  /// <summary>
  /// Per-glyph records created by ReadHmtx; ReadCmap, ReadLoca and ReadPost add to them when the
  /// array is passed back in.
  /// </summary>
  private NamedRecord[] glyphs;

  public TtfTableDirectory TableDirectory;

  /// <summary>
  /// Shared cursor; the ...At methods save and restore it, while the other Read and Write methods
  /// leave it where they stopped.
  /// </summary>
  private int position;

  private FontMetrics2 head;

  private LocaTable loca;

  private StringHolder nameTable;

  private GlyphTableEntry hhea;

  private Os2Table pclt;

  private NumericHolder post;

  private HorizontalMetrics os2;

  private bool loaded = false;

  public TtfFontReader() {
  }

  public void SetLoaded( bool value ) {
      loaded = value;
  }

  public bool IsLoaded() {
      return loaded;
  }

  public NamedRecord[] GetGlyphMetrics() {
      return glyphs;
  }

  public StringHolder GetNameTable() {
      return nameTable;
  }

  public LocaTable GetLocaTable() {
      return loca;
  }

  public NumericHolder GetPostTable() {
      return post;
  }

  /// <summary>
  /// Before ReadHead has run, the value comes back unchanged; after that, the head table's
  /// ToThousandths does the conversion.
  /// </summary>
  public int MapCharCode( int value ) {
      if ( head != null ) {
          return ( head.ToThousandths( value ));
      }
      return ( value );
  }

  public byte[] GetData() {
      return ( data );
  }

  public TtfTable FindTable( string name ) {
      // Returns null rather than throwing when no directory has been read or created yet.
      if ( TableDirectory == null) {
          return ( null );
      }
      return ( TableDirectory.FindTable( name ));
  }

  public FontMetrics2 GetHeadTable() {
      return ( head );
  }

  public GlyphTableEntry GetHheaTable() {
      return ( hhea );
  }

  public void AllocateData( int size ) {
      try {
          data = new byte[size];
      } catch ( System.OutOfMemoryException ) {
          System.Console.WriteLine( "OutOfMemory allocating " + size + " bytes" );throw;
      }
  }

  public int GetDataLength() {
      if (data == null) {
          return ( 0 );
      }
      return ( data.Length );
  }

  public void SeekTo( int newPosition ) {
      // A position equal to data.Length is accepted and marks the end of the buffer; a later read
      // from there fails in NextByte. Data must already be loaded or allocated.
      if ( newPosition < 0 || newPosition > data.Length ) {
          throw new torbera.exceptions.TORBERAException( "attempted to set data position to invalid value" );
      }

      position = newPosition;
  }

  public int GetPosition() {
      return ( position );
  }

  public void WriteVersion() {
      // Writes the bytes 00 01 00 00, the 16.16 fixed value 1.0, at the cursor.
      this.WriteByte( (byte)0 ); this.WriteByte( (byte)1 ); this.WriteByte( (byte)0 ); this.WriteByte( (byte)0 );
  }

  public void WriteByte( byte value ) {
      // No bounds check here: writing past the buffer throws IndexOutOfRangeException, and
      // position is not advanced.
      data[position] = value;
      position++;
  }

  public void WriteByteAt( int at, byte value )
           {
      // The ...At writers save the cursor, write at the given offset and then restore it, so an
      // earlier field can be patched without disturbing sequential output.
      int saved = position;
      position = at;
      this.WriteByte( value );
      position = saved;
  }

  public void WriteUInt16( int value )
           {
      // Big-endian: 0x1234 is written as 0x12 then 0x34, and any bits above the low 16 are
      // dropped.
      byte high = (byte)( value >> 8 & 255 );
      byte low = (byte)( value & 255);
      this.WriteByte( high );
      this.WriteByte( low );
  }

  public void WriteUInt16At( int at, int value )
           {
      int saved = position;
      position = at;
      this.WriteUInt16( value );
      position = saved;
  }

  public void WriteUInt32( int value )
           {
      // Most significant byte first, so 0x00010000 is written as 00 01 00 00.
      byte b1 = (byte)( value >> 24 & 255 );
      byte b2 = (byte)( value >> 16 & 255 );
      byte b3 = (byte)( value >> 8 & 255 );
      byte b4 = (byte)( value & 255 );
      this.WriteByte( b1 );
      this.WriteByte( b2 );
      this.WriteByte( b3 );
      this.WriteByte( b4 );
  }

  public void WriteUInt32At( int at, int value )
           {
      int saved = position;
      position = at;
      this.WriteUInt32( value );
      position = saved;
  }

  public void WriteAscii( string text ) {
      // Encoding.ASCII replaces non-ASCII characters with '?', which keeps one byte per character,
      // so advancing by text.Length matches the bytes written; the call throws if the buffer lacks
      // room.
      System.Text.Encoding.ASCII.GetBytes( text, 0,
                  text.Length, data, position );
      position += text.Length;
  }

  public void WriteAsciiAt( int at, string text ) {
      int saved = position;
      position = at;
      this.WriteAscii( text );
      position = saved;
  }

  public void PadTo4() {
      // Writes zeros up to the next multiple of four. At position 13, (4 - 1) % 4 = 3 bytes bring
      // it to 16; at position 16 the outer % 4 makes the count 0 instead of 4.
      for ( int padding = ( 4 - position % 4 ) % 4, i = 0; i < padding; i++ ) {
          this.WriteByte( (byte)0 );
      }
  }

  public string GetFilePath() {
      return filePath;
  }

  public void Load( string path ) {
      filePath = path;
      try {
          System.IO.Stream stream = new System.IO.FileStream( path, System.IO.FileMode.Open, System.IO.FileAccess.Read );
          try {
          // The whole file is read into memory, and the cursor is reset so parsing starts at the
          // font header.
          data = new byte[(int)stream.Length];
          stream.Read( data, 0, data.Length );
          position = 0;
          } finally {
          stream.Close();
          }
      } catch ( System.Exception e ) {
          // Any failure, including a missing file, is logged and then rethrown wrapped in
          // TORBERAException.
          torbera.logging.Logger.getLogger().warning( e );
          throw new torbera.exceptions.TORBERAException( e );
      }
  }

  public TtfTableDirectory ReadTableDirectory() {
      TableDirectory = new TtfTableDirectory();
      position = 0;
      // Skips the 4-byte version. The header then holds a count and three 16-bit values, 12 bytes
      // in all, which matches GetDirectoryEnd.
      position += 4;
      TableDirectory.SetCount( this.ReadUInt16() );
      TableDirectory.length = this.ReadUInt16();
      TableDirectory.checksum = this.ReadUInt16();
      TableDirectory.offset = this.ReadUInt16();
      // Each entry is 16 bytes: a 4-byte ASCII tag followed by checksum, length and offset as
      // 32-bit values.
      for ( int i = 0; i < TableDirectory.GetCount(); i++ ) {
          byte[] tagBytes = new byte[4];
          int j;
          for ( j = 0; j < tagBytes.Length; j++ ) {
              tagBytes[j] = this.NextByte();
          }
          string tag = new string( System.Text.Encoding.ASCII.GetChars( tagBytes ) );
          // Registers the tag in the directory created above, so entries from any earlier
          // directory are not carried over.
          TtfTable table = this.GetOrCreateTable( tag );
          table.SetName( tag );
          table.SetChecksum( this.ReadULong() );
          table.SetLength( this.ReadULong() );
          table.SetOffset( this.ReadULong() );
      }
      return ( TableDirectory );
  }

  private byte ReadByte() {
      byte value = this.NextByte();
      return ( value );
  }

  /// <summary>
  /// Big-endian unsigned 16-bit read, giving a result from 0 to 65535.
  /// </summary>
  public int ReadUInt16() {
      int high = this.ReadUnsignedByte();
      int low = this.ReadUnsignedByte();
      return ( ( high << 8 ) + low );
  }

  public int ReadUInt16At( int at ) {
      // Reads at an absolute offset and restores the cursor afterwards; NextByte still checks the
      // bounds.
      int saved = position;
      position = at;
      int high = this.ReadUnsignedByte();
      int low = this.ReadUnsignedByte();
      position = saved;
      return ( ( high << 8 ) + low );
  }

  private int ReadUFWord() {
      return ( this.ReadUInt16() );
  }

  public short ReadInt16() {
      int high = this.ReadUnsignedByte();
      int low = this.ReadUnsignedByte();
      // The cast to short reinterprets the value as two's complement: bytes FF FE give 65534,
      // which becomes -2.
      short value = (short)( ( high << 8 ) + low );
      return ( value );
  }

  public short ReadInt16At( int at ) {
      int saved = position;
      position = at;
      int high = this.ReadUnsignedByte();
      int low = this.ReadUnsignedByte();
      short value = (short)( ( high << 8 ) + low );
      position = saved;
      return ( value );
  }

  private long ReadULong() {
      // Returned as a long so that values above 2^31 stay positive: FF FF FF FF gives 4294967295.
      // ReadUInt32 computes the same result.
      long value = this.ReadUnsignedByte();
      value = ( value << 8 ) + this.ReadUnsignedByte();
      value = ( value << 8 ) + this.ReadUnsignedByte();
      value = ( value << 8 ) + this.ReadUnsignedByte();
      return ( value );
  }

  public long ReadUInt32() {
      long value = this.ReadUnsignedByte();
      value = ( value << 8 ) + this.ReadUnsignedByte();
      value = ( value << 8 ) + this.ReadUnsignedByte();
      value = ( value << 8 ) + this.ReadUnsignedByte();
      return ( value );
  }

  private byte NextByte() {
      // Bounds check behind all byte-by-byte reads: it throws once the cursor reaches the end of
      // data, leaving position unchanged.
      if ( position >= data.Length ) {
          throw new torbera.exceptions.TORBERAException( "out of data in TTFFileReader::next" );
      }
      return ( data[position++] );
  }

  private int ReadUnsignedByte() {
      byte value = this.NextByte();
      return ( value );
  }

  public HeadTable ReadMaxp() {
      HeadTable maxp = new HeadTable();
      // Each table reader seeks to the value that TableDirectory.GetTableLength returns for its
      // tag and counts fields from there; here it skips 4 bytes and reads the glyph count.
      position = TableDirectory.GetTableLength( "maxp" );
      position += 4;
      maxp.GlyphCount = this.ReadUInt16();
      return ( maxp );
  }

  public FontMetrics2 ReadHead() {
      head = new FontMetrics2();
      // From that point it skips 18 bytes, reads units per em at 18, skips 16 bytes to 36, reads
      // four signed values at 36 to 43 and two unsigned values at 44 to 47, skips 2 and reads the
      // signed format at 50.
      position = TableDirectory.GetTableLength( "head" );
      position += 4;
      position += 4;
      position += 4;
      position += 4;
      position += 2;
      head.SetUnitsPerEm( this.ReadUInt16() );
      position += 8;
      position += 8;
      head.BoundingBoxLeft = this.ReadInt16();
      head.BoundingBoxRight = this.ReadInt16();
      head.BoundingBoxBottom = this.ReadInt16();
      head.BoundingBoxTop = this.ReadInt16();
      head.Ascent = this.ReadUInt16();
      head.Descent = this.ReadUInt16();
      position += 2;
      int locaFormat = this.ReadInt16();
      // Leading records the loca format for ReadLoca: 0 means 16-bit offsets, and any other value
      // means 32-bit offsets.
      if ( locaFormat == 0 ) {
          head.Leading = 0;
      } else {
          head.Leading = 1;
      }
      return ( head );
  }

  public GlyphTableEntry ReadHhea() {
      hhea = new GlyphTableEntry();
      // Skips 4 bytes, reads two signed values at 4 and 6, skips 26 bytes and stores the unsigned
      // value at 34 in advanceWidth, which ReadHmtx uses as a count of paired entries.
      position = TableDirectory.GetTableLength( "hhea" );
      position += 4;
      hhea.leftBearing = this.ReadInt16();
      hhea.rightBearing = this.ReadInt16();
      position += 2;
      position += 2;
      position += 2;
      position += 2;
      position += 2;
      position += 2;
      position += 2;
      position += 2;
      position += 2;
      position += 2;
      position += 2;
      position += 2;
      position += 2;
      hhea.advanceWidth = this.ReadUInt16();
      return ( hhea );
  }

  public NamedRecord[] ReadHmtx( int glyphCount, GlyphTableEntry hheaTable ) {
      position = TableDirectory.GetTableLength( "hmtx" );
      // The array takes the larger of the two counts, so every glyph and every paired entry gets a
      // record.
      int count = System.Math.Max( hheaTable.advanceWidth, glyphCount );
      glyphs = new NamedRecord[count];
      for ( int i = 0; i < glyphs.Length; i++ ) {
          glyphs[i] = new NamedRecord();
      }
      int index = 0;
      // The first advanceWidth entries each hold two unsigned 16-bit values, stored as the first
      // and second index.
      for ( ; index < hheaTable.advanceWidth; index++ ) {
          glyphs[index].SetFirstIndex( this.ReadUFWord());
          glyphs[index].SetSecondIndex( this.ReadUFWord());
      }
      // Glyphs past the paired entries reuse the last entry's first value: with advanceWidth 3 and
      // glyphCount 5, records 3 and 4 copy record 2. With no paired entries they get 0.
      int lastWidth = index > 0 ? glyphs[index - 1].GetFirstIndex() : 0;
      for ( ; index < glyphCount; index++ ) {
          glyphs[index].SetFirstIndex( lastWidth );
      }


      return ( glyphs );
  }

  public CMapHeader ReadCmap( NamedRecord[] glyphRecords, xslfo.collections.GenericMap charToGlyph, xslfo.collections.GenericMap glyphToChar, CellPosition range, int[] widths, xslfo.collections.GenericMap glyphLists ) {
      CMapHeader header = new CMapHeader();

      position = TableDirectory.GetTableLength( "cmap" );
      // Subtable offsets in the encoding records are relative to this start, so it is kept for
      // absoluteOffset.
      header.offset = position;

      position += 2;

      header.tableCount = this.ReadUInt16();
      header.tables = new CMapEncodingRecord[header.tableCount];
      int i;
      // Each encoding record is 8 bytes: platform, encoding, then a 32-bit offset that is stored
      // in subtableFormat.
      for ( i = 0; i < header.tableCount; i++ ) {
          header.tables[i] = new CMapEncodingRecord();
          header.tables[i].platformId = this.ReadUInt16();
          header.tables[i].encodingId = this.ReadUInt16();
          header.tables[i].subtableFormat = (int)this.ReadULong();
          header.tables[i].absoluteOffset = header.tables[i].subtableFormat + header.offset;
      }

      bool foundUnicode = false;
      for ( int j = 0; j < header.tableCount; j++ ) {
          CMapEncodingRecord record = header.tables[j];
          // Only platform 3, encoding 1 records are used, and only format 4 is parsed. Every such
          // record is processed, so later ones add to or overwrite the maps.
          if ( record.platformId == 3 && record.encodingId == 1 ) {
              foundUnicode = true;
              position = record.absoluteOffset;
              int format = this.ReadUInt16();
              if ( format != 0 && format == 4 ) {
                  this.ReadCmapFormat4( glyphRecords, charToGlyph, glyphToChar, range, widths, glyphLists );
              }
          }
      }

      // A 3/1 record counts as found even when its format is not 4; in that case nothing is mapped
      // and no exception is thrown.
      if ( !foundUnicode ) {
          throw new torbera.exceptions.TORBERAException( "font file does not have a unicode mapping" );
      }
      return ( header );
  }

  public xslfo.collections.GenericMap ReadWidths() {
      // Unlike the table readers, this does not seek. It skips 4 bytes from the current cursor and
      // reads the next 256 bytes as values keyed 0 to 255, so the caller must position the cursor
      // first.
      xslfo.collections.GenericMap widths = new xslfo.collections.GenericMap();

      position += 2;
      position += 2;

      for ( int i = 0; i < 256; i++ ) {
          widths[i] = this.ReadUnsignedByte();
      }
      return ( widths );
  }

  private void SetGlyphIndex( NamedRecord[] glyphRecords, int glyphIndex, int charCode ) {
      // Glyph indexes outside the record array are ignored, while glyph 0 is accepted.
      if ( glyphIndex >= 0 && glyphIndex < glyphRecords.Length ) {
          glyphRecords[glyphIndex].AddValue( charCode );
          return;
      }
  }

  private void ApplyWidths( NamedRecord[] glyphRecords, int[] widths, xslfo.collections.GenericMap glyphLists, int glyphIndex, int charCode ) {
      // glyphLists maps a character code to a list of positions in widths, and each position
      // receives the glyph record's first value from ReadHmtx. A null lookup, glyph 0 or an
      // out-of-range glyph leaves widths untouched.
      VisitableList list = (VisitableList)glyphLists[charCode];
      if ( list != null) {
          System.Collections.IEnumerator it = list.GetEnumerator();
          while ( it.MoveNext()) {
              int index = IntConverter.ToInt( it.Current );
              if ( glyphIndex > 0 && glyphIndex < glyphRecords.Length ) {
                  widths[index] = glyphRecords[glyphIndex].GetFirstIndex();
              }
          }
      }
  }

  private void ReadCmapFormat4( NamedRecord[] glyphRecords, xslfo.collections.GenericMap charToGlyph, xslfo.collections.GenericMap glyphToChar, CellPosition range, int[] widths, xslfo.collections.GenericMap glyphLists ) {
      // ReadCmap has already consumed the format word. Next come the length, a skipped 16-bit
      // field, segCountX2, and three 16-bit values that are read and discarded.
      int length = this.ReadUInt16();
      position += 2;
      int segCountX2 = this.ReadUInt16();
      this.ReadUInt16();
      this.ReadUInt16();
      this.ReadUInt16();

      int segCount = segCountX2 / 2;
      // The glyph id array holds whatever remains after the 16 header bytes and four 2-byte arrays
      // of segCount entries: length 64 with segCount 4 gives (64 - 48) / 2 = 8, and a too-short
      // length gives 0.
      int glyphIdCount = System.Math.Max( 0, ( length - ( 16 + 8 * segCount )) / 2 );
      int[] endCodes = new int[segCount];
      int[] startCodes = new int[segCount];
      int[] idDeltas = new int[segCount];
      int[] idRangeOffsets = new int[segCount];
      int[] glyphIds = new int[glyphIdCount];

      int i;
      for ( i = 0; i < segCount; i++ ) {
          endCodes[i] = this.ReadUInt16();
      }
      // Skips the 2-byte pad between the end code and start code arrays.
      position += 2;

      int j;
      for ( j = 0; j < segCount; j++ ) {
          startCodes[j] = this.ReadUInt16();
      }

      int k;
      for ( k = 0; k < segCount; k++ ) {
          idDeltas[k] = this.ReadUInt16();
      }

      // Address of the first idRangeOffset entry, needed because each offset is measured from its
      // own entry.
      int rangeOffsetStart = position;
      for (int m = 0; m < segCount; m++) {
          idRangeOffsets[m] = this.ReadUInt16();
      }

      for ( int g = 0; g < glyphIdCount; g++ ) {
          glyphIds[g] = this.ReadUInt16();
      }

      for ( int segment = 0; segment < segCount; segment++ ) {
          for ( int code = startCodes[segment]; code <= endCodes[segment]; code++ ) {
              if ( code != 65535 ) {
                  // range.Row is raised to any code below 256 that exceeds it, and range.Column
                  // takes the lowest code seen, with -1 meaning none yet.
                  if ( code < 256 && code > range.Row ) {
                      range.Row = code;
                  }
                  if ( range.Column == -1 || code < range.Column ) {
                      range.Column = code;
                  }

                  int glyphIndex;
                  if ( idRangeOffsets[segment] != 0 ) {
                      int startCode = startCodes[segment];
                      int delta = code - startCode;
                      int offsetBase = rangeOffsetStart + 2 * segment;
                      // The address is offset + 2 * (code - startCode) + the address of this
                      // segment's offset entry. With entries starting at 100, segment 1, offset 10
                      // and code startCode + 3, that is 10 + 6 + 102 = 118. Moving the cursor here
                      // means it no longer follows the subtable.
                      int glyphPosition = idRangeOffsets[segment] + delta * 2 + offsetBase;
                      position = glyphPosition;
                      int glyphId = this.ReadUInt16();
                      // A zero glyph id stays 0; otherwise idDelta is added modulo 65536.
                      if ( glyphId == 0 ) {
                          glyphIndex = 0;
                      } else {
                          glyphIndex = ( glyphId + idDeltas[segment] ) % 65536;
                      }
                  } else {
                      // Addition binds tighter than &, so this is (code + idDelta) & 65535. Since
                      // idDelta is read unsigned, 65507 acts as -29: code 65 gives 65572 & 65535 =
                      // 36.
                      glyphIndex = code + idDeltas[segment] & 65535;
                  }
                  // Both maps are written for each code; when several codes share a glyph,
                  // glyphToChar keeps the last code visited.
                  charToGlyph[code] = glyphIndex;
                  glyphToChar[glyphIndex] = code;
                  this.SetGlyphIndex( glyphRecords, glyphIndex, code );
                  this.ApplyWidths( glyphRecords, widths, glyphLists, glyphIndex, code );
              }
          }
      }
  }

  public HorizontalMetrics ReadOs2() {
      os2 = new HorizontalMetrics();

      // Flag ends up true whether or not the table exists.
      if ( !TableDirectory.HasTable( "OS/2" ) ) {
          os2.Flag = true;
      } else {
          position = TableDirectory.GetTableLength( "OS/2" );

          // Skips 8 bytes, then reads eleven signed 16-bit values, keeping the fifth in Offset and
          // the ninth to eleventh in EndColumn, Span and StartColumn.
          position += 2;
          position += 2;
          position += 2;
          position += 2;
          this.ReadInt16();
          os2.Flag = true;
          this.ReadInt16();
          this.ReadInt16();
          this.ReadInt16();
          os2.Offset = this.ReadInt16();
          this.ReadInt16();
          this.ReadInt16();
          this.ReadInt16();
          os2.EndColumn = this.ReadInt16();
          os2.Span = this.ReadInt16();
          os2.StartColumn = this.ReadInt16();
      }

      return ( os2 );
  }

  public void ReadLoca( NamedRecord[] glyphRecords, int glyphCount, FontMetrics2 headTable ) {
      position = TableDirectory.GetTableLength( "loca" );

          int offset;
          // Reads glyphCount + 1 offsets, and the extra final one goes into a new LocaTable.
          int end = glyphCount + 1;
          int index = 0;

          while ( index < end) {
              // With Leading 1 the offsets are 32-bit; otherwise 16-bit values are doubled, so a
              // stored 64 becomes 128.
              if ( headTable.Leading == 1 ) {
                  offset = (int)this.ReadULong();
              } else {
                  offset = this.ReadUInt16();
                  offset *= 2;
              }

              if (index < glyphCount) {
                  // Records beyond the array are skipped, but their offsets are still read so the
                  // cursor stays in step.
                  if ( index < glyphRecords.Length ) {
                      glyphRecords[index].SetWeight( offset );
                  }
              } else {
                  loca = new LocaTable();
                  loca.setValue( offset );
              }

              index++;
          }
  }

  public StringHolder ReadName() {
      nameTable = new StringHolder();

      position = TableDirectory.GetTableLength( "name" );

      // String offsets are relative to the table start, so that start is remembered.
      int start = position;
      position += 2;
      int count = this.ReadUInt16();
      int stringOffset = this.ReadUInt16();

      bool found = false;

      int i = 0;
      // Each record is 12 bytes of six 16-bit fields. The scan stops at the first name id 6 and
      // leaves Value as it was if no such record exists.
      while ( !found && i < count ) {
          int platformId = this.ReadUInt16();
          int encodingId = this.ReadUInt16();
          int languageId = this.ReadUInt16();

          int nameId = this.ReadUInt16();
          int length = this.ReadUInt16();
          int offset = this.ReadUInt16();

          if ( nameId == 6 ) {
              position = start + stringOffset + offset;
              // Platforms 0 and 3 store two-byte big-endian characters; other platforms are
              // decoded as ASCII.
              if ( platformId == 0 || platformId == 3 ) {
                  nameTable.Value = this.ReadUnicodeString( length );
              } else {
                  nameTable.Value = this.ReadAsciiString( length );
              }
              found = true;
          }
          i++;
      }


      return ( nameTable );
  }

  public Os2Table ReadPclt() {

      // Without a PCLT table the current pclt is returned unchanged, which is null unless an
      // earlier call set it.
      if ( !TableDirectory.HasTable( "PCLT" ) ) {
          return ( pclt );
      }

      pclt = new Os2Table();
      position = TableDirectory.GetTableLength( "PCLT" );

      // Skips 10 bytes, reads Width at 10, skips 4, reads Height at 16, skips 34 bytes and reads
      // one byte at 52 into Packed.
      position += 4;
      position += 4;
      position += 2;

      pclt.Width = this.ReadUInt16();
      position += 2;
      position += 2;
      pclt.Height = this.ReadUInt16();
      position += 2;
      position += 16;
      position += 8;
      position += 6;
      position += 1;
      position += 1;

      pclt.Packed = this.ReadByte();

      return ( pclt );
  }

  public Os2Table GetPcltTable() {
      return ( pclt );
  }

  public NumericHolder ReadPost( NamedRecord[] glyphRecords ) {
      post = new NumericHolder();
      position = TableDirectory.GetTableLength( "post" );

      // The header is a 32-bit version, a 16.16 fixed value, two signed 16-bit values and a 32-bit
      // value, followed by 16 skipped bytes, which leaves the cursor 32 bytes in.
      long version = this.ReadUInt32();
      post.Value = this.ReadFixed();
      post.LeadingBits = this.ReadInt16();
      post.TrailingBits = this.ReadInt16();

      post.RawBits = this.ReadULong();
      position += 4;
      position += 4;
      position += 4;
      position += 4;

      // 65536 is version 1.0: glyphs take standard names by position, up to the length of
      // whichever array is shorter. Versions other than 1.0 and 2.0 set no names.
      if ( version == 65536 ) {
          for ( int i = 0; i < StandardGlyphNames.Names.Length && i < glyphRecords.Length; i++ ) {
              glyphRecords[i].SetName( StandardGlyphNames.Names[i] );
          }
      } else if ( version == 131072 ) {
          // Version 2.0 holds a glyph count, one 16-bit name index per glyph, then length-prefixed
          // ASCII strings, one for each index above 257.
          int glyphCount = this.ReadUInt16();

          int[] nameIndexes = new int[glyphCount];
          int customCount = 0;
          int j;
          for (j = 0; j < glyphCount; j++) {
              nameIndexes[j] = this.ReadUInt16();
              if ( nameIndexes[j] > 257 ) {
                  customCount++;
              }
          }

          string[] customNames = new string[customCount];
          for ( int k = 0; k < customNames.Length; k++ ) {
              int length = this.ReadUnsignedByte();
              customNames[k] = this.ReadAsciiString( length );
          }
          for ( int g = 0; g < glyphCount; g++ ) {
              int nameIndex = nameIndexes[g];
              // Indexes 0 to 257 select a standard name and 258 to 32767 select a custom string,
              // so 260 gives customNames[2]. A custom index past the strings read, or any glyph
              // beyond glyphRecords, is left unnamed.
              if ( nameIndex >= 0 && nameIndex <= 257 && g < glyphRecords.Length ) {
                  glyphRecords[g].SetName( StandardGlyphNames.Names[nameIndex] );
              } else if ( nameIndex <= 32767 && g < glyphRecords.Length ) {
                  nameIndex -= 258;
                  if ( nameIndex < customNames.Length ) {
                      glyphRecords[g].SetName( customNames[nameIndex] );
                  }
              }
          }
      }

      return ( post );
  }

  private double ReadFixed() {
      // A 16.16 value: the signed whole part plus fraction / 65536, so 0001 8000 gives 1.5 and
      // FFFF 8000 gives -0.5.
      int whole = this.ReadInt16();
      int fraction = this.ReadUInt16();
      return ( whole + fraction / 65536.0 );
  }

  private string ReadUnicodeString( int length ) {

      // Throws before copying anything if the requested bytes do not all lie within data.
      if ( length < 0 || position < 0 || position > data.Length - length ) {
          throw new torbera.exceptions.TORBERAException( "out of data in TTFFileReader::next" );
      }
      byte[] bytes = new byte[length];
      System.Array.Copy( data, position, bytes, 0, length );
      position += length;

      char[] chars = new char[length / 2];
      int index = 0;
      int i;
      char c;
      for ( i = 0; i < length / 2; i++ ) {
          // Each character is the high byte then the low byte, because C# evaluates operands left
          // to right: 00 41 gives 'A'. An odd trailing byte is dropped.
          c = (char)( ( bytes[index++] << 8 ) + bytes[index++] );
          chars[i] = c;
      }
      string text = new string( chars );
      return ( text );
  }

  private string ReadAsciiString( int length ) {

      if ( length < 0 || position < 0 || position > data.Length - length ) {
          throw new torbera.exceptions.TORBERAException( "out of data in TTFFileReader::next" );
      }
      byte[] bytes = new byte[length];
      System.Array.Copy( data, position, bytes, 0, length );
      position += length;

      string text = new string( System.Text.Encoding.ASCII.GetChars( bytes ) );
      return ( text );
  }

  public KernTable ReadKern() {
      KernTable kern = new KernTable();

      position = TableDirectory.GetTableLength( "kern" );

      // Skips the 2-byte version; the subtable count follows.
      position += 2;

      kern.SubtableCount = this.ReadUInt16();

      kern.Subtables = new KernSubtable[kern.SubtableCount];

      int[] dataStarts = new int[kern.Subtables.Length];
      // The first pass reads each 6-byte subtable header, remembers where its data starts, and
      // jumps by the subtable's Length to the next header.
      for ( int i = 0; i < kern.Subtables.Length; i++ ) {
          kern.Subtables[i] = new KernSubtable();
          int subtableStart = position;

          kern.Subtables[i].Version = this.ReadUInt16();
          kern.Subtables[i].Length = this.ReadUInt16();
          kern.Subtables[i].Coverage = this.ReadUInt16();
          dataStarts[i] = position;
          position = subtableStart + kern.Subtables[i].Length;
      }

      for ( int j = 0; j < kern.Subtables.Length; j++ ) {
          KernSubtable subtable = kern.Subtables[j];
          position = dataStarts[j];
          // The second pass parses only subtables whose GetFormat returns 0. It reads the pair
          // count, skips 6 bytes, then stores pairs flat as left, right and signed value, so pair
          // 2 occupies Pairs[6] to Pairs[8].
          if ( subtable.GetFormat() == 0 ) {
              subtable.PairCount = this.ReadUInt16();
              position += 2;
              position += 2;
              position += 2;
              subtable.AllocatePairs( subtable.PairCount );
              for ( int k = 0; k < subtable.PairCount; k++ ) {
                  int index = k * 3;
                  subtable.Pairs[index] = this.ReadUInt16();
                  subtable.Pairs[index + 1] = this.ReadUInt16();
                  subtable.Pairs[index + 2] = this.ReadFWord();
              }
          }
      }

      return ( kern );
  }

  private int ReadFWord() {
      return ( this.ReadInt16());
  }

  public TtfTable GetTable( string name ) {
      // Unlike FindTable, this assumes TableDirectory is already set.
      return ( TableDirectory.FindTable( name ));
  }

  public TtfTable GetOrCreateTable( string name ) {

      // Creates the directory on first use, so tables can be added without calling
      // ReadTableDirectory.
      if ( TableDirectory == null) {
          TableDirectory = new TtfTableDirectory();
      }
      return ( TableDirectory.AddTable( name ));
  }

  public void SeekAfterDirectory() {
      position = this.GetDirectoryEnd();
  }

  public int GetDirectoryEnd() {
      // A 12-byte header plus 16 bytes per entry, so 10 tables give 172.
      int end = 12;

      end += TableDirectory.GetCount() * 16;

      return ( end );
  }

  public void CopyFrom( TtfFontReader source, int offset, int length ) {
      // Copies raw bytes from another reader's buffer into this one at the cursor and then
      // advances; Array.Copy throws if either range is out of bounds.
      System.Array.Copy( source.data, offset, data, position, length );
      position += length;
  }

  public int GetTableCount() {
      if ( TableDirectory != null) {
          return ( TableDirectory.GetTableCount());
      }
      return ( 0 );
  }

  public void Register() {
      if ( TableDirectory != null) {
          // Passes this reader to the directory's ComputeChecksums, and does nothing while no
          // directory exists.
          TableDirectory.ComputeChecksums( this );
      }
  }

  public long ComputeChecksum( int start, int length ) {
      long sum = 0;
      // Sums big-endian 32-bit words, wrapping at 2^32, so FFFFFFFF plus 00000002 becomes 1. It
      // reads whole words, so data must reach the next multiple of four beyond start + length.
      for ( int i = 0; i < length; i += 4 ) {
          long word = (long)data[start + i] << 24;
          word += data[start + i + 1] << 16;
          word += data[start + i + 2] << 8;
          word += data[start + i + 3];

          sum += word;

          if ( sum > 4294967295L ) {
              sum -= 4294967296L ;
          }
      }
      return sum;
  }

  public void Unregister() {
      if ( TableDirectory != null) {
          // Passes this reader to the directory's WriteTables, and does nothing while no directory
          // exists.
          TableDirectory.WriteTables( this );
      }
  }

  public object Clone() {
      try {
          // MemberwiseClone shares data and the other table objects with the original. head and
          // loca are cloned, and glyphs gets a new array holding the same NamedRecord references.
          TtfFontReader copy = (TtfFontReader)base.MemberwiseClone();
          copy.head = (FontMetrics2)head.Clone();
          copy.loca = (LocaTable)loca.Clone();
          copy.glyphs = new NamedRecord[glyphs.Length];
          System.Array.Copy( glyphs, 0, copy.glyphs, 0, glyphs.Length );


          return ( copy);
      } catch ( System.Exception e ) {
          // head, loca and glyphs must all be set; if one is null, the exception thrown inside the
          // try comes out wrapped in TORBERAException.
          throw new torbera.exceptions.TORBERAException( e );
      }
  }
}
