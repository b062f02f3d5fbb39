/*
 * Request payload for MessageType.GetOptions carrying one serial number. XmlSerializer creates it
 * through the parameterless constructor and writes it under the Data root element shared by every
 * payload.
 */
using System;
using System.Xml.Serialization;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataGetOptions : MessageData
    {
        public MessageDataGetOptions()
        {
        }

        public MessageDataGetOptions(string serialNumber)
        {
            SerialNumber = serialNumber;
        }


        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        public string SerialNumber
        { get; set; }
    }
}
