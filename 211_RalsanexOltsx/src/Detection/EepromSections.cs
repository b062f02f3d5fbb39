/*
 * Holds the sections of a 4096-byte module EEPROM image and converts them to and from bytes. A new
 * instance starts from fresh default sections. The stream, array and file constructors instead
 * parse an image through the id-to-factory map from GetFactories, then add any of the four
 * mandatory sections the image lacked. The typed properties look each section up by its default id
 * in the one shared collection that ToByteArray and SaveToFile write back out.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Ralsanex.Oltsx.Detection;
using Ralsanex.EepromSections;


namespace Ralsanex.Oltsx.Detection
{
    /// <summary>
    /// Optical power meter Eeprom 
    /// </summary>
    [CLSCompliant(false)]
    public class EepromSections
    {

        /// <summary>
        /// Size of eeprom
        /// </summary>
        public const int EepromImageSize = 4096;

        
        internal const int FamilyID = 0x4F90;

        /// <summary>
        /// The single store used by every constructor, serializer and typed accessor; it is
        /// assigned only in constructors and never replaced afterwards.
        /// </summary>
        private EepromSectionCollection sectionCollection;

        
        /// <summary>
        /// Creates an EepromSections familly with standard Sections
        /// </summary>
        public EepromSections ()
        {
            this.sectionCollection =  new EepromSectionCollection(EepromSections.EepromImageSize);

            // Crear cada una de las secciones estandar con sus versiones mas recientes
            sectionCollection.AddSection(IdentificationEepromSection.GetFactory().CreateNewInstance());
            sectionCollection.AddSection(HardwareCompatibilityEepromSection.GetFactory().CreateNewInstance());
            sectionCollection.AddSection(ModulePowerConsumptionEepromSection.GetFactory().CreateNewInstance());
            sectionCollection.AddSection(ModuleMechanicalEepromSection.GetFactory().CreateNewInstance());
            sectionCollection.AddSection(Ralsanex.Oltsx.PowerMeter.Eeprom.Section.GetFactory().CreateNewInstance());
            // No software option section is created here, although GetFactories knows that type,
            // so on a fresh instance SoftwareOption finds no section until one is added through
            // Sections.
            sectionCollection.AddSection(OltsSection.GetFactory().CreateNewInstance());
        }

        /// <summary>
        /// CreateFromStream uses this map to build the right section type for each id it reads. It
        /// covers seven types. A new dictionary is built on every call, and two types sharing a
        /// DefaultSectionId would make the initializer throw ArgumentException.
        /// </summary>
        private static Dictionary<int, IEepromSectionFactory> GetFactories()
        {
            return new Dictionary<int, IEepromSectionFactory>()
                {
                    {IdentificationEepromSection.DefaultSectionId, IdentificationEepromSection.GetFactory()},
                    {HardwareCompatibilityEepromSection.DefaultSectionId, HardwareCompatibilityEepromSection.GetFactory()},
                    {ModulePowerConsumptionEepromSection.DefaultSectionId, ModulePowerConsumptionEepromSection.GetFactory()},
                    {ModuleMechanicalEepromSection.DefaultSectionId, ModuleMechanicalEepromSection.GetFactory()},
                    {SoftwareOptionEepromSection.DefaultSectionId, SoftwareOptionEepromSection.GetFactory()},
                    {Ralsanex.Oltsx.PowerMeter.Eeprom.Section.DefaultSectionId, Ralsanex.Oltsx.PowerMeter.Eeprom.Section.GetFactory()},
                    {OltsSection.DefaultSectionId, OltsSection.GetFactory()}
                };
        }

        /// <summary>
        /// Checks if mandatory sections have been initialized.
        /// </summary>
        private void CheckMandatorySections()
        {
            // After loading, only these four sections are restored when absent, so PowerMeter,
            // Olts and SoftwareOption stay missing if the image lacked them. The null tests treat
            // a null from the typed getters as an absent section.
            if (this.Identification == null)
            {
                this.sectionCollection.AddSection(IdentificationEepromSection.GetFactory().CreateNewInstance());
            }

            if (this.HardwareCompatibility == null)
            {
                this.sectionCollection.AddSection(HardwareCompatibilityEepromSection.GetFactory().CreateNewInstance());
            }

            if (this.ModulePowerConsumption == null)
            {
                this.sectionCollection.AddSection(ModulePowerConsumptionEepromSection.GetFactory().CreateNewInstance());
            }

            if (this.ModuleMechanical == null)
            {
                this.sectionCollection.AddSection(ModuleMechanicalEepromSection.GetFactory().CreateNewInstance());
            }
        }

        /// <summary>
        /// Creates an Familly from a stream containing a serialized familly.
        /// </summary>
        /// <param name="stream">Input Stream</param>
        public EepromSections(Stream stream)
        {

            // The stream is neither null-checked nor disposed here, so the caller keeps ownership
            // of it.
            this.sectionCollection = EepromSectionCollection.CreateFromStream(stream, GetFactories());

            // Must run after parsing, since it inspects the collection that was just read.
            CheckMandatorySections();
             

        }

        /// <summary>
        /// Creates a familly from an array containing a serialized familly 
        /// </summary>
        /// <param name="array">Array containing serialized familly</param>
        public EepromSections(byte[] array)
        {
            if (array == null) {
                throw new ArgumentNullException("array");
            }

            // The MemoryStream only wraps the caller's array and is disposed when this block ends,
            // so all parsing has to finish inside it.
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(array))
            {
                this.sectionCollection = EepromSectionCollection.CreateFromStream(stream, GetFactories());
            }

            CheckMandatorySections();
        }

        /// <summary>
        /// Creates a familly from a file containing a serialized familly
        /// </summary>
        /// <param name="fileName">Input file name</param>
        public EepromSections(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // FileMode.Open throws if the file does not exist rather than starting from an empty
            // image.
            using (System.IO.FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                this.sectionCollection =  EepromSectionCollection.CreateFromStream(stream, GetFactories());
            }

            CheckMandatorySections();
        }

        /// <summary>
        /// Serializes Familly
        /// </summary>
        /// <returns>An array representing the serialization of this familly</returns>
        public byte[] ToByteArray()
        {
            // Every byte starts as 0xFF so space the sections do not use keeps that fill value;
            // e.g. if SaveToStream writes 300 bytes from the start, bytes 300 through 4095 stay
            // 0xFF.
            byte[] array = new byte[EepromImageSize];

            for (int i = 0; i < EepromImageSize; i++)
            {
                array[i] = 0xFF;
            }

            // A MemoryStream built over a fixed array cannot grow, so sections serializing to more
            // than EepromImageSize bytes make the write throw instead of yielding a longer image.
            using (MemoryStream stream = new MemoryStream(array))
            {
                this.sectionCollection.SaveToStream(stream);
            }

            
            return array;
        }

        /// <summary>
        /// Saves serialized Familly to a file
        /// </summary>
        /// <param name="fileName">Output file's name</param>
        public void SaveToFile(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // Unlike ToByteArray, the file receives only the bytes SaveToStream writes, with no
            // 0xFF padding up to 4096; FileMode.Create truncates an existing file first.
            using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                this.sectionCollection.SaveToStream(stream);
            }
        }

        /// <summary>
        /// Gets or sets the Familly collection
        /// </summary>
        public EepromSectionCollection Sections
        {
            // Returns the live collection, so sections added or removed through it change what the
            // typed properties return and what gets serialized.
            get { return this.sectionCollection; }
        }

        /// <summary>
        /// Identification Section
        /// </summary>
        public IdentificationEepromSection Identification
        {
            // Each typed getter looks up its type's default id and casts the result; a section of
            // another type stored under that id would make the cast throw InvalidCastException.
            get { return (IdentificationEepromSection)this.sectionCollection.GetSectionById(IdentificationEepromSection.DefaultSectionId); }
        }

        /// <summary>
        /// Hardware Compatibility Section
        /// </summary>
        public HardwareCompatibilityEepromSection HardwareCompatibility
        {
            get {return (HardwareCompatibilityEepromSection)this.sectionCollection.GetSectionById(HardwareCompatibilityEepromSection.DefaultSectionId);}
        }

        /// <summary>
        /// Module Power Consumption Section
        /// </summary>
        public ModulePowerConsumptionEepromSection ModulePowerConsumption
        {
            get { return (ModulePowerConsumptionEepromSection)this.sectionCollection.GetSectionById(ModulePowerConsumptionEepromSection.DefaultSectionId); }
        }

        /// <summary>
        /// Module Mechanical Section
        /// </summary>
        public ModuleMechanicalEepromSection ModuleMechanical
        {
            get { return (ModuleMechanicalEepromSection)this.sectionCollection.GetSectionById(ModuleMechanicalEepromSection.DefaultSectionId); }
        }

        /// <summary>
        /// Software Options Section
        /// </summary>
        public SoftwareOptionEepromSection SoftwareOption
        {
            // May find no section even after loading, because CheckMandatorySections never adds
            // this one.
            get { return (SoftwareOptionEepromSection)this.sectionCollection.GetSectionById(SoftwareOptionEepromSection.DefaultSectionId); }
        }

        /// <summary>
        /// PowerMeter Section
        /// </summary>
        public Ralsanex.Oltsx.PowerMeter.Eeprom.Section PowerMeter
        {
            get { return (Ralsanex.Oltsx.PowerMeter.Eeprom.Section)this.sectionCollection.GetSectionById(Ralsanex.Oltsx.PowerMeter.Eeprom.Section.DefaultSectionId); }
        }

        /// <summary>
        /// Olts Section
        /// </summary>
        public OltsSection Olts
        {
            get { return (OltsSection)this.sectionCollection.GetSectionById(OltsSection.DefaultSectionId); }
        }

    }
}
