/*
 * Keeps named string values in a shared XML file under the common application data folder, and
 * reads one path from the registry. Location and FileName work out the folder and file path on
 * first use and cache them, creating the folder if needed. Doc loads that file into a cached
 * document, or writes a default document when the file is missing or malformed. GetValue drops the
 * cache before each read, so it sees changes saved by other processes. SetValue edits the cached
 * document and saves the whole file only when the value actually changes.
 */
#region Using directives

using System;
using System.Globalization;
using System.IO;
using System.Xml;
using Microsoft.Win32;

#endregion

namespace Ralsanex.ElvoNix.Pca.Interface
{
    internal static class RegistryKeyHelper
    {
        /// <summary>
        /// The default document has an empty element for each known value; it is used whenever the
        /// file is absent or is not well-formed XML.
        /// </summary>
        const string _PCA_COMMON_XML = "<PCACommon version='1.0'><ID/><OperatorList/><Location/><SelectedOperator/><SelectedOperatorID/><KeyboardPath/></PCACommon>";
        /// <summary>
        /// The value name becomes a child of the root, so "OperatorList" gives
        /// "/PCACommon/OperatorList".
        /// </summary>
        const string XPATH = "/PCACommon/{0}";
        /// <summary>
        /// Shared by every caller; null means the next Doc access reloads from disk.
        /// </summary>
        private static XmlDocument m_doc;

        private static string m_location;

        internal static String Location
        {
            get
            {
                if (String.IsNullOrEmpty(m_location))
                {
                    // Computed only once; the folder is created here so that later saves of the
                    // file do not fail on a missing directory.
                    m_location = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    m_location = Path.Combine(m_location, "Dorlerex\\ECC");
                    if (!Directory.Exists(m_location))
                    {
                        Directory.CreateDirectory(m_location);
                    }
                }
                return m_location;
            }
        }

        private static String m_fileName;

        internal static String FileName
        {
            get
            {
                if (String.IsNullOrEmpty(m_fileName))
                {
                    m_fileName = Path.Combine(Location, "PCACommon.xml");
                }
                return m_fileName;
            }
        }

        internal static XmlDocument Doc
        {
            get
            {
                if (m_doc == null)
                {
                    m_doc = new XmlDocument();
                    // With no resolver, loading does not fetch external DTDs or entities.
                    m_doc.XmlResolver = null;

                    // Checked again because the folder may have been removed after its path was
                    // cached.
                    if (!Directory.Exists(Location))
                    {
                        Directory.CreateDirectory(Location);
                    }

                    Boolean load = File.Exists(FileName);
                    if (load)
                    {
                        try
                        {
                            m_doc.Load(FileName);
                        }
                        catch (XmlException)
                        {
                            // A malformed file is replaced by the default document,
                            // so its old contents are lost on the next save.
                            load = false;
                        }
                        catch
                        {
                            // Errors other than bad XML, such as I/O or access failures, leave the
                            // cache null, so the next access tries again.
                            m_doc = null;
                            throw;
                        }
                    }

                    if (!load)
                    {
                        // The default is saved at once, so the file exists for other readers.
                        m_doc.LoadXml(_PCA_COMMON_XML);
                        m_doc.Save(FileName);
                    }

                }
                return m_doc;
            }
        }

        /// <summary>
        /// Reads the on-screen keyboard path from the registry
        /// </summary>
        internal static string GetKeyboardPath()
        {
            RegistryKey platformKeyboard = null;
            try
            {
                // If the key is absent, OpenSubKey gives null and the next call throws; the empty
                // catch then makes the method return an empty string.
                platformKeyboard = Registry.LocalMachine.OpenSubKey(@"Software\Chessware\Touch-It");
                return Convert.ToString(platformKeyboard.GetValue("Path"), CultureInfo.InvariantCulture);
            }
            catch
            {
            }
            finally
            {
                if (platformKeyboard != null)
                {
                    platformKeyboard.Close();
                }
            }
            return String.Empty;
        }

        internal static String GetValue(String name)
        {
            String xpath = String.Format(CultureInfo.CurrentCulture, RegistryKeyHelper.XPATH, name);
            // Forces a fresh read of the file on every call, at the cost of one disk load per
            // lookup.
            m_doc = null;
            XmlNode node = Doc.SelectSingleNode(xpath);
            // Empty elements, as in the default document, give null rather than an empty string;
            // InnerXml returns any markup as stored.
            if (node != null && !String.IsNullOrEmpty(node.InnerXml))
            {
                return node.InnerXml;
            }
            return null;
        }

        internal static void SetValue(String name, String value)
        {
            String xpath = String.Format(CultureInfo.CurrentCulture, RegistryKeyHelper.XPATH, name);
            // Unlike GetValue this does not reload, so it changes the document as it was last
            // loaded and saves all of it.
            XmlNode node = Doc.SelectSingleNode(xpath);
            if (node == null)
            {
                // An unknown name is appended under the root, so names outside the default list
                // appear on their first set.
                node = Doc.DocumentElement.AppendChild(Doc.CreateElement(name));
            }
            if (value != node.InnerXml)
            {
                // InnerXml parses value as an XML fragment, so markup in value becomes child
                // nodes.
                node.InnerXml = value;
                Doc.Save(FileName);
            }
        }
    }
}
