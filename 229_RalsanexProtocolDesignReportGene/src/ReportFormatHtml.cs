/*
 * Loads the HTML stylesheet into the inherited XslTransform at construction, so the base
 * TransformAndSave writes HTML. ReportFormatPdf derives from this class and reuses the same loaded
 * stylesheet for its intermediate HTML.
 */
using System;
using System.IO;
using System.Xml.Xsl;
using System.Security;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
    public class ReportFormatHtml : ReportFormat
    {
        /// <summary>Constructor.</summary>
        public ReportFormatHtml()
        {
            // The stylesheet is looked up under the machine's common program files folder and must
            // be installed there before construction.
            var xslPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), @"DORLEREX\Templates\ProtocolReportHtmlAndPdfFormatter.xsl");

            try
            {
                // Path, compile and permission errors are each rethrown as a
                // ReportGenerationException tagged "ReportFormatHtml", so a bad template fails at
                // construction.
                m_xslTransform.Load(xslPath);
            }
            catch (ArgumentException cause)
            {
                ReportGenerationException generationException = new ReportGenerationException("ReportFormatHtml", "The xsl filepath is invalid.", cause);
                throw generationException;
            }
            catch (XsltCompileException cause)
            {
                ReportGenerationException generationException = new ReportGenerationException("ReportFormatHtml", "The loaded resource is an invalid stylesheet.", cause);
                throw generationException;
            }
            catch (SecurityException cause)
            {
                ReportGenerationException generationException = new ReportGenerationException("ReportFormatHtml", "The stylesheet contains embedded scripts, and you don't have UnmanagedCode Permission.", cause);
                throw generationException;
            }
        }
    }
}
