/*
 * Renders the iOLM link view of a measurement to an image. It launches a headless browser through
 * PuppeteerSharp, loads generated HTML that hosts a viewer web component fed with the
 * measurement's JSON, and takes a screenshot of the page. GetOlmLinkView drives the sequence: find
 * a browser executable, launch it, render, then close it. A failed launch yields null, and any
 * rendering error yields a null image. The other IReportingGraph methods return null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces.Cache;
using Ralsanex.FastReporter.iOLM.Interface;
using Ralsanex.Olm;
using Ralsanex.Olm.Cidm;
using Ralsanex.Olm.Topology;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using PuppeteerSharp;

namespace Ralsanex.FastReporter.iOLM.Classes
{
	internal sealed class OlmGraph : IReportingGraph
	{
		public Image GetOlmLinkView(ITargtetMultiMeasurement multi)
		{
			IBrowser browser;
			try
			{
				// Blocking on the launch task wraps launch errors in an AggregateException, which
				// becomes a null image.
				browser = GetPage(GetBrowserPath()).Result;
			}
			catch (AggregateException)
			{
				return null;
			}

			if (browser == null)
			{
				return null;
			}

			// Only the primary measurement of the original link measurement is rendered.
			var imageData = GetReportImageAsync(browser, multi.OriginalLinkMeasurement.PrimaryMeasurement).Result;
			browser.CloseAsync();

			return imageData;
		}

		public Image GetOlmCableView(List<IMeasurement> measurements)
		{
			return null;
		}

		public ITargtetMultiMeasurement GetTargetMultiMeasure(List<IMeasurement> measurements)
		{
			return null;
		}

		public Image GetOlmFibersView(List<IMeasurement> measurements)
		{
			return null;
		}

		public Image GetOtdrGraph(IMeasurement measurement, SinglePulseTrace singlePulseTrace = null)
		{
			return null;
		}

		private static string GetBrowserPath()
		{
			// The fixed install paths are tried in turn; if none exists, the last one is still
			// returned, the launch fails, and GetOlmLinkView returns null.
			var browserExePath = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";
			if (!File.Exists(browserExePath))
			{
				browserExePath = @"C:\Program Files\Microsoft\Edge\Application\msedge.exe";
			}

			if (!File.Exists(browserExePath))
			{
				browserExePath = @"C:\Program Files (x86)\Google\Chrome\Application\chrome.exe";
			}

			if (!File.Exists(browserExePath))
			{
				browserExePath = @"C:\Program Files\Google\Chrome\Application\chrome.exe";
			}

			return browserExePath;
		}

		private static async Task<IBrowser> GetPage(string browserExePath)
		{
			// The browser runs headless, and a command-line argument requests the old headless
			// mode.
			var browserLaunch = await Puppeteer.LaunchAsync(new LaunchOptions
			{
				Headless = true,
				ExecutablePath = browserExePath,
				Args = new string[] { "--headless=old" }
			}).ConfigureAwait(false);

			return browserLaunch;
		}

		private static async Task<Image> GetReportImageAsync(IBrowser browser, Umm.IMeasure measure)
		{
			Image imageData = null;
			var olmMeasurement = measure as OlmMeasurement;

			// A measure that is not an OLM measurement produces no image.
			if (olmMeasurement == null)
			{
				return null;
			}

			try
			{
				var page = await browser.NewPageAsync().ConfigureAwait(false);

				var html = GetHtmlText(olmMeasurement);
				var numberOfElements = GetElementCount(olmMeasurement);

				// Width is 100 px per visible element plus 100, and anything under 1000 becomes
				// 1200: 5 elements give 600 and so 1200, 9 give exactly 1000 and keep it, 12 give
				// 1300. The height stays fixed at 250.
				var width = (numberOfElements * 100) + 100;

				if (width < 1000)
				{
					width = 1200;
				}

				await page.SetViewportAsync(new ViewPortOptions { Width = width, Height = 250 }).ConfigureAwait(false);
				// The page first goes to the OlmViewer folder beside the executing assembly, so
				// that folder is the page's location when HTML with relative index.js references
				// is set.
				var path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\OlmViewer";
				await page.GoToAsync(path);
				await page.SetContentAsync(html);
				await page.WaitForSelectorAsync("body");
				var imageStream = page.ScreenshotStreamAsync().Result;
				using (var ms = new MemoryStream())
				{
					await imageStream.CopyToAsync(ms);
					// Rewinding lets the image be decoded from the start of the copied screenshot.
					ms.Position = 0;
					// The loaded image depends on the memory stream, so an independent copy is
					// made before the memory stream is disposed.
					using (var loadedImage = Image.FromStream(ms, true))
					{
						imageData = new Bitmap(loadedImage);
					}
				}

				await page.CloseAsync();
			}
			catch (Exception)
			{
				// ignore ex unable to create image as of now
			}

			return imageData;
		}

		/// <summary>
		/// Counts each visible link element plus its visible sub-elements; a hidden element drops
		/// out together with all its sub-elements. For example, 3 visible elements with 2, 0 and 1
		/// visible sub-elements count as 6.
		/// </summary>
		private static int GetElementCount(OlmMeasurement olmMeasurement)
		{
			var elementCount = 0;
			foreach (var linkElement in olmMeasurement.LinkElements.Where(element => !element.Hidden))
			{
				elementCount += linkElement.SubLinkElements.Count(subLinkElement => !subLinkElement.Hidden);
				elementCount++;
			}

			return elementCount;
		}

		private static string GetHtmlText(OlmMeasurement olmMeasurement)
		{
			var html = new StringBuilder();
			var olmJson = OlxConverter.ToOpticalMeasurementJsonString(olmMeasurement);
			// The unit name is lowercased for the viewer's metricUnit setting.
			var metricUnit = BaseServiceRepository.ApplicationSetting.DistanceUnit.ToString().ToLower();
			// Doubled braces are literal braces in the interpolated string; the measurement JSON
			// is inserted as is, as a JavaScript object literal assigned to the viewer's data.
			html.AppendLine($@"<!DOCTYPE html>
				<html lang=""en"">
					<head>
						<meta charset = ""utf-8"" />
						<meta name = ""viewport"" content = ""width=device-width,initial-scale=1"" />
						<title > Viewer iOLM - OLX </title >
						<script src = ""index.js"" ></script >
						<script src = ""index.js.map"" ></script >
					</head >
				<body>
				<dorlerex-viewer-olx-iolm id = ""dorlerex-viewer-olx-iolm"" ></dorlerex-viewer-olx-iolm>
				</body>
				<script>
				const settings = {{ 
					lang: 'en_US', 
					metricUnit: '{metricUnit}', 
					powerUnit: '', 
					hideTitle: false, 
					title: 'iOLM', 
					extendedTitle: 'Integration in FR', 
					reportMode: false,
					attachmentMap: {{}}
				}}
			const viewer = document.getElementById('dorlerex-viewer-olx-iolm')
			viewer.data = {olmJson};");

			// Within the same script, settings and metadata are assigned after the data.
			html.AppendLine($@"const metadata = {{ mode: 'desktop', size: '768', displayLinkView: true  }};
			viewer.settings = settings;
			viewer.metadata = metadata;
			</script>
			</html>");

			return html.ToString();
		}
	}
}
