/*
 * Keeps a local database object in step with a copy held by a COM-side provider, which is
 * addressed by the test-relative name of the object's ID. To write, the object is
 * binary-serialized into a memory buffer and the bytes go to the provider's DeSerializeObject. To
 * read, the provider is asked for bytes, and a fresh object is built from them through the
 * object's binary formatter. Register and unregister requests are queued under a lock and reach
 * the provider only when PostOperation runs. OnObjectChanged turns pushed bytes into an object and
 * hands it to the receiver.
 */
using System.IO;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Def.Interop;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    class ExternalDbObjectManager : IDbObjectManager
    {
        readonly IDbObjectAttributes m_objectAttributes;
        readonly IDbObjectReceiver m_objectReceiver;
        readonly IComSerializedDbObjectProvider m_comDbManager;
        readonly IPolymorphicFormatter m_polymorphicFormatter;
        readonly IWorkContext m_workContext;

        /// <summary>
        /// Pending notification requests in the order they were made. The list also serves as the
        /// lock for itself and for AddedForNotification. Entries stay here until PostOperation
        /// drains them.
        /// </summary>
        List<RegistrationOperation> m_queuedRegistrationOperation = new List<RegistrationOperation>();

        public ExternalDbObjectManager(IDbObjectAttributes objectAttributes, IDbObjectReceiver objectReceiver,
            IComSerializedDbObjectProvider comDbManager, IPolymorphicFormatter polymorphicFormatter, IWorkContext workContext)
        {

            m_objectAttributes = objectAttributes;
            m_objectReceiver = objectReceiver;
            m_comDbManager = comDbManager;
            m_polymorphicFormatter = polymorphicFormatter;
            m_workContext = workContext;
        }

        /// <summary>
        /// The caller's configuration drives the local serialization. Only its IsStatesIncluded
        /// flag is carried into the COM configuration, which is built through the IDatabaseFactory
        /// from the service container on every call.
        /// </summary>
        void IDbObjectManager.UpdateCopy(IDbObject dbObject, IDbSerializationConfiguration serializationConfiguration)
        {
            using (var writeStream = new MemoryStream())
            {
                using (IDbBinaryWriter writer = new DbSerializationBinaryWriter(writeStream))
                {                    
                    m_objectAttributes.DbObjectFormatters.BinaryFormatter.Serialize(
                      dbObject, writer, serializationConfiguration, m_polymorphicFormatter);

                    m_comDbManager.DeSerializeObject(m_objectAttributes.ID.TestRelativeName, writeStream.ToArray(),
                        m_workContext.Services.GetService<IDatabaseFactory>().CreateComSerializationConfiguration(
                            serializationConfiguration.IsStatesIncluded));
                }
            }
        }

        /// <summary>
        /// Always asks for a copy with states included. The same configuration is used for the COM
        /// request and for the local deserialization, so both sides agree on what the bytes
        /// contain.
        /// </summary>
        public IDbObject GetLastObjectCopy()
        {
            var serializationConfiguration = DbSerializationConfiguration.WithStates;
            var comDbSerializationConfig = m_workContext.Services.GetService<IDatabaseFactory>().
                CreateComSerializationConfiguration(serializationConfiguration.IsStatesIncluded);
            
            byte[] serializedObject = m_comDbManager.SerializeObject(m_objectAttributes.ID.TestRelativeName, comDbSerializationConfig);

            return DeserializeDbObject(serializedObject, serializationConfiguration);
        }

        /// <summary>
        /// Nothing is cached, so every call makes a full round trip through the provider.
        /// </summary>
        public IDbObject GetObject()
        {
            return GetLastObjectCopy();
        }

        enum RegistrationOperation
        {
            RegisterOperation,
            UnregisterOperation,
        }

        /// <summary>
        /// Only queues the request. AddedForNotification changes at once, before the provider has
        /// been told.
        /// </summary>
        public void RegisterDbObjectForNotifications()
        {
            lock (m_queuedRegistrationOperation)
            {
                m_queuedRegistrationOperation.Add(RegistrationOperation.RegisterOperation);
                AddedForNotification = true;
            }
        }

        public void UnregisterDbObjectForNotifications()
        { 
            lock (m_queuedRegistrationOperation)
            {
                m_queuedRegistrationOperation.Add(RegistrationOperation.UnregisterOperation);
                AddedForNotification = false;
            }
        }

        public bool AddedForNotification
        {
            get;
            private set;
        }

        /// <summary>
        /// Replays the queue in order, so a register followed by an unregister becomes an add call
        /// and then a remove call, not a no-op. The queue is emptied afterwards, so each request is
        /// sent once.
        /// </summary>
        public void PostOperation()
        {
            lock (m_queuedRegistrationOperation)
            {
                foreach (var queuedRegistrationOperation in m_queuedRegistrationOperation)
                {
                    if (queuedRegistrationOperation == RegistrationOperation.RegisterOperation)
                    {
                        m_comDbManager.AddObjectForNotification(m_objectAttributes.ID.TestRelativeName);
                    }
                    else
                    {
                        m_comDbManager.RemoveObjectFromNotification(m_objectAttributes.ID.TestRelativeName);
                    }
                }

                m_queuedRegistrationOperation.Clear();
            }
        }

        public IDbObjectAttributes ObjectAttributes
        {
            get
            {
                return m_objectAttributes;
            }
        }

        /// <summary>
        /// Creates a blank object through the formatter and fills it from the bytes. The
        /// configuration must match the one that produced the bytes.
        /// </summary>
        IDbObject DeserializeDbObject(byte[] byteArray, IDbSerializationConfiguration serializationConfiguration)
        {
            using (var readStream = new MemoryStream(byteArray))
            {
                using (var reader = new DbSerializationBinaryReader(readStream))
                {
                    IDbObject dbObject = m_objectAttributes.DbObjectFormatters.BinaryFormatter.CreateDbObject();
                    m_objectAttributes.DbObjectFormatters.BinaryFormatter.Deserialize(dbObject, reader,
                                                                                      serializationConfiguration,
                                                                                      m_polymorphicFormatter);
                    return dbObject;
                }
            }
        }

        /// <summary>
        /// With no receiver set, the bytes are ignored and are not even deserialized.
        /// </summary>
        public void OnObjectChanged(byte[] byteArray, IDbSerializationConfiguration serializationConfiguration)
        {
            if (m_objectReceiver != null)
            {
                var deserializedDbObject = DeserializeDbObject(byteArray, serializationConfiguration);

                // The receiver takes a dictionary, so the single object is wrapped as one entry
                // keyed by this object's ID.
                IDictionary<IDbObjectID, IDbObject> received =  new Dictionary<IDbObjectID, IDbObject>
                {
                    {m_objectAttributes.ID, deserializedDbObject}
                };

                m_objectReceiver.OnReceive(received);
            }
        }
    }
}
