using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
	/// <summary>
	/// MarshalByRefObject lets the formatter be called across application domains.
	/// </summary>
	public class ReportFormat : MarshalByRefObject
	{
		// Protected attributes
		protected XslTransform m_xslTransform;

		/// <summary>Constructor.</summary>
		public ReportFormat()
		{
			// Subclasses load their stylesheet into this in their constructors; the base holds
			// none.
			m_xslTransform = new XslTransform();
		}

		/// <summary>Transforms the output document (.xml) according to an .xsl file, and creates .html , .csv or .txt file from the transformed document.</summary>
		/// <param name="reportDocument">An xml document representing the report to export.</param>
		/// <param name="filename">Destination filepath where the xml document is to be saved.</param>
		[Recordable(false)]
		public virtual void TransformAndSave(XmlDocument reportDocument, string filename)
		{
			// The target file is created before the transform, so a failing transform leaves it
			// empty or partial.
			TextWriter textWriter = null;
			try
			{
				// destination file? attention!! an existing file with the same name will be overwritten...
				textWriter = new StreamWriter(filename);

				// create a memory stream for the temporary .xml file
				MemoryStream tmpXmlDocStream = new MemoryStream();

				// save the XmlDocument to the memory stream
				reportDocument.Save(tmpXmlDocStream);

				// point at the beginning of the memory stream
				tmpXmlDocStream.Position = 0;

				// instanciate a XpathDocument object with the memory steam
				XPathDocument currentReportData = new XPathDocument(tmpXmlDocStream);

				// translates XML file -> .html/csv/txt
				m_xslTransform.Transform(currentReportData, null, textWriter, null);

				// close the destination file
				textWriter.Close();

				// close the xml stream
				tmpXmlDocStream.Close();
			}
			catch(XsltException cause)
			{
				ReportGenerationException generationException = new ReportGenerationException("ReportFormat",  "There was an error processing the XSLT transform.", cause);
				throw generationException;
			}
			catch(ArgumentException cause)
			{	// StreamWriter exception!
				ReportGenerationException generationException = new ReportGenerationException("ReportFormat",  "The format of the specified output filepath is invalid.", cause);
				throw generationException;
			}
			catch(IOException cause)
			{	// StreamWriter exception!
				ReportGenerationException generationException = new ReportGenerationException("ReportFormat",  cause.Message, cause);
				throw generationException;
			}
			catch(SystemException cause)
			{	// StreamWriter exception!
				ReportGenerationException generationException = new ReportGenerationException("ReportFormat",  "Either the output filepath specified is directory or you don't have the right permissions.", cause);
				throw generationException;
			}
			finally
			{
				if (textWriter != null)
					textWriter.Close();
			}
		}
	}
}
