/*
 * Binary formatter for test-started log events. It writes or reads the common log event fields
 * through LogEventContainerBinaryFormatter, then the start time as one Int32. Serialize and
 * Deserialize use the same order, which keeps the stream readable.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Application.ModelServices
{
    public class LogTestStartedEventContainerBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public LogTestStartedEventContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Returns an empty container without consulting the reader; its fields are left for
        /// Deserialize to fill.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new LogTestStartedEventContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var logEventContainer = obj as LogTestStartedEventContainer;
            // A wrong object type is reported as an InvalidCastException through Guard before any
            // bytes are read.
            if (logEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogTestStartedEventContainer", obj.GetType())));
            }

            // Base fields come first; a reader that consumed StartTime before them would misalign
            // every later value.
            IDbBinaryFormatter logEventContainerFormatter = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
            logEventContainerFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var int32Formatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
            // StartTime is read last, matching the position where Serialize writes it.
            logEventContainer.StartTime = int32Formatter.Read(reader);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var logEventContainer = obj as LogTestStartedEventContainer;
            if (logEventContainer == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into LogTestStartedEventContainer", obj.GetType())));
            }

            // Base fields are written before StartTime so that Deserialize can read them back in
            // the same order.
            IDbBinaryFormatter logEventContainerFormatter = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
            logEventContainerFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var int32Formatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
            // StartTime is one Int32 value, written by the factory's Int32 formatter after the
            // base fields.
            int32Formatter.Write(logEventContainer.StartTime, writer);
        }
    }
}
