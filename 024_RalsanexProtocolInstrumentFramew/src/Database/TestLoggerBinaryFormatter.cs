/*
 * Reads and writes a TestLogger in the binary database format in two stages. First the generic
 * DbObjectBinaryFormatter handles the fields common to database objects, then a dictionary
 * formatter keyed by uint handles the LogEvents collection of LogEventContainer values. Serialize
 * and Deserialize build these helper formatters on each call from the stored primitive formatter
 * factory and object ID. Both run the stages in the same order, and the binary layout depends on
 * that order. CreateObject returns an empty TestLogger that Deserialize fills afterwards.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Binary formatter for protocol instrument object TestLogger.
    /// based off DbObjectBinaryFormatter
    /// </summary>
    public class TestLoggerBinaryFormatter : IDbObjectBinaryFormatter<TestLogger>
    {
        /// <summary>
        /// Both dependencies are checked before being stored, because every Serialize and
        /// Deserialize call builds its helper formatters from them.
        /// </summary>
        public TestLoggerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter

        IDbObject IDbObjectFormatter.CreateDbObject()  
        {
            return new TestLogger();
        }



        /// <summary>
        /// Both CreateDbObject forms, the untyped one and the typed one, hand back a new empty
        /// TestLogger.
        /// </summary>
        TestLogger IDbObjectFormatter<TestLogger>.CreateDbObject()
        {
            return new TestLogger();
        }

        #endregion

        #region IDbBinaryFormatter

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // Create an empty object to be deserialized later
            return new TestLogger();
        }

        /// <summary>
        /// The base fields are read before LogEvents because Serialize writes them in that order;
        /// swapping the two stages would misread the stream.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Verify that obj is of the correct type before doing anything
            var typedObj = obj as TestLogger;
            // An object of another type fails the as cast and is reported through Guard.Throw with
            // an InvalidCastException naming its runtime type.
            if (typedObj == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into TestLogger", obj.GetType())));
            }

            // Use the DbObjectBinaryFormatter to deserialize everything but the LogEvents
            IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Deserialize properties belonging to this object
            var uint32Formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter  LogEventFormatter = new DictionaryContainerBinaryFormatter<uint, LogEventContainer>(
                m_primitiveFormatterFactory, uint32Formatter, polymorphicFormatter);
            // The TestLogger's own LogEvents instance is passed as the target, with uint keys
            // handled by the UInt32 primitive formatter.
            LogEventFormatter.Deserialize(typedObj.LogEvents, reader, serializationConfiguration, polymorphicFormatter);

        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Verify that obj is of the correct type before doing anything
            var typedObj = obj as TestLogger;
            if (typedObj == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into TestLogger", obj.GetType())));
            }

            IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Writes the common database-object fields ahead of the LogEvents dictionary, matching
            // the order in which Deserialize reads them.
            baseFormatter.Serialize(obj, writer, serializationConfiguration,polymorphicFormatter);

            // Serialize properties belonging to this object
            var uint32Formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter LogEventFormatter = new DictionaryContainerBinaryFormatter<uint, LogEventContainer>(
                m_primitiveFormatterFactory, uint32Formatter, polymorphicFormatter);
            // A new dictionary formatter and UInt32 key formatter are created on each call;
            // nothing is cached between calls.
            LogEventFormatter.Serialize(typedObj.LogEvents, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion

        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
    }
}
