/*
 * Reply payload for MessageType.GetPlatformIdResult wrapping one TargetIdentification.
 * XmlSerializer builds it through the parameterless constructor and writes it under the Data root
 * shared by all payloads.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.Licensing.PlatformDetection;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataGetPlatformIdResult : MessageData
    {
        public MessageDataGetPlatformIdResult()
        {
        }

        public MessageDataGetPlatformIdResult(TargetIdentification platformId)
        {
            PlatformId = platformId;
        }


        public TargetIdentification PlatformId
        { get; set; }
    }
}
