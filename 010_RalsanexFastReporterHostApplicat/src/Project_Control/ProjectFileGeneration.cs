/*
 * Builds the XML document that is saved for a project or a project template. SaveTemplate is the
 * entry point. It loads a template into projectProperties and patches that document's General,
 * AutoRefresh, ElvoNix, measurements-window and OlmData sections with the shared general project
 * properties. It then rebuilds mainProjectDocument around a bare Project root and fills it with
 * the General copy, open files, measurement keys, plug sections, reference file, matching data and
 * newly built AutoRefresh, ElvoNix and measurements-window sections. Section lookups fall back to
 * the factory default template document, and DataPool, TemplateList and MeasurementsWindowSettings
 * are read at save time, so they must be current when SaveTemplate runs.
 */
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Contracts;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ElvoNix.Classes;
using Ralsanex.FastReporter.HostApplication.Dialogs;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System;
using System.Data;
using FastReporter.BL;
using FastReporter.BL.HelperClasses;
using FastReporter.BL.Repository;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.ElvoNix.Model;

namespace Ralsanex.FastReporter.HostApplication.Project_Control
{
    /// <summary>
    /// This class generates the Project file in the present version. 
    /// It generates a template file and project file
    /// </summary>
    internal sealed class ProjectFileGeneration
    {
        /// <summary>
        /// These collaborators are resolved once in the constructor and kept for the object's
        /// lifetime. generalProjectProperties and matchingService are read again on every write, so
        /// a save reflects their values at the moment of saving, not at construction.
        /// </summary>
        readonly IApplicationSetting applicationSetting;
        readonly ViewController viewController;
        readonly IMatchingService matchingService;
        readonly PluginManager pluginManager;
        readonly IGeneralProjectProperties generalProjectProperties;

        /// <summary>
        /// Constructor for ProjectFileGeneration Class
        /// </summary>
        internal ProjectFileGeneration()
        {
            // Dependencies come from the host service container rather than from constructor
            // arguments, so an instance uses whatever services that container returned when it was
            // built.
            var service = FastReporterHaServices.CreateInstance();

            applicationSetting = service.GetService<IApplicationSetting>();
            viewController = service.GetService<ViewController>();
            matchingService = service.GetService<IMatchingService>();
            pluginManager = service.GetService<PluginManager>();
            generalProjectProperties = service.GetService<IGeneralProjectProperties>();
        }

        #region Writing General console Data

        /// <summary>
        /// This method writes the general settings information into the project
        /// </summary>
        /// <param name="projectProperties">XmlDocument object having default Project properties</param>
        /// <param name="factorydefaultProjectTemplate">Xml document object having factory default project properties </param>
        private void WriteGeneralProjectSettings(XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            //select the General Settings node  
            var xGeneralNode = GetGeneralNode(projectProperties, factorydefaultProjectTemplate);

            // Returns without writing anything when GetGeneralNode finds no General node. The
            // factory default is consulted only when projectProperties has no root; a root that
            // merely lacks General yields null here.
            if (xGeneralNode == null)
            {
                return;
            }

            XmlNodeList xGeneralChildNodes = xGeneralNode.ChildNodes;

            if (xGeneralChildNodes != null)
            {
                // Only the first child of General is handed on. WriteGeneralSettings treats it as
                // the identification block and reaches the unit, inverted-matching and
                // display-name nodes through its following siblings, so the children of General
                // must stay in that order.
                var itemIndex = 0;
                WriteGeneralSettings(xGeneralChildNodes.Item(itemIndex++));
            }
        }

        /// <summary>
        /// Write olm data project settings 
        /// </summary>
        /// <param name="projectProperties">Xml Document object having default project properties </param>
        /// <param name="factorydefaultProjectTemplate">Xml document object having factory default project properties </param>
        private void WriteOlmDataProjectSettings(XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            XmlNode xOlmDataNode = GetOlmDataNode(projectProperties, factorydefaultProjectTemplate);

            // When there is no OlmData node to copy, projectProperties is left unchanged.
            if (xOlmDataNode == null)
            {
                return;
            }

            // The source node may belong to the factory default document, and a node cannot be
            // appended to a different document. So an element with the same name and namespace is
            // created in projectProperties, and the source's inner XML is copied into it. The copy
            // is added at the end of the root, in addition to any OlmData element already there.
            XmlNode xOlmDataChildNode = projectProperties.CreateNode(XmlNodeType.Element, xOlmDataNode.Name, xOlmDataNode.NamespaceURI);
            xOlmDataChildNode.InnerXml = xOlmDataNode.InnerXml;
            projectProperties.DocumentElement.AppendChild(xOlmDataChildNode);
        }

        /// <summary>
        /// This method writes the general settings information into the project from project properties into project file
        /// </summary>
        /// <param name="parentNode">Match General Props</param>
        private void WriteGeneralSettings(XmlNode parentNode)
        {
            XmlNodeList xGeneralIdentificationNodeList = parentNode.ChildNodes;

            if (xGeneralIdentificationNodeList == null)
            {
                return;
            }

            // Children are addressed by position, not by name: index 0 gets Title, 1 Author, 2
            // Company, 3 Customer and 4 the template file. XmlNodeList.Item returns null past the
            // end, so the identification block needs at least five children in exactly that order.
            var itemIndex = 0;

            xGeneralIdentificationNodeList.Item(itemIndex++).InnerText = generalProjectProperties.Title;

            xGeneralIdentificationNodeList.Item(itemIndex++).InnerText = generalProjectProperties.Author;

            xGeneralIdentificationNodeList.Item(itemIndex++).InnerText = generalProjectProperties.Company;

            xGeneralIdentificationNodeList.Item(itemIndex++).InnerText = generalProjectProperties.Customer;

            // Template path choice: an empty TemplateFile and a path not found on disk both fall
            // back to the factory default template. For example, a TemplateFile that points to a
            // deleted file writes the factory default path, not the stale one. A null value is not
            // equal to the empty string, but File.Exists returns false for null, so null also ends
            // in the fallback.
            if (generalProjectProperties.TemplateFile == string.Empty)
            {
                xGeneralIdentificationNodeList.Item(itemIndex++).InnerText = applicationSetting.FactoryDefaultTemplate;
            }
            else
            {
                if (File.Exists(generalProjectProperties.TemplateFile))
                {
                    xGeneralIdentificationNodeList.Item(itemIndex++).InnerText = generalProjectProperties.TemplateFile;
                }
                else
                {
                    xGeneralIdentificationNodeList.Item(itemIndex++).InnerText = applicationSetting.FactoryDefaultTemplate;
                }
            }

            // The unit node is the sibling directly after the identification block. The distance
            // text goes into its first child when it has children, otherwise into the unit node
            // itself.
            XmlNode xGeneralUnitNode = parentNode.NextSibling;

            if (xGeneralUnitNode != null)
            {
                XmlNodeList xGeneralUnitChildNodes = xGeneralUnitNode.ChildNodes;
                itemIndex = 0;

                if (xGeneralUnitChildNodes.Count > 0)
                {
                    xGeneralUnitChildNodes.Item(itemIndex++).InnerText = generalProjectProperties.Distance;
                }
                else
                {
                    //select default node and write innertext
                    xGeneralUnitNode.InnerText = generalProjectProperties.Distance;
                }
            }

            // The inverted-matching node is the next sibling after the unit node, and the
            // display-file-name node is the one after that. The null-conditional walk stops
            // quietly when the chain ends early, and each node is written only if it exists.
            XmlNode xInvertedMatching = xGeneralUnitNode?.NextSibling;

            if (xGeneralUnitNode != null && xInvertedMatching != null)
            {
                // The attribute indexer returns null for a missing attribute, so both nodes must
                // already carry their Selected or SelectedValue attribute.
                xInvertedMatching.Attributes["Selected"].Value = matchingService.InvertedMatchingSupport.ToString();
            }

            XmlNode xDisplayProjectFileName = xInvertedMatching?.NextSibling;

            if (xGeneralUnitNode != null && xDisplayProjectFileName != null)
            {
                xDisplayProjectFileName.Attributes["SelectedValue"].Value = generalProjectProperties.DisplayProjectTemplateFilenameSelectedValue.ToString();
            }
        }

