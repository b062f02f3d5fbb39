/*
 * Builds an empty test-summary XML skeleton for one named test from that test's MDF definition,
 * plus a table of which values each parameter and result accepts. The constructor runs every step:
 * load the MDF, create declaration and root, then append test-info, test-parameters and the
 * test-result subtree. The steps share fields: m_ParentNode is where each section is appended,
 * m_testResultNode holds the result sections, and m_lookupCollection gathers one lookup item per
 * name, so their order cannot change. The tree reaches the document only when TestSummaryDoc is
 * read.
 */
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    public class MDFExtracter
    {
        // Major  Number and Minor Number for Extracter Version
        const byte MAJORNO = 3;
        const byte MINORNO = 4;

        XmlDocument m_testMDFDoc;
        readonly XMLCreator m_testSummaryDoc;
        /// <summary>
        /// Current attach point: test-information while FillTestSection runs, test-info afterwards;
        /// the later sections and TestSummaryDoc all append to or attach whatever it holds.
        /// </summary>
        XmlNode m_ParentNode;
        /// <summary>
        /// Set by AddFixedTestResults; AddVariableTestResults and AddVariableTestResultsBlob append
        /// under it, so they must run after it.
        /// </summary>
        XmlNode m_testResultNode;
        /// <summary>
        /// Keyed by parameter or result name, holding LookupStringItem, LookupIntItem,
        /// LookupEnumItem or LookupFloatItem values; the first item added for a name is kept.
        /// </summary>
        Hashtable m_lookupCollection;
        readonly string m_testName = string.Empty;

        //ctr
        public MDFExtracter(string testName)
        {
            // The whole skeleton is built inside the constructor, so a missing DTD or MDF file
            // throws out of it.
            m_testName = testName;
            m_testSummaryDoc = new XMLCreator();
            m_lookupCollection = new Hashtable();
            CreateEmptyTestSummaryDoc();
        }

        // Create an empty Test Summary
        private void CreateEmptyTestSummaryDoc()
        {
            // Order matters: the MDF must be loaded before any section reads it, test-info must be
            // m_ParentNode before parameters and results are appended, and fixed results set
            // m_testResultNode for the two variable sections.
            LoadTestMDF();
            InitTestSummaryDoc(); // Create the XML decl and root node
            AddTestSection(); // Create the test-summary-section, test-information-section
            AddTestParams();
            AddFixedTestResults();
            AddVariableTestResults();
            AddVariableTestResultsBlob();
        }

        private void LoadTestMDF()
        {
            // The MDF folder sits next to the running executable.
            var curExePath = Path.GetDirectoryName(Application.ExecutablePath);
            var mdfFolderPath = Path.Combine(curExePath, "MDF");
            var mdfFileName = string.Empty;
            var mdfDTDFile = "mdf2.dtd";
            // An unrecognised test name leaves mdfFileName empty, so Path.Combine yields the
            // folder itself, File.Exists reports false and a FileNotFoundException follows.
            switch (m_testName)
            {
                case "BERT":
                    mdfFileName = "BertTest.mdf";
                    break;
                case "RFC":
                    mdfFileName = "RfcTest.mdf";
                    break;
                case "CABLE":
                    mdfFileName = "CableTest.mdf";
                    break;
                case "TrafficGen":
                    mdfFileName = "TrafficGen.mdf";
                    break;
                case "THROUGHMODE":
                    mdfFileName = "ThroughMode.mdf";
                    break;
                case "PING":
                    mdfFileName = "PingTest.mdf";
                    break;
                case "TRACE":
                    mdfFileName = "TraceRoute.mdf";
                    break;
                case "Ethersam":
                    mdfFileName = "EtherSam.mdf";
                    break;
            }
            mdfFileName = Path.Combine(mdfFolderPath, mdfFileName);
            mdfDTDFile = Path.Combine(mdfFolderPath, mdfDTDFile);

            // Both the DTD and the chosen MDF must be present in that folder before anything is
            // loaded.
            if (!File.Exists(mdfDTDFile))
                throw new FileNotFoundException(string.Format("File:{0} not found", mdfDTDFile));
            if (!File.Exists(mdfFileName))
                throw new FileNotFoundException(string.Format("File:{0} not found", mdfFileName));

            m_testMDFDoc = new XmlDocument();

            m_testMDFDoc.Load(mdfFileName);
            // Starts the lookup table fresh right before the section builders fill it.
            m_lookupCollection = new Hashtable();
        }

        // Create root node 
        private void InitTestSummaryDoc()
        {
            // The summary document is still empty here, so the declaration becomes its first node.
            m_testSummaryDoc.AddDeclaration("1.0", "utf-8"); //Assign the created declarion to the test document
            XmlAttribute[] attrs = new XmlAttribute[] { m_testSummaryDoc.CreateSchemaAttribute("TestSummary.xsd") };
            // The root node is created only when the schema attribute exists; XMLCreator keeps it
            // and does not attach it until TestSummaryDoc is read.
            if (attrs[0] != null)
            {
                m_testSummaryDoc.AddRootNode("test-summary", attrs);//creates a root node for the test document
            }
        }

        // Create TestInfo section
        private void AddTestSection()
        {
            XmlNode testinfo = m_testSummaryDoc.CreateNode("test-info");
            if (testinfo != null)
            {
                XmlNode testInformation = m_testSummaryDoc.CreateNode("test-information");
                if (testInformation != null)
                {
                    // FillTestSection appends to m_ParentNode, so it is pointed at
                    // test-information first; afterwards it moves to test-info so parameters and
                    // results become siblings of test-information.
                    m_ParentNode = testInformation;
                    FillTestSection();
                    testinfo.AppendChild(testInformation);
                }
                m_ParentNode = testinfo;
            }
        }

        // Fill the test summary 
        private void FillTestSection()
        {
            // Relative to the document, this finds test-specification only when it is the root
            // element.
            XmlNode testSpec = m_testMDFDoc.SelectSingleNode("test-specification");
            string testName;
            if (testSpec != null)
            {
                testName = testSpec.Attributes.GetNamedItem("name").InnerText;
                if (!string.IsNullOrEmpty(testName))
                {
                    // The name must have exactly five dot-separated parts: for "A.B.C.2.7"
                    // test-name is "A.B.C", major-number "2" and minor-number "7"; any other count
                    // skips these three nodes but the remaining fields are still written.
                    string[] testNameElements = testName.Split(new[] { '.' });
                    if (testNameElements.Length == 5)
                    {
                        var create_test_name = m_testSummaryDoc.CreateNode("test-name",
                                                                 testNameElements[0] + "." +
                                                                 testNameElements[1] + "." +
                                                                 testNameElements[2]);

                        m_ParentNode.AppendChild(create_test_name);

                        create_test_name = m_testSummaryDoc.CreateNode("major-number", testNameElements[3]);
                        m_ParentNode.AppendChild(create_test_name);

                        create_test_name = m_testSummaryDoc.CreateNode("minor-number", testNameElements[4]);
                        m_ParentNode.AppendChild(create_test_name);
                    }
                    //getting module serial number

                    var moduleSrl = m_testSummaryDoc.CreateNode("module-serial-number", "");
                    // These report fields are written empty; CreateNode sets no text when the
                    // value is an empty string.
                    m_ParentNode.AppendChild(moduleSrl);

                    var custName = m_testSummaryDoc.CreateNode("customer-name", "");
                    m_ParentNode.AppendChild(custName);

                    var jobId = m_testSummaryDoc.CreateNode("job-id", "");
                    m_ParentNode.AppendChild(jobId);

                    var contName = m_testSummaryDoc.CreateNode("contractor-name", "");
                    m_ParentNode.AppendChild(contName);

                    var opId = m_testSummaryDoc.CreateNode("operator-id", "");
                    m_ParentNode.AppendChild(opId);

                    var comment = m_testSummaryDoc.CreateNode("comment", "");
                    m_ParentNode.AppendChild(comment);

                    var fileName = m_testSummaryDoc.CreateNode("file-name", "");
                    m_ParentNode.AppendChild(fileName);

                    // The only filled field: the report date converted to nanoseconds since 1970
                    // UTC, as a decimal string.
                    var timeStamp = m_testSummaryDoc.CreateNode("timestamp",
                                                                NativeAPIHelper.GetTimeInNanoSeconds
                                                                    (TestSummaryHelper.GetInstance().ReportDatetime));
                    m_ParentNode.AppendChild(timeStamp);

                    var repHeader = m_testSummaryDoc.CreateNode("report-header", "");
                    m_ParentNode.AppendChild(repHeader);

                    var repTitle = m_testSummaryDoc.CreateNode("report-title", "");
                    m_ParentNode.AppendChild(repTitle);

                    var userInfo = m_testSummaryDoc.CreateNode("user-information", "");
                    m_ParentNode.AppendChild(userInfo);

                    var repFileName = m_testSummaryDoc.CreateNode("report-filename", "");
                    m_ParentNode.AppendChild(repFileName);

                    var type = m_testSummaryDoc.CreateNode("type", "");
                    m_ParentNode.AppendChild(type);

                    var circuitid = m_testSummaryDoc.CreateNode("circuit-id", "");
                    m_ParentNode.AppendChild(circuitid);
                }
            }
        }

        // Creates the test-parameters section and fills the lookup collection
        private void AddTestParams()
        {
            if (m_testMDFDoc == null) return;
            //create the test-parameters core
            XmlNode iParamNode = m_testSummaryDoc.CreateNode("test-parameters");

            //Get the node where the input parameters are present in the MDF
            XmlNodeList iParamList = m_testMDFDoc.SelectNodes("//input-parameters/input-parameter|//input-parameters/input-parameter-group");
            // The union returns matches in document order, and only groups directly under
            // input-parameters are taken here; nested groups are reached through
            // CreateTestGroupParam's recursion, so none is handled twice.
            foreach (XmlNode currentParamNode in iParamList)
            {
                switch (currentParamNode.Name)
                {
                    case "input-parameter":
                        {
                            // Parameters without a name attribute are skipped in both the summary
                            // and the lookup.
                            if (currentParamNode.SelectSingleNode("./@name") != null)
                            {
                                string xmlParamName = currentParamNode.SelectSingleNode("./@name").Value;
                                // Top-level parameters are registered with no group and level 0.
                                XmlNode testParamNode = CreateTestParam(currentParamNode);
                                iParamNode.AppendChild(testParamNode);

                                //Fill the lookup accordingly
                                FillLookUpCollection(currentParamNode, xmlParamName,
                                                     XMLSectionType.ParameterSection, null, 0);
                            }
                        }
                        break;
                    case "input-parameter-group":
                        {

                            // Top-level groups start at level 0.
                            XmlNode testParamNode = CreateTestGroupParam(currentParamNode, 0);
                            iParamNode.AppendChild(testParamNode);
                        }
                        break;
                }
            }
            // Appended under test-info, after test-information.
            m_ParentNode.AppendChild(iParamNode);
        }

        /// <summary>
        /// Builds one parameter-group element, each with group-id "1", and walks its direct
        /// children. Parameters are registered under the innermost group's name with the level
        /// passed in, and each nested group gets level plus one: a parameter in a top group has
        /// level 0, one in a group nested inside it has level 1.
        /// </summary>
        private XmlNode CreateTestGroupParam(XmlNode iparam, ushort groupLevel)
        {
            //First create the Parameter-group node
            string grpName = iparam.Attributes.GetNamedItem("name").InnerText;
            XmlAttribute[] grpNameAttrs = new XmlAttribute[] 
                { 
                    m_testSummaryDoc.CreateAttribute("name",grpName),
                    m_testSummaryDoc.CreateAttribute("group-id","1") 
                };
            XmlNode testParamGrpNode = m_testSummaryDoc.CreateNode("parameter-group", XmlNodeType.Element,
                                                                   grpNameAttrs);

            // Only direct children are selected; deeper elements are handled by the recursive call
            // below.
            foreach (XmlNode currentParamNode in iparam.SelectNodes("input-parameter|input-parameter-group"))
            {
                switch (currentParamNode.Name)
                {
                    case "input-parameter":
                        {
                            if (currentParamNode.SelectSingleNode("./@name") != null)
                            {
                                string xmlParamName = currentParamNode.SelectSingleNode("./@name").Value;
                                XmlNode testParamNode = CreateTestParam(currentParamNode);
                                testParamGrpNode.AppendChild(testParamNode);

                                //Fill the lookup accordingly
                                FillLookUpCollection(currentParamNode, xmlParamName,
                                                     XMLSectionType.ParameterSection, grpName, groupLevel);
                            }
                        }
                        break;
                    case "input-parameter-group":
                        {
                            XmlNode testParamNode = CreateTestGroupParam(currentParamNode, (ushort)(groupLevel + 1));
                            testParamGrpNode.AppendChild(testParamNode);
                        }
                        break;
                }
            }
            return testParamGrpNode;
        }

        /// <summary>
        /// Writes only the name; the parameter element carries no value or type information.
        /// </summary>
        private XmlNode CreateTestParam(XmlNode iparam)
        {
            string paramName = iparam.SelectSingleNode("./@name").Value;
            XmlAttribute[] nameAttrs = new XmlAttribute[] { m_testSummaryDoc.CreateAttribute("name", paramName) };
            return m_testSummaryDoc.CreateNode("parameter", XmlNodeType.Element, nameAttrs);
        }

        /// <summary>
        /// Derives one lookup item from the type description under iparam. Matching children are
        /// read in document order and the last type-bearing one decides the kind. A name already in
        /// the table is left unchanged, so the first definition of a name wins across parameters,
        /// fixed results and variable results.
        /// </summary>
        private void FillLookUpCollection(XmlNode iparam, string paramName, XMLSectionType sectionType,
                                          string groupName, ushort groupLevel)
        {
            string defaultValue = string.Empty;

            string maxValue = string.Empty;
            string minValue = string.Empty;
            string intType = string.Empty;

            float maxFValue = 0;
            float minFValue = 0;

            uint maxLength = 0;

            // Stays null unless an enum child is found.
            Dictionary<string, string> enumValues = null;
            ParamType paramType = ParamType.ParamOther;
            foreach (XmlNode tempNode in iparam.SelectNodes("enum-type/enum-id |enum-value-type/enum-value |parameter-default|integer-type|string-type|float-type"))
            {
                switch (tempNode.Name)
                {
                    // enum-id maps a display name to the element text, enum-value maps it to the
                    // value attribute; a repeated display name makes Dictionary.Add throw
                    // ArgumentException.
                    case "enum-id":
                        paramType = ParamType.ParamEnum;
                        if (enumValues == null) enumValues = new Dictionary<string, string>();
                        enumValues.Add(tempNode.Attributes.GetNamedItem("display-name").InnerText, tempNode.InnerText);
                        break;
                    case "enum-value":
                        paramType = ParamType.ParamEnum;
                        if (enumValues == null) enumValues = new Dictionary<string, string>();
                        enumValues.Add(tempNode.Attributes.GetNamedItem("display-name").InnerText,
                                       tempNode.Attributes.GetNamedItem("value").InnerText);
                        break;
                    case "parameter-default":
                        defaultValue = tempNode.InnerText;
                        break;
                    // Without storage-type the integer description is ignored; bounds are taken
                    // only as a pair, otherwise both stay empty and the resulting item accepts any
                    // value.
                    case "integer-type":
                        if (tempNode.Attributes.GetNamedItem("storage-type") != null)
                        {
                            intType = tempNode.Attributes.GetNamedItem("storage-type").InnerText;
                            paramType = ParamType.ParamInt;
                            if ((tempNode.Attributes.GetNamedItem("max-value") != null)
                                && (tempNode.Attributes.GetNamedItem("min-value") != null))
                            {
                                maxValue = tempNode.Attributes.GetNamedItem("max-value").InnerText;
                                minValue = tempNode.Attributes.GetNamedItem("min-value").InnerText;
                            }
                        }
                        break;
                    case "string-type":
                        paramType = ParamType.ParamString;
                        // A missing max-length leaves 0, which LookupStringItem treats as
                        // unlimited.
                        if (tempNode.Attributes.GetNamedItem("max-length") != null)
                            maxLength = Convert.ToUInt32(tempNode.Attributes.GetNamedItem("max-length").InnerText);
                        break;
                    case "float-type":
                        paramType = ParamType.ParamFloat;
                        // Float bounds likewise come only as a pair; otherwise both stay 0.
                        if ((tempNode.Attributes.GetNamedItem("max-value") != null)
                            && (tempNode.Attributes.GetNamedItem("min-value") != null))
                        {
                            maxFValue = Convert.ToSingle(tempNode.Attributes.GetNamedItem("max-value").InnerText);
                            minFValue = Convert.ToSingle(tempNode.Attributes.GetNamedItem("min-value").InnerText);
                        }
                        break;
                }
            }
            // With no recognised type the default branch adds a string item with no length limit,
            // which accepts any string; the blob entries get this because their node has no
            // children.
            switch (paramType)
            {
                case ParamType.ParamEnum:
                    if (!m_lookupCollection.Contains(paramName))
                        m_lookupCollection.Add(paramName, new LookupEnumItem(enumValues, defaultValue, sectionType, groupName, groupLevel));
                    break;
                case ParamType.ParamInt:
                    if (!m_lookupCollection.Contains(paramName))
                        m_lookupCollection.Add(paramName,
                                               new LookupIntItem(maxValue, minValue, defaultValue, sectionType, groupName, groupLevel, intType));
                    break;
                case ParamType.ParamFloat:
                    if (!m_lookupCollection.Contains(paramName))
                        m_lookupCollection.Add(paramName,
                                               new LookupFloatItem(maxFValue, minFValue,
                                                   defaultValue == string.Empty? 0.0f : float.Parse(defaultValue),
                                                   sectionType, groupName, groupLevel));
                    break;
                case ParamType.ParamString:
                    if (!m_lookupCollection.Contains(paramName))
                        m_lookupCollection.Add(paramName, new LookupStringItem(maxLength, sectionType, groupName, groupLevel));
                    break;
                default:
                    if (!m_lookupCollection.Contains(paramName))
                        m_lookupCollection.Add(paramName, new LookupStringItem(sectionType, groupName, groupLevel));
                    break;
            }
        }

        //Fill out the fixed test results
        public void AddFixedTestResults()
        {
            if (m_testMDFDoc == null) return;
            XmlNode testResultNode = m_testSummaryDoc.CreateNode("test-result");
            XmlNode resultValues = m_testSummaryDoc.CreateNode("fixed-results");
            // Every fixed result anywhere in the MDF goes into one fixed-results element and is
            // registered in the lookup under FixedSection.
            XmlNodeList resultList = m_testMDFDoc.SelectNodes("//fixed-results/test-results/test-result");
            XmlNode create_result;
            if (resultList.Count > 0)
            {
                foreach (XmlNode currentNode in resultList)
                {
                    if (currentNode.SelectSingleNode("./@name") != null)
                    {
                        string currName = currentNode.SelectSingleNode("./@name").Value;
                        XmlAttribute[] nameAttr = new XmlAttribute[] { m_testSummaryDoc.CreateAttribute("name", currName) };
                        create_result = m_testSummaryDoc.CreateNode("result", XmlNodeType.Element, nameAttr);
                        resultValues.AppendChild(create_result);
                        nameAttr = null;
                        FillLookUpCollection(currentNode, currName, XMLSectionType.FixedSection, null, 0);
                    }
                }
            }
            create_result = null;
            resultList = null;
            testResultNode.AppendChild(resultValues);
            m_ParentNode.AppendChild(testResultNode);
            // Kept for the variable-result and blob sections, which attach beneath it.
            m_testResultNode = testResultNode;
            resultValues = null;
            testResultNode = null;
        }

        //Fill out the variable test results
        public void AddVariableTestResults()
        {
            if (m_testMDFDoc == null) return;
            XmlNode create_variableResult = m_testSummaryDoc.CreateNode("variable-results");
            //get variable results
            XmlNodeList variableList = m_testMDFDoc.SelectNodes("//variable-results[@name!='variable-results-blob']");
            XmlNode testResult = null;

            if (variableList.Count > 0)
            {
                foreach (XmlNode currentNode in variableList)
                {
                    string currName = string.Empty;


                    XmlAttribute[] nameAttr = new XmlAttribute[1];
                    if (currentNode.Attributes.GetNamedItem("name") != null)
                    {
                        currName = currentNode.Attributes.GetNamedItem("name").InnerText;
                        nameAttr[0] = m_testSummaryDoc.CreateAttribute("name", currName);
                    }

                    // One variable-result per selected MDF variable-results element, carrying its
                    // name.
                    XmlNode result = m_testSummaryDoc.CreateNode("variable-result", XmlNodeType.Element, nameAttr);

                    XmlNodeList resultList = currentNode.SelectNodes("test-results/test-result");
                    foreach (XmlNode testNode in resultList)
                    {
                        if (testNode.Attributes.GetNamedItem("name") != null)
                        {
                            var eachDisItem = testNode.Attributes.GetNamedItem("name").Value;
                            // A result named groupID is not written as a result; it marks the
                            // enclosing variable-result with group-id="1" instead.
                            if (eachDisItem.Equals("groupID"))
                            {
                                result.Attributes.Append(m_testSummaryDoc.CreateAttribute("group-id", "1"));
                            }
                            else
                            {
                                nameAttr = new[] { m_testSummaryDoc.CreateAttribute("name", eachDisItem) };
                                testResult = m_testSummaryDoc.CreateNode("result", XmlNodeType.Element, nameAttr);
                                result.AppendChild(testResult);
                                nameAttr = null;
                                // The lookup group is the variable-results name, and the level is
                                // always 0.
                                FillLookUpCollection(testNode, eachDisItem, XMLSectionType.VariableSection,
                                                     currName, 0);
                            }
                        }

                    }
                    create_variableResult.AppendChild(result);
                    resultList = null;
                    result = null;
                }
            }
            // Needs m_testResultNode, which AddFixedTestResults sets.
            m_testResultNode.AppendChild(create_variableResult);
            variableList = null;
            create_variableResult = null;
        }

        //Fille out the variable test result blob
        public void AddVariableTestResultsBlob()
        {
            if (m_testMDFDoc == null) return;
            if (m_ParentNode == null) return;

            XmlNode stringNode = null;
            XmlNode blobNode = m_testSummaryDoc.CreateNode("variable-results-blob");
            XmlNode resultBlobNode = m_testSummaryDoc.CreateNode("result-blob");
            blobNode.AppendChild(resultBlobNode);


            // The blob section always holds exactly these two entries, type and blob-file-path.
            stringNode = m_testSummaryDoc.CreateNode("type");
            resultBlobNode.AppendChild(stringNode);
            // The freshly created node has no children, so FillLookUpCollection registers a
            // length-unlimited string item with an empty group name.
            FillLookUpCollection(stringNode, "type", XMLSectionType.VariableBlobSection, string.Empty, 0);
            stringNode = null;

            stringNode = m_testSummaryDoc.CreateNode("blob-file-path");
            resultBlobNode.AppendChild(stringNode);
            FillLookUpCollection(stringNode, "blob-file-path", XMLSectionType.VariableBlobSection, string.Empty, 0);

            stringNode = null;
            resultBlobNode = null;
            m_testResultNode.AppendChild(blobNode);
            blobNode = null;

        }

        public Hashtable LookupCollection
        {
            get
            {
                // An empty table is reported as null, not as an empty Hashtable.
                return m_lookupCollection.Count > 0 ? m_lookupCollection : null;
            }
        }

        public XmlDocument TestSummaryDoc
        {
            get
            {
                if (m_testSummaryDoc != null)
                {
                    // Each read attaches the built tree under the root and the root to the
                    // document before returning it.
                    m_testSummaryDoc.AppendChildNode(m_ParentNode);
                    m_testSummaryDoc.AppendToDoc();
                    return m_testSummaryDoc.Document;
                }
                return null;
            }
        }
    }
}
