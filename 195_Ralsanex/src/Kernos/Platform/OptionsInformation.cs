using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;

using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.EepromSections;
using System.IO;
using System.Reflection;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// The base for the set of software options that belongs to one unit or module.
    /// </summary>
    [Serializable]
    public abstract class OptionsInformation : ICloneable, ISerializableInfo, ISerializable
    {
        /// <summary>
        /// Activate a specific option with a keyfile and the option number of the option.
        /// </summary>
        /// <param name="keyFilePath">The full path of the keyfile. It is used to validate the option key.</param>
        /// <param name="address">The address of the item where the options to be activated.</param>
        public abstract bool Activate(string keyFilePath, object address);

        /// <summary>
        /// Shared by reference through Options; the base CloneReferenceMembers does nothing, so a
        /// clone shares this collection.
        /// </summary>
        private OptionCollection options = new OptionCollection();

        public OptionsInformation()
        {
        }

        #region Implement ISerializable

        [CLSCompliant(false)]
        protected OptionsInformation(ISerializationInfo info, StreamingContext context)
        {
            this.options = (OptionCollection)info.GetValue("options", typeof(OptionCollection));
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("options", this.options);
        }
        #endregion

        #region Implement ICloneable
        public virtual object Clone()
        {
            OptionsInformation clone = (OptionsInformation)this.MemberwiseClone();
            clone.CloneReferenceMembers();

            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
        }
        #endregion

        /// <summary>
        /// Gets the option collection
        /// </summary>
        public virtual OptionCollection Options
        {
            get { return this.options; }
        }

        /// <summary>
        /// Updates the status of all the options
        /// </summary>
        public virtual void UpdateStatus()
        {
            foreach (Option option in this.options)
                option.UpdateStatus();
        }
        /// <summary>
        /// Updates the status of the options listed
        /// </summary>
        public virtual void UpdateStatus(Dictionary<string, bool> optionsNames)
        {
            if (optionsNames != null)
            {
                foreach (Option option in this.options)
                {
                    foreach (KeyValuePair<string, bool> optionName in optionsNames)
                    {
                        if (optionName.Key.ToUpperInvariant() == option.Name.ToUpperInvariant())
                            option.UpdateStatus();
                    }
                }
            }
        }
        
        /// <summary>
        /// Determine if a particular option is activated
        /// </summary>
        /// <param name="address">The item (address)</param>
        /// <param name="optionIndex">The option index</param>
        public static bool IsOptionActivated(object address, int optionIndex)
        {
            // option is not activated by default
            bool optionIsActivated = false;

            if (address is SMBusAddress)
            {
                // Verify if the object is an Angola or Algeria. In that case, we should proceed.
                if ((address as SMBusAddress).PlatformId == 0x6008 || (address as SMBusAddress).PlatformId == 0x6009)
                {
                    Detection.Detection detection = new Detection.Detection();
                    object eeprom = detection.GetPlatformEeprom();

                    if (eeprom is EepromSectionCollection)
                    {
                        EepromSectionCollection eepromSectionCollection = eeprom as EepromSectionCollection;
                        // Section 0x3003 holds the option bits, indexed directly by the option
                        // index.
                        SoftwareOptionEepromSection softwareOptionEepromSection = eepromSectionCollection.GetSectionById(0x3003) as SoftwareOptionEepromSection;

                        if (softwareOptionEepromSection != null)
                            optionIsActivated = softwareOptionEepromSection[optionIndex];
                    }
                }
            }
            else if (address is AngolaPlatformAddress)
            {
                // A platform address reads the platform memory, not a module memory.
                Detection.Detection detection = new Detection.Detection();
                object eeprom = detection.GetPlatformEeprom();
                EepromSectionCollection eepromSectionCollection = eeprom as EepromSectionCollection;

                if (eepromSectionCollection != null)
                {
                    SoftwareOptionEepromSection softwareOptionEepromSection = eepromSectionCollection.GetSectionById(0x3003) as SoftwareOptionEepromSection;

                    if (softwareOptionEepromSection != null)
                        optionIsActivated = softwareOptionEepromSection[optionIndex];
                }
            }
            else
            {
                Detection.Detection detection = new Detection.Detection();
                // Modules carry either a flat identification memory or a sectioned one, and each
                // has its own option layout.
                object eeprom = detection.GetModuleEeprom(address);

                if (eeprom is IdentificationEeprom)
                {
                    IdentificationEeprom identificationEeprom = eeprom as IdentificationEeprom;

                    if (identificationEeprom != null)
                    {
                        byte[] buffer = identificationEeprom.GetBytes();

                        // Find the byte position of the option to be verified
                        int optionPosition = optionIndex / 8;

                        // Find the bit position of the option to be verified
                        int bitPosition = optionIndex % 8;
                        int mask = 1 << bitPosition;

                        // Verify the status of the option
                        optionIsActivated = ((buffer[0x2F + optionPosition] & mask) == 0) ? false : true;
                    }
                }
                else if (eeprom is EepromSectionCollection)
                {
                    EepromSectionCollection eepromSectionCollection = eeprom as EepromSectionCollection;

                    if (eepromSectionCollection != null)
                    {
                        SoftwareOptionEepromSection softwareOptionEepromSection = eepromSectionCollection.GetSectionById(0x3003) as SoftwareOptionEepromSection;

                        if (softwareOptionEepromSection != null)
                            optionIsActivated = softwareOptionEepromSection[optionIndex];
                    }
                }
            }
            return optionIsActivated;
        }

        /// <summary>
        /// Activates a specific option with a given keyfile.
        /// </summary>
        /// <param name="address">The address of the item where the option is to be activated.</param>
        /// <param name="keyFilePath">The full path to the option keyfile.</param>
        /// <param name="validOptions">A string of valid options</param>
        public static bool ActivateOption(object address, string keyFilePath, string validOptions)
        {
            // The add-on library is looked up beside this assembly; if it is not there, activation
            // returns false.
            string ralsanexDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string filePath = Path.Combine(ralsanexDirectory, "Ralsanex.OptionsManager.dll");

            if (File.Exists(filePath))
            {
                try
                {
                    Assembly assembly = Assembly.LoadFrom(filePath);

                    foreach (System.Type t in assembly.GetTypes())
                    {
                        if (t.IsPublic && t.IsClass)
                        {
                            // The target is found by its full type name, and the static
                            // ActivateOption with three arguments is called by reflection.
                            if (t.FullName == "Ralsanex.OptionsManager.OptionsInformation")
                            {
                                MethodInfo methodInfo = t.GetMethod("ActivateOption");
                                object returnValue = methodInfo.Invoke(null, new object[] { address, keyFilePath, validOptions });

                                return (bool)returnValue;
                            }
                        }
                    }
                }
                catch
                {
                }
            } 

            return false;
        }

        #region Implement ISerializable

        protected OptionsInformation(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(new SerializationInfoWrapper(info), context);
        }
        #endregion
    }
}