        /// <summary>
        /// This method returns the General Node present in the Project properties xml or from the factory default project properties xml
        /// </summary>
        /// <param name="projectProperties">Xml document object having project properties </param>
        /// <param name="factorydefaultProjectTemplate">Xml document object having default project properties </param>
        /// <returns>XmlNode object</returns>
        private XmlNode GetGeneralNode(XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            XmlNode xGeneralNode = null;

            // Falls back to the factory default only when projectProperties has no root element at
            // all. In that case the factory default document must itself have a root, because its
            // DocumentElement is dereferenced directly.
            if (projectProperties.DocumentElement != null)
            {
                xGeneralNode = projectProperties.DocumentElement.SelectSingleNode("General");
            }
            else
            {
                xGeneralNode = factorydefaultProjectTemplate.DocumentElement.SelectSingleNode("General");
            }

            return xGeneralNode;
        }

        /// <summary>
        /// This method returns the ole data Node present in the Project properties xml or from the factory default project properties xml
        /// </summary>
        /// <param name="projectProperties">Xml document object having project properties </param>
        /// <param name="factorydefaultProjectTemplate">Xml document object having default project properties </param>
        /// <returns>XmlNode object</returns>
        private XmlNode GetOlmDataNode(XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            XmlNode xsOlmDataNode = null;

            // Same choice as GetGeneralNode. There is no fallback when the project's root exists
            // without an OlmData child, so WriteOlmDataProjectSettings then writes nothing.
            if (projectProperties.DocumentElement != null)
            {
                xsOlmDataNode = projectProperties.DocumentElement.SelectSingleNode("OlmData");
            }
            else
            {
                xsOlmDataNode = factorydefaultProjectTemplate.DocumentElement.SelectSingleNode("OlmData");
            }

            return xsOlmDataNode;
        }
        #endregion

        #region Prepair Data To Save

        /// <summary>
        /// This method writes temporaray data into temp xml file.
        /// </summary>
        private void WriteGeneralTempData(XmlDocument mainProjectDocument, XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            // LoadXml discards whatever mainProjectDocument held before, so each save starts from
            // a bare Project root. SaveTemplate therefore calls this before any step that writes
            // into the main document; a writer called earlier would have its output wiped.
            mainProjectDocument.LoadXml("<Project></Project>");

            var xVersion = mainProjectDocument.CreateAttribute("version");
            // Version resolution: the version attribute of the factory default's Project element
            // is copied when present. A missing attribute or a null factory document gives
            // 2.0.0.0. If the factory document exists but has no Project element, neither branch
            // assigns, and the attribute is appended with an empty value.
            if (factorydefaultProjectTemplate != null)
            {
                XmlNode xCurrentVersion = factorydefaultProjectTemplate.SelectSingleNode("//Project");
                if (xCurrentVersion != null)
                {
                    XmlAttribute xTempAttribute = xCurrentVersion.Attributes["version"];
                    if (xTempAttribute != null)
                    {
                        xVersion.Value = xTempAttribute.Value;
                    }
                    else
                    {
                        xVersion.Value = "2.0.0.0";
                    }
                }
            }
            else
            {
                xVersion.Value = "2.0.0.0";
            }

            XmlNode xRoot = mainProjectDocument.DocumentElement;
            xRoot.Attributes.Append(xVersion);

            XmlNode xGeneralSection = projectProperties.SelectSingleNode("//Project/General");
            if (xGeneralSection != null)
            {
                // Setting InnerXml replaces the root's children but keeps its attributes. The
                // version attribute therefore survives, and the General section from
                // projectProperties, already patched by WriteGeneralProjectSettings, becomes the
                // root's only child.
                xRoot.InnerXml = xGeneralSection.OuterXml;
            }
            ////for version 3
            XmlNode xtemplatefile = mainProjectDocument.SelectSingleNode("//Project/General/Identification/TemplateFile");
            // The template file text copied along with General is replaced here. The name held in
            // TemplateList wins when it is not empty; otherwise the application's default project
            // template is used. If General has no Identification/TemplateFile element, nothing is
            // written.
            if (xtemplatefile != null)
            {
                if (TemplateList.TemplateName != String.Empty)
                {
                    xtemplatefile.InnerText = TemplateList.TemplateName;
                }
                else
                {
                    xtemplatefile.InnerText = applicationSetting.DefaultProjectTemplate;
                }
            }
        }

        /// <summary>
        /// This method writes the auto refresh properties information into the project.
        /// </summary>
        /// <param name="projectProperties">Xml document object having project properties </param>
        /// <param name="factorydefaultProjectTemplate">Xml document object having default project properties </param>
        private void WriteAutoRefreshSettings(XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            // Selected values are changed in place on the node GetAutoRefreshNode returns, and
            // that node may belong to the factory default document rather than projectProperties.
            // The main document gets its own AutoRefresh section later, from
            // SaveAutoRefreshValues.
            XmlNode xAutoRefreshNode = GetAutoRefreshNode(projectProperties, factorydefaultProjectTemplate);
            if (xAutoRefreshNode == null)
            {
                return;
            }

            XmlNode xIsSelected = xAutoRefreshNode.SelectSingleNode("IsSelected");
            // The Attributes.Count test only shows that some attribute exists. The SelectedValue
            // attribute itself must be present, because the indexer yields null for a missing
            // name.
            if (xIsSelected != null && xIsSelected.Attributes.Count > 0)
            {
                xIsSelected.Attributes["SelectedValue"].Value = generalProjectProperties.AutoRefreshSelectedValue.ToString();
            }

            XmlNode xFolderPath = xAutoRefreshNode.SelectSingleNode("FolderPath");
            // The folder path is overwritten only with a non-empty value, so an unset path keeps
            // what the template stored. The flag and the duration are written without that check.
            if (xFolderPath != null && xFolderPath.Attributes.Count > 0 && !string.IsNullOrEmpty(generalProjectProperties.AutoRefreshPathSelectedValue))
            {
                xFolderPath.Attributes["SelectedValue"].Value = generalProjectProperties.AutoRefreshPathSelectedValue;
            }

            XmlNode xDuration = xAutoRefreshNode.SelectSingleNode("Duration");
            if (xDuration != null && xDuration.Attributes.Count > 0)
            {
                xDuration.Attributes["SelectedValue"].Value = generalProjectProperties.AutoRefreshDurationSelectedValue;
            }
        }

        /// <summary>
        /// This method returns the AutoRefresh Node present in the Project properties xml or from the factory default project properties xml
        /// </summary>
        /// <param name="projectProperties">Xml document object having project properties </param>
        /// <param name="factorydefaultProjectTemplate">Xml document object having default project properties </param>
        /// <returns>XmlNode object</returns>
        private XmlNode GetAutoRefreshNode(XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            XmlNode projTemp = null;

            // Unlike GetGeneralNode, this also falls back when the project's root exists but has
            // no AutoRefresh child. A project lacking the section therefore still gets one from
            // the factory default.
            if (projectProperties.DocumentElement != null)
            {
                projTemp = projectProperties.DocumentElement.SelectSingleNode("AutoRefresh");

                // if AutoRefresh section doesn't exists in any project then write them from factory default project.
                if (projTemp == null)
                {
                    projTemp = factorydefaultProjectTemplate.DocumentElement.SelectSingleNode("AutoRefresh");
                }
            }
            else
            {
                projTemp = factorydefaultProjectTemplate.DocumentElement.SelectSingleNode("AutoRefresh");
            }

            return projTemp;
        }

        /// <summary>
        /// This method returns the ElvoNix Node present in the Project properties xml or from the factory default project properties xml
        /// </summary>
        /// <param name="projectProperties">Xml document object having project properties </param>
        /// <param name="factorydefaultProjectTemplate">Xml document object having default project properties </param>
        /// <returns>XmlNode object</returns>
        private XmlNode GetDorlerexConnetNode(XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            XmlNode projTemp = null;

            // Uses the same two-level fallback as GetAutoRefreshNode, for the ElvoNix section. The
            // project's own section comes first; the factory default's is used when the root lacks
            // it or when there is no root.
            if (projectProperties.DocumentElement != null)
            {
                projTemp = projectProperties.DocumentElement.SelectSingleNode("ElvoNix");

                // if ElvoNix section doesn't exists in any project then write them from factory default project.
                if (projTemp == null)
                {
                    projTemp = factorydefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix");
                }
            }
            else
            {
                projTemp = factorydefaultProjectTemplate.DocumentElement.SelectSingleNode("ElvoNix");
            }
            return projTemp;
        }

