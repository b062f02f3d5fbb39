using System;
using System.IO;
using System.Text;

namespace Ralsanex.Protocol.Services.Persistency
{
	/// <summary>
	/// ValidFileAccess saves/loads to given filename.
	/// There are differences in normal file access:
	/// - Hidden Files, eg. NTFS file attributes
	/// - support of create/overwrite flags
	/// - reading from non-existent file doesn't fail
	/// </summary>
	public class ValidFileAccess : System.MarshalByRefObject
    {
		private string	m_strFilename = string.Empty;	// holds file to open
		private bool	m_bCrcCheck = false;			// checks buffer content against stored crc value
		// those options have to be defined extra, because NTFS file attributes
		// would have to be set/reset after every file access
	    private bool	m_bHidden = false;				// hides file after saving
		private bool	m_bOverwrite=false;				// determines if file should be overwritten, if it exists
		private bool	m_bCreate=false;				// determines if file should be created, if it doesn't exists

		/// <summary>
		/// constructor without parameters
		/// </summary>
		public ValidFileAccess()
		{
			
		}
		/// <summary>
		/// Sets filename to store or load information
		/// </summary>
		public string FileName
		{
			set { m_strFilename = value; }
		}
		/// <summary>
		/// Sets file options to save / load check and 
		/// hidden options.
		/// </summary>
		/// <param name="bCrcCheck">true, if buffer should be checked or crc calculated while storing</param>
		/// <param name="bHidden">true, if the file attribute hidden should be set after saving</param>
		/// <param name="bOverwrite">true, for overwriting file if it already exists</param>
		/// <param name="bCreate">true, if file shoudl be created if it doesn~t exist</param>
		public void SetFileOptions( bool bCrcCheck, bool bHidden, bool bOverwrite, bool bCreate )
		{
			m_bCrcCheck = bCrcCheck;
			m_bHidden = bHidden;
			m_bOverwrite = bOverwrite;
			m_bCreate = bCreate;
		}
		/// <summary>
		/// Saves buffer content to named file
		/// </summary>
		/// <param name="filename">name of file to open</param>
		/// <param name="fileContents">content to store in file</param>
		public void Save(string filename, string fileContents )
		{
			m_strFilename = filename;

			// The helper forces checksum, overwrite and create, and turns hidden off, overriding
			// any earlier options.
			this.SetFileOptions( true, false, true, true );
			Save( fileContents );
		}
		/// <summary>
		/// Saves the given buffer to a file defined by filename set previously.
		/// Use optional setFileOptions to create, overwrite or append the file
		/// </summary>
		/// <param name="bstrBuffer">content to store in file</param>
		public void Save( string bstrBuffer)
		{
			FileStream fs = null;
			FileMode	fileMode = FileMode.Create;
			FileAccess	fileAccess = FileAccess.Write;
			FileShare	fileShare = FileShare.None;

			// specify how existing file should be reated
			if( this.m_bCreate && this.m_bOverwrite )
			{
				fileMode = FileMode.Create;
				if( File.Exists( this.m_strFilename ) )
					fileMode = FileMode.Truncate;
				fileAccess = FileAccess.ReadWrite;
			}
            else if (this.m_bCreate) //> even if not exist, create it.
            {
                fileMode = FileMode.OpenOrCreate;
                fileAccess = FileAccess.ReadWrite;
            }
            else //> not create and not overwrite:
            {
			    fileMode = FileMode.Open;
				fileAccess = FileAccess.ReadWrite;
			}

			// save content to file
			try
			{
				fs = new FileStream( this.m_strFilename, fileMode, fileAccess, fileShare );
				// Without create and overwrite, the seek to the end appends, so the file then
				// carries several checksum trailers.
				fs.Seek( 0, SeekOrigin.End );

				UnicodeEncoding encode = new UnicodeEncoding();

				if( this.m_bCrcCheck )
				{
					uint	crc = 0;
					int x;
					for(x=0; x < bstrBuffer.Length; ++x)
						crc += bstrBuffer[x];
					// CRC check excluding line termination character
					string lineTermChar = "\n";
					crc += lineTermChar[0];
					string lineTermString = string.Format( "\n{0}", crc);
					bstrBuffer += lineTermString;
				}

				fs.Write( encode.GetBytes( bstrBuffer ), 0, encode.GetByteCount( bstrBuffer) );
				fs.Flush();
			}
			finally
			{
				if( fs != null)
					fs.Close();
			}

			// make file System/Hidden if valid has to be hidden
	        if ( this.m_bHidden )
			{
				File.SetAttributes( this.m_strFilename, File.GetAttributes( this.m_strFilename ) | FileAttributes.Hidden );
			}
		}

