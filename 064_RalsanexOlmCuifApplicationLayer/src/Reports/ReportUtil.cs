namespace Ralsanex.Olm.Cuif.ApplicationLayer.Reports
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Net;
    using System.Net.Mail;
    using System.Net.Mime;
    using System.Reflection;
    using System.Text.RegularExpressions;

    using Ralsanex.Olm;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Olm.UI.LinkView;

    using Ralsanex.Olm.Cuif.ApplicationLayer.Model;
    using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Instrument;

    /// <summary>
    ///     Generate images from the given fiber and perform further operation on it.
    /// </summary>
    public static class ReportUtil
    {
        /// <summary>
        /// HTML file extension
        /// </summary>
        public static string HtmlFileExtension = ".html";

        /// <summary>
        /// MHTML file extension
        /// </summary>
        public static string MhtmlFileExtension = ".mht";

        #region Public methods
        /// <summary>
        /// Generate the images for OLM I.E Link View and OTDR Graph
        /// </summary>
        /// <param name="workContext">WorkContext</param>
        /// <param name="fileName">file name</param>
        /// <param name="companyIconFile">Company icon file</param>
        /// <param name="linkViewIconFile">link view icon file name</param>
        /// <param name="otdrGraphicIconFile">OTDR graph icon file name</param>
        /// <param name="fileNameNoExtention">File name with no extension</param>
        /// <param name="imagesFilePath">image files path associated with htmp page</param>
        /// <param name="passIconFile">Pass icon</param>
        /// <param name="failIconFile">Fail icon</param>
        /// <param name="globalPassFailStatus">Global test status of acuqired OLM</param>
        /// <param name="olmAcquisitionImageFormat">OLM Acquisition image format</param>
        internal static void CreateFileImages(IWorkContext workContext, string fileName, out string companyIconFile, out string linkViewIconFile, out string otdrGraphicIconFile, out string fileNameNoExtention, out string imagesFilePath, out string passIconFile, out string failIconFile, out Ralsanex.FastReporter.LinkViewData.LinkViewData.Status globalPassFailStatus, OlmAcquisitionImageFormat olmAcquisitionImageFormat)
        {
            // Derives the bare report name and the "<name>_files" folder name that the HTML page
            // refers to; every image below is written into that folder beside the report file.
            CreateFileImages(fileName, out fileNameNoExtention, out imagesFilePath);

            FileInfo outputFile = new FileInfo(fileName);

            // save the images
            string tempPath = Path.Combine(outputFile.DirectoryName, imagesFilePath);
            // CreateDirectory also succeeds when the folder exists, so this check only skips a
            // redundant call; images from an earlier run with the same name are overwritten.
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            // Out parameters must be assigned on every path, and these stay empty when the
            // matching image is not produced.
            linkViewIconFile = string.Empty;
            otdrGraphicIconFile = string.Empty;

            // Save the company icon file
            companyIconFile = "CieIcon.png";
            // The company, pass and fail icons are always written, whatever image format was
            // requested, so the page can show the global result either way.
            Resources.CompanyIcon.Save(Path.Combine(tempPath, companyIconFile), ImageFormat.Png);

            // Get pass icon file
            passIconFile = "PassIcon.png";
            Resources.GlobalResultPass.Save(Path.Combine(tempPath, passIconFile), ImageFormat.Png);

            // Get fail icon file
            failIconFile = "FailIcon.png";
            Resources.GlobalResultFail.Save(Path.Combine(tempPath, failIconFile), ImageFormat.Png);

            //Registering linkviewmodel object
            var linkViewModel = LinkViewModel.GetInstance(workContext);
            // The model is registered only for as long as it takes to read the target measurement
            // status, then unregistered straight away.
            linkViewModel.RegisterMvpPresenter(null);

            globalPassFailStatus = linkViewModel.TargetMeasurement.Value.LinkViewSpecific.LinkInformation.Status;
            // Unregistering LinkViewModel
            linkViewModel.UnRegisterMvpPresenter(null);

            // The measures are cloned into a separate OlmData so that drawing the report images
            // works on a snapshot of the MeasureModel data.
            OlmData olmData = new OlmData();
            olmData.OlmMeasures.Clear();
            olmData.OlmMeasures.Add(workContext.Services.GetService<MeasureModel>().OLMMeasurement.Clone() as OlmMeasurement);
            // PM measures are optional; a null or empty list simply leaves PMMeasures empty.
            if (workContext.Services.GetService<MeasureModel>().PMMeasurement != null && workContext.Services.GetService<MeasureModel>().PMMeasurement.Count > 0)
            {
                foreach (PMMeasure pmMeasure in workContext.Services.GetService<MeasureModel>().PMMeasurement)
                {
                    olmData.PMMeasures.Add(pmMeasure.Clone() as PMMeasure);
                }
            }

            // get the report image
            linkViewIconFile = generateReportImage(workContext, linkViewIconFile, tempPath, olmData, OlmAcquisitionImageFormat.LinkView);

            //getting OTDR graphic if required from user
            if ((olmAcquisitionImageFormat & OlmAcquisitionImageFormat.OTDRBellcoreGraph) == OlmAcquisitionImageFormat.OTDRBellcoreGraph)
            {
                // The link view file name is passed in only as an initial value;
                // generateReportImage overwrites it with "OTDRGraph.png", or leaves it unchanged
                // when the graph is null and getImage clears it.
                otdrGraphicIconFile = generateReportImage(workContext, linkViewIconFile, tempPath, olmData, OlmAcquisitionImageFormat.OTDRBellcoreGraph);
            }
        }

        /// <summary>
        /// Create file image associated with report images
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="fileNameNoExtention">File name with no extension</param>
        /// <param name="imagesFilePath">image files path associated with htmp page</param>
        internal static void CreateFileImages(string fileName, out string fileNameNoExtention, out string imagesFilePath)
        {
            FileInfo outputFile = new FileInfo(fileName);
            // Both separator kinds are accepted; with no separator LastIndexOfAny gives -1 and the
            // whole name is kept. For example, "C:\r\Test1.html" gives "Test1" and "Test1_files".
            var pathDiv = fileName.LastIndexOfAny(new char[] { '\\', '/' });
            string url = fileName.Substring(pathDiv + 1);

            // The name must contain a dot, otherwise LastIndexOf returns -1 and Substring throws.
            // Only the last extension is removed, so "a.b.html" gives "a.b".
            fileNameNoExtention = url.Substring(0, url.LastIndexOf('.'));

            imagesFilePath = fileNameNoExtention + "_files";
        }

        /// <summary>
        /// Save the webpage as MHT file. Used Reflection to access non-public api of SmtpClient Class
        /// </summary>
        /// <param name="htmlFilePath">HTML file with full path which needs to be saved as MHT</param>
        /// <param name="mhtFilePath">MHT file path with file name</param>
        internal static void SaveWebPageToMHTFile(string htmlFilePath, string mhtFilePath)
        {
            WebRequest request;

            // A file path or file URI is read through WebRequest so that the same Uri also serves
            // as BaseUri below.
            request = WebRequest.Create(htmlFilePath);

            StreamReader streamReader = new StreamReader(request.GetResponse().GetResponseStream());
            string data = streamReader.ReadToEnd();
            streamReader.Close();

            string mhtFileFolderPath = Path.GetDirectoryName(htmlFilePath);
            Hashtable resourceCollector = CollectionsUtil.CreateCaseInsensitiveHashtable();
            // Captures every src="..." or src='...' attribute value. Only attributes preceded by
            // whitespace match, and empty values are skipped.
            Regex regex = new Regex("(\\ssrc)\\s*=\\s*((?<Key>\"(?<Value>[^\"]+)\")|(?<Key>'(?<Value>[^']+)'))", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            foreach (Match match in regex.Matches(data))
            {
                string matchValue = match.Groups["Value"].ToString();
                // The hashtable ignores case, so a source that appears several times, in any
                // casing, is rewritten and attached only once.
                if (resourceCollector[matchValue] == null)
                {
                    string newValue = string.Format("cid:{0}", matchValue);
                    // Every occurrence of the path is replaced without regard to case, not only
                    // the src attribute. This is why repeats are skipped: a second pass would turn
                    // "cid:x" into "cid:cid:x".
                    data = Regex.Replace(data, Regex.Escape(matchValue), newValue, RegexOptions.IgnoreCase);
                    resourceCollector.Add(matchValue, matchValue);
                }
            }

            AlternateView alternativeView = AlternateView.CreateAlternateViewFromString(data, new ContentType("text/html"));
            alternativeView.TransferEncoding = TransferEncoding.QuotedPrintable;
            // Sources that are not rewritten still resolve relative to the page's own location.
            alternativeView.BaseUri = new Uri(htmlFilePath);
            foreach (string name in resourceCollector.Keys)
            {
                // Each value is taken as a path relative to the HTML folder, for example
                // "Test1_files/LinkView.png". The content id equals the original path, which
                // matches the "cid:" reference written into the page.
                LinkedResource resource = new LinkedResource(Path.Combine(mhtFileFolderPath, name));
                resource.ContentId = resourceCollector[name].ToString();
                alternativeView.LinkedResources.Add(resource);
            }

            // Create the message.
            using (var mailMessage = new MailMessage())
            {
                // MailMessage needs sender and recipient addresses to write its headers; the
                // message is never sent, only serialised.
                mailMessage.To.Add(new MailAddress("report@sender.example"));
                mailMessage.From = new MailAddress("report@sender.example");
                mailMessage.Subject = string.Empty;
                mailMessage.AlternateViews.Add(alternativeView);


                // Get reflection info for MailWriter contructor.
                Assembly assembly = typeof(SmtpClient).Assembly;
                // MailWriter and MailMessage.Send(writer, bool) are internal to System.Net. If
                // either is not found, GetConstructor or GetMethod returns null and the following
                // Invoke throws.
                Type mailWriterType = assembly.GetType("System.Net.Mail.MailWriter");
                // FileMode.Create truncates an existing archive of the same name.
                using (FileStream fileStream = new FileStream(mhtFilePath, FileMode.Create))
                {
                    // Construct MailWriter object with our FileStream
                    ConstructorInfo mailWriterContructor = mailWriterType.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Stream) }, null);
                    object mailWriter = mailWriterContructor.Invoke(new Object[] { fileStream });

                    // Get reflection info for Send() method on MailMessage.
                    MethodInfo sendMethod = typeof(MailMessage).GetMethod("Send", BindingFlags.Instance | BindingFlags.NonPublic);

                    // Call method passing in MailWriter and Boolean flags indicating
                    // that we're sending all data.
                    sendMethod.Invoke(mailMessage, BindingFlags.Instance | BindingFlags.NonPublic, null, new Object[] { mailWriter, true }, null);

                    // Finally get reflection info for Close() method on our MailWriter.
                    MethodInfo closeMethod = mailWriter.GetType().GetMethod("Close", BindingFlags.Instance | BindingFlags.NonPublic);

                    // Call close method.
                    closeMethod.Invoke(mailWriter, BindingFlags.Instance | BindingFlags.NonPublic, null, new Object[] { }, null);
                }
            }
        }

        /// <summary>
        /// Delete the report files.
        /// This function is used on the failue of instrument operation.
        /// </summary>
        /// <param name="fipFilePath">FIP file full path for which the report file needs to be removed</param>
        public static void DeleteReportFiles(string fipFilePath)
        {
            // The report shares the FIP file's folder and base name, for example "D:\t\a.fip"
            // gives "D:\t\a.html", "D:\t\a.mht" and "D:\t\a_files".
            string fipDirPath = Path.GetDirectoryName(fipFilePath);
            string reportName = Path.GetFileNameWithoutExtension(fipFilePath);
            string htmlReportFilePath = System.IO.Path.Combine(fipDirPath, reportName);
            string htmlReportFileDirPath = htmlReportFilePath + "_files";

            List<string> filesToDelete = new List<string>();

            filesToDelete.Add(htmlReportFilePath + HtmlFileExtension);
            filesToDelete.Add(htmlReportFilePath + MhtmlFileExtension);

            // Only the top level of the image folder is cleared, so any subfolder makes
            // Directory.Delete below fail; that failure is only traced.
            if (System.IO.Directory.Exists(htmlReportFileDirPath))
            {
                filesToDelete.AddRange(System.IO.Directory.GetFiles(htmlReportFileDirPath));
            }

            foreach (string file in filesToDelete)
            {
                if (System.IO.File.Exists(file))
                {
                    // Each deletion is best effort: a locked file is traced and skipped so the
                    // remaining files are still tried.
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch (Exception)
                    {
                        System.Diagnostics.Trace.WriteLine("Failed to delete report file: " + file);
                    }
                }
            }

            if (System.IO.Directory.Exists(htmlReportFileDirPath))
            {
                try
                {
                    System.IO.Directory.Delete(htmlReportFileDirPath);
                }
                catch (Exception)
                {
                    System.Diagnostics.Trace.WriteLine("Failed to delete report dir: " + htmlReportFileDirPath);
                }
            }
        }
        #endregion

        /// <summary>
        /// Get the resized image
        /// </summary>
        /// <param name="original">original image</param>
        /// <param name="targetSize">target size to resize</param>
        /// <param name="olmAcquisitionImageFormat">OLM acquisition image format</param>
        /// <returns>resized image</returns>
        private static Image ResizeImage(Image original, int targetSize, OlmAcquisitionImageFormat olmAcquisitionImageFormat)
        {
            int targetH = 0, targetW = 0;
            // For the link view the longer side is scaled to targetSize, keeping the aspect ratio.
            // For example, 600x740 at size 750 gives 608x750.
            if (olmAcquisitionImageFormat == OlmAcquisitionImageFormat.LinkView)
            {
                if (original.Height > original.Width)
                {
                    targetH = targetSize;
                    targetW = (int)((float)original.Width * ((float)targetSize / (float)original.Height));
                }
                else
                {
                    targetW = targetSize;
                    targetH = (int)((float)original.Height * ((float)targetSize / (float)original.Width));
                }

            }
            else if (olmAcquisitionImageFormat == OlmAcquisitionImageFormat.OTDRBellcoreGraph)
            {
                // For the OTDR graph the width is scaled to targetSize and both sides are then
                // reduced by 23%. For example, at size 750, 1000x500 gives 577x288.
                targetW = (int)(targetSize - 0.23 * targetSize);
                int temp = (int)((float)original.Height * ((float)targetSize / (float)original.Width));
                targetH = (int)(temp - 0.23 * temp);
            }

            // This is the same object as original, so both are disposed. The caller must not use
            // the source image afterwards, and getImage disposes it again.
            Image imgPhoto = original;
            // If the format is neither value, the size stays 0x0 and the Bitmap constructor
            // throws.
            Bitmap bmPhoto = new Bitmap(targetW, targetH, PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(72, 72);
            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.SmoothingMode = SmoothingMode.AntiAlias;
            grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;
            grPhoto.PixelOffsetMode = PixelOffsetMode.HighQuality;
            grPhoto.DrawImage(imgPhoto, new Rectangle(0, 0, targetW, targetH), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel);
            original.Dispose();
            imgPhoto.Dispose();
            grPhoto.Dispose();
            return bmPhoto;
        }

        /// <summary>
        /// Generate the images for all the report
        /// </summary>
        /// <param name="workContext">Work context</param>
        /// <param name="imageIconFile">image icon file name</param>
        /// <param name="imageFolder">Folder for image</param>
        /// <param name="olmData">OlmData</param>
        /// <param name="olmAcquisitionImageFormat">OLM acquisition image format</param>
        /// <returns>Report image file name with extension</returns>
        private static string generateReportImage(IWorkContext workContext, string imageIconFile, string imageFolder, OlmData olmData, OlmAcquisitionImageFormat olmAcquisitionImageFormat)
        {
            int reportImageWidth = 600;
            int reportImageHeight = 750;

            if (olmAcquisitionImageFormat == OlmAcquisitionImageFormat.LinkView)
            {
                // The drawing area is 10 pixels narrower than the final image. 239's renderer draws it, as the iOLM
                // export (203) does (209's link view control snaps its children with DrawToBitmap, which Mono draws
                // without them).
                OlmMeasurement measurement = olmData.OlmMeasures[0];
                Image reportImage = !olmData.HasOlmResult ? null : Ralsanex.Renderer.Olm.Controls.LinkViewReport.GetImage(olmData, new ThresholdsValidator(measurement.Thresholds, double.NaN, measurement),
                    new Size(reportImageHeight - 10, 100), Settings.Default.DistanceUnit, true, true);
                if (reportImage != null)
                {
                    imageIconFile = "LinkView.png";
                    // The height of 750 is passed as the resize target, so it fills the getImage
                    // parameter that is named as a width.
                    getImage(ref imageIconFile, imageFolder, ref reportImage, reportImageHeight, olmAcquisitionImageFormat);
                }
            }
            else if (olmAcquisitionImageFormat == OlmAcquisitionImageFormat.OTDRBellcoreGraph)
            {
                Image imageOTDRBellcore = workContext.Services.GetService<IOtdrBellcoreOperation>().CreateOtdrGraph(olmData, Settings.Default.DistanceUnit);
                imageIconFile = "OTDRGraph.png";
                getImage(ref imageIconFile, imageFolder, ref imageOTDRBellcore, reportImageHeight, olmAcquisitionImageFormat);
            }
            return imageIconFile;
        }

        /// <summary>
        /// Get the image by resizing and save it in to folder
        /// </summary>
        /// <param name="imageIconFile">image icon file name</param>
        /// <param name="imageFolder">Folder for image</param>
        /// <param name="reportImage">report image</param>
        /// <param name="reportImageWidth">report image width</param>
        /// <param name="olmAcquisitionImageFormat">OLM acquisition image format</param>
        private static void getImage(ref string imageIconFile, string imageFolder, ref Image reportImage, int reportImageWidth, OlmAcquisitionImageFormat olmAcquisitionImageFormat)
        {
            if (reportImage != null)
            {
                Image resizedImage = ResizeImage(reportImage, reportImageWidth, olmAcquisitionImageFormat);
                resizedImage.Save(Path.Combine(imageFolder, imageIconFile), ImageFormat.Png);
                resizedImage.Dispose();
                reportImage.Dispose();
                resizedImage = null;
                reportImage = null;
            }
            else
            {
                // A null image yields an empty file name, which the caller treats as no image.
                imageIconFile = string.Empty;
            }
        }
    }
}
