/*
 * The public entry point for rendering. Every method forwards to one private XslDocumentRenderer,
 * so base URIs, named images, credentials and a forced PDF version are held by that renderer for
 * this instance. The generate overloads take file names, a single document stream, or XML and XSL
 * streams with optional XSLT parameters.
 */
namespace xslfo
{
	public class FODocument : IRenderingSession
	{
		private XslDocumentRenderer renderer = new XslDocumentRenderer();

		public void generate(string templateFileName, string pdfFileName)
		{
			renderer.setCompoundProperty(templateFileName, pdfFileName);
		}

		public void generate(System.IO.Stream documentStream, System.IO.Stream PDFStream, bool closeOutputStream)
		{
			renderer.RenderStreamsOnly(documentStream, PDFStream, closeOutputStream);
		}

		/// <summary>
		/// The overloads without closeOutputStream pass true.
		/// </summary>
		public void generate(System.IO.Stream documentStream, System.IO.Stream PDFStream)
		{
			renderer.RenderStreamsOnly(documentStream, PDFStream, true);
		}

		public void generate(System.IO.Stream xml, System.IO.Stream xsl, System.IO.Stream pdf)
		{
			renderer.RenderToStreams(xml, xsl, pdf, true);
		}

		public void generate(System.IO.Stream xml, System.IO.Stream xsl, System.IO.Stream pdf, System.Collections.Hashtable xsltParams)
		{
			renderer.RenderToStreamsWithParams(xml, xsl, pdf, true, xsltParams);
		}

		public void generate(System.IO.Stream xml, System.IO.Stream xsl, System.IO.Stream pdf, bool closeOutputStream)
		{
			renderer.RenderToStreams(xml, xsl, pdf, closeOutputStream);
		}

		public void generate(System.IO.Stream xml, System.IO.Stream xsl, System.IO.Stream pdf, bool closeOutputStream, System.Collections.Hashtable xsltParams)
		{
			renderer.RenderToStreamsWithParams(xml, xsl, pdf, closeOutputStream, xsltParams);
		}

		public void setBaseURI_XML(string value)
		{
			renderer.setBaseURI_XML(value);
		}

		public void setBaseURI_XSL(string value)
		{
			renderer.setBaseURI_XSL(value);
		}

		/// <summary>
		/// A null key or stream is logged as severe, and the call is still forwarded to the
		/// renderer.
		/// </summary>
		public void addNamedImage(string key, System.IO.Stream stream)
		{
			if (key == null || stream == null)
			{
				torbera.logging.Logger.getLogger().severe("cannot call addNamedImage with null key or stream");
			}
			renderer.AddNamedImage(key, stream);
		}

		public void addNamedImage(string key, byte[] bytes)
		{
			if (key == null || bytes == null)
			{
				torbera.logging.Logger.getLogger().severe("cannot call addNamedImage with null key or stream");
			}
			renderer.AddNamedImageBytes(key, bytes);
		}

		/// <summary>
		/// A null name returns null without asking the renderer.
		/// </summary>
		internal byte[] GetNamedResource(string name)
		{
			if (name == null)
			{
				return null;
			}
			return renderer.GetNamedImageBytes(name);
		}

		public int getPageCount()
		{
			return renderer.getPageCount();
		}

		public void setNetworkCredentials(string prefix, string username, string password, string domain)
		{
			renderer.SetDocumentInfo(prefix, username, password, domain);
		}

		public DocumentUserAgent getUserAgent()
		{
			if (renderer == null)
			{
				return null;
			}
			return renderer.getUserAgent();
		}

		public void ForcePDFVersion(string value)
		{
			if (renderer != null)
			{
				renderer.ForcePDFVersion(value);
			}
		}
	}
}
