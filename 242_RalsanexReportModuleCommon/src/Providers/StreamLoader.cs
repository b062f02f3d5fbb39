/*
 * Supplies an XDocument parsed from a stream it keeps until Dispose, which flushes, closes and
 * drops that stream.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Ralsanex.Report.Module.Common.Providers
{
	public class StreamLoader : ILoader, IDisposable
	{
		private bool disposed;
		private Stream stream;

		public StreamLoader(Stream stream)
		{
			this.stream = stream;
		}

		public XDocument Document
		{
			get
			{
				XmlTextReader xmlReader = new XmlTextReader(this.stream);
				// A null resolver stops the reader from fetching external DTDs or entities the
				// document refers to.
				xmlReader.XmlResolver = null;
				// Parsing starts at the stream's current position, so a second read of Document
				// starts where the first stopped.
				return XDocument.Load(xmlReader);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}

			if (disposing)
			{
				if (this.stream != null)
				{
					this.stream.Flush();
					this.stream.Close();
					this.stream.Dispose();
					this.stream = null;
				}
			}

			this.disposed = true;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
