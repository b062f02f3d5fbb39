/*
 * Request payload for MessageType.GetTrialInformation holding a single integer Identifier.
 * XmlSerializer writes it under the shared Data root element.
 */
using System;
using System.Xml.Serialization;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataGetTrialInformation : MessageData
    {
        public MessageDataGetTrialInformation()
        {
        }

        public MessageDataGetTrialInformation(int identifier)
        {
            Identifier = identifier;
        }


        public int Identifier
        { get; set; }
    }
}
