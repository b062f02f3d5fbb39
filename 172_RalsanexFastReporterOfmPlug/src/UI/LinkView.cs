using System.Text;
using System.Windows.Forms;
using CefSharp.WinForms;
using Ralsanex.FastReporter.Ofm;
using Ralsanex.Olm;
using Ralsanex.Olm.Cidm;

namespace Ralsanex.FastReporter.OfmPlug.UI
{
    /// <summary>
    /// The link view of the selected OFM measurement, which the host shows in its graph window: a page that loads the
    /// OLX viewer script from the program folder and hands it the measurement as JSON, as the iOLM graph (167) does.
    /// The report (GraphReporting) takes a picture of the same page. One view serves every selection.
    /// </summary>
    internal sealed class LinkView : UserControl
    {
        private static LinkView instance;

        private readonly ChromiumWebBrowser browser;

        private LinkView()
        {
            this.Name = "OfmLinkView";
            this.Dock = DockStyle.Fill;
            this.browser = new ChromiumWebBrowser(string.Empty) { Dock = DockStyle.Fill };
            this.Controls.Add(this.browser);
        }

        internal static LinkView GetInstance()
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new LinkView();
            }

            return instance;
        }

        /// <summary>Shows the link view of <paramref name="measurement"/>.</summary>
        internal void UpdateLinkView(OfmMeasurement measurement)
        {
            this.browser.LoadHtml(GetHtmlText(measurement), System.IO.Path.GetDirectoryName(Application.ExecutablePath));
        }

        /// <summary>
        /// The page of the measurement: its OLX JSON, the distance unit of the application settings in lower case.
        /// </summary>
        internal static string GetHtmlText(OfmMeasurement measurement)
        {
            var olmJson = OlxConverter.ToOpticalMeasurementJsonString(measurement.MeasurementReaderObject as OlmMeasurement);
            var metricUnit = ServiceRepository.ApplicationSetting == null ? "meter" : ServiceRepository.ApplicationSetting.DistanceUnit.ToString().ToLower();
            var html = new StringBuilder();
            html.AppendLine($@"<!DOCTYPE html>
<html lang=""en"">
<head>
<meta charset=""utf-8"" />
<meta name=""viewport"" content=""width=device-width,initial-scale=1"" />
<title>Viewer OFM - OLX</title>
<script src=""index.js""></script>
</head>
<body>
<dorlerex-viewer-olx-iolm id=""dorlerex-viewer-olx-iolm""></dorlerex-viewer-olx-iolm>
</body>
<script>
const settings = {{ lang: 'en_US', metricUnit: '{metricUnit}', powerUnit: '', hideTitle: false, title: 'OFM', reportMode: false, attachmentMap: {{}} }};
const viewer = document.getElementById('dorlerex-viewer-olx-iolm');
viewer.data = {olmJson};
const metadata = {{ mode: 'desktop', size: '768', displayLinkView: true }};
viewer.settings = settings;
viewer.metadata = metadata;
</script>
</html>");
            return html.ToString();
        }
    }
}
