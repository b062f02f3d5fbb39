namespace Ralsanex.Otdr.Instrument.Eeprom
{
    /// <summary>
    /// The EepromXmlFormatter class converts the EEPROM calibration
    /// to and from an XML document.
    /// </summary>
    public class EepromXmlFormatter
    {
        #region methods

        // Deserialize is used to convert an XML document into 
        // a calibration value.
        public object Deserialize(System.IO.Stream serializationStream) {
            if (serializationStream == null) {
                throw new System.ArgumentNullException("serializationStream");
            }
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.Load(serializationStream);
            SerializationInfoXml info = new SerializationInfoXml(document);
            info.SetType(typeof(Calibration));
            // retrieve the element name
            string name = null;
            // When the document starts with an XML declaration, the root element is its next
            // sibling, so the declaration's own name must be skipped to find the element that
            // holds the calibration.
            if (document.FirstChild.NodeType == System.Xml.XmlNodeType.XmlDeclaration) {
                name = document.FirstChild.NextSibling.Name;
            } else {
                name = document.FirstChild.Name;
            }
            // The root element's name is used as the value key, so a document written by Serialize
            // is read back under "OtdrEeprom".
            Calibration calibration = (Calibration)info.GetValue(name, typeof(Calibration));
            return calibration;
        }

        //Serialize is used to convert an object instance into an XML 
        // document.
        public void Serialize(System.IO.Stream serializationStream, object graph) {
            if (serializationStream == null) {
                throw new System.ArgumentNullException("serializationStream");
            }
            if (graph == null) {
                throw new System.ArgumentNullException("graph");
            }
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();

            // The declaration is inserted before any element exists, so it always ends up as the
            // first child, which Deserialize relies on.
            document.InsertBefore(document.CreateXmlDeclaration("1.0", "utf-8", null), document.DocumentElement);
            SerializationInfoXml info = new SerializationInfoXml(document);
            info.SetType(graph.GetType());
            // This name becomes the root element and is the key Deserialize reads back.
            info.AddValue("OtdrEeprom", graph);
            document.Save(serializationStream);
        }

        #endregion methods
    }
}
