/*
 * Reads and writes a scenario manager selection unit info object as a binary record. Each call
 * first delegates to the selection unit info formatter for the inherited fields. It then handles
 * the image, the test application category string and the priority index, in that order. Serialize
 * and Deserialize must keep the same field sequence, because the reader consumes values by
 * position. All three creation methods return a new empty object, and the per-field formatters are
 * rebuilt on every call from the shared primitive formatter factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes.Factory;

namespace Ralsanex.Protocol.Application.Core
{
    public class DbScenarioManagerSelectionUnitInfoBinaryFormatter : IDbObjectBinaryFormatter<DbScenarioManagerSelectionUnitInfo>
    {
        /// <summary>
        /// Shared source for every primitive formatter built during serialization; the constructor
        /// requires it to be non-null.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbScenarioManagerSelectionUnitInfoBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbScenarioManagerSelectionUnitInfo();
        }

        DbScenarioManagerSelectionUnitInfo IDbObjectFormatter<DbScenarioManagerSelectionUnitInfo>.CreateDbObject()
        {
            return new DbScenarioManagerSelectionUnitInfo();
        }

        /// <summary>
        /// The reader is not consulted; the object is created empty and filled afterwards by
        /// Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(Instrument.DatabaseTypes.IDbBinaryReader reader)
        {
            return new DbScenarioManagerSelectionUnitInfo();
        }

        /// <summary>
        /// Fills the given object in place. The parent formatter reads the base fields, then each
        /// data field is read into the object's own data holder.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, Instrument.DatabaseTypes.IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbScenarioManagerSelectionUnitInfo dbObject = obj as DbScenarioManagerSelectionUnitInfo;
            // An object of any other type is rejected with an InvalidCastException that names its
            // runtime type.
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbScenarioManagerSelectionUnitInfo", obj.GetType())));
            }

            // The inherited fields come first in the stream, so this call must come before the
            // reads of this type's own fields.
            IDbBinaryFormatter parentFormatter = new DbSelectionUnitInfoBinaryFormatter(m_primitiveFormatterFactory);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<System.Drawing.Image> imageBinaryFormatter = new ImageBinaryFormatter(m_primitiveFormatterFactory);
            // The image is read through a data formatter built over a dedicated image primitive
            // formatter, whereas the string and integer primitive formatters come straight from
            // the factory.
            IDbBinaryFormatter imageDataBinaryFormatter = new DbDataBinaryFormatter<System.Drawing.Image>(m_primitiveFormatterFactory, imageBinaryFormatter);

            imageDataBinaryFormatter.Deserialize(dbObject.Image, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<string> stringBinaryFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            IDbBinaryFormatter stringDataBinaryFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringBinaryFormatter);

            stringDataBinaryFormatter.Deserialize(dbObject.TestApplicationCategory, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<int> intBinaryFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
            IDbBinaryFormatter intDataBinaryFormatter = new DbDataBinaryFormatter<int>(m_primitiveFormatterFactory, intBinaryFormatter);

            intDataBinaryFormatter.Deserialize(dbObject.PriorityIndex, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the same sequence that Deserialize reads: base fields, image, category, then
        /// priority. A new field must be added at the same position in both methods.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, Instrument.DatabaseTypes.IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbScenarioManagerSelectionUnitInfo dbObject = obj as DbScenarioManagerSelectionUnitInfo;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbScenarioManagerSelectionUnitInfo", obj.GetType())));
            }

            IDbBinaryFormatter parentFormatter = new DbSelectionUnitInfoBinaryFormatter(m_primitiveFormatterFactory);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<System.Drawing.Image> imageBinaryFormatter = new ImageBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter imageDataBinaryFormatter = new DbDataBinaryFormatter<System.Drawing.Image>(m_primitiveFormatterFactory, imageBinaryFormatter);

            imageDataBinaryFormatter.Serialize(dbObject.Image, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<string> stringBinaryFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            IDbBinaryFormatter stringDataBinaryFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringBinaryFormatter);

            stringDataBinaryFormatter.Serialize(dbObject.TestApplicationCategory, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<int> intBinaryFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
            IDbBinaryFormatter intDataBinaryFormatter = new DbDataBinaryFormatter<int>(m_primitiveFormatterFactory, intBinaryFormatter);

            intDataBinaryFormatter.Serialize(dbObject.PriorityIndex, writer, serializationConfiguration, polymorphicFormatter);
       }

        #endregion
    }
}
