/*
 * Fetches image bytes from several kinds of source: absolute or relative URIs through WebRequest,
 * local files, resources embedded in the executing assembly, and keyed images held by an
 * XslDocumentRenderer. Every path that reads a stream ends in ReadAll, which copies the stream
 * into a byte array. Web access goes through CreateRequest, which applies the user agent's timeout
 * and either the credentials found for the URL or the default network credentials. The resource
 * and data-URL loaders log and return null for bad input, while the file and web loaders let I/O
 * and network exceptions reach the caller.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using torbera.logging;
using xslfo.utils.security;

/// <summary>
/// Loads image data from files, urls, embedded resources and keyed data urls.
/// </summary>
internal class ImageLoader2
{
   /// <summary>
   /// A data URL must begin with exactly this text, and what follows it is the image key.
   /// </summary>
   private const string DataUrlPrefix = "data:application/ibex-image,";

   public ImageLoader2()
   {
   }

   // ---------------------------------------------------------------------
   private byte[] ReadAll(Stream input)
   {
      MemoryStream output = new MemoryStream();
      // Copies in 10240-byte chunks until Read returns 0, so streams that return fewer bytes per
      // call are still read to the end.
      byte[] buffer = new byte[10240];
      int count = input.Read(buffer, 0, 10240);
      while (count > 0)
      {
         output.Write(buffer, 0, count);
         count = input.Read(buffer, 0, 10240);
      }
      return output.ToArray();
   }

   // ---------------------------------------------------------------------
   private WebRequest CreateRequest(PdfWriter writer, Credentials credentials, Uri uri)
   {
      WebRequest request = WebRequest.Create(uri);
      try
      {
         // Some WebRequest types throw NotImplementedException for Timeout; the request then keeps
         // its own default.
         request.Timeout = writer.GetUserAgent().WebRequestTimeout;
      }
      catch (NotImplementedException)
      {
         Logger.getLogger().info("unable to set webrequest timeout");
      }
      try
      {
         request.PreAuthenticate = true;
         if (credentials == null)
         {
            Logger.getLogger().info("accessing " + uri.ToString() + " using default network credentials");
            // Null credentials mean the process's default network credentials.
            request.Credentials = CredentialCache.DefaultCredentials;
         }
         else
         {
            if (credentials.userName == null)
            {
               // A null user name is replaced by an empty one on the passed credentials object
               // itself.
               credentials.userName = "";
            }
            Logger.getLogger().info("accessing " + uri.ToString() + " using username " + credentials.userName);
            request.Credentials = new NetworkCredential(credentials.userName, credentials.password, credentials.domain);
         }
      }
      catch (Exception e)
      {
         // A credential failure is logged and the request is returned without those credentials.
         Logger.getLogger().info("unable to set webrequest credentials: " + e.Message);
      }
      return request;
   }

   // ---------------------------------------------------------------------
   public byte[] LoadFromUrl(PdfWriter writer, string url)
   {
      Uri uri = new Uri(url);
      Logger.getLogger().info("Loading image file from uri:" + url);
      // Credentials are looked up by the full URL; LoadFromUri skips the lookup and uses the
      // defaults.
      Credentials credentials = writer.FindCredentials(url);
      WebRequest request = CreateRequest(writer, credentials, uri);
      using (WebResponse response = request.GetResponse())
      using (Stream stream = response.GetResponseStream())
      {
         return ReadAll(stream);
      }
   }

   // ---------------------------------------------------------------------
   public byte[] LoadFromResource(string source)
   {
      byte[] data = null;
      // The source must be longer than ResourcePrefix. Only the prefix's length is skipped; its
      // text is not compared.
      if (source.Length < ImageConstants.ResourcePrefix.Length + 1)
      {
         Logger.getLogger().warning("image source '" + source + "' is not valid");
      }
      else
      {
         string resourceName = source.Substring(ImageConstants.ResourcePrefix.Length);
         Assembly assembly = Assembly.GetExecutingAssembly();
         Stream stream = assembly.GetManifestResourceStream(resourceName);
         // A resource that is not in the assembly gives a null stream, which is logged and leads
         // to a null result.
         if (stream == null)
         {
            Logger.getLogger().warning("cannot find image for '" + source + "'");
         }
         else
         {
            using (stream)
            {
               // Rewound to the start before reading.
               stream.Position = 0L;
               data = ReadAll(stream);
            }
         }
      }
      return data;
   }

   // ---------------------------------------------------------------------
   public byte[] LoadFromDataUrl(PdfWriter writer, string url)
   {
      byte[] data = null;
      if (!url.StartsWith(DataUrlPrefix))
      {
         Logger.getLogger().warning("the url " + url + " is invalid, data urls must start with data:application/ibex-image,");
         return null;
      }
      // A prefix with no key after it is rejected.
      if (url.Length == DataUrlPrefix.Length)
      {
         Logger.getLogger().warning("the url " + url + " is invalid, data urls must start with data:application/ibex-image, followed by the image key");
         return null;
      }
      string key = url.Substring(DataUrlPrefix.Length);
      if (key != null)
      {
         // Surrounding whitespace is removed, so DataUrlPrefix followed by " logo " looks up the
         // key "logo".
         key = key.Trim();
      }
      Logger.getLogger().info("looking for image with key " + key);
      RenderedDocument document = writer.GetRenderer();
      // Only an XslDocumentRenderer holds named images; any other renderer yields null without a
      // log entry.
      if (document is XslDocumentRenderer)
      {
         XslDocumentRenderer renderer = (XslDocumentRenderer)document;
         data = renderer.GetNamedImageBytes(key);
         if (data == null)
         {
            Logger.getLogger().info("failed to find image [" + key + "]");
         }
      }
      return data;
   }

   // ---------------------------------------------------------------------
   public byte[] LoadFromFile(PdfWriter writer, string path)
   {
      byte[] data = null;
      // Opened read-only; a missing file throws to the caller.
      using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
      {
         data = ReadAll(stream);
         stream.Close();
      }
      return data;
   }

   // ---------------------------------------------------------------------
   private byte[] LoadFromUri(PdfWriter writer, Uri uri)
   {
      byte[] data = null;
      // Null is passed for credentials, so the default network credentials are used.
      WebRequest request = CreateRequest(writer, null, uri);
      WebResponse response = request.GetResponse();
      using (Stream stream = response.GetResponseStream())
      {
         data = ReadAll(stream);
      }
      return data;
   }

   // ---------------------------------------------------------------------
   public byte[] LoadRelative(PdfWriter writer, VisitableList resolvedUris, string baseUri, string relativeUri)
   {
      // Without a base URI the relative one cannot be resolved, so null is returned and nothing is
      // recorded.
      if (StringUtil.IsNullOrEmpty(baseUri))
      {
         return null;
      }
      UriResolver resolver = new UriResolver(baseUri);
      Uri uri = resolver.Combine(relativeUri);
      // The resolved URI is recorded before the request, so it is listed even when loading then
      // fails.
      resolvedUris.Add(uri.ToString());
      return LoadFromUri(writer, uri);
   }
}
