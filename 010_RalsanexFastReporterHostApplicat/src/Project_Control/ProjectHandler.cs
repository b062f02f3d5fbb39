/*
 * Loads, applies, saves and closes project settings for the host application. A project is an XML
 * document whose General, FileMatching, AutoRefresh, ElvoNix and MeasurementsWindowSettings
 * sections are copied into shared objects: IGeneralProjectProperties, the matching service and the
 * static measurements window settings. A section missing from the project is taken from
 * FactoryDefaultProjectTemplate. CreateProjectSettings is the common entry for new and opened
 * projects, and OpenProject then restores the listed files, measurements, reference file and
 * matched-file table before deciding on an ElvoNix sign-in. Save, save-as and save-as-template all
 * end in SaveTemplate, which rebuilds tempProjectSettings and writes it to the static ProjectPath,
 * where an empty path means an untitled project.
 */
using FastReporter.BL.HelperClasses;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.Common.Controls;
using Ralsanex.FastReporter.Common.Helpers;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.FileOperations;
using Ralsanex.FastReporter.HostApplication.FileSaveAsOperation;
using Ralsanex.FastReporter.HostApplication.MeasurementMatching;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.FastReporter.HostApplication.UI.ElvoNix;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.ProductManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.FastReporter.HostApplication.Project_Control
{
    #region Class ProjectHandler


    /// <summary>
    /// Sealed and internal. OpenProject resolves a ProjectHandler from FastReporterHaServices for
    /// telemetry, so one instance is registered there. The static ProjectPath, IsProjectModified,
    /// DefaultProjectTemplatePath and saveProjectAsTemplatePath are shared by every caller, while
    /// the XML documents are per instance.
    /// </summary>
    internal sealed class ProjectHandler
    {
        #region private fields

        /// <summary>
        /// Plug services taken from PluginManager in the constructor. InitPlugProjectProperties
        /// iterates them as IUiPlugService, so every entry has to implement that interface or the
        /// foreach cast throws InvalidCastException.
        /// </summary>
        private List<IPlugService> plugs;
        private readonly ViewController viewController;
        private readonly IMatchingService matchingService;
        private readonly FileManager fileManager;
        private readonly FastReporterHaServices fastReporterHaServices;
        private readonly IApplicationSetting applicationSetting;
        /// <summary>
        /// Settings document of the current project or template, replaced on each
        /// CreateProjectSettings call. While it has no DocumentElement, the Get*Node helpers and
        /// the section readers take their nodes from FactoryDefaultProjectTemplate instead.
        /// </summary>
        private XmlDocument projectProperties = new XmlDocument();
        private readonly MainForm mainForm;
        /// <summary>
        /// True only while SaveProjectAsTemplate runs SaveTemplate. It is passed on to
        /// ProjectFileGeneration, and it stops SaveTemplate from touching IsProjectModified or the
        /// window title.
        /// </summary>
        private bool isSaveProjectAsTemplate;
        private readonly ResourceManager resourceManager;
        /// <summary>
        /// Localized text of the Identifiers resource, read once in the constructor. It names the
        /// identifier column of DataPool.MatchedWindowDataTable and is passed to
        /// MatchedFilesWindow.UpdateRow for every row built here.
        /// </summary>
        private readonly string resourceFiberId;
        /// <summary>
        /// Handed to ProjectFileGeneration.SaveTemplate on every save. Nothing in this class loads
        /// or edits it.
        /// </summary>
        private readonly XmlDocument plugProjectProperties = new XmlDocument();
        private readonly IGeneralProjectProperties generalProjectProperties;
        /// <summary>
        /// Set when the user cancels a save dialog. CloseProject clears it before calling
        /// SaveProject and reads it afterwards to decide whether the files may be removed.
        /// </summary>
        private bool isCancelSelectedOnSaveDialog;
        /// <summary>
        /// Filled by reference by ProjectFileGeneration on every save, then written to ProjectPath
        /// by SaveTemplate. It is reused between saves rather than recreated.
        /// </summary>
        private XmlDocument tempProjectSettings = new XmlDocument();
        private readonly ProjectFileGeneration prjFileGeneration = new ProjectFileGeneration();
        /// <summary>
        /// Stays true until a template is saved from a dialog that opened in the Personal folder.
        /// Only after that does SaveProjectAsTemplate start later dialogs in
        /// saveProjectAsTemplatePath.
        /// </summary>
        private bool isSaveAsProjectTemplateFirstTime = true;
        /// <summary>
        /// Folder of the last saved template. It is static, so every ProjectHandler instance shares
        /// it for the rest of the session.
        /// </summary>
        private static string saveProjectAsTemplatePath = string.Empty;

        #endregion private fields

        #region Public Properties

        /// <summary>
        /// Gets or sets the factory default project template.
        /// </summary>
        public XmlDocument FactoryDefaultProjectTemplate { get; set; } = new XmlDocument();

        /// <summary>
        /// Gets or sets the Project Path.
        /// </summary>
        public static string ProjectPath { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the OpenProject Dialog Path.
        /// </summary>
        public string OpenProjectDialogPath { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Every dependency is resolved from the FastReporterHaServices container, so the plugin
        /// manager, file manager, main form, view controller, matching service, resource manager
        /// and project property services must be registered before a ProjectHandler is constructed.
        /// </summary>
        internal ProjectHandler()
        {
            fastReporterHaServices = FastReporterHaServices.CreateInstance();
            applicationSetting = fastReporterHaServices.GetService<IApplicationSetting>();
            var plugManager = fastReporterHaServices.GetService<PluginManager>();
            fileManager = fastReporterHaServices.GetService<FileManager>();
            plugs = plugManager.Plugs;
            mainForm = fastReporterHaServices.GetService<MainForm>();
            viewController = fastReporterHaServices.GetService<ViewController>();
            matchingService = fastReporterHaServices.GetService<IMatchingService>();
            resourceManager = fastReporterHaServices.GetService<ResourceManager>();
            // Looked up once because the ResourceManager has to be resolved first. The text is
            // reused as a column name every time the matched-files table is rebuilt.
            resourceFiberId = resourceManager.GetString("Identifiers");
            generalProjectProperties = fastReporterHaServices.GetService<IGeneralProjectProperties>();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether [Matched File Information is None].
        /// </summary>
        public bool IsMatchedInformationIsNone { get; set; }

        /// <summary>
        /// Gets or sets the default project template path.
        /// </summary>
        public static string DefaultProjectTemplatePath { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [Project Data is modified].
        /// </summary>
        public static bool IsProjectModified { get; set; }

        #endregion Properties

        /// <summary>
        /// Creates  Project Settings.
        /// </summary>
        /// <param name="projectFilePath">Project Path</param>
        #region CreateProjectSettings function

        public bool CreateProjectSettings(string projectFilePath)
        {
            // The path is a project file when called from OpenProject and a template name when
            // called from NewProject. Every later step reads projectProperties, so this assignment
            // has to come first.
            projectProperties = applicationSetting.GetProjectTemplate(projectFilePath);

            // A rule value of 2 means no automatic matching. BuildAutoFileMatching maps that same
            // value to FileMatchingRule.None, and this flag records it before the settings are
            // copied.
            IsMatchedInformationIsNone = FindManualMatching(projectProperties);

            // Gives each plug the loaded document so it can read its own section, using the fixed
            // number separators set inside InitPlugProjectProperties.
            InitPlugProjectProperties(projectProperties);

            // Copies the host's own sections: General, FileMatching, AutoRefresh, ElvoNix, the
            // display flag and the measurements window columns.
            ReadSettings(projectProperties);

            // The title starts as Untitled. OpenProject replaces it with the real path once the
            // project file itself has loaded.
            SetMainformText(Properties.Resources.Untitled);

            // Prunes recent-project entries whose files no longer exist, so the recent list never
            // offers a deleted project.
            CheckMruList();

            // The result is always true. OpenProject still checks it before loading the project's
            // files.
            return true;
        }

        #endregion CreateProjectSettings function

        /// <summary>
        /// Find Manual file matching
        /// </summary>
        /// <param name="xmlDoc">project xml document</param>
        private bool FindManualMatching(XmlDocument xmlDoc)
        {
            var isManualMatching = false;

            // The newer FileMatching location is checked first. The older OTDR/FileMatching
            // location is read only when the newer node is absent.
            var otdrMatchingNode = xmlDoc.SelectSingleNode("//Project/FileMatching/AutoFileMatchingRule");

            if (otdrMatchingNode != null)
            {
                // Text that is empty or not numeric leaves 0 from TryParse, which counts as
                // automatic matching. Example: ' 2 ' trims to 2 and gives true, while '1' gives
                // false.
                short.TryParse(otdrMatchingNode.InnerText.Trim(), out var fileMatchingValueOtdr);

                if (fileMatchingValueOtdr == 2)
                {
                    isManualMatching = true;
                }
            }
            else
            {
                // Same test for documents that keep matching under the OTDR node. If neither node
                // exists the result is false.
                otdrMatchingNode = xmlDoc.SelectSingleNode("//Project/OTDR/FileMatching/AutoFileMatchingRule");
                if (otdrMatchingNode != null)
                {
                    short.TryParse(otdrMatchingNode.InnerText.Trim(), out var fileMatchingValueIntellOtdr);

                    if (fileMatchingValueIntellOtdr == 2)
                    {
                        isManualMatching = true;
                    }
                }
            }
            return isManualMatching;
        }

        /// <summary>
        /// Read Match Information from project template then update match window
        /// </summary>
        private void ReadMatchInformation()
        {
            // matchFileInformation collects pairs whose value file is open, and pairs that have
            // only a usable key. matchFileInformationNotOpened collects pairs whose value file is
            // closed. Both map the value text to the list of key texts matched with it.
            Dictionary<string, List<String>> matchFileInformation = new Dictionary<string, List<string>>();
            Dictionary<string, List<String>> matchFileInformationNotOpened = new Dictionary<string, List<string>>();

            bool isLastVersionSupported = false;
            if (projectProperties != null)
            {
                XmlNode fileMatchingNode = null;
                if (projectProperties.DocumentElement != null)
                {
                    // A FileMatching node directly under the root marks the newer format.
                    // ReadAndUpdateMatchWindowNewWay handles it entirely, and the return skips the
                    // legacy MatchedFilesTable reading below.
                    fileMatchingNode = projectProperties.DocumentElement.SelectSingleNode("FileMatching");
                }
                if (fileMatchingNode != null)
                {
                    ReadAndUpdateMatchWindowNewWay(fileMatchingNode);
                    return;
                }

                // Legacy format: MatchedFilesTable holds MatchedPair children, each with optional
                // Key and Value text nodes in the form file<measurementId>.
                var matchFileXnode = projectProperties.SelectSingleNode("//Project/MatchedFilesTable");

                if (matchFileXnode != null)
                {
                    isLastVersionSupported = FindProjectVersion(projectProperties.DocumentElement);

                    foreach (XmlNode xMatchPair in matchFileXnode.SelectNodes("./MatchedPair"))
                    {
                        XmlNode xNodeValue = xMatchPair.SelectSingleNode("./Value");
                        if (xNodeValue != null)
                        {
                            // Appends <0> to text that carries no measurement id, so the
                            // dictionary keys always have the file<id> form. The node inside
                            // projectProperties is edited in place.
                            UpdateXnode(xNodeValue);

                            var fileName = GetFileName(xNodeValue.InnerText);
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                // The split by open state decides which loop in CreateMatchTable
                                // renders the pair and how its row is filled.
                                if (DataPool.OpenedFileList.ContainsKey(fileName))
                                {
                                    ReadMatchedInfo(matchFileInformation, xMatchPair, xNodeValue);
                                }
                                else
                                {
                                    ReadMatchedInfo(matchFileInformationNotOpened, xMatchPair, xNodeValue);
                                }
                            }
                            else
                            {
                                // An empty Value becomes '<0>' through UpdateXnode, and
                                // GetFileName then returns an empty name. Such pairs fall back to
                                // their key alone.
                                ReadMatchInfoForUnknownMatchedFile(matchFileInformation, xMatchPair);
                            }
                        }
                        else
                        {
                            // A pair without any Value node is handled the same way, from its key.
                            ReadMatchInfoForUnknownMatchedFile(matchFileInformation, xMatchPair);
                        }
                    }
                }

                // Runs even when there is no legacy table. In that case both dictionaries are
                // empty and the version flag is false, so the window is cleared and
                // MatchingHandler.UpdateMatching(false) is called.
                CreateMatchTable(matchFileInformation, matchFileInformationNotOpened, isLastVersionSupported);
            }
        }

        /// <summary>
        /// Rebuilds DataPool.MatchedWindowDataTable from the MatchDetails child of the FileMatching
        /// node. Each child of MatchDetails becomes one row, and each grandchild holds one
        /// file&lt;measurementId&gt; entry.
        /// </summary>
        private void ReadAndUpdateMatchWindowNewWay(XmlNode autoFileMatchingNode)
        {
            // Only the first direct child named MatchDetails is used. Without it, the matched
            // files window is left exactly as it was.
            XmlNode match = autoFileMatchingNode.ChildNodes.Cast<XmlNode>().ToList().Find(n => n.Name == "MatchDetails");
            if (match != null)
            {
                MatchedFilesWindow m = fastReporterHaServices.GetService<MatchedFilesWindow>();
                if (m != null)
                {
                    if (DataPool.MatchedWindowDataTable != null)
                    {
                        // DataTable.Clear removes rows but keeps columns, so File columns created
                        // for an earlier project remain. CreateMatchedTableColumns only adds the
                        // columns that are missing.
                        DataPool.MatchedWindowDataTable.Clear();
                        CreateMatchedTableColumns(DataPool.MatchedWindowDataTable);
                        var resourceFile = Common.Properties.Resources.File;

                        foreach (XmlNode inner in match.ChildNodes)
                        {
                            DataRow newRow = DataPool.MatchedWindowDataTable.NewRow();
                            // Every row starts with order 0. No order value is taken from the
                            // node.
                            newRow["Order"] = 0;

                            // index is 1-based and advances only for entries whose file is open,
                            // so open files fill File1, File2 and so on without gaps.
                            int index = 1;
                            foreach (XmlNode val in inner.ChildNodes)
                            {
                                //extract Filename from the format filename<measurementId>
                                var fileName = GetFileName(val.InnerText);
                                if (!string.IsNullOrEmpty(fileName))
                                {
                                    if (DataPool.OpenedFileList.ContainsKey(fileName))
                                    {
                                        // Columns are added on demand, so the table grows as wide
                                        // as its longest row. Example: three entries where the
                                        // second file is closed write File1 and File2 and then
                                        // ensure an empty File3.
                                        if (!DataPool.MatchedWindowDataTable.Columns.Contains(resourceFile + index.ToString()))
                                        {
                                            DataPool.MatchedWindowDataTable.Columns.Add(resourceFile + index.ToString(), typeof(string));
                                        }

                                        newRow[resourceFile + index.ToString()] = val.InnerText;

                                        index++;
                                    }
                                }
                            }
                            // After the loop, index points one past the last filled column. That
                            // column is always created, so the table keeps one empty File column
                            // beyond the widest row.
                            if (!DataPool.MatchedWindowDataTable.Columns.Contains(resourceFile + index.ToString()))
                            {
                                DataPool.MatchedWindowDataTable.Columns.Add(resourceFile + index.ToString(), typeof(string));
                            }

                            // Rows whose entries all name closed files leave index at 1 and are
                            // dropped. A row with no entries at all is still added.
                            if ((inner.ChildNodes.Count > 0 && index != 1) || (inner.ChildNodes.Count == 0)) // No need to add NotMatched rows in the window as system doesn't show any data for not matched file. 
                            {
                                m.UpdateRow(newRow, resourceFiberId, "1");
                                DataPool.MatchedWindowDataTable.Rows.Add(newRow);
                            }
                        }
                    }

                    //Do not sort in FillGridWithMatchedFiles because it override the saved sorting in the project
                    m.SortByIdentifierDuringUpdate = false;
                    // Sorting by identifier is switched back on right afterwards, so later window
                    // updates sort as usual.
                    m.UpdateMatchingWindow();
                    m.SortByIdentifierDuringUpdate = true;
                }
            }
        }
        private bool FindProjectVersion(XmlNode xNode)
        {
            bool isLastVersionSupported = false;
            if (xNode != null)
            {
                var versionNode = xNode.Attributes["version"];

                if (versionNode != null)
                {
                    if (versionNode.Value == "2.0.0.0")
                    {
                        isLastVersionSupported = true;
                    }
                }
            }
            return isLastVersionSupported;
        }

        private static void UpdateXnode(XmlNode xNode)
        {
            // Example: 'Span_A.sor' becomes 'Span_A.sor<0>', while 'Span_A.sor<2>' is left
            // untouched. An empty text becomes '<0>'.
            if (!xNode.InnerText.Contains("<"))
            {
                xNode.InnerText = xNode.InnerText + "<0>";
            }
        }

        private static void ReadMatchedInfo(Dictionary<string, List<String>> matchFileInfoDic, XmlNode xMatchPair, XmlNode xNodeValue)
        {
            // Adds one legacy pair to the given dictionary. The entry is keyed by the trimmed
            // value text, and the trimmed key text goes into that entry's list.
            XmlNode xNodeKey = xMatchPair.SelectSingleNode("./Key");

            if (xNodeKey != null)
            {
                // The key is normalised like the value, so an empty key turns into '<0>' and
                // produces an empty file name below.
                UpdateXnode(xNodeKey);

                var fileName = GetFileName(xNodeKey.InnerText);
                if (!string.IsNullOrEmpty(fileName))
                {
                    // A key whose file is not open is dropped, and no entry is created for the
                    // value either.
                    if (DataPool.OpenedFileList.ContainsKey(fileName))
                    {
                        //if (key node has value)
                        if (matchFileInfoDic.ContainsKey(xNodeValue.InnerText.Trim()))
                        {
                            // Several keys matched to one value collect in the same list, in
                            // document order.
                            matchFileInfoDic[xNodeValue.InnerText.Trim()].Add(xNodeKey.InnerText.Trim());
                        }
                        else
                        {
                            var list = new List<string> { xNodeKey.InnerText.Trim() };

                            matchFileInfoDic.Add(xNodeValue.InnerText.Trim(), list);
                        }
                    }
                }
                else
                {
                    //if (key node is empty)
                    if (!matchFileInfoDic.ContainsKey(xNodeValue.InnerText.Trim()))
                    {
                        // A key with no file name still registers the value with an empty list, so
                        // the value gets a row of its own.
                        var list = new List<string>();

                        matchFileInfoDic.Add(xNodeValue.InnerText.Trim(), list);
                    }
                }
            }
            else
            {
                //if (key node is empty)
                if (!matchFileInfoDic.ContainsKey(xNodeValue.InnerText.Trim()))
                {
                    // Same handling when the pair has no Key node at all.
                    var list = new List<string>();

                    matchFileInfoDic.Add(xNodeValue.InnerText.Trim(), list);
                }
            }
        }

        private static void ReadMatchInfoForUnknownMatchedFile(Dictionary<string, List<string>> matchFileInformation, XmlNode xMatchPair)
        {
            // Used when a pair's value is missing or has no file name. The key alone becomes an
            // entry with an empty list, but only when its file is open.
            XmlNode xnode = xMatchPair.SelectSingleNode("./Key");

            if (xnode != null)
            {
                if (!string.IsNullOrEmpty(xnode.InnerText.Trim()))
                {
                    // Same normalisation as UpdateXnode, so the stored key carries a measurement
                    // id.
                    if (!xnode.InnerText.Contains("<"))
                    {
                        xnode.InnerText = xnode.InnerText + "<0>";
                    }

                    var fileName = GetFileName(xnode.InnerText);
                    // Blank keys never reach this point. A key whose file is not open is ignored.
                    if (DataPool.OpenedFileList.ContainsKey(fileName))
                    {
                        // A repeated key keeps a single entry.
                        if (!matchFileInformation.ContainsKey(xnode.InnerText.Trim()))
                        {
                            var list = new List<string>();

                            matchFileInformation.Add(xnode.InnerText.Trim(), list);
                        }
                    }
                }
            }
        }

        #region GetFileName & GetMeasurementId

        /// <summary>
        /// Gets the name of SOR file of identifier.
        /// </summary>
        /// <param name="fileNameWithMeasurementId">file name with measurement id.</param>
        private static string GetFileName(string fileNameWithMeasurementId)
        {
            // Cuts the text at the first '<'. Example: 'Span_A.sor<3>' gives 'Span_A.sor', text
            // that starts with '<' gives an empty name, and text with no '<' is returned
            // unchanged.
            var fileName = string.Empty;

            //Example : FC1_1.sor<0>
            if (fileNameWithMeasurementId.Contains("<"))
            {
                fileName = fileNameWithMeasurementId.Remove(fileNameWithMeasurementId.IndexOf('<'));
            }
            else
            {
                fileName = fileNameWithMeasurementId;
            }

            return fileName;
        }

        #endregion Get filename and measurementId

        private void CreateMatchTable(Dictionary<string, List<String>> matchFileInformation, Dictionary<string, List<String>> matchFileInformationNotOpened, bool isVersionSupported)
        {
            //create match table
            MatchedFilesWindow m = fastReporterHaServices.GetService<MatchedFilesWindow>();
            // The window service and the shared table must both exist. Otherwise nothing is
            // rebuilt and the version-based rematch is skipped as well.
            if (m != null && DataPool.MatchedWindowDataTable != null)
            {
                DataPool.MatchedWindowDataTable.Clear();
                CreateMatchedTableColumns(DataPool.MatchedWindowDataTable);
                // The localized File text, followed by a 1-based number, names each file column.
                var resourceFile = Common.Properties.Resources.File;

                // Rows for pairs with open files are added first, in dictionary order.
                foreach (KeyValuePair<string, List<string>> data in matchFileInformation)
                {
                    DataRow newRow = DataPool.MatchedWindowDataTable.NewRow();

                    // FillDataRow writes the dictionary key, the value file text, into File1 and
                    // the matched key files from File2 onward.
                    FillDataRow(newRow, data, resourceFile);

                    m.UpdateRow(newRow, resourceFiberId, "1");
                    DataPool.MatchedWindowDataTable.Rows.Add(newRow);
                }

                // Rows for pairs whose value file is closed follow the open ones.
                foreach (KeyValuePair<string, List<string>> data in matchFileInformationNotOpened)
                {
                    DataRow newRow = DataPool.MatchedWindowDataTable.NewRow();

                    // For closed files, only the listed key files are written, starting at File1.
                    // The dictionary key itself does not appear in the row.
                    FillDataRowForNotOpenedFiles(newRow, data, resourceFile);

                    m.UpdateRow(newRow, resourceFiberId, "1");
                    DataPool.MatchedWindowDataTable.Rows.Add(newRow);
                }

                if (!isVersionSupported)
                {
                    MatchingHandler matchingHandler = fastReporterHaServices.GetService<MatchingHandler>();

                    //when there is not row, return seniority.
                    matchingHandler?.UpdateMatching(false);
                }

                //Do not sort in FillGridWithMatchedFiles because it override the saved sorting in the project
                m.SortByIdentifierDuringUpdate = false;
                m.UpdateMatchingWindow();
                m.SortByIdentifierDuringUpdate = true;
            }
        }
        private void FillDataRowForNotOpenedFiles(DataRow newRow, KeyValuePair<string, List<string>> data, string resourceFile)
        {
            // Example: a list of two entries writes File1 and File2 and ensures an empty File3
            // column. An empty list writes nothing and relies on File1 already existing.
            newRow["Order"] = 0;

            int index = 1;
            foreach (var fileName in data.Value)
            {
                if (!DataPool.MatchedWindowDataTable.Columns.Contains(resourceFile + index.ToString()))
                {
                    DataPool.MatchedWindowDataTable.Columns.Add(resourceFile + index.ToString(), typeof(string));
                }

                newRow[resourceFile + index.ToString()] = fileName;
                index++;
            }
            if (!DataPool.MatchedWindowDataTable.Columns.Contains(resourceFile + index.ToString()))
            {
                DataPool.MatchedWindowDataTable.Columns.Add(resourceFile + index.ToString(), typeof(string));
            }
        }

        private void FillDataRow(DataRow newRow, KeyValuePair<string, List<string>> data, string resourceFile)
        {
            // File1 always exists because CreateMatchedTableColumns ran before this, so the key
            // can be written without a column check.
            newRow["Order"] = 0;
            newRow[resourceFile + "1"] = data.Key;

            // Further files are numbered from 2. As in the other fill method, one extra empty File
            // column is left after the last written one.
            int index = 2;
            foreach (var fileName in data.Value)
            {
                if (data.Value.IndexOf(fileName) != 0)
                {
                    if (!DataPool.MatchedWindowDataTable.Columns.Contains(resourceFile + index.ToString()))
                    {
                        DataPool.MatchedWindowDataTable.Columns.Add(resourceFile + index.ToString(), typeof(string));
                    }

                    newRow[resourceFile + index.ToString()] = fileName;

                    index++;
                }
            }

            if (!DataPool.MatchedWindowDataTable.Columns.Contains(resourceFile + index.ToString()))
            {
                DataPool.MatchedWindowDataTable.Columns.Add(resourceFile + index.ToString(), typeof(string));
            }
        }

        private void CreateMatchedTableColumns(DataTable dataTable)
        {
            // Guarantees the three columns every row depends on: Order as int, the identifier
            // column named by resourceFiberId, and File1. Existing columns are kept, so repeated
            // calls after Clear add nothing.
            if (!dataTable.Columns.Contains("Order"))
            {
                dataTable.Columns.Add("Order", typeof(int));
            }
            if (!dataTable.Columns.Contains(resourceFiberId))
            {
                dataTable.Columns.Add(resourceFiberId, typeof(string));
            }

            if (!dataTable.Columns.Contains(Common.Properties.Resources.File + "1"))
            {
                dataTable.Columns.Add(Common.Properties.Resources.File + "1", typeof(string));
            }
        }

        /// <summary>
        /// Gets the measurement id from fileNameWithMeasurementId. Node has format : FiberId_FileName&lt;MeasurementId&gt;
        /// For example : Cable1_CR1_1_Fileofpath_sor&lt;1&gt;. Find measurement id between the &lt;&gt;
        /// </summary>
        /// <param name="fileNameWithMeasurementId">file name with measurementid.</param>
        private int GetMeasurementId(string fileNameWithMeasurementId)
        {
            var measurementId = 0;

            if (fileNameWithMeasurementId.Contains("<"))
            {
                var sepIndex = fileNameWithMeasurementId.IndexOf("<");
                int.TryParse(fileNameWithMeasurementId.Substring(sepIndex + 1, (fileNameWithMeasurementId.LastIndexOf(">") - sepIndex) - 1), out measurementId);
            }

            return measurementId;
        }

        /// <summary>
        /// Remove file name from MRULIST if it doesn't exists actually
        /// </summary>
        private void CheckMruList()
        {
            // The setting is null until a recent-projects list has been stored.
            if (Settings.Default.MRUProjectsList != null)
            {
                // Iterating over a copy allows entries to be removed from the live collection
                // inside the loop without breaking the enumerator.
                foreach (string projectPath in new ArrayList(Settings.Default.MRUProjectsList))
                {
                    if (!File.Exists(projectPath))
                    {
                        Settings.Default.MRUProjectsList.Remove(projectPath);
                    }
                }
            }
        }

        private void ReadSettings(XmlDocument projectXmLfile)
        {
            // The same General node is later passed to ReadDisplayProjectTemplateFilenameSettings.
            XmlNode parentNode = GetGeneralNode();

            // Reads identification texts, the distance unit and the inverted matching flag.
            ReadGeneralSettings(parentNode);

            // Matching settings are read from the projectProperties field directly.
            ReadMatchingSettings();

            // The AutoRefresh and ElvoNix helpers return the factory template's node when the
            // project lacks the section.
            ReadAutoRefreshSetting(GetAutoRefreshNode());

            ReadElvoNixSetting(GetElvoNixNode());

            ReadDisplayProjectTemplateFilenameSettings(parentNode);

            // Column setups for the measurements window come last.
            ReadMeasurementWindowSettings();
        }

        private void ReadElvoNixSetting(XmlNode xmlNode)
        {
            // Each ElvoNix setting node comes from the project, or else from the same node in the
            // factory template. Each one stores a DefaultValue and a SelectedValue attribute.
            XmlNode checkboxRememberCredentials = xmlNode.SelectSingleNode("RememberCredentials") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix").SelectSingleNode("RememberCredentials");

            // With attributes present, both of them have to exist, and bool.Parse accepts only
            // True or False, in any case, and throws otherwise. A node with no attributes resets
            // both values to false.
            if (checkboxRememberCredentials.Attributes.Count > 0)
            {
                generalProjectProperties.EcRememberCredentialsDefaultValue = bool.Parse(checkboxRememberCredentials.Attributes["DefaultValue"].Value);
                generalProjectProperties.EcRememberCredentialsSelectedValue = bool.Parse(checkboxRememberCredentials.Attributes["SelectedValue"].Value);
            }
            else
            {
                generalProjectProperties.EcRememberCredentialsSelectedValue = false;
                generalProjectProperties.EcRememberCredentialsDefaultValue = false;
            }
            // Checkbox URL
            XmlNode checkboxURL = xmlNode.SelectSingleNode("URL") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix").SelectSingleNode("URL");

            // The URL, user name and password blocks follow the same pattern with plain strings
            // and reset to empty text when the node has no attributes.
            if (checkboxURL.Attributes.Count > 0)
            {
                generalProjectProperties.EcUrlPathDefaultValue = checkboxURL.Attributes["DefaultValue"].Value;
                generalProjectProperties.EcUrlSelectedValue = checkboxURL.Attributes["SelectedValue"].Value;
            }
            else
            {
                generalProjectProperties.EcUrlSelectedValue = "";
                generalProjectProperties.EcUrlPathDefaultValue = "";
            }

            //Checkbox Username
            XmlNode checkboxUsername = xmlNode.SelectSingleNode("Username") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix").SelectSingleNode("Username");

            if (checkboxUsername.Attributes.Count > 0)
            {
                generalProjectProperties.EcUsernameDefaultValue = checkboxUsername.Attributes["DefaultValue"].Value;
                generalProjectProperties.EcUsernameSelectedValue = checkboxUsername.Attributes["SelectedValue"].Value;
            }
            else
            {
                generalProjectProperties.EcUsernameSelectedValue = "";
                generalProjectProperties.EcUsernameDefaultValue = "";
            }

            // Checkbox Password
            XmlNode checkboxPassword = xmlNode.SelectSingleNode("Password") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix").SelectSingleNode("Password");

            if (checkboxPassword.Attributes.Count > 0)
            {
                // The password text is kept exactly as it appears in the file. OpenProject and
                // NewProject decrypt it with CipherUtility only at sign-in time.
                generalProjectProperties.EcPasswordDefaultValue = checkboxPassword.Attributes["DefaultValue"].Value;

                generalProjectProperties.EcPasswordSelectedValue = checkboxPassword.Attributes["SelectedValue"].Value;
            }
            else
            {
                generalProjectProperties.EcPasswordSelectedValue = "";
                generalProjectProperties.EcPasswordDefaultValue = "";
            }

            // AutoRefresh flag
            XmlNode checkboxAutoRefreshEC = xmlNode.SelectSingleNode("AutoRefreshEC");
            if (checkboxAutoRefreshEC == null)
                checkboxAutoRefreshEC = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix").SelectSingleNode("AutoRefreshEC");
            if (checkboxAutoRefreshEC.Attributes.Count > 0)
            {
                generalProjectProperties.EcAutoRefreshDefaultValue = bool.Parse(checkboxAutoRefreshEC.Attributes["DefaultValue"].Value);
                generalProjectProperties.EcAutoRefreshSelectedValue = bool.Parse(checkboxAutoRefreshEC.Attributes["SelectedValue"].Value);
            }
            else
            {
                generalProjectProperties.EcAutoRefreshSelectedValue = false;
                generalProjectProperties.EcAutoRefreshDefaultValue = false;
            }
            // Besides IGeneralProjectProperties, the selected refresh flag is copied into
            // IProjectSettings.ECAutoRefreshEnable.
            fastReporterHaServices.GetService<IProjectSettings>().ECAutoRefreshEnable = generalProjectProperties.EcAutoRefreshSelectedValue;

            // AutoRefreshTime 
            XmlNode autoRefreshTime = xmlNode.SelectSingleNode("AutoRefreshTime");
            if (autoRefreshTime == null)
                autoRefreshTime = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix").SelectSingleNode("AutoRefreshTime");
            // Convert.ToInt32 throws FormatException on non-numeric text. A node without
            // attributes sets both refresh times to 15.
            if (autoRefreshTime.Attributes.Count > 0)
            {
                generalProjectProperties.EcAutoRefreshTimeDefaultValue = Convert.ToInt32(autoRefreshTime.Attributes["DefaultValue"].Value);
                generalProjectProperties.EcAutoRefreshTimeSelectedValue = Convert.ToInt32(autoRefreshTime.Attributes["SelectedValue"].Value);
            }
            else
            {
                generalProjectProperties.EcAutoRefreshTimeSelectedValue = 15;
                generalProjectProperties.EcAutoRefreshTimeDefaultValue = 15;
            }
            // The selected refresh time is also copied into IProjectSettings.ECAutoRefreshTime.
            fastReporterHaServices.GetService<IProjectSettings>().ECAutoRefreshTime = generalProjectProperties.EcAutoRefreshTimeSelectedValue;

            //Grid List of ReadOnly and Checkout files
            XmlNode allFilesNode = xmlNode.SelectSingleNode("ECFiles");
            if (allFilesNode == null)
                allFilesNode = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix").SelectSingleNode("ECFiles");

            //ReadOnlyFiles
            XmlNode readOnlyFilesNode = allFilesNode.SelectSingleNode("ReadOnlyFiles");
            if (readOnlyFilesNode == null)
                readOnlyFilesNode = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix").SelectSingleNode("ECFiles").SelectSingleNode("ReadOnlyFiles");
            var list = new Dictionary<string, string>();
            // Each child is one 'name|instance' entry, parsed by the GetFileName overload below.
            // Blank names are skipped, and a repeated name makes Dictionary.Add throw
            // ArgumentException.
            if (readOnlyFilesNode.ChildNodes.Count > 0)
                for (int i = 0; i < readOnlyFilesNode.ChildNodes.Count; i++)
                {
                    GetFileName(readOnlyFilesNode, i, out var _filename, out var instance);
                    if (!string.IsNullOrEmpty(_filename))
                        list.Add(_filename, instance);
                }
            // A new dictionary replaces the old one, so entries from a previous project do not
            // carry over.
            generalProjectProperties.ReadOnlyFilesList = list;

            //CheckOutFiles
            XmlNode checkoutFilesNode = allFilesNode.SelectSingleNode("CheckOutFiles");
            if (checkoutFilesNode == null)
                checkoutFilesNode = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix").SelectSingleNode("ECFiles").SelectSingleNode("CheckOutFiles");
            var checkoutList = new Dictionary<string, string>();
            // CheckOutFiles is null-checked, so if it is missing from both documents the result is
            // an empty list.
            if (checkoutFilesNode != null && checkoutFilesNode.ChildNodes.Count > 0)
                for (int i = 0; i < checkoutFilesNode.ChildNodes.Count; i++)
                {

                    GetFileName(checkoutFilesNode, i, out var _filename, out var instance);
                    if (!string.IsNullOrEmpty(_filename))
                        checkoutList.Add(_filename, instance);
                }
            generalProjectProperties.CheckOutFilesList = checkoutList;
        }

        private static void GetFileName(XmlNode readOnlyFilesNode, int i, out string fileName, out string instance)
        {
            // index zero contains filename, index one contains instance
            string[] res = readOnlyFilesNode.ChildNodes[i].InnerText.Split("|".ToCharArray());

            fileName = string.Empty;
            instance = string.Empty;
            if (res.Length > 0)
            {
                fileName = res[0];
                if (res.Length > 1)
                {
                    instance = res[1];
                }
            }
        }

        private void ReadAutoRefreshSetting(XmlNode xmlNode)
        {
            // Checkbox Is Selected
            XmlNode checkboxIsSelected = xmlNode.SelectSingleNode("IsSelected") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("AutoRefresh").SelectSingleNode("IsSelected");

            // The same attribute rules apply as in ReadElvoNixSetting: both attributes must exist
            // and must parse as booleans.
            if (checkboxIsSelected.Attributes.Count > 0)
            {
                generalProjectProperties.AutoRefreshDefaultValue = bool.Parse(checkboxIsSelected.Attributes["DefaultValue"].Value);
                generalProjectProperties.AutoRefreshSelectedValue = bool.Parse(checkboxIsSelected.Attributes["SelectedValue"].Value);
            }
            else
            {
                generalProjectProperties.AutoRefreshSelectedValue = false;
                generalProjectProperties.AutoRefreshDefaultValue = false;
            }

            // Checkbox Folder
            XmlNode checkboxFolderPath = xmlNode.SelectSingleNode("FolderPath") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("AutoRefresh").SelectSingleNode("FolderPath");

            if (checkboxFolderPath.Attributes.Count > 0)
            {
                // The literal value UserFiles stands for the shared User Files folder and is
                // expanded by GetSharedDocumentFolder. Any other value is treated as a path.
                generalProjectProperties.AutoRefreshPathDefaultValue = GetSharedDocumentFolder(checkboxFolderPath.Attributes["DefaultValue"].Value);
                var sharedPath = GetSharedDocumentFolder(checkboxFolderPath.Attributes["SelectedValue"].Value);

                // The selected folder wins if it exists, then the default folder. If neither
                // exists, the expanded selected value is kept anyway, and GetSelectedFolder
                // handles the missing folder later.
                if (!string.IsNullOrEmpty(sharedPath) && Directory.Exists(sharedPath))
                {
                    generalProjectProperties.AutoRefreshPathSelectedValue = sharedPath;
                }
                else if (Directory.Exists(generalProjectProperties.AutoRefreshPathDefaultValue))
                {
                    generalProjectProperties.AutoRefreshPathSelectedValue = generalProjectProperties.AutoRefreshPathDefaultValue;
                }
                else
                {
                    generalProjectProperties.AutoRefreshPathSelectedValue = GetSharedDocumentFolder(checkboxFolderPath.Attributes["SelectedValue"].Value);
                }
            }
            else
            {
                // Without attributes, both values point at a fixed User Files folder under the
                // shared documents folder, but only when that folder exists. Otherwise the
                // previous values stay in place.
                var sharedDocsFolder = IoHelper.GetSharedDocsFolder();
                if (!string.IsNullOrEmpty(sharedDocsFolder))
                {
                    var sharedDocPath = Path.Combine(sharedDocsFolder, "DORLEREX\\User Files");

                    if (!string.IsNullOrEmpty(sharedDocPath) && Directory.Exists(sharedDocPath))
                    {
                        generalProjectProperties.AutoRefreshPathSelectedValue = sharedDocPath;
                        generalProjectProperties.AutoRefreshPathDefaultValue = sharedDocPath;
                    }
                }
            }

            // Checkbox Duration
            XmlNode checkboxDuration = xmlNode.SelectSingleNode("Duration") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("AutoRefresh").SelectSingleNode("Duration");

            if (checkboxDuration.Attributes.Count > 0)
            {
                // Durations are kept as text, exactly as the attributes hold them.
                generalProjectProperties.AutoRefreshDurationDefaultValue = checkboxDuration.Attributes["DefaultValue"].Value;
                generalProjectProperties.AutoRefreshDurationSelectedValue = checkboxDuration.Attributes["SelectedValue"].Value;
            }
            else
            {
                var sharedDocsFolder = IoHelper.GetSharedDocsFolder();
                if (!string.IsNullOrEmpty(sharedDocsFolder))
                {
                    var sharedDocPath = Path.Combine(sharedDocsFolder, "DORLEREX\\User Files");

                    if (!string.IsNullOrEmpty(sharedDocPath) && Directory.Exists(sharedDocPath))
                    {
                        generalProjectProperties.AutoRefreshDurationSelectedValue = sharedDocPath;
                        generalProjectProperties.AutoRefreshDurationDefaultValue = sharedDocPath;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the folder auto refresh should use and corrects AutoRefreshPathSelectedValue
        /// along the way. A readable existing folder is kept, an unreadable one is replaced by the
        /// default, and a missing one by the per-user folder from IoHelper.GetUserFilePath, which
        /// is created if needed.
        /// </summary>
        internal string GetSelectedFolder(bool displayWarningMessage)
        {
            var folderPath = generalProjectProperties.AutoRefreshPathSelectedValue;
            if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
            {
                if (HasReadAccessToFolder(folderPath))
                {
                    generalProjectProperties.AutoRefreshPathSelectedValue = folderPath;
                }
                else
                {
                    // HasReadAccessToFolder has already warned the user and made this same reset.
                    generalProjectProperties.AutoRefreshPathSelectedValue = generalProjectProperties.AutoRefreshPathDefaultValue;
                }
            }
            else
            {
                // The idle timer is stopped while a modal message may be shown and restarted
                // afterwards. Its Tag records the state as the text Stopped or Started.
                fastReporterHaServices.GetService<MainForm>().TimerIdle.Stop();
                fastReporterHaServices.GetService<MainForm>().TimerIdle.Tag = "Stopped";

                // The fallback folder depends on whether the build is 64-bit and whether the
                // application runs on a physical PC.
                string commonDocPath = IoHelper.GetUserFilePath(fastReporterHaServices.GetService<FeatureController>().IsFr64Bit, PlatformDetectionService.GetInstance().OnPhysicalPc);

                if (displayWarningMessage)
                {
                    // The message still uses the old selected path, because it is only replaced
                    // below, so the warning names the folder that vanished.
                    MessageBox.Show(string.Format(Resources.Message_AutoRefreshFolderDeleted, generalProjectProperties.AutoRefreshPathSelectedValue) + Environment.NewLine + string.Format(Resources.Message_AutoRefreshFolderDeleted2, commonDocPath), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                fastReporterHaServices.GetService<MainForm>().TimerIdle.Start();
                fastReporterHaServices.GetService<MainForm>().TimerIdle.Tag = "Started";

                // HasReadAccessToFolder may show its own access warning here as well.
                if (Directory.Exists(commonDocPath) && HasReadAccessToFolder(commonDocPath))
                {
                    generalProjectProperties.AutoRefreshPathSelectedValue = commonDocPath;
                }
                else
                {
                    try
                    {
                        // CreateDirectory succeeds without change when the folder already exists,
                        // so a folder that failed only the read check still becomes the selection.
                        Directory.CreateDirectory(commonDocPath);
                        generalProjectProperties.AutoRefreshPathSelectedValue = commonDocPath;
                    }
                    catch (Exception)
                    {
                        fastReporterHaServices.GetService<MainForm>().TimerIdle.Stop();
                        fastReporterHaServices.GetService<MainForm>().TimerIdle.Tag = "Stopped";

                        MessageBox.Show(string.Format(Resources.Message_NotableToCreateDirectory, commonDocPath), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        fastReporterHaServices.GetService<MainForm>().TimerIdle.Start();
                        fastReporterHaServices.GetService<MainForm>().TimerIdle.Tag = "Started";

                        generalProjectProperties.AutoRefreshSelectedValue = false; //If the unable to create directory, then don't activate the auto refresh functionality.

                        var spRep = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        // The Personal folder is the last fallback, and auto refresh has been
                        // switched off above.
                        generalProjectProperties.AutoRefreshPathSelectedValue = spRep;
                    }
                }
            }
            return generalProjectProperties.AutoRefreshPathSelectedValue;
        }

        private bool HasReadAccessToFolder(string folderPath)
        {
            // Probes access by listing the folder's files. Only UnauthorizedAccessException is
            // handled: the user is warned, the selected path is reset to the default and false is
            // returned. Other IO errors reach the caller.
            try
            {
                // Listing the files raises an exception if the folder cannot be accessed.
                DirectoryInfo dInfo = new DirectoryInfo(folderPath);
                dInfo.GetFiles();
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                MessageBox.Show(string.Format(Resources.Message_FailToAccessFile, generalProjectProperties.AutoRefreshPathSelectedValue), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                generalProjectProperties.AutoRefreshPathSelectedValue = generalProjectProperties.AutoRefreshPathDefaultValue;
                return false;
            }
        }

        private string GetSharedDocumentFolder(string selectedFolderPath)
        {
            // Only the exact token UserFiles is expanded, into a path under
            // IoHelper.GetSharedDocsFolder ending in User Files. Every other input is returned as
            // given.
            string folderPath = selectedFolderPath;
            if (selectedFolderPath == "UserFiles")
            {
                var companyFolderPath = string.Empty;
                folderPath = IoHelper.GetSharedDocsFolder() + "\\" + companyFolderPath + "\\User Files";
            }
            return folderPath;
        }

        private void ReadGeneralSettings(XmlNode parentNode)
        {
            // Reads the identification texts, then the distance unit and the inverted matching
            // flag. Each node missing from the project is taken from the factory template's
            // General section.
            XmlNode identifyNode = parentNode.SelectSingleNode("Identification") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("General").SelectSingleNode("Identification");

            XmlNode titleNode = identifyNode.SelectSingleNode("Title") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("General").SelectSingleNode("Identification").SelectSingleNode("Title");
            // Values are trimmed, so whitespace around the text in the file is not kept.
            generalProjectProperties.Title = titleNode.InnerText.Trim();

            XmlNode authorNode = identifyNode.SelectSingleNode("Author") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("General").SelectSingleNode("Identification").SelectSingleNode("Author");
            generalProjectProperties.Author = authorNode.InnerText.Trim();

            XmlNode companyNode = identifyNode.SelectSingleNode("Company") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("General").SelectSingleNode("Identification").SelectSingleNode("Company");
            generalProjectProperties.Company = companyNode.InnerText.Trim();

            XmlNode customerNode = identifyNode.SelectSingleNode("Customer") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("General").SelectSingleNode("Identification").SelectSingleNode("Customer");
            generalProjectProperties.Customer = customerNode.InnerText.Trim();

            XmlNode templateFileNode = identifyNode.SelectSingleNode("TemplateFile") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("General").SelectSingleNode("Identification").SelectSingleNode("TemplateFile");
            generalProjectProperties.TemplateFile = templateFileNode.InnerText.Trim();

            // A saved project keeps the template name stored in it. An untitled project, such as
            // one from NewProject, records the application's default project template instead.
            if (ProjectPath != string.Empty)
            {
                generalProjectProperties.TemplateFile = templateFileNode.InnerText.Trim();
            }
            else
            {
                generalProjectProperties.TemplateFile = applicationSetting.DefaultProjectTemplate;
            }

            // Runs after TemplateFile is set, because GetDistanceUnit compares the template's file
            // name with the file name of the document being read.
            ReadDistanceUnit(parentNode);

            ReadInvertedMatchingIdentifiers(parentNode);

            FastReporterHaServices.CreateInstance().GetService<FeatureController>();
            {
                // The application-wide distance unit changes only when the project supplied a unit
                // id.
                if (!string.IsNullOrEmpty(generalProjectProperties.Distance))
                {
                    SetApplicationDistanceUnit(generalProjectProperties.Distance); // Set Application DistanceUnit into program
                }
            }
        }

        private string GetChildNodeName(string nodeName)
        {
            // Maps a built-in identifier node name to its localized caption, and both Location
            // variants share one caption. Unknown names, such as custom identifiers, return an
            // empty string, so ReadFileMatchingSettings falls back to the node's Caption
            // attribute.
            string returnValue = string.Empty;
            switch (nodeName)
            {
                case "FiberID":
                    returnValue = Common.Properties.Resources.FiberId;
                    break;

                case "CableID":
                    returnValue = resourceManager.GetString("CABLE_ID");
                    break;

                case "OLT":
                    returnValue = "OLT";
                    break;

                case "ONT":
                    returnValue = "ONT";
                    break;

                case "FDH":
                    returnValue = "FDH";
                    break;

                case "DropTerminal":
                    returnValue = resourceManager.GetString("Drop_Terminal");
                    break;

                case "Splitter":
                    returnValue = resourceManager.GetString("Splitter");
                    break;

                case "Location-LocationA":
                    returnValue = resourceManager.GetString("Location");
                    break;

                case "Location-LocationB":
                    returnValue = resourceManager.GetString("Location");
                    break;

                case "ConnectorID":
                    returnValue = resourceManager.GetString("ConnectorID");
                    break;
            }

            return returnValue;
        }

        private void FillFileMatchingListManually()
        {
            // Fills the matching service's list with the ten built-in identifiers. The three flags
            // are default selected, selected and custom: Cable ID through Splitter start selected,
            // the two Location identifiers and Connector ID start unselected, and none is custom.
            List<MatchingIdentifier> fileMatchingIdentifiers = matchingService.MatchingIdentifiers;

            // Items are appended to the service's own list, which ReadFileMatchingSettings clears
            // just before calling here.
            fileMatchingIdentifiers.Add(new MatchingIdentifier("CableID", "Cable ID", resourceManager.GetString("CABLE_ID"), true, true, false));
            fileMatchingIdentifiers.Add(new MatchingIdentifier("FiberID", "Fiber ID", Common.Properties.Resources.FiberId, true, true, false));
            fileMatchingIdentifiers.Add(new MatchingIdentifier("OLT", "OLT", "OLT", true, true, false));
            fileMatchingIdentifiers.Add(new MatchingIdentifier("ONT", "ONT", "ONT", true, true, false));
            fileMatchingIdentifiers.Add(new MatchingIdentifier("FDH", "FDH", "FDH", true, true, false));
            fileMatchingIdentifiers.Add(new MatchingIdentifier("DropTerminal", "Drop Terminal", resourceManager.GetString("Drop_Terminal"), true, true, false));
            fileMatchingIdentifiers.Add(new MatchingIdentifier("Splitter", "Splitter", resourceManager.GetString("Splitter"), true, true, false));
            fileMatchingIdentifiers.Add(new MatchingIdentifier("Location-LocationA", "Location", resourceManager.GetString("Location"), false, false, false));
            fileMatchingIdentifiers.Add(new MatchingIdentifier("Location-LocationB", "Location", resourceManager.GetString("Location"), false, false, false));
            fileMatchingIdentifiers.Add(new MatchingIdentifier("ConnectorID", "Connector ID", resourceManager.GetString("ConnectorID"), false, false, false));
        }

        private void ReadDistanceUnit(XmlNode parentNode)
        {
            // Chooses the project's distance unit id as text. The UnitSettings text is used when
            // GetDistanceUnit returns it or when running on a physical PC. Otherwise the
            // application's current unit is converted to an id, so the project keeps that unit.
            XmlNode settingNode = parentNode.SelectSingleNode("UnitSettings") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("General").SelectSingleNode("UnitSettings");

            // BaseURI is the file URI of the document the node belongs to. GetDistanceUnit reduces
            // it to a file name for its comparison.
            var strProjectDistance = GetDistanceUnit(settingNode.InnerText.Trim(), parentNode.BaseURI);
            if (!string.IsNullOrEmpty(strProjectDistance) || PlatformDetectionService.GetInstance().OnPhysicalPc)
                generalProjectProperties.Distance = strProjectDistance;
            else
            {
                var selectedUnit = ((IReportSettings)applicationSetting).DistanceUnit;
                var unitId = GetUnitId(selectedUnit);

                // Example: an application unit of mi gives id 1, stored as the text '1'.
                generalProjectProperties.Distance = unitId.ToString();
            }
        }

        private int GetUnitId(Kernos.Unit selectedUnit)
        {
            // Maps units to the ids stored in UnitSettings: km 0, mi 1, kft 2, m 3, ft 4. Any
            // other unit yields 0, and SetApplicationDistanceUnit performs the reverse mapping.
            var unitId = 0;
            switch (selectedUnit)
            {
                case Kernos.Unit.km: unitId = 0;
                    break;
                case Kernos.Unit.mi: unitId = 1;
                    break;
                case Kernos.Unit.kft: unitId = 2;
                    break;
                case Kernos.Unit.m: unitId = 3;
                    break;
                case Kernos.Unit.ft: unitId = 4;
                    break;
            }

            return unitId;
        }

        private string GetDistanceUnit(string strUnit, string strProjectPath)
        {
            // Returns the unit text only when the document being read is not the project template
            // file itself. When the two file names match, the result is empty, and
            // ReadDistanceUnit may use the application unit instead.
            string returnValue = string.Empty;
            var prefix = "file:///";
            strProjectPath = strProjectPath.TrimStart(prefix.ToCharArray());
            string strTemplateFile = Path.GetFileName(generalProjectProperties.TemplateFile);
            string strProjectName = Path.GetFileName(strProjectPath);

            // Only file names are compared, with ordinal case-sensitive equality.
            if (!strTemplateFile.Equals(strProjectName))
            {
                returnValue = strUnit;
            }
            return returnValue;
        }

        private void ReadInvertedMatchingIdentifiers(XmlNode parentNode)
        {
            XmlNode inverseNode = parentNode.SelectSingleNode("InvertedMatchingIdentifiers") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("General").SelectSingleNode("InvertedMatchingIdentifiers");

            // The Selected attribute feeds both the project property and the matching service's
            // InvertedMatchingSupport, so the two stay in step. A node without attributes sets all
            // three values to true.
            if (inverseNode.Attributes.Count > 0)
            {
                generalProjectProperties.InvertMatchingIdentifierSelectedValue = bool.Parse(inverseNode.Attributes["Selected"].Value);
                matchingService.InvertedMatchingSupport = bool.Parse(inverseNode.Attributes["Selected"].Value);
                generalProjectProperties.InvertMatchingIdentifierDefaultValue = bool.Parse(inverseNode.Attributes["DefaultSelected"].Value);
            }
            else
            {
                generalProjectProperties.InvertMatchingIdentifierSelectedValue = true;
                matchingService.InvertedMatchingSupport = true;
                generalProjectProperties.InvertMatchingIdentifierDefaultValue = true;
            }
        }

        private void SetApplicationDistanceUnit(string distance)
        {
            // Parses the stored id and sets the application's distance unit through
            // IReportSettings. Non-numeric text or an id outside 0 to 4 leaves the current unit
            // unchanged. Example: '4' selects ft.
            int id;
            bool result = Int32.TryParse(distance, out id);
            IApplicationSetting applicationSetting = FastReporterHaServices.CreateInstance().GetService<IApplicationSetting>();
            if (result)
            {
                switch (id)
                {
                    case 0:
                        ((IReportSettings)applicationSetting).DistanceUnit = Kernos.Unit.km;// Unit Value 15003
                        break;

                    case 1:
                        ((IReportSettings)applicationSetting).DistanceUnit = Kernos.Unit.mi;//Unit Value 100000
                        break;

                    case 2:
                        ((IReportSettings)applicationSetting).DistanceUnit = Kernos.Unit.kft;//Unit Value 95003
                        break;

                    case 3:
                        ((IReportSettings)applicationSetting).DistanceUnit = Kernos.Unit.m;//Unit Value 10000
                        break;

                    case 4:
                        ((IReportSettings)applicationSetting).DistanceUnit = Kernos.Unit.ft;//Unit Value 90000
                        break;
                }
            }
        }

        private XmlNode GetGeneralNode()
        {
            // Uses the project's General node when a document is loaded and the factory template's
            // node when none is loaded.
            XmlNode parentNode = null;
            if (projectProperties.DocumentElement != null)
            {
                parentNode = projectProperties.DocumentElement.SelectSingleNode("General");
            }
            else
            {
                parentNode = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("General");
            }
            return parentNode;
        }

        private XmlNode GetAutoRefreshNode()
        {
            // Falls back to the factory template both when no document is loaded and when the
            // loaded document lacks the section, so callers get a node whenever the factory
            // template has one.
            XmlNode parentNode = null;
            if (projectProperties.DocumentElement != null)
            {
                parentNode = projectProperties.DocumentElement.SelectSingleNode("AutoRefresh");
                if (parentNode == null)
                    parentNode = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("AutoRefresh");
            }
            else
            {
                parentNode = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("AutoRefresh");
            }
            return parentNode;
        }
        private XmlNode GetElvoNixNode()
        {
            // Same fallback rules as GetAutoRefreshNode, applied to the ElvoNix section.
            XmlNode parentNode = null;
            if (projectProperties.DocumentElement != null)
            {
                parentNode = projectProperties.DocumentElement.SelectSingleNode("ElvoNix");
                if (parentNode == null)
                    parentNode = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix");
            }
            else
            {
                parentNode = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix");
            }
            return parentNode;
        }
        private XmlNode GetFileMatchingNode()
        {
            XmlNode parentNode = null;
            if (projectProperties.DocumentElement != null)
            {
                parentNode = projectProperties.DocumentElement.SelectSingleNode("FileMatchingIdentifiers");
            }
            else
            {
                parentNode = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("FileMatchingIdentifiers");
            }
            return parentNode;
        }
        public void InitPlugProjectProperties(XmlDocument projectXml)
        {
            //Clone the Application CurrentCulture NumberFormat instance
            var oldNumberFormat = Application.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
            // For the duration of the plug initialisation, decimals use '.' and grouping uses ','.
            // The cloned original format is handed to each plug, and both separators are restored
            // afterwards.
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            Application.CurrentCulture.NumberFormat.NumberGroupSeparator = ",";

            foreach (IUiPlugService plugService in plugs)
            {
                plugService.ProjectPropertiesServices.InitProjectProperties(projectProperties, oldNumberFormat);
            }

            //Set Application.CurrentCulture.NumberFormat to its old instance, reffered by oldNumberFormat
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = oldNumberFormat.NumberDecimalSeparator;
            Application.CurrentCulture.NumberFormat.NumberGroupSeparator = oldNumberFormat.NumberGroupSeparator;
        }

        #region SaveProject function

        /// <summary>
        /// Saves the project.
        /// </summary>
        public bool SaveProject()
        {
            var isProjectSave = false;
            // Saving is refused while any open file is a job file, whether by its JOB file type or
            // as a BaseLocalJobFile. A refusal shows the operation-not-allowed message and returns
            // false.
            if (!FastReporterHaServices.CreateInstance().GetService<FilesWindow>().OpenedFileList.Any(x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase) || x is BaseLocalJobFile))
            {
                bool isSaveSuccess = false;
                // The main form must validate and the feature set must support projects. Otherwise
                // nothing is saved and false is returned.
                if (mainForm.Validate() && FastReporterHaServices.CreateInstance().GetService<FeatureController>().SupportProject)
                {
                    // An untitled project asks for a file name. The dialog reopens while the
                    // previous attempt failed with an access or name error.
                    if (ProjectPath == string.Empty)
                    {
                        var saveFileDialog = InitSaveFileDialog();
                        bool fileSaveResult = false;
                        do
                        {
                            var dialogResult = saveFileDialog.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
                            if (dialogResult == DialogResult.OK)
                            {
                                try
                                {
                                    isSaveSuccess = false;

                                    // The .prj extension is added when missing, so 'Site' becomes
                                    // 'Site.prj'. Because the extension is added after the dialog
                                    // closes, the overwrite check happens in
                                    // ShowMessageIfCreatingFileAlreadyExits, not in the dialog.
                                    if (Path.GetExtension(saveFileDialog.FileName) != ".prj")
                                    {
                                        ProjectPath = saveFileDialog.FileName + ".prj";
                                    }
                                    else
                                    {
                                        ProjectPath = saveFileDialog.FileName;
                                    }
                                    isSaveSuccess = ShowMessageIfCreatingFileAlreadyExits(isSaveSuccess);

                                    if (isSaveSuccess)
                                    {
                                        OpenProjectDialogPath = Path.GetDirectoryName(ProjectPath);
                                        PerformSave();
                                        fileSaveResult = false;
                                        // PerformSave clears IsProjectModified, and SaveTemplate
                                        // sets it again on a write error, so its negation tells
                                        // whether the file was written.
                                        isProjectSave = !IsProjectModified;
                                        ProjectOperationsTelemetryForOpenFiles("Save Project");
                                    }
                                    else
                                    {
                                        // Declining to overwrite ends the loop with the project
                                        // still untitled.
                                        ProjectPath = string.Empty;
                                    }
                                }
                                catch (UnauthorizedAccessException)
                                {
                                    // SaveTemplate rethrows UnauthorizedAccessException, so an
                                    // unwritable folder ends up in this handler.
                                    string message = string.Format(Resources.Message_FailToAccessPath, Path.GetDirectoryName(ProjectPath));
                                    MessageBox.Show(mainForm, Resources.Message_FailtoSaveProject + Environment.NewLine + message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    IsProjectModified = true;
                                    fileSaveResult = true;//If user don't have sufficient right, user needs to be ask to enter file name and location.
                                    isProjectSave = false;
                                }
                                catch
                                {
                                    // Any other exception, such as an unusable path from a dialog
                                    // whose name validation is off, shows the invalid-name message
                                    // and reopens the dialog.
                                    MessageBox.Show(mainForm, Resources.Message_FileNameIsNotValid, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    fileSaveResult = true;
                                    IsProjectModified = true;
                                }
                            }
                            else if (dialogResult == DialogResult.Cancel)
                            {
                                // Recorded for CloseProject, which must not remove files after a
                                // cancelled save.
                                isCancelSelectedOnSaveDialog = true;
                                fileSaveResult = false;
                            }
                        } while (fileSaveResult);
                    }
                    else
                    {
                        // Cleared before writing. SaveTemplate sets it back if the write fails for
                        // a reason other than access.
                        IsProjectModified = false;
                        try
                        {
                            isProjectSave = SaveTemplate();
                            if (isProjectSave)
                            {
                                ProjectOperationsTelemetryForOpenFiles("Save Project");
                            }
                        }
                        catch (UnauthorizedAccessException)
                        {
                            // A named project has no dialog to reopen, so an access error only
                            // reports the path and leaves the project marked modified.
                            string message = string.Format(Resources.Message_FailToAccessPath, ProjectPath);
                            MessageBox.Show(mainForm, message, Application.ProductName, MessageBoxButtons.OK);
                            isProjectSave = false;
                            IsProjectModified = true;
                        }
                    }
                }
            }
            else { MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), Resources.Message_OperationNotAllowed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information); }
            return isProjectSave;
        }

        internal void ProjectOperationsTelemetryForSelectedFiles(string eventName, List<ITestFile> listTestFiles)
        {
            //For Getting the Events Telemetry
            Common.Utilities.GetFileAndMeasurementCounts(listTestFiles, out var fileCount, out var countMeasurements);
            // Sends one event carrying the number of files and of measurements in the given list,
            // both counted by Common.Utilities.
            fastReporterHaServices.GetService<ITelemetryClient>().TrackEventByFileAndMeasurement(eventName, fileCount, countMeasurements);
        }

        internal void ProjectOperationsTelemetryForOpenFiles(string eventName)
        {
            //For Getting the Events Telemetry
            Common.Utilities.GetFileAndMeasurementCounts(fastReporterHaServices.GetService<FilesWindow>().OpenedFileList, out var fileCount, out var countMeasurements);
            // Same as above, but counting every file currently open in FilesWindow.
            fastReporterHaServices.GetService<ITelemetryClient>().TrackEventByFileAndMeasurement(eventName, fileCount, countMeasurements);
        }

        /// <summary>
        /// Shows the message if creating file already exits.
        /// </summary>
        /// <param name="isProjectSave">if set to <c>true</c> [save project].</param>
        private bool ShowMessageIfCreatingFileAlreadyExits(bool isProjectSave)
        {
            // Returns true when ProjectPath is free or when the user agrees to overwrite it.
            // Callers pass false, so answering No returns false.
            if (File.Exists(ProjectPath))
            {
                var message = string.Format(Resources.Message_SaveAsFileExist, ProjectPath);

                if (MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    isProjectSave = true;
                }
            }
            else
            {
                isProjectSave = true;
            }
            return isProjectSave;
        }

        private SaveFileDialog InitSaveFileDialog()
        {
            // Builds the project save dialog, starting in OpenProjectDialogPath and proposing the
            // current project's name without extension. OverwritePrompt, CheckPathExists and
            // ValidateNames are off: the caller adds the extension and confirms overwriting, and
            // bad names surface as exceptions in the save loops.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Helper_Classes.ConfigStrings.SaveProjectDialogFilter;
            saveFileDialog.InitialDirectory = OpenProjectDialogPath;
            saveFileDialog.CheckPathExists = false;
            saveFileDialog.OverwritePrompt = false;
            saveFileDialog.ValidateNames = false;
            saveFileDialog.Title = Common.Properties.Resources.SaveAs;
            if (!string.IsNullOrEmpty(ProjectPath))
            {
                var fileName = Path.GetFileNameWithoutExtension(ProjectPath);
                saveFileDialog.FileName = fileName;
            }

            return saveFileDialog;
        }

        #endregion SaveProject function

        #region CloseProject Function

        /// <summary>
        /// Closes the project.
        /// </summary>
        /// <param name="supportCancel">if set to <c>true</c> [support cancel].</param>
        public bool CloseProject(bool supportCancel, bool forceClose = false, bool mainFormClosing = false)
        {
            // Returns true only when the files were removed, or when a modified project cannot be
            // prompted about because projects are unsupported.
            var isFileClosed = false;
            // While the main form is closing, the job-file branch is skipped and the normal close
            // path runs.
            if (!mainFormClosing)
            {
                // With a job file selected, all files are removed without saving and the project
                // path is cleared. The user confirms first only when a selected file is modified
                // and forceClose is false, and answering Cancel returns false.
                if (FastReporterHaServices.CreateInstance().GetService<FilesWindow>().SelectedFiles.Any(x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase)))
                {
                    var supportCancelOperation = forceClose
                ? DialogResult.OK
                : FastReporterHaServices.CreateInstance().GetService<FilesWindow>().SelectedFiles.Any(x => x.IsModified)
                ? MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), Resources.TestFlow_JobSaveCancelMessage, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)
                : DialogResult.OK;

                    if (supportCancelOperation != DialogResult.OK)
                        return false;

                    isFileClosed = fileManager.RemoveAllFilesFromRepository(DialogResult.No, false);
                    ProjectPath = string.Empty;

                    return isFileClosed;
                }
            }

            // Asks about edited files. Cancel aborts the close, and the answer is passed on when
            // the files are removed later.
            var supportSaveOperation = fileManager.IsAnyFileEdited(supportCancel);
            if (supportSaveOperation == DialogResult.Cancel)
            {
                return false;
            }

            // Modified local job files are saved through FilesSaveAsOperation only when every open
            // file is a local job file and the user answered Yes. Any other mix with job files
            // shows the operation-not-allowed message instead.
            var localBaseJobList = FastReporterHaServices.CreateInstance().GetService<FilesWindow>().OpenedFileList.Where(f => f is BaseLocalJobFile && f.IsModified).ToList();
            if (FastReporterHaServices.CreateInstance().GetService<FilesWindow>().OpenedFileList.All(x => x is BaseLocalJobFile) && localBaseJobList.Count > 0 && supportSaveOperation == DialogResult.Yes)
            {
                new FilesSaveAsOperation().SaveAsFileOperation(localBaseJobList, true);
            }
            else if (FastReporterHaServices.CreateInstance().GetService<FilesWindow>().OpenedFileList.Any(x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase) || x is BaseLocalJobFile) && supportSaveOperation == DialogResult.Yes)
            {
                MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), Resources.Message_OperationNotAllowed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // An unmodified project only has its files removed, passing on the answer about edited
            // files.
            if (!IsProjectModified)
            {
                //Remove all files from tree which are selected or not selected.
                isFileClosed = fileManager.RemoveAllFilesFromRepository(supportSaveOperation, true);
            }
            else if (FastReporterHaServices.CreateInstance().GetService<FeatureController>().SupportProject)
            {
                if (IsProjectModified)
                {
                    // The project prompt offers Cancel only when supportCancel is true.
                    switch (MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), Resources.ProjectModifiedMessage, Application.ProductName, supportCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1))
                    {
                        // Cancel leaves everything open and returns false.
                        case DialogResult.Cancel:
                            break;

                        case DialogResult.Yes:
                            isCancelSelectedOnSaveDialog = false;
                            // A failed save keeps the files open and the project path set.
                            if (!SaveProject())
                            {
                                break;
                            }
                            // If a save dialog was cancelled during SaveProject, the files stay
                            // open. The flag is reset for its next use.
                            if (isCancelSelectedOnSaveDialog)
                            {
                                isCancelSelectedOnSaveDialog = false;
                            }
                            else
                            {
                                isFileClosed = fileManager.RemoveAllFilesFromRepository(supportSaveOperation, true);
                            }
                            // The path is cleared after a successful save, whether or not the
                            // files were removed.
                            ProjectPath = string.Empty;

                            break;

                        //Remove all files from tree which are selected or not selected.
                        case DialogResult.No:
                            isFileClosed = fileManager.RemoveAllFilesFromRepository(supportSaveOperation, true);
                            ProjectPath = string.Empty;
                            break;

                        default:
                            break;
                    }
                }
                else
                {
                    isFileClosed = true;
                }
            }
            else
            {
                // Without project support, a modified project is reported closed without any
                // prompt.
                isFileClosed = true;
            }

            return isFileClosed;
        }
        #endregion CloseProject Function

        #region SaveProjectAs Function

        /// <summary>
        /// Saves the project as.
        /// </summary>
        public void SaveProjectAs()
        {
            // Like SaveProject, this is refused when job files are involved, but here only the
            // selected files are checked.
            if (!FastReporterHaServices.CreateInstance().GetService<FilesWindow>().SelectedFiles.Any(x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase) || x is BaseLocalJobFile))
            {
                var featureController = FastReporterHaServices.CreateInstance().GetService<FeatureController>();
                // Only Mode 1 allows saving. Any other mode shows the activate-features dialog
                // instead.
                if (featureController.Mode == 1)
                {
                    if (mainForm.Validate())
                    {
                        var saveFileDialog = InitSaveFileDialog();
                        // Kept so that declining to overwrite restores the path of the project
                        // that was open.
                        var previousProjectPath = ProjectPath;
                        bool fileSaveResult = false;
                        do
                        {
                            var dialogResult = saveFileDialog.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
                            if (dialogResult == DialogResult.OK)
                            {
                                try
                                {
                                    bool isSaveSuccess = false;

                                    if (Path.GetExtension(saveFileDialog.FileName) != ".prj")
                                    {
                                        ProjectPath = saveFileDialog.FileName + ".prj";
                                    }
                                    else
                                    {
                                        ProjectPath = saveFileDialog.FileName;
                                    }
                                    isSaveSuccess = ShowMessageIfCreatingFileAlreadyExits(isSaveSuccess);

                                    if (isSaveSuccess)
                                    {
                                        // The next open or save dialog starts in the folder just
                                        // used.
                                        OpenProjectDialogPath = OpenProjectDialogPath = Path.GetDirectoryName(ProjectPath);
                                        PerformSave();
                                        fileSaveResult = false;
                                        ProjectOperationsTelemetryForOpenFiles("Save as Project");
                                    }
                                    else
                                    {
                                        ProjectPath = previousProjectPath;
                                    }
                                }
                                catch (UnauthorizedAccessException)
                                {
                                    // SaveTemplate rethrows access errors, so an unwritable target
                                    // lands here and the dialog reopens for another location.
                                    string message = string.Format(Resources.Message_FailToAccessFile, Path.GetDirectoryName(ProjectPath));
                                    MessageBox.Show(mainForm, Resources.Message_FailtoSaveProject + Environment.NewLine + message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    IsProjectModified = true;
                                    fileSaveResult = true;//If user don't have sufficient right, user needs to be ask to enter file name and location.
                                }
                                catch
                                {
                                    MessageBox.Show(mainForm, Resources.Message_FileNameIsNotValid, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    fileSaveResult = true;
                                }
                            }
                            else if (dialogResult == DialogResult.Cancel)
                            {
                                isCancelSelectedOnSaveDialog = true;
                                fileSaveResult = false;
                            }
                        } while (fileSaveResult);
                    }
                }
                else
                {
                    var msgDialog = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                    msgDialog.ShowMessage();
                }
            }
            else
            {
                MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), Resources.Message_OperationNotAllowed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void PerformSave()
        {
            // This tail is shared by SaveProject and SaveProjectAs. The project is marked
            // unmodified and added to the recent list before writing; SaveTemplate marks it
            // modified again if the write fails, and an UnauthorizedAccessException reaches the
            // caller's catch.
            IsProjectModified = false;
            AddToMruManager();
            SaveTemplate();
        }

        #endregion SaveProjectAs Function

        #region SaveProjectAsTemplate Function

        public void SaveProjectAsTemplate()
        {
            // Saves the current settings as a .prjt template without turning the open project into
            // that file. ProjectPath points at the template only while writing and is restored to
            // the previous project path at the end.
            if (!FastReporterHaServices.CreateInstance().GetService<FilesWindow>().SelectedFiles.Any(x => x.FileType.Equals("JOB", StringComparison.InvariantCultureIgnoreCase)))
            {
                var featureController = FastReporterHaServices.CreateInstance().GetService<FeatureController>();
                if (featureController.Mode == 1)
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.CheckPathExists = false;
                    saveFileDialog.OverwritePrompt = false;
                    saveFileDialog.ValidateNames = false;
                    saveFileDialog.Filter = Helper_Classes.ConfigStrings.SaveProjectAsTemplateDialogFilter;
                    saveFileDialog.Title = Common.Properties.Resources.SaveAs;

                    // Initial folder: the application's default template folder if it exists, else
                    // the last template folder once a template has been saved from the Personal
                    // folder, else the Personal folder.
                    if (Directory.Exists(applicationSetting.DefaultProjectTemplatePath))
                    {
                        saveFileDialog.InitialDirectory = applicationSetting.DefaultProjectTemplatePath;
                    }
                    else if (saveProjectAsTemplatePath != string.Empty && !isSaveAsProjectTemplateFirstTime)
                    {
                        saveFileDialog.InitialDirectory = saveProjectAsTemplatePath;
                    }
                    else
                    {
                        saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                    var previousProjectPath = ProjectPath;
                    bool fileSaveResult = false;
                    do
                    {
                        var dialogResult = saveFileDialog.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
                        if (dialogResult == DialogResult.OK)
                        {
                            try
                            {
                                bool isSaveSuccess = false;

                                // Example: 'Standard' becomes 'Standard.prjt', while
                                // 'Standard.prjt' is kept as it is.
                                if (Path.GetExtension(saveFileDialog.FileName) != ".prjt")
                                {
                                    ProjectPath = saveFileDialog.FileName + ".prjt";
                                }
                                else
                                {
                                    ProjectPath = saveFileDialog.FileName;
                                }
                                isSaveSuccess = ShowMessageIfCreatingFileAlreadyExits(isSaveSuccess);
                                if (isSaveSuccess)
                                {
                                    // Taken from the dialog's own file name, so the folder is the
                                    // same whether or not the extension was added.
                                    saveProjectAsTemplatePath = Path.GetDirectoryName(saveFileDialog.FileName);
                                    if (saveFileDialog.InitialDirectory == Environment.GetFolderPath(Environment.SpecialFolder.Personal))
                                    {
                                        isSaveAsProjectTemplateFirstTime = false;
                                    }
                                    // The flag makes SaveTemplate build a template and leave
                                    // IsProjectModified and the window title alone. It is reset
                                    // right after the write.
                                    isSaveProjectAsTemplate = true;
                                    var isTemplateSave = SaveTemplate();
                                    if (isTemplateSave)
                                    {
                                        FastReporterHaServices.CreateInstance().GetService<ITelemetryClient>().TrackEvent("Save Template");
                                    }
                                    // Cleared inside the loop and restored from
                                    // previousProjectPath after it.
                                    ProjectPath = string.Empty;
                                    isSaveProjectAsTemplate = false;
                                    fileSaveResult = false;
                                }
                            }
                            catch (UnauthorizedAccessException)
                            {
                                // An access error reports the template path and reopens the dialog
                                // so another location can be picked.
                                string message = string.Format(Resources.Message_FailToAccessFile, ProjectPath);
                                MessageBox.Show(mainForm, message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                fileSaveResult = true;//If user don't have sufficient right, user needs to be ask to enter file name and location.
                            }
                            catch (Exception)
                            {
                                MessageBox.Show(mainForm, Resources.Message_FileNameIsNotValid, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                fileSaveResult = true;
                            }
                        }
                        else if (dialogResult == DialogResult.Cancel)
                        {
                            isCancelSelectedOnSaveDialog = true;
                            fileSaveResult = false;
                        }
                    } while (fileSaveResult);
                    // Runs after every outcome of the loop, including cancel and a declined
                    // overwrite.
                    ProjectPath = previousProjectPath;
                }
                else
                {
                    var msgDialog = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                    msgDialog.ShowMessage();
                }
            }
            else
            {
                MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), Resources.Message_OperationNotAllowed, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #endregion SaveProjectAsTemplate Function

        #region Save Template Function

        private bool SaveTemplate()
        {
            // Writes the current settings to ProjectPath. ProjectFileGeneration rebuilds
            // tempProjectSettings from the factory template, the loaded project document and the
            // plug properties, and XmlTextWriter then saves the result.
            bool isProjectSave = false;
            var saveSuccess = true;

            //At the time of saving we need to get the readonly and checkout files as per the latest data available
            fastReporterHaServices.GetService<ElvoNixServices>().GetReadOnlyCheckOutList();

            // The template flag is passed through, so the generator knows whether a template or a
            // project document is being produced.
            prjFileGeneration.SaveTemplate(isSaveProjectAsTemplate,
                ref tempProjectSettings, FactoryDefaultProjectTemplate, projectProperties, plugProjectProperties);

            try
            {
                // With a null encoding, XmlTextWriter writes the file as UTF-8.
                using (XmlTextWriter writer = new XmlTextWriter(ProjectPath, null))
                {
                    tempProjectSettings.Save(writer);
                    writer.Close();

                    isProjectSave = true;
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Rethrown so each caller can show its own access message and, where there is a
                // dialog, ask for another location.
                throw;
            }
            catch (Exception ex)
            {
                // Other write errors are reported here. The project becomes untitled again, and a
                // normal save is also marked modified.
                MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(), ex.Message, Application.ProductName);
                saveSuccess = false;
                if (!isSaveProjectAsTemplate)
                    IsProjectModified = true;
                ProjectPath = string.Empty;
            }

            // The window title changes only after a successful normal save.
            if (saveSuccess && !isSaveProjectAsTemplate)
            {
                SetMainformText(ProjectPath);
            }

            // True only when the file was written.
            return isProjectSave;
        }

        #endregion Save Template Function

        #region PlugProjectPropertiesModified Function
        /// <summary>
        /// Called when plug project properties modified.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public static void PlugProjectPropertiesModified(object sender, EventArgs e)
        {
            // A static handler with the EventHandler signature, so plugs can subscribe to it. Any
            // change they report marks the project modified.
            IsProjectModified = true;
        }

        #endregion PlugProjectPropertiesModified Function

        #region Add Measurement HashKeys Node

        private void AddMeasurementHashKeyNodes(XmlNode measurementsNodes, List<HashKey> hashKeys)
        {
            XmlNode hashKeysNode;
            if (measurementsNodes != null)
            {
                hashKeysNode = tempProjectSettings.CreateNode(XmlNodeType.Element, "Hashkeys", string.Empty);
                measurementsNodes.AppendChild(hashKeysNode);

                hashKeys.ForEach(key =>
                {
                    XmlNode measurementHashKeysNode = tempProjectSettings.CreateNode(XmlNodeType.Element, "MeasurementHashkey", string.Empty);

                    XmlNode hashKeyNode = tempProjectSettings.CreateNode(XmlNodeType.Element, "FullFileName", string.Empty);
                    measurementHashKeysNode.AppendChild(hashKeyNode);
                    hashKeyNode.InnerText = key.FullFileName;

                    XmlNode measurementIdNode = tempProjectSettings.CreateNode(XmlNodeType.Element, "MeasurementID", string.Empty);
                    measurementHashKeysNode.AppendChild(measurementIdNode);
                    measurementIdNode.InnerText = key.MeasurementId.ToString();

                    hashKeysNode.AppendChild(measurementHashKeysNode);
                });
            }
        }

        private bool CheckIfNodeExists(XmlNode parentNode, string nodeName)
        {
            XmlNode existingNode = parentNode.SelectSingleNode(nodeName);
            if (existingNode == null)
            {
                existingNode = tempProjectSettings.CreateNode(XmlNodeType.Element, nodeName, string.Empty);
                parentNode.AppendChild(existingNode);
            }
            return true;
        }

        #endregion AddMeasurementHashKeyNodes

        #region OpenProject Function

        // A damaged project (not well-formed XML) is refused with the message a missing one gets (ViewController.RecentProjectItem_Click).
        private bool LoadProjectDocument(XmlDocument doc, string projectPathParameter)
        {
            try
            {
                // Loads from the static ProjectPath, which OpenProject has just set to
                // projectPathParameter. Only XmlException is handled, so IO errors propagate to
                // the caller.
                doc.Load(ProjectPath);
                return true;
            }
            catch (XmlException)
            {
                MessageBox.Show(mainForm, string.Format(Resources.FailToOpenProjectError, projectPathParameter), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        internal void OpenProject(string projectPathParameter)
        {
            // Set when the opened project names an ElvoNix URL. It decides below whether the
            // option check runs.
            bool isECRefresh = false;
            MainForm mainForm = FastReporterHaServices.CreateInstance().GetService<MainForm>();

            // If this check fails, or the close below is cancelled, no project is loaded. The auto
            // refresh folder is still scanned and the sign-in logic at the end still runs.
            if (this.mainForm.Validate() && FastReporterHaServices.CreateInstance().GetService<FeatureController>().SupportProject)
            {
                Form dialogBox = null;

                // The current project must close first, and its prompts may save it.
                if (CloseProject(true))
                {
                    // Clears any template name left from an earlier NewProject.
                    TemplateList.TemplateName = string.Empty;
                    if (projectPathParameter.Length > 0)
                    {
                        // Set before CreateProjectSettings, because ReadGeneralSettings keeps the
                        // template name stored in the file only when ProjectPath is not empty.
                        ProjectPath = projectPathParameter;
                        if (CreateProjectSettings(projectPathParameter))
                        {
                            var doc = new XmlDocument();
                            // A second copy of the file is loaded here to read its file,
                            // measurement and ElvoNix lists. A missing or damaged file stops the
                            // open after the settings were applied.
                            if (File.Exists(ProjectPath) && LoadProjectDocument(doc, projectPathParameter))
                            {
                                SetMainformText(projectPathParameter);
                                AddToMruManager();
                                AddProjectToMruManager(ProjectPath);
                                // Files are opened before measurements, the reference file and the
                                // match table are restored, because those steps look up entries
                                // belonging to files that are already open.
                                LoadFilesFromProject(projectPathParameter, doc);
                                LoadMeasurementsFromProject(doc);
                                viewController.UpdateMenuItems();
                                viewController.SetPlugMatchingRule();
                                CheckIfRefFilePresent(projectPathParameter);
                                // Depends on DataPool.OpenedFileList being filled, since it splits
                                // matched pairs by whether their files are open.
                                ReadMatchInformation();
                                IsMatchedInformationIsNone = false;
                                // Reset after every loading step, so the newly opened project
                                // starts unmodified.
                                IsProjectModified = false;
                                XmlNode ecUrlNode = doc.DocumentElement.SelectSingleNode("ElvoNix");
                                if (ecUrlNode != null)
                                {
                                    var ecURL = ecUrlNode.SelectSingleNode("URL");
                                    // A missing SelectedValue attribute yields null through ?. and
                                    // counts as no URL.
                                    if (ecURL != null && !string.IsNullOrEmpty(ecURL.Attributes["SelectedValue"]?.Value))
                                    {
                                        isECRefresh = true;
                                    }
                                }
                            }
                        }
                    }
                    if (dialogBox != null)
                    {
                        dialogBox.Focus();
                        dialogBox.Activate();
                    }
                }
            }

            mainForm = FastReporterHaServices.CreateInstance().GetService<MainForm>();
            // Runs on every call, whether or not a project was opened.
            this.mainForm.LoadFilesFromAutoRefreshFolder(false);

            var iOLMOption = FastReporterHaServices.CreateInstance().GetService<IOptionServices>().GetOption("FR2-FC");
            // When the project uses an ElvoNix URL but the FR2-FC option exists and is not
            // activated, only the activation dialog is shown and no sign-in happens.
            if (isECRefresh && iOLMOption != null && !iOLMOption.IsOptionActivated)
            {
                ActivateFeaturesMessageDialog objdialog = new ActivateFeaturesMessageDialog(FastReporterHaServices.CreateInstance().GetService<FeatureController>().IstrialExpired);
                objdialog.ShowMessage();
            }
            else if (Settings.Default.ECAutomaticLogin && generalProjectProperties.EcRememberCredentialsSelectedValue &&
                Settings.Default.Username == generalProjectProperties.EcUsernameSelectedValue)
            {
                // Automatic sign-in requires the global automatic-login setting, remembered
                // credentials in the project, and the same user name in the application settings.
                // The stored password is decrypted just before the call.
                var password = CipherUtility.Decrypt<TripleDESCryptoServiceProvider>(generalProjectProperties.EcPasswordSelectedValue, "password", "salt");

                Elvonixutilities.LogInElvoNix(generalProjectProperties.EcUsernameSelectedValue, password, generalProjectProperties.EcUrlSelectedValue, FastReporterHaServices.CreateInstance().GetService<MainForm>(), out var loginResult);
                // After signing in, the project's ElvoNix files are downloaded and checked out.
                fastReporterHaServices.GetService<ElvoNixServices>().DownLoadECProjectFiles();
                fastReporterHaServices.GetService<ElvoNixServices>().CheckOutECProjectFiles();
            }
            else if (generalProjectProperties.CheckOutFilesList.Count > 0 || generalProjectProperties.ReadOnlyFilesList.Count > 0)
            {
                // If the project lists ElvoNix files, the login form opens with the project's URL
                // and user name and an empty password. The files are fetched only when the form
                // allows it; otherwise LogOut is called.
                Settings.Default.URL = generalProjectProperties.EcUrlSelectedValue;
                Settings.Default.Username = generalProjectProperties.EcUsernameSelectedValue;
                Settings.Default.Password = string.Empty;
                var generateKey = new ECLoginForm { IsECProjectOperation = true };
                generateKey.ECProjectRelatedChanges();
                generateKey.ShowDialog(mainForm);
                generateKey.Dispose();
                mainForm.Activate();
                if (generateKey.AllowECProjectOperation)
                {
                    fastReporterHaServices.GetService<ElvoNixServices>().DownLoadECProjectFiles();
                    fastReporterHaServices.GetService<ElvoNixServices>().CheckOutECProjectFiles();
                }
                else
                {
                    fastReporterHaServices.GetService<IElvoNixServices>().LogOut(true);
                }
            }
            else
            {
                //services start at the FR start-up so logout call.
                var authService = new FastReporter.ElvoNix.Services.AuthenticationService();
                authService.Logout();
            }

            // Telemetry goes through the ProjectHandler registered in the container rather than
            // through this instance.
            FastReporterHaServices.CreateInstance().GetService<ProjectHandler>().ProjectOperationsTelemetryForOpenFiles("Open Project");
        }

        private void CheckIfRefFilePresent(string projectPath)
        {
            // Reads the file name stored in the ReferanceFile node and, if that file is open,
            // marks it as the reference file. The project file is read from disk once more for
            // this.
            var doc = new XmlDocument();
            doc.Load(projectPath);

            XmlNode refFileNode = doc.DocumentElement.SelectSingleNode("ReferanceFile");
            ITestFile refTestFile = null;
            if (refFileNode != null)
            {
                DataPool.OpenedFileList.TryGetValue(refFileNode.InnerText, out refTestFile);
            }
            if (refTestFile != null)
            {
                List<ITestFile> refFile = new List<ITestFile>();
                refFile.Add(refTestFile);
                fastReporterHaServices.GetService<FilesWindow>().SetSelectedFileAsReferenceFile(refFile);
            }
        }

        private void SetMainformText(string projectPath)
        {
            // Shows the given path, or the Untitled text, in the main window title through
            // ViewController.
            viewController.SetMainFormText(projectPath);
        }

        private void LoadFilesFromProject(string projectPath, XmlDocument projectdoc)
        {
            // Collects the File entries of the Files node as path plus measurement direction, then
            // opens them all with one FileManager.OpenFiles call. That call also happens, with an
            // empty list, when the node is missing.
            var fileList = new Dictionary<string, MeasurementDirection>();
            XmlNode files = projectdoc.DocumentElement.SelectSingleNode("Files");
            if (files != null)
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                if (files.ChildNodes.Count != 0)
                {
                    foreach (XmlNode file in files.ChildNodes)
                    {
                        if (file.Name == "File")
                        {
                            string fileName = string.Empty;
                            MeasurementDirection measureDirection = MeasurementDirection.None;
                            foreach (XmlNode fileInnerNode in file.ChildNodes)
                            {
                                if (fileInnerNode.Name == "FileName")
                                {
                                    fileName = fileInnerNode.InnerText;
                                    // A bare file name is resolved against the project's folder.
                                    // With the project at D:\Tests\site.prj, 'span1.sor' becomes
                                    // D:\Tests\span1.sor.
                                    if (Path.GetDirectoryName(fileName) == string.Empty)
                                    {
                                        fileName = Path.GetDirectoryName(projectPath) + "\\" + fileName;
                                    }
                                }
                                if (fileInnerNode.Name == "Direction")
                                {
                                    // If several Direction children exist, the last one wins. A
                                    // missing one leaves None.
                                    measureDirection = GetMeasurementDirection(fileInnerNode.InnerText);
                                }
                            }
                            // A path listed twice makes Dictionary.Add throw ArgumentException.
                            fileList.Add(fileName, measureDirection);
                        }
                    }
                }
            }
            fileManager.OpenFiles(fileList);
        }

        private void LoadMeasurementsFromProject(XmlDocument projectdoc)
        {
            // Rebuilds the measurements window from Measurements/Hashkeys. The first child of each
            // entry is the full file name and the second is the measurement id, and the pair is
            // looked up in DataPool.MeasurementHashTable.
            XmlNode measurements = projectdoc.DocumentElement.SelectSingleNode("Measurements");
            List<IMeasurement> measurementColllection = new List<IMeasurement>();
            if (measurements != null)
            {
                if (measurements.ChildNodes.Count != 0)
                {
                    foreach (XmlNode measurement in measurements.ChildNodes)
                    {
                        if (measurement.Name == "Hashkeys" && measurement.ChildNodes.Count != 0)
                        {
                            foreach (XmlNode hashkeys in measurement.ChildNodes)
                            {
                                // Entries with fewer than two children are skipped. A non-numeric
                                // id makes Convert.ToInt32 throw FormatException.
                                if (hashkeys.ChildNodes.Count > 1)
                                {
                                    string fileName = hashkeys.ChildNodes[0].InnerText;
                                    int measurementId = Convert.ToInt32(hashkeys.ChildNodes[1].InnerText);
                                    HashKey tempHashKey = new HashKey(fileName, measurementId);
                                    DataRow measurementDataRow = null;

                                    DataPool.MeasurementHashTable.TryGetValue(tempHashKey, out measurementDataRow);
                                    // A measurement whose file is not open is not found and is
                                    // left out without notice.
                                    if (measurementDataRow != null)
                                    {
                                        IMeasurement measurementObj = (IMeasurement)measurementDataRow["MeasurementColumn"];

                                        measurementColllection.Add(measurementObj);
                                    }
                                }
                            }
                        }
                    }
                }
                // The window is refreshed only when at least one measurement was found.
                if (measurementColllection.Count > 0)
                {
                    fastReporterHaServices.GetService<MeasurementsWindow>().RefreshMeasurementWindow(measurementColllection);
                }
            }
        }

        private MeasurementDirection GetMeasurementDirection(string str)
        {
            MeasurementDirection measureDirection = MeasurementDirection.None;
            // Compares the stored text with the enum's names exactly, case included. Text that
            // matches no name gives None.
            string[] directions = Enum.GetNames(typeof(MeasurementDirection));

            for (int i = 0; i < directions.GetLength(0); i++)
            {
                if (directions[i] == str)
                {
                    measureDirection = (MeasurementDirection)i;
                }
            }
            return measureDirection;
        }

        /// <summary>
        /// Method to call AddProjectToMruProjectList when project added to MRU list
        /// </summary>
        private void AddToMruManager()
        {
            // Adds the current ProjectPath to the recent projects. OpenProject also passes the
            // same path to AddProjectToMruManager.
            fastReporterHaServices.GetService<MruManager>().AddProjectToMruProjectList(ProjectPath);
        }

        public void AddFileToMruManager(List<string> fileList)
        {
            fastReporterHaServices.GetService<MruManager>().AddFileToMruFileList(fileList);
        }

        public void AddProjectToMruManager(string projectPath)
        {
            fastReporterHaServices.GetService<MruManager>().AddProjectToMruProjectList(projectPath);
        }

        public void AddLocationToMruManager(string locationPath)
        {
            fastReporterHaServices.GetService<MruManager>().AddLocationToMruLocationList(locationPath);
        }

        #endregion OpenProject Function

        #region NEwProject Function

        public void NewProject()
        {
            // Lets the user pick a template, closes the current project and builds untitled
            // settings from that template. It then runs the same auto refresh and sign-in steps as
            // OpenProject.
            var featureController = FastReporterHaServices.CreateInstance().GetService<FeatureController>();
            // Outside Mode 1, only the activate-features dialog is shown, and the return skips
            // auto refresh and sign-in.
            if (featureController.Mode == 1)
            {
                if (mainForm.Validate())
                {
                    TemplateList activateReportDialog = new TemplateList();
                    activateReportDialog.ShowDialog(FastReporterHaServices.CreateInstance().GetService<MainForm>());
                    if (activateReportDialog.DialogResult == DialogResult.OK)
                    {
                        if (FastReporterHaServices.CreateInstance().GetService<FeatureController>().SupportProject)
                        {
                            if (CloseProject(true))
                            {
                                // With no template chosen, the previous settings stay loaded, but
                                // the project is still marked unmodified.
                                if (TemplateList.TemplateName != string.Empty)
                                {
                                    // Cleared first, so ReadGeneralSettings records the
                                    // application's default template as TemplateFile.
                                    ProjectPath = string.Empty;
                                    CreateProjectSettings(TemplateList.TemplateName);
                                }
                                IsProjectModified = false;
                                FastReporterHaServices.CreateInstance().GetService<GraphForm>().ManageWebPageDisplay();
                                viewController.UpdateMenuItems();
                            }
                        }
                    }
                }
            }
            else
            {
                var msgDialog = new ActivateFeaturesMessageDialog(featureController.IstrialExpired);
                msgDialog.ShowMessage();
                return;
            }
            FastReporterHaServices.CreateInstance().GetService<MainForm>();
            this.mainForm.LoadFilesFromAutoRefreshFolder(false);

            var iOLMOption = FastReporterHaServices.CreateInstance().GetService<IOptionServices>().GetOption("FR2-FC");
            // Whenever the FR2-FC option exists and is not activated, the activation dialog is
            // shown and no sign-in is attempted, whether or not the template uses ElvoNix.
            if (iOLMOption != null && !iOLMOption.IsOptionActivated)
            {
                ActivateFeaturesMessageDialog objdialog = new ActivateFeaturesMessageDialog(FastReporterHaServices.CreateInstance().GetService<FeatureController>().IstrialExpired);
                objdialog.ShowMessage();
            }
            else
            {
                // Signs in with the template's remembered credentials when automatic login is on.
                // Otherwise Logout is called.
                if (Settings.Default.ECAutomaticLogin && generalProjectProperties.EcRememberCredentialsSelectedValue)
                {
                    var password = CipherUtility.Decrypt<TripleDESCryptoServiceProvider>(generalProjectProperties.EcPasswordSelectedValue, "password", "salt");
                    Elvonixutilities.LogInElvoNix(generalProjectProperties.EcUsernameSelectedValue, password, generalProjectProperties.EcUrlSelectedValue, FastReporterHaServices.CreateInstance().GetService<MainForm>(), out var loginResult);
                }
                else
                {
                    //services start at the FR start-up so logout call.
                    var authService = new FastReporter.ElvoNix.Services.AuthenticationService();
                    authService.Logout();
                }
            }
        }

        #endregion NEwProject Function

        internal void InitFactoryDefaultTemplateXmlDocument()
        {
            // Loads the factory default template that every section reader falls back on. It has
            // to run before CreateProjectSettings, since those readers dereference its
            // DocumentElement.
            FactoryDefaultProjectTemplate = FastReporterHaServices.CreateInstance().GetService<IApplicationSetting>().GetProjectTemplate(FastReporterHaServices.CreateInstance().GetService<IApplicationSetting>().FactoryDefaultTemplate);
        }

        private void ReadDisplayProjectTemplateFilenameSettings(XmlNode parentNode)
        {
            // The project's node is preferred, then the factory template's. If neither has the
            // node, or the node has no attributes, both values become false.
            XmlNode checkboxDisplayProjectNameInTopLeftCorner = parentNode.SelectSingleNode("DisplayProjectTemplateFilename") ?? FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("General").SelectSingleNode("DisplayProjectTemplateFilename");

            if (checkboxDisplayProjectNameInTopLeftCorner != null && checkboxDisplayProjectNameInTopLeftCorner.Attributes.Count > 0)
            {
                generalProjectProperties.DisplayProjectTemplateFilenameSelectedValue = bool.Parse(checkboxDisplayProjectNameInTopLeftCorner.Attributes["SelectedValue"].Value);

                generalProjectProperties.DisplayProjectTemplateFilenameDefaultValue = bool.Parse(checkboxDisplayProjectNameInTopLeftCorner.Attributes["DefaultValue"].Value);
            }
            else
            {
                generalProjectProperties.DisplayProjectTemplateFilenameSelectedValue = false;

                generalProjectProperties.DisplayProjectTemplateFilenameDefaultValue = false;
            }
        }

        #region ReadMatchingSettings Function

        private void ReadMatchingSettings()
        {
            // With a project document loaded, only its own FileMatching node is used. The factory
            // template's FileMatching is read here only when no document is loaded.
            XmlNode matchingSettingNode = projectProperties.DocumentElement is { } ? projectProperties.DocumentElement.SelectSingleNode("FileMatching") : FactoryDefaultProjectTemplate?.DocumentElement?.SelectSingleNode("FileMatching");

            if (matchingSettingNode != null)
            {
                List<XmlNode> ccc = matchingSettingNode.ChildNodes.Cast<XmlNode>().ToList();

                XmlNode autoFileMatchingNode = ccc.Find(n => n.Name == "AutoFileMatchingRule");
                // The selected rule comes from the project, and the default rule is then read from
                // the factory template.
                InitAutoFileMatchingProperty(autoFileMatchingNode);
                GetAutoFileMatchingDefaultValue();

                XmlNode fileMatchingIdentifiersNode = ccc.Find(n => n.Name == "FileMatchingIdentifiers");
                // A missing FileMatchingIdentifiers node still clears the list and refills it with
                // the ten built-in identifiers.
                ReadFileMatchingSettings(fileMatchingIdentifiersNode);

                XmlNode ignoredExpressionsNode = ccc.Find(n => n.Name == "IgnoredExpressions");
                ReadIgnoredExpressionsList(ignoredExpressionsNode);
            }
            else
            {
                //OTDR settings are defined in OTDR config node before FR2.1 release
                //Now OTDR settings are moved to FileMatching node added in FR2.1 release.
                //Earlier OTDR setting node contain autoMatch setting, FilematchIdentifiers and the Settings for ignoredExpressions

                var matchingSettingNodeOTDR = projectProperties.DocumentElement?.SelectSingleNode("OTDR") ?? FactoryDefaultProjectTemplate?.DocumentElement?.SelectSingleNode("OTDR");

                // If neither document has an OTDR node, the rule, the identifiers, the ignored
                // expressions and their defaults are all left unchanged.
                if (matchingSettingNodeOTDR == null)
                    return;
                var fileMatchingSettingNodeOtdr = matchingSettingNodeOTDR.SelectSingleNode("FileMatching") ?? FactoryDefaultProjectTemplate?.DocumentElement?.SelectSingleNode("OTDR")?.SelectSingleNode("FileMatching");

                if (fileMatchingSettingNodeOtdr == null)
                    return;
                // This older layout has no identifier list, so matchingService keeps whatever
                // identifiers it already held.
                XmlNode autoFileMatchingNode = fileMatchingSettingNodeOtdr.SelectSingleNode("AutoFileMatchingRule") ?? FactoryDefaultProjectTemplate?.DocumentElement?.SelectSingleNode("OTDR")?.SelectSingleNode("FileMatching")?.SelectSingleNode("AutoFileMatchingRule");

                if (autoFileMatchingNode != null)
                {
                    InitAutoFileMatchingProperty(autoFileMatchingNode);
                }

                GetAutoFileMatchingDefaultValue();

                XmlNode ignoredExpressionsNode = fileMatchingSettingNodeOtdr.SelectSingleNode("IgnoredExpressions") ?? FactoryDefaultProjectTemplate?.DocumentElement?.SelectSingleNode("OTDR")?.SelectSingleNode("FileMatching")?.SelectSingleNode("IgnoredExpressions");

                if (ignoredExpressionsNode != null)
                {
                    ReadIgnoredExpressionsList(ignoredExpressionsNode);
                }
            }

            // Default ignored expressions always come from the factory template's FileMatching
            // node.
            GetIgnoredExpressionDefaultValue();
        }

        private void GetIgnoredExpressionDefaultValue()
        {
            // Reads the default ignored expressions from the factory template. If that node is
            // missing, the default list is left as it was.
            XmlNode ignoredExpressionsNode = FactoryDefaultProjectTemplate?.DocumentElement?.SelectSingleNode("FileMatching")?.SelectSingleNode("IgnoredExpressions");
            if (ignoredExpressionsNode != null)
            {
                ReadIgnoredExpressionsDefaultList(ignoredExpressionsNode);
            }
            else
            {
                ignoredExpressionsNode = FactoryDefaultProjectTemplate?.DocumentElement?.SelectSingleNode("FileMatching")?.SelectSingleNode("IgnoredExpressions");
                if (ignoredExpressionsNode != null)
                {
                    ReadIgnoredExpressionsDefaultList(ignoredExpressionsNode);
                }
            }
        }

        #region AutoFileMatching Support

        private void GetAutoFileMatchingDefaultValue()
        {
            // Reads the default matching rule from the factory template. If that node is missing,
            // MatchingRuleDefaultValue is left unchanged.
            var autoFileMatchingNode = FactoryDefaultProjectTemplate.DocumentElement?.SelectSingleNode("FileMatching")?.SelectSingleNode("AutoFileMatchingRule");

            if (autoFileMatchingNode != null)
            {
                InitAutoFileMatchingPropertyDefault(autoFileMatchingNode);
            }
            else
            {
                autoFileMatchingNode = FactoryDefaultProjectTemplate?.DocumentElement?.SelectSingleNode("FileMatching")?.SelectSingleNode("AutoFileMatchingRule");
                if (autoFileMatchingNode != null)
                {
                    InitAutoFileMatchingPropertyDefault(autoFileMatchingNode);
                }
            }
        }

        /// <summary>
        /// Initializes the automatic file matching property.
        /// </summary>
        /// <param name="autoFileMatchingNode">The automatic file matching node.</param>
        private void InitAutoFileMatchingProperty(XmlNode autoFileMatchingNode)
        {
            if (autoFileMatchingNode == null)
                return;

            // A null node leaves MatchingRule unchanged, and text that does not parse is treated
            // as 0.
            if (!int.TryParse(autoFileMatchingNode.InnerText.Trim(), out int autoFileMatchingValue))
                autoFileMatchingValue = 0;

            BuildAutoFileMatching(autoFileMatchingValue);
        }

        private void BuildAutoFileMatching(int autoFileMatchingValue)
        {
            // Example: '0' gives ByInformationPresentInFile and '1' gives ByFileName. '2', or any
            // other number, gives None, the same value FindManualMatching reports as manual
            // matching.
            generalProjectProperties.MatchingRule = autoFileMatchingValue switch
            {
                0 => FileMatchingRule.ByInformationPresentInFile,
                1 => FileMatchingRule.ByFileName,
                _ => FileMatchingRule.None
            };
        }

        /// <summary>
        /// Initializes the automatic file matching property for default.
        /// </summary>
        /// <param name="autoFileMatchingNode">The automatic file matching node.</param>
        private void InitAutoFileMatchingPropertyDefault(XmlNode autoFileMatchingNode)
        {
            if (autoFileMatchingNode == null)
                return;


            // Same parsing as InitAutoFileMatchingProperty, but the result goes to the default
            // rule.
            if (!int.TryParse(autoFileMatchingNode.InnerText.Trim(), out int autoFileMatchingValue))
                autoFileMatchingValue = 0;


            BuildAutoFileMatchingDefault(autoFileMatchingValue);
        }

        private void BuildAutoFileMatchingDefault(int autoFileMatchingValue)
        {
            generalProjectProperties.MatchingRuleDefaultValue = autoFileMatchingValue switch
            {
                0 => FileMatchingRule.ByInformationPresentInFile,
                1 => FileMatchingRule.ByFileName,
                _ => FileMatchingRule.None
            };
        }

        #endregion AutoFileMatching Support

        private void ReadFileMatchingSettings(XmlNode identifiersNode)
        {
            // Replaces the matching service's identifier list in place. Each child becomes a
            // MatchingIdentifier named after the node, carrying its Caption, a display name from
            // GetChildNodeName or the caption for custom identifiers, and the DefaultSelected,
            // Selected and IsCustomIdentifier flags.
            List<MatchingIdentifier> fileMatchingIdentifiers = matchingService.MatchingIdentifiers;
            fileMatchingIdentifiers.Clear();

            if (identifiersNode != null && identifiersNode.HasChildNodes)
            {
                foreach (XmlNode node in identifiersNode.ChildNodes)
                {
                    // For nodes without an attribute collection, such as comments or text, the ?.
                    // chain yields null, which Convert turns into an empty caption and false
                    // flags.
                    string caption = Convert.ToString(node.Attributes?["Caption"].Value);
                    string innerNode = GetChildNodeName(node.Name);
                    if (string.IsNullOrEmpty(innerNode))
                        innerNode = caption;

                    fileMatchingIdentifiers.Add(new MatchingIdentifier(node.Name, caption, innerNode, Convert.ToBoolean(node.Attributes?["DefaultSelected"].Value), Convert.ToBoolean(node.Attributes?["Selected"].Value), Convert.ToBoolean(node.Attributes?["IsCustomIdentifier"].Value)));
                }
            }
            else
            {
                FillFileMatchingListManually();
            }
        }

        private void ReadIgnoredExpressionsList(XmlNode expressionNode)
        {
            // Clearing first means a null node leaves the list empty. Each child's trimmed text
            // becomes one entry, and repeated text is kept.
            generalProjectProperties.IgnoredExpressions.Clear();
            if (expressionNode == null) return;

            foreach (XmlNode node in expressionNode.ChildNodes)
            {
                generalProjectProperties.IgnoredExpressions.Add(node.InnerText.Trim());
            }
        }

        private void ReadIgnoredExpressionsDefaultList(XmlNode expressionNode)
        {
            // Same rules for the default list read from the factory template.
            generalProjectProperties.IgnoredExpressionsDefaultValue.Clear();
            if (expressionNode == null) return;

            foreach (XmlNode node in expressionNode.ChildNodes)
            {
                generalProjectProperties.IgnoredExpressionsDefaultValue.Add(node.InnerText.Trim());
            }
        }

        #endregion ReadMatchingSettings Function

        #region MeasurementWindowSettingsSupport Function

        private void ReadMeasurementWindowSettings()
        {
            // Rebuilds the static MeasurementsWindowSettings.FilterWiseColumnInfo and clears it up
            // front, so no column setup from the previous project survives.
            MeasurementsWindowSettings.FilterWiseColumnInfo.Clear();
            XmlNode measurementWindowNode;
            if (projectProperties.DocumentElement is not null)
            {
                // The loaded document's node is used when a document exists, and the factory
                // template's node otherwise.
                measurementWindowNode = projectProperties.DocumentElement.SelectSingleNode("MeasurementsWindowSettings");
            }
            else
            {
                measurementWindowNode = FactoryDefaultProjectTemplate.DocumentElement.SelectSingleNode("MeasurementsWindowSettings");
            }

            if (measurementWindowNode != null)
            {
                var measureSettingsNodes = measurementWindowNode.ChildNodes.Cast<XmlNode>().ToList();

                // Only the Filters child is read. Any other child of the node is ignored.
                XmlNode filterNode = measureSettingsNodes.Find(n => n.Name == "Filters");
                ReadFilterNodeSettings(filterNode);
            }
            else
            {
                // This path replaces the dictionary object itself, while ReadFilterNodeSettings
                // fills the existing one in place.
                FillMeasurementsWindowSettingsManually();
            }
        }

        private void ReadFilterNodeSettings(XmlNode measureSettingsNode)
        {
            // Works on the shared dictionary in place. The steps are: read the saved filters, add
            // any missing ones from the defaults, and make sure every filter has a FileName
            // column.
            Dictionary<FilterConfiguration, List<ColumnConfiguration>>  filterWiseColumnInformation = MeasurementsWindowSettings.FilterWiseColumnInfo;
            filterWiseColumnInformation.Clear();
            List<XmlNode> filterNodes = measureSettingsNode.ChildNodes.Cast<XmlNode>().ToList();
            List<XmlNode> nodesWithValue = [];
            Dictionary<string, List<ColumnConfiguration>> defaultConfigurationDictionary = GetDefaultConfigurationList();

            foreach (XmlNode filterNode in filterNodes)
            {
                nodesWithValue.Add(filterNode);
            }

            // Application-level column setups, keyed by filter name.
            Dictionary<string, List<ColumnConfiguration>> measurementWindowContextMenu = fastReporterHaServices.GetService<ApplicationSetting>().MeasurementWindowContextMenuDictionary;

            if (nodesWithValue.Count > 0)
            {
                foreach (var node in nodesWithValue)
                {
                    // Filters without column children are skipped here and receive their defaults
                    // in the next loop.
                    if (node is not null && node.HasChildNodes)
                    {
                        FilterConfiguration key = new FilterConfiguration(node.Name);
                        List<ColumnConfiguration> columnConfigurationValues = [];
                        // An untitled project (empty ProjectPath) uses the application-level setup
                        // for the filter when one exists. Otherwise the columns are read from the
                        // node.
                        if (measurementWindowContextMenu.ContainsKey(node.Name) && string.IsNullOrEmpty(ProjectPath))
                        {
                            columnConfigurationValues = measurementWindowContextMenu[node.Name];
                        }
                        else
                        {
                            foreach (XmlNode columnNode in node.ChildNodes)
                            {
                                // Every column node has to carry all seven attributes. Convert
                                // throws on text that is not numeric or boolean.
                                bool defaultSelected = Convert.ToBoolean(columnNode.Attributes["DefaultSelected"].Value);
                                bool selected = Convert.ToBoolean(columnNode.Attributes["Selected"].Value);
                                int defaultOrder = Convert.ToInt32(columnNode.Attributes["DefaultOrder"].Value);
                                int order = Convert.ToInt32(columnNode.Attributes["Order"].Value);
                                int defaultWidth = Convert.ToInt32(columnNode.Attributes["DefaultWidth"].Value);
                                int width = Convert.ToInt32(columnNode.Attributes["Width"].Value);
                                bool isMultiColumn = Convert.ToBoolean(columnNode.Attributes["IsMultiColumn"].Value);
                                columnConfigurationValues.Add(new ColumnConfiguration(columnNode.Name, defaultSelected, selected, defaultWidth, width, defaultOrder, order, isMultiColumn));
                            }

                            // Each saved filter name must exist in the defaults dictionary, or the
                            // indexer throws KeyNotFoundException.
                            List<ColumnConfiguration> columnConfigurationOnPresettings = defaultConfigurationDictionary[key.Name];

                            // A saved list with fewer columns than the defaults is replaced as a
                            // whole. Example: an OTDR filter saved with 10 columns falls back to
                            // the 17 default OTDR columns, discarding the saved widths and order.
                            if (columnConfigurationValues.Count < columnConfigurationOnPresettings.Count)
                            {
                                columnConfigurationValues = columnConfigurationOnPresettings;
                            }
                        }

                        filterWiseColumnInformation.Add(key, columnConfigurationValues);
                    }
                }
            }
            //It is for 4.34 migration support.. as filename column was not there in the earlier version of FR, hence we are adding the default value of filename column.. 
            foreach (var filterKey in defaultConfigurationDictionary.Keys)
            {
                // A filter that is in the defaults but absent from the file, or skipped above,
                // gets its own fresh default column list.
                if (!filterWiseColumnInformation.Keys.Any(a => a.Name == filterKey))
                {
                    var newFilterConfiguration = new FilterConfiguration(filterKey);
                    List<ColumnConfiguration> defaultConfigurationList = GetDefaultConfigurationList(filterKey);
                    filterWiseColumnInformation.Add(newFilterConfiguration, defaultConfigurationList);
                }
            }

            foreach (var item in filterWiseColumnInformation)
            {
                bool isFilenameColumnPresent = false;
                foreach (ColumnConfiguration column in item.Value)
                {
                    if (column.Name == "FileName")
                    {
                        isFilenameColumnPresent = true;

                    }
                }
                if (!isFilenameColumnPresent)
                {
                    // The FileName column is appended after the existing ones. A Certification
                    // list of five columns gets FileName with order 6, hidden, with default width
                    // 150 and width 86.
                    int columnOrder = item.Value.Count + 1;
                    ColumnConfiguration fileNameColumnConfig = new ColumnConfiguration("FileName", false, false, 150, 86, columnOrder, columnOrder);
                    if (!item.Value.Contains(fileNameColumnConfig))
                    {
                        item.Value.Add(fileNameColumnConfig);
                    }
                }
            }
        }

        private List<ColumnConfiguration> GetDefaultConfigurationList(string filterName)
        {
            // Returns a fresh default column list for one filter name. iOLM, OTDR_TRCx and OFM
            // share the iOLM layout, and an unknown name gives an empty list.
            List<ColumnConfiguration> columnConfigSettings = [];
            if (filterName == "iOLTS")
            {
                columnConfigSettings = GetOltsColumnConfigurationList();
            }
            else if (filterName == "OTDR")
            {
                columnConfigSettings = GetOtdrColumnConfigurationList();
            }
            else if (filterName == "iOLM" || filterName == "OTDR_TRCx")
            {
                columnConfigSettings = GetiOlmColumnConfigurationList();
            }
            else if (filterName == "Olts_ORL")
            {
                columnConfigSettings = GetOltsOrlColumnConfigurationList();
            }
            else if (filterName == "Certification")
            {
                columnConfigSettings = GetCertificationColumnConfigurationList();
            }
            else if (filterName == "OFM")
            {
                columnConfigSettings = GetiOlmColumnConfigurationList();
            }
            return columnConfigSettings;
        }

        private Dictionary<string, List<ColumnConfiguration>> GetDefaultConfigurationList()
        {
            // The same mapping, as a dictionary of fresh lists for the seven known filters. It is
            // used to check saved column counts and to add missing filters.
            return new Dictionary<string, List<ColumnConfiguration>>()
            {
                {"iOLTS", GetOltsColumnConfigurationList()},
                {"OTDR", GetOtdrColumnConfigurationList()},
                {"OTDR_TRCx", GetiOlmColumnConfigurationList()},
                {"iOLM", GetiOlmColumnConfigurationList()},
                {"Olts_ORL", GetOltsOrlColumnConfigurationList()},
                {"Certification", GetCertificationColumnConfigurationList()},
                {"OFM",GetiOlmColumnConfigurationList()},
            };
        }

        private void FillMeasurementsWindowSettingsManually()
        {
            // Installs the built-in filters when the document has no MeasurementsWindowSettings
            // node.
            MeasurementsWindowSettings.FilterWiseColumnInfo = GetDefaultMeasurmentWindowFilter();
        }

        private Dictionary<FilterConfiguration, List<ColumnConfiguration>> GetDefaultMeasurmentWindowFilter()
        {
            // Builds the default filters for OTDR, OTDR_TRCx, iOLM, iOLTS, Olts_ORL and OFM. Each
            // gets its own newly created list, so a later change to one filter's columns does not
            // affect another.
            Dictionary<FilterConfiguration, List<ColumnConfiguration>> filterWiseColumnInformation = new Dictionary<FilterConfiguration, List<ColumnConfiguration>>();

            FilterConfiguration otdrKey = new FilterConfiguration("OTDR");
            List<ColumnConfiguration> otdrColumnConfigSettings = GetOtdrColumnConfigurationList();

            FilterConfiguration iOlmTrcKey = new FilterConfiguration("OTDR_TRCx");
            List<ColumnConfiguration> iOlmTrcColumnConfigSettings = GetiOlmColumnConfigurationList();

            FilterConfiguration iOlmKey = new FilterConfiguration("iOLM");
            List<ColumnConfiguration> iOlmColumnConfigSettings = GetiOlmColumnConfigurationList();

            FilterConfiguration iOltsKey = new FilterConfiguration("iOLTS");
            List<ColumnConfiguration> iOltsColumnConfigSettings = GetOltsColumnConfigurationList();

            FilterConfiguration oltsOrlKey = new FilterConfiguration("Olts_ORL");
            List<ColumnConfiguration> oltsOrlColumnConfigSettings = GetOltsOrlColumnConfigurationList();

            FilterConfiguration iOFKey = new FilterConfiguration("OFM");
            List<ColumnConfiguration> iOFmColumnConfigSettings = GetiOlmColumnConfigurationList();

            filterWiseColumnInformation.Add(otdrKey, otdrColumnConfigSettings);
            filterWiseColumnInformation.Add(iOlmTrcKey, iOlmTrcColumnConfigSettings);
            filterWiseColumnInformation.Add(iOlmKey, iOlmColumnConfigSettings);
            filterWiseColumnInformation.Add(iOltsKey, iOltsColumnConfigSettings);
            filterWiseColumnInformation.Add(oltsOrlKey, oltsOrlColumnConfigSettings);
            filterWiseColumnInformation.Add(iOFKey, iOFmColumnConfigSettings);

            return filterWiseColumnInformation;
        }

        #region Column Configuration Support

        //Note: Value pair of Defaultwidth & width < ; > DefaultOrder & Order
        private List<ColumnConfiguration> GetOtdrColumnConfigurationList()
        {
            // Each entry gives name, default selected, selected, default width, width, default
            // order and order. For example, Span_Length is shown by default with width 83 in sixth
            // place, and FileName is hidden with default width 150 and width 86.
            return [
                new ColumnConfiguration("Status",true,true,27,27,1,1),
                new ColumnConfiguration("Identifiers",true,true,60,60,2,2),
                new ColumnConfiguration("Type",true,true,80,80,3,3),
                new ColumnConfiguration("DWDMChannelName",false,false,160,160,4,4),
                new ColumnConfiguration("Direction",true,true,60,60,5,5),
                new ColumnConfiguration("Span_Length",true,true,83,83,6,6),
                new ColumnConfiguration("Span_Loss",true,true,70,70,7,7),
                new ColumnConfiguration("Span_ORL",true,true,69,69,8,8),
                new ColumnConfiguration("Events_Count",true,true,86,86,9,9),
                new ColumnConfiguration("TestDateTime",true,true,150,150,10,10),
                new ColumnConfiguration("FileName",false,false,150,86,11,11),
                new ColumnConfiguration("MinSpliceLoss",false,false,86,86,12,12),
                new ColumnConfiguration("MaxSpliceLoss",false,false,88,88,13,13),
                new ColumnConfiguration("MinConnectorLoss",false,false,108,108,14,14),
                new ColumnConfiguration("MaxConnectorLoss",false,false,110,110,15,15),
                new ColumnConfiguration("MinConnectorReflectance",false,false,143,143,16,16),
                new ColumnConfiguration("MaxConnectorReflectance",false,false,145,145,17,17),
            ];
        }

        private List<ColumnConfiguration> GetiOlmColumnConfigurationList()
        {
            // Shared by iOLM, OTDR_TRCx and OFM. LinkLoss, LinkOrl and power pass isMultiColumn as
            // true, and the other columns omit that argument.
            return [
                new ColumnConfiguration("Status",true,true,27,27,1,1),
                new ColumnConfiguration("Identifiers",true,true,60,60,2,2),
                new ColumnConfiguration("Type",true,true,60,60,3,3),
                new ColumnConfiguration("DWDMChannelName",false,false,160,160,4,4),
                new ColumnConfiguration("FTTx",false,false,40,40,5,5),
                new ColumnConfiguration("Direction",true,true,60,60,6,6),
                new ColumnConfiguration("LinkLoss",true,true,83,83,7,7,isMultiColumn:true),
                new ColumnConfiguration("LinkOrl",true,true,70,70,8,8,isMultiColumn:true),
                new ColumnConfiguration("LinkLength",true,true,69,69,9,9),
                new ColumnConfiguration("power",true,true,69,69,10,10,isMultiColumn:true),
                new ColumnConfiguration("TestDateTime",true,true,150,150,11,11),
                new ColumnConfiguration("FileName",false,false,150,150,12,12),
                new ColumnConfiguration("ConfigurationCertificationName",false,false,150,150,11,11),
                new ColumnConfiguration("ElementsCount",false,false,86,86,12,12),
                new ColumnConfiguration("MinSpliceLoss",false,false,86,86,13,13),
                new ColumnConfiguration("MaxSpliceLoss",false,false,88,88,14,14),
                new ColumnConfiguration("MinConnectorLoss",false,false,108,108,15,15),
                new ColumnConfiguration("MaxConnectorLoss",false,false,110,110,16,16),
                new ColumnConfiguration("MinConnectorReflectance",false,false,143,143,17,17),
                new ColumnConfiguration("MaxConnectorReflectance",false,false,145,145,18,18),
                new ColumnConfiguration("MinSplitterLoss",false,false,108,108,19,19),
                new ColumnConfiguration("MaxSplitterLoss",false,false,110,110,20,20),
                new ColumnConfiguration("MinSplitterReflectance",false,false,143,143,21,21),
                new ColumnConfiguration("MaxSplitterReflectance",false,false,145,145,22,22),
            ];
        }

        private List<ColumnConfiguration> GetOltsColumnConfigurationList()
        {
            // iOLTS layout: Loss, Average and Worst are multi-column, and Diagnostics and FileName
            // start hidden.
            return [
                new ColumnConfiguration("Status",true,true,27,27,1,1),
                new ColumnConfiguration("Identifiers",true,true,60,60,2,2),
                new ColumnConfiguration("Type",true,true,60,60,3,3),
                new ColumnConfiguration("Diagnostics",false,false,70,70,4,4),
                new ColumnConfiguration("Direction",true,true,60,60,5,5),
                new ColumnConfiguration("Loss",true,true,83,83,6,6,isMultiColumn:true),
                new ColumnConfiguration("Average",true,true,83,83,7,7,isMultiColumn:true),
                new ColumnConfiguration("Worst",true,true,83,83,8,8,isMultiColumn:true),
                new ColumnConfiguration("Length",true,true,69,69,9,9),
                new ColumnConfiguration("TestDateTime",true,true,150,150,10,10),
                new ColumnConfiguration("FileName",false,false,150,150,11,11)
            ];
        }
        private List<ColumnConfiguration> GetOltsOrlColumnConfigurationList()
        {
            // Olts_ORL layout with seven columns, where only Orl is multi-column.
            return [
                new ColumnConfiguration("Status",true,true,27,27,1,1),
                new ColumnConfiguration("Identifiers",true,true,60,60,2,2),
                new ColumnConfiguration("Type",true,true,60,60,3,3),
                new ColumnConfiguration("Direction",true,true,60,60,4,4),
                new ColumnConfiguration("Orl",true,true,83,83,5,5,isMultiColumn:true),
                new ColumnConfiguration("TestDateTime",true,true,150,150,6,6),
                new ColumnConfiguration("FileName",false,false,150,150,7,7)
            ];
        }

        private List<ColumnConfiguration> GetCertificationColumnConfigurationList()
        {
            // The Certification layout has no FileName column, so ReadFilterNodeSettings appends
            // one whenever this list is used.
            return [
                new ColumnConfiguration("Status",true,true,27,27,1,1),
                new ColumnConfiguration("Identifiers",true,true,60,60,2,2),
                new ColumnConfiguration("Type",true,true,60,60,3,3),
                new ColumnConfiguration("Direction",true,true,60,60,4,4),
                new ColumnConfiguration("TestDateTime",true,true,150,150,6,6)
            ];
        }

        #endregion Column Configuration Support
        #endregion MeasurementWindowSettingsSupport Function
    }

    #endregion Class ProjectHandler
}
