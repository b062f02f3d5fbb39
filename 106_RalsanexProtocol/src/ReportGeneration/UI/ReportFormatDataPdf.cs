/*
 * Produces a PDF report from an XML report document: it picks a save directory from a user
 * setting, asks before overwriting, checks free disk space, and renders the PDF through an XSL-FO
 * formatter using culture-specific fonts read from an embedded map. TransformAndSave is the entry
 * point. It calls getReportDirectoryPath, which may prompt on the UI thread and create the
 * internal Reports folder, then saveReportData, which reads m_outputFilename and
 * m_usersCurrentCulture set earlier. Save errors arrive as ReportFormatsException and become
 * localized message boxes and a false result. GetOutFileName runs the same directory choice,
 * prompts included, but only returns the combined path.
 */
namespace Ralsanex.Protocol.ReportGeneration.UI
{
    using System;
	using System.Collections;
	using System.Xml;
	using System.Windows.Forms;
	using System.Xml.Xsl;
	using System.Xml.XPath;
	using System.IO;
	using System.Reflection;
	
	using Ralsanex.Protocol.Design.DataExtractor;
	using Ralsanex.Protocol.Services.ReportFormats;
	using Ralsanex.Protocol.Design.Presentation;
	using Ralsanex.Protocol.Design.Presentation.CF;
	using Ralsanex.Protocol.Capability.FrameworkTypes;
    using Ralsanex.Protocol.DetectionTypes;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework.Controls;
    using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
    
	public class ReportFormatDataPdf : ReportFormat
	{
	    private readonly ICommonServicesProvider m_commonServicesProvider = null;
		private readonly ICapabilityCatalog m_capabilityCatalog;
        private readonly IProtocolProductManifest m_productManifest;

	    public ReportFormatDataPdf(ICommonServicesProvider provider, ICapabilityCatalog capabilityCatalog, IProtocolProductManifest productManifest)
		{
            Guard.ThrowIfParamNull(provider, "provider");
            Guard.ThrowIfParamNull(capabilityCatalog, "capabilityCatalog");
            Guard.ThrowIfParamNull(productManifest, "productManifest");

			m_commonServicesProvider = provider;
			m_capabilityCatalog = capabilityCatalog;
			m_productManifest = productManifest;
			// Uses the parent of the current UI culture when that parent has a non-empty name, and
			// otherwise the culture's own name, lowercased. Example: "fr-CA" has parent "fr",
			// giving "fr". A neutral "fr" has the invariant culture as parent, whose name is
			// empty, so "fr" itself is kept.
			m_usersCurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture.Parent == null || System.Threading.Thread.CurrentThread.CurrentUICulture.Parent.Name.Length == 0 ?
										System.Threading.Thread.CurrentThread.CurrentUICulture.Name.ToLower() :
										System.Threading.Thread.CurrentThread.CurrentUICulture.Parent.Name.ToLower();
		}

		public ICommonServicesProvider Services
		{
			get
			{
				return m_commonServicesProvider;
			}
		}

        /// <summary>
        /// Matches checkForDeviceToSave so that the prompt can be handed to Control.Invoke and run
        /// on the main form's thread.
        /// </summary>
        private delegate DialogResult CallCheckDeviceMethod(string message, string title);

	    private static DialogResult checkForDeviceToSave(string title, string msg)
		{
            // Shows a Yes/No warning and returns the user's choice; callers marshal it onto the UI
            // thread first when that is needed.
            return MessageBox.Show(msg, title, Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo, Kernos.UI.Framework.Controls.MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Getting the available space on the C drive of the internal hard disk or the available space
        /// on a drive which is removable (such as a USB thumb drive)
		/// </summary>
		/// <returns></returns>
		private static long GetAvailableSpaceDrive()
		{
            DriveInfo[] drives = DriveInfo.GetDrives();
            // Drives are checked in the order GetDrives returns them, and the first match wins.
            // The drive whose name starts with the Personal folder's root gives
            // AvailableFreeSpace, and a removable drive gives TotalFreeSpace. Example: if a
            // removable D:\ is listed before C:\ and Personal is on C:\, then D:'s total free
            // space is returned. If no drive matches, the result is 0.
            foreach (DriveInfo drive in drives)
            {
                if (drive.Name.StartsWith(new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)).Root.Name)) 
                {
                    return drive.AvailableFreeSpace;
                }
                else if (drive.DriveType == DriveType.Removable)
                {
                    return drive.TotalFreeSpace;
                }
            }
            return 0;
		}

