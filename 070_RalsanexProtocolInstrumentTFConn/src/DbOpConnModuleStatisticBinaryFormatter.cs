/*
 * Converts a DbOpConnModuleStatistic to and from a binary stream, and creates empty instances of
 * it. Serialize first lets DbObjectBinaryFormatter write the base-class data, then writes the
 * ModulePresenceStatus flag, and Deserialize reads them back in that same order. Unlike the text
 * formatters, no member names are used, so the read order in Deserialize has to match the write
 * order in Serialize. The object ID given to the constructor is passed on to the base-class
 * formatter in both directions.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Binary formatter for class OpConnModuleStatistic.
    /// </summary> 
    public class DbOpConnModuleStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbOpConnModuleStatistic>
    {
        #region Constructors

        public DbOpConnModuleStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required, because the object ID and the factory are both handed
            // to DbObjectBinaryFormatter on every call.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion

        #region IDbObjectFormatter implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpConnModuleStatistic ();
        }

        DbOpConnModuleStatistic IDbObjectFormatter<DbOpConnModuleStatistic>.CreateDbObject()
        {
            return new DbOpConnModuleStatistic ();
        }

        #endregion

        #region IDbBinaryFormatter implementation

        /// <see cref="IDbBinaryFormatter"/>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The reader is not consulted; the empty object is filled later by Deserialize.
            return new DbOpConnModuleStatistic ();
        }

        /// <see cref="IDbBinaryFormatter"/>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
			// Deserialize field step 141 - validate cast and variables
			var instanceObj = obj as DbOpConnModuleStatistic;

			// obj arrives as object, so its type is checked before anything is read from the
			// stream.
			if (instanceObj == null)
			{
			    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnModuleStatistic", obj.GetType())));
			}

			// Deserialize field step 150 - handle baseclass members


			// Type::: DbObject
			// Field: Parent


			IDbBinaryFormatter baseclassFormatter =  new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// Base-class data is read first, straight from the reader, with no section header or
			// name lookup as in the text format.
			baseclassFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			// Type:::  bool
			// Field: ModulePresenceStatus
			IPrimitiveBinaryFormatter<bool>	   ModulePresenceStatusFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			// A fresh boolean formatter is built on every call; nothing besides the factory and
			// the object ID is kept between calls.
			IDbBinaryFormatter ModulePresenceStatusDbFormatter =  new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, ModulePresenceStatusFormatter);
			// The existing ModulePresenceStatus object is handed over to be filled; the property
			// is not reassigned.
			ModulePresenceStatusDbFormatter.Deserialize(instanceObj.ModulePresenceStatus, reader, serializationConfiguration, polymorphicFormatter);

        }

        /// <see cref="IDbBinaryFormatter"/>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
			// Serialize field step 143 - validate cast and variables
			var instanceObj = obj as DbOpConnModuleStatistic;

			if (instanceObj == null)
			{
			    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnModuleStatistic", obj.GetType())));
			}

			// Serialize field step 150 - handle baseclass members


			// Type::: DbObject
			// Field: Parent


			IDbBinaryFormatter baseclassFormatter =  new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The binary calls carry no member names, so writing the base class before
			// ModulePresenceStatus must stay in step with the read order in Deserialize.
			baseclassFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			// Type:::  bool
			// Field: ModulePresenceStatus
			IPrimitiveBinaryFormatter<bool>	   ModulePresenceStatusFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
			IDbBinaryFormatter ModulePresenceStatusDbFormatter =  new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, ModulePresenceStatusFormatter);
			ModulePresenceStatusDbFormatter.Serialize(instanceObj.ModulePresenceStatus, writer, serializationConfiguration, polymorphicFormatter);

        }
        #endregion

        /// <summary>
        /// Passed to DbObjectBinaryFormatter for both serialization and deserialization.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
    }
}
