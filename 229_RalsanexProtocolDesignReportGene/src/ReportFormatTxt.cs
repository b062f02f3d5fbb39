/*
 * Loads the plain-text stylesheet into the inherited XslTransform at construction, so the base
 * TransformAndSave can then write text output without any further setup.
 */
using System;
using System.IO;
using System.Xml.Xsl;
using System.Security;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
    public class ReportFormatTxt : ReportFormat
    {
        /// <summary>Constructor.</summary>
        public ReportFormatTxt()
        {
            // The stylesheet is looked up under the machine's common program files folder and must
            // be installed there before construction.
            var xslPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), @"DORLEREX\Templates\ProtocolReportTextFormatter.xsl");

            try
            {
                // Path, compile and permission errors are each rethrown as a
                // ReportGenerationException tagged "ReportFormatTxt", so a bad template fails at
                // construction.
                m_xslTransform.Load(xslPath);
            }
            catch (ArgumentException cause)
            {
                ReportGenerationException generationException = new ReportGenerationException("ReportFormatTxt", "The xsl filepath is invalid.", cause);
                throw generationException;
            }
            catch (XsltCompileException cause)
            {
                ReportGenerationException generationException = new ReportGenerationException("ReportFormatTxt", "The loaded resource is an invalid stylesheet.", cause);
                throw generationException;
            }
            catch (SecurityException cause)
            {
                ReportGenerationException generationException = new ReportGenerationException("ReportFormatTxt", "The stylesheet contains embedded scripts, and you don't have UnmanagedCode Permission.", cause);
                throw generationException;
            }
        }
    }
}
