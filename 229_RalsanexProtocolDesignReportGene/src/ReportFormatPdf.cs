/*
 * Writes a PDF in two passes: the inherited HTML transform writes HTML to the target filename, and
 * that file is then renamed to a .tmp file. Next, htmldoc.exe from the system folder converts the
 * .tmp file back into the original filename.
 */
using System;
using System.IO;
using System.Text;

namespace Ralsanex.Protocol.Design.ReportGenerator
{
    public class ReportFormatPdf : ReportFormatHtml
    {
        /// <summary>
        /// Appended directly to the system folder path, so it carries its own leading backslash.
        /// </summary>
        private const string COMMAND_LINE_EXEC = @"\htmldoc.exe";
        private const string COMMAND_LINE_OPTION = @" --webpage --quiet --header --footer -f ";
        private const string COMMAND_LINE_DATADIR = @" --datadir ";

        public ReportFormatPdf()
        {
        }

        public override void TransformAndSave(System.Xml.XmlDocument reportDocument, string filename)
        {
            // => Creates an HTML file using base class implementation
            base.TransformAndSave(reportDocument, filename);

            // Holds the HTML while the PDF takes over the original name; for "r.pdf" this gives
            // "r.pdf.tmp".
            string temporaryFilename = filename + ".tmp";
            var programLocation = Environment.GetFolderPath(Environment.SpecialFolder.System);
            var dataDirectoryLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles), @"DORLEREX\HtmlDoc");

            try
            {
                // Rename HTML file as type temporary
                File.Move(filename, temporaryFilename);

                // Build executable command line from parts

                // program
				StringBuilder programPath = new StringBuilder();
                programPath.Append(programLocation);
				programPath.Append(COMMAND_LINE_EXEC);


				// arguments
				StringBuilder argumentsString = new StringBuilder();

                // argument - about htmldoc.exe HTML data location
				argumentsString.Append(COMMAND_LINE_DATADIR);
				argumentsString.Append("\"");
                argumentsString.Append(dataDirectoryLocation);
				argumentsString.Append("\"");				

				// The output file comes after -f and the input last, giving ... -f "r.pdf"
				// "r.pdf.tmp".
				argumentsString.Append(COMMAND_LINE_OPTION);
				argumentsString.Append("\"");
				argumentsString.Append(filename);
				argumentsString.Append("\" \"");
				argumentsString.Append(temporaryFilename);
				argumentsString.Append("\"");

                // Create and start command line process
				System.Diagnostics.Process process = new System.Diagnostics.Process();
				process.StartInfo.FileName = programPath.ToString();
				process.StartInfo.Arguments = argumentsString.ToString();
				process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
				// Blocks until conversion ends; a nonzero exit code becomes an IOException, which
				// is wrapped below.
				process.Start();
				process.WaitForExit();
				int exitCode = process.ExitCode;
				process.Dispose();
				process = null;
				if (exitCode != 0)
				{
					throw new IOException("PDF conversion failed with exit code " + exitCode + ".");
				}
			
				// Delete temporary HTML file
				File.Delete(temporaryFilename);


            }
            catch (IOException cause)
            {	// StreamWriter exception!
                // The .tmp file is deleted only after a zero exit code, so on any failure the HTML
                // stays beside the target.
                ReportGenerationException generationException = new ReportGenerationException("ReportFormat", cause.Message, cause);
                throw generationException;
            }
            catch (SystemException cause)
            {	// StreamWriter exception!
                ReportGenerationException generationException = new ReportGenerationException("ReportFormat", "Either the output filepath specified is directory or you don't have the right permissions.", cause);
                throw generationException;
            }
        }
    }
}
