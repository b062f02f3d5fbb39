/*
 * Handles the main window's startup and shutdown, and the paths by which files and projects get
 * opened through it. Command-line arguments, sign-in callbacks, dropped files and the auto-refresh
 * folder all end up in FileManager.HandleFileOpen, ProjectHandler, FcProjectHandler or
 * AuthService. Flags or a paused TimerIdle are placed around the file opens so they do not
 * overlap. Load builds the toolbars and dock layout, may run a version check and settles the login
 * state. FormClosing lets the project handler veto the close before any settings, layouts or
 * telemetry are saved. Helper methods walk up from the active control to its docking Bar to find
 * the active DockForm or IEditFeatures, and copy report template files from sibling folders in the
 * background.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using FastReporter.BL.Loader;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.DataClasses;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.Data.DistanceUnits;
using Ralsanex.FastReporter.HostApplication.Customization_Wizard.UI;
using Ralsanex.FastReporter.HostApplication.DataTransfer;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.Exchange;
using Ralsanex.FastReporter.HostApplication.FC_Project;
using Ralsanex.FastReporter.HostApplication.FileOperations;
using Ralsanex.FastReporter.HostApplication.FileWindow;
using Ralsanex.FastReporter.HostApplication.FixedComponents;
using Ralsanex.FastReporter.HostApplication.FolderWatcher;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.FunctionWindow;
using Ralsanex.FastReporter.HostApplication.Graph;
using Ralsanex.FastReporter.HostApplication.InformationWindow;
using Ralsanex.FastReporter.HostApplication.InformationWindow.FlexGridSettings;
using Ralsanex.FastReporter.HostApplication.InformationWindow.FlexGridToChartSettings;
using Ralsanex.FastReporter.HostApplication.InformationWindow.SoftwareOption;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.ProFTTH_Showcase;
using Ralsanex.FastReporter.HostApplication.Project_Control;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.Results;
using Ralsanex.FastReporter.HostApplication.SearchAndSort;
using Ralsanex.FastReporter.HostApplication.SelectionManagement;
using Ralsanex.FastReporter.HostApplication.TemplateDefinitions;
using Ralsanex.FastReporter.HostApplication.TemplateDefinitions.TemplateLocator;
using Ralsanex.FastReporter.HostApplication.TemplateDefinitions.Templates;
using Ralsanex.FastReporter.HostApplication.TestFlowJobControl;
using Ralsanex.FastReporter.HostApplication.Threading;
using Ralsanex.FastReporter.HostApplication.UI.CharacterizationMeasurement;
using Ralsanex.FastReporter.HostApplication.UI.Options;
using Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial;
using Ralsanex.FastReporter.HostApplication.UI.Reports;
using Ralsanex.FastReporter.HostApplication.UI.TestFlow;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.HostApplication.Update_Check;
using Ralsanex.FastReporter.HostApplication.Vepm;
using Ralsanex.FastReporter.HostApplication.VersionDetection;
using Ralsanex.FastReporter.Instrument;
using Ralsanex.FastReporter.Instrument.Classes;
using Ralsanex.FastReporter.OfmPlug.UI.InformationWindow;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.FastReporter.OtdrPlug.Otds.Methods;
using Ralsanex.FastReporter.PluginInvolvingProgram;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Kernos.Platform.PerfectSync;
using static Ralsanex.FastReporter.HostApplication.UI.TestFlow.TestFlowLoginManager;
using static Ralsanex.FastReporter.HostApplication.UIConroller.ViewController;
using System.Net.Http;
using Ralsanex.FastReporter.ElvoNix.Services;
using Ralsanex.FastReporter.HostApplication.FC_Project.Services;



namespace Ralsanex.FastReporter.HostApplication
{
    internal partial class MainForm: DevComponents.DotNetBar.RibbonForm
    {
        #region public variables
        /// <summary>
        /// Opens the given measurement files through FileManager, refusing to start a second open
        /// while one is running. The fileOpenInProgress flag is set before and cleared after the
        /// call, so a nested call made while HandleFileOpen is still on the stack (for example from
        /// a message pumped during the open) shows the busy message instead of re-entering.
        /// </summary>
        internal void OpenFiles(string[] listOfFiles, MeasurementDirection measurementDirection)
        {
            // An empty list does nothing and, in particular, does not touch the busy flag.
            if (listOfFiles.Length == 0)
                return;

            if (!this.fileOpenInProgress)
            {
                this.fileOpenInProgress = true;
                this.fastReporterHaService.GetService<FileManager>().
                    HandleFileOpen(listOfFiles, measurementDirection);
                this.fileOpenInProgress = false;
            }
            else
            {
                // The files of a refused call are not queued; the user has to open them again.
                MessageBox.Show(Resources.Message_FileOpeningBusyWaitNTry, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Delegates directly to ProjectHandler; unlike OpenFiles this path has no busy guard.
        /// </summary>
        public void OpenProject(string projectFileName)
        {
            this.fastReporterHaService.GetService<ProjectHandler>().OpenProject(projectFileName);
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Runs the parameterless constructor first, so all designer setup is done before the file
        /// name is stored for later handling.
        /// </summary>
        internal MainForm(string filename)
            : this()
        {
            filesToBeOpen = filename;
        }
        #endregion
        #region public Properties


        public bool MeasurementOption { get; set; }
        public DockForm PreDockContent { get; set; }



        public DockForm DockPanel { get; set; }

        /// <summary>
        /// Besides timing idle work, its Tag holds the strings "Stopped" or "Started", which the
        /// auto-refresh code sets so the idle handler can tell whether the timer was stopped on
        /// purpose.
        /// </summary>
        public System.Windows.Forms.Timer TimerIdle { get; private set; }
        #endregion

        #region Private functions
        /// <summary>
        /// Shows the modal customization wizard only while the ShowSoftwareCustomizationWizard
        /// setting is on. Copying report templates runs on a BackgroundWorker at the same time, so
        /// the copy can still be in progress while the dialog is open and after it closes.
        /// </summary>
        private void ShowCustomizationWizardDialog()
        {
            if (!Settings.Default.ShowSoftwareCustomizationWizard)
                return;

            var bgWork = new BackgroundWorker();

            bgWork.DoWork += new DoWorkEventHandler(bgWork_DoWork);
            bgWork.WorkerReportsProgress = true;
            bgWork.RunWorkerAsync();

            var customizationWizardForm = new CustomizationWizardForm();
            // The icon comes from the FeatureController of a FastReporterHaServices instance
            // obtained through CreateInstance, not from the fastReporterHaService field.
            var vFc= FastReporterHaServices.CreateInstance().GetService<FeatureController>();
            customizationWizardForm.Icon =vFc.ApplicationIcon;
            customizationWizardForm.ShowDialog();

            // When not running on a physical PC, some toolbars are hidden by default
            if (!(PlatformDetectionService.GetInstance()).OnPhysicalPc)
            {
                // A single chained assignment sets all four toolbar visibility settings to false.
                Settings.Default.toolStripStandardVisible = Settings.Default.toolStripZoomVisible = 
                    Settings.Default.toolstripMeasurementVisible = Settings.Default.toolStripDataTransferVisible = false;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so CopyOldReportTemplate must not touch UI controls.
        /// </summary>
        private void bgWork_DoWork(object sender, DoWorkEventArgs e)
        {
            CopyOldReportTemplate();
        }

        /// <summary>
        /// Brings report template files from sibling versions of the report folder into the current
        /// one. The current folder comes from CommonApplicationData plus
        /// FeatureController.ReportTemplatePath. Every other directory under the same parent is
        /// compared with it through its "\ReportTemplate" subfolder. Any exception, for example a
        /// missing sibling ReportTemplate folder, ends the whole copy silently.
        /// </summary>
        private void CopyOldReportTemplate()
        {
            try
            {
                var vFc = this.fastReporterHaService.GetService<FeatureController>();
                // GetDirectoryName strips the last segment of the combined path, so the template
                // path is expected to end in a file or a trailing separator below the report
                // folder.
                var currentReportFolder = Path.GetDirectoryName(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + vFc.ReportTemplatePath);

                // The parent of the current report folder; its other subdirectories are treated as
                // sibling report folders.
                var currentReportDirectory = Path.GetDirectoryName(currentReportFolder);
                if (currentReportDirectory != null)
                {
                    var reportDirectories = Directory.GetDirectories(currentReportDirectory);
                    foreach (var directory in reportDirectories)
                    {
                        // Skips comparing the current folder with itself; the comparison is an
                        // exact, case-sensitive string match.
                        if (currentReportFolder.Equals(directory))
                        {
                            continue;
                        }

                        // Despite the variable names, the "old" path is the current folder's
                        // ReportTemplate and the "new" path is the sibling's, and files are copied
                        // from the sibling into the current one.
                        var oldReportTemplateFolder = currentReportFolder + "\\ReportTemplate";
                        var newReportTemplateFolder = directory + "\\ReportTemplate";
                        var currentReportDirFileInfo = new DirectoryInfo(oldReportTemplateFolder);
                        // The attribute is reset only when it equals ReadOnly exactly; a value
                        // with ReadOnly combined with other flags is left unchanged.
                        if (currentReportDirFileInfo.Attributes == FileAttributes.ReadOnly)
                        {
                            currentReportDirFileInfo.Attributes = FileAttributes.Normal;
                        }
                        var newReportDirFileInfo = new DirectoryInfo(newReportTemplateFolder);
                        // Both listings are recursive, so files in nested template subfolders take
                        // part in the comparison and the copy.
                        var fileInfoOfOldFile = currentReportDirFileInfo.GetFiles("*.*", SearchOption.AllDirectories);
                        var reportDirectoryFileInfo = newReportDirFileInfo.GetFiles("*.*", SearchOption.AllDirectories);
                        var fileCompare = new FileCompare();
                        // Uses FileCompare both for the ordered SequenceEqual check and for the
                        // Except below, so equality is whatever that comparer defines. Identical
                        // listings skip the folder.
                        if (!fileInfoOfOldFile.SequenceEqual(reportDirectoryFileInfo, fileCompare))
                        {
                            // Files in the sibling folder with no match in the current folder
                            // under FileCompare. Example: the sibling has a.frx and b.frx and the
                            // current folder has a.frx, so only b.frx is passed on.
                            var qry = (from file in reportDirectoryFileInfo.Select(file => file) select file).ToList().Except(fileInfoOfOldFile, fileCompare).ToList();
                            if (qry.Any())
                            {
                                foreach (var v in qry)
                                {
                                    CopyOrCreateDirectory(currentReportFolder, directory, v);
                                }
                            }
                            else
                            {
                                // When the listings differ but no sibling file is missing, for
                                // example only the order or the current folder's extra files
                                // differ, every sibling file is passed on. CopyOrCreateDirectory
                                // then copies only those that are newer or absent.
                                foreach (var v in reportDirectoryFileInfo)
                                {
                                    CopyOrCreateDirectory(currentReportFolder, directory, v);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {}
        }

        /// <summary>
        /// Rewrites an older folder layout into the current one. Only the first matching rule is
        /// applied, and Replace changes every occurrence of that segment. Example:
        /// "...\Broadband\Measurement\OTDR\a.frx" becomes "...\OTDR\a.frx". A path with no listed
        /// segment is returned unchanged.
        /// </summary>
        private static string CreateDirectoryMapping(string currentFilePath)
        {
            string newFilePath = currentFilePath;
            if (currentFilePath.Contains(@"\Broadband\Certification\"))
            {
                newFilePath = currentFilePath.Replace(@"\Broadband\Certification\", @"\OLTS\");
            }
            else if (currentFilePath.Contains(@"\Broadband\Measurement\CD\"))
            {
                newFilePath = currentFilePath.Replace(@"\Broadband\Measurement\CD\", @"\CD\");
            }
            else if(currentFilePath.Contains(@"\Broadband\Measurement\OLTS\"))
            {
                newFilePath = currentFilePath.Replace(@"\Broadband\Measurement\OLTS\", @"\OLTS\");
            }
            else if(currentFilePath.Contains(@"\Broadband\Measurement\OTDR\"))
            {
                newFilePath = currentFilePath.Replace(@"\Broadband\Measurement\OTDR\", @"\OTDR\");
            }
            else if (currentFilePath.Contains(@"\Broadband\Measurement\PMD\"))
            {
                newFilePath = currentFilePath.Replace(@"\Broadband\Measurement\PMD\", @"\PMD\");
            } else if (currentFilePath.Contains(@"\Broadband\Summary\"))
            {
                // This rule has to come before the plain "\Summary\" rule. Otherwise
                // "\Broadband\Summary\" would become "\Broadband\Combined Report\" and keep the
                // Broadband level.
                newFilePath = currentFilePath.Replace(@"\Broadband\Summary\", @"\Combined Report\");
            }
            else if (currentFilePath.Contains(@"\Summary\"))
            {
                newFilePath = currentFilePath.Replace(@"\Summary\", @"\Combined Report\");
            }
            return newFilePath;
        }

        /// <summary>
        /// Copies one sibling template file into the current report folder. The target is the file
        /// path with the sibling directory prefix replaced by the current folder, then passed
        /// through CreateDirectoryMapping. An existing target is overwritten only when the source
        /// was written later. A missing target is created together with its folder.
        /// </summary>
        private static void CopyOrCreateDirectory(string currentReportDirectory, string directory, FileInfo v)
        {
            // String.Replace swaps every occurrence of the sibling path, not just the leading one.
            var currentWorkingReportPath = v.FullName.Replace(directory, currentReportDirectory);
            currentWorkingReportPath = CreateDirectoryMapping(currentWorkingReportPath);

            // For an existing target, copy failures are written to the console and ignored, so one
            // locked file does not stop the rest.
            if(File.Exists(currentWorkingReportPath))
            {
                FileInfo cachedFile = new FileInfo(currentWorkingReportPath);
                if(v.LastWriteTime > cachedFile.LastWriteTime)// if older file, then copy or replaced
                {
                    try
                    {
                        File.Copy(v.FullName, currentWorkingReportPath, true);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex);
                    }
                }
            }
            else // if file do not exists then check directory and file creation.
            {
                var directoryPath = Path.GetDirectoryName(currentWorkingReportPath);
                // Path.GetDirectoryName returns null for a root path, which is why the null test
                // guards CreateDirectory.
                if (!Directory.Exists(directoryPath) && directoryPath != null)
                {
                    Directory.CreateDirectory(directoryPath);
                }

                // Here the copy is not wrapped in a try block, so a failure propagates to
                // CopyOldReportTemplate's catch and ends the whole copy run.
                File.Copy(v.FullName, currentWorkingReportPath, true);
            }
        }
        /// <summary>
        /// Only the UI culture of the calling thread is assigned; CurrentCulture is not set here.
        /// </summary>
        private static void SetApplicationCulture(IApplicationSetting applicationSetting)
        {
            // A copy: Mono gives the thread the UI culture as its culture too, whose number format the project settings set.
            Thread.CurrentThread.CurrentUICulture = (System.Globalization.CultureInfo)applicationSetting.CurrentCultureInfo.Clone();
        }

        /// <summary>
        /// The form registers itself as a service before the other services are loaded, so it is
        /// already resolvable while they load.
        /// </summary>
        private void InitFastReporterHaServices()
        {
            fastReporterHaService.AddService(this);
            FastReporterHaServices.LoadFastReporterHaServices();
        }

        private void InitStaticSettings()
        {
            // An empty or null default project template falls back to the factory default template
            // name.
            string templateName = !string.IsNullOrEmpty(iApplicationSetting.DefaultProjectTemplate) ?
                iApplicationSetting.DefaultProjectTemplate : iApplicationSetting.FactoryDefaultTemplate;
            // The factory default template XML is prepared before project settings are created
            // from the chosen template.
            fastReporterHaService.GetService<ProjectHandler>().InitFactoryDefaultTemplateXmlDocument();
            LoadDefaultProject(templateName);
        }

        private void LoadDefaultProject(string templateName)
        {
            fastReporterHaService.GetService<ProjectHandler>().CreateProjectSettings(templateName);
        }

        private void InitUi()
        {
            fastReporterHaService.GetService<ViewController>().InitMainForm();
        }

        /// <summary>
        /// Handles arguments from the command line or a forwarded launch. A single sign-in URI is
        /// handed to AuthService and nothing else happens. Otherwise .prj and .FCprj arguments open
        /// or import projects, and if none is found all arguments are opened as measurement files.
        /// </summary>
        internal void ProcessArguments(ReadOnlyCollection<string> args)
        {
            if (args.Count == 1)
            {
                // The scheme prefix is compared ordinally and case-sensitively, and only when
                // exactly one argument is given.
                if(args[0].StartsWith("fastreporter64://", StringComparison.Ordinal))
                {
                    var uri = new Uri(args[0]);
                    AuthService authService = this.fastReporterHaService.GetService<AuthService>();

                    // For a URI with any other host the method still returns here, so the argument
                    // is never treated as a file.
                    if (uri.Host == "signin")
                    {
                        // Parses a fragment like "#id_token=a&refresh_token=b": Substring(1) drops
                        // the '#', then each pair is split on '='. Only the text between the first
                        // and second '=' is kept as the value. A repeated key makes ToDictionary
                        // throw, and a pair without '=' throws on the [1] index.
                        Dictionary<string, string> parsedValues = uri.Fragment
                            .Substring(1).Split('&')
                            .ToDictionary(val => val.Split('=')[0], val => val.Split('=')[1]);

                        // Both tokens must be present, or the dictionary indexer throws
                        // KeyNotFoundException.
                        authService.HandleSignInCallback(parsedValues["id_token"], parsedValues["refresh_token"]);
                    }

                    return;
                }
            }

            // The culture is set only on this path, after the sign-in case has already returned.
            SetApplicationCulture(this.fastReporterHaService.GetService<IApplicationSetting>());

            // Becomes true once any argument is handled as a project, which skips the plain file
            // open at the end.
            bool supportLaunchMultipleTime = false;
            foreach(string argument in args)
            {
                string extention = Path.GetExtension(argument.ToLower());
                // The extension is taken from the lower-cased argument, so ".PRJ" matches as well.
                if (extention.Equals(".prj"))
                {
                    var featureController = this.fastReporterHaService.GetService<FeatureController>();

                    // Prevent Project load for spectrum only product.
                    if(featureController.Mode == FeatureController.ProductType.OPM)
                    {
                        // In OPM mode the whole method returns, so no later argument is handled,
                        // including any files.
                        return;
                    }

                    // Compares the whole argument list with the one that last opened a project. A
                    // repeated identical launch skips reopening that project but still counts as
                    // handled, since the flag below stays false for it.
                    if (previousArgs != null && CheckIfSameFileIsLoaded(args))
                    {
                        continue;
                    }

                    // Stored before opening, so the list is remembered even if OpenProject fails.
                    previousArgs = args;

                    this.fastReporterHaService.GetService<ProjectHandler>().OpenProject(argument);
                    supportLaunchMultipleTime = true;
                }
                else if(Path.GetExtension(argument).Equals(".FCprj", StringComparison.OrdinalIgnoreCase))
                {
                    // The extension test is case-insensitive; an imported FC project also
                    // suppresses the plain file open.
                    this.fastReporterHaService.GetService<FcProjectHandler>().ImportFcProject(argument);
                    supportLaunchMultipleTime = true;
                }
            }

            // Without project arguments every argument, not just recognized measurement files, is
            // passed to FileManager as a copied array.
            if (supportLaunchMultipleTime == false)
            {
                var dragAndDropedFile = new string[args.Count];
                args.CopyTo(dragAndDropedFile, 0);

                if (filesToBeOpen.Length == 1)
                {
                    //created for reading files which has multiple dots present and FastReporter wont recognise it as that type
                    var fileNames = new List<string>(dragAndDropedFile);

                    var fileDialog = new OpenFileDialog
                    {
                        InitialDirectory = Path.GetDirectoryName(fileNames[0]),
                        Multiselect = true
                    };
                }

                // Waits for an open started by an earlier call, pumping messages every 200 ms for
                // at most 10 rounds (about 2 seconds). After that it opens regardless of the flag.
                for (int i = 0; openingFile && i < 10; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(200);
                }

                // The user plan is updated before the files are opened.
                UI.TestFlow.TestFlowLoginManager.UpdateUserPlan(fastReporterHaService, this);

                // openingFile marks this open as running, which makes a later call wait in the
                // loop above.
                openingFile = true;
                this.fastReporterHaService.GetService<FileManager>().HandleFileOpen(dragAndDropedFile, MeasurementDirection.Unknown);
                openingFile = false;
            }
        }

        /// <summary>
        /// True only when both lists are non-null, have the same count and match element by element
        /// with ordinal string equality. Two empty lists give false, because the loop never sets
        /// the flag.
        /// </summary>
        private bool CheckIfSameFileIsLoaded(ReadOnlyCollection<string> args)
        {
            bool sameFile = false;

            if(args != null && previousArgs != null && args.Count == previousArgs.Count)
            {
                for(int i = 0; i < args.Count; i++)
                {
                    if(args[i] == previousArgs[i])
                    {
                        sameFile = true;
                    }
                    else
                    {
                        sameFile = false;
                        break;
                    }
                }
            }
            return sameFile;
        }

        /// <summary>
        /// Returns the current IEditFeatures of a DockForm. If none exists returns null.
        /// </summary>
        /// <returns></returns>
        public IEditFeatures GetEditFeatures(Control sender = null)
        {
            // A control passed as sender that implements IEditFeatures wins outright. Otherwise
            // the search starts from the Bar around the active control and checks its dock
            // containers in order, stopping at the first match.
            IEditFeatures efResult = null;
            var senderEditFeatures = sender as IEditFeatures;
            if (senderEditFeatures != null)
                efResult = senderEditFeatures;
            else
            {
                var activeBar = GetActiveBar() as Control;
                if (activeBar != null)
                {
                    foreach (Control ctrl in activeBar.Controls)
                    {
                        var panel = ctrl as DevComponents.DotNetBar.PanelDockContainer;
                        if (panel != null)
                        {
                            // In the file, result and ElvoNix containers only direct children are
                            // checked; the first IEditFeatures child is taken.
                            if (ctrl.Name == "panelDockContainerFileWindow" || ctrl.Name == "panelDockContainerResult" || ctrl.Name == "panelDockContainerElvoNix")
                            {
                                foreach (Control c in panel.Controls)
                                {
                                    var EditFeature = c as IEditFeatures;
                                    if (EditFeature != null)
                                    {
                                        efResult = EditFeature;
                                        break;
                                    }
                                }
                            }
                            // The main container nests one more level: the child named
                            // "panelDockContainer1" holds the GraphForm, whose own children are
                            // searched. Other children of the main container are tested directly.
                            if (ctrl.Name == "panelDockContainerMain")
                            {
                                foreach (Control mainChild in panel.Controls)
                                {
                                    var mainChildPanel = mainChild as DevComponents.DotNetBar.PanelDockContainer;
                                    if (mainChildPanel != null && mainChild.Name == "panelDockContainer1")
                                    {
                                        foreach (Control graphChild in mainChild.Controls)
                                        {
                                            if (graphChild is GraphForm)
                                            {
                                                foreach (Control c in graphChild.Controls)
                                                {
                                                    var EditFeature = c as IEditFeatures;
                                                    if (EditFeature != null)
                                                    {
                                                        efResult = EditFeature;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        // The inner break only leaves the GraphForm's child loop;
                                        // this check stops the scan of the main container once
                                        // something was found.
                                        if (efResult != null)
                                            break;
                                        continue;
                                    }
                                    var mainChildEditFeature = mainChild as IEditFeatures;
                                    if (mainChildEditFeature != null)
                                    {
                                        efResult = mainChildEditFeature;
                                        break;
                                    }
                                }
                            }
                            // Ends the scan of the Bar's controls after the first container that
                            // gave a result.
                            if (efResult != null)
                                break;
                        }
                    }
                }
            }
            // Null when no sender matched, no Bar encloses the active control, or no known
            // container holds an IEditFeatures control.
            return efResult;
        }

        /// <summary>
        /// Returns the current DockForm. If none exists returns null.
        /// </summary>
        /// <returns></returns>
        public DockForm GetActiveForm()
        {
            // Uses the same container walk as GetEditFeatures but returns the DockForm itself. For
            // the graph area the GraphForm directly inside "panelDockContainer1" is returned, so
            // GraphForm is usable as a DockForm here.
            DockForm retResult = null;
            var activeBar = GetActiveBar() as Control;
            if (activeBar != null)
            {
                foreach (Control ctrl in activeBar.Controls)
                {
                    var panel = ctrl as DevComponents.DotNetBar.PanelDockContainer;
                    if (panel != null)
                    {
                        if (ctrl.Name == "panelDockContainerFileWindow" || ctrl.Name == "panelDockContainerResult" || ctrl.Name == "panelDockContainerElvoNix")
                        {
                            foreach (Control c in panel.Controls)
                            {
                                var DockForm = c as DockForm;
                                if (DockForm != null)
                                {
                                    retResult = DockForm;
                                    break;
                                }
                            }
                        }
                        if (ctrl.Name == "panelDockContainerMain")
                        {
                            foreach (Control mainChild in panel.Controls)
                            {
                                var mainChildPanel = mainChild as DevComponents.DotNetBar.PanelDockContainer;
                                if (mainChildPanel != null && mainChild.Name == "panelDockContainer1")
                                {
                                    foreach (Control c in mainChild.Controls)
                                    {
                                        if (c is GraphForm)
                                        {
                                            retResult = c as GraphForm;
                                            break;
                                        }
                                    }
                                    if (retResult != null)
                                        break;
                                    continue;
                                }
                                var dockForm = mainChild as DockForm;
                                if (dockForm != null)
                                {
                                    retResult = dockForm;
                                    break;
                                }
                            }
                        }
                        if (retResult != null)
                            break;
                    }
                }
            }
            return retResult;
        }

        /// <summary>
        /// Returns an active Bar from the current active control
        /// </summary>
        /// <returns></returns>
        private DevComponents.DotNetBar.Bar GetActiveBar()
        {
            // Climbs the parent chain from ActiveControl, so a focused control deep inside a
            // docked window still resolves to its Bar. Null when nothing is focused or no ancestor
            // is a Bar.
            DevComponents.DotNetBar.Bar bar = null;

            if (this.ActiveControl != null)
            {
                Control ctrl = this.ActiveControl;

                while (ctrl != null)
                {
                    var _bar = ctrl as DevComponents.DotNetBar.Bar;
                    if (_bar != null)
                    {
                        bar = _bar;
                        break;
                    }
                    ctrl = ctrl.Parent;
                }
            }
            return bar;
        }

        /// <summary>
        /// Closing may be vetoed. If CloseProject returns false, for example when the user cancels
        /// a save prompt allowed by SupportCancel, the close is cancelled and nothing below is
        /// saved.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = false;

            if (!fastReporterHaService.GetService<
                ProjectHandler>().CloseProject(this.SupportCancel, false, true))
            {
                e.Cancel = true;
                return;
            }

            // The quick-access toolbar layout is written only when it changed, and settings are
            // saved immediately here.
            if (ribbonFastReporter.QatLayoutChanged)
            {
                Settings.Default.QatLayout = this.ribbonFastReporter.QatLayout;
                Settings.Default.Save();
            }
            
            // Window locations, the main form position, application settings and dock state are
            // saved in this order, all after the project closed successfully.
            TestFlowUtility.CleanJobFiles("");

            // Save loactions for Unit maps and other windows located across the screen.
            fastReporterHaService.GetService<ViewController>().SaveLocations();
            // Save the position of FastReporter MainForm
            fastReporterHaService.GetService<ViewController>().SaveMainFormPosition();

            fastReporterHaService.GetService<IApplicationSetting>().Save();

            fastReporterHaService.GetService<ViewController>().SaveDockWindowsStateOnClosing();

            // Pending telemetry is flushed before logout so it is sent while the session still
            // exists.
            fastReporterHaService.GetService<ITelemetryClient>().Flush();

            // A new AuthenticationService is created for the logout rather than being taken from
            // the service container.
            var authService = new AuthenticationService();
            authService.Logout();
        }

        /// <summary>
        /// The handler is async void: code after the await runs later on the UI thread, and an
        /// exception thrown there is not returned to any caller. Layout is suspended while toolbars
        /// and the saved dock layout are built, then resumed with a forced layout.
        /// </summary>
        private async void MainForm_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();
            this.toolStripContainer.SuspendLayout();

            // The toolbars must exist before the dock layout XML is applied and the status bar is
            // updated.
            var viewController = this.fastReporterHaService.GetService<ViewController>();
            viewController.InitViewToolBars();
            viewController.LoadFromDockManagerXml();
            viewController.UpdateStatusBar();

            // Create user name label after adding table layout panel to the container in InitiateViewToolBars
            CreateUserNameLabel();

            this.toolStripContainer.ResumeLayout(true);
            this.ResumeLayout(true);

            // Load Files from Auto-refresh folder if specified
            if (this.generalProjectProperties.AutoRefreshSelectedValue)
                LoadFilesFromAutoRefreshFolder(false);

            // Recalculates the ribbon after the layout is resumed and any auto-refresh files are
            // opened.
            RibbonControl.RecalcLayout();

            // Runs the version check when the notification flag is set, or when the last check was
            // in an earlier year or an earlier month of this year. Example: a last check in
            // December of the previous year triggers it in January.
            if (Settings.Default.ShowNotificationForNewFR || Settings.Default.LastVersionCheck.Year < DateTime.Now.Year ||
                (Settings.Default.LastVersionCheck.Year == DateTime.Now.Year
                               && Settings.Default.LastVersionCheck.Month < DateTime.Now.Month))
            {
                try
                {
                    var verifierVersion = new LatestVersionVerifier();
                    verifierVersion.VerifyCurrentVersion(false);
                }
                finally
                {
                    // Set in finally, so a failing check still counts as done and is not retried
                    // on the next start in the same month.
                    Settings.Default.LastVersionCheck = DateTime.Now;
                }
            }

            // Setting Normal first makes the Maximized assignment a real state change even when
            // the form already starts maximized.
            WindowState = FormWindowState.Normal;
            WindowState = FormWindowState.Maximized;

            var testFlowNotificationService = new TestFlowNotificationService();
            testFlowNotificationService.DisplayTestFlowNotificationMessage(this);

            // Unless Exchange mode is on with a stored login, the pending login task is awaited
            // and the UI is updated afterwards. The else-if is reached only when both settings are
            // true.
            if (!Settings.Default.DORLEREX_Exchange_Mode || !Settings.Default.DORLEREX_Exchange_IsLoggedIn)
            {
                await this.loginTask;
                // Below method performs all needed tasks to update UI
                UpdateUIAfterTestFlowLogin();
            }
            else if (Settings.Default.DORLEREX_Exchange_IsLoggedIn)
            {
                // Item1 of the returned tuple signals success; on success only the UI is updated.
                if (DorlerexExchangeLoginManager.PerformDorlerexExchangeLogin().Item1)
                {
                    UpdateUIAsPerLoginStatus();
                    return;
                }

                // A failed Exchange login clears the stored login flag before the UI update and
                // the welcome screen.
                Settings.Default.DORLEREX_Exchange_IsLoggedIn = false;
                UpdateUIAsPerLoginStatus();
                DisplayWelcomeScreen();
                return;
            }
        }
        /// <summary>
        /// Shows the welcome screen modally, then reacts to what the user did there. An Exchange
        /// login takes precedence; otherwise a TestFlow login leads to ProcessAfterLogin with the
        /// account count the screen collected. With neither, nothing more happens.
        /// </summary>
        internal void DisplayWelcomeScreen()
        {
            var welcomeScreen = new WelcomeScreen();
            welcomeScreen.ShowDialog(this);

            if (Settings.Default.DORLEREX_Exchange_IsLoggedIn)
            {
                UpdateUIAsPerLoginStatus();
                return;
            }

            if (Settings.Default.TestFlow_IsLogIn)
            {
                ProcessAfterLogin(welcomeScreen.TestFlowAccountCount);
            }
        }

        private void ManageFrKeyOption()
        {
            // The option is re-evaluated with ResetActivation before IsOptionActivated is read, so
            // the state read here is current rather than cached.
            var option = FastReporterHaServices.CreateInstance().GetService<IOptionServices>().GetOption("FR2-FC");
            option.ResetActivation();

            if (option.IsOptionActivated)
            {
                TestFlowLoginManager.SetActiveProduct(true);
                this.EnableDisableCompliancePanels(true);
            }
            else
            {

                // An error text from the user plan is shown before the compliance features are
                // switched off.
                if (!string.IsNullOrEmpty(TestFlowActivation.TestFlowUserPlan.error))
                {
                    MessageBox.Show(TestFlowActivation.TestFlowUserPlan.error, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Deactivate Compliance features which are not enabled via FR key
                SetActionAfterLogout(false);
                TestFlowLoginManager.SetActiveProduct(false);
                this.EnableDisableCompliancePanels(false);
            }
        }

        /// <summary>
        /// Keyboard shortcuts for the main form. Each one requires Control and excludes Alt, and
        /// Shift tells paired keys apart: Ctrl+O opens files, while Ctrl+Shift+O opens a project.
        /// The first matching shortcut returns, so later tests are skipped.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift && e.Control && !e.Alt && e.KeyCode == Keys.E)
            {
                // Ctrl+Shift+E shows the internal structure of the first selected file through its
                // primary plug's view controller; with no selection it does nothing.
                var fileWindow = (IFilesSelectionService)this.fastReporterHaService.GetService<IFileWindowServices>();
                var selectedFiles = fileWindow.SelectedFiles;
                if (selectedFiles?.Count > 0)
                {
                    var plugService = fileWindow.SelectedFiles[0].PrimaryPlugService as IUiPlugService;
                    plugService.ViewControllerServices.ShowFileInternalStructure();

                }
                return;
            }
            if (e.Shift == false && e.Control && e.Alt == false && e.KeyCode == Keys.O)
            {
                this.fastReporterHaService.GetService<ViewController>().OpenFiles("");
                return;
            }
            if (e.Shift && e.Control && e.Alt == false && e.KeyCode == Keys.O)
            {
                this.fastReporterHaService.GetService<ViewController>().OpenProject(String.Empty);
                return;

            }
            if (e.Shift == false && e.Control && e.Alt == false && e.KeyCode == Keys.F)
            {
                this.fastReporterHaService.GetService<ViewController>().OpenUserFiles();
                return;

            }
            if (e.Shift == false && e.Control && e.Alt == false && e.KeyCode == Keys.W)
            {
                this.fastReporterHaService.GetService<ViewController>().SwitchBetweenWebAndGraphView(true);
                return;
            }

            // Undo and redo through the keyboard run only when the matching ribbon button is
            // enabled, so the keys cannot bypass the button's state.
            if (e.Shift == false && e.Control && e.Alt == false && e.KeyCode == Keys.Z)
            {
                if (ribBtnQuickUndo.Enabled)
                    ribBtnQuickUndo_Click(ribBtnQuickUndo, EventArgs.Empty);
                return;
            }

            if (e.Shift == false && e.Control && e.Alt == false && e.KeyCode == Keys.Y)
            {
                if (ribBtnQuickRedo.Enabled)
                    ribBtnQuickRedo_Click(ribBtnQuickRedo, EventArgs.Empty);
                return;
            }
            // Ctrl+Shift+P opens the connected-instrument dialog for an identify operation.
            if (e.Shift&& e.Control && e.Alt == false && e.KeyCode == Keys.P)
            {
                ShowConnectedInstrumentDialog(InstrumentOperation.Identify, true);
                return;
            }
        }

        /// <summary>
        /// Remembers the last window state other than Minimized, so Normal or Maximized is recorded
        /// when focus leaves the form.
        /// </summary>
        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
                this.tempMainFormState = this.WindowState;
        }

        /// <summary>
        /// Opens new files from the auto-refresh folder. The idle timer is stopped first and stays
        /// stopped if no path is configured or no file qualifies; it is restarted only after files
        /// were actually opened.
        /// </summary>
        internal void LoadFilesFromAutoRefreshFolder(bool displayWarningMessage)
        {
            // Ensure Auto-refresh is enabled
            if (!this.generalProjectProperties.AutoRefreshSelectedValue)
                return;

            this.TimerIdle.Stop();
            this.TimerIdle.Tag = "Stopped"; // So that Idle event isn't triggered

            // Only the top level of the folder is listed; subfolders are not scanned.
            string path = this.generalProjectProperties.GetAutoRefreshPathSelectedValue(displayWarningMessage);
            if (string.IsNullOrEmpty(path))
                return;

            //open related plugs
            var fileManager = this.fastReporterHaService.GetService<FileManager>();

            //get files in the selected folder
            string[] foundFiles = Directory.GetFiles(path);
            // A snapshot of the open files' keys; a file counts as open only if its path string
            // matches a key exactly.
            filesOpen = DataPool.OpenedFileList.Keys.ToList();

            var openableFiles = new List<string>();
            foreach (var foundFile in foundFiles)
            {
                var pluginManager = FastReporterHaServices.CreateInstance().GetService<PluginManager>();

                string ext = Path.GetExtension(foundFile);
                // A file qualifies when it is not open, some plug supports its extension with at
                // least one entry, and it is not on the exclusion list.
                if (!filesOpen.Contains(foundFile) &&
                   PluginManager.GetPlugBySupportedFileExtension(ext) != null &&
                   PluginManager.GetPlugBySupportedFileExtension(ext).Count > 0 &&
                   !ExcludedListDuringAutoRefresh.Contains(foundFile))
                {
                    openableFiles.Add(foundFile);
                }
            }

            if (openableFiles.Count > 0)
            {
                this.Refresh();

                //stop timer
                this.TimerIdle.Stop();
                this.TimerIdle.Tag = "Stopped"; // So that Idle event isn't triggered

                // IsAutoRefreshOperationCompleted is false only while these files are being
                // opened.
                IsAutoRefreshOperationCompleted = false;
                fileManager.HandleFileOpen(openableFiles.ToArray(), MeasurementDirection.Unknown);
                IsAutoRefreshOperationCompleted = true;

                //enable timer
                this.TimerIdle.Start();
                // Tag "Started" marks the timer as running again for the idle handling.
                this.TimerIdle.Tag = "Started";
            }
        }

        /// <summary>
        /// Reloads files that were changed outside the application when the form regains focus. The
        /// handler unhooks itself during ReloadFiles, so an activation raised by the reload (for
        /// example a dialog closing) cannot start a nested reload.
        /// </summary>
        internal void MainForm_Activated(object sender, EventArgs e)
        {
            var fileManager = this.fastReporterHaService.GetService<FileManager>();

            if (fileManager != null && fileManager.FilesModifiedOutSideApplication.Count > 0)
            {
                this.Activated -= MainForm_Activated;
                fileManager.ReloadFiles();
                this.Activated += MainForm_Activated;
            }
        }
        /// <summary>
        /// Keeps the graph's drawing width equal to the form width after a resize, then
        /// recalculates and repaints the ribbon inside a suspended layout.
        /// </summary>
        private void MainForm_SizeChanged(object sender, EventArgs e)
        {
            this.SuspendLayout();
            this.toolStripContainer.SuspendLayout();
            
            var gf = this.fastReporterHaService.GetService<GraphForm>();

            if (gf != null)
            {
                // A width of zero, as during minimizing, is not passed on to the graph.
                if (gf.Width > 0)
                    gf.GraphWidth = gf.Width;
            }

            RibbonControl.RecalcLayout();
            RibbonControl.Refresh();

            this.toolStripContainer.ResumeLayout(true);
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Any failure to resolve the fixed host name, including a DNS timeout, is reported as no
        /// connection; a successful lookup counts as connected.
        /// </summary>
        private bool IsConnectedToInternet()
        {
            try
            {
                Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
