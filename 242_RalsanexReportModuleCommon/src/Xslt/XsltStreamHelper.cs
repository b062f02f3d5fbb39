/*
 * Reads XSLT files embedded as manifest resources in this assembly and wraps generated content
 * into XSLT streams. CreateXsltStream loads a fresh copy of the embedded empty stylesheet, appends
 * the content under its root and serializes it to a MemoryStream rewound to the start. Both
 * GetVariablesAsXsltStream overloads send XsltWriter.AddVariables output down that path. Each
 * property call opens a new stream that the caller must dispose.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

using Ralsanex.Report.Module.Common.Providers;

namespace Ralsanex.Report.Module.Common.Xslt
{
	public class XsltStreamHelper
	{
		private const string COMMON_TEMPLATES_FILE					= "Ralsanex.Report.Module.Common.Xslt.templates.xslt";
		private const string COMMON_REPORT_FILE						= "Ralsanex.Report.Module.Common.Xslt.report.xslt";
		private const string COMMON_REPORT_CUSTOM_HEADER_FILE		= "Ralsanex.Report.Module.Common.Xslt.reportCustomHeader.xslt";
		private const string COMMON_EMPTY_FILE						= "Ralsanex.Report.Module.Common.Xslt.empty.xslt";

		/// <summary>
		/// Get the common templates xslt as a stream
		/// </summary>
		public static Stream TemplatesAsXsltStream
		{
			get
			{
				return GetEmbeddedFileAsStream(COMMON_TEMPLATES_FILE);
			}
		}

		/// <summary>
		/// Get the common report xslt as a stream
		/// </summary>
		public static Stream ReportAsXsltStream
		{
			get
			{
				return GetEmbeddedFileAsStream(COMMON_REPORT_FILE);
			}
		}

		public static Stream ReportCustomHeaderAsXsltStream
		{
			get
			{
				return GetEmbeddedFileAsStream(COMMON_REPORT_CUSTOM_HEADER_FILE);
			}
		}
		
		/// <summary>
		/// Looks in the executing assembly, which is this library and not the caller's;
		/// GetManifestResourceStream returns null when no resource has that exact name.
		/// </summary>
		public static Stream GetEmbeddedFileAsStream(string fileName)
		{
			return System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(fileName);
		}

		private static XDocument CreateEmptyXslt()
		{
			XDocument emptyXslt;

			using (var baseStream = GetEmbeddedFileAsStream(COMMON_EMPTY_FILE))
			{
				StreamLoader loader = new StreamLoader(baseStream);
				emptyXslt = loader.Document;
			}

			return emptyXslt;
		}

		public static Stream GetVariablesAsXsltStream(XsltWriter xsltWriter, Dictionary<string, string> variables)
		{
			var variableXslt = xsltWriter.AddVariables(variables);
			return CreateXsltStream(variableXslt);
		}

		public static Stream GetVariablesAsXsltStream(XsltWriter xsltWriter, VariableProvider variables)
		{
			var variableXslt = xsltWriter.AddVariables(variables.Variables);
			return CreateXsltStream(variableXslt);
		}

		public static Stream CreateXsltStream(object content)
		{
			XDocument document = CreateEmptyXslt();
			// When the empty stylesheet has no root element, null is returned instead of a stream,
			// so callers must handle null.
			if (document.Root == null)
			{
				return null;
			}

			document.Root.Add(content);
			return GetXDocumentAsStream(document);
		}

		public static Stream GetXDocumentAsStream(XDocument document)
		{
			var result = new MemoryStream();
			var writer = XmlWriter.Create(result);
			document.Save(writer);
			// The writer is never disposed, so this Flush is what moves buffered output into the
			// MemoryStream before it is rewound.
			writer.Flush();
			result.Position = 0;
			return result;
		}
	}
}
