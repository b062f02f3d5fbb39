/*
 * Finds result XML and PNG files on disk, reads MDF XML documents into dictionaries of MdfElement
 * or SummaryElement, and checks tag values against the types, enumerations and maximum lengths
 * declared there. Checks return a localized error string, which is empty when the value passes.
 * The dictionary builders store type names as CastType names or attribute values with the first
 * letter uppercased, such as "Uint32". PerformValidation and PerformTypeTagValidation switch on
 * exactly those spellings. A string's max-length travels in the EnumValue list. Summary
 * dictionaries use consecutive integer keys from 0, because the group-merging helper walks them by
 * index. The class keeps no state apart from one constant.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Ralsanex.Mxp.Module.Common.Properties;

namespace Ralsanex.Mxp.Module.Common.Validations
{
    public static class ComparisonUtils
    {
        /// <summary>
        /// Search pattern for the PNG lookups, used both inside a chosen subfolder and across the
        /// whole path when that subfolder is absent.
        /// </summary>
        private const string searchPatternExtensionPng = "*.png";

        #region GetXml*Name
        /// <summary>
        /// Returns null, not an empty list, when the directory does not exist or no matching file
        /// is found, so callers must test for null. If a direct child folder named "MDF" exists,
        /// only "*.mdf.xml" files below it are listed. Otherwise every "*.xml" file below the path
        /// is listed, at any depth.
        /// </summary>
        public static List<string> GetFolderXmlPaths(string path)
        {
            if (!Directory.Exists(path)) return null;
            // GetMdfFolder returns null both when there is no MDF folder and for any path
            // containing "QA Validation". In both cases the search falls back to all XML files
            // under the path itself.
            FileInfo[] files = GetXmlFilesTable(GetMdfFolder(path), path);
            if (files.Length == 0) return null;

            return GetXmlFilesList(files);
        }

        /// <summary>
        /// Get the folder where the xml files are stored
        /// </summary>
        public static DirectoryInfo GetMdfFolder(string path)
        {
            #region Case Quality Assurance : QA validation parent folder is successful but path is invalid
            /*as we successfully locate the QA-Validation folder which is the parent, subsequent folders don't need to be processed, we have reached the exit point in recursive call
                    Specific case in the QA-Validation folder, we got also another subset of xml files (eg : ID53_New recalibrate failed.xml) but no MDF folder inside  which leads to 'MDF validation' and 'Comparison' modules process failures
                    Thus we handle this tracking case to stop this process*/
            if (path.Contains("QA Validation")) return null;
            #endregion

            // Only direct children are examined, not deeper levels, and the name test is an exact,
            // case-sensitive match on "MDF".
            DirectoryInfo[] rawFolders = new DirectoryInfo(path).GetDirectories();

            DirectoryInfo mdfFolder = null;
            // The first child named "MDF" wins. The loop stops there and returns null when no
            // child matches.
            foreach (DirectoryInfo rawFolder in rawFolders)
            {
                if (rawFolder.Name != "MDF") continue;
                mdfFolder = rawFolder;
                break;
            }
            return mdfFolder;
        }

        /// <summary>
        /// Get the last folder in a given path
        /// </summary>
        public static string GetLastFolder(string path)
        {
            // Requires at least one subfolder. With none, the list is empty and indexing Count - 1
            // (that is -1) throws ArgumentOutOfRangeException.
            DirectoryInfo[] rawFolders = new DirectoryInfo(path).GetDirectories();

            List<string> folders = new List<string>();

            foreach (DirectoryInfo rawFolder in rawFolders)
            {
                folders.Add(rawFolder.FullName);
            }
            // Sorting full paths with the default string comparison puts the alphabetically
            // greatest name last. For example, children "Run1" and "Run2" give ".../Run2".
            folders.Sort();

            return folders[folders.Count - 1];
        }

        /// <summary>
        /// Get the absolute path of the node 
        /// </summary>
        /// <returns>/node1/node2/.../node</returns>
        public static string GetXmlNodePath(XmlNode node)
        {
            // Builds the path by recursing up through ParentNode until reaching a node whose
            // parent is the document or null. A null node yields an empty string.
            if (node == null)
                return string.Empty;
            else if (node.NodeType != XmlNodeType.Text)
            {
                // The top element ends the recursion. For <a><b>x</b></a>, node a gives "/a", and
                // b gives "/a/b" by adding "/b" to the parent's result.
                if (node.ParentNode == null || node.ParentNode == node.OwnerDocument)
                    return string.Format("/{0}", node.Name);

                return string.Format("{0}/{1}", GetXmlNodePath(node.ParentNode), node.Name);
            }
            else
            {
                // A text node adds no segment of its own. The text "x" inside <b> reports its
                // element's path, "/a/b".
                return GetXmlNodePath(node.ParentNode);
            }
        }

        /// <summary>
        /// Match all xml files in a folder for a given path using c# search pattern
        /// </summary>
        private static FileInfo[] GetXmlFilesTable(DirectoryInfo mdfFolder, string path)
        {
            // The two branches search different roots with different patterns. Without an MDF
            // folder, every "*.xml" under the given path is matched. With one, only the narrower
            // "*.mdf.xml" files inside that folder are matched, both recursively.
            return mdfFolder == null
                       ? new DirectoryInfo(path).GetFiles("*.xml", SearchOption.AllDirectories)
                       : mdfFolder.GetFiles("*.mdf.xml", SearchOption.AllDirectories);
        }

        /// <summary>
        /// Match all png files in a folder for a given path using c# search pattern
        /// </summary>
        private static FileInfo[] GetPngFilesTable(DirectoryInfo folder, string path)
        {
            // Same fallback as the XML lookup: a null folder widens the search to every PNG below
            // the given path, recursively.
            return folder == null ? new DirectoryInfo(path).GetFiles(searchPatternExtensionPng, SearchOption.AllDirectories) : folder.GetFiles(searchPatternExtensionPng, SearchOption.AllDirectories);
        }

        /// <summary>
        /// Copies the absolute paths in the order GetFiles returned them; no sorting is applied. An
        /// empty array gives an empty list.
        /// </summary>
        public static List<string> GetXmlFilesList(FileInfo[] files)
        {
            var xmlFiles = new List<string>();
            int len = files.Length;
            for (int i = 0; i < len; i++)
            {
                xmlFiles.Add(files[i].FullName);
            }

            return xmlFiles;
        }

        /// <summary>
        /// Get all png files in folders in a given path
        /// </summary>
        public static List<List<string>> GetAllPngFilesInSummaries(string path)
        {
            // Returns null when the path does not exist. Otherwise the result holds up to two
            // inner lists: PNGs from the "MXP" folder, then PNGs from the "[Functionnal Traces]"
            // folder.
            if (!Directory.Exists(path)) return null;
            DirectoryInfo[] rawFolders = new DirectoryInfo(path).GetDirectories();

            DirectoryInfo summaryFolder = null;
            DirectoryInfo traceFolder = null;

            foreach (DirectoryInfo rawFolder in rawFolders)
            {
                // Stops scanning once both folders are known. For each name only the first
                // matching child is kept, matched exactly and case-sensitively.
                if ((summaryFolder != null) && (traceFolder != null)) break;

                if ((summaryFolder == null) && (rawFolder.Name == "MXP"))
                {
                    summaryFolder = rawFolder;
                    continue;
                }

                if ((traceFolder == null) && (rawFolder.Name == "[Functionnal Traces]"))
                {
                    traceFolder = rawFolder;
                    continue;
                }
            }

            // A missing folder stays null, so that lookup searches the whole path. If neither
            // folder exists, the same PNG set is therefore listed twice. A lookup that finds no
            // file adds no inner list, so the outer list may have zero, one or two entries.
            List<List<string>> listPngFiles = GetPngFilesList(GetPngFilesTable(summaryFolder, path));
            FileInfo[] tracePngFiles = GetPngFilesTable(traceFolder, path);
            listPngFiles.AddRange(GetPngFilesList(tracePngFiles));

            return listPngFiles;
        }

        /// <summary>
        /// Get all png files list in a given path folder
        /// </summary>
        private static List<List<string>> GetPngFilesList(FileInfo[] files)
        {
            // Returns an empty outer list when there are no files. Otherwise it returns exactly
            // one inner list holding every file.
            var pngFileList = new List<List<string>>();
            if (files.Length == 0) return pngFileList;

            var allPngFiles = new List<string>();
            for (int i = 0; i < files.Length; i++)
            { //remove separator and keep rest of the file path
                // Strips the containing directory and one backslash, which leaves the bare file
                // name. For example, "C:\r\MXP\a\img.png" becomes "img.png". Files in different
                // subfolders with the same name therefore appear as duplicates.
                var tempElement = files[i].FullName.Replace(files[i].DirectoryName + "\\", string.Empty);
                allPngFiles.Add(tempElement);
            }
            pngFileList.Add(allPngFiles);
            return pngFileList;
        }

        #endregion

        #region CheckTagLength
        /// <summary>
        /// Check if a string element to check is not above MaxLength parameter value
        /// </summary>
        public static string CheckStringMaxLength(string maxLength, string tagName, int tagValueLength)
        {
            //Convert MaxLength parameter to an int value representing string length
            //If an exception is thrown it means maxLength is not a int value
            try
            {
                // Both the maximum and the length are compared as integers. With maxLength "10", a
                // length of 10 passes and returns empty, while 11 produces the formatted too-long
                // message naming the tag and the limit.
                var maxLengthInt = Convert.ToInt32(maxLength);
                // An empty return means "no error" throughout this class, so callers can
                // concatenate or test results with IsNullOrEmpty.
                if (tagValueLength <= maxLengthInt) return string.Empty;

                var errorMsg = new StringBuilder();
                errorMsg.AppendFormat(Resources.ErrorTagMaximumLengthTooLong, tagName,
                                      maxLength);
                return errorMsg.ToString();
            }
            catch
            {
                //if maxLength is not a valid int we give up as we don't know the length to check
                return string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// Uppercase only the first char of a string
        /// </summary>
        private static string UppercaseFirst(string value)
        {
            // Check for empty string.
            if (string.IsNullOrEmpty(value))
            {
                // Null and empty input both become an empty string, so callers that compare
                // against string.Empty treat a missing attribute value the same as an absent one.
                return string.Empty;
            }
            // Return char and concat substring.
            return char.ToUpper(value[0]) + value.Substring(1);
        }

        #region CheckEnumerationValue

        /// <summary>
        /// Check if a enum element to check is in enum values list
        /// </summary>
        /// <returns> error message if enum value is not found in a non-empty enum list, empty string otherwise</returns>
        public static string CheckEnumerationValue(MdfElement mdfElt, string testedFileName, string testedName, string testedValue)
        {
            // A null or empty value is accepted without looking at the allowed list.
            if (string.IsNullOrEmpty(testedValue)) return string.Empty;

            bool isEnumFound = false;
            // The comparison is exact and case-sensitive. With allowed values "On" and "Off", a
            // value of "on" is not found.
            foreach (var val in mdfElt.EnumValue)
            {
                if (testedValue == val)
                {
                    isEnumFound = true;
                    break;
                }
            }

            if (isEnumFound) return string.Empty;

            // Builds the error only through the helper, which returns empty when the element
            // declares no allowed values. So an element without an enumeration list accepts any
            // value.
            return GetCheckValidationMessage(mdfElt, testedName);
        }

        private static string GetCheckValidationMessage(MdfElement mdfElt, string testedName)
        {
            // An empty list means there is nothing to enforce, so no message is produced.
            if (mdfElt.EnumValue.Count == 0) return string.Empty;

            var listEnum = new StringBuilder();
            // Joins the allowed values with ", " and no trailing separator. For example,
            // ["A","B","C"] becomes "A, B, C" in the message with the tested name.
            for (int i = 0; i < mdfElt.EnumValue.Count; i++)
            {
                listEnum.Append(mdfElt.EnumValue[i]);
                if (i < mdfElt.EnumValue.Count - 1)
                {
                    listEnum.Append(", ");
                }
            }
            return String.Format(Resources.ErrorTagMissingValues, testedName, listEnum);
        }
        #endregion

        /// <summary>
        /// Entry point to find a specific node type innerText, called to get MDF XML reference
        /// </summary>
        public static List<string> GetMdfTestSpecificationTagInnerText(string nodeTagName, XmlDocument doc, string path)
        {
            // Collects two name segments from every node with the given tag in the whole document.
            // It throws, with the tag name and file path in the message, when the document is null
            // or holds no such node.
            var listInnerText = new List<string>();
            XmlNodeList nodeList = GetSpecificNodeList(nodeTagName, doc);
            if ((nodeList != null) && (nodeList.Count > 0))
            {
                foreach (XmlNode node in nodeList)
                {
                    // Element nodes normally have an attribute collection, so this skip applies
                    // only to node kinds without attributes.
                    if (node.Attributes == null) continue;
                    // Each node adds exactly two strings, so the result holds twice as many
                    // entries as processed nodes, in document order.
                    listInnerText.AddRange(GetTagInnerTextTab(node));
                }
            }
            else
            {
                throw new Exception(string.Format(Resources.ExceptionNodeNotFound, nodeTagName, path));
            }
            return listInnerText;
        }

        /// <summary>
        /// Get inner text of a xml node
        /// </summary>
        private static IEnumerable<string> GetTagInnerTextTab(XmlNode node)
        {
            var listTagInnerText = new List<string>();
            string islRef = string.Empty;
            // Takes the value of the first attribute called "name". If there is none, the
            // reference stays empty and the indexing below throws.
            for (int i = 0; i < node.Attributes.Count; i++)
            {
                if (node.Attributes.Item(i).Name != "name") continue;
                islRef = node.Attributes.Item(i).Value;
                break;
            }
            // Splitting on "." drops empty pieces. The name must therefore have at least four
            // non-empty dot-separated segments. For "a.b.c.d" the third and fourth, "c" and "d",
            // are kept; fewer segments throw IndexOutOfRangeException.
            string[] islTab = islRef.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries);
            listTagInnerText.Add(islTab[2]);
            listTagInnerText.Add(islTab[3]);
            return listTagInnerText;
        }
        /// <summary>
        /// Load a xml file and get an instance of it
        /// </summary>
        public static XmlDocument GetXmlDocument(string path)
        {
            // A missing file gives null instead of an exception. Callers pass that null straight
            // into GetSpecificNodeList, which also tolerates it.
            if (!File.Exists(path)) return null;
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched
            // while loading.
            doc.XmlResolver = null;
            // Malformed XML makes Load throw an XmlException, which is not caught here.
            doc.Load(path);
            return doc;
        }

        /// <summary>
        /// Find all node in a xml document for a specified node name
        /// </summary>
        public static XmlNodeList GetSpecificNodeList(string nodeTagName, XmlDocument doc)
        {
            // The ".//" prefix selects matching elements at any depth below the document. A null
            // document gives null, which every caller in this class checks before use.
            return doc == null ? null : doc.SelectNodes(".//" + nodeTagName);
        }
        /// <summary>
        /// Get a mdf element including datatype, enum value (if any) and element tag name
        /// </summary>
        public static MdfElement GetMdfElementFromDictionary(string elementName, Dictionary<string, MdfElement> mdfDictionary)
        {
            // Checks the empty name first, so ContainsKey is never called with null. The result is
            // null for an empty name or an unknown key.
            return string.IsNullOrEmpty(elementName) || !mdfDictionary.ContainsKey(elementName) ? null : mdfDictionary[elementName];
        }


        public static MdfData ContainsSameMdfData(MdfData mdfToCheck, List<MdfData> listMdfData)
        {
            // Returns the first entry whose TestName equals the given one (ordinal,
            // case-sensitive), or null when none match. Other fields are not compared.
            foreach (MdfData mdfDataElt in listMdfData)
            {
                if (mdfToCheck.TestName != mdfDataElt.TestName) continue;
                return mdfDataElt;
            }
            return null;
        }

        #region Build Dictionnaries
        /// <summary>
        /// Get a dictionnary of all mdf input parameters tag containing mdf element name <! input-parameter name> association
        /// </summary>
        public static Dictionary<string, MdfElement> GetDictionnaryOfMdfElementsParameter(XmlDocument doc)
        {
            // Builds one MdfElement per distinct "input-parameter" name, with a type string chosen
            // from the node's second child. A document with no such nodes, or a null document,
            // gives an empty dictionary.
            var mdfElementDictionary = new Dictionary<string, MdfElement>();

            // Get all input-parameter elements of the MDF file
            XmlNodeList nodeList = GetSpecificNodeList("input-parameter", doc);
            if ((nodeList != null) && (nodeList.Count > 0))
            {
                foreach (XmlNode node in nodeList)
                {
                    string elementName = string.Empty;
                    string elementType = string.Empty;
                    var elementEnumValue = new List<string>();
                    // Every case of the switch assigns this variable, including the default, so
                    // each node produces exactly one element.
                    MdfElement mdfElt;

                    // Get the element name
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        if (node.Attributes[i].Name != "name") continue;
                        elementName = node.Attributes.Item(i).Value;
                        break;
                    }

                    // Get the element type in the Mdf
                    string mdfType = node.ChildNodes[1].Name;

                    switch (mdfType)
                    {
                        case "string-type":
                            elementType = CastType.String.ToString();
                            mdfElt = new MdfElement(elementType, elementEnumValue, elementName);
                            break;
                        case "float-type":
                            elementType = CastType.Float.ToString();
                            mdfElt = new MdfElement(elementType, elementEnumValue, elementName);
                            break;
                        case "integer-type":
                            // Integers default to "Int32". A storage-type attribute replaces that
                            // with its own value, first letter uppercased. For example, "uint16"
                            // becomes "Uint16", which matches the case spelling in
                            // PerformValidation.
                            elementType = CastType.Int32.ToString();
                        
                            // Special case for int types
                            string storageType = string.Empty;
                            for (int i = 0; i < node.ChildNodes[1].Attributes.Count; i++)
                            {
                                if (node.ChildNodes[1].Attributes[i].Name != "storage-type") continue;

                                storageType = node.ChildNodes[1].Attributes.Item(i).Value;
                                storageType = UppercaseFirst(storageType);
                                break;
                            }
                            // An empty or missing storage-type keeps "Int32".
                            if (storageType != string.Empty)
                            {
                                elementType = storageType;
                            }
                            mdfElt = new MdfElement(elementType, elementEnumValue, elementName);
                            break;
                        case "enum-type":
                            elementType = CastType.Enumeration.ToString();
                        
                            // Get the element enum value
                            for (int i = 0; i < node.ChildNodes[1].ChildNodes.Count; i++)
                            {
                                elementEnumValue.Add(node.ChildNodes[1].ChildNodes[i].InnerText);
                            }
                            mdfElt = new MdfElement(elementType, elementEnumValue, elementName);
                            break;
                        default:
                            // The element is typed "Unknown" for validation, but elementType stays
                            // empty. UpdateMdfDictionary therefore records an empty string in
                            // TypeList for an unrecognised type.
                            mdfElt = new MdfElement("Unknown", elementEnumValue, elementName);
                            break;
                    }

                    UpdateMdfDictionary(elementName, elementType, mdfElementDictionary, mdfElt);
                }
            }
            return mdfElementDictionary;
        }

        /// <summary>
        /// The first occurrence of a name is stored. Later occurrences do not replace the stored
        /// element; they only replace its TypeList with a one-item list of the newest type, so the
        /// last duplicate's type wins.
        /// </summary>
        private static void UpdateMdfDictionary(string elementName, string mdfType, Dictionary<string, MdfElement> mdfElementDictionary, MdfElement mdfElt)
        {
            // Register mdf element in dictionnary
            if (!mdfElementDictionary.ContainsKey(elementName))
            {
                mdfElementDictionary.Add(elementName, mdfElt);
                // The name "type" is the only one given a TypeList on first insertion; other names
                // get one only when they repeat.
                if (elementName == "type")
                {
                    List<string> listTypes = new List<string>() { mdfType };
                    mdfElementDictionary[elementName].TypeList = listTypes;
                }
                return;
            }

            List<String> listTypeTag = new List<string>() { mdfType };
            mdfElementDictionary[elementName].TypeList = listTypeTag;
        }

        /// <summary>
        /// Get a dictionnary of all mdf parameter or result group tags containing mdf element name <! parameter/result group name> association
        /// </summary>
        public static Dictionary<string, MdfElement> GetDictionnaryOfMdfElementsParameterOrResultGroup(XmlDocument doc, string groupTagType)
        {
            // Produces name-only entries: the type is empty and the allowed-value list is empty,
            // because group nodes carry no value type here.
            var mdfElementDictionary = new Dictionary<string, MdfElement>();

            // Get all required group elements of the MDF file
            XmlNodeList nodeList = null;

            // Only "input-parameter-group" and "variable-results" select nodes. Any other value
            // leaves the list null and returns an empty dictionary.
            switch (groupTagType)
            {
                case "input-parameter-group":
                    nodeList = GetSpecificNodeList("input-parameter-group", doc);
                    break;
                case "variable-results":
                    nodeList = GetSpecificNodeList("variable-results", doc);
                    break;
            }

            if ((nodeList != null) && (nodeList.Count > 0))
            {
                foreach (XmlNode node in nodeList)
                {
                    string elementName = string.Empty;
                    string elementType = string.Empty;
                    var elementEnumValue = new List<string>();

                    // Get the element name
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        if (node.Attributes.Item(i).Name != "name") continue;
                        elementName = node.Attributes[i].Value;
                        break;
                    }

                    var mdfElt = new MdfElement(elementType, elementEnumValue, elementName);

                    // Register mdf element in dictionnary
                    if (!mdfElementDictionary.ContainsKey(elementName))
                    {
                        mdfElementDictionary.Add(elementName, mdfElt);
                    }
                }
            }
            return mdfElementDictionary;
        }

        /// <summary>
        /// Get a dictionnary of all mdf results tags containing mdf element name <! result name> association
        /// </summary>
        public static Dictionary<string, MdfElement> GetDictionnaryOfMdfElementsResult(XmlDocument doc, out string sameNodeNameDetected)
        {
            // Set to empty first. It ends up holding the most recent name seen twice with
            // differing types, overwritten by each later conflict, so only one conflicting name is
            // reported.
            sameNodeNameDetected = string.Empty;

            var mdfElementDictionary = new Dictionary<string, MdfElement>();

            // Get all required result elements of the MDF file
            XmlNodeList nodeList = GetSpecificNodeList("test-result", doc);

            if ((nodeList != null) && (nodeList.Count > 0))
            {
                foreach (XmlNode node in nodeList)
                {
                    string elementName = string.Empty;
                    string elementType = string.Empty;
                    MdfElement mdfElt;

                    var elementEnumValue = new List<string>();
                    XmlNode xdrTypeNode = null;

                    // Get the element name
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        if (node.Attributes[i].Name != "name") continue;
                        elementName = node.Attributes[i].Value;
                        break;
                    }

                    // Get the element type in the Mdf
                    var mdfType = node.ChildNodes[1].Name;

                    // Uses the first child named "xdr-type". The string, integer and binary
                    // branches read its attributes, so a result of those types without such a
                    // child throws NullReferenceException.
                    for (int i = 0; i < node.ChildNodes.Count; i++)
                    {
                        if (node.ChildNodes[i].Name != "xdr-type") continue;
                        xdrTypeNode = node.ChildNodes.Item(i);
                        break;
                    }

                    switch (mdfType)
                    {
                        case "string-type":
                            elementType = CastType.String.ToString();
                            // Get the element string type value
                            for (int i = 0; i < xdrTypeNode.Attributes.Count; i++)
                            {
                                if (xdrTypeNode.Attributes[i].Name != "xdr-type") continue;
                                elementType = xdrTypeNode.Attributes[i].Value;
                                elementType = UppercaseFirst(elementType);
                            }

                            // Get the element string max-length
                            for (int i = 0; i < node.ChildNodes[1].Attributes.Count; i++)
                            {
                                if (node.ChildNodes[1].Attributes[i].Name !=
                                    "max-length") continue;

                                // Store the max-length value for later validation
                                string maxLength = node.ChildNodes[1].Attributes[i].Value;
                                elementEnumValue.Add(maxLength);
                            }
                            mdfElt = new MdfElement(elementType, elementEnumValue, elementName);
                            break;

                        case "integer-type":
                            elementType = CastType.Int32.ToString();
                            // A "scale" attribute on the xdr-type node marks a scaled integer. It
                            // is then checked as a decimal, typed "Float", and any "type"
                            // attribute is ignored.
                            for (int i = 0; i < xdrTypeNode.Attributes.Count; i++)
                            {
                                if (xdrTypeNode.Attributes[i].Name != "scale") continue;

                                elementType = CastType.Float.ToString();
                                break;
                            }

                            // Without scale, the xdr "type" attribute, first letter uppercased,
                            // replaces "Int32". For example, "int16" becomes "Int16". If it is
                            // absent, "Int32" stays.
                            if (elementType != CastType.Float.ToString())
                            {
                                for (int i = 0; i < xdrTypeNode.Attributes.Count; i++)
                                {
                                    if (xdrTypeNode.Attributes[i].Name != "type") continue;
                                    elementType = xdrTypeNode.Attributes.Item(i).Value;
                                    elementType = UppercaseFirst(elementType);
                                }
                            }
                            mdfElt = new MdfElement(elementType, elementEnumValue, elementName);

                            break;

                        case "enum-value-type":
                            elementType = CastType.Enumeration.ToString();
                            // Get the element enum value
                            for (int i = 0; i < node.ChildNodes[1].ChildNodes.Count; i++)
                            {
                                for (int j = 0; j < node.ChildNodes[1].ChildNodes[i].Attributes.Count; j++)
                                {
                                    if (node.ChildNodes[1].ChildNodes[i].Attributes[j].Name !=
                                        "id") continue;
                                    elementEnumValue.Add(node.ChildNodes[1].ChildNodes[i].Attributes[j].Value);
                                }
                            }
                            mdfElt = new MdfElement(elementType, elementEnumValue, elementName);
                        
                            break;
                        case "binary-type":
                            // The raw xdr "type" value is kept as is, not uppercased, unless it
                            // contains "octet", in which case it becomes "Octet". If there is no
                            // "type" attribute, elementType stays empty.
                            for (int i = 0; i < xdrTypeNode.Attributes.Count; i++)
                            {
                                if (xdrTypeNode.Attributes[i].Name != "type") continue;
                                elementType = xdrTypeNode.Attributes[i].Value;
                                if (elementType.Contains("octet"))
                                {
                                    elementType = CastType.Octet.ToString();
                                }
                            }
                            mdfElt = new MdfElement(elementType, elementEnumValue, elementName);
                        
                            break;
                        default:
                            // Unlike the input-parameter builder, this sets elementType itself, so
                            // "Unknown" is recorded for duplicates too.
                            elementType = "Unknown";
                            mdfElt = new MdfElement(elementType, elementEnumValue, elementName);
                            break;
                    }

                    RegisterElement(elementName, elementType, mdfElementDictionary, mdfElt, ref sameNodeNameDetected);
                }
            }
            return mdfElementDictionary;
        }

        /// <summary>
        /// The first occurrence is stored. Repeats of "type" refresh its TypeList, and also its
        /// allowed values when the new one is an enumeration. Repeats of any other name are only
        /// compared: a differing type reports the name through the ref string.
        /// </summary>
        private static void RegisterElement(string elementName, string mdfType, Dictionary<string, MdfElement> mdfElementDictionary, MdfElement mdfElt, ref string sameNodeNameDetected)
        {
            // Register mdf element in dictionnary
            if (!mdfElementDictionary.ContainsKey(elementName))
            {
                mdfElementDictionary.Add(elementName, mdfElt);
                // Only "type" gets a TypeList when first added; every other name returns with the
                // element as built.
                if (elementName != "type") return;
                List<string> listTypes = new List<string>() { mdfType };
                mdfElementDictionary[elementName].TypeList = listTypes;
                return;
            }

            // "type" may legitimately repeat with different types. Its stored TypeList is
            // replaced, not appended, so only the latest type remains.
            if (elementName == "type")
            {
                List<string> listTypes = new List<string> { mdfType };
                if (mdfType == CastType.Enumeration.ToString())
                {
                    // The stored element's allowed values are replaced only for an enumeration. A
                    // later non-enumeration "type" keeps the previous values while its TypeList
                    // changes.
                    mdfElementDictionary[elementName].EnumValue = mdfElt.EnumValue;
                }
                mdfElementDictionary[elementName].TypeList = listTypes;
                return;
            }
            // check if the same node has been refered twice but with 2 different types, ==> mdf error
            if (mdfElementDictionary[elementName].ElementType != mdfType)
            {
                sameNodeNameDetected = elementName;
            }
        }

        /// <summary>
        /// Get a dictionnary of all mdf parameter tags  containing Summary info : parameter name : parameter tagName in xml file <parameter> association
        /// </summary>
        public static Dictionary<int, SummaryElement> GetDictionnaryOfParameterOrResultElementsByTagInfo(XmlNodeList nodeList, out List<MdfSummaryDiagnosticData> errorMsgList)
        {
            // This counter is the next dictionary key. It rises only when an entry is added, so
            // keys run 0..Count-1 without gaps even when some nodes are rejected.
            var paramDictionary = 0;
            bool attributeFound = false;
            errorMsgList = new List<MdfSummaryDiagnosticData>();
            var elementDictionary = new Dictionary<int, SummaryElement>();

            if ((nodeList != null) && (nodeList.Count > 0))
            {
                var nodeIndex = 0;
                foreach (XmlNode node in nodeList)
                {
                    // A 1-based position in the node list, counting rejected nodes too. It goes
                    // into error messages so a reader can find the offending tag.
                    nodeIndex++;
                    attributeFound = false;

                    // A node with no attributes at all gets a Fail diagnostic and no entry.
                    if (node.Attributes.Count <= 0)
                    {
                        errorMsgList.Add(new MdfSummaryDiagnosticData(
                                             MdfSummaryDiagnosticType.Fail, 
                                             string.Format(Resources.ErrorTagHasNoAttributes, node.Name, nodeIndex, node.InnerText)));
                        continue;
                    }

                    // The first "name" attribute gives the entry, paired with the node's inner
                    // text. For example, <p name="Gain">3.2</p> becomes ("Gain","3.2"). Duplicate
                    // names are stored as separate entries.
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        if (node.Attributes.Item(i).Name != "name") continue;
                        // Get the summary elment value
                        elementDictionary.Add(paramDictionary,
                                              new SummaryElement(node.Attributes[i].Value, node.InnerText));
                        paramDictionary++;
                        attributeFound = true;
                        break;
                    }
                    // A node with attributes but no "name" gets the name-not-found diagnostic and
                    // no entry.
                    if (attributeFound) continue;
                    errorMsgList.Add(new MdfSummaryDiagnosticData(
                                            MdfSummaryDiagnosticType.Fail, 
                                            string.Format(Resources.ErrorNameAttributeNotFound, node.Name, nodeIndex, node.InnerText)));
                }
            }
            return elementDictionary;
        }

        /// <summary>
        /// Get a dictionnary of all mdf parameter group tags  (no blob) containing Summary info : parameter group element name : group-id tag values list in xml file <parameter group>  association
        /// </summary>
        public static Dictionary<int, SummaryElement> GetDictionnaryOfParameterGroupOrResultGroupElementsByTagInfo(XmlNodeList nodeList, string groupTagType, out List<MdfSummaryDiagnosticData> errorMsgList)
        {
            // Next free key. As in the single-element builder, keys stay consecutive from 0, which
            // AddElementInParmeterOrResultGroupDictionnary relies on.
            int nbParamDictionary = 0;

            string elementName = string.Empty;
            string elementId = string.Empty;
            bool attributeNameFound = false;
            bool attributeIdFound = false;

            errorMsgList = new List<MdfSummaryDiagnosticData>();
            var elementDictionary = new Dictionary<int, SummaryElement>();

            if ((nodeList != null) && (nodeList.Count > 0))
            {
                var nodeIndex = 0;

                foreach (XmlNode node in nodeList)
                {
                    nodeIndex++;
                    attributeIdFound = false;
                    attributeNameFound = false;


                    if (node.Attributes.Count <= 0)
                    {                 
                        errorMsgList.Add(new MdfSummaryDiagnosticData(
                            MdfSummaryDiagnosticType.Fail, 
                            string.Format(Resources.ErrorTagHasNoAttributes, node.Name, nodeIndex, node.InnerText)));
                        continue;
                    }

                    // No break: every attribute is scanned, so the last "name" and the last
                    // non-empty "group-id" win. An empty group-id counts as missing.
                    for (int i = 0; i < node.Attributes.Count; i++)
                    {
                        if (node.Attributes[i].Name == "name")
                        {
                            elementName = node.Attributes[i].Value;
                            attributeNameFound = true;
                        }
                        if (node.Attributes[i].Name != "group-id" ||
                            string.IsNullOrEmpty(node.Attributes[i].Value)) continue;
                        // Get summary element values
                        elementId = node.Attributes[i].Value;
                        attributeIdFound = true;
                    }
                    // A missing name is reported, but the node still goes on to the group-id check
                    // below.
                    if (!attributeNameFound)
                    {
                        errorMsgList.Add(new MdfSummaryDiagnosticData(
                                                MdfSummaryDiagnosticType.Fail, 
                                                string.Format(Resources.ErrorNameAttributeNotFound, node.Name, nodeIndex, node.InnerText)));                 
                    }
                    // Without a usable group-id, the node is skipped without any diagnostic.
                    if (!attributeIdFound) continue;
                    // Store summary elements
                    var summaryElt = new SummaryElement(elementName, string.Empty);

                    string errorMsg;
                    // If the group name is already present, the helper merges the id into that
                    // entry and returns true. Only an unseen name returns false and creates a new
                    // entry holding this single id.
                    if (!AddElementInParmeterOrResultGroupDictionnary(elementName, elementDictionary, elementId, groupTagType, out errorMsg))
                    {
                        // Register summary elements
                        summaryElt.IdList = new List<string>() { elementId };

                        elementDictionary.Add(nbParamDictionary, summaryElt);
                        nbParamDictionary++;
                    }
                    else if (!string.IsNullOrEmpty(errorMsg))
                    {
                        errorMsgList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, errorMsg));
                    }
                }
            }
            return elementDictionary;
        }

        /// <summary>
        /// treat the case where the parameter group name already exists in the parameter group dictionnary
        /// </summary>
        public static bool AddElementInParmeterOrResultGroupDictionnary(string parameterOrResultGroupNodeName, Dictionary<int, SummaryElement> parameterOrResultGroupDictionary, string parameterOrResultGroupId, string groupTagType, out string errorMsg)
        {
            bool canStopLoop = false;
            errorMsg = string.Empty;
            bool existInList = false;

            // Walks keys 0..Count-1 with the indexer, so the dictionary must have consecutive keys
            // from 0. A gap would throw KeyNotFoundException.
            for (int i = 0; i < parameterOrResultGroupDictionary.Count; i++)
            {
                if (parameterOrResultGroupDictionary[i].ElementName == parameterOrResultGroupNodeName)
                {
                    // The loop ends after the first entry with the same name, whichever group type
                    // applies, and the method then returns true.
                    canStopLoop = true;
                    switch (groupTagType)
                    {
                        case "parameter-group":
                            {
                                // For "parameter-group", a repeated id is rejected with an error
                                // and not added. For example, with the group holding ["1"], adding
                                // "1" sets the message, while adding "2" makes it ["1","2"] and
                                // the message stays empty.
                                for (int j = 0; j < parameterOrResultGroupDictionary[i].IdList.Count; j++)
                                {
                                    if (parameterOrResultGroupDictionary[i].IdList[j] == parameterOrResultGroupId)
                                    {
                                        errorMsg = string.Format(Resources.ErrorSameParameterGroupId, parameterOrResultGroupNodeName, parameterOrResultGroupId);
                                        existInList = true;
                                    }

                                    if (existInList) break;
                                }
                                if (!existInList)
                                {
                                    parameterOrResultGroupDictionary[i].IdList.Add(parameterOrResultGroupId);
                                }
                                break;
                            }
                        case "variable-result":
                            {
                                // For "variable-result", the id is appended even if already
                                // present, so repeats are allowed there.
                                parameterOrResultGroupDictionary[i].IdList.Add(parameterOrResultGroupId);
                                break;
                            }
                    }
                }

                if (canStopLoop)
                    break;
            }
            // True means the name was found, with or without an error message. False means the
            // caller must create the entry itself. Any other group type string still returns true
            // for a known name, but changes nothing.
            return canStopLoop;
        }

        /// <summary>
        /// Get a dictionnary of all mdf Result Blob tags  containing Summary info : blob element name : blob file name (contain also path) in xml file  association
        /// </summary>
        public static Dictionary<int, SummaryElement> GetDictionnaryOfResultBlobElementsByTagInfo(XmlNodeList nodeList, out List<MdfSummaryDiagnosticData> sameBlobTypeErrorList)
        {
            int blobParamDictionary = 0;
            bool sameBlobTypeDetected = false;
            sameBlobTypeErrorList = new List<MdfSummaryDiagnosticData>();
            var blobElementDictionary = new Dictionary<int, SummaryElement>();

            if ((nodeList != null) && (nodeList.Count > 0))
            {
                foreach (XmlNode node in nodeList)
                {
                    sameBlobTypeDetected = false;
                    // Each node is read as type name from its first child and file path from its
                    // second, so a node with fewer than two children throws.
                    var blobElementName = node.ChildNodes[0].InnerText;
                    var blobElementFileName = node.ChildNodes[1].InnerText;

                    #region Tests on blob file type

                    // Asks GetFileTypeVariable for the id string of "png". Blob type names equal
                    // to that id may repeat, while any other repeated type name is rejected.
                    var fileExtensionPng = GetFileTypeVariable("png");

                    // Only entries already accepted are compared, using consecutive keys. The
                    // first clash adds one Fail diagnostic naming the file path, and the node is
                    // not stored.
                    for (int i = 0; i < blobElementDictionary.Count; i++)
                    {
                        // Security Rule updated : Check duplicated blob type between result property file type and blob file
                        // EXCEPT if blob is of type PNG(file_type=204), no control will be performed
                        if ((blobElementDictionary[i].ElementName == blobElementName) && (String.CompareOrdinal(blobElementName, fileExtensionPng) != 0))
                        {
                            sameBlobTypeDetected = true;
                            sameBlobTypeErrorList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, 
                                                                                    string.Format(Resources.ErrorBlobFilePathDuplicated, blobElementFileName)));                 
                        }
                        if (sameBlobTypeDetected)  break;
                    }

                    if (!sameBlobTypeDetected)
                    {
                        // Check empty blob type
                        if (!string.IsNullOrEmpty(blobElementName))
                        {
                            // Check empty blob file path
                            if (!string.IsNullOrEmpty(blobElementFileName))
                            {
                                // Accepted blobs get the next consecutive key, keeping the
                                // 0..Count-1 layout.
                                blobElementDictionary.Add(blobParamDictionary, new SummaryElement(blobElementName, blobElementFileName));
                                blobParamDictionary++;
                            }
                            else
                            {
                                sameBlobTypeErrorList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, 
                                                                                         Resources.ErrorBlobFilePathEmpty));                 
                            }
                        }
                        else
                        {
                            sameBlobTypeErrorList.Add(new MdfSummaryDiagnosticData(MdfSummaryDiagnosticType.Fail, 
                                                                                            Resources.ErrorBlobFileTypeEmpty));                 
                        }
                    }
                
                    #endregion
                }
            }

            return blobElementDictionary;
        }
        #endregion

        #region Get Summary Tag Name (Binary)
        /// <summary>
        /// Get inner text of a specific xml node
        /// </summary>
        public static List<string> GetSummaryTagInnerText(string nodeTagName, XmlDocument doc)
        {
            // Unlike GetMdfTestSpecificationTagInnerText, a null document or missing tag gives an
            // empty list instead of an exception.
            XmlNodeList nodeList = GetSpecificNodeList(nodeTagName, doc);

            var listInnerText = new List<string>();

            if ((nodeList != null) && (nodeList.Count > 0))
            {
                foreach (XmlNode node in nodeList)
                {
                    string tagInnerText = node.InnerText;
                    // For "test-name" only the third dot-separated segment is kept. For example,
                    // "a.b.c.d" gives "c", and the text needs at least three non-empty segments or
                    // indexing throws. Every other tag keeps its full inner text.
                    if (nodeTagName == "test-name")
                    {
                        string[] islTab = tagInnerText.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                        tagInnerText = islTab[2];
                    }
                    listInnerText.Add(tagInnerText);
                }
            }
            return listInnerText;
        }
        #endregion

        #region Validation Rules
        #region Xml Parse Validations
        #region TryConvertTo*
        /// <summary>
        /// Try to parse an string to an int32 type
        /// </summary>
        public static string TryConvertToInt32(string testedValue, string testedFileName, string testedName, string castType)
        {
            try
            {
                // Null or empty values pass; only a present value is checked. The check is inside
                // the try, so any conversion exception becomes the message.
                if (string.IsNullOrEmpty(testedValue)) return string.Empty;
                // The result is discarded; only whether conversion throws matters. Both a badly
                // formatted value such as "12a" and an out-of-range one such as "3000000000" give
                // the wrong-cast-type message.
                Convert.ToInt32(testedValue);
                return string.Empty;
            }
            catch
            {
                return string.Format(Resources.ErrorTagWrongCastType,
                                     testedName, castType);
            }
        }

        /// <summary>
        /// Try to parse an string to an float type
        /// </summary>
        public static string TryConvertToFloat(string testedValue, string testedFileName, string testedName, string castType)
        {
            try
            {
                if (string.IsNullOrEmpty(testedValue)) return string.Empty;
                // "Float" values are checked as decimal, using the current culture's number
                // format. A value too large for decimal fails even if a float could hold it.
                Convert.ToDecimal(testedValue);
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Format(Resources.ErrorTagWrongCastType,
                                     testedName, castType);
            }
        }

        /// <summary>
        /// Try to parse an string to an UInt64 type
        /// </summary>
        public static string TryConvertToUInt64(string testedValue, string testedFileName, string testedName, string castType)
        {
            try
            {
                if (string.IsNullOrEmpty(testedValue)) return string.Empty;
                // A negative value such as "-1" overflows UInt64, so it is reported as the wrong
                // cast type.
                Convert.ToUInt64(testedValue);
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Format(Resources.ErrorTagWrongCastType,
                                     testedName, castType);
            }
        }

        public static string TryConvertToInt64(string testedValue, string testedFileName, string testedName, string castType)
        {
            try
            {
                if (string.IsNullOrEmpty(testedValue)) return string.Empty;
                // Same rules as the other converters: empty passes, and any value outside the
                // Int64 range or not a number is reported.
                Convert.ToInt64(testedValue);
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Format(Resources.ErrorTagWrongCastType,
                                     testedName, castType);
            }
        }

        public static string TryConvertToInt16(string testedValue, string testedFileName, string testedName, string castType)
        {
            try
            {
                if (string.IsNullOrEmpty(testedValue)) return string.Empty;
                // The range is -32768..32767, so "40000" is reported as the wrong cast type.
                Convert.ToInt16(testedValue);
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Format(Resources.ErrorTagWrongCastType,
                                     testedName, castType);
            }
        }
        public static string TryConvertToUInt16(string testedValue, string testedFileName, string testedName, string castType)
        {
            try
            {
                if (string.IsNullOrEmpty(testedValue)) return string.Empty;
                // The range is 0..65535, so both "-1" and "70000" are reported.
                Convert.ToUInt16(testedValue);
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Format(Resources.ErrorTagWrongCastType,
                                     testedName, castType);
            }
        }

        /// <summary>
        /// Try to parse an string to an UInt32 type
        /// </summary>
        public static string TryConvertToUInt32(string testedValue, string testedFileName, string testedName, string castType)
        {
            try
            {
                if (string.IsNullOrEmpty(testedValue)) return string.Empty;
                // Negative values and values above 4294967295 are reported.
                Convert.ToUInt32(testedValue);
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Format(Resources.ErrorTagWrongCastType,
                                     testedName, castType);
            }
        }

        public static string TryConvertToByte(string testedValue, string testedFileName, string testedName, string castType)
        {
            try
            {
                if (string.IsNullOrEmpty(testedValue)) return string.Empty;
                // Octet values must fit 0..255. For example, "255" passes and "256" is reported.
                Convert.ToByte(testedValue);
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Format(Resources.ErrorTagWrongCastType,
                                     testedName, castType);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Validate if a MajorNumber xml tag is validable
        /// </summary>
        public static string ValidateMajorNumber(string measureTagName, 
                                                 string measureMajorNumber, 
                                                 string path, 
                                                 bool onlyFail)
        {
            try
            {
                //check first of all measure-major-number not empty !
                if (string.IsNullOrEmpty(measureMajorNumber))
                {
                    return string.Format(Resources.ErrorMdfVersionEmpty, path);
                }
                
                // Any value that does not convert to Int32 falls into the catch and produces the
                // version wrong-cast-type message with the path.
                Convert.ToInt32(measureMajorNumber);
                return string.Empty;
            }
            catch
            {
                return string.Format(
                    Resources.ErrorMdfVersionWrongCastType, path);
            }
        }


        /// <summary>
        /// Some validation cases occur in mdf parser only (cannot be processed by mxp/dlg modules) 
        /// </summary>
        public static bool PerformTypeTagValidation(MdfElement mdfElt,
                                                    string castType,
                                                    string testedFileName,
                                                    string testedName,
                                                    string testedValue,
                                                    out string errorMsg)
        {
            errorMsg = string.Empty;
            // Returns true when the value is acceptable, putting text in errorMsg only for an
            // unknown type. Each numeric case uses TryParse, which returns false for null or empty
            // input. So here, unlike the TryConvertTo* checks, an empty numeric value fails.
            switch (castType)
            {
                case "String":
                    {
                        return true;
                    }
                // Case labels must match the stored type spellings exactly. "Uint32" matches,
                // while "UInt32" would fall to the default.
                case "Int32": //Int32
                    {
                        int xmlIntValue;
                        return int.TryParse(testedValue, out xmlIntValue);
                    }
                case "Enumeration":
                    {
                        CheckEnumerationValue(mdfElt, testedFileName, testedName, testedValue);
                        return true;
                    }
                case "Float": //decimal
                    {
                        decimal xmlDecimalValue;
                        return decimal.TryParse(testedValue, out xmlDecimalValue);
                    }
                case "Uint64": //ulong
                    {
                        ulong xmlULongValue;
                        return ulong.TryParse(testedValue, out xmlULongValue);
                    }
                case "Int64": //long
                    {
                        long xmlLongValue;
                        return long.TryParse(testedValue, out xmlLongValue);
                    }
                case "Uint32": //uint
                    {
                        uint xmlUintValue;
                        return uint.TryParse(testedValue, out xmlUintValue);
                    }
                case "Uint16": //ushort
                    {
                        ushort xmlUshortValue;
                        return ushort.TryParse(testedValue, out xmlUshortValue);
                    }
                case "Int16": //short
                    {
                        short xmlShortValue;
                        return short.TryParse(testedValue, out xmlShortValue);
                    }
                case "Octet": //byte
                    {
                        byte xmlByteValue;
                        return byte.TryParse(testedValue, out xmlByteValue);
                    }
                default:
                    {
                        // An unknown type still returns true; the problem is reported only through
                        // errorMsg. The element is placed in the text through its ToString.
                        errorMsg =  "Unknown cast type found in the mdf file located at : " +
                                            testedFileName +
                                            " in a " +
                                            mdfElt + " node !";
                        return true;
                    }
            }
        }

        /// <summary>
        /// Perform a specific check (cast, min, max, enum, length ...) depending on the mdf/mxp element data type.
        /// 
        /// </summary>
        public static string PerformValidation(MdfElement mdfElt, string castType,
                                               string testedFileName, string testedName, string testedValue)
        {
            // Sends the value to the check for its stored type string, as written by the
            // dictionary builders. A string with no stored max-length, or an empty numeric value,
            // returns an empty result and so passes.
            switch (castType)
            {
                case "String":
                    // For strings, EnumValue[0] holds the max-length stored by the result
                    // dictionary builder. No entry means no length limit. testedValue must not be
                    // null here, because its Length is read.
                    if (mdfElt.EnumValue.Count <= 0) return string.Empty;
                    return CheckStringMaxLength(mdfElt.EnumValue[0], testedName, testedValue.Length);
                case "Int32": //Int32
                    return TryConvertToInt32(testedValue, testedFileName, testedName, castType);
                case "Enumeration":
                    return CheckEnumerationValue(mdfElt, testedFileName, testedName, testedValue);
                case "Float": //decimal
                    return TryConvertToFloat(testedValue, testedFileName, testedName, castType);
                // Spellings such as "Uint64" come from UppercaseFirst on lowercase attribute
                // values. A type written as "UInt64" in the file does not match and gets the
                // unknown-type message.
                case "Uint64": //ulong
                    return TryConvertToUInt64(testedValue, testedFileName, testedName, castType);
                case "Uint16": //ushort
                    return TryConvertToUInt16(testedValue, testedFileName, testedName, castType);
                case "Int16": //short
                    return TryConvertToInt16(testedValue, testedFileName, testedName, castType);
                case "Int64": //long
                    return TryConvertToInt64(testedValue, testedFileName, testedName, castType);
                case "Uint32": //uint
                    return TryConvertToUInt32(testedValue, testedFileName, testedName, castType);
                case "Octet": //byte
                    return TryConvertToByte(testedValue, testedFileName, testedName, castType);
                default:
                    // An empty or "Unknown" type, as produced by unrecognised MDF declarations,
                    // ends here with the unknown-cast-type message.
                    return string.Format(Resources.ErrorCastTypeUnknown, mdfElt, testedFileName);
            }
        }
        #endregion

        /// <summary>
        /// Get blob file type id variable
        /// </summary>
        public static string GetFileTypeVariable(string fileNameExtension)
        {
            //String to lowercase to increase matching
            fileNameExtension = fileNameExtension.ToLower();

            #region Switch file extension to get the right file type id

            // Input is lowercased first, so "PNG" and "png" both give "204". Unknown extensions
            // return an empty string. The blob builder calls this with "png" to get the id that
            // may repeat.
            switch (fileNameExtension)
            {
                case "trc":
                    return "101";
                case "cdpmd":
                    return "102";
                case "olts":
                    return "103";
                case "dat":
                    return "104";
                case "olts2":
                    return "105";
                case "oltsx":
                    return "106";
                case "exfocd":
                    return "107";
                case "pmd":
                    return "108";
                case "sor":
                    return "109";
                case "bdr":
                    return "110";
                case "iolm":
                    return "111";
                case "cmax":
                    return "112";
                case "osawdm":
                    return "115";
                case "osadfb":
                    return "116";
                case "osaedfa":
                    return "117";
                case "osast":
                    return "118";
                case "osadrift":
                    return "119";
                case "pmv":
                    return "120";
                case "pmdb":
                    return "121";
                case "osafp":
                    return "122";
                case "iolmbdr":
                    return "123";
                case "msor":
                    return "124";
                case "cmax2":
                    return "125";
                case "iolts":
                    return "130";
                case "png":
                    return "204";
                default:
                    return  string.Empty;
            }
            #endregion
        }
    }
}
