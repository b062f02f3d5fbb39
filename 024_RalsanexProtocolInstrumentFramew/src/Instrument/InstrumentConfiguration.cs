/*
 * Works out a per-instrument application data folder once, at construction. It parses
 * Instrument.ini in the deploy folder as XML and takes the ApplicationDataPath element's text as a
 * relative folder. It then adds a folder named after the instrument address and places the result
 * under the current user's roaming application data folder. The property only returns the stored
 * path; the folder itself is not created here.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Instrument
{
    using System;
    using System.IO;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.IO.RalleLix;
    using System.Xml;
    using System.Xml.Linq;

    public class InstrumentConfiguration : IInstrumentConfiguration
    {
        private readonly string m_applicationDataPath;

        public InstrumentConfiguration(string deployPath, Address address)
        {
            string instrumentConfigFilePath = Path.Combine(deployPath, "Instrument.ini");

            // A missing file stops construction with an exception; there is no fallback to a
            // default path.
            if (!File.Exists(instrumentConfigFilePath))
            {
                Guard.Throw(new Exception("Instrument.ini file not found."));
            }

            // Comments are skipped while reading, so they never appear in the loaded tree.
            var xmlReaderSettings = new XmlReaderSettings
            {
                ConformanceLevel = ConformanceLevel.Auto,
                IgnoreComments = true
            };

            XDocument xDocument;
            using (var stream = File.OpenRead(instrumentConfigFilePath))
            using (var reader = XmlReader.Create(stream, xmlReaderSettings))
            {
                xDocument = XDocument.Load(reader);
            }

            // A document without a root element, or without an ApplicationDataPath child of the
            // root, is rejected as incompatible.
            Guard.ThrowIfParamNull(xDocument.Root, "Incompatible Instrument.ini used.");

            XElement applicationDataPath = xDocument.Root.Element("ApplicationDataPath");
            Guard.ThrowIfParamNull(applicationDataPath, "Incompatible Instrument.ini used.");

            // With no address the folder is named DEMO. Otherwise the name is built from card,
            // link, unit and slot: for example card 1, link 2, unit 3, slot 4 gives C1_L2_U3_S4.
            string cardLinkUnitSlot = "DEMO";
            if (address != null)
            {
                cardLinkUnitSlot = String.Format("C{0}_L{1}_U{2}_S{3}", 
                                                 address.Card,
                                                 address.Link,
                                                 address.Unit,
                                                 address.Slot);
            }

            string relativePath = Path.Combine(applicationDataPath.Value, cardLinkUnitSlot);
            // Example: ApplicationDataPath "Lab" with the address above gives
            // <ApplicationData>\Lab\C1_L2_U3_S4. If the element holds an absolute path,
            // Path.Combine drops the application data prefix.
            m_applicationDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), relativePath);
        }

        string IInstrumentConfiguration.ApplicationDataPath
        {
            get
            {
                return m_applicationDataPath;
            }
        }
    }
}
