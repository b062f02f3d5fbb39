/*
 * Keeps option statuses in an XML file by serializing the storage object itself, whose public list
 * holds one record per option. Saving fills that list from the given options and writes the whole
 * object. Loading deserializes a separate instance and copies each record's status onto the given
 * options. Records are matched by index or by ID, depending on the restoration type chosen at
 * construction. All exceptions are swallowed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Ralsanex.Kernos.Platform;
using Ralsanex.Protocol.DetectionTypes;
using System.Xml.Serialization;

namespace Ralsanex.Protocol.Detection
{
    /// <summary>
    /// Public read-write properties, so XmlSerializer can write and restore every field of a
    /// record.
    /// </summary>
    public class OptionInformationStorageXml
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public bool Status { get; set; }
        public int OptionIndex { get; set; }
    }
    public class ProtocolOptionsInformationStorageXml : IProtocolOptionsInformationStorage
    {
        /// <summary>
        /// Path and restoration type are private, so XmlSerializer leaves them out of the file;
        /// only the list below is stored.
        /// </summary>
        string m_pathFileName;
        ProtocolOptionsInformationStorageXmlRestorationType m_restorationType;
        /// <summary>
        /// The only state saved to or read from the XML file.
        /// </summary>
        public List<OptionInformationStorageXml> OptionsInformationStorageXml; 

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. An instance made this way has no
        /// path and is meant only as the deserialization target.
        /// </summary>
        public ProtocolOptionsInformationStorageXml()
        {

        }

        public ProtocolOptionsInformationStorageXml(string pathFileName, ProtocolOptionsInformationStorageXmlRestorationType restorationType)
        {
            this.m_pathFileName = pathFileName;
            this.m_restorationType = restorationType;
        }

        #region IProtocolOptionsInformationStorage Members

        /// <summary>
        /// Returns false when the file is missing, when the root does not deserialize to this type,
        /// or when anything throws. Options with no matching record keep their current status.
        /// </summary>
        public bool LoadOptionStatus(OptionCollection optionCollection)
        {
            FileStream inputFileStream = null;
            StreamReader streamReader = null;

            bool success = true;
            try
            {
                if (!File.Exists(m_pathFileName))
                {
                    // File doesn't exists
                    success = false;
                }
                else
                {
                    inputFileStream = new FileStream(m_pathFileName, FileMode.Open);
                    streamReader = new StreamReader(inputFileStream);

                    // The serializer is built for the runtime type, so a subclass round-trips
                    // with its own members.
                    XmlSerializer serializer = new XmlSerializer(GetType());
                    // DTDs are ignored and no resolver is set, so the reader fetches no external
                    // entities or DTD files.
                    XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                    ProtocolOptionsInformationStorageXml protocolOptionsInformationStorage;
                    using (XmlReader xmlReader = XmlReader.Create(streamReader, readerSettings))
                    {
                        protocolOptionsInformationStorage = serializer.Deserialize(xmlReader) as ProtocolOptionsInformationStorageXml;
                    }
                    if (protocolOptionsInformationStorage == null)
                    {
                        success = false;
                    }
                    else
                    {
                        foreach (OptionInformationStorageXml optionInformationStorageXml in protocolOptionsInformationStorage.OptionsInformationStorageXml)
                        {
                            // UseOptionIndex matches on OptionIndex; every other restoration type
                            // matches on ID. Every matching option is set, and a later record
                            // overrides an earlier one for the same option.
                            if (m_restorationType == ProtocolOptionsInformationStorageXmlRestorationType.UseOptionIndex)
                            {
                                foreach (IProtocolOptionConfiguration opt in optionCollection)
                                {
                                    if (opt.OptionIndex == optionInformationStorageXml.OptionIndex)
                                    {
                                        opt.SetOption(optionInformationStorageXml.Status);
                                    }
                                }
                            }
                            else
                            {
                                foreach (IProtocolOptionConfiguration opt in optionCollection)
                                {
                                    if (opt.ID == optionInformationStorageXml.ID)
                                    {
                                        opt.SetOption(optionInformationStorageXml.Status);
                                    }
                                }                                
                            }
                        }
                    }

                    // The reader is nulled after closing so the catch block does not close it a
                    // second time.
                    streamReader.Close();
                    streamReader = null;

                    inputFileStream.Close();
                }
            }
            catch
            {
                if (streamReader != null)
                    streamReader.Close();

                try
                {
                    if (inputFileStream != null)
                        inputFileStream.Close();
                }
                catch
                {
                }

                success = false;
            }
            return success;
        }

        /// <summary>
        /// The list is replaced before the file is opened, so after a failure it may hold a partial
        /// snapshot. FileMode.Create truncates any existing file first.
        /// </summary>
        public void SaveOptionStatus(OptionCollection optionCollection)
        {
            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            this.OptionsInformationStorageXml = new List<OptionInformationStorageXml>();

            try
            {
                fileStream = new FileStream(m_pathFileName, FileMode.Create);
                streamWriter = new StreamWriter(fileStream);

                foreach (Option opt in optionCollection)
                {
                    OptionsInformationStorageXml.Add(new OptionInformationStorageXml()
                    {
                        ID = opt.ID,
                        Name = opt.Name,
                        Status = opt.Status,
                        OptionIndex = opt.OptionIndex,
                    });
                }
                {
                    // Closing the writer after Serialize flushes the XML to the file before the
                    // stream itself is closed.
                    XmlSerializer serializer = new XmlSerializer(GetType());
                    serializer.Serialize(streamWriter, this);

                    streamWriter.Close();
                    streamWriter = null;

                    fileStream.Close();
                }
            }
            catch
            {
                if (streamWriter != null)
                    streamWriter.Close();

                try
                {
                    if (fileStream != null)
                        fileStream.Close();
                }
                catch
                {
                }
            }
        }


        #endregion
    }
}
