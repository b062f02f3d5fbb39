/*
 * Reads and writes a lane controller pre-emphasis configuration as named text sections. Serialize
 * writes four sections in this order: Parent (the base object data), ApplyPreEmphasisToAllStatus,
 * EqualizerControl and EqualizerGain. Each section opens with a header holding its name and the
 * formatter's Version, and closes with a footer. Deserialize looks up each section by that name
 * and fills only the ones it finds, so absent sections leave the object unchanged. Formatters are
 * rebuilt from the shared primitive factory on every call, and the two methods must build matching
 * ones.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Instrument.TFConnector
{

    public class DbAuiLaneControllerPreEmphasisConfigurationRxTextFormatter : IDbObjectTextFormatter<DbAuiLaneControllerPreEmphasisConfigurationRx>
    {
        /// <summary>
        /// Source of the boolean and UInt32 text formatters that each call wraps in DbData
        /// formatters; it is the only state held.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbAuiLaneControllerPreEmphasisConfigurationRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Null is rejected here because every Serialize and Deserialize call uses the factory.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLaneControllerPreEmphasisConfigurationRx();

        }

        DbAuiLaneControllerPreEmphasisConfigurationRx IDbObjectFormatter<DbAuiLaneControllerPreEmphasisConfigurationRx>.CreateDbObject()
        {
            return new DbAuiLaneControllerPreEmphasisConfigurationRx();
        }

        /// <summary>
        /// The reader and serializerInfo are not used; Deserialize fills the empty object
        /// afterwards.
        /// </summary>
        Object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbAuiLaneControllerPreEmphasisConfigurationRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbAuiLaneControllerPreEmphasisConfigurationRx;
            if (dbObject == null)
            {
                // A wrong object type is handed to Guard.Throw as an InvalidCastException naming
                // the runtime type received.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerPreEmphasisConfigurationRx", obj.GetType())));
            }
           // DbObject
            AttributeReader.SerializerInfo checkSerInfo;
            // The base object fields are handled by the base formatter on the same obj, inside the
            // Parent section.
            IDbTextFormatter parentFormatter = new DatabaseTypes.DbObjectTextFormatter(m_primitiveFormatterFactory);
            // When FindSerializer returns false, that section is skipped and its fields keep their
            // current values.
            if (reader.FindSerializer("Parent",serializerInfo, out checkSerInfo))
            {
                parentFormatter.Deserialize(obj, reader, checkSerInfo, serializationConfiguration, polymorphicFormatter);
            }
		//ApplyPreEmphasisToAllStatus
            IPrimitiveTextFormatter<System.Boolean> tiApplyPreEmphasisToAllStatusValueFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter tmApplyPreEmphasisToAllStatusFormatter = new DbDataTextFormatter<System.Boolean>(m_primitiveFormatterFactory, tiApplyPreEmphasisToAllStatusValueFormatter);
            if (reader.FindSerializer("ApplyPreEmphasisToAllStatus",serializerInfo, out checkSerInfo))
            {
                 // The existing DbData holder is filled in place rather than replaced.
                 tmApplyPreEmphasisToAllStatusFormatter.Deserialize(dbObject.ApplyPreEmphasisToAllStatus, reader, checkSerInfo, serializationConfiguration, polymorphicFormatter); 
            }
		//EqualizerControl
            IPrimitiveTextFormatter<System.UInt32> tiEqualizerControlValueFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            // EqualizerControl uses the valid-list variant of the DbData text formatter over
            // UInt32 values.
            IDbTextFormatter tmEqualizerControlFormatter = new DbDataValidListTextFormatter<System.UInt32>(m_primitiveFormatterFactory, tiEqualizerControlValueFormatter);
            if (reader.FindSerializer("EqualizerControl",serializerInfo, out checkSerInfo))
            {
                 tmEqualizerControlFormatter.Deserialize(dbObject.EqualizerControl, reader, checkSerInfo, serializationConfiguration, polymorphicFormatter); 
            }
		//EqualizerGain
            if (reader.FindSerializer("EqualizerGain",serializerInfo, out checkSerInfo))
            {
                 // EqualizerGain has the same shape, so the EqualizerControl formatter is reused,
                 // but under its own section name.
                 tmEqualizerControlFormatter.Deserialize(dbObject.EqualizerGain, reader, checkSerInfo, serializationConfiguration, polymorphicFormatter); 
            }
		}

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObject = obj as DbAuiLaneControllerPreEmphasisConfigurationRx;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerPreEmphasisConfigurationRx", obj.GetType())));
            }
         
			//DbObject
            IDbTextFormatter parentFormatter = new DatabaseTypes.DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The Parent header records the base formatter's Version; everything the base
            // formatter writes sits between this header and the footer.
            writer.AddSerializerHeader("Parent",parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

			//ApplyPreEmphasisToAllStatus
            IPrimitiveTextFormatter<System.Boolean> tiApplyPreEmphasisToAllStatusValueFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter tmApplyPreEmphasisToAllStatusFormatter = new DbDataTextFormatter<System.Boolean>(m_primitiveFormatterFactory, tiApplyPreEmphasisToAllStatusValueFormatter);
            // Section names written here must match the names Deserialize searches for, or the
            // value is silently skipped on read.
            writer.AddSerializerHeader("ApplyPreEmphasisToAllStatus",tmApplyPreEmphasisToAllStatusFormatter.Version);
            tmApplyPreEmphasisToAllStatusFormatter.Serialize(dbObject.ApplyPreEmphasisToAllStatus, writer, serializationConfiguration, polymorphicFormatter); 
            writer.AddSerializerFooter();
		  //EqualizerControl
            IPrimitiveTextFormatter<System.UInt32> tiEqualizerControlValueFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter tmEqualizerControlFormatter = new DbDataValidListTextFormatter<System.UInt32>(m_primitiveFormatterFactory, tiEqualizerControlValueFormatter);
            writer.AddSerializerHeader("EqualizerControl",tmEqualizerControlFormatter.Version);
            tmEqualizerControlFormatter.Serialize(dbObject.EqualizerControl, writer, serializationConfiguration, polymorphicFormatter); 
            writer.AddSerializerFooter();
		  //EqualizerGain
            writer.AddSerializerHeader("EqualizerGain",tmEqualizerControlFormatter.Version);
            tmEqualizerControlFormatter.Serialize(dbObject.EqualizerGain, writer, serializationConfiguration, polymorphicFormatter); 
            writer.AddSerializerFooter();
		}

        /// <summary>
        /// The layout version of this type; the class records its parent's and fields' Version
        /// values in their headers in the same way.
        /// </summary>
        public uint Version { get { return 1; } }
    }
}
