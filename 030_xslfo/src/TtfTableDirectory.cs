/*
 * Keeps a TrueType font's table entries keyed by name, and computes checksums and writes directory
 * records through a TtfFontReader. AddTable creates entries and refuses a name already present. A
 * missing entry gives null from FindTable, 0 from GetTableOffset, and a TypeNotFoundException from
 * GetTableLength. TtfTable holds one record's name, checksum, length and offset, each narrowed to
 * int when set from a long.
 */
using Logger = torbera.logging.Logger;
using TORBERAException = torbera.exceptions.TORBERAException;

class TtfTableDirectory
{
	private int count;
	public long length;
	public long checksum;
	public long offset;
	private xslfo.collections.GenericMap tables;

	public void SetCount(int value)
	{
		count = value;
	}

	/// <summary>
	/// A count set through SetCount wins unless it is zero. SetCount(0) therefore falls back to the
	/// number of added tables.
	/// </summary>
	public int GetCount()
	{
		if (count != 0)
		{
			return count;
		}
		if (tables != null)
		{
			return tables.Count;
		}
		return 0;
	}

	public bool HasTable(System.String tableName)
	{
		TtfTable entry = FindTable(tableName);
		return !(null == entry);
	}

	public int GetTableLength(System.String tableName)
	{
		TtfTable entry = FindTable(tableName);
		if (entry != null)
		{
			return entry.GetLength();
		}

		Logger.getLogger().fine("Table " + tableName + " not found in true type font file");
		throw new TypeNotFoundException(tableName);
	}
	public int GetTableOffset(System.String tableName)
	{
		TtfTable entry = FindTable(tableName);
		if (entry != null)
		{
			return entry.GetOffset();
		}
		return 0;
	}
	public TtfTable FindTable(System.String tableName)
	{
		// A null name or an empty directory gives null rather than an exception.
		if ((tables == null) || (tableName == null))
		{
			return null;
		}
		return (TtfTable) tables[tableName];
	}

	public TtfTable AddTable(System.String tableName)
	{
		if (tables == null)
		{
			tables = new xslfo.collections.GenericMap();
		}

		if (FindTable(tableName) != null)
		{
			throw new TORBERAException("Attempted to add duplicate " + tableName + " table to TTF header ");
		}

		TtfTable newEntry = new TtfTable(tableName);
		tables[tableName] = newEntry;

		return newEntry;
	}

	public int GetTableCount()
	{
		if (tables == null)
		{
			return 0;
		}

		return tables.Count;
	}

	/// <summary>
	/// Each entry computes its own checksum from the reader, in the order the map enumerates them.
	/// </summary>
	public void ComputeChecksums(TtfFontReader _out)
	{
		if (tables == null)
		{
			return ;
		}

		System.Collections.DictionaryEntry me;

		System.Collections.IDictionaryEnumerator _in = tables.GetEnumerator();
		while (_in.MoveNext())
		{
			me = (System.Collections.DictionaryEntry) _in.Current;
			TtfTable entry = (TtfTable) me.Value;
			entry.ComputeChecksum(_out);
		}
	}

	public void WriteTables(TtfFontReader _out)
	{
		if (tables == null){
			return ;
		}

		// Records are written from byte 12 onward, in map enumeration order. The reader is then
		// returned to its earlier position, so later writes continue where they were.
		int old = _out.GetPosition();
		_out.SeekTo(12);

		System.Collections.DictionaryEntry mea;

		System.Collections.IDictionaryEnumerator _in = tables.GetEnumerator();
		while (_in.MoveNext())
		{
			mea = (System.Collections.DictionaryEntry) _in.Current;
			TtfTable entry = (TtfTable) mea.Value;
			entry.Write(_out);
		}
		_out.SeekTo(old);
	}
}

class TtfTable{
	private System.String name;
	private int checksum;
	private int length;
	private int offset;
	public TtfTable(System.String name)
	{
		this.name = name;
	}

	public TtfTable()
	{
	}

	public void SetName(System.String name)
	{
		this.name = name;
	}

	public int GetChecksum()
	{
		return checksum;
	}

	public System.String GetName()
	{
		return name;
	}

	public int GetOffset()
	{
		return offset;
	}
	public int GetLength()
	{
		return length;
	}

	public void SetLength(long n)
	{
		length = (int) n;
	}
	public void SetOffset(long n)
	{
		offset = (int) n;
	}
	public void SetChecksum(long n)
	{
		checksum = (int) n;
	}
	public void ComputeChecksum(TtfFontReader _out)
	{
		// The offset is raised by its remainder mod 4. For example, offset 10 gives pad 12, while
		// offset 8 stays 8.
		int pad = offset;
		int overlap = offset % 4;
		if (overlap != 0)
		{
			pad += overlap;
		}
		checksum = (int) _out.ComputeChecksum(length, pad);
	}
	/// <summary>
	/// Writes the name as ASCII, then the checksum, length and offset as unsigned 32-bit values, in
	/// that order.
	/// </summary>
	public void Write(TtfFontReader _out)
	{
		_out.WriteAscii(name);
		_out.WriteUInt32(checksum);
		_out.WriteUInt32(length);
		_out.WriteUInt32(offset);
	}
}
