/*
 * Converts an HTML report into a single MHT file and exposes the embedded XSLT templates.
 * SaveWebPageToMhtFile reads the page and gathers its distinct src values. It rewrites each one to
 * a cid: reference backed by a linked resource from the page's folder. It then wraps that view in
 * a mail message and writes the message's raw bytes as the .mht.
 */
namespace Ralsanex.Report.Module.Fip
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Mail;
    using System.Net.Mime;
    using System.Reflection;
    using System.Text.RegularExpressions;

    public static class ReportUtil
    {
        public const string HtmlFileExtension = ".html";
        public const string MhtmlFileExtension = ".mht";
        public const string TempFileExtension = ".tmp";
        public const string ReportFilesFolderSuffix = "_files";

        private const string HtmlReportFileSF =
            "Ralsanex.Report.Module.Fip.Templates.HTMLProcessorSF.xslt";

        private const string HtmlReportFileMF =
            "Ralsanex.Report.Module.Fip.Templates.HTMLProcessorMF.xslt";

        /// <summary>
        /// Used as both sender and recipient, since the message is only written to a file here.
        /// </summary>
        private const string address = "noreply@mail.example";

        /// <summary>
        /// Each read opens a new stream on the embedded template, which the caller must dispose; a
        /// missing resource name yields null.
        /// </summary>
        internal static Stream ReportSingleFiberAsXsltStream
        {
            get
            {
                return GetEmbeddedFileAsStream(HtmlReportFileSF);
            }
        }

        internal static Stream ReportMultiFiberAsXsltStream
        {
            get
            {
                return GetEmbeddedFileAsStream(HtmlReportFileMF);
            }
        }
        
        internal static void SaveWebPageToMhtFile(string htmlSourceFilePath, string mhtDestinationFilePath)
        {   
            string htmlRawContent = ExtractRawHtmlContent(htmlSourceFilePath);
            Hashtable resolvedImages = ResoveldImage(htmlRawContent);
            using (MailMessage message = CreateMailMessage(CreateHTMLAlternateView(htmlRawContent, htmlSourceFilePath, resolvedImages), address, Properties.Resources.reportTitle))
            {
                SaveMailMessageToFile(message, mhtDestinationFilePath);
            }
        }

        private static Stream GetEmbeddedFileAsStream(string fileName)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            return assembly.GetManifestResourceStream(fileName);
        }

        private static string ExtractRawHtmlContent(string htmlSourceFilePath)
        {
            string content = string.Empty;
            // WebRequest.Create accepts a local file path and returns a file request, so the page
            // is read as text from disk.
            WebRequest request = WebRequest.Create(htmlSourceFilePath);
            WebResponse response = request.GetResponse();
            Stream stream = response.GetResponseStream();
            // A null stream yields an empty string, so the MHT would carry an empty page.
            if (stream == null)
            {
                return content;
            }

            using(StreamReader readerResult = new StreamReader(stream))
            {
                content = readerResult.ReadToEnd();
            }
            
            return content;
        }

        private static Hashtable ResoveldImage(string htmlRawContent)
        {
            // The comparer makes lookups case-insensitive, so the Replace step in
            // CreateHTMLAlternateView finds these keys even though they are stored lowercased
            // while the page keeps its original case.
            Hashtable resolvedImages = new Hashtable(StringComparer.CurrentCultureIgnoreCase);
            // Matches a whitespace-preceded src attribute with a double- or single-quoted value;
            // Value is the text inside the quotes, e.g. ' src="Img/Logo.PNG"' gives Img/Logo.PNG.
            foreach(Match match in new Regex("(\\ssrc)\\s*=\\s*((?<Key>\"(?<Value>[^\"]+)\")|(?<Key>'(?<Value>[^']+)'))", (RegexOptions.Multiline | RegexOptions.IgnoreCase)).Matches(htmlRawContent))
            {
                string key = match.Groups["Value"].ToString().ToLower();
                // Repeated sources, in any letter case, are kept once, so each image is attached
                // once.
                if(resolvedImages[key] == null)
                {
                    resolvedImages.Add(key, key);
                }
            }
            return resolvedImages;
        }

        private static AlternateView CreateHTMLAlternateView(string htmlRawContent, string htmlSourceFilePath, IDictionary resolvedImages)
        {
            string imagesFolderPath = Path.GetDirectoryName(htmlSourceFilePath);

            // Point each src value at the content ID of its linked resource.
            htmlRawContent = Regex.Replace(htmlRawContent, "(\\ssrc)\\s*=\\s*((?<Key>\"(?<Value>[^\"]+)\")|(?<Key>'(?<Value>[^']+)'))", match =>
            {
                Group value = match.Groups["Value"];
                // Offset of the value inside the match: for ' src="a.png"' the value starts 6
                // characters in, so the prefix ' src="' and the closing quote are kept around
                // cid:a.png.
                int start = value.Index - match.Index;
                return match.Value.Substring(0, start) + string.Format("cid:{0}", resolvedImages[value.Value]) + match.Value.Substring(start + value.Length);
            }, (RegexOptions.Multiline | RegexOptions.IgnoreCase));

            AlternateView htmlAlternateView = AlternateView.CreateAlternateViewFromString(htmlRawContent,new ContentType("text/html"));
            htmlAlternateView.TransferEncoding = System.Net.Mime.TransferEncoding.QuotedPrintable;
            htmlAlternateView.BaseUri = new Uri(htmlSourceFilePath);

            foreach(string fileName in resolvedImages.Keys)
            {
                // GetDirectoryName returns null for a root path, and then no images are attached.
                if(imagesFolderPath != null)
                {
                    // Each lowercased src is resolved relative to the page's folder, and its
                    // content ID is the same string used in the cid: rewrite above.
                    LinkedResource imageLinkedResource = new LinkedResource(Path.Combine(imagesFolderPath,
                                                                                         fileName))
                                                             {ContentId = resolvedImages[fileName].ToString()};
                    htmlAlternateView.LinkedResources.Add(imageLinkedResource);
                }
            }
            return htmlAlternateView;
        }

        private static MailMessage CreateMailMessage(AlternateView alternateView, string dummyAddress, string title)
        {
            if(string.IsNullOrEmpty(dummyAddress))
            {
                throw new ArgumentNullException("dummyAddress");
            }

            MailMessage message = new MailMessage();
            message.To.Add(new MailAddress(dummyAddress));
            message.From = new MailAddress(dummyAddress);
            message.Subject = title;
            message.AlternateViews.Add(alternateView);
            return message;
        }

        private static void SaveMailMessageToFile(MailMessage message, string mhtDestinationFilePath)
        {
            // The message bytes are copied whole into the destination, which FileMode.Create
            // creates or truncates.
            using (MemoryStream stream = message.RawMessage())
            using (FileStream fileStream = new FileStream(mhtDestinationFilePath, FileMode.Create, FileAccess.Write))
            {
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, (int) stream.Length);
                fileStream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
