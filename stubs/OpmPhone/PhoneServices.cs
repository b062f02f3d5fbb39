// Stand-ins for the services the phone head registers with the app's container: the app's folders
// (under OPM_PHONE_HOME, default a folder in the temporary directory, in place of the phone's app
// data), and the HTML-to-PDF strategy, which here writes a plain PDF of the report's text (the
// phone renders the HTML with its web view).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Ralsanex.Common.Mobile.Interactives.File;
using Ralsanex.Common.Mobile.Interactives.Pdf;
using Ralsanex.Common.Persistence;

namespace OpmPhone
{
    public static class PhoneFolders
    {
        public static string Home { get; } = Environment.GetEnvironmentVariable("OPM_PHONE_HOME")
                                             ?? Path.Combine(Path.GetTempPath(), "opm-phone");

        public static string Get(string name)
        {
            var path = Path.Combine(Home, name);
            Directory.CreateDirectory(path);
            return path;
        }
    }

    public class PhoneFileManager : FileManager
    {
        protected override string GetTemporaryDirectoryPath() => PhoneFolders.Get("cache");

        protected override string GetDocumentsDirectoryPath() => PhoneFolders.Get("documents");
    }

    public class PhoneStoreFileProvider : IStoreFileProvider
    {
        public string GetStoreDirectoryPath() => PhoneFolders.Get("Databases");
    }

    public class PhoneHtmlToPdfConverter : HtmlToPdfConverter<PlainTextPdfTask>
    {
        public PhoneHtmlToPdfConverter(IFileManager fileManager) : base(fileManager)
        {
        }

        protected override PlainTextPdfTask CreateConversionTask() => new PlainTextPdfTask();
    }

    /// <summary>Writes the text of the HTML (tags, styles and scripts left out) as a PDF of A4 pages.</summary>
    public class PlainTextPdfTask : IHtmlToPdfConversionTask
    {
        private const int LinesPerPage = 60;

        public Task<string> Run(string html, string pdfFilePath)
        {
            var text = Regex.Replace(html, "<(style|script|title)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<(br|/tr|/p|/h[1-6]|/div|/table)[^>]*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", " "));
            var lines = text.Split('\n').Select(line => Regex.Replace(line, "\\s+", " ").Trim()).Where(line => line.Length > 0).ToList();
            File.WriteAllBytes(pdfFilePath, Write(lines));
            return Task.FromResult(pdfFilePath);
        }

        private static byte[] Write(IList<string> lines)
        {
            var pages = Enumerable.Range(0, Math.Max(1, (lines.Count + LinesPerPage - 1) / LinesPerPage))
                .Select(page => lines.Skip(page * LinesPerPage).Take(LinesPerPage).ToList()).ToList();
            // Objects: 1 catalog, 2 pages, 3 font, then a page and its content per page.
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                $"<< /Type /Pages /Kids [{string.Join(" ", pages.Select((_, i) => $"{4 + 2 * i} 0 R"))}] /Count {pages.Count} >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            foreach (var (page, i) in pages.Select((page, i) => (page, i)))
            {
                var content = new StringBuilder("BT /F1 10 Tf 12 TL 40 800 Td\n");
                foreach (var line in page)
                    content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * i} 0 R >>");
                objects.Add($"<< /Length {Latin1.GetByteCount(content.ToString())} >>\nstream\n{content}\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(Latin1.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = Latin1.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Latin1.GetBytes(pdf.ToString());
        }

        private static readonly Encoding Latin1 = Encoding.Latin1;

        private static string Escape(string line) =>
            new string(line.Select(c => c > 255 ? '?' : c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
    }
}

namespace OpmPhone
{
    /// <summary>
    /// The phone head's activity: it starts other activities for a result; the phone's user accepts
    /// each request (such as switching Bluetooth on), so the result is Ok.
    /// </summary>
    public class PhoneActivity : Android.App.Activity, Ralsanex.Common.Droid.Activities.IStartActivityForResult
    {
        private readonly Dictionary<int, Action<int, Android.App.Result, Android.Content.Intent, Ralsanex.Common.Droid.Activities.IStartActivityForResult>> _callbacks =
            new Dictionary<int, Action<int, Android.App.Result, Android.Content.Intent, Ralsanex.Common.Droid.Activities.IStartActivityForResult>>();

        public void RegisterActivityResultCallback(int requestCode, Action<int, Android.App.Result, Android.Content.Intent, Ralsanex.Common.Droid.Activities.IStartActivityForResult> callback) =>
            _callbacks[requestCode] = callback;

        public void UnregisterActivityResultCallback(int requestCode) => _callbacks.Remove(requestCode);

        public void StartActivityForResult(Android.Content.Intent intent, int requestCode, Android.OS.Bundle options = null)
        {
            if (_callbacks.TryGetValue(requestCode, out var callback))
                callback(requestCode, Android.App.Result.Ok, intent, this);
        }
    }

    public class PhoneInformationProvider : Ralsanex.Common.Mobile.Information.IApplicationInformationProvider
    {
        public string GetVersionNumber() => typeof(Ralsanex.Opm.MobileApp.App).Assembly.GetName().Version.ToString(3);

        public string GetBuildNumber() => typeof(Ralsanex.Opm.MobileApp.App).Assembly.GetName().Version.Revision.ToString();
    }
}

namespace OpmPhone
{
    /// <summary>
    /// The phone's share sheet: the app that receives the files is the folder "shared" under the
    /// phone's folder, where each shared file is copied.
    /// </summary>
    public class PhoneFileSharer : Ralsanex.Common.Mobile.Interactives.File.FileSharer.IFileSharer
    {
        private readonly IFileManager _fileManager;

        public PhoneFileSharer(IFileManager fileManager) => _fileManager = fileManager;

        public void ShareFile(string fileName, byte[] fileData, string chooserMessage) =>
            ShareLocalFile(_fileManager.CreateTemporaryFile(fileName, fileData), chooserMessage);

        public void ShareLocalFile(string localFilePath, string chooserMessage) =>
            ShareLocalFiles(new[] { localFilePath }, chooserMessage);

        public void ShareLocalFiles(IEnumerable<string> localFilePaths, string chooserMessage)
        {
            foreach (var path in localFilePaths)
                File.Copy(path, Path.Combine(PhoneFolders.Get("shared"), Path.GetFileName(path)), true);
        }
    }

    /// <summary>The phone's location service: the position comes from its location provider (the Plugin.Geolocator stand-in).</summary>
    public class PhoneGeolocator : Ralsanex.Common.GeolocationUtil.IGeolocator
    {
        private readonly Ralsanex.Common.GeolocationUtil.IGeolocationListener _listener;

        public PhoneGeolocator(Ralsanex.Common.GeolocationUtil.IGeolocationListener listener) => _listener = listener;

        public Task<Ralsanex.Common.GeolocationUtil.Geolocation> GetGeolocation(TimeSpan maximumTime, DateTimeOffset timestamp, TimeSpan? timeout = null, System.Threading.CancellationToken? token = null) =>
            _listener.GetGeolocation(maximumTime, timestamp, timeout, token);
    }
}
