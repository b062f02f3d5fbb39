/*
 * Runs an XSLT stylesheet over XML to produce XSL-FO in a MemoryStream, resolving xsl:include and
 * xsl:import targets from registered in-memory streams rather than from disk. Registered streams
 * live in the nested resolver, keyed by name. The Dynamic variants also insert a matching include
 * or import element at the start of the XsltWriter's document. XsltStream serializes that document
 * for use as GenerateXslFo's stylesheet, so dynamic additions must come before XsltStream is read.
 * Dispose disposes the writer and every registered stream.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Xsl;

namespace Ralsanex.Report.Module.Common.XslFo
{
	using System.IO;

	using Ralsanex.Report.Module.Common.Xslt;

	public class XslFoGenerator : IDisposable
	{
		private bool disposed;

	    private XsltWriter xsltWriter;

		private CustomResolver dependenciesResolver;

		public XslFoGenerator(XsltWriter xsltWriter)
		{
			this.xsltWriter = xsltWriter;
			this.dependenciesResolver = new CustomResolver();
		}

		public Dictionary<string, Stream> Includes
		{
			get
			{
				return this.dependenciesResolver.XsltIncludes;
			}
		}

		public void AddInclude(string includeName, Stream xsltIncludeStream)
		{
			this.dependenciesResolver.AddInclude(includeName, xsltIncludeStream);
		}

		public void AddDynamicInclude(string includeName, Stream xsltIncludeStream)
		{
			// With no writer, document or root this does nothing, and the stream is not registered
			// either.
			if (this.xsltWriter == null || this.xsltWriter.XDoc == null || this.xsltWriter.XDoc.Root == null)
			{
				return;
			}

			// AddFirst prepends, so of several dynamic additions the last one ends up first in the
			// stylesheet.
			this.xsltWriter.XDoc.Root.AddFirst(this.xsltWriter.AddInclude(includeName));
			this.AddInclude(includeName, xsltIncludeStream);
		}

		public void AddImport(string importName, Stream xsltImportStream)
		{
			// Imports and includes share one map, so an import and an include with the same name
			// replace each other.
			this.dependenciesResolver.AddInclude(importName, xsltImportStream);
		}

		public void AddDynamicImport(string importName, Stream xsltImportStream)
		{
			if (this.xsltWriter == null || this.xsltWriter.XDoc == null || this.xsltWriter.XDoc.Root == null)
			{
				return;
			}

			// XSLT requires xsl:import elements to come before all other top-level elements, which
			// prepending keeps true.
			this.xsltWriter.XDoc.Root.AddFirst(this.xsltWriter.AddImport(importName));
			this.AddImport(importName, xsltImportStream);
		}

		public Stream XsltStream
		{
			get
			{
				return XsltStreamHelper.GetXDocumentAsStream(this.xsltWriter.XDoc);
			}
		}

		public Stream GenerateXslFo(Stream xmlStream, Stream xsltStream)
		{
			using (XmlReader reader = XmlReader.Create(xsltStream))
			{
				var styleSheet = new XslCompiledTransform();
				// Load calls the resolver's GetEntity for each include or import href, which is
				// where the registered streams are handed over.
				styleSheet.Load(reader, XsltSettings.Default, this.dependenciesResolver);

				var otp = new MemoryStream();

			    using (var xmlReader = XmlReader.Create(xmlStream))
			    {
                    // OutputSettings carries the stylesheet's xsl:output options, such as
                    // indentation and encoding, into the writer.
                    using (var xwriter = XmlWriter.Create(otp, styleSheet.OutputSettings))
                    {
	                    styleSheet.Transform(xmlReader, xwriter);

                        xwriter.Flush();		// Ensure all data is written before closing the writer.
	                }
                }

			    // Rewound so the caller reads the FO output from the start; the caller owns and
			    // disposes this stream.
			    otp.Position = 0;
		
				return otp;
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
				if (this.xsltWriter != null)
				{
					this.xsltWriter.Dispose();
					this.xsltWriter = null;
				}

				if (this.dependenciesResolver == null)
				{
					return;
				}

				this.dependenciesResolver.Dispose();
				this.dependenciesResolver = null;
			}

			this.disposed = true;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#region Nested type: CustomResolver

		private sealed class CustomResolver : XmlUrlResolver, IDisposable
		{
			private bool disposed;

			public CustomResolver()
			{
				// Keys compare without regard to case, so "CommonTemplates.xslt" finds
				// "commontemplates.xslt".
				this.XsltIncludes = new Dictionary<string, Stream>(StringComparer.InvariantCultureIgnoreCase);
			}

			public Dictionary<string, Stream> XsltIncludes { get; private set; }

			public void AddInclude(string includeName, Stream xsltIncludeStream)
			{
				this.XsltIncludes[includeName] = xsltIncludeStream;
			}

			/// <summary>
			/// Non-file URIs go to the default resolver. For a file URI only the file name is
			/// looked up: a relative href "commontemplates.xslt" resolves to a file URI whose last
			/// segment is that name. Unknown names return null instead of reading the file system.
			/// </summary>
			public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
			{
				if (absoluteUri.IsFile == false)
				{
					return base.GetEntity(absoluteUri, role, ofObjectToReturn);
				}

				string xsltIncludeName = System.IO.Path.GetFileName(absoluteUri.LocalPath);

				if (string.IsNullOrEmpty(xsltIncludeName))
				{
					return null;
				}

				Stream include;
				if (this.XsltIncludes.TryGetValue(xsltIncludeName, out include) == false)
				{
					return null;
				}

				return include;
			}

			private void Dispose(bool disposing)
			{
				if (this.disposed)
				{
					return;
				}

				if (disposing)
				{
					if (this.XsltIncludes == null)
					{
						return;
					}

					// Every registered stream is disposed, including ones the caller passed in
					// through AddInclude or AddImport.
					foreach (var include in this.XsltIncludes)
					{
						include.Value.Dispose();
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

		#endregion
	}
}
