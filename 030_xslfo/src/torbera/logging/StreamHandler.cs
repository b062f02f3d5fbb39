/*
 * Log handler writing each formatted record plus CR to a caller-supplied stream. Null record,
 * formatter or stream, or a disposed stream, drops the record silently; other errors are rethrown
 * wrapped in TORBERAException.
 */
using System;
using System.IO;
using torbera.exceptions;

namespace torbera.logging
{
	public class StreamHandler : Handler
	{
		private Stream stream;

		private Formatter formatter = new DefaultLogFormatter();

		public StreamHandler(Stream s)
		{
			stream = s;
		}

		public override void publish(LogRecord lr)
		{
			if (lr == null || formatter == null || stream == null)
			{
				return;
			}
			try
			{
				string text = formatter.format(lr);
				PdfStreamWriter.WriteString(stream, text);
				PdfStreamWriter.WriteBytes(stream, CR);
			}
			catch (ObjectDisposedException)
			{
			}
			catch (Exception ex)
			{
				throw new TORBERAException(ex);
			}
		}

		public override void close()
		{
		}
	}
}
