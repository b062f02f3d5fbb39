namespace Ralsanex.Report.Module.Fip
{
    using System;
    using System.IO;
    using System.Net.Mail;
    using System.Text;

    /// <summary>
    /// The MIME form of a mail message, which the MHTML report is saved as.
    /// </summary>
    internal static class MailMessageExtensions
    {
        /// <summary>
        /// Writes the message as a multipart/related MIME document: each alternate view, then its linked resources, in
        /// base64, located by the view's base URI.
        /// </summary>
        public static MemoryStream RawMessage(this MailMessage message)
        {
            string boundary = "----=_Part_" + Guid.NewGuid().ToString("N");
            var text = new StringBuilder();
            text.Append("From: ").Append(message.From).Append("\r\nTo: ").Append(message.To)
                .Append("\r\nSubject: ").Append(message.Subject).Append("\r\nMIME-Version: 1.0\r\n")
                .Append("Content-Type: multipart/related; type=\"text/html\"; boundary=\"").Append(boundary).Append("\"\r\n");
            foreach (AlternateView view in message.AlternateViews)
            {
                AppendPart(text, boundary, view.ContentType.ToString(), null, view.BaseUri, view.ContentStream);
                foreach (LinkedResource resource in view.LinkedResources)
                {
                    string type = "image/" + Path.GetExtension(resource.ContentId).TrimStart('.');
                    AppendPart(text, boundary, type, resource.ContentId, view.BaseUri == null ? null : new Uri(view.BaseUri, resource.ContentId), resource.ContentStream);
                }
            }

            text.Append("\r\n--").Append(boundary).Append("--\r\n");
            return new MemoryStream(Encoding.ASCII.GetBytes(text.ToString()));
        }

        private static void AppendPart(StringBuilder text, string boundary, string contentType, string contentId, Uri location, Stream content)
        {
            var bytes = new MemoryStream();
            content.Position = 0;
            content.CopyTo(bytes);
            text.Append("\r\n--").Append(boundary).Append("\r\nContent-Type: ").Append(contentType)
                .Append("\r\nContent-Transfer-Encoding: base64\r\n");
            if (contentId != null)
            {
                text.Append("Content-ID: <").Append(contentId).Append(">\r\n");
            }

            if (location != null)
            {
                text.Append("Content-Location: ").Append(location.AbsoluteUri).Append("\r\n");
            }

            text.Append("\r\n").Append(Convert.ToBase64String(bytes.ToArray(), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
        }
    }
}
