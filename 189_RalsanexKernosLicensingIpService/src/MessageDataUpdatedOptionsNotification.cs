/*
 * Payload for MessageType.UpdatedOptionsNotification pairing a serial number with an
 * OptionInformation array. XmlSerializer creates it through the parameterless constructor and
 * writes it under the shared Data root.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.SoftwareOptions;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataUpdatedOptionsNotification : MessageData
    {
        public MessageDataUpdatedOptionsNotification()
        {
        }

        public MessageDataUpdatedOptionsNotification(string serialNumber, OptionInformation[] options)
        {
            SerialNumber = serialNumber;
            Options = options;
        }


        public string SerialNumber
        { get; set; }


        public OptionInformation[] Options
        { get; set; }
    }
}