        /// <summary>
        /// Decides where reports go, returns that path and also stores it in directoryPath. It puts
        /// a drive's free space in driveAvailableSpace. A setting value of 1 selects the USB path,
        /// and any other value goes straight to &lt;Personal&gt;\&lt;product&gt;\Reports, which is
        /// created if missing. When USB is selected but unusable, the user is asked whether to save
        /// internally: Yes switches there, and No leaves the result empty.
        /// </summary>
        private string getReportDirectoryPath(ref string directoryPath, ref long driveAvailableSpace, string usbPath)
		{
            string productName = m_productManifest.Name;
            string internalDirectoryPath = string.Format("{0}\\{1}\\Reports", System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), productName);  
		    string reportDirectoryPath = String.Empty;
			CallCheckDeviceMethod method = new CallCheckDeviceMethod(checkForDeviceToSave);
		    Form currentForm = Services.MainFormService.GetMainForm();
			// The cast requires the stored setting to be an int setting; any other type makes it
			// throw InvalidCastException.
			SuiSetting<int> setting = (SuiSetting<int>)Services.SettingManager.GetSuiSetting("ReportGenerator_ReportSaveMedia");
			if (setting.Value == 1) 
			{
				DialogResult result;
				// An existing USB directory is used unless reading drive space raises
				// WindowsApiException. In that case the same prompt as for a missing directory is
				// shown.
				if (Directory.Exists(usbPath))
				{
				    try
				    {
				        driveAvailableSpace = GetAvailableSpaceDrive();
				        reportDirectoryPath = usbPath;
				    }
                    catch (Kernos.WindowsApiException)
				    {
				        string checkDeviceTitle = Services.Globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.Presentation.Message.Title.SaveReportOnInternalFlash");
				        string checkDeviceMsg = string.Format(Services.Globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.Presentation.Message.NoUSBKeyhasBeenDetected"));
				        // Invoke blocks until the dialog closes, so the result is ready on the
				        // next line on whichever thread this runs.
				        if (currentForm.InvokeRequired)
				        {
				            result = (DialogResult)currentForm.Invoke(method, new object[] { checkDeviceTitle, checkDeviceMsg });
				        }
				        else
				        {
				            result = method(checkDeviceTitle, checkDeviceMsg);
				        }
				
				        // On "No", reportDirectoryPath stays empty, so TransformAndSave writes
				        // nothing and returns false.
				        if (result == DialogResult.Yes)
				        {
				            reportDirectoryPath = internalDirectoryPath;
				            ChangeToInternalFlash(reportDirectoryPath, ref driveAvailableSpace);
				        }
				    }
				}
				else
				{
					// The USB path does not exist, so the user decides whether to fall back to
					// internal storage.
					string checkDeviceTitle = Services.Globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.Presentation.Message.Title.SaveReportOnInternalFlash");
					string checkDeviceMsg = string.Format(Services.Globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.Presentation.Message.NoUSBKeyhasBeenDetected"));
                    if (currentForm.InvokeRequired)
					{
                        result = (DialogResult)currentForm.Invoke(method, new object[] { checkDeviceTitle, checkDeviceMsg });
					}
					else
					{
						result = method(checkDeviceTitle, checkDeviceMsg);
					}

					if (result == DialogResult.Yes)
					{
						reportDirectoryPath = internalDirectoryPath;
						ChangeToInternalFlash(reportDirectoryPath, ref driveAvailableSpace);
					}
				}
			} 
			else 
			{
				reportDirectoryPath = internalDirectoryPath;
				ChangeToInternalFlash(reportDirectoryPath, ref driveAvailableSpace);
			}
			// The ref parameter and the return value carry the same path, and both callers here
			// use the return value.
			directoryPath = reportDirectoryPath;
			return directoryPath;
		}

		/// <summary>
		/// Change to internal flash when the flag is not correct
		/// </summary>
		/// <param name="reportDirectoryPath"></param>
        ///<param name="driveAvailableSpace"></param>
		private static void ChangeToInternalFlash(string reportDirectoryPath, ref long driveAvailableSpace)
		{
            // Refreshes driveAvailableSpace through GetAvailableSpaceDrive, then creates the
            // report folder, including any missing parents, if it does not exist.
            driveAvailableSpace = GetAvailableSpaceDrive();
            if (!System.IO.Directory.Exists(reportDirectoryPath))
            {
                System.IO.Directory.CreateDirectory(reportDirectoryPath);
            }			
		}

		public string GetOutFileName(string name, string usbPath)
		{
            string internalDirectoryPath = string.Empty;
            long driveAvailableSpace = 0;
            // Runs the full directory choice, so it can show the USB prompt and create folders. An
            // empty choice yields just name, because Path.Combine with an empty first part returns
            // the second.
            string reportDirectoryPath = this.getReportDirectoryPath(ref internalDirectoryPath, ref driveAvailableSpace, usbPath);

		    string outputFilename = System.IO.Path.Combine(reportDirectoryPath, name);

			return outputFilename;
		}

        /// <summary>
		/// Starts the transform and save process
		/// </summary>
		/// <param name="reportDocument">The report in XML format</param>
		/// <param name="name">The name of the file to save</param>
        /// <param name="usbPath"></param>
		/// <returns></returns>
		public bool TransformAndSave(XmlDocument reportDocument, string name, string usbPath)
		{
		    string internalDirectoryPath = String.Empty;
            long driveAvailableSpace = 0;
            string reportDirectoryPath = this.getReportDirectoryPath(ref internalDirectoryPath, ref driveAvailableSpace, usbPath);
            // An empty path means the user declined internal storage, so nothing is written.
            if (string.IsNullOrEmpty(reportDirectoryPath))
            {
                return false;
            }
            // saveReportData reads this field rather than taking the path as an argument, so it
            // must be set before that call.
            m_outputFilename = System.IO.Path.Combine(reportDirectoryPath, name);
            
            if (System.IO.File.Exists(m_outputFilename))
            {
                // An existing file needs a Yes before it is overwritten; No returns false without
                // touching the file.
                string message = string.Format(Services.Globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Save.Question.Message"), name);
                string title = Services.Globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Save.Question.Title");

                DialogResult result = MessageBox.ShowWithKeypadNavigation(message, title, Kernos.UI.Framework.Controls.MessageBoxButtons.YesNo, Kernos.UI.Framework.Controls.MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    try
                    {
                        saveReportData(reportDocument, null);
                        // Passes the chosen directory, filled in through the ref argument above,
                        // so that ShowMessage can check the full path length.
                        ShowMessage(internalDirectoryPath, name);
                    }
                    catch (ReportFormatsException)
                    {
                        // (char)10 is a line feed given as the first format argument, with the
                        // file name as the second.
                        string errorMessage = string.Format(Services.Globalization.GetString(LanguageReportGeneration.ID, "ReportGeneration.ReportGenerator.Warning.ErrorSavingFile"), (char)(10), name);                      
                        ShowMessgeBox("ErrorSavingFile", errorMessage, true);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                try
                {
                    saveReportData(reportDocument, null);
                }
                catch (ReportFormatsException)
                {
                    // Failure on a new file reports the localized USB export error instead of the
                    // overwrite-path error text.
                    string errorMessage = Services.Globalization.GetString(LanguageSaveAndLoad.ID, "SaveAndLoad.Export.UsbKey.ErrMsg");
                    ShowMessgeBox("ErrorSavingFile", errorMessage, true);
                    return false;
                }               
            }
            
            // True also follows an early return inside saveReportData for low disk space, about
            // which the user was already told.
            return true;
		}

	    /// <summary>
		/// Show message if the long file name has error
		/// </summary>
		/// <param name="directoryPath"></param>
		/// <param name="name"></param>
		private void ShowMessage(string directoryPath, string name)
		{
            string title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Message.Title.OperationSuccessful");
            string msg = string.Format(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Message.FileNameSuccessfullyGenerated"), name);
            // The message appears only when the name's length exceeds 260 minus the directory's
            // length. Example: a 200-character directory leaves 60, so a 70-character name shows
            // it and a 50-character name does not.
            if (name.Length > (260 - directoryPath.Length)) 
			{
				ShowMessgeBox(title, msg, true);
			}
		}

		private void ShowMessgeBox(string title, string msg, bool isError)
		{
			// The dialog is wrapped in a delegate so the same code can run either on the main
			// form's thread or on the current one.
			MethodInvoker invoker = new MethodInvoker(delegate()
			{
				if (isError)
				{
					MessageBox.ShowWithKeypadNavigation(msg, title, Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Kernos.UI.Framework.Controls.MessageBoxIcon.Error);
				}
				else
				{
					MessageBox.ShowWithKeypadNavigation(msg, title, Kernos.UI.Framework.Controls.MessageBoxButtons.OK, Kernos.UI.Framework.Controls.MessageBoxIcon.Information);
				}
			});
			Form currentForm = Services.MainFormService.GetMainForm();
			// BeginInvoke queues the dialog and returns at once, so callers off the UI thread do
			// not wait for the user. With no main form, or when already on the UI thread, the
			// dialog runs synchronously.
			if (currentForm != null && currentForm.InvokeRequired)
			{
				currentForm.BeginInvoke(invoker);
			}
			else
			{
				invoker.Invoke();
			}
		}

        /// <summary>
        /// Renders the PDF to m_outputFilename. pdfDocStream acts as the local handle for the
        /// output so the catch and finally blocks can close it, and both callers here pass null.
        /// </summary>
        private void saveReportData(XmlDocument reportDocument, FileStream pdfDocStream)
		{
            try
            {                
                if (!string.IsNullOrEmpty(m_outputFilename))
                {                    
                    // These entries become named parameters for the XSL-FO generator: today's
                    // date, plus the font family and size for the title, section titles and body
                    // text.
                    Hashtable table = new Hashtable();
                    table.Add("TODAY", System.DateTime.Today.ToShortDateString());

                    string userCurrentCulture = m_usersCurrentCulture;
                    userCurrentCulture = userCurrentCulture.ToLower();

                    //Gets the font type/size of the report title, sec title and usual
                    Stream fontXMLStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.Protocol.A300.Ethernet.Features.Report.UI.CultureToFontsMap.xml");
                    XmlDocument document = new XmlDocument();
                    if (fontXMLStream != null) document.Load(fontXMLStream);
                    // The culture is looked up by element name, and zero or several matching
                    // elements fall back to the "default" entry. Example: "fr" found once keeps
                    // "fr", while "xx" found nowhere becomes "default".
                    XmlNodeList list = document.GetElementsByTagName(userCurrentCulture);
                    if (list.Count == 0)
                    {
                        userCurrentCulture = "default";
                    }
                    else if (list.Count > 1)
                    {
                        userCurrentCulture = "default";
                    }

                    // Each lookup path is CULTURE/<culture>/<part>/FAMILY or SIZE, so the map's
                    // root must be CULTURE with one child element per culture.
                    string reportTitleFontFamily = System.Convert.ToString(document.SelectSingleNode("CULTURE/" + userCurrentCulture + "/REPORT_TITLE/FAMILY").InnerXml);
                    string reportTitleFontSize = System.Convert.ToString(document.SelectSingleNode("CULTURE/" + userCurrentCulture + "/REPORT_TITLE/SIZE").InnerXml);
                    table.Add("TITLE_FONT_TYPE", reportTitleFontFamily);
                    table.Add("TITLE_FONT_SIZE", reportTitleFontSize);

                    string secTitleFontFamily = System.Convert.ToString(document.SelectSingleNode("CULTURE/" + userCurrentCulture + "/SECTION_TITLE/FAMILY").InnerXml);
                    string secTitleFontSize = System.Convert.ToString(document.SelectSingleNode("CULTURE/" + userCurrentCulture + "/SECTION_TITLE/SIZE").InnerXml);
                    table.Add("SECTION_TITLE_FONT_TYPE", secTitleFontFamily);
                    table.Add("SECTION_TITLE_FONT_SIZE", secTitleFontSize);

                    string usualFontFamily = System.Convert.ToString(document.SelectSingleNode("CULTURE/" + userCurrentCulture + "/USUAL/FAMILY").InnerXml);
                    string usualFontSize = System.Convert.ToString(document.SelectSingleNode("CULTURE/" + userCurrentCulture + "/USUAL/SIZE").InnerXml);
                    table.Add("USUAL_FONT_TYPE", usualFontFamily);
                    table.Add("USUAL_FONT_SIZE", usualFontSize);

                    // The report is serialized to memory and rewound so that the generator reads
                    // it from the start.
                    MemoryStream memStream = new MemoryStream();
                    reportDocument.Save(memStream);
                    memStream.Position = 0;

                    Stream xslStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Ralsanex.Protocol.A300.Ethernet.Features.Report.UI.CompactReportFormatterIbexPdf.xsl");
                    // Space is checked before FileMode.Create truncates the output. A low-space
                    // result therefore leaves any existing file untouched and returns without
                    // throwing.
                    bool status = CheckAvailableSpace(m_outputFilename);

                    if (!status)
                    {
                        return;
                    }
                    pdfDocStream = new FileStream(m_outputFilename, FileMode.Create, FileAccess.Write);

                    xslfo.FODocument foDoc = new xslfo.FODocument();

                    // The page size is set before generate runs, so the formatter lays out 8.5 by
                    // 11 inch pages.
                    xslfo.UserAgent.PageHeight = "11in";
                    xslfo.UserAgent.PageWidth = "8.5in";
                    foDoc.generate(memStream, xslStream, pdfDocStream, table);

                    FileInfo fileInfo = new FileInfo(m_outputFilename);

                    // When the capability check passes, the finished PDF is also copied by name
                    // into the PCA directory, overwriting any earlier copy there.
                    if (ReportManagerHelper.IsPCAEnabledAndValidModule(m_capabilityCatalog))
                    {
                        fileInfo.CopyTo(Path.Combine(TestSummaryHelper.GetPcaDirectoryPath(), fileInfo.Name), true);
                    }

                    pdfDocStream.Close();
                    pdfDocStream.Dispose();

                    if (xslStream != null)
                    {
                        xslStream.Close();
                        xslStream.Dispose();
                    }

                    memStream.Close();
                    memStream.Dispose();
                }                
                else
                {
                    throw new ReportFormatsException("ReportFormatPdf", "Output file not found or not initialized");
                }
            }
            catch (PathTooLongException exp)
			{
				 // Shows the raw message, then wraps it. This handler and the next must precede
				 // the IOException handler, because both types derive from IOException.
				 MessageBox.Show(exp.Message);
				 throw new ReportFormatsException("ReportFormatPdf", exp.Message, exp);
            }
            catch (DirectoryNotFoundException exp)
            {
                MessageBox.Show(exp.Message);
                throw new ReportFormatsException("ReportFormatPdf", exp.Message, exp);
            }
			catch (IOException exp)
			{				
				// The stream is closed here unless the message says the volume was externally
				// altered; the finally block still tries to close it and ignores any error.
				if (!exp.Message.Contains("The volume for a file has been externally altered so that the opened file is no longer valid.")
                    && (pdfDocStream != null))
                {
                    try { pdfDocStream.Close(); }
                    catch { }
                }
                throw new ReportFormatsException("ReportFormatterIbexCompactPdf", exp.Message, exp);
			}
            catch (System.Xml.XmlException exp)
            {
                MessageBox.Show(exp.Message);
                throw new ReportFormatsException("ReportFormatPdf", exp.Message, exp);
            }
			catch (SystemException exp)
			{
				// Reached by system errors not caught above, such as denied access; it has to stay
				// last because every handler above it catches a SystemException subtype.
				throw new ReportFormatsException("ReportFormatPdf", "Either the output file path specified is directory or you don't have the right permissions.", exp);
			}
            finally
            {
                if (pdfDocStream != null)
                {
                    try { pdfDocStream.Close(); }
                    catch { }
                }
            }			
		}

        public bool CheckAvailableSpace(string fileName)
        {
            FileUtility utility = new FileUtility(Services);
            // GetPathRoot gives the drive root, for example "C:\" for "C:\Reports\a.pdf".
            string drive = Path.GetPathRoot(fileName);
            long driveSpace = utility.GetDriveFreeSpace(drive);
            // At most 1,048,576 bytes free fails the check, after an information-icon message
            // naming the file. Example: exactly 1,048,576 bytes fails, while 1,048,577 bytes
            // passes.
            if (driveSpace <= 1048576)
            {
                string title = Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Message.Title.CannotSaveFile");                
                string msg = string.Format(Services.Globalization.GetString(LanguageDesign.ID, "Design.Presentation.Message.SaveReportNotEnoughSpaceDisk"), fileName);                
                ShowMessgeBox(title, msg, false);
                return false;
            }
            return true;
        }
	}
}
