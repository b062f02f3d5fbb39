/*
 * Appends formatted log records to a file through a 1024-byte buffered stream, each followed by
 * Handler.CR, flushing after every record unless built with flushEveryRecord false. I/O failures
 * are rethrown wrapped in TORBERAException. Dispose, close and the finalizer all end the stream,
 * and only the first call does any work.
 */
using System;
using System.IO;
using torbera.exceptions;

namespace torbera.logging
{
	/// <summary> Writes formatted log records to a file, appending to any existing content.</summary>
	public class FileHandler : Handler, IDisposable
	{
		private BufferedStream stream;

		private void open(string fileName)
		{
			try
			{
				stream = new BufferedStream(new FileStream(fileName, FileMode.Append, FileAccess.Write), 1024);
			}
			catch (Exception e)
			{
				throw new TORBERAException(e);
			}
		}

		~FileHandler()
		{
			try
			{
				Dispose();
			}
			catch (Exception)
			{
			}
		}

		private Formatter formatter = new DefaultLogFormatter();
		private bool flushEveryRecord = true;

		public FileHandler(string fileName)
		{
			open(fileName);
		}

		public FileHandler(string fileName, bool flushEveryRecord)
		{
			open(fileName);
			this.flushEveryRecord = flushEveryRecord;
		}

		public override void publish(LogRecord lr)
		{
			// After Dispose the stream is null, so later records are dropped silently.
			if (lr == null || formatter == null || stream == null)
			{
				return;
			}
			try
			{
				string text = formatter.format(lr);
				PdfStreamWriter.WriteString(stream, text);
				PdfStreamWriter.WriteBytes(stream, Handler.CR);
				if (flushEveryRecord)
				{
					stream.Flush();
				}
			}
			catch (Exception e)
			{
				throw new TORBERAException(e);
			}
		}

		public override void close()
		{
			Dispose();
		}

		public override void Dispose()
		{
			if (stream != null)
			{
				BufferedStream s = stream;
				// Cleared before flushing so a second Dispose, or one after a failed flush, does
				// nothing.
				stream = null;
				try
				{
					try
					{
						s.Flush();
					}
					finally
					{
						s.Close();
					}
				}
				catch (Exception e)
				{
					throw new TORBERAException(e);
				}
			}
			GC.SuppressFinalize(this);
			base.Dispose();
		}
	}
}
