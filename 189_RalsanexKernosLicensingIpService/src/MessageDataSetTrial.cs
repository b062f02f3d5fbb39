/*
 * Payload for MessageType.SetTrial wrapping one LicensingDocument. XmlSerializer builds it through
 * the parameterless constructor and writes it under the shared Data root.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.Licensing.Data;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataSetTrial : MessageData
    {
        public MessageDataSetTrial()
        {
        }


        public MessageDataSetTrial(LicensingDocument licensingDocument)
        {
            LicensingDocument = licensingDocument;
        }


        public LicensingDocument LicensingDocument
        { get; set; }
    }
}
