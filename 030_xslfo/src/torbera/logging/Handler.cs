/*
 * Abstract log handler whose finalizer calls Dispose, and the base Dispose only suppresses
 * finalization; CR holds the ASCII bytes of a space and a newline.
 */
using System;

namespace torbera.logging
{
	public abstract class Handler : IDisposable
	{
	public abstract void publish(LogRecord lr);

		public abstract void close();

		public static readonly byte[] CR = PdfStreamWriter.GetAsciiBytes(" \n");
			
		protected Handler()
		{
		}

		~Handler()
		{
			Dispose();
		}

		public virtual void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}
}