        /// <summary>
        /// This method Writes File information
        /// </summary>
        /// <param name="mainProjectDocument">xml document object </param>
        private void WriteFileInformation(XmlDocument mainProjectDocument)
        {
            List<string> files = new List<string>();
            // Files in the folder returned by SetDirectory are left out, and every other file in
            // the files window is recorded. For a folder D, the file D\a.dat is skipped and
            // E\b.dat is written. The directory comparison is an exact, case-sensitive string
            // match.
            var selectedFileDirPath = CheckInCheckOutOperations.GetInstance().SetDirectory();
            foreach (ITestFile testFile in DataPool.GetTestFilesByFilesWindowData())
            {
                var fileDirPath = Path.GetDirectoryName(testFile.FileName);
                if (selectedFileDirPath != fileDirPath)
                {
                    files.Add(testFile.FileName);
                }
            }
            XmlNode xFileSectionNode = mainProjectDocument.DocumentElement;

            // CheckIfNodeExists creates the Files element when it is missing and returns true in
            // both cases, so this block runs on every call and the paths are appended under a
            // single Files node.
            if (CheckIfNodeExists(xFileSectionNode, "Files", mainProjectDocument))
            {
                XmlNode filesNode = xFileSectionNode.SelectSingleNode("Files");
                AddFileNodes(filesNode, mainProjectDocument, files);
            }
        }

        /// <summary>
        /// This method Writes Measurement information
        /// </summary>
        /// <param name="mainProjectDocument">Xml document object</param>
        private void WriteMeasurementInformation(XmlDocument mainProjectDocument)
        {
            // The hash keys are taken from the measurements window data held in DataPool at the
            // moment of saving. They are written under a Measurements element, which is created if
            // absent.
            var hashKeys = DataPool.GetHashKeysForMeasurementsWindowData();

            XmlNode xMeasurementSectionNode = mainProjectDocument.DocumentElement;


            if (CheckIfNodeExists(xMeasurementSectionNode, "Measurements", mainProjectDocument))
            {
                XmlNode measurementsNode = xMeasurementSectionNode.SelectSingleNode("Measurements");
                AddMeasurementHashKeyNodes(measurementsNode, hashKeys, mainProjectDocument);
            }
        }

        /// <summary>
        /// This method checks that the node with the provided name is already present or not, 
        /// if not then it creates a node with the provided name
        /// </summary>
        /// <param name="parentNode">Xmlnode object</param>
        /// <param name="nodeName">Node Name</param>
        /// <param name="mainProjectDocument">Xml document object </param>
        /// <returns>boolean value</returns>
        private bool CheckIfNodeExists(XmlNode parentNode, string nodeName, XmlDocument mainProjectDocument)
        {
            // The lookup is by child name under parentNode only, and a newly created element has
            // no namespace. The result is true on both paths, so callers use this method only for
            // its side effect of making sure the node exists.
            var node = parentNode.SelectSingleNode(nodeName);
            if (node == null)
            {
                node = mainProjectDocument.CreateNode(XmlNodeType.Element, nodeName, string.Empty);
                parentNode.AppendChild(node);
            }
            return true;
        }

        /// <summary>
        /// This method creates a child node to the provided node of the file information list.
        /// </summary>
        /// <param name="parentNode">Xmlnode object</param>
        /// <param name="mainProjectDocument">Xml document object </param>
        /// <param name="fileInformation">List having file path information</param>
        private void AddFileNodes(XmlNode parentNode, XmlDocument mainProjectDocument, List<string> fileInformation)
        {
            // Each path becomes a File element with FileName and Direction children, in list
            // order. An empty list writes nothing.
            for (var i = 0; i < fileInformation.Count; i++)
            {
                XmlNode fileNode = mainProjectDocument.CreateNode(XmlNodeType.Element, "File", string.Empty);
                parentNode.AppendChild(fileNode);

                XmlNode fileNameNode = mainProjectDocument.CreateNode(XmlNodeType.Element, "FileName", string.Empty);
                fileNode.AppendChild(fileNameNode);
                fileNameNode.InnerText = fileInformation[i];

                XmlNode fileDirectionNode = mainProjectDocument.CreateNode(XmlNodeType.Element, "Direction", string.Empty);
                // The direction is looked up in DataPool.OpenedFileList using the full path, so
                // every path in the list must be a key there.
                fileDirectionNode.InnerText = DataPool.OpenedFileList[fileInformation[i]].Direction.ToString();
                fileNode.AppendChild(fileDirectionNode);
            }
        }

        /// <summary>
        /// This method adds measurement summary node to the provided node.
        /// </summary>
        /// <param name="measurementsNodes">xmlnode object</param>
        /// <param name="hashKeys">List hash key for measurements</param>
        /// <param name="mainProjectDocument">Xml document object</param>
        private void AddMeasurementHashKeyNodes(XmlNode measurementsNodes, List<HashKey> hashKeys, XmlDocument mainProjectDocument)
        {
            XmlNode hashKeysNode;
            if (measurementsNodes != null)
            {
                // A Hashkeys element is appended even when the key list is empty, so a save with
                // no measurements still contains an empty Hashkeys element.
                hashKeysNode = mainProjectDocument.CreateNode(XmlNodeType.Element, "Hashkeys", string.Empty);
                measurementsNodes.AppendChild(hashKeysNode);

                hashKeys.ForEach(key =>
                {
                    // Each key becomes a MeasurementHashkey element holding FullFileName and
                    // MeasurementID, appended in the list's order.
                    XmlNode measurementDetailsNode = mainProjectDocument.CreateNode(XmlNodeType.Element, "MeasurementHashkey", string.Empty);
                    XmlNode fileNameNode = mainProjectDocument.CreateNode(XmlNodeType.Element, "FullFileName", string.Empty);

                    measurementDetailsNode.AppendChild(fileNameNode);

                    fileNameNode.InnerText = key.FullFileName;
                    XmlNode nodeNode = mainProjectDocument.CreateNode(XmlNodeType.Element, "MeasurementID", string.Empty);

                    measurementDetailsNode.AppendChild(nodeNode);

                    nodeNode.InnerText = key.MeasurementId.ToString();
                    hashKeysNode.AppendChild(measurementDetailsNode);
                });
            }
        }


        /// <summary>
        /// This method gets the ProjectProperties s of the additional plugs.
        /// Writes all List of Plugs.
        /// </summary>
        private void GetPlugProjectProperties(XmlDocument plugProjectProperties, XmlDocument mainProjectDocument)
        {
            // The current culture's decimal separator is forced to a dot while plugs build their
            // properties, so numbers they format through the current culture come out as 1.5
            // rather than 1,5. The saved separator is put back after the loop.
            string separator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = ".";
            foreach (IPlugService plug in pluginManager.Plugs)
            {
                // The incoming plugProjectProperties value is replaced by each plug's own
                // document. A plug that returns null adds nothing. Plug sections are appended in
                // the order of pluginManager.Plugs.
                plugProjectProperties = plug.ProjectPropertiesServices.GetProjectProperties();
                if (plugProjectProperties != null)
                {
                    WritePlugProjectProperties(plugProjectProperties, mainProjectDocument);
                }
            }
            Application.CurrentCulture.NumberFormat.NumberDecimalSeparator = separator;
        }

        /// <summary>
        /// This method gets the plug project Properties to xml as inner xml.
        /// </summary>
        private void WritePlugProjectProperties(XmlDocument plugXml, XmlDocument mainProjectDocument)
        {
            XmlDocument projectXml = mainProjectDocument;

            // Only the children of the plug's root are copied, not the root itself, so plug
            // sections sit directly under Project. ImportNode with deep set to true clones each
            // subtree into the main document, which is needed because a node from another document
            // cannot be appended as it is.
            foreach (XmlNode plugProject in plugXml.DocumentElement.ChildNodes)
            {
                projectXml.DocumentElement.AppendChild(projectXml.ImportNode(plugProject, true));
            }

        }

