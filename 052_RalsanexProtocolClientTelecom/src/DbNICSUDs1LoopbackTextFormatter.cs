/*
 * Converts a DbNICSUDs1Loopback to and from a text form made of named sections. Serialize wraps
 * the base DbObject data and each field between a header carrying a section name and that
 * formatter's Version, and a footer. Deserialize looks each section up by name with FindSerializer
 * and reads only the sections it finds. A field whose section is missing keeps the value given by
 * the object's constructor. Sections are located by name, so unlike the binary form, reading does
 * not rely on stream position, but the names used for writing and for lookup must match exactly.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;


namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// This class pairs with the binary formatter. Both work over the same properties of
    /// DbNICSUDs1Loopback.
    /// </summary>
    public class DbNICSUDs1LoopbackTextFormatter : IDbObjectTextFormatter<DbNICSUDs1Loopback>
    {
        /// <summary>
        /// Supplies every text primitive and wrapper formatter. The constructor stores it after a
        /// null check.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
        #region constructor

        public DbNICSUDs1LoopbackTextFormatter
            (
            IPrimitiveTextFormatterFactory primitiveFormatterFactory
            )
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion constructor

        #region IDbObjectFormatter

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbNICSUDs1Loopback();
        }

        DbNICSUDs1Loopback IDbObjectFormatter<DbNICSUDs1Loopback>.CreateDbObject()
        {
            return new DbNICSUDs1Loopback();
        }

        /// <summary>
        /// Returns an empty instance without reading any attributes. Deserialize fills it
        /// afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(Protocol.Instrument.DatabaseTypes.AttributeReader reader, Protocol.Instrument.DatabaseTypes.AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbNICSUDs1Loopback();
        }

        void IDbTextFormatter.Deserialize(object obj, Protocol.Instrument.DatabaseTypes.AttributeReader reader, Protocol.Instrument.DatabaseTypes.AttributeReader.SerializerInfo serializerInfo, Protocol.Instrument.DatabaseTypes.IDbSerializationConfiguration serializationConfiguration, Protocol.Instrument.DatabaseTypes.IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object other than DbNICSUDs1Loopback is reported as an InvalidCastException
            // before any section is read.
            DbNICSUDs1Loopback instance = obj as DbNICSUDs1Loopback;
            if (instance == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbNICSUDs1Loopback", obj.GetType())));
            }

            // Each FindSerializer call reuses this variable to hold the located sub-section that
            // is passed to the field's formatter.
            AttributeReader.SerializerInfo currentSerializerInfo;
            IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The base data sits under "Parent". If that section is absent, the inherited DbObject
            // state is left as constructed.
            if (reader.FindSerializer("Parent", serializerInfo, out currentSerializerInfo))
            {
                dbObjectFormatter.Deserialize(obj, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<Ds1LoopbackMode> ds1LoopbackModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1LoopbackMode>();
            IDbTextFormatter ds1LoopbackModeListFormatter = new DbDataValidListTextFormatter<Ds1LoopbackMode>(m_primitiveFormatterFactory, ds1LoopbackModeFormatter);
            // Every field follows the same pattern. The lookup uses the name that Serialize
            // writes, and a miss means the field is skipped, not treated as an error.
            if (reader.FindSerializer("Ds1LoopbackMode", serializerInfo, out currentSerializerInfo))
            {
                ds1LoopbackModeListFormatter.Deserialize(instance.Ds1LoopbackMode, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<Ds1LoopbackType> ds1LoopbackTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1LoopbackType>();
            IDbTextFormatter ds1LoopbackTypeListFormatter = new DbDataValidListTextFormatter<Ds1LoopbackType>(m_primitiveFormatterFactory, ds1LoopbackTypeFormatter);
            if (reader.FindSerializer("Ds1LoopbackType", serializerInfo, out currentSerializerInfo))
            {
                ds1LoopbackTypeListFormatter.Deserialize(instance.Ds1LoopbackType, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // This bool primitive formatter serves both the LoopbackActive list and, later, the
            // two status flags.
            IPrimitiveTextFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolListFormatter = new DbDataValidListTextFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            if (reader.FindSerializer("LoopbackActive", serializerInfo, out currentSerializerInfo))
            {
                boolListFormatter.Deserialize(instance.LoopbackActive, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<LoopcodeId> loopcodeIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeId>();
            IDbTextFormatter loopcodeIdDownTimerListFormatter = new DbDataValidListTextFormatter<LoopcodeId>(m_primitiveFormatterFactory, loopcodeIdFormatter);
            if (reader.FindSerializer("Ds1LoopcodeId", serializerInfo, out currentSerializerInfo))
            {
                loopcodeIdDownTimerListFormatter.Deserialize(instance.Ds1LoopcodeId, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // One string formatter reads both code sections. Because each section is found by
            // name, the two can be told apart even though they share a formatter.
            IPrimitiveTextFormatter<string> ds1DownCodeFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            IDbTextFormatter ds1DownCodeDataFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, ds1DownCodeFormatter);
            if (reader.FindSerializer("Ds1DownCode", serializerInfo, out currentSerializerInfo))
            {
                ds1DownCodeDataFormatter.Deserialize(instance.Ds1DownCode, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The lookup must use "Ds1UpCode". A wrong name here would leave the up code at its
            // constructed value without any error.
            if (reader.FindSerializer("Ds1UpCode", serializerInfo, out currentSerializerInfo))
            {
                ds1DownCodeDataFormatter.Deserialize(instance.Ds1UpCode, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Wraps the shared bool primitive for single DbData values.
            IDbTextFormatter boolDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            if (reader.FindSerializer("LoopbackActiveStatus", serializerInfo, out currentSerializerInfo))
            {
                boolDataFormatter.Deserialize(instance.LoopbackActiveStatus, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("LoopcodeReceivedStatus", serializerInfo, out currentSerializerInfo))
            {
                boolDataFormatter.Deserialize(instance.LoopcodeReceivedStatus, reader, currentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Every section written here has a matching lookup name in Deserialize.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbNICSUDs1Loopback instance = obj as DbNICSUDs1Loopback;
            if (instance == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbNICSUDs1Loopback", obj.GetType())));
            }

            IDbTextFormatter dbObjectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each header records the formatter's Version next to the section name. The matching
            // AddSerializerFooter call closes the section, and a header without its footer would
            // leave the section unclosed.
            writer.AddSerializerHeader("Parent", dbObjectFormatter.Version);
            dbObjectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Ds1LoopbackMode> ds1LoopbackModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1LoopbackMode>();
            IDbTextFormatter ds1LoopbackModeListFormatter = new DbDataValidListTextFormatter<Ds1LoopbackMode>(m_primitiveFormatterFactory, ds1LoopbackModeFormatter);
            // The section name must equal the name that Deserialize looks up, or that field will
            // be skipped on reading.
            writer.AddSerializerHeader("Ds1LoopbackMode", ds1LoopbackModeListFormatter.Version);
            ds1LoopbackModeListFormatter.Serialize(instance.Ds1LoopbackMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Ds1LoopbackType> ds1LoopbackTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1LoopbackType>();
            IDbTextFormatter ds1LoopbackTypeListFormatter = new DbDataValidListTextFormatter<Ds1LoopbackType>(m_primitiveFormatterFactory, ds1LoopbackTypeFormatter);
            writer.AddSerializerHeader("Ds1LoopbackType", ds1LoopbackTypeListFormatter.Version);
            ds1LoopbackTypeListFormatter.Serialize(instance.Ds1LoopbackType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> boolFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter boolListFormatter = new DbDataValidListTextFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            writer.AddSerializerHeader("LoopbackActive", boolListFormatter.Version);
            boolListFormatter.Serialize(instance.LoopbackActive, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<LoopcodeId> loopcodeIdFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeId>();
            IDbTextFormatter loopcodeIdDownTimerListFormatter = new DbDataValidListTextFormatter<LoopcodeId>(m_primitiveFormatterFactory, loopcodeIdFormatter);
            writer.AddSerializerHeader("Ds1LoopcodeId", loopcodeIdDownTimerListFormatter.Version);
            loopcodeIdDownTimerListFormatter.Serialize(instance.Ds1LoopcodeId, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<string> ds1DownCodeFormatter = m_primitiveFormatterFactory.CreateStringTextFormatter();
            IDbTextFormatter ds1DownCodeDataFormatter = new DbDataTextFormatter<string>(m_primitiveFormatterFactory, ds1DownCodeFormatter);
            // The down-code section goes under "Ds1DownCode". The formatter is then reused for
            // "Ds1UpCode", so both headers carry the same Version.
            writer.AddSerializerHeader("Ds1DownCode", ds1DownCodeDataFormatter.Version);
            ds1DownCodeDataFormatter.Serialize(instance.Ds1DownCode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("Ds1UpCode", ds1DownCodeDataFormatter.Version);
            ds1DownCodeDataFormatter.Serialize(instance.Ds1UpCode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter boolDataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, boolFormatter);
            // The two status flags share one formatter, so their headers also record the same
            // Version.
            writer.AddSerializerHeader("LoopbackActiveStatus", boolDataFormatter.Version);
            boolDataFormatter.Serialize(instance.LoopbackActiveStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("LoopcodeReceivedStatus", boolDataFormatter.Version);
            boolDataFormatter.Serialize(instance.LoopcodeReceivedStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Reports 1 for this formatter's own layout. A parent formatter can write this value in
        /// the header it places around this object.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
