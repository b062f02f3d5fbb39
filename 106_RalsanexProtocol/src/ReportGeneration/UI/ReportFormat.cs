/*
 * Turns an XML report into a text output file through an XSLT transform, and names and creates the
 * directories that hold report images. A caller first runs PrepareTransformAndSave, which records
 * the culture, output file and image directory in shared fields. It then runs TransformAndSave,
 * which fails if no output file was recorded. Every failure in either step is rethrown as
 * ReportFormatsException, with the original error as its inner exception.
 */
namespace Ralsanex.Protocol.ReportGeneration.UI
{
    using System;
	using System.IO;
	using System.Text;
	using System.Xml;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Services.ReportFormats;
	
	public class ReportFormat : MarshalByRefObject
    {
        private const string ImageDirectorySuffix = "_images";

        /// <summary>
        /// The constructor creates this transform empty, and TransformAndSave runs whatever
        /// stylesheet has been loaded into it. Being readonly, the instance is fixed after
        /// construction, but protected access lets derived classes load into it.
        /// </summary>
        protected readonly XslCompiledTransform m_xslTransform;
        /// <summary>
        /// Empty until PrepareTransformAndSave sets it; the base TransformAndSave treats an empty
        /// value as not initialized and throws.
        /// </summary>
        protected string m_outputFilename = string.Empty;
		protected string m_outputImageDirectory = string.Empty;
		protected readonly Encoding m_TextEncoding = Encoding.UTF8;
        /// <summary>
        /// Stays "default" until PrepareTransformAndSave or a derived constructor replaces it.
        /// </summary>
        protected string m_usersCurrentCulture = "default";

        protected ReportFormat()
        {
            m_xslTransform = new XslCompiledTransform();
        }

        public virtual void PrepareTransformAndSave(string filename, string imageDirectory, string usersCurrentCulture)
        {
            m_usersCurrentCulture = usersCurrentCulture;

            m_outputFilename = filename;
            m_outputImageDirectory = imageDirectory;

            // Only a missing directory is created. Any error while creating it, such as a bad path
            // or denied access, is wrapped with the path in the message.
            if (!Directory.Exists(imageDirectory))
            {
                try
                {
                    Directory.CreateDirectory(imageDirectory);
                }
                catch (System.Exception exception)
                {
                    throw new ReportFormatsException("ReportFormat", string.Format("Unable to create or access Image Directory at {0}", imageDirectory), exception);
                }
            }
        }

        public virtual void TransformAndSave(XmlDocument reportDocument, string name)
        {
            TextWriter writer = null;
            try
            {
                // A prior PrepareTransformAndSave is required, since an empty name means the
                // output file was never set.
                if (!m_outputFilename.Equals(string.Empty))
                {
                    // The second argument false turns append off, so an existing file is
                    // overwritten; the encoding is always UTF-8.
                    writer = new StreamWriter(m_outputFilename, false, m_TextEncoding);
                    MemoryStream memStream = new MemoryStream();
                    // The document is serialized to memory and the stream is rewound to position
                    // 0, so that XPathDocument reads from the start instead of seeing an already
                    // consumed stream.
                    reportDocument.Save(memStream);
                    memStream.Position = 0; //reseting...
                    XPathDocument doument = new XPathDocument(memStream);
                    memStream.Close();
                    // No XSLT arguments are passed, and the result streams straight into the file
                    // writer.
                    m_xslTransform.Transform(doument, null, writer);
                    writer.Close();
                }
                else
                {
                    throw new ReportFormatsException("ReportFormat", "Output file not found or not initialized");
                }
            }
            catch (XsltException exp)
            {
                throw new ReportFormatsException("ReportFormat", "There was an error processing the XSLT transform.", exp);
            }
            catch (System.ArgumentException exp)
            {
                throw new ReportFormatsException("ReportFormat", "The format of the specified output filepath is invalid.", exp);
            }
            catch (System.IO.IOException exp)
            {
                // The IO path closes the writer here; the finally block closes it on the other
                // paths.
                if (writer != null) { try { writer.Close(); } catch { } }
                throw new ReportFormatsException("ReportFormat", exp.Message, exp);
            }
            catch (System.SystemException exp)
            {
                // ArgumentException and IOException derive from SystemException, so their handlers
                // must stay above this one or they would never be reached.
                throw new ReportFormatsException("ReportFormat", "Either the output filepath specified is directory or you don't have the right permissions.", exp);
            }
            finally
            {
                if (writer != null) { try { writer.Close(); } catch { } }
            }
        }

        public string GetImageDirectoryName(string filename)
        {
			// Example: "C:\Reports\Site.A.xml" gives "Site.A", which the next line turns into
			// "Site_A_images".
			string imageFileName = Path.GetFileNameWithoutExtension(filename);
			return imageFileName.Replace(".", "_") + ImageDirectorySuffix;	 
		}
		
		public static void CreateDorlerexLogoInApplicationData(string productName)
		{
            // A null or empty product name throws before any path is built.
            Guard.ThrowIfTrue(string.IsNullOrEmpty(productName), new Exception("ProductName is null."));

            // Builds <Personal folder>\<productName>\Reports\Images by joining the parts with
            // literal backslashes.
            string dorlerexLogoPath = string.Format("{0}\\{1}\\Reports\\Images", Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);
		    string dorlerexImagePath = Path.Combine(dorlerexLogoPath,"Dorlerex.jpg");

			if (!Directory.Exists(dorlerexLogoPath)) 
			{
				Directory.CreateDirectory(dorlerexLogoPath);
			}

			// The logo is written only when no file exists there yet. Any failure while saving the
			// embedded image is ignored and leaves the file absent.
			if (!File.Exists(dorlerexImagePath))
			{
			    try
			    {
			        Ralsanex.Protocol.A300.Ethernet.Properties.Resources.DorlerexLogo.Save(dorlerexImagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
			    }
			    catch { }
			}
		}
    }
}
