using System;
using System.Net;
using System.Xml.Serialization;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    [System.Serializable]
    [XmlRoot("Data", ElementName = "Data")]
    public class MessageDataSubscription : MessageData
    {
        // constructors

        public MessageDataSubscription()
        {
        }

        /// <summary>
        /// A null subscriber throws a NullReferenceException in the setter.
        /// </summary>
        public MessageDataSubscription(IPEndPoint subscriber)
        {
            Subscriber = subscriber;
        }


        /// <summary>
        /// Gets or sets the subscriber.
        /// </summary>
        /// <value>The subscriber.</value>
        [XmlIgnore()]
        public IPEndPoint Subscriber
        { 
            // Rebuilt on every read, so a null or unparsable Address throws here.
            get
            {
                return new IPEndPoint(IPAddress.Parse(this.Address), Port);
            }

            set
            {
                // Split into a string and an int because IPEndPoint is not XML-serializable.
                Address = value.Address.ToString();
                Port = value.Port;
            }
        }


        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        /// <value>The address.</value>
        /// <remarks>
        /// This property exists to break up subscriber information into simple types that can be serialized.
        /// </remarks>
        public string Address
        { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        /// <remarks>
        /// This property exists to break up subscriber information into simple types that can be serialized.
        /// </remarks>
        public int Port
        { get; set; }
    }
}
