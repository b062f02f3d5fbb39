/*
 * Reply payload for MessageType.GetTrialInformationResult wrapping one TrialInformation.
 * XmlSerializer creates it through the parameterless constructor, and its root element is the Data
 * name shared by every payload.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.Licensing.Trial;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataGetTrialInformationResult : MessageData
    {
        public MessageDataGetTrialInformationResult()
        {
        }

        public MessageDataGetTrialInformationResult(TrialInformation trialInformation)
        {
            TrialInformation = trialInformation;
        }


        public TrialInformation TrialInformation
        { get; set; }
    }
}
