/*
 * Opens named resources from a report assembly through AssemblyAdapterBase.GetStream, building
 * each name from a report prefix. The constructor demands the "<prefix>2xslfo.xslt" template and
 * throws FileNotFoundException when the adapter returns null, so a built provider always holds a
 * template stream. The other three properties ask the adapter on every read and record each stream
 * they hand out, so one Dispose closes those and the template. Streams taken from this provider
 * should not be used after it is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.Report.Module.Common.Providers
{
	using Ralsanex.Report.Module.Common.Interfaces;

	public class EmbeddedFilesProvider : IDisposable
	{
		private bool disposed;

		public Stream TemplateStream { get; private set; }

		/// <summary>
		/// {0} takes the report prefix: prefix "sales" gives "sales2xslfo.xslt", "salesstyle.xml"
		/// and "salesvariables.xml", while COMMON_TEMPLATES has no placeholder and is the same for
		/// every prefix.
		/// </summary>
		private const string DEFAULT_TEMPLATE = "{0}2xslfo.xslt";
		private const string COMMON_TEMPLATES = "commontemplates.xslt";
		private const string DEFAULT_STYLE_SHEET = "{0}style.xml";
		private const string DEFAULT_VARIABLES = "{0}variables.xml";

		private readonly string reportPrefix;

		private readonly AssemblyAdapterBase reportAssembly;

		/// <summary>
		/// Every non-null stream returned by GetStream, kept only so Dispose can close it.
		/// </summary>
		private readonly List<Stream> issuedStreams = new List<Stream>();

		public EmbeddedFilesProvider(string reportPrefix, AssemblyAdapterBase reportAssembly)
		{
			this.reportPrefix = reportPrefix;
			this.reportAssembly = reportAssembly;

			// Check if the template exists.
			string template = string.Format(DEFAULT_TEMPLATE, this.reportPrefix);

			this.TemplateStream = this.reportAssembly.GetStream(template);
			if (this.TemplateStream == null)
			{
				throw new FileNotFoundException(string.Format("Expected file '{0}' not embedded in assembly.", template));
			}
		}

		/// <summary>
		/// Each get calls GetStream again, so reading the property twice records two entries.
		/// </summary>
		public Stream CommonTemplateStream
		{
			get
			{
				return this.GetStream(COMMON_TEMPLATES);
			}
		}

		public Stream XmlVariablesStream
		{
			get
			{
				return this.GetStream(string.Format(DEFAULT_VARIABLES, this.reportPrefix));
			}
		}

		public Stream XmlStyleSheetStream
		{
			get
			{
				return this.GetStream(string.Format(DEFAULT_STYLE_SHEET, this.reportPrefix));
			}
		}
				
		private Stream GetStream(string resourceName)
		{
			Stream stream = this.reportAssembly.GetStream(resourceName);
			// A null stream is passed back to the caller unrecorded; unlike the template, these
			// resources may be absent.
			if (stream != null)
			{
				this.issuedStreams.Add(stream);
			}

			return stream;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}

			if (disposing)
			{
				foreach (Stream stream in this.issuedStreams)
				{
					stream.Dispose();
				}

				this.issuedStreams.Clear();

				if (this.TemplateStream != null)
				{
					this.TemplateStream.Dispose();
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
