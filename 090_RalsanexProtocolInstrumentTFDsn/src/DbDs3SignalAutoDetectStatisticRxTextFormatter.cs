/*
 * Converts a DbDs3SignalAutoDetectStatisticRx to and from the attribute-based text form. Serialize
 * writes two named sections in order. "Parent" holds the generic signal auto-detect statistic
 * fields, written by DbSignalAutoDetectStatisticRxTextFormatter on the same object, and
 * "AutoDetectedFraming" holds the framing as a Ds3Framing data value. Deserialize looks up each
 * section by name, so their order does not matter on read. A missing section is skipped and leaves
 * that part of the object unchanged. The primitive text formatter factory given at construction is
 * the only state, and every nested formatter is created from it on each call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs3SignalAutoDetectStatisticRxTextFormatter : IDbObjectTextFormatter<DbDs3SignalAutoDetectStatisticRx>
    {
        /// <summary>
        /// Source of the enum formatter for Ds3Framing and the factory handed to the parent
        /// formatter on every call.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbDs3SignalAutoDetectStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected at construction, so the serialize methods can use the
            // field without checking it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbDs3SignalAutoDetectStatisticRx> Members

        /// <summary>
        /// Both overloads return a new, empty statistic. The typed one spares callers a cast.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs3SignalAutoDetectStatisticRx();
        }

        DbDs3SignalAutoDetectStatisticRx IDbObjectFormatter<DbDs3SignalAutoDetectStatisticRx>.CreateDbObject()
        {
            return new DbDs3SignalAutoDetectStatisticRx();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Ignores the reader. Fields are set only by the following Deserialize call.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbDs3SignalAutoDetectStatisticRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs3SignalAutoDetectStatisticRx dbStat = obj as DbDs3SignalAutoDetectStatisticRx;
            // Any object that is not a DbDs3SignalAutoDetectStatisticRx is rejected with
            // InvalidCastException before any section is looked up.
            if (null == dbStat)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs3SignalAutoDetectStatisticRx", obj.GetType())));
            }

            AttributeReader.SerializerInfo innerSerializerInfo;

            //Deserialize Parent
            IDbTextFormatter parentFormatter = new DbSignalAutoDetectStatisticRxTextFormatter(m_primitiveFormatterFactory);
            // The parent formatter reads into the same object, so the inherited statistic fields
            // are restored before the DS3 framing.
            if (reader.FindSerializer("Parent", serializerInfo, out innerSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //Deserialize AutoDetectedFraming
            var ds3FramingTypeFormatter = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3Framing>();
            // The framing is handled by DbDataTextFormatter, not the valid-list formatter used for
            // the injection fields, so its text form differs from theirs.
            IDbTextFormatter ds3FramingTypeListFormatter = new DbDataTextFormatter<Ds3Framing>(this.m_primitiveFormatterFactory, ds3FramingTypeFormatter);
            if (reader.FindSerializer("AutoDetectedFraming", serializerInfo, out innerSerializerInfo))
            {
                // Fills the framing object the statistic already holds; if the section is absent,
                // that object keeps the value the new statistic was created with.
                ds3FramingTypeListFormatter.Deserialize(dbStat.AutoDetectedFraming, reader, innerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbDs3SignalAutoDetectStatisticRx dbStat = obj as DbDs3SignalAutoDetectStatisticRx;
            if (null == dbStat)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbDs3SignalAutoDetectStatisticRx", obj.GetType())));
            }

            //Serialize Parent
            IDbTextFormatter parentFormatter = new DbSignalAutoDetectStatisticRxTextFormatter(m_primitiveFormatterFactory);
            // The header records the parent formatter's Version, and the footer after its
            // Serialize closes the section so the framing starts a separate one.
            writer.AddSerializerHeader(@"Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //Serialize AutoDetectedFraming
            var ds3AlarmTypeFormatter = this.m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3Framing>();
            // Built the same way as in Deserialize, so both directions use the same enum text
            // encoding for the framing.
            IDbTextFormatter ds3AlarmTypeListFormatter = new DbDataTextFormatter<Ds3Framing>(this.m_primitiveFormatterFactory, ds3AlarmTypeFormatter);
            writer.AddSerializerHeader(@"AutoDetectedFraming", ds3AlarmTypeListFormatter.Version);
            // The framing is always written, though Deserialize tolerates its absence.
            ds3AlarmTypeListFormatter.Serialize(dbStat.AutoDetectedFraming, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// The version of this object's own text layout, available to an enclosing formatter for
        /// its section header, as this class uses its parent's.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