        /// <summary>
        /// This method writes the reference file name into the project
        /// </summary>
        /// <param name="projectProperties">Xml document object of the project</param>
        private void WriteReferenceFileInfo(XmlDocument projectProperties)
        {
            if (DataPool.ReferenceFile != null)
            {
                var parentElement = projectProperties.DocumentElement;
                // The lookup starts at the document node, so it matches only a root element named
                // ReferanceFile; under a Project root it finds nothing, and a new element is
                // created. Nothing is written when DataPool holds no reference file or the
                // document has no root.
                var node = projectProperties.SelectSingleNode("ReferanceFile");
                if (parentElement != null)
                {
                    if (node == null)
                    {
                        node = projectProperties.CreateNode(XmlNodeType.Element, "ReferanceFile", string.Empty);
                    }
                    node.InnerText = DataPool.ReferenceFile.FileName;
                    parentElement.AppendChild(node);
                }

            }
        }

        /// <summary>
        /// Write olm data info 
        /// </summary>
        /// <param name="mainDocumentProperties">Main document object having modal's properties </param>
        /// <param name="projectProperties">Xml document object having project properties </param>
        private void WriteOlmDataInfo(XmlDocument mainDocumentProperties, XmlDocument projectProperties)
        {
            var parentElement = mainDocumentProperties.DocumentElement;
            // projectProperties must have a root here, because its DocumentElement is used
            // directly. When it has no OlmData child, the main document is left unchanged.
            XmlNode xOlmDataNode = projectProperties.DocumentElement.SelectSingleNode("OlmData");
            if (xOlmDataNode == null)
            {
                return;
            }
            // This lookup also starts at the document node, so under a Project root it returns
            // null. A fresh element with the source's name and namespace is then built and given
            // the source's inner XML.
            XmlNode xmlNode = mainDocumentProperties.SelectSingleNode("OlmData");

            if (xmlNode == null)
            {
                xmlNode = mainDocumentProperties.CreateNode(XmlNodeType.Element, xOlmDataNode.Name, xOlmDataNode.NamespaceURI);
            }
            xmlNode.InnerXml = xOlmDataNode.InnerXml;
            parentElement.AppendChild(xmlNode);
        }

        /// <summary>
        /// This method writes Matching information to the project Properties
        /// </summary>
        /// <param name="mainProjectDocument">Xml document object having modal's project properties </param>
        private void SaveMatchingInformation(XmlDocument mainProjectDocument)
        {
            if (mainProjectDocument != null)
            {
                // Depends on WriteFileMatchingData having run first, since that method creates
                // FileMatching under the root. If FileMatching is missing, no MatchDetails are
                // written.
                var node = mainProjectDocument.DocumentElement.SelectSingleNode("FileMatching");
                if (node != null)
                {
                    var matchFileDetails = mainProjectDocument.CreateElement("MatchDetails");
                    node.AppendChild(matchFileDetails);
                    UpdateMatchFilesDetails(matchFileDetails, mainProjectDocument);
                }
            }
        }

        /// <summary>
        /// This method writes FileMatchingIdentifiers
        /// </summary>
        /// <param name="mainProjectDocument">Xml document object </param>
        private void SaveFileMatchingIdentifiers(XmlDocument mainProjectDocument)
        {
            if (mainProjectDocument != null)
            {
                // WriteFileMatchingData leaves an empty FileMatchingIdentifiers element inside
                // FileMatching, and this path finds and fills it. If it were missing, a new
                // element would be filled and attached directly under Project instead of under
                // FileMatching.
                var xFileMatchingIdentifiersNode = mainProjectDocument.SelectSingleNode("//Project/FileMatching/FileMatchingIdentifiers");
                if (xFileMatchingIdentifiersNode != null)
                {
                    UpdateFileMatchingIdentifiersNode(xFileMatchingIdentifiersNode, mainProjectDocument);
                }
                else
                {
                    xFileMatchingIdentifiersNode = mainProjectDocument.CreateElement("FileMatchingIdentifiers");
                    UpdateFileMatchingIdentifiersNode(xFileMatchingIdentifiersNode, mainProjectDocument);
                    mainProjectDocument.SelectSingleNode("//Project").AppendChild(xFileMatchingIdentifiersNode);

                }
            }
        }


        /// <summary>
        /// This method writes AutoRefresh Values
        /// </summary>
        /// <param name="mainProjectDocument">xml document object</param>
        private void SaveAutoRefreshValues(XmlDocument mainProjectDocument)
        {
            if (mainProjectDocument != null)
            {
                // The lookup starts at the document node, so under a Project root it finds no
                // AutoRefresh. The else branch then builds one from the current property values
                // and appends it under Project.
                var xFileMatchingIdentifiersNode = mainProjectDocument.SelectSingleNode("AutoRefresh");
                if (xFileMatchingIdentifiersNode != null)
                {
                    UpdateAutoRefreshNode(xFileMatchingIdentifiersNode, mainProjectDocument);
                }
                else
                {
                    xFileMatchingIdentifiersNode = mainProjectDocument.CreateElement("AutoRefresh");
                    UpdateAutoRefreshNode(xFileMatchingIdentifiersNode, mainProjectDocument);
                    // //Project must exist. WriteGeneralTempData guarantees this on the paths
                    // where it has run.
                    mainProjectDocument.SelectSingleNode("//Project").AppendChild(xFileMatchingIdentifiersNode);

                }
            }
        }

        /// <summary>
        /// This method writes ElvoNix Values
        /// </summary>
        /// <param name="mainProjectDocument">xml document object </param>
        private void SaveElvoNixValues(XmlDocument mainProjectDocument)
        {
            if (mainProjectDocument != null)
            {
                // Follows the same pattern as SaveAutoRefreshValues. Under a Project root the
                // lookup from the document node returns null, so a new ElvoNix section is built
                // and appended under Project.
                var xFileMatchingIdentifiersNode = mainProjectDocument.SelectSingleNode("ElvoNix");
                if (xFileMatchingIdentifiersNode != null)
                {
                    UpdateElvoNixNode(xFileMatchingIdentifiersNode, mainProjectDocument);
                }
                else
                {
                    xFileMatchingIdentifiersNode = mainProjectDocument.CreateElement("ElvoNix");
                    UpdateElvoNixNode(xFileMatchingIdentifiersNode, mainProjectDocument);
                    mainProjectDocument.SelectSingleNode("//Project").AppendChild(xFileMatchingIdentifiersNode);
                }
            }
        }

        /// <summary>
        /// This method writes matching information: group key word, matching rule, matching and ignored expressions
        /// </summary>
        /// <param name="xFileMatchingIdentifiersNode">Xml node object</param>
        /// <param name="mainProjectDocument">Xml Document</param>
        private void UpdateFileMatchingIdentifiersNode(XmlNode xFileMatchingIdentifiersNode, XmlDocument mainProjectDocument)
        {
            foreach (var matchingIdentifier in matchingService.MatchingIdentifiers)
            {
                // One element per identifier, named after the identifier itself, so each Name must
                // be a valid XML name or CreateElement throws. The attributes record the caption,
                // the default and current selection, and whether the identifier is custom.
                // Identifiers are written in the order matchingService lists them.
                var identifier = mainProjectDocument.CreateElement(matchingIdentifier.Name);
                var caption = mainProjectDocument.CreateAttribute("Caption");
                caption.Value = matchingIdentifier.EnglishCaption;
                var defaultSelected = mainProjectDocument.CreateAttribute("DefaultSelected");
                defaultSelected.Value = matchingIdentifier.DefaultSelected.ToString();
                var selected = mainProjectDocument.CreateAttribute("Selected");
                selected.Value = matchingIdentifier.Selected.ToString();
                var isCustomIdentifier = mainProjectDocument.CreateAttribute("IsCustomIdentifier");
                isCustomIdentifier.Value = matchingIdentifier.IsCustomIdentifier.ToString();
                identifier.Attributes.Append(caption);
                identifier.Attributes.Append(defaultSelected);
                identifier.Attributes.Append(selected);
                identifier.Attributes.Append(isCustomIdentifier);

                xFileMatchingIdentifiersNode.AppendChild(identifier);
            }
        }


