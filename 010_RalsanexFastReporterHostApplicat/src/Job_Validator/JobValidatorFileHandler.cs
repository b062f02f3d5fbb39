/*
 * Reads and writes job-compliance projects stored as XML under a JobCompliance root, moving their
 * content into and out of the JobValidator given to the constructor. LoadProjectFile checks
 * template-folder access, parses the file into projectProperties, then copies InternalVersion,
 * General and Identification into the JobValidator and hands OTDR, iOLM and FIP elements to
 * validators from JobValidatorFileProcessing.GetValidator. SaveJobValidatorProjectFile builds a
 * new document from the JobValidator's current state and writes it indented. Errors caught on
 * either path show a message box over MainForm and return false. GetMeasurementTypeList and
 * GetIdentificationNode read nodes cached by the last load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.ContractLayer;
using System.Xml;
using Ralsanex.FastReporter.HostApplication.UIConroller;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using System.IO;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.HostApplication.Properties;

namespace Ralsanex.FastReporter.HostApplication.Job_Validator
{
    /// <summary>
    /// Every value read from a file is written into jobValidator and every value saved is taken
    /// from it, so one instance can load a project, let the caller edit the JobValidator, and save
    /// it again. Besides that object it holds the parsed document, two cached section nodes and the
    /// collections it hands to the JobValidator.
    /// </summary>
    internal class JobValidatorFileHandler
    {
        /// <summary>
        /// Obtained once at construction and used to reach the settings, the resource manager and
        /// the MainForm that owns the error message boxes.
        /// </summary>
        private readonly FastReporterHaServices fastReporterHaServices;
        private readonly IApplicationSetting applicationSetting;
        private readonly ViewController viewController;
        private readonly PluginManager pluginManager;
        private readonly JobValidator jobValidator;

        /// <summary>
        /// Readonly, so every load refills this same collection; because ReadCustomIdentifierNodes
        /// assigns this very object to the JobValidator, a later load also changes the custom
        /// identifier list any earlier caller obtained from it.
        /// </summary>
        private readonly FieldCollection customIdentifier = new FieldCollection();
        /// <summary>
        /// Unlike customIdentifier, a fresh collection is assigned on every load, so a list taken
        /// from the JobValidator before a reload keeps its old entries.
        /// </summary>
        private FieldCollection fileNameFields = new FieldCollection();

        /// <summary>
        /// Holds the parsed project file; each Get*Node lookup reads its DocumentElement, while
        /// saving builds a separate document.
        /// </summary>
        private readonly XmlDocument projectProperties = new XmlDocument();
        /// <summary>
        /// Set by each load to the root's Identification child; null before the first load or when
        /// the file has none, and that is what GetIdentificationNode then returns.
        /// </summary>
        private XmlNode nodeIdentification;
        /// <summary>
        /// Set by each load to the root's General child; GetMeasurementTypeList reads its
        /// MeasurementsList again on demand.
        /// </summary>
        private XmlNode nodeGeneral;
        /// <summary>
        /// Fixed at construction; sets the MaximumSupportedCharacters of every custom identifier
        /// built here, 30 when true and 40 when false.
        /// </summary>
        private readonly bool isFipChecked;


        /// <summary>
        /// Only the JobValidator and the FIP flag come from the caller; settings, view controller
        /// and plugin manager are taken from the service container here.
        /// </summary>
        internal JobValidatorFileHandler(JobValidator jobValidator, bool isFipChecked)
        {
            fastReporterHaServices = FastReporterHaServices.CreateInstance();
            applicationSetting = fastReporterHaServices.GetService<IApplicationSetting>();
            viewController = fastReporterHaServices.GetService<ViewController>();
            pluginManager = fastReporterHaServices.GetService<PluginManager>();
            this.jobValidator = jobValidator;
            this.isFipChecked = isFipChecked;
        }

        /// <summary>
        /// Returns the node cached by the last ReadJobValidatorFile run, not a fresh lookup in
        /// projectProperties.
        /// </summary>
        internal XmlNode GetIdentificationNode()
        {
            return nodeIdentification;           
        }

        /// <summary>
        /// Passes jobValidator.MeasurementInfo in as the list to fill, so when the cached General
        /// node has a MeasurementsList this clears and refills the JobValidator's own list from the
        /// file, dropping in-memory changes; without that node the list comes back untouched.
        /// </summary>
        internal List<string> GetMeasurementTypeList()
        {
            return GetMeasurementInfoList(nodeGeneral, jobValidator.MeasurementInfo);
        }

        /// <summary>
        /// Returns true only when the template folder is readable or absent, the file exists and
        /// parses as XML, and copying its sections into the JobValidator throws nothing; each
        /// failure shows its own message first.
        /// </summary>
        public bool LoadProjectFile(string projectFilePath)
        {
            try
            {
                // The returned file names are discarded; listing the template folder is only a
                // probe for read permission, whose failure aborts the load, while a missing folder
                // is ignored by the handler below and any other exception leaves this method
                // uncaught.
                Directory.GetFiles(fastReporterHaServices.GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath);
            }
            catch (UnauthorizedAccessException)
            {
                //this means the decoder does not have permission to read the project template (usually C)\ProgramData)
                System.Windows.Forms.MessageBox.Show(fastReporterHaServices.GetService<MainForm>(), Resources.Message_JCTemplate_ReadOnly, System.Windows.Forms.Application.ProductName,
                                           System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            catch (DirectoryNotFoundException)
            {
                // A missing template folder is not a permission problem; the checks below report it.
            }
            // A missing project file skips parsing entirely and shows the template-not-found
            // message instead.
            if (File.Exists(projectFilePath))
            {
                try
                {
                    // XmlDocument.Load replaces the document's previous content, so a reload never
                    // merges with the last file.
                    projectProperties.Load(projectFilePath);
                }
                catch (UnauthorizedAccessException)
                {
                    //this means the decoder does not have permission to read the project template (usually C)\ProgramData)
                    System.Windows.Forms.MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                                               Resources.Message_JCTemplate_ReadOnly,
                                               System.Windows.Forms.Application.ProductName,
                                               System.Windows.Forms.MessageBoxButtons.OK,
                                               System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
                catch
                {
                    // Every non-permission failure here, such as malformed XML or a locked file,
                    // is reported as a damaged project.
                    System.Windows.Forms.MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                        Resources.Message_ProjectDestroyed, System.Windows.Forms.Application.ProductName,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); 
                    return false;
                }



            }
            else
            {
                System.Windows.Forms.MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                                           Resources.Message_JobComplianceTemplateNotFound,
                                           System.Windows.Forms.Application.ProductName,
                                           System.Windows.Forms.MessageBoxButtons.OK,
                                           System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }

            try
            {
                if (projectProperties != null)
                {
                    // Reading assumes required children such as FileNaming exist and that boolean
                    // or numeric texts parse; a missing element or bad text throws into the catch
                    // below. Sections copied before the throw stay in the JobValidator, so a
                    // failed load can leave it partly updated.
                    ReadJobValidatorFile(projectProperties);
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                       Resources.MsgJobValidatorTemplateOopenError, System.Windows.Forms.Application.ProductName,
                       System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Order matters: General is read first because the read-only flag handed to the
        /// measurement validators comes from its ProjectAttribute, and Identification is read
        /// before the measurement sections.
        /// </summary>
        private JobValidator ReadJobValidatorFile(XmlDocument jobValidatorXmlFile)
        {
            ReadInternalVersionNode();

            nodeGeneral = GetGeneralNode();
            if (nodeGeneral != null)
            {
                ReadGeneralSettings(nodeGeneral);
                // Assigned back so that a null MeasurementInfo becomes a new list when the file
                // has a MeasurementsList.
                jobValidator.MeasurementInfo = GetMeasurementInfoList(nodeGeneral, jobValidator.MeasurementInfo);
            }

            // Exact, case-sensitive comparison on the trimmed attribute: "ReadOnly" gives true,
            // "readonly" or "ReadWrite" gives false. When the file has no ProjectAttribute,
            // whatever value the JobValidator already held decides.
            var isReadOnly = (!string.IsNullOrEmpty(jobValidator.ProjectAttribute) && jobValidator.ProjectAttribute == "ReadOnly");
            // Only looks the node up and returns it; the field is assigned here.
            nodeIdentification = SetIdentificationNode();
            if (nodeIdentification != null)
            {
                ReadGeneralInformation(nodeIdentification);
                ReadIdentificationInformation(nodeIdentification);
                // Unlike the two calls before it, ReadFilenameFields does not check that
                // FileNaming exists, so an Identification element without it fails the whole load.
                ReadFilenameFields(nodeIdentification);
            }


            // Measurement sections are handed on whenever the element exists, regardless of what
            // MeasurementInfo lists; saving, by contrast, writes a section only when
            // MeasurementInfo names it.
            var nodeOtdr = GetOtdrNode();
            if (nodeOtdr != null)
            {
                ReadOtdrInformation(nodeOtdr, isReadOnly);
            }

            var nodeOlm = GetOlmNode();
            if (nodeOlm != null)
            {
                ReadOlmInformation(nodeOlm, isReadOnly);
            }

            var nodeFip = GetFipNode();
            if (nodeFip != null)
            {
                ReadFipInformation(nodeFip, isReadOnly);
            }

            // Returns the same JobValidator the constructor received; LoadProjectFile ignores the
            // value.
            return jobValidator;
        }

        private void ReadFipInformation(XmlNode nodeFip, bool isReadOnly)
        {
            // The key matches the element name; when GetValidator returns null the FIP section is
            // skipped without a message.
            var v = JobValidatorFileProcessing.GetValidator("FIP");
            if (v != null)
                v.LoadFromXml(nodeFip, isReadOnly);
        }

        /// <summary>
        /// Looks only at direct children of the root, so a nested FIP element is not found, and an
        /// empty document yields null.
        /// </summary>
        private XmlNode GetFipNode()
        {
            XmlNode nodeFip = null;
            if (projectProperties.DocumentElement != null)
            {
                nodeFip = projectProperties.DocumentElement.SelectSingleNode("FIP");
            }
            return nodeFip;
        }

        /// <summary>
        /// Example: a MeasurementsList holding " OTDR " and "FIP" yields ["OTDR", "FIP"], trimmed
        /// and in file order, with duplicates kept. When MeasurementsList is missing the given list
        /// comes back unchanged, possibly null; when it is present but empty the list is cleared.
        /// </summary>
        private List<string> GetMeasurementInfoList(XmlNode parentNode, List<string> measurementInfoList)
        {
            if (parentNode != null)
            {
                var nodeOfMeasurementsList = parentNode.SelectSingleNode("MeasurementsList");
                if (nodeOfMeasurementsList != null)
                {
                    var measurementNodeList = nodeOfMeasurementsList.SelectNodes("MeasurementType");

                    // Reuses the caller's list when there is one, so anyone holding that list sees
                    // the new contents without reassigning.
                    if (measurementInfoList == null) measurementInfoList = new List<string>();
                    else measurementInfoList.Clear();

                    if (measurementNodeList != null && measurementNodeList.Count > 0)
                    {
                        foreach (XmlNode measurementTypeNode in measurementNodeList)
                        {
                            if ((measurementTypeNode != null))
                                measurementInfoList.Add(measurementTypeNode.InnerText.Trim());
                        }
                    }
                }
            }
            return measurementInfoList;
        }

        private void ReadOtdrInformation(XmlNode nodeOtdr, bool isReadOnly)
        {
            // Same as the FIP case, keyed by "OTDR".
            var v = JobValidatorFileProcessing.GetValidator("OTDR");
            if (v != null)
                v.LoadFromXml(nodeOtdr, isReadOnly);

        }

        private void ReadOlmInformation(XmlNode nodeOlm, bool isReadOnly)
        {
            // "iOLM" is also the MeasurementInfo entry that makes saving write this section back,
            // so its spelling has to stay in step across reading and writing.
            var v = JobValidatorFileProcessing.GetValidator("iOLM");
            if (v != null)
                v.LoadFromXml(nodeOlm, isReadOnly);
        }

        /// <summary>
        /// Same direct-child lookup as GetFipNode, for the OTDR element.
        /// </summary>
        private XmlNode GetOtdrNode()
        {
            XmlNode nodeOtdr = null;
            if (projectProperties.DocumentElement != null)
            {
                nodeOtdr = projectProperties.DocumentElement.SelectSingleNode("OTDR");
            }
            return nodeOtdr;
        }

        private XmlNode GetOlmNode()
        {
            XmlNode nodeOlm = null;
            if (projectProperties.DocumentElement != null)
            {
                nodeOlm = projectProperties.DocumentElement.SelectSingleNode("iOLM");
            }
            return nodeOlm;
        }

        /// <summary>
        /// Only the CustomIDList part is read here; without it the JobValidator keeps whatever
        /// custom identifiers it already had.
        /// </summary>
        private void ReadIdentificationInformation(XmlNode parentNode)
        {
            var nodeCustomId = parentNode.SelectSingleNode("CustomIDList");
            if (nodeCustomId != null)
            {
                ReadCustomIdentifier(nodeCustomId);
            }
        }

        /// <summary>
        /// The version text is stored trimmed and not compared with anything here; a file without
        /// InternalVersion leaves the previous value.
        /// </summary>
        private void ReadInternalVersionNode()
        {            
            XmlNode nodeInternalVersion = null;
            if (projectProperties.DocumentElement != null)
            {
                nodeInternalVersion = projectProperties.DocumentElement.SelectSingleNode("InternalVersion");
                if (nodeInternalVersion != null)
                {
                    jobValidator.InternalVersion = nodeInternalVersion.InnerText.Trim();
                }
            }  
        }

        /// <summary>
        /// The local variable shadows the field of the same name; the caller stores the result in
        /// the field.
        /// </summary>
        private XmlNode GetGeneralNode()
        {
            XmlNode nodeGeneral = null;
            if (projectProperties.DocumentElement != null)
            {
                nodeGeneral = projectProperties.DocumentElement.SelectSingleNode("General");
            }
            return nodeGeneral;
        }

        private XmlNode SetIdentificationNode()
        {
            XmlNode nodeIdentification = null;
            if (projectProperties.DocumentElement != null)
            {
                nodeIdentification = projectProperties.DocumentElement.SelectSingleNode("Identification");
            }
            return nodeIdentification;
        }

        /// <summary>
        /// Validate and the CustomID entries are independent: either may be missing, and zero
        /// CustomID elements still lead to five default identifiers.
        /// </summary>
        private void ReadCustomIdentifier(XmlNode parentNode)
        {
            var validateNode = parentNode.SelectSingleNode("Validate");
            if (validateNode != null)
            {
                // Empty text counts as applied; otherwise Convert.ToBoolean accepts "True" or
                // "false" in any case, and text such as "yes" throws a FormatException that fails
                // the load.
                jobValidator.JobValidatorCustomIdentifierField.IsApplied = ((string.IsNullOrEmpty(validateNode.InnerText))
                                                                           || (Convert.ToBoolean(validateNode.InnerText)));
            }

            // SelectNodes yields an empty list rather than null when nothing matches, so the
            // padding step still runs.
            var customIdentifierNode = parentNode.SelectNodes("CustomID");
            if (customIdentifierNode != null)
            {
                ReadCustomIdentifierNodes(customIdentifierNode);
            }
        }

        /// <summary>
        /// Parsed identifiers are loaded into the instance-level customIdentifier collection, which
        /// is cleared first and never replaced.
        /// </summary>
        private void ReadCustomIdentifierNodes(XmlNodeList customIdentifierNode)
        {
            // Cleared in place because the JobValidator may already hold this instance from a
            // previous load.
            customIdentifier.Clear();
            foreach (XmlNode node in customIdentifierNode)
            {
                // Entries keep file order; each CustomID element must carry every child read by
                // GetCustomIdentifierFieldFromXmlNode.
                customIdentifier.Add(GetCustomIdentifierFieldFromXmlNode(node));
            }

            // Pads up to five entries; more than five from the file are all kept. Example: two
            // CustomID elements lead to added Identifiers2, Identifiers3 and Identifiers4; none
            // lead to Identifiers0 through Identifiers4.
            if (customIdentifier.Count < 5)
            {
                //add default custom identifiers if file does not have 5 custom identifiers
                for (int i = customIdentifier.Count; i < 5; i++)
                {
                    var name = "Identifiers" + i;
                    // Every padded slot gets caption "None", an empty value and the same boolean
                    // and numeric constructor arguments; the character limit follows the FIP flag,
                    // as for entries read from the file.
                    customIdentifier.Add(new CustomIdentifierField(name, "None", string.Empty, false, 1, 99, 1, false, false, false) { MaximumSupportedCharacters = isFipChecked ? 30 : 40 });
                }
            }
            // apply
            jobValidator.JobValidatorCustomIdentifierField.CustomIdentifier = customIdentifier;
        }

        /// <summary>
        /// Every child used here must exist, or the indexer yields null and the InnerText access
        /// throws. Level text is appended to "Identifiers", so Level 2 gives Identifiers2.
        /// IncrementStart and IncrementStop texts go in as the fifth and sixth constructor
        /// arguments and IncrementStep, parsed as an integer, as the seventh; AutoIncrement and
        /// Validate are each passed twice.
        /// </summary>
        private Field GetCustomIdentifierFieldFromXmlNode(XmlNode node)
        {
            var ischecked = Convert.ToBoolean(node["Validate"].InnerText);
            var name = "Identifiers" + node["Level"].InnerText;
            var caption = node["Name"].InnerText;
            var value = node["Value"].InnerText;
            var enableTextBox = Convert.ToBoolean(node["AutoIncrement"].InnerText);
            var customIdcheckbox = ischecked;
            var defaultValue = Convert.ToString(node["IncrementStart"].InnerText);
            var step = Convert.ToString(node["IncrementStop"].InnerText);
            // Empty or non-numeric text throws a FormatException here, which fails the load.
            var end = Convert.ToInt32(node["IncrementStep"].InnerText);

            return new CustomIdentifierField(name, caption, value, enableTextBox, defaultValue, step, end, customIdcheckbox, enableTextBox, ischecked)
            {
                MaximumSupportedCharacters = isFipChecked ? 30 : 40
            };
        }

        /// <summary>
        /// The six fields follow one pattern: when a field element is present, its Validate and
        /// Value children are required, and Comments also needs IsExactMatch. Unlike custom
        /// identifiers, a Validate text other than "true" simply reads as false instead of
        /// throwing.
        /// </summary>
        private void ReadGeneralInformation(XmlNode parentNode)
        {
            var nodeGeneralInformation = parentNode.SelectSingleNode("GeneralInformation");
            if (nodeGeneralInformation != null)
            {
                var nodeValidate = nodeGeneralInformation.SelectSingleNode("Validate");
                if (nodeValidate != null)
                {
                    // Trim and ToLower make " TRUE " read as true, while "1" or "yes" read as
                    // false.
                    jobValidator.JobValidatorGeneralIdentificationFields.IsApplied = (nodeValidate.InnerText.Trim().ToLower() == "true");
                }


                var nodeJobId = nodeGeneralInformation.SelectSingleNode("JobID");
                if (nodeJobId != null)
                {
                    var nodeValidateSubNode = nodeJobId.SelectSingleNode("Validate");
                    jobValidator.JobValidatorGeneralIdentificationFields.JobId.Validate = (nodeValidateSubNode.InnerText.Trim().ToLower() == "true");
                    var nodeValueSubNode = nodeJobId.SelectSingleNode("Value");
                    // A blank Value keeps the values already in the JobValidator; a non-empty one
                    // replaces the list with that single trimmed value and also sets DisplayValue,
                    // so "  J-100 " becomes ["J-100"].
                    if (nodeValueSubNode.InnerText.Trim() != string.Empty)
                    {
                        jobValidator.JobValidatorGeneralIdentificationFields.JobId.Values.Clear();
                        jobValidator.JobValidatorGeneralIdentificationFields.JobId.Values.Add(nodeValueSubNode.InnerText.Trim());
                        jobValidator.JobValidatorGeneralIdentificationFields.JobId.DisplayValue = nodeValueSubNode.InnerText.Trim();
                    }
                }

                // Customer, Company, OperatorA and OperatorB repeat the JobID handling step for
                // step.
                var nodeCustomer = nodeGeneralInformation.SelectSingleNode("Customer");
                if (nodeCustomer != null)
                {
                    var nodeValidateSubNode = nodeCustomer.SelectSingleNode("Validate");
                    jobValidator.JobValidatorGeneralIdentificationFields.Customer.Validate = (nodeValidateSubNode.InnerText.Trim().ToLower() == "true");
                    var nodeValueSubNode = nodeCustomer.SelectSingleNode("Value");
                    if (nodeValueSubNode.InnerText.Trim() != string.Empty)
                    {
                        jobValidator.JobValidatorGeneralIdentificationFields.Customer.Values.Clear();
                        jobValidator.JobValidatorGeneralIdentificationFields.Customer.Values.Add(nodeValueSubNode.InnerText.Trim());
                        jobValidator.JobValidatorGeneralIdentificationFields.Customer.DisplayValue = nodeValueSubNode.InnerText.Trim();
                    }
                }

                var nodeCompany = nodeGeneralInformation.SelectSingleNode("Company");
                if (nodeCompany != null)
                {
                    var nodeValidateSubNode = nodeCompany.SelectSingleNode("Validate");
                    jobValidator.JobValidatorGeneralIdentificationFields.Company.Validate = (nodeValidateSubNode.InnerText.Trim().ToLower()
                                                                                                       == "true");
                    var nodeValueSubNode = nodeCompany.SelectSingleNode("Value");
                    if (nodeValueSubNode.InnerText.Trim() != string.Empty)
                    {
                        jobValidator.JobValidatorGeneralIdentificationFields.Company.Values.Clear();
                        jobValidator.JobValidatorGeneralIdentificationFields.Company.Values.Add(nodeValueSubNode.InnerText.Trim());
                        jobValidator.JobValidatorGeneralIdentificationFields.Company.DisplayValue = nodeValueSubNode.InnerText.Trim();
                    }
                }

                var nodeOperatorA = nodeGeneralInformation.SelectSingleNode("OperatorA");
                if (nodeOperatorA != null)
                {
                    var nodeValidateSubNode = nodeOperatorA.SelectSingleNode("Validate");
                    jobValidator.JobValidatorGeneralIdentificationFields.OperatorA.Validate = (nodeValidateSubNode.InnerText.Trim().ToLower()
                                                                                                         == "true");
                    var nodeValueSubNode = nodeOperatorA.SelectSingleNode("Value");
                    if (nodeValueSubNode.InnerText.Trim() != string.Empty)
                    {
                        jobValidator.JobValidatorGeneralIdentificationFields.OperatorA.Values.Clear();
                        jobValidator.JobValidatorGeneralIdentificationFields.OperatorA.Values.Add(nodeValueSubNode.InnerText.Trim());
                        jobValidator.JobValidatorGeneralIdentificationFields.OperatorA.DisplayValue = nodeValueSubNode.InnerText.Trim();
                    }
                }

                var nodeOperatorB = nodeGeneralInformation.SelectSingleNode("OperatorB");
                if (nodeOperatorB != null)
                {
                    var nodeValidateSubNode = nodeOperatorB.SelectSingleNode("Validate");
                    jobValidator.JobValidatorGeneralIdentificationFields.OperatorB.Validate = (nodeValidateSubNode.InnerText.Trim().ToLower()
                                                                                                         == "true");
                    var nodeValueSubNode = nodeOperatorB.SelectSingleNode("Value");
                    if (nodeValueSubNode.InnerText.Trim() != string.Empty)
                    {
                        jobValidator.JobValidatorGeneralIdentificationFields.OperatorB.Values.Clear();
                        jobValidator.JobValidatorGeneralIdentificationFields.OperatorB.Values.Add(nodeValueSubNode.InnerText.Trim());
                        jobValidator.JobValidatorGeneralIdentificationFields.OperatorB.DisplayValue = nodeValueSubNode.InnerText.Trim();
                    }
                }

                var nodeComments = nodeGeneralInformation.SelectSingleNode("Comments");
                if (nodeComments != null)
                {
                    var nodeValidateSubNode = nodeComments.SelectSingleNode("Validate");
                    jobValidator.JobValidatorGeneralIdentificationFields.Comments.Validate = (nodeValidateSubNode.InnerText.Trim().ToLower()
                                                                                                        == "true");
                    // Its text follows the same "true" comparison as Validate.
                    var nodeValidateExactMatch = nodeComments.SelectSingleNode("IsExactMatch");
                    jobValidator.JobValidatorGeneralIdentificationFields.Comments.ExactMatch = (nodeValidateExactMatch.InnerText.Trim().ToLower()
                                                                                                       == "true");
                    var nodeValueSubNode = nodeComments.SelectSingleNode("Value");
                    if (nodeValueSubNode.InnerText.Trim() != string.Empty)
                    {
                        jobValidator.JobValidatorGeneralIdentificationFields.Comments.Values.Clear();
                        jobValidator.JobValidatorGeneralIdentificationFields.Comments.Values.Add(nodeValueSubNode.InnerText.Trim());
                        jobValidator.JobValidatorGeneralIdentificationFields.Comments.DisplayValue = nodeValueSubNode.InnerText.Trim();
                    }
                }
            }
        }

        /// <summary>
        /// FileNaming and its Validate, CustomField and Separator children are required; a missing
        /// one throws a NullReferenceException into LoadProjectFile's generic handler. Only
        /// IncludeWavelegthSeparator may be absent.
        /// </summary>
        private void ReadFilenameFields(XmlNode parentNode)
        {
            var nodeVal = parentNode.SelectSingleNode("FileNaming").SelectSingleNode("Validate");
            // Same rule as the custom identifier flag: empty text means applied, otherwise
            // Convert.ToBoolean must accept the text.
            jobValidator.JobValidatorFilenameField.IsApplied = ((string.IsNullOrEmpty(nodeVal.InnerText))
                                                               ? true
                                                               : (Convert.ToBoolean(nodeVal.InnerText)));

            var identifierNode = parentNode.SelectSingleNode("FileNaming").SelectNodes("Identifier");
            ReadFilenameNodes(identifierNode);

            var customFieldNode = parentNode.SelectSingleNode("FileNaming").SelectSingleNode("CustomField");
            // Stored without trimming, unlike the general identification fields.
            jobValidator.JobValidatorFilenameField.CustomField = customFieldNode.InnerText;

            var separatorNode = parentNode.SelectSingleNode("FileNaming").SelectSingleNode("Separator");
            // Also untrimmed, so a separator made of a single space survives a load.
            jobValidator.JobValidatorFilenameField.Separator = separatorNode.InnerText;

            // WriteFilenameFieldsToXml writes the element with this same spelling; changing either
            // side loses the setting on reload.
            var includeWavelegthSeparatorNode = parentNode.SelectSingleNode("FileNaming").SelectSingleNode("IncludeWavelegthSeparator");

            bool includeWavelegthSeparator = false;
            // A missing element or text that bool.TryParse rejects leaves
            // IncludeWavelengthSeparator unchanged.
            if (includeWavelegthSeparatorNode != null
                && bool.TryParse(includeWavelegthSeparatorNode.InnerText, out includeWavelegthSeparator))
            {
                jobValidator.JobValidatorFilenameField.IncludeWavelengthSeparator = includeWavelegthSeparator;
            }


        }
        /// <summary>
        /// Builds a new collection in file order with no padding or de-duplication, then hands it
        /// to the JobValidator.
        /// </summary>
        private void ReadFilenameNodes(XmlNodeList identifierNode)
        {
            fileNameFields = new FieldCollection();
            foreach (XmlNode node in identifierNode)
            {
                fileNameFields.Add(GetFilenameFieldFromXmlNode(node));
            }
            jobValidator.JobValidatorFilenameField.FilenameFields = fileNameFields;

        }

        /// <summary>
        /// Name, Level and Selected must exist, but bad numbers do not fail the load: int.TryParse
        /// leaves 0, so Level "x" becomes 0.
        /// </summary>
        private Field GetFilenameFieldFromXmlNode(XmlNode node)
        {
            var name = node["Name"].InnerText;
            int level = 0;
            int.TryParse(node["Level"].InnerText, out level);
            int selected = 0;
            int.TryParse(node["Selected"].InnerText, out selected);
            // The stored name stays the key and GetName supplies the caption shown for it.
            return new FilenameField(name, GetName(name), selected, level);
        }

        /// <summary>
        /// Identifier and wavelength captions come from the resource manager service, CustomField
        /// from the project resources, and the other known names from fixed English text. Any other
        /// name, for example Identifiers6, is returned unchanged as its own caption.
        /// </summary>
        private string GetName(string name)
        {
            string caption = name;
            var resourceManager = fastReporterHaServices.GetService<System.Resources.ResourceManager>();
            switch (name)
            {
                case "Identifiers1":
                    // ResourceManager.GetString returns null for a key it does not hold, which
                    // would then become the caption.
                    caption = resourceManager.GetString("Identifier1");
                    break;
                case "Identifiers2":
                    caption = resourceManager.GetString("Identifier2");
                    break;
                case "Identifiers3":
                    caption = resourceManager.GetString("Identifier3");
                    break;
                case "Identifiers4":
                    caption = resourceManager.GetString("Identifier4");
                    break;
                case "Identifiers5":
                    caption = resourceManager.GetString("Identifier5");
                    break;
                case "JobID":
                    caption = "Job ID";
                    break;
                case "TestDate":
                    caption = "Test date";
                    break;
                case "Customer":
                    caption = "Customer";
                    break;
                case "Company":
                    caption = "Company";
                    break;
                case "OperatorA":
                    caption = "Operator A";
                    break;
                case "OperatorB":
                    caption = "Operator B";
                    break;
                case "UnitModel":
                    caption = "Unit model";
                    break;
                case "CustomField":
                    caption = Resources.CustomField;
                    break;
                case "Wavelengths":
                    caption = resourceManager.GetString("Wavelengths");
                    break;
                default:
                    break;
            }
            return caption;
        }

        /// <summary>
        /// Each Properties child is optional and stored trimmed; dates stay as text and are never
        /// parsed, so any date format loads.
        /// </summary>
        private void ReadGeneralSettings(XmlNode parentNode)
        {
            var nodeProperties = parentNode.SelectSingleNode("Properties");
            if (nodeProperties != null)
            {
                var nodeProjectName = nodeProperties.SelectSingleNode("ProjectName");
                if (nodeProjectName != null)
                {
                    jobValidator.ProjectName = nodeProjectName.InnerText.Trim();
                }

                var nodeProjectDateCreation = nodeProperties.SelectSingleNode("ProjectDateCreation");
                if (nodeProjectDateCreation != null)
                {
                    jobValidator.ProjectDateCreation = nodeProjectDateCreation.InnerText.Trim();
                }

                var nodeProjectDateUpdate = nodeProperties.SelectSingleNode("ProjectDateUpdate");
                if (nodeProjectDateUpdate != null)
                {
                    jobValidator.ProjectDateUpdate = nodeProjectDateUpdate.InnerText.Trim();
                }

                var nodeProjectAttribute = nodeProperties.SelectSingleNode("ProjectAttribute");
                if (nodeProjectAttribute != null)
                {
                    jobValidator.ProjectAttribute = nodeProjectAttribute.InnerText.Trim();
                }
            }

            // DuplicateMeasurement sits directly under General, not under Properties, matching
            // where WriteGeneralFieldsToXml puts it.
            var nodeDuplicateMeasurement = parentNode.SelectSingleNode("DuplicateMeasurement");
            if (nodeDuplicateMeasurement != null)
            {
                var duplicateMeasurement = false;
                // Accepts "True" or "false" in any case; other text keeps the previous setting
                // instead of failing.
                if (bool.TryParse(nodeDuplicateMeasurement.InnerText, out duplicateMeasurement))
                {
                    jobValidator.ToValidateDuplicateMeasurement = duplicateMeasurement;
                }
            }



        }

        /// <summary>
        /// Both dates are stamped with the current local time on every save, so a
        /// ProjectDateCreation read from the file is not carried over. MeasurementInfo must be
        /// non-null here, and its order becomes the order of the MeasurementType elements.
        /// </summary>
        private void WriteGeneralFieldsToXml(XmlDocument jobValidatorXmlDoc, bool isReadOnly)
        {
            var nodeGeneral = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "General", "");

            var nodeProperties = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "Properties", "");
            nodeGeneral.AppendChild(nodeProperties);

            var nodeProjectName = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "ProjectName", "");
            nodeProjectName.InnerText = jobValidator.ProjectName;
            nodeProperties.AppendChild(nodeProjectName);

            var nodeProjectDateCreation = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "ProjectDateCreation", "");
            // Long date and long time follow the current culture; the reader keeps the text as is,
            // so culture differences do not break a reload.
            nodeProjectDateCreation.InnerText = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();

            nodeProperties.AppendChild(nodeProjectDateCreation);

            var nodeProjectDateUpdate = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "ProjectDateUpdate", "");
            nodeProjectDateUpdate.InnerText = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToLongTimeString();

            nodeProperties.AppendChild(nodeProjectDateUpdate);

            var nodeProjectAttribute = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "ProjectAttribute", "");
            // Writes the exact "ReadOnly" spelling that ReadJobValidatorFile compares against on
            // the next load.
            nodeProjectAttribute.InnerText = isReadOnly ? "ReadOnly" : "ReadWrite";
            nodeProperties.AppendChild(nodeProjectAttribute);

            var nodeMeasurementsList = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "MeasurementsList", "");
            nodeGeneral.AppendChild(nodeMeasurementsList);

            foreach (var measure in jobValidator.MeasurementInfo)
            {
                var nodeMeasurement = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "MeasurementType", "");
                nodeMeasurement.InnerText = measure;
                nodeMeasurementsList.AppendChild(nodeMeasurement);
            }

            var nodeDuplicateMeasurement = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "DuplicateMeasurement", "");
            // "True" and "False" are both accepted by bool.TryParse on reload.
            nodeDuplicateMeasurement.InnerText = jobValidator.ToValidateDuplicateMeasurement ? "True" : "False";
            nodeGeneral.AppendChild(nodeDuplicateMeasurement);

            // Appended after the InternalVersion element that WriteVersionInfo put in place.
            jobValidatorXmlDoc.DocumentElement.AppendChild(nodeGeneral);

        }

        /// <summary>
        /// Returns true only when the file was written. Building the document happens outside the
        /// try below, so an exception there, such as a FilenameFields entry of the wrong type,
        /// propagates to the caller without a message.
        /// </summary>
        internal bool SaveJobValidatorProjectFile(string filename, bool isSaveProjectAsTemplate, bool isReadOnly)
        {
            try
            {
                // Same permission probe as in LoadProjectFile; here the message also names the
                // template folder path.
                Directory.GetFiles(FastReporterHaServices.CreateInstance().GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath);
            }
            catch (UnauthorizedAccessException)
            {
                //this means the decoder does not have permission to read the project template (usually C)\ProgramData)
                System.Windows.Forms.MessageBox.Show(FastReporterHaServices.CreateInstance().GetService<MainForm>(),
                        string.Format(Resources.Message_JCTemplate_ReadOnly2, FastReporterHaServices.CreateInstance().GetService<IApplicationSetting>().DefaultJobValidatorProjectTemplatePath), System.Windows.Forms.Application.ProductName,
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            catch (DirectoryNotFoundException)
            {
                // A missing template folder is not a permission problem; the write below reports it.
            }

            XmlDocument jobValidatorXmlDoc = new XmlDocument();
            // A fresh document holding only the root, so nothing from the loaded file carries into
            // the saved one except what the JobValidator holds.
            jobValidatorXmlDoc.LoadXml("<?xml version=\"1.0\"?>\n" +
                                      "<JobCompliance></JobCompliance>");

            //add internal version
            WriteVersionInfo(jobValidatorXmlDoc);

            // Must run after WriteVersionInfo, which replaces the root's whole InnerXml; reversing
            // the two would erase General.
            WriteGeneralFieldsToXml(jobValidatorXmlDoc, isReadOnly);


            // The three identification writers below look up Identification and append to it
            // without a null check, so it has to exist before they run.
            if (jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/Identification") == null)
            {
                var nodeIdentification = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "Identification", "");
                jobValidatorXmlDoc.DocumentElement.AppendChild(nodeIdentification);
            }

            // The resulting child order under Identification is GeneralInformation, CustomIDList,
            // FileNaming.
            WriteGeneralIdentificationFieldsToXml(jobValidatorXmlDoc);
            WriteCustomIdentifierFieldsToXml(jobValidatorXmlDoc);
            WriteFilenameFieldsToXml(jobValidatorXmlDoc);

            // List.Contains is an exact, case-sensitive match, so an entry "otdr" writes no OTDR
            // section.
            if (jobValidator.MeasurementInfo.Contains("OTDR"))
            {
                WriteOtdrFieldsToXml(jobValidatorXmlDoc);
            }

            if (jobValidator.MeasurementInfo.Contains("iOLM"))
            {
                WriteOlmFieldsToXml(jobValidatorXmlDoc);
            }

            if (jobValidator.MeasurementInfo.Contains("FIP"))
            {
                WriteFipFieldsToXml(jobValidatorXmlDoc);
            }

            try
            {
                // With a null encoding, XmlTextWriter writes UTF-8; an existing file at the path
                // is overwritten.
                using (XmlTextWriter xw = new XmlTextWriter(filename, null))
                {
                    xw.Formatting = Formatting.Indented;
                    jobValidatorXmlDoc.Save(xw);
                    xw.Close();
                }

            }
            catch (UnauthorizedAccessException)
            {
                //this means the decoder does not have permission to read the project template (usually C)\ProgramData)
                System.Windows.Forms.MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                                            string.Format(Resources.Message_JCTemplate_ReadOnly1, string.Format("{0}", Path.GetFileNameWithoutExtension(filename))), System.Windows.Forms.Application.ProductName,
                                           System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                // The message for a permission failure names the file without its extension.
                return false;
            }
            catch (PathTooLongException ex)
            {
                System.Windows.Forms.MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                        ex.Message, System.Windows.Forms.Application.ProductName);
                return false;
            }
            catch (Exception ex)
            {
                // Any other write failure shows the exception's own message.
                System.Windows.Forms.MessageBox.Show(fastReporterHaServices.GetService<MainForm>(),
                        ex.Message, System.Windows.Forms.Application.ProductName);
                return false;
            }


            return true;
        }

        /// <summary>
        /// Always writes "1.0" as the version, regardless of the InternalVersion read from a loaded
        /// file. Setting the root's InnerXml drops any children it already had, which is why this
        /// call comes first.
        /// </summary>
        private void WriteVersionInfo(XmlDocument jobValidatorXmlDoc)
        {
            var xmlDocHeader = new XmlDocument();
            xmlDocHeader.LoadXml("<InternalVersion></InternalVersion>");
            xmlDocHeader.DocumentElement.InnerText = "1.0";


            if (jobValidatorXmlDoc != null)
                jobValidatorXmlDoc.SelectSingleNode("//JobCompliance").InnerXml = xmlDocHeader.InnerXml;
        }

        /// <summary>
        /// The validator serializes itself into its own XmlDocument; only the inner XML of the
        /// first FIP element found anywhere in it is copied, as text, into JobCompliance/FIP. That
        /// document must contain an FIP element, or the lookup returns null and the save throws.
        /// </summary>
        private void WriteFipFieldsToXml(XmlDocument jobValidatorXmlDoc)
        {
            var v = JobValidatorFileProcessing.GetValidator("FIP");

            if (v == null) return;

            var fipDoc = v.SaveXml();

            if (fipDoc != null)
            {
                if (jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/FIP") == null)
                {
                    var nodeFip = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "FIP", "");
                    jobValidatorXmlDoc.SelectSingleNode("//JobCompliance").AppendChild(nodeFip);
                }

                jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/FIP").InnerXml = fipDoc.SelectSingleNode("//FIP").InnerXml;

            }
        }

        /// <summary>
        /// Same steps as WriteFipFieldsToXml, for the iOLM section.
        /// </summary>
        private void WriteOlmFieldsToXml(XmlDocument jobValidatorXmlDoc)
        {
            var v = JobValidatorFileProcessing.GetValidator("iOLM");

            if (v == null) return;

            var olmDoc = v.SaveXml();

            if (olmDoc != null)
            {

                if (jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/iOLM") == null)
                {
                    var nodeOlm = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "iOLM", "");
                    jobValidatorXmlDoc.SelectSingleNode("//JobCompliance").AppendChild(nodeOlm);
                }

                jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/iOLM").InnerXml = olmDoc.SelectSingleNode("//iOLM").InnerXml;
            }
        }

        /// <summary>
        /// Same steps again for OTDR, which is written before iOLM and FIP and so comes first among
        /// the measurement sections.
        /// </summary>
        private void WriteOtdrFieldsToXml(XmlDocument jobValidatorXmlDoc)
        {
            var v = JobValidatorFileProcessing.GetValidator("OTDR");

            if (v == null) return;

            var otdrDoc = v.SaveXml();

            if (otdrDoc != null)
            {

                if (jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/OTDR") == null)
                {
                    var nodeOtdr = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "OTDR", "");
                    jobValidatorXmlDoc.SelectSingleNode("//JobCompliance").AppendChild(nodeOtdr);
                }

                jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/OTDR").InnerXml = otdrDoc.SelectSingleNode("//OTDR").InnerXml;
            }
        }

        /// <summary>
        /// Builds FileNaming in a scratch document and copies it over as an XML string, which moves
        /// the content between documents without importing nodes.
        /// </summary>
        private void WriteFilenameFieldsToXml(XmlDocument jobValidatorXmlDoc)
        {
            var xmlDocFileNaming = new XmlDocument();
            xmlDocFileNaming.LoadXml("<FileNaming></FileNaming>");

            var valNode = xmlDocFileNaming.DocumentElement;
            var filenaming = xmlDocFileNaming.CreateNode(XmlNodeType.Element, "Validate", "");
            filenaming.InnerText = (jobValidator.JobValidatorFilenameField.IsApplied) ? "True" : "False";
            valNode.AppendChild(filenaming);

            // The foreach casts each entry, so FilenameFields must contain only FilenameField
            // objects; order is kept, and Level and Selected are written as integers that TryParse
            // reads back.
            foreach (FilenameField field in jobValidator.JobValidatorFilenameField.FilenameFields)
            {
                var nodeIdentifier = xmlDocFileNaming.CreateNode(XmlNodeType.Element, "Identifier", "");
                AppendNode(xmlDocFileNaming, nodeIdentifier, "Name", field.Name);
                AppendNode(xmlDocFileNaming, nodeIdentifier, "Level", ((FilenameField)(field as FilenameField)).Level.ToString());
                AppendNode(xmlDocFileNaming, nodeIdentifier, "Selected", (((FilenameField)(field as FilenameField)).Selected.ToString()));
                valNode.AppendChild(nodeIdentifier);
            }

            var customField = xmlDocFileNaming.CreateNode(XmlNodeType.Element, "CustomField", "");
            customField.InnerText = jobValidator.JobValidatorFilenameField.CustomField;
            valNode.AppendChild(customField);

            var separatorField = xmlDocFileNaming.CreateNode(XmlNodeType.Element, "Separator", "");
            separatorField.InnerText = jobValidator.JobValidatorFilenameField.Separator;
            valNode.AppendChild(separatorField);

            var valIncludeWavelegthSeparator = xmlDocFileNaming.CreateNode(XmlNodeType.Element, "IncludeWavelegthSeparator", "");
            valIncludeWavelegthSeparator.InnerText = jobValidator.JobValidatorFilenameField.IncludeWavelengthSeparator ? "True" : "False";
            valNode.AppendChild(valIncludeWavelegthSeparator);

            if (xmlDocFileNaming != null)
            {
                if (jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/Identification/FileNaming") == null)
                {
                    var nodeFilenaming = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "FileNaming", "");
                    jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/Identification").AppendChild(nodeFilenaming);
                }

                // Overwrites whatever FileNaming held, so entries removed in memory do not
                // survive.
                jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/Identification/FileNaming").InnerXml = xmlDocFileNaming.SelectSingleNode("FileNaming").InnerXml;
            }
        }
        /// <summary>
        /// Only DisplayValue is written for each field, so a Values list with several entries
        /// reloads as a single entry. ReadGeneralInformation finds children by name, so order here
        /// does not matter to it, and every field it reads is written.
        /// </summary>
        private void WriteGeneralIdentificationFieldsToXml(XmlDocument jobValidatorXmlDoc)
        {
            var xmlDocGeneralInformation = new XmlDocument();
            xmlDocGeneralInformation.LoadXml("<GeneralInformation></GeneralInformation>");

            var valNode = xmlDocGeneralInformation.DocumentElement;
            var genInfo = xmlDocGeneralInformation.CreateNode(XmlNodeType.Element, "Validate", "");
            genInfo.InnerText = (jobValidator.JobValidatorGeneralIdentificationFields.IsApplied)
                                    ? "True"
                                    : "False";
            valNode.AppendChild(genInfo);

            var nodeJobid = GetNode(xmlDocGeneralInformation, "JobID",
                                    jobValidator.JobValidatorGeneralIdentificationFields.JobId.Validate);
            AppendValueNode(xmlDocGeneralInformation, nodeJobid,
                            jobValidator.JobValidatorGeneralIdentificationFields.JobId.DisplayValue);
            valNode.AppendChild(nodeJobid);

            var nodeCustomer = GetNode(xmlDocGeneralInformation, "Customer",
                                       jobValidator.JobValidatorGeneralIdentificationFields.Customer.Validate);
            AppendValueNode(xmlDocGeneralInformation, nodeCustomer,
                            jobValidator.JobValidatorGeneralIdentificationFields.Customer.DisplayValue);
            valNode.AppendChild(nodeCustomer);

            var nodeCompany = GetNode(xmlDocGeneralInformation, "Company",
                                      jobValidator.JobValidatorGeneralIdentificationFields.Company.Validate);
            AppendValueNode(xmlDocGeneralInformation, nodeCompany,
                            jobValidator.JobValidatorGeneralIdentificationFields.Company.DisplayValue);
            valNode.AppendChild(nodeCompany);

            var nodeOperatorA = GetNode(xmlDocGeneralInformation, "OperatorA",
                                        jobValidator.JobValidatorGeneralIdentificationFields.OperatorA.Validate);
            AppendValueNode(xmlDocGeneralInformation, nodeOperatorA,
                            jobValidator.JobValidatorGeneralIdentificationFields.OperatorA.DisplayValue);
            valNode.AppendChild(nodeOperatorA);

            var nodeOperatorB = GetNode(xmlDocGeneralInformation, "OperatorB",
                                        jobValidator.JobValidatorGeneralIdentificationFields.OperatorB.Validate);
            AppendValueNode(xmlDocGeneralInformation, nodeOperatorB,
                            jobValidator.JobValidatorGeneralIdentificationFields.OperatorB.DisplayValue);
            valNode.AppendChild(nodeOperatorB);

            var nodeComments = GetNode(xmlDocGeneralInformation, "Comments",
                                       jobValidator.JobValidatorGeneralIdentificationFields.Comments.Validate);
            // IsExactMatch is written only for Comments, the one field whose reader looks for it.
            AppendExactMatchNode(xmlDocGeneralInformation, nodeComments,
                                 jobValidator.JobValidatorGeneralIdentificationFields.Comments.ExactMatch);
            AppendValueNode(xmlDocGeneralInformation, nodeComments,
                            jobValidator.JobValidatorGeneralIdentificationFields.Comments.DisplayValue);
            valNode.AppendChild(nodeComments);

            if (xmlDocGeneralInformation != null)
            {
                if (jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/Identification/GeneralInformation") == null)
                {
                    var nodeGeneralInfo = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "GeneralInformation", "");
                    jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/Identification").AppendChild(nodeGeneralInfo);
                }

                jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/Identification/GeneralInformation").InnerXml = xmlDocGeneralInformation.SelectSingleNode("GeneralInformation").InnerXml;
            }
        }

        /// <summary>
        /// Level is written as a running index from 0, not taken from the field name, so five
        /// identifiers get Levels 0 to 4 and reload as Identifiers0 through Identifiers4.
        /// </summary>
        private void WriteCustomIdentifierFieldsToXml(XmlDocument jobValidatorXmlDoc)
        {
            var xmlDocCustomIdentify = new XmlDocument();
            xmlDocCustomIdentify.LoadXml("<CustomIDList></CustomIDList>");
            var valNode = xmlDocCustomIdentify.DocumentElement;
            var customId = xmlDocCustomIdentify.CreateNode(XmlNodeType.Element, "Validate", "");
            customId.InnerText = (jobValidator.JobValidatorCustomIdentifierField.IsApplied) ? "True" : "False";
            valNode.AppendChild(customId);


            int index = 0;
            foreach (Field identifier in jobValidator.JobValidatorCustomIdentifierField.CustomIdentifier)
            {
                var nodeCustomIdentifier = xmlDocCustomIdentify.CreateNode(XmlNodeType.Element, "CustomID", "");
                // Each entry must be a CustomIdentifierField; any other Field makes the as-cast
                // yield null and the next line throw.
                var customIdentifierField = (CustomIdentifierField)(identifier as CustomIdentifierField);
                // bool.ToString gives "True" or "False", which Convert.ToBoolean reads back on
                // load.
                AppendNode(xmlDocCustomIdentify, nodeCustomIdentifier, "Validate", customIdentifierField.IsApplied.ToString());
                AppendNode(xmlDocCustomIdentify, nodeCustomIdentifier, "Level", index.ToString());
                AppendNode(xmlDocCustomIdentify, nodeCustomIdentifier, "Name", identifier.Caption);
                AppendValueNode(xmlDocCustomIdentify, nodeCustomIdentifier, identifier.DisplayValue);
                AppendNode(xmlDocCustomIdentify, nodeCustomIdentifier, "AutoIncrement", customIdentifierField.AutoIncrement.ToString());
                // IncrementStart comes from AutoDocumentationStart, IncrementStep from Step
                // through ToString, and IncrementStop from AutoDocumentationStop.
                AppendNode(xmlDocCustomIdentify, nodeCustomIdentifier, "IncrementStart", customIdentifierField.AutoDocumentationStart);
                AppendNode(xmlDocCustomIdentify, nodeCustomIdentifier, "IncrementStep", customIdentifierField.Step.ToString());
                AppendNode(xmlDocCustomIdentify, nodeCustomIdentifier, "IncrementStop", customIdentifierField.AutoDocumentationStop);
                valNode.AppendChild(nodeCustomIdentifier);
                index++;
            }

            if (xmlDocCustomIdentify != null)
            {
                if (jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/Identification/CustomIDList") == null)
                {
                    var nodeCustomList = jobValidatorXmlDoc.CreateNode(XmlNodeType.Element, "CustomIDList", "");
                    jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/Identification").AppendChild(nodeCustomList);
                }

                jobValidatorXmlDoc.SelectSingleNode("//JobCompliance/Identification/CustomIDList").InnerXml =
                    xmlDocCustomIdentify.SelectSingleNode("CustomIDList").InnerXml;
            }
        }

        /// <summary>
        /// Creates an element named after the field with its Validate child; callers append the
        /// Value and, for Comments, IsExactMatch afterwards. Any document works for the first
        /// parameter, as long as the node is later appended within that same document.
        /// </summary>
        private XmlNode GetNode(XmlDocument olmDoc, string type, bool validate)
        {
            XmlNode nodeJobid = olmDoc.CreateNode(XmlNodeType.Element, type, "");
            XmlNode nodeJobValidate = olmDoc.CreateNode(XmlNodeType.Element, "Validate", "");
            nodeJobValidate.InnerText = validate ? "True" : "False";
            nodeJobid.AppendChild(nodeJobValidate);
            return nodeJobid;
        }

        /// <summary>
        /// Setting InnerText escapes markup characters, so a value like "A&lt;B" is stored as text
        /// rather than parsed as XML.
        /// </summary>
        private void AppendValueNode(XmlDocument olmDoc, XmlNode parentNode, string value)
        {
            XmlNode nodeValue = olmDoc.CreateNode(XmlNodeType.Element, "Value", "");
            nodeValue.InnerText = value;
            parentNode.AppendChild(nodeValue);
        }

        /// <summary>
        /// General form of AppendValueNode, with the element name chosen by the caller.
        /// </summary>
        private void AppendNode(XmlDocument olmDoc, XmlNode parentNode, string node, string value)
        {
            XmlNode nodeValue = olmDoc.CreateNode(XmlNodeType.Element, node, "");
            nodeValue.InnerText = value;
            parentNode.AppendChild(nodeValue);
        }

        /// <summary>
        /// Writes the flag as "True" or "False", the same text GetNode uses for Validate.
        /// </summary>
        private void AppendExactMatchNode(XmlDocument olmDoc, XmlNode parentNode, bool value)
        {
            XmlNode nodeValue = olmDoc.CreateNode(XmlNodeType.Element, "IsExactMatch", "");
            nodeValue.InnerText = value ? "True" : "False";
            parentNode.AppendChild(nodeValue);
        }
    }
}
