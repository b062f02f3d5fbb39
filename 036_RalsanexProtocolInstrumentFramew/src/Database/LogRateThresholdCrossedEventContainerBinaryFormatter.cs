/*
 * Stores a LogRateThresholdCrossedEventContainer in the binary database format as a positional
 * sequence. The order is the base LogEventContainer fields via LogEventContainerBinaryFormatter,
 * then Rate, then CSharpEventIdentifier as UTF-8, then ThresholdValue, and finally Position via
 * PositionContainerBinaryFormatter. The stream has no field names, so Deserialize reads exactly
 * what Serialize writes, in the same order. Each call creates its helper formatters from the
 * injected factory, and the same factory is passed on to the base and position formatters.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public class LogRateThresholdCrossedEventContainerBinaryFormatter : IDbBinaryFormatter
    {
        #region Constructor

        /// <summary>
        /// A null factory is rejected by Guard, since both nested formatters and all primitive
        /// formatters depend on it.
        /// </summary>
        public LogRateThresholdCrossedEventContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbBinaryFormatter Members

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // Returns a new container whose constructor has already created the Position instance
            // that Deserialize later fills.
            return new LogRateThresholdCrossedEventContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The cast uses as, so a LogRateThresholdCrossedEventContainer or any subclass is
            // accepted. Any other type ends in an InvalidCastException raised through Guard.
            var dest = obj as LogRateThresholdCrossedEventContainer;
            if (dest == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogRateThresholdCrossedEventContainer", obj.GetType())));
            }
            // The base fields come before the subclass fields in the stream, so this call must run
            // before Rate is read.
            IDbBinaryFormatter inherited = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
            inherited.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            {
                IPrimitiveBinaryFormatter<double> formatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
                dest.Rate = formatter.Read(reader);
            }
            {
                // Uses the UTF-8 string binary formatter, the same one Serialize writes with. With
                // any other string formatter on one side, CSharpEventIdentifier and everything
                // after it would be misread.
                IPrimitiveBinaryFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
                dest.CSharpEventIdentifier = formatter.Read(reader);
            }
            {
                IPrimitiveBinaryFormatter<double> formatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
                dest.ThresholdValue = formatter.Read(reader);
            }
            {
                // Position is read into the existing dest.Position instead of a new object because
                // the property has no setter. This relies on the constructor having created that
                // instance.
                IDbBinaryFormatter formatter = new PositionContainerBinaryFormatter(m_primitiveFormatterFactory);
                formatter.Deserialize(dest.Position, reader, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var src = obj as LogRateThresholdCrossedEventContainer;
            if (src == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into LogRateThresholdCrossedEventContainer", obj.GetType())));
            }
            // Writes the base fields first, then the subclass fields, in exactly the order
            // Deserialize reads them back.
            IDbBinaryFormatter inherited = new LogEventContainerBinaryFormatter(m_primitiveFormatterFactory);
            inherited.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            {
                IPrimitiveBinaryFormatter<double> formatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
                formatter.Write(src.Rate, writer);
            }
            {
                IPrimitiveBinaryFormatter<string> formatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
                formatter.Write(src.CSharpEventIdentifier, writer);
            }
            {
                IPrimitiveBinaryFormatter<double> formatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
                formatter.Write(src.ThresholdValue, writer);
            }
            {
                // Position is written last, after ThresholdValue, matching its position in the
                // read order. It is serialized through the same configuration and polymorphic
                // formatter that this call received.
                IDbBinaryFormatter formatter = new PositionContainerBinaryFormatter(m_primitiveFormatterFactory);
                formatter.Serialize(src.Position, writer, serializationConfiguration, polymorphicFormatter);
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Shared with the base and position formatters created on each call, so every nested value
        /// is encoded by the same factory.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
