/*
 * Keeps option statuses in a plain text file with one space-separated line per option, and defines
 * ProtocolOption, the serializable option type the options classes build. Saving writes each
 * option's index, a 0 or 1 status, its name and its description. Loading matches lines back to
 * options by index only. Both methods swallow every exception. ProtocolOption copies its
 * description's fields at construction and keeps a device address that is not serialized. That
 * address is what lets UpdateStatus reread the status from the device.
 */
using System.IO;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Protocol.DetectionTypes;
using System.Xml.Serialization;
using System;

namespace Ralsanex.Protocol.Detection
{
    public class ProtocolOptionsInformationStorage : IProtocolOptionsInformationStorage
    {
        /// <summary>
        /// Path used by both load and save; it is not checked when the object is constructed.
        /// </summary>
        string m_pathFileName;

        public ProtocolOptionsInformationStorage (string pathFileName)
        {
            this.m_pathFileName = pathFileName;
        }

        #region IProtocolOptionsInformationStorage Members

        /// <summary>
        /// Returns false when the file is missing or anything throws, and true otherwise, even if
        /// no line matched an option. Options with no matching line keep their current status.
        /// </summary>
        public bool LoadOptionStatus(OptionCollection optionCollection)
        {
            FileStream fileStream = null;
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
                    fileStream = new FileStream(m_pathFileName, FileMode.Open);
                    streamReader = new StreamReader(fileStream);

                    int i = 0;
                    bool status = false;
                    int statusInt = 0;
            		
                    while (!streamReader.EndOfStream)
                    {
                        string line = streamReader.ReadLine();
                        string[] readValues = line.Split(' ');
                        // Example: "5 1 X Y" sets every option with OptionIndex 5 active. Lines
                        // with fewer than three fields, a non-integer index, or a status other
                        // than 0 or 1 are skipped. Because Split(' ') keeps empty fields, a double
                        // space breaks parsing. A later line for the same index overrides an
                        // earlier one.
                        if (readValues.Length >= 3 && int.TryParse(readValues[0], out i) && int.TryParse(readValues[1], out statusInt) && statusInt <= 1 && statusInt >= 0)
                        {
                            status = statusInt == 1;
                            string optionID = readValues[2];
                            // A line with exactly three fields has no name field; it is read as
                            // empty.
                            string optionName = readValues.Length > 3 ? readValues[3] : string.Empty;
                            foreach (IProtocolOptionConfiguration opt in optionCollection)
                            {
                                if (opt.OptionIndex == i)
                                {
                                    opt.SetOption(status);
                                }
                            }
                        }
                    }
            		
                    // The reader is nulled after closing so the catch block does not close it
                    // again if closing the file stream throws.
                    streamReader.Close();
                    streamReader = null;
            		
                    fileStream.Close();
                }
            }
            catch
            {
                // Cleanup failures on the stream are swallowed so the method can still return
                // false instead of throwing.
                if (streamReader != null)
                    streamReader.Close();

                try
                {
                    if (fileStream != null)
                        fileStream.Close();
                }
                catch
                {
                }
            	
                success = false;
            }
            return success;
        }

        /// <summary>
        /// FileMode.Create truncates or creates the file. Example: an active option with index 3,
        /// name "X" and description "Y" is written as "3 1 X Y". Errors are swallowed and nothing
        /// is returned, so a caller cannot tell whether the file was written.
        /// </summary>
        public void SaveOptionStatus(OptionCollection optionCollection)
        {
            FileStream fileStream = null;
            StreamWriter streamWriter = null;
            try
            {
                fileStream = new FileStream(m_pathFileName, FileMode.Create);
                streamWriter = new StreamWriter(fileStream);
            		
                int i;
                foreach (Option opt in optionCollection)
                {
                    i = 0;
                    if (opt.Status)
                    {
                        i = 1;
                    }
                    streamWriter.WriteLine(opt.OptionIndex.ToString() + " " + i.ToString() + " " + opt.Name + " " + opt.Description);
                }
            		
                streamWriter.Close();
                streamWriter = null;

                fileStream.Close();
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

    /// <summary>
    /// The address is marked NonSerialized, so a deserialized option has a null address and
    /// UpdateStatus cannot change its status.
    /// </summary>
    [Serializable]
    public sealed class ProtocolOption : Option, IProtocolOptionTypeDescription, IProtocolOptionConfiguration, IProtocolOption
    {
        [NonSerialized]
        private Address m_address;
        private bool m_status;
        private string m_description;
        private string m_id;
        private string m_name;
        private readonly int m_optionIndex;
        private readonly Type m_typeOptionDescription;

        /// <summary>
        /// A null address is allowed and gives an option that never refreshes. A non-null object
        /// that is not an Address throws InvalidCastException.
        /// </summary>
        public ProtocolOption(IProtocolOptionDescription optionDescription, Object address, bool status)
        {
            m_typeOptionDescription = optionDescription.GetType();
            m_id = optionDescription.ID;
            m_name = optionDescription.Name;
            m_description = optionDescription.Description;
            m_optionIndex = optionDescription.Index;

            m_address = (Address)address;
            m_status = status;

        }

        /// <summary>
        /// Reads back the same keys GetObjectData writes; a renamed key must change in both places.
        /// </summary>
        public ProtocolOption(ISerializationInfo info, StreamingContext context)
        {
            m_status = info.GetBoolean("Status");
            m_description = info.GetString("Description");
            m_optionIndex = info.GetInt32("OptionIndex");
            m_id = info.GetString("Id");
            m_name = info.GetString("Name");
            m_typeOptionDescription = (Type)info.GetValue("TypeOptionDescription", typeof(Type));
        }

        /// <summary>
        /// Wraps the platform SerializationInfo so both deserialization paths share one reader.
        /// </summary>
        public ProtocolOption(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        /// <summary>
        /// Base data is written before this class's six values.
        /// </summary>
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("Status", m_status);
            info.AddValue("Description", m_description);
            info.AddValue("OptionIndex", m_optionIndex);
            info.AddValue("Id", m_id);
            info.AddValue("Name", m_name);
            info.AddValue("TypeOptionDescription", m_typeOptionDescription);
        }

        /// <summary>
        /// Callers must hold the serialization formatter permission; the work is delegated to the
        /// wrapper overload.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }

        /// <summary>
        /// After the base clone, the copy gets its own strings and a new Address with the same
        /// Card, Link, Unit and Slot, so the copy and the original share no address instance.
        /// </summary>
        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();

            m_description = string.Copy(m_description);
            m_id = string.Copy(m_id);
            m_name = string.Copy(m_name);

            if (m_address != null)
            {
                m_address = new Address(m_address.Card, m_address.Link, m_address.Unit, m_address.Slot);
            }
        }
        public override string Description
        {
            get { return m_description; }
        }

        public override string Name
        {
            get { return m_name; }
        }

        public override string ID
        {
            get { return m_id; }
        }

        public override int OptionIndex
        {
            get { return m_optionIndex; }
        }

        public override bool Status
        {
            get 
            {
                return m_status;
            }
        }

        public Type TypeOptionDescription
        {
            get { return m_typeOptionDescription; }
        }

        /// <summary>
        /// Asks the device whether the bit at OptionIndex is activated. With no address the current
        /// status is kept.
        /// </summary>
        public override void UpdateStatus()
        {
            if (m_address != null)
            {
                m_status = OptionsInformation.IsOptionActivated(m_address, OptionIndex);
            }
        }

        /// <summary>
        /// Explicit, so callers must cast to IProtocolOptionConfiguration, as the loaders and
        /// SetOption helpers do.
        /// </summary>
        void IProtocolOptionConfiguration.SetOption(bool status)
        {
            m_status = status;
        }
    }
}
