/*
 * Wraps one attributed database object and hands out detached deep copies of it. GetLastObjectCopy
 * builds a fresh object with the same ID and formatters and deep-copies the state into it.
 * SendUpdate pushes such a copy, keyed by the object ID, to the receiver when one was given.
 * UpdateCopy writes an incoming object's state into the wrapped one and then sends an update.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    internal class InternalDbObjectManager: IDbObjectManager
    {
        private readonly IAttributedDbObject m_attributedDbObject;
        private readonly IDbObjectReceiver m_objectReceiver;
        private readonly IPolymorphicFormatter m_polymorphicFormatter;

        public InternalDbObjectManager(IAttributedDbObject attributedDbObject, IDbObjectReceiver objectReceiver, IPolymorphicFormatter polymorphicFormatter)
        {
            m_attributedDbObject = attributedDbObject;
            m_objectReceiver = objectReceiver;
            m_polymorphicFormatter = polymorphicFormatter;
        }

        void IDbObjectManager.UpdateCopy(IDbObject dbObject, IDbSerializationConfiguration serializationConfiguration)
        {
            // GetLastObjectCopy shows that the instance DeepCopy is called on receives the state;
            // by that same pattern, this copies from the passed object into the wrapped one.
            var attributedObjectToCopyTo = new AttributedDbObject(dbObject, m_attributedDbObject.Attributes);
            m_attributedDbObject.DeepCopy(attributedObjectToCopyTo, serializationConfiguration, m_polymorphicFormatter);
            SendUpdate();
        }

        public IDbObject GetLastObjectCopy()
        {
            var serializationConfiguration = DbSerializationConfiguration.WithStates;
            
            //Utility of the Database layer
            //  Reinitialization of all the objects influences by deep copy and that are not under the control
            //    of the instrument

            var attributedObjectCopy = new AttributedDbObject(m_attributedDbObject.Attributes.DbObjectFormatters.BinaryFormatter.CreateDbObject(), new DbObjectAttributes(m_attributedDbObject.Attributes.ID, m_attributedDbObject.Attributes.DbObjectFormatters));
            
            // The target was created empty from the binary formatter, with new attributes that
            // carry only the ID and formatters, so the returned object shares neither instance
            // with the wrapped one.
            attributedObjectCopy.DeepCopy(m_attributedDbObject, serializationConfiguration, m_polymorphicFormatter);
            return attributedObjectCopy.Object;
        }


        public IDbObject GetObject()
        {
            // Returns the live wrapped object, not a copy, so changes made through it show up in
            // every later copy.
            return m_attributedDbObject.Object;
        }

        public IDbObjectAttributes ObjectAttributes
        {
            get { return m_attributedDbObject.Attributes; }
        }

        public void RegisterDbObjectForNotifications()
        {
            // The receiver gets the current state as soon as the object is registered, before the
            // flag is set.
            SendUpdate();
            AddedForNotification = true;
        }

        public void UnregisterDbObjectForNotifications()
        {
            AddedForNotification = false;
        }

        public bool AddedForNotification
        {
            get; 
            private set;
        }

        public void PostOperation()
        {
            //Does nothing
        }

        public void SendUpdate()
        {
            // An update is sent whatever the value of AddedForNotification; only a null receiver
            // suppresses it.
            if (m_objectReceiver != null)
            {
                var bundle = new Dictionary<IDbObjectID, IDbObject> {{m_attributedDbObject.Attributes.ID, GetLastObjectCopy()}};
                m_objectReceiver.OnReceive(bundle);
            }
        }
    }
}
