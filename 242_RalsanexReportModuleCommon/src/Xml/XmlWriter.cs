/*
 * Base for writers that build XSLT and XSL-FO content over one shared XDocument. CreateXsltWriter
 * loads XML from a stream, disposes that stream, maps the root's namespace declarations by prefix
 * and returns an XsltWriter whose base namespace is the "xsl" entry. CreateXslFoWriter then wraps
 * the same document and the same map with the "fo" namespace, so both writers edit one tree.
 * Initialize must run before NewElement, which places new elements in the base namespace.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Xml;
using System.Xml.Linq;
using System.Linq;

namespace Ralsanex.Report.Module.Common.Xml
{
	using Ralsanex.Report.Module.Common.XslFo;
	using Ralsanex.Report.Module.Common.Xslt;

	public class XmlWriter : IDisposable
	{
		private bool disposed;

		protected XmlWriter()
		{
		}

		public XDocument XDoc { get; private set; }

		public Dictionary<string, XNamespace> Namespaces { get; private set; }

		public XNamespace BaseNamespace { get; private set; }

		protected void Initialize(XDocument xDoc, Dictionary<string, XNamespace> namespaces, XNamespace baseNamespace)
		{
			this.XDoc = xDoc;
			this.Namespaces = namespaces;
			this.BaseNamespace = baseNamespace;
		}

		protected XElement NewElement(string elementName, params object[] content)
		{
			return new XElement(this.BaseNamespace + elementName, content);
		}

		/// <summary>
		/// The caller adds the returned list as content: a banner line, the text, and a banner
		/// line.
		/// </summary>
		public IEnumerable<object> AddCommentHeader(string comment)
		{
			return new List<object>()
			{
				this.AddComment("======================================================================================="),
				this.AddComment(comment),
				this.AddComment("======================================================================================="),
			};
		}

		public XComment AddComment(string comment)
		{
			return new XComment(comment);
		}

		public static XsltWriter CreateXsltWriter(Stream xmlStream)
		{
			var xDoc = XDocument.Load(XmlReader.Create(xmlStream));

			// Once the XML has been loaded, the original stream is closed.
			xmlStream.Dispose();

			var namespaces = GetNamespaces(xDoc);
			// GetNamespaces yields null only when there is no document or root; a root with no
			// "xsl" prefix makes the indexer below throw KeyNotFoundException.
			if (namespaces == null)
			{
				return null;
			}

			var xsltWriter = new XsltWriter();
			xsltWriter.Initialize(xDoc, namespaces, namespaces["xsl"]);

			return xsltWriter;
		}

		public static XslFoWriter CreateXslFoWriter(XsltWriter xsltWriter)
		{
			var xslFoWriter = new XslFoWriter();
			// The "fo" prefix must be declared on the loaded root, or the indexer throws
			// KeyNotFoundException.
			xslFoWriter.Initialize(xsltWriter.XDoc, xsltWriter.Namespaces, xsltWriter.Namespaces["fo"]);

			return xslFoWriter;
		}

		private static Dictionary<string, XNamespace> GetNamespaces(XDocument xDoc)
		{
			// The default declaration xmlns="..." lies in XNamespace.None and gets the key "",
			// while xmlns:fo="..." gets "fo"; when a prefix repeats, only its first value is kept.
			return xDoc?.Root?.Attributes().Where(a => a.IsNamespaceDeclaration)
						.GroupBy(
						a => a.Name.Namespace == XNamespace.None ? String.Empty : a.Name.LocalName,
						a => XNamespace.Get(a.Value)).ToDictionary(
						g => g.Key,
						g => g.First());
		}

		protected virtual void Dispose(bool disposing)
		{
			if (this.disposed)
			{
				return;
			}

			if (disposing)
			{
				this.BaseNamespace = null;
				this.XDoc = null;

				if (this.Namespaces == null)
				{
					return;
				}

				// The map is shared with any writer made by CreateXslFoWriter, so clearing it here
				// empties theirs as well.
				this.Namespaces.Clear();
				this.Namespaces = null;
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
