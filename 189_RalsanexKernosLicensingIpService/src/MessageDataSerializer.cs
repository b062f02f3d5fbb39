/*
 * Converts MessageData payloads to and from XML on a stream, choosing the payload class by
 * MessageType. The constructor registers one Serializer per supported type, each wrapping an
 * XmlSerializer for that class. Subscribe and Unsubscribe both use MessageDataSubscription but get
 * separate entries. Serialize and Deserialize look up the entry and hand the work to it. Each
 * entry builds its XmlSerializer on first use and guards it with its own lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Ralsanex.Kernos.SoftwareOptions;
using Ralsanex.Kernos.Licensing.Data;
using Ralsanex.Kernos.Licensing.Trial;
using Ralsanex.Kernos.Licensing.PlatformDetection;
using Ralsanex.Kernos.Licensing.IpServiceCommunication.Properties;


namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    public class MessageDataSerializer
    {
        public MessageDataSerializer()
        {
            // Dictionary.Add throws on a repeated key, so each MessageType can appear only once in
            // this list.
            this.serializers.Add(MessageType.ApplyOptionsKey, new Serializer(typeof(MessageDataApplyOptionsKey)));
            this.serializers.Add(MessageType.ExceptionResult, new Serializer(typeof(MessageDataException)));
            this.serializers.Add(MessageType.GetOptions, new Serializer(typeof(MessageDataGetOptions)));
            this.serializers.Add(MessageType.GetOptionsResult, new Serializer(typeof(MessageDataGetOptionsResult)));
            this.serializers.Add(MessageType.GetTrialInformation, new Serializer(typeof(MessageDataGetTrialInformation)));
            this.serializers.Add(MessageType.GetTrialInformationResult, new Serializer(typeof(MessageDataGetTrialInformationResult)));
            this.serializers.Add(MessageType.UpdatedOptionsNotification, new Serializer(typeof(MessageDataUpdatedOptionsNotification)));
            this.serializers.Add(MessageType.SetTrial, new Serializer(typeof(MessageDataSetTrial)));
            this.serializers.Add(MessageType.StartTrial, new Serializer(typeof(MessageDataStartTrial)));
            this.serializers.Add(MessageType.Subscribe, new Serializer(typeof(MessageDataSubscription)));
            this.serializers.Add(MessageType.Unsubscribe, new Serializer(typeof(MessageDataSubscription)));
            this.serializers.Add(MessageType.GetPlatformIdResult, new Serializer(typeof(MessageDataGetPlatformIdResult)));
        }


        /// <summary>
        /// A type with no entry writes nothing and raises no error, which leaves the stream empty.
        /// For that type the receiving Deserialize then returns null.
        /// </summary>
        public void Serialize(MessageType messageType, MessageData messageData, Stream stream)
        {
            Serializer serializer = null;
            if (this.serializers.TryGetValue(messageType, out serializer))
            {
                serializer.Serialize(messageData, stream);
            }
        }


        /// <summary>
        /// For a registered type the stream is parsed into that class. For an unregistered type, an
        /// empty stream gives null, as for payload-free messages, while any bytes raise a
        /// ProtocolException because no data was expected.
        /// </summary>
        public MessageData Deserialize(Stream stream, MessageType type)
        {
            MessageData returnValue = null;


            Serializer serializer = null;
            if (this.serializers.TryGetValue(type, out serializer))
            {
                returnValue = serializer.Parse(stream);
            }
            else if (stream.Length > 0)
            {
                throw new ProtocolException(Resources.ProtocolExceptionUnexpectedDataReceived);
            }

            return returnValue;
        }


        /// <summary>
        /// Holds one payload class and its XmlSerializer. Serialize and Parse take the same lock,
        /// so calls on one entry run one at a time, while entries for different types run
        /// independently.
        /// </summary>
        private class Serializer
        {
            // constructors

            public Serializer(Type serializedType)
            {
                this.serializedType = serializedType;
            }


            // System.Xml.Serialization.XmlSerializer

            private XmlSerializer XmlSerializer
            {
                get
                {
                    // Created on first use and then reused. The getter is only reached inside
                    // serializerLock, so two threads cannot both build it.
                    if (null == this.serializer)
                    {
                        this.serializer = new XmlSerializer(this.serializedType);
                    }

                    return this.serializer;
                }
            }


            // operations

            public void Serialize(MessageData messageData, Stream stream)
            {
                // A single empty qualified name stops XmlSerializer from adding its default xsi
                // and xsd namespace declarations to the root element.
                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces(new XmlQualifiedName[] { XmlQualifiedName.Empty });

                lock (this.serializerLock)
                {
                    this.XmlSerializer.Serialize(stream, messageData, namespaces);
                }
            }


            public MessageData Parse(Stream stream)
            {
                // The reader is created outside the lock; only the shared XmlSerializer needs
                // guarding.
                XmlReader reader = XmlReader.Create(stream);
                MessageData returnValue = null;

                lock (this.serializerLock)
                {
                    returnValue = (MessageData)this.XmlSerializer.Deserialize(reader);
                }

                return returnValue;
            }


            // data members

            private Type serializedType;
            private XmlSerializer serializer;
            private object serializerLock = new object();
        }


        // data members

        private Dictionary<MessageType, Serializer> serializers = new Dictionary<MessageType, Serializer>();
    }
}