        /// <summary>
        /// This method writes auto refresh values
        /// </summary>
        /// <param name="xFileMatchingIdentifiersNode">Xml node object</param>
        /// <param name="mainProjectDocument">Xml Document</param>
        private void UpdateAutoRefreshNode(XmlNode xFileMatchingIdentifiersNode, XmlDocument mainProjectDocument)
        {
            // Builds IsSelected, FolderPath and Duration children, each with a DefaultValue and a
            // SelectedValue attribute, and appends them in that order.
            var xIsSelected = mainProjectDocument.CreateElement("IsSelected");
            var defaultValue = mainProjectDocument.CreateAttribute("DefaultValue");
            defaultValue.Value = generalProjectProperties.AutoRefreshDefaultValue.ToString();
            var selected = mainProjectDocument.CreateAttribute("SelectedValue");
            selected.Value = generalProjectProperties.AutoRefreshSelectedValue.ToString();


            var xFolderPath = mainProjectDocument.CreateElement("FolderPath");
            var defaultpath = mainProjectDocument.CreateAttribute("DefaultValue");
            defaultpath.Value = generalProjectProperties.AutoRefreshPathDefaultValue;
            var pathSelected = mainProjectDocument.CreateAttribute("SelectedValue");

            // The path's SelectedValue attribute stays empty when the current path is null or
            // empty, while its default is written in every case.
            if (!string.IsNullOrEmpty(generalProjectProperties.AutoRefreshPathSelectedValue))
            {
                pathSelected.Value = generalProjectProperties.AutoRefreshPathSelectedValue;
            }

            var xDuration = mainProjectDocument.CreateElement("Duration");
            var durationDefaultValue = mainProjectDocument.CreateAttribute("DefaultValue");
            durationDefaultValue.Value = generalProjectProperties.AutoRefreshDurationDefaultValue;
            var durationSelectedValue = mainProjectDocument.CreateAttribute("SelectedValue");
            durationSelectedValue.Value = generalProjectProperties.AutoRefreshDurationSelectedValue;


            xIsSelected.Attributes.Append(defaultValue);
            xIsSelected.Attributes.Append(selected);

            xFolderPath.Attributes.Append(defaultpath);
            xFolderPath.Attributes.Append(pathSelected);

            xDuration.Attributes.Append(durationDefaultValue);
            xDuration.Attributes.Append(durationSelectedValue);


            xFileMatchingIdentifiersNode.AppendChild(xIsSelected);
            xFileMatchingIdentifiersNode.AppendChild(xFolderPath);
            xFileMatchingIdentifiersNode.AppendChild(xDuration);
        }

        /// <summary>
        /// This method writes ElvoNix Values
        /// </summary>
        /// <param name="xFileMatchingIdentifiersNode">Xml node receiving the values</param>
        /// <param name="mainProjectDocument">Xml Document</param>
        private void UpdateElvoNixNode(XmlNode xFileMatchingIdentifiersNode, XmlDocument mainProjectDocument)
        {
            // Builds six setting elements in a fixed order, each with DefaultValue and
            // SelectedValue, followed by an ECFiles block. URL, Username and Password leave
            // SelectedValue empty when the current value is null or empty; the other three
            // settings always carry their current value.
            var xRememberCredentials = mainProjectDocument.CreateElement("RememberCredentials");
            var rcdefaultValue = mainProjectDocument.CreateAttribute("DefaultValue");
            rcdefaultValue.Value = generalProjectProperties.EcRememberCredentialsDefaultValue.ToString();
            var rcSelectedValue = mainProjectDocument.CreateAttribute("SelectedValue");
            rcSelectedValue.Value = generalProjectProperties.EcRememberCredentialsSelectedValue.ToString();

            var xUrl = mainProjectDocument.CreateElement("URL");
            var urldefaultValue = mainProjectDocument.CreateAttribute("DefaultValue");
            urldefaultValue.Value = generalProjectProperties.EcUrlPathDefaultValue;
            var urlSelectedValue = mainProjectDocument.CreateAttribute("SelectedValue");
            if (!string.IsNullOrEmpty(generalProjectProperties.EcUrlSelectedValue))
            {
                urlSelectedValue.Value = generalProjectProperties.EcUrlSelectedValue;
            }

            var xUsernamePath = mainProjectDocument.CreateElement("Username");
            var udefaultPath = mainProjectDocument.CreateAttribute("DefaultValue");
            udefaultPath.Value = generalProjectProperties.EcUsernameDefaultValue;
            var uSelectedValue = mainProjectDocument.CreateAttribute("SelectedValue");
            if (!string.IsNullOrEmpty(generalProjectProperties.EcUsernameSelectedValue))
            {
                uSelectedValue.Value = generalProjectProperties.EcUsernameSelectedValue;
            }

            var xPassword = mainProjectDocument.CreateElement("Password");
            var pdefaultPath = mainProjectDocument.CreateAttribute("DefaultValue");
            pdefaultPath.Value = generalProjectProperties.EcPasswordDefaultValue;
            var pSelectedValue = mainProjectDocument.CreateAttribute("SelectedValue");
            if (!string.IsNullOrEmpty(generalProjectProperties.EcPasswordSelectedValue))
            {
                pSelectedValue.Value = generalProjectProperties.EcPasswordSelectedValue;
            }

            var xAutoRefreshEC = mainProjectDocument.CreateElement("AutoRefreshEC");
            var arDefaultValue = mainProjectDocument.CreateAttribute("DefaultValue");
            arDefaultValue.Value = generalProjectProperties.EcAutoRefreshDefaultValue.ToString();
            var arSelectedValue = mainProjectDocument.CreateAttribute("SelectedValue");
            arSelectedValue.Value = generalProjectProperties.EcAutoRefreshSelectedValue.ToString();

            var xAutoRefreshTime = mainProjectDocument.CreateElement("AutoRefreshTime");
            var arTimeDefaultValue = mainProjectDocument.CreateAttribute("DefaultValue");
            arTimeDefaultValue.Value = generalProjectProperties.EcAutoRefreshTimeDefaultValue.ToString();
            var arTimeSelectedValue = mainProjectDocument.CreateAttribute("SelectedValue");
            arTimeSelectedValue.Value = generalProjectProperties.EcAutoRefreshTimeSelectedValue.ToString();


            xRememberCredentials.Attributes.Append(rcdefaultValue);
            xRememberCredentials.Attributes.Append(rcSelectedValue);

            xUrl.Attributes.Append(urldefaultValue);
            xUrl.Attributes.Append(urlSelectedValue);

            xUsernamePath.Attributes.Append(udefaultPath);
            xUsernamePath.Attributes.Append(uSelectedValue);


            xPassword.Attributes.Append(pdefaultPath);
            xPassword.Attributes.Append(pSelectedValue);

            xAutoRefreshEC.Attributes.Append(arDefaultValue);
            xAutoRefreshEC.Attributes.Append(arSelectedValue);

            xAutoRefreshTime.Attributes.Append(arTimeDefaultValue);
            xAutoRefreshTime.Attributes.Append(arTimeSelectedValue);


            xFileMatchingIdentifiersNode.AppendChild(xRememberCredentials);
            xFileMatchingIdentifiersNode.AppendChild(xUrl);
            xFileMatchingIdentifiersNode.AppendChild(xUsernamePath);
            xFileMatchingIdentifiersNode.AppendChild(xPassword);
            xFileMatchingIdentifiersNode.AppendChild(xAutoRefreshEC);
            xFileMatchingIdentifiersNode.AppendChild(xAutoRefreshTime);
            //<ECFiles>
            var xECFiles = mainProjectDocument.CreateElement("ECFiles");
            xFileMatchingIdentifiersNode.AppendChild(xECFiles);
            if (xECFiles != null)
            {
                // ECFiles gets ReadOnlyFiles and CheckOutFiles children, each filled from its own
                // dictionary by AddEcFileNodes. Both containers are written even when their
                // dictionaries are empty.
                var readOnlyFilesNode = mainProjectDocument.CreateNode(XmlNodeType.Element, "ReadOnlyFiles", string.Empty);
                xECFiles.AppendChild(readOnlyFilesNode);
                AddEcFileNodes(readOnlyFilesNode, mainProjectDocument, generalProjectProperties.ReadOnlyFilesList);

                var checkOutFilesNode = mainProjectDocument.CreateNode(XmlNodeType.Element, "CheckOutFiles", string.Empty);
                xECFiles.AppendChild(checkOutFilesNode);
                AddEcFileNodes(checkOutFilesNode, mainProjectDocument, generalProjectProperties.CheckOutFilesList);
            }

        }

