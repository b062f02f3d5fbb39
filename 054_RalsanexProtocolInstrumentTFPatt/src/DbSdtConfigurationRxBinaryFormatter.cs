/*
 * Converts a DbSdtConfigurationRx to and from the binary database format, and builds commands that
 * each change one of its settings. Serialize and Deserialize first pass the base object part to a
 * DbObjectBinaryFormatter. They then handle six fields in a fixed order: three UInt32 values
 * through a DbDataValidRangeBinaryFormatter wrapper, and three enums through
 * DbDataValidListBinaryFormatter wrappers. Both methods walk one shared writer or reader, so the
 * field order and element encodings must stay the same in both. The Create...Command methods,
 * which DbSdtConfigurationRxCtrl calls, each tag one value with the object ID and a field code
 * from 100 to 105.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public class DbSdtConfigurationRxBinaryFormatter :
        IDbObjectBinaryFormatter<DbSdtConfigurationRx>, IDbSdtConfigurationRxCommand
    {
        /// <summary>
        /// Identifies the object instance. It is passed to the parent formatter on every Serialize
        /// and Deserialize call, and stamped into every command this class builds.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        /// <summary>
        /// Source of the element formatters. It is also handed to the parent formatter and to each
        /// wrapper, so nested parts draw on the same factory.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        public DbSdtConfigurationRxBinaryFormatter(
            IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,
            IDbObjectID objectID)
        {
            // Both dependencies are checked up front, so a null argument fails at construction
            // instead of at the first Serialize or command call.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory,
                                   "primitiveFormatterFactory");
            this.m_dbObjectID = objectID;
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Every creation path in this class returns a new, empty DbSdtConfigurationRx; field
        /// values only arrive through a following Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbSdtConfigurationRx();
        }

        DbSdtConfigurationRx IDbObjectFormatter<DbSdtConfigurationRx>.CreateDbObject()
        {
            return new DbSdtConfigurationRx();
        }

        /// <summary>
        /// The reader is not consulted here: no bytes are consumed, and Deserialize later reads the
        /// whole object, base part included.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(
            IDbBinaryReader reader)
        {
            return new DbSdtConfigurationRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj,
                                            IDbBinaryReader reader,
                                            IDbSerializationConfiguration serializationConfiguration,
                                            IPolymorphicFormatter polymorphicFormatter)
        {
            // An object of the wrong type is reported as an InvalidCastException that names its
            // actual type, before anything is read from the stream.
            var iobj = obj as DbSdtConfigurationRx;
            if (iobj == null)
            {
                Guard.Throw(new InvalidCastException(
                                String.Format("Could not cast {0} into DbSdtConfigurationRx",
                                              obj.GetType())));
            }
            // The base object part is read first, ahead of any field of this type; Serialize
            // writes it in the same position, so the two stay aligned.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration,
                                        polymorphicFormatter);
            IPrimitiveBinaryFormatter<UInt32> formatterUInt32 = this.m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // One wrapper instance decodes all three UInt32 fields in turn.
            IDbBinaryFormatter dbformatterDataValidUInt32 = new DbDataValidRangeBinaryFormatter<UInt32>(this.m_primitiveFormatterFactory, formatterUInt32);
            // Deserialize returns nothing, so each call fills the field object passed to it in
            // place. That object is the one the freshly created DbSdtConfigurationRx already
            // holds.
            dbformatterDataValidUInt32.Deserialize(iobj.TestPeriod, reader, serializationConfiguration, polymorphicFormatter);
            dbformatterDataValidUInt32.Deserialize(iobj.NoDefectTime, reader, serializationConfiguration, polymorphicFormatter);
            dbformatterDataValidUInt32.Deserialize(iobj.NoTrafficTime, reader, serializationConfiguration, polymorphicFormatter);
            // MeasurementMode and Layer use the byte enum formatter. Trigger below uses the UInt32
            // enum formatter, and the command builders cast to the same widths.
            IPrimitiveBinaryFormatter<SdtMeasurementMode> formatterSdtMeasurementMode = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdtMeasurementMode>();
            IDbBinaryFormatter dbFormatterSdtMeasurementMode = new DbDataValidListBinaryFormatter<SdtMeasurementMode>(this.m_primitiveFormatterFactory, formatterSdtMeasurementMode);
            dbFormatterSdtMeasurementMode.Deserialize(iobj.MeasurementMode, reader, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<SdtLayerType> formatterSdtLayerType = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdtLayerType>();
            IDbBinaryFormatter dbFormatterSdtLayerType = new DbDataValidListBinaryFormatter<SdtLayerType>(this.m_primitiveFormatterFactory, formatterSdtLayerType);
            dbFormatterSdtLayerType.Deserialize(iobj.Layer, reader, serializationConfiguration, polymorphicFormatter);
            // Trigger is the last field read. Anything added to the type must be appended in the
            // same position here and in Serialize.
            IPrimitiveBinaryFormatter<SdtTriggerType> formatterSdtTriggerType = this.m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdtTriggerType>();
            IDbBinaryFormatter dbFormatterSdtTriggerType = new DbDataValidListBinaryFormatter<SdtTriggerType>(this.m_primitiveFormatterFactory, formatterSdtTriggerType);
            dbFormatterSdtTriggerType.Deserialize(iobj.Trigger, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj,
                                          IDbBinaryWriter writer,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            var iobj = obj as DbSdtConfigurationRx;
            if (iobj == null)
            {
                Guard.Throw(new InvalidCastException(
                                String.Format("Could not cast {0} into DbSdtConfigurationRx",
                                              obj.GetType())));
            }
            // Serialize mirrors Deserialize step for step: base part, TestPeriod, NoDefectTime,
            // NoTrafficTime, MeasurementMode, Layer, Trigger. If only one method were reordered,
            // the reader would consume bytes meant for another field.
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration,
                                      polymorphicFormatter);
            IPrimitiveBinaryFormatter<UInt32> formatterUInt32 = this.m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            // Built fresh on every call, like the parent formatter, so nothing is carried over
            // between Serialize calls.
            IDbBinaryFormatter dbformatterDataValidUInt32 = new DbDataValidRangeBinaryFormatter<UInt32>(this.m_primitiveFormatterFactory, formatterUInt32);
            dbformatterDataValidUInt32.Serialize(iobj.TestPeriod, writer, serializationConfiguration, polymorphicFormatter);
            dbformatterDataValidUInt32.Serialize(iobj.NoDefectTime, writer, serializationConfiguration, polymorphicFormatter);
            dbformatterDataValidUInt32.Serialize(iobj.NoTrafficTime, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<SdtMeasurementMode> formatterSdtMeasurementMode = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdtMeasurementMode>();
            IDbBinaryFormatter dbFormatterSdtMeasurementMode = new DbDataValidListBinaryFormatter<SdtMeasurementMode>(this.m_primitiveFormatterFactory, formatterSdtMeasurementMode);
            dbFormatterSdtMeasurementMode.Serialize(iobj.MeasurementMode, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<SdtLayerType> formatterSdtLayerType = this.m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SdtLayerType>();
            IDbBinaryFormatter dbFormatterSdtLayerType = new DbDataValidListBinaryFormatter<SdtLayerType>(this.m_primitiveFormatterFactory, formatterSdtLayerType);
            dbFormatterSdtLayerType.Serialize(iobj.Layer, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<SdtTriggerType> formatterSdtTriggerType = this.m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<SdtTriggerType>();
            IDbBinaryFormatter dbFormatterSdtTriggerType = new DbDataValidListBinaryFormatter<SdtTriggerType>(this.m_primitiveFormatterFactory, formatterSdtTriggerType);
            dbFormatterSdtTriggerType.Serialize(iobj.Trigger, writer, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Each builder makes a new DbCommandBinaryWriter for this object with its own field code,
        /// writes exactly one value and returns the resulting command. Nothing is sent here. The
        /// codes run 100 to 105 in the same field order as Serialize.
        /// </summary>
        public ISerializedCommand CreateTestPeriodCommand(UInt32 testPeriod)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(this.m_dbObjectID, 100);
            // The raw UInt32 is written directly, without the wrapper used by Serialize.
            writer.Write(testPeriod);
            return writer.Command;
        }

        public ISerializedCommand CreateNoDefectTimeCommand(UInt32 noDefectTime)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(this.m_dbObjectID, 101);
            writer.Write(noDefectTime);
            return writer.Command;
        }

        public ISerializedCommand CreateNoTrafficTimeCommand(UInt32 noTrafficTime)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(this.m_dbObjectID, 102);
            writer.Write(noTrafficTime);
            return writer.Command;
        }

        public ISerializedCommand CreateMeasurementModeCommand(SdtMeasurementMode measurementMode)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(this.m_dbObjectID, 103);
            // The enum is cast to Byte to match the byte enum formatter used for this field. If
            // the enum holds a value above 255, the default unchecked cast keeps only its low
            // eight bits; 258, for example, would be written as 2.
            writer.Write((Byte)measurementMode);
            return writer.Command;
        }

        public ISerializedCommand CreateLayerCommand(SdtLayerType layer)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(this.m_dbObjectID, 104);
            // Same Byte cast and truncation rule as the measurement mode command, here under code
            // 104.
            writer.Write((Byte)layer);
            return writer.Command;
        }

        public ISerializedCommand CreateTriggerCommand(SdtTriggerType trigger)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(this.m_dbObjectID, 105);
            // Trigger is written as UInt32, matching the UInt32 enum formatter used for it in
            // Serialize and Deserialize.
            writer.Write((UInt32)trigger);
            return writer.Command;
        }
    }
}
