/*
 * Reply payload for MessageType.GetOptionsResult carrying an array of OptionInformation.
 * XmlSerializer needs the parameterless constructor and writes the payload under the shared Data
 * root.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Kernos.SoftwareOptions;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataGetOptionsResult : MessageData
    {
        public MessageDataGetOptionsResult()
        {
        }

        public MessageDataGetOptionsResult(OptionInformation[] options)
        {
            Options = options;
        }


        public OptionInformation[] Options
        { get; set; }
    }
}