        /// <summary>
        /// This method Writes Matched Files To Project File
        /// </summary>
        /// <param name="matchFileDetails">Xml node receiving the matching data</param>
        /// <param name="mainProjectDocument">Xml Document</param>
        private void UpdateMatchFilesDetails(XmlNode matchFileDetails, XmlDocument mainProjectDocument)
        {
            // The start column is found by name: the File resource text followed by the digit 1,
            // because adding an int to a string concatenates them. That column and every column to
            // its right are scanned, so the column must exist in the table.
            string refFile = Resources.File + 1;
            var columnIndex = DataPool.MatchedWindowDataTable.Columns.IndexOf(refFile);
            // One IdentifierMatchingData element per row. Only string cells become MatchFileData,
            // so DBNull cells are skipped: a row holding a.dat, b.dat and DBNull from the start
            // column onward yields two entries.
            foreach (DataRow row in DataPool.MatchedWindowDataTable.Rows)
            {
                var identifierData = mainProjectDocument.CreateElement("IdentifierMatchingData");
                matchFileDetails.AppendChild(identifierData);
                for (int i = columnIndex; i < DataPool.MatchedWindowDataTable.Columns.Count; i++)
                {
                    if (row[i] is string)
                    {
                        var matchFileData = mainProjectDocument.CreateElement("MatchFileData");
                        matchFileData.InnerText = row[i].ToString();
                        identifierData.AppendChild(matchFileData);
                    }
                }
            }
        }

