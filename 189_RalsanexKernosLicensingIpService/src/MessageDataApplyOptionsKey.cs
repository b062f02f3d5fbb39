using System;
using System.Xml.Serialization;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataApplyOptionsKey : MessageData
    {
        public MessageDataApplyOptionsKey()
        {
        }


        /// <summary>
        /// The key bytes travel as given; XmlSerializer writes them as base64.
        /// </summary>
        public MessageDataApplyOptionsKey(byte[] key)
        {
            Key = key;
        }


        /// <summary>
        /// Gets or sets the option activation key.
        /// </summary>
        public byte[] Key
        { get; set; }
    }
}
