/*
 * Loads the CSV stylesheet into the inherited XslTransform at construction, so the base
 * TransformAndSave can then write CSV output without any further setup.
 */
using System;
using System.IO;
using System.Xml.Xsl;
using System.Security;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
    public class ReportFormatCsv : ReportFormat
    {
        /// <summary>Constructor.</summary>
        public ReportFormatCsv()
        {
            // The stylesheet is looked up under the machine's common program files folder, so it
            // must be installed there before this object is created.
            var xslPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), @"DORLEREX\Templates\ProtocolReportCsvFormatter.xsl");
            try
            {
                // Path, compile and permission errors are each rethrown as a
                // ReportGenerationException tagged "ReportFormatCsv", so a bad template fails here
                // rather than during saving.
                m_xslTransform.Load(xslPath);
            }
            catch (ArgumentException cause)
            {
                var generationException = new ReportGenerationException("ReportFormatCsv", "The xsl filepath is invalid.", cause);
                throw generationException;
            }
            catch (XsltCompileException cause)
            {
                var generationException = new ReportGenerationException("ReportFormatCsv", "The loaded resource is an invalid stylesheet.", cause);
                throw generationException;
            }
            catch (SecurityException cause)
            {
                var generationException = new ReportGenerationException("ReportFormatCsv", "The stylesheet contains embedded scripts, and you don't have UnmanagedCode Permission.", cause);
                throw generationException;
            }
        }
    }
}