        /// <summary>
        /// This method Writes Match File Node To Project
        /// </summary>
        /// <param name="xMatchFilesNode">Xml node receiving the matched pairs</param>
        /// <param name="mainProjectDocument">Xml Document</param>
        private void UpdateMatchFilesNode(XmlNode xMatchFilesNode, XmlDocument mainProjectDocument)
        {
            foreach (DataRow row in DataPool.MatchedWindowDataTable.Rows)
            {
                string refFile = Resources.File + 1;
                // Rows whose reference-file cell is not a string are skipped entirely.
                if (row[refFile] is string)
                {
                    var keyFileName = row[refFile] as string;
                    // Scanning starts at column 3, whatever the position of the reference column.
                    // It writes one pair per filled cell and stops at the first empty or
                    // non-string cell.
                    for (int i = 3; i < DataPool.MatchedWindowDataTable.Columns.Count; i++)
                    {
                        if (row[i] is string)
                        {
                            var matchValueFile = row[i] as string;

                            // Only the first scanned cell can reach this branch or the non-string
                            // branch below, because the look-ahead stops the loop before an empty
                            // or non-string cell is visited. An unmatched row therefore still gets
                            // exactly one pair, with an empty match.
                            if (string.IsNullOrEmpty(matchValueFile))
                            {
                                WriteMatchInfoIntoProject(xMatchFilesNode, keyFileName, string.Empty, mainProjectDocument);
                                break;
                            }

                            WriteMatchInfoIntoProject(xMatchFilesNode, keyFileName, matchValueFile, mainProjectDocument);

                            // Look-ahead: stop after this pair when the next cell is empty or not
                            // a string. Trace: with key k and cells x, y and empty from column 3,
                            // pairs (k, x) and (k, y) are written, and the loop then stops.
                            var count = i + 1;
                            if (count < DataPool.MatchedWindowDataTable.Columns.Count)
                            {
                                if ((row[count] is string))
                                {
                                    if (string.IsNullOrEmpty(row[count] as string))
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            WriteMatchInfoIntoProject(xMatchFilesNode, keyFileName, string.Empty, mainProjectDocument);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method writes match info into project
        /// </summary>
        /// <param name="xMatchFilesNode">Xml node receiving the matched pair</param>
        /// <param name="valueFile">Text written to the Value element</param>
        /// <param name="keyFileName">Text written to the Key element</param>
        /// <param name="mainProjectDocument">Xml Document</param>
        private void WriteMatchInfoIntoProject(XmlNode xMatchFilesNode, string valueFile, string keyFileName, XmlDocument mainProjectDocument)
        {
            // Parameter order is value first, then key: the second argument fills Value and the
            // third fills Key. UpdateMatchFilesNode passes the row's reference file name as the
            // second argument, so that name lands in Value.
            var xMathedPairNode = mainProjectDocument.CreateElement("MatchedPair");
            var xKeyChildNode = mainProjectDocument.CreateElement("Key");
            xKeyChildNode.InnerText = keyFileName;
            var xValueChildNode = mainProjectDocument.CreateElement("Value");
            xValueChildNode.InnerText = valueFile;
            xMathedPairNode.AppendChild(xKeyChildNode);
            xMathedPairNode.AppendChild(xValueChildNode);
            xMatchFilesNode.AppendChild(xMathedPairNode);
        }

        #endregion

        #region Save
        /// <summary>
        /// This method is used to save the project as template.
        /// </summary>
        /// <param name="isSaveProjectAsTemplate">true when the project is saved as a template</param>
        /// <param name="mainProjectDocument">Xml document receiving the project</param>
        /// <param name="factorydefaultProjectTemplate">Xml document object having factory default project properties</param>
        /// <param name="projectProperties">Xml document object having project properties</param>
        /// <param name="plugProjectProperties">Xml document object for the plug project properties</param>
        internal void SaveTemplate(bool isSaveProjectAsTemplate, ref XmlDocument mainProjectDocument, XmlDocument factorydefaultProjectTemplate, XmlDocument projectProperties, XmlDocument plugProjectProperties)
        {
            // An empty TemplateFile makes the factory default template the base. Its file is
            // loaded into projectProperties, replacing that document's content. If that file is
            // missing too, no section writer runs, and only the steps after the if/else touch the
            // main document.
            if (generalProjectProperties.TemplateFile == string.Empty)
            {
                var defaultTemplateFilePath = applicationSetting.FactoryDefaultTemplate;
                if (File.Exists(defaultTemplateFilePath))
                {
                    projectProperties.Load(defaultTemplateFilePath);
                    WriteGeneralProjectSettings(projectProperties, factorydefaultProjectTemplate);
                    WriteGeneralTempData(mainProjectDocument, projectProperties, factorydefaultProjectTemplate);
                    WriteAutoRefreshSettings(projectProperties, factorydefaultProjectTemplate);
                    WriteElvoNixSettings(projectProperties, factorydefaultProjectTemplate);
                    WriteMeasurementsWindowSettings(projectProperties, factorydefaultProjectTemplate);
                    WriteOlmDataProjectSettings(projectProperties, factorydefaultProjectTemplate);
                    // A plain project save adds the open files and the measurement keys. A save as
                    // template leaves them out, so the template carries no file list.
                    if (!isSaveProjectAsTemplate)
                    {
                        WriteFileInformation(mainProjectDocument);
                        WriteMeasurementInformation(mainProjectDocument);
                    }
                    //genreases  xml file for plugs 
                    GetPlugProjectProperties(plugProjectProperties, mainProjectDocument);
                }
            }
            else
            {
                // A named template is used when it exists on disk; otherwise the factory default
                // file is tried. If neither exists, the writers patch projectProperties as the
                // caller supplied it, falling back to factorydefaultProjectTemplate section by
                // section.
                if (File.Exists(generalProjectProperties.TemplateFile))
                {
                    projectProperties.Load(generalProjectProperties.TemplateFile);
                    WriteGeneralProjectSettings(projectProperties, factorydefaultProjectTemplate);
                    WriteAutoRefreshSettings(projectProperties, factorydefaultProjectTemplate);
                    WriteElvoNixSettings(projectProperties, factorydefaultProjectTemplate);
                    WriteMeasurementsWindowSettings(projectProperties, factorydefaultProjectTemplate);
                    WriteOlmDataProjectSettings(projectProperties, factorydefaultProjectTemplate);

                }
                else
                {
                    var defaultTemplateFilePath = applicationSetting.FactoryDefaultTemplate;
                    if (File.Exists(defaultTemplateFilePath))
                    {
                        projectProperties.Load(defaultTemplateFilePath);
                        WriteGeneralProjectSettings(projectProperties, factorydefaultProjectTemplate);
                        WriteAutoRefreshSettings(projectProperties, factorydefaultProjectTemplate);
                        WriteElvoNixSettings(projectProperties, factorydefaultProjectTemplate);
                        WriteMeasurementsWindowSettings(projectProperties, factorydefaultProjectTemplate);
                        WriteOlmDataProjectSettings(projectProperties, factorydefaultProjectTemplate);
                    }
                    else
                    {
                        WriteGeneralProjectSettings(projectProperties, factorydefaultProjectTemplate);
                        WriteAutoRefreshSettings(projectProperties, factorydefaultProjectTemplate);
                        WriteElvoNixSettings(projectProperties, factorydefaultProjectTemplate);
                        WriteMeasurementsWindowSettings(projectProperties, factorydefaultProjectTemplate);
                        WriteOlmDataProjectSettings(projectProperties, factorydefaultProjectTemplate);

                    }
                }
                // On this branch the main document is rebuilt only after projectProperties has
                // been fully patched. A template save here also copies OlmData into the main
                // document, which the empty-TemplateFile branch does not do.
                WriteGeneralTempData(mainProjectDocument, projectProperties, factorydefaultProjectTemplate);
                if (!isSaveProjectAsTemplate)
                {
                    WriteFileInformation(mainProjectDocument);
                    WriteMeasurementInformation(mainProjectDocument);
                }
                else
                {
                    WriteOlmDataInfo(mainProjectDocument, projectProperties);
                }

                //genreases  xml file for plugs 
                GetPlugProjectProperties(plugProjectProperties, mainProjectDocument);
            }
            // These steps run on every path, and their order matters. WriteFileMatchingData must
            // create FileMatching and its empty identifiers node before SaveMatchingInformation
            // and SaveFileMatchingIdentifiers look them up.
            WriteReferenceFileInfo(mainProjectDocument);

            WriteFileMatchingData(mainProjectDocument);
            SaveMatchingInformation(mainProjectDocument);
            SaveFileMatchingIdentifiers(mainProjectDocument);
            SaveAutoRefreshValues(mainProjectDocument);
            SaveElvoNixValues(mainProjectDocument);
            SaveMeasurementsWindowSettings(mainProjectDocument);

        }

        /// <summary>
        /// This method writes the ElvoNix properties information into the project.
        /// </summary>
        /// <param name="projectProperties">Xml document object having project properties</param>
        /// <param name="factorydefaultProjectTemplate">Xml document object having default project properties</param>
        private void WriteElvoNixSettings(XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            // Patches the ElvoNix node found in projectProperties or in the factory default,
            // following the same rules as WriteAutoRefreshSettings. URL, Username and Password are
            // overwritten only with non-empty values; the other settings are always overwritten.
            XmlNode xElvoNixNode = GetDorlerexConnetNode(projectProperties, factorydefaultProjectTemplate);
            if (xElvoNixNode == null)
            {
                return;
            }
            XmlNode xRememberCredentials = xElvoNixNode.SelectSingleNode("RememberCredentials");
            if (xRememberCredentials != null && xRememberCredentials.Attributes.Count > 0)
            {
                // As in the other patch methods, the attribute count test does not guarantee
                // SelectedValue, which must be present on each setting node that is found.
                xRememberCredentials.Attributes["SelectedValue"].Value = generalProjectProperties.EcRememberCredentialsSelectedValue.ToString();
            }

            XmlNode xUrl = xElvoNixNode.SelectSingleNode("URL");
            if (xUrl != null && xUrl.Attributes.Count > 0 && !string.IsNullOrEmpty(generalProjectProperties.EcUrlSelectedValue))
            {
                xUrl.Attributes["SelectedValue"].Value = generalProjectProperties.EcUrlSelectedValue;
            }
            XmlNode xUsername = xElvoNixNode.SelectSingleNode("Username");
            if (xUsername != null && xUsername.Attributes.Count > 0 && !string.IsNullOrEmpty(generalProjectProperties.EcUsernameSelectedValue))
            {
                xUsername.Attributes["SelectedValue"].Value = generalProjectProperties.EcUsernameSelectedValue;
            }


            XmlNode xPassword = xElvoNixNode.SelectSingleNode("Password");
            if (xPassword != null && xPassword.Attributes.Count > 0 && !string.IsNullOrEmpty(generalProjectProperties.EcPasswordSelectedValue))
            {
                xPassword.Attributes["SelectedValue"].Value = generalProjectProperties.EcPasswordSelectedValue;
            }

            XmlNode xAutoRefreshEC = xElvoNixNode.SelectSingleNode("AutoRefreshEC");
            if (xAutoRefreshEC != null && xAutoRefreshEC.Attributes.Count > 0)
            {
                xAutoRefreshEC.Attributes["SelectedValue"].Value = generalProjectProperties.EcAutoRefreshSelectedValue.ToString();
            }

            XmlNode xAutoRefreshTime = xElvoNixNode.SelectSingleNode("AutoRefreshTime");
            if (xAutoRefreshTime != null && xAutoRefreshTime.Attributes.Count > 0)
            {
                xAutoRefreshTime.Attributes["SelectedValue"].Value = generalProjectProperties.EcAutoRefreshTimeSelectedValue.ToString();
            }

            //<ECFiles>
            var xECFiles = xElvoNixNode.SelectSingleNode("ECFiles");
            if (xECFiles != null)
            {
                // The file lists are appended after any entries the template already holds in
                // ReadOnlyFiles and CheckOutFiles. The nodes are created through the ECFiles
                // node's own document, because that node may come from the factory default. Each
                // child element must exist whenever its dictionary has entries.
                var readOnlyFilesNode = xECFiles.SelectSingleNode("ReadOnlyFiles");
                AddEcFileNodes(readOnlyFilesNode, xECFiles.OwnerDocument, generalProjectProperties.ReadOnlyFilesList);

                var checkOutFilesNode = xECFiles.SelectSingleNode("CheckOutFiles");
                AddEcFileNodes(checkOutFilesNode, xECFiles.OwnerDocument, generalProjectProperties.CheckOutFilesList);
            }
        }

        /// <summary>
        /// This method Writes File List
        /// </summary>
        /// <param name="parentNode">Xml node receiving the file names</param>
        /// <param name="mainProjectDocument">Xml Document</param>
        /// <param name="fileInformation">File details to write</param>
        private void AddEcFileNodes(XmlNode parentNode, XmlDocument mainProjectDocument, Dictionary<string, string> fileInformation)
        {
            // Each dictionary entry becomes one FileName element holding the key and value joined
            // by a pipe: key a.dat with value v gives a.dat|v. Entries follow the dictionary's
            // enumeration order, and an empty dictionary writes nothing.
            foreach (var fileDetail in fileInformation)
            {
                XmlNode fileNameNode = mainProjectDocument.CreateNode(XmlNodeType.Element, "FileName", string.Empty);
                fileNameNode.InnerText = fileDetail.Key + "|" + fileDetail.Value;
                parentNode.AppendChild(fileNameNode);
            }
        }
        /// <summary>
        /// Appends a new FileMatching section on each call. It contains an empty
        /// FileMatchingIdentifiers placeholder, the matching rule code and the ignored expressions;
        /// the placeholder is filled later by SaveFileMatchingIdentifiers.
        /// </summary>
        private void WriteFileMatchingData(XmlDocument projectXml)
        {
            //Matching
            XmlElement xParentElement = projectXml.DocumentElement;

            XmlElement xFileMatching = projectXml.CreateElement("FileMatching");
            xParentElement.AppendChild(xFileMatching);

            XmlElement xFileMatchingIdentifiers = projectXml.CreateElement("FileMatchingIdentifiers");
            xFileMatching.AppendChild(xFileMatchingIdentifiers);

            XmlElement xAutoFileMatchingRule = projectXml.CreateElement("AutoFileMatchingRule");
            xFileMatching.AppendChild(xAutoFileMatchingRule);

            // The rule is stored as a numeric code: ByInformationPresentInFile is 0, ByFileName is
            // 1 and None is 2. Any other rule value leaves AutoFileMatchingRule empty.
            switch (generalProjectProperties.MatchingRule)
            {
                case FileMatchingRule.ByInformationPresentInFile:
                    {
                        xAutoFileMatchingRule.InnerText = "0";
                        break;
                    }
                case FileMatchingRule.ByFileName:
                    {
                        xAutoFileMatchingRule.InnerText = "1";
                        break;
                    }
                case FileMatchingRule.None:
                    {
                        xAutoFileMatchingRule.InnerText = "2";
                        break;
                    }
            }

            XmlElement xIgnoredExpressions = projectXml.CreateElement("IgnoredExpressions");
            xFileMatching.AppendChild(xIgnoredExpressions);

            #region Ignored Expressions
            // Each ignored expression becomes one Expression element, in list order. An empty list
            // leaves IgnoredExpressions with no children.
            foreach (var expressions in generalProjectProperties.IgnoredExpressions)
            {
                XmlElement xExpression = projectXml.CreateElement("Expression");
                xIgnoredExpressions.AppendChild(xExpression);
                xExpression.InnerText = expressions;
            }
            #endregion
        }

        /// <summary>
        /// This method saves measurements window settings inside the project
        /// </summary>
        /// <param name="mainProjectDocument">xml document </param>
        private void SaveMeasurementsWindowSettings(XmlDocument mainProjectDocument)
        {
            if (mainProjectDocument != null)
            {

                // The lookup starts at the document node, so under a Project root the section is
                // built new and appended under Project. Otherwise the node that was found is
                // updated in place.
                var measurementWindowSettings = mainProjectDocument.SelectSingleNode("MeasurementsWindowSettings");
                if (measurementWindowSettings == null)
                {
                    measurementWindowSettings = mainProjectDocument.CreateElement("MeasurementsWindowSettings");
                    UpdateMeasurementsWindowSettings(measurementWindowSettings, mainProjectDocument);
                    mainProjectDocument.SelectSingleNode("//Project").AppendChild(measurementWindowSettings);
                }
                else
                {
                    UpdateMeasurementsWindowSettings(measurementWindowSettings, mainProjectDocument);
                }
            }
        }

        /// <summary>
        /// This method writes the updated measurements window settings to the project xml file.
        /// </summary>
        /// <param name="measureWindowSettingsNode">measurement window settings node object </param>
        /// <param name="mainProjectDocument">xml document </param>
        private void UpdateMeasurementsWindowSettings(XmlNode measureWindowSettingsNode, XmlDocument mainProjectDocument)
        {
            var filtersNode = mainProjectDocument.CreateElement("Filters");
            measureWindowSettingsNode.AppendChild(filtersNode);

            // Writes one element per filter and one per column, each named after the filter or
            // column, so those names must be valid XML names. Columns whose names begin with
            // Standard are left out here, although WriteMeasurementsWindowSettings patches them
            // when they are present. Each column records current and default order, width and
            // selection, plus the multi-column flag.
            foreach (var filterInfo in MeasurementsWindowSettings.FilterWiseColumnInfo)
            {
                var filterNode = mainProjectDocument.CreateElement(filterInfo.Key.Name);
                foreach (var columnDetail in filterInfo.Value)
                {
                    if (!columnDetail.Name.StartsWith("Standard"))
                    {
                        var columnDetailNode = mainProjectDocument.CreateElement(columnDetail.Name);
                        var order = mainProjectDocument.CreateAttribute("Order");
                        order.Value = columnDetail.Order.ToString();
                        var defaultOrder = mainProjectDocument.CreateAttribute("DefaultOrder");
                        defaultOrder.Value = columnDetail.DefaultOrder.ToString();
                        var width = mainProjectDocument.CreateAttribute("Width");
                        width.Value = columnDetail.Width.ToString();
                        var defaultWidth = mainProjectDocument.CreateAttribute("DefaultWidth");
                        defaultWidth.Value = columnDetail.DefaultWidth.ToString();
                        var selected = mainProjectDocument.CreateAttribute("Selected");
                        selected.Value = columnDetail.Selected.ToString();
                        var defaultSelected = mainProjectDocument.CreateAttribute("DefaultSelected");
                        defaultSelected.Value = columnDetail.DefaultSelected.ToString();
                        var isMultiColumn = mainProjectDocument.CreateAttribute("IsMultiColumn");
                        isMultiColumn.Value = columnDetail.IsMultiColumn.ToString();
                        columnDetailNode.Attributes.Append(order);
                        columnDetailNode.Attributes.Append(defaultOrder);
                        columnDetailNode.Attributes.Append(width);
                        columnDetailNode.Attributes.Append(defaultWidth);
                        columnDetailNode.Attributes.Append(selected);
                        columnDetailNode.Attributes.Append(defaultSelected);
                        columnDetailNode.Attributes.Append(isMultiColumn);
                        filterNode.AppendChild(columnDetailNode);
                    }
                }
                filtersNode.AppendChild(filterNode);
            }
        }

        /// <summary>
        /// This method writes measurements window properties settings to the project.
        /// </summary>
        /// <param name="projectProperties">xml document object having project properties </param>
        /// <param name="factorydefaultProjectTemplate">xml document project properties </param>
        private void WriteMeasurementsWindowSettings(XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            // Patches the template's column nodes in place. A missing settings node or a missing
            // Filters child ends the method without writing anything.
            XmlNode mratFilters = GetMesurementsWindowSettingsNode(projectProperties, factorydefaultProjectTemplate);
            if (mratFilters == null)
            {
                return;
            }

            var filtersNode = mratFilters.SelectSingleNode("Filters");
            if (filtersNode == null)
            {
                return;
            }

            // For each known filter, each column is matched to a child node by exact name, and the
            // first match gets all seven attributes overwritten. Columns without a node are not
            // added, and every matched node must already carry all seven attributes.
            foreach (var filterInfo in MeasurementsWindowSettings.FilterWiseColumnInfo)
            {
                var filterNode = filtersNode.SelectSingleNode(filterInfo.Key.Name);
                if (filterNode != null)
                {
                    foreach (var columnDetail in filterInfo.Value)
                    {
                        foreach (XmlNode columnNode in filterNode.ChildNodes)
                        {
                            if (columnNode.Name == columnDetail.Name)
                            {
                                columnNode.Attributes["Selected"].Value = columnDetail.Selected.ToString();
                                columnNode.Attributes["DefaultSelected"].Value = columnDetail.DefaultSelected.ToString();
                                columnNode.Attributes["Order"].Value = columnDetail.Order.ToString();
                                columnNode.Attributes["DefaultOrder"].Value = columnDetail.DefaultOrder.ToString();
                                columnNode.Attributes["Width"].Value = columnDetail.Width.ToString();
                                columnNode.Attributes["DefaultWidth"].Value = columnDetail.DefaultWidth.ToString();
                                columnNode.Attributes["IsMultiColumn"].Value = columnDetail.IsMultiColumn.ToString();
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method returns the MeasurementsWindowSettings Node present in the Project properties xml 
        /// or from the factory default project properties xml
        /// </summary>
        /// <param name="projectProperties">Xml document object having project properties </param>
        /// <param name="factorydefaultProjectTemplate">Xml document object having default project properties </param>
        /// <returns>XmlNode object</returns>
        private XmlNode GetMesurementsWindowSettingsNode(XmlDocument projectProperties, XmlDocument factorydefaultProjectTemplate)
        {
            XmlNode measureWindowSettingsNode = null;

            // The ?? operator picks the project's own section when it exists and the factory
            // default's otherwise. With no project root, the factory default is used directly, and
            // it must then have a root.
            if (projectProperties.DocumentElement != null)
            {
                // Take measurement window settings node from project properties if it is present or
                // take it from factory default application properties.
                measureWindowSettingsNode = projectProperties.DocumentElement.SelectSingleNode("MeasurementsWindowSettings")
                    ?? factorydefaultProjectTemplate.DocumentElement.SelectSingleNode("MeasurementsWindowSettings");
            }
            else
            {
                measureWindowSettingsNode = factorydefaultProjectTemplate.DocumentElement.SelectSingleNode("MeasurementsWindowSettings");
            }

            return measureWindowSettingsNode;
        }
        #endregion
    }
}