		/// <summary>
		/// Loads complete file
		/// </summary>
		/// <param name="filename">name of file to load</param>
		public string LoadFile(string filename )
		{
			string retVal = string.Empty;

			this.m_strFilename = filename;
			this.SetFileOptions( true, false, true, true );

			Load( out retVal );

			return retVal;
		}
		/// <summary>
		/// Loads content of filename into given buffer
		/// </summary>
		/// <param name="bstrBuffer">bstrBuffer to store content to</param>
		public void Load(out string bstrBuffer)
		{
			FileMode	fileMode = FileMode.Open;
			FileAccess	fileAccess = FileAccess.Read;
			// FileShare.None makes a concurrent save or load of the same file fail with
			// IOException.
			FileShare	fileShare = FileShare.None;
			FileStream	fs = null;
			string encodedString = string.Empty;

			bstrBuffer = string.Empty;

			// specify how existing file should be reated
			if( this.m_bCreate )
			{
				// Creating on load means a missing file reads as an empty string, and the CRC
				// check below is then skipped.
				fileMode = FileMode.OpenOrCreate;
				fileAccess = FileAccess.ReadWrite;
			}

			try
			{
				fs = new FileStream( this.m_strFilename, fileMode, fileAccess, fileShare );
				fs.Seek(0, SeekOrigin.Begin);
				Byte[] reg = new Byte[fs.Length];

				// read all bytes from file
				for( int i=0; i < fs.Length;++i )
				{
					reg[i] = (byte)fs.ReadByte();
				}
				UnicodeEncoding encode = new UnicodeEncoding();
				// No byte order mark is written or needed; the bytes are read as UTF-16 little
				// endian, the same way Save wrote them.
				encodedString = encode.GetString(reg);
			}
			finally
			{
				if( fs != null)
					fs.Close();
			}

			// CRC shecking code
			if( this.m_bCrcCheck && encodedString.Length > 0 )
			{
				// search for line termination char
				string lineTermChar = "\n";
				// The checksum is the text after the last newline, so newlines inside the content
				// do not confuse the split.
				int lineTermIndex = encodedString.LastIndexOf( lineTermChar );

				try
				{
					// get string from index to file end. Should be LRC
					string lrc = encodedString.Remove( 0, lineTermIndex+1);
					// If the file has no newline, the index is -1 and the whole text is taken as
					// the checksum, which normally fails to parse.
					UInt32 u32CheckSum = Convert.ToUInt32( lrc );

					// remove lrc part from buffer computed
					encodedString = encodedString.Remove( lineTermIndex, encodedString.Length - lineTermIndex);

					UInt32 u32Nominal = 0;
					for(int x=0; x < encodedString.Length; ++x )
						u32Nominal += encodedString[x];
					// The removed newline is added back so the sum matches the one Save computed,
					// which counted it too.
					u32Nominal += lineTermChar[0];

					// CRC check fails
					if( u32Nominal != u32CheckSum )
					{
						throw new IOException("Invalid File or Corrupted");
					}
				}
				catch (FormatException)
				{
					// Error in line length exception
					throw new IOException("Invalid File or Corrupted");
				}
			}
			// provide found file content to bstrBuffer
			bstrBuffer = encodedString;
		}
	}
}
