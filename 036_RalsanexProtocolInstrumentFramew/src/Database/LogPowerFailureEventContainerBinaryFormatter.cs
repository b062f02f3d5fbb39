/*
 * Stores a LogPowerFailureEventContainer in the binary database format. It first hands the
 * inherited LogEventContainer fields to LogEventContainerBinaryFormatter, then writes Count as
 * UInt64 and Duration as UInt32. The binary stream carries no field names, so Deserialize must
 * read exactly the sequence Serialize writes: base fields, then Count, then Duration. Each call
 * builds a new base formatter and new primitive formatters from the injected factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class LogPowerFailureEventContainerBinaryFormatter : IDbBinaryFormatter
    {
        #region Constructor

        public LogPowerFailureEventContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// Returns an empty LogPowerFailureEventContainer and ignores the reader. Deserialize fills
        /// this object in place.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new LogPowerFailureEventContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The cast uses as, so a LogPowerFailureEventContainer or any subclass is accepted.
            // Any other type ends in an InvalidCastException raised through Guard.
            var dest = obj as LogPowerFailureEventContainer;
            if (dest == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogPowerFailureEventContainer", obj.GetType())));
            }
            // The base fields come first in the stream. Reading Count before this call would
            // consume data that belongs to the parent's fields and misalign every read after it.
            IDbBinaryFormatter inherited = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
            inherited.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            {
                // Count is read as UInt64 and Duration as UInt32, matching the primitive types
                // Serialize uses for them.
                IPrimitiveBinaryFormatter<ulong> formatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
                dest.Count = formatter.Read(reader);
            }
            {
                IPrimitiveBinaryFormatter<uint> formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
                dest.Duration = formatter.Read(reader);
            }
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var src = obj as LogPowerFailureEventContainer;
            if (src == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogPowerFailureEventContainer", obj.GetType())));
            }
            // Must stay in step with Deserialize. Swapping Count and Duration, or adding a value
            // here only, shifts every later read.
            IDbBinaryFormatter inherited = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
            inherited.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            {
                IPrimitiveBinaryFormatter<ulong> formatter = m_primitiveFormatterFactory.CreateUInt64BinaryFormatter();
                formatter.Write(src.Count, writer);
            }
            {
                IPrimitiveBinaryFormatter<uint> formatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
                formatter.Write(src.Duration, writer);
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Passed on unchanged to the base binary formatter, so the parent and child fields are
        /// encoded by the same factory.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
