using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Ofm.Reporting;
using Ralsanex.FastReporter.OfmPlug.UI;
using Ralsanex.Olm;
using PuppeteerSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.OfmPlug
{
    /// <summary>
    /// Renders each link view through a headless Edge or Chrome and stores the screenshots in the
    /// report data set.
    /// </summary>
    internal static class GraphReporting
    {
        /// <summary>
        /// This function is used to fill the LK_VIEW_DATA columns of the 'OFMGraph' DataTable based on the OFM Measurements which is loaded in FR.
        /// 'OFMGraph' is used for storing the Link view image for OFM measurement
        /// </summary>
        /// <param name="measurementList"></param>
        /// <param name="excelReportDataSet"></param>
        internal static void FillGraphDataSet(List<IMeasurement> measurementList, DataSet excelReportDataSet)
        {
            // Only the "OFMGraph" table is filled; other mapped tables are walked past unchanged.
            Dictionary<string, Dictionary<string, string>> dictFieldMapping = DataMappingForTables.GetInstance().MapFields(excelReportDataSet);
            foreach (string dataTableName in dictFieldMapping.Keys)
            {
                DataTable dataTable = excelReportDataSet.Tables[dataTableName];
                if (dataTableName == "OFMGraph")
                {
                    FillGraph(measurementList, dictFieldMapping[dataTableName], dataTable);
                }
            }
        }

        /// <summary>
        /// This function is used to fill the LK_VIEW_DATA columns of the 'OFMGraph' DataTable based on the OFM Measurements which is loaded in FR.
        /// </summary>
        /// <param name="measurementList"></param>
        /// <param name="fieldMapping"></param>
        /// <param name="dt"></param>
        private static void FillGraph(List<IMeasurement> measurementList, Dictionary<string, string> fieldMapping, DataTable dt)
        {
            // Blocks on the launch, so this runs synchronously on the calling thread and one
            // browser serves every measurement.
            IBrowser browser;
            try
            {
                browser = GetPage(GetBrowserPath()).Result;
            }
            catch (AggregateException)
            {
                return;
            }

            // With no browser the table gets no rows at all, not even rows without an image.
            if (browser == null)
            {
                return;
            }
            
            try
            {
                foreach (IMeasurement measurement in measurementList)
                {
                    DataRow dr = dt.NewRow();
                    // A row is added for every measurement even when the LinkView column is unmapped
                    // or the image comes back null.
                    if (fieldMapping.ContainsKey("LinkView"))
                    {
                        dr["LinkView"] = GetReportImageAsync(browser, measurement).Result;
                    }
                    // The unique id ties this image row to the other report tables for the same
                    // measurement.
                    ExcelReporting.FillUniqueId(dt, measurement, dr);
                    dt.Rows.Add(dr);
                }
            }
            finally
            {
                // Waited on, so the browser has finished closing before the method returns.
                browser.CloseAsync().Wait();
            }
        }

        /// <summary>
        /// This function returns the image of the LinkView of the OFM measurement which is loaded in FR
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        private static async Task<Image> GetReportImageAsync(IBrowser browser, IMeasurement measurement)
        {
            Image imageData = null;

            // Non OFM and Fiber Ranger measurements get no image; the caller stores null for them.
            if (!(measurement is Ofm.OfmMeasurement ofmMeasurement))
            {
                return null;
            }
            
            OlmMeasurement olmMeasurement = (OlmMeasurement)ofmMeasurement.MeasurementReaderObject;

            if (olmMeasurement == null || olmMeasurement.IsMeasurementType("Fiber Ranger"))
            {
                return null;
            }

            // Any failure while rendering is swallowed and yields a null image instead of stopping
            // the report.
            try
            {
                var page = await browser.NewPageAsync().ConfigureAwait(false);
                
                string html = LinkView.GetHtmlText(ofmMeasurement);

                // 100 pixels per visible element and sub element plus 100 of margin, at least
                // 1000; for example 12 elements give 1300.
                int width = GetElementCount(olmMeasurement) * 100 + 100;

                if (width < 1000)
                { 
                    width = 1000;
                }

                await page.SetViewportAsync(new ViewPortOptions
                {
                    Width = width,
                    Height = 250
                }).ConfigureAwait(false);

                // Navigating to the executable folder first gives the page that folder as its
                // location before the HTML is set.
                await page.GoToAsync(Path.GetDirectoryName(Application.ExecutablePath));

                await page.SetContentAsync(html);

                // Waits until the body exists so the screenshot is not taken of an empty page.
                await page.WaitForSelectorAsync("body");

                var stream = page.ScreenshotStreamAsync().Result;

                using(MemoryStream ms = new MemoryStream())
                {
                    await stream.CopyToAsync(ms);
                    // Rewound so Image.FromStream reads from the first byte.
                    ms.Position = 0;
                    using (Image streamImage = Image.FromStream(ms, true))
                    {
                        imageData = new Bitmap(streamImage);
                    }
                }

                await page.CloseAsync();
            }
            catch (Exception)
            {}
            
            return imageData;
        }

        /// <summary>
        /// This function is used to find number of elements in the LinkView
        /// </summary>
        /// <param name="olmMeasurement"></param>
        /// <returns></returns>
        private static int GetElementCount(OlmMeasurement olmMeasurement)
        {
            int noOfElements = 0;
            foreach (LinkElement element in olmMeasurement.LinkElements.Where(element => element.Hidden == false))
            {
                noOfElements += element.SubLinkElements.Where(subLinkElement => subLinkElement.Hidden == false).Count();
                // The parent element itself counts once besides its sub elements.
                noOfElements++;
            }
            return noOfElements;
        }

        /// <summary>
        /// This function returns the browser path of the first installed Microsoft Edge or Google Chrome browser found
        /// </summary>
        /// <returns></returns>
        private static string GetBrowserPath()
        {
            string browserExePath = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe";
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

        /// <summary>
        /// This function launches a headless browser from the given executable path and returns it
        /// </summary>
        /// <param name="browserExePath"></param>
        /// <returns></returns>
        private static async Task<IBrowser> GetPage(string browserExePath)
        {
            LaunchOptions OfmLaunchOptions = new LaunchOptions
            {
                Headless = true,
                ExecutablePath = browserExePath,
                Args = new[] { "--headless" }
            };

            IBrowser browser = await Puppeteer.LaunchAsync(OfmLaunchOptions).ConfigureAwait(false);
            return browser;
        }
    }
}
