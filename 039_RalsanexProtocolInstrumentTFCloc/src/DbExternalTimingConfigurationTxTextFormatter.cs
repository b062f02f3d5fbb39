/*
 * Reads and writes a DbExternalTimingConfigurationTx as named, versioned text sections. On write,
 * the inherited part goes into a "Parent" section through
 * DbExternalTimingConfigurationCoupledTextFormatter, followed by "ClockMode", "Lbo" and
 * "ClockOutDivider", each framed by a header and a footer. On read, each of those names is looked
 * up through the reader, and only the sections it finds are fed back into the object. Each enum
 * field is handled by a valid-list formatter that wraps an enum primitive formatter, and both come
 * from the injected factory every time a call is made.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFClockSync {
    /// <summary>
    ///  Searchable Text formatter for DbExternalTimingConfigurationTx.
    /// </summary>
    public class DbExternalTimingConfigurationTxTextFormatter : IDbObjectTextFormatter<DbExternalTimingConfigurationTx> {
        /// <summary>
        /// The only state the instance holds. Every parent, enum and valid-list formatter is built
        /// from this factory on each Serialize or Deserialize call.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">The primitive formatter factory.</param>
        public DbExternalTimingConfigurationTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory) {
            // Rejects a null factory when the formatter is built, so a null never surfaces later
            // inside Serialize or Deserialize.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }


        #region IDbObjectTextFormatter Members
        /// <summary>
        /// Creates an instance of the object.
        /// </summary>
        /// <returns>The DbObject.</returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Returns an empty object. Its ClockMode, Lbo and ClockOutDivider members are later
            // filled in place by Deserialize.
            return new DbExternalTimingConfigurationTx();
        }

        /// <summary>
        /// Creates an instance of the object.
        /// </summary>
        /// <returns>The DbObject.</returns>
        DbExternalTimingConfigurationTx IDbObjectFormatter<DbExternalTimingConfigurationTx>.CreateDbObject()
        {
            return new DbExternalTimingConfigurationTx();
        }



        /// <summary>
        /// Creates an instance of the object and populates it with the data contained in the given
        /// attribute.
        /// </summary>
        /// <param name="reader">Object attribute representing the object.</param>
        /// <param name="serializerInfo">The serializer info (contains serializer version).</param>
        /// <returns>The deserialized object.</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and serializer info are not used here. Creation and filling are separate
            // steps, and the caller is expected to pass the new object to Deserialize afterwards.
            return new DbExternalTimingConfigurationTx();
        }

        /// <summary>
        /// Populates the data for the given object using the attribute for the data.
        /// </summary>
        /// <param name="obj">Object to populate.</param>
        /// <param name="reader">Object attribute representing the object.</param>
        /// <param name="serializerInfo">The serializer info (contains serializer version).</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">A formatter that understands how to format 
        /// deriving classes for the base object.</param>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo serializer = null;

            // Uses a soft cast so that a wrong type reaches the explicit check below instead of
            // failing with the runtime's own cast error.
            DbExternalTimingConfigurationTx dbExternalTimingConfigurationTx = obj as DbExternalTimingConfigurationTx;

            if (dbExternalTimingConfigurationTx == null)
            {
                // The message names the actual runtime type of the object passed in, for example a
                // statistic object given to this formatter by mistake.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingConfigurationTx", obj.GetType())));
            }

            // Version 1.

            IDbTextFormatter parentFormatter = new DbExternalTimingConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            // The inherited fields are read first, and only when a "Parent" section exists. The
            // whole object is passed on, so the coupled formatter fills the base-class part of the
            // same instance.
            if (reader.FindSerializer("Parent", serializerInfo, out serializer)) {
                parentFormatter.Deserialize(obj, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }

            
            // The enum formatter turns a single TestClockMode value into text. The valid-list
            // wrapper built around it on the next line handles the surrounding data holder that
            // ClockMode refers to.
            IPrimitiveTextFormatter<FrameworkTypes.BaseApplication.TestClockMode> m_DbExternalTimingConfigurationTx_clockMode_Formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<FrameworkTypes.BaseApplication.TestClockMode>();
            IDbTextFormatter DbExternalTimingConfigurationTx_clockMode_Formatter = new DbDataValidListTextFormatter<FrameworkTypes.BaseApplication.TestClockMode>(m_primitiveFormatterFactory, m_DbExternalTimingConfigurationTx_clockMode_Formatter);
            // If no "ClockMode" section is found, ClockMode keeps whatever it held after
            // CreateObject.
            if (reader.FindSerializer("ClockMode", serializerInfo, out serializer))
            {
                // Passes the existing ClockMode holder and not a new value, so the formatter
                // updates it in place and the property itself is never reassigned.
                DbExternalTimingConfigurationTx_clockMode_Formatter.Deserialize(dbExternalTimingConfigurationTx.ClockMode, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }
            
            IPrimitiveTextFormatter<ClockLineBuildOut> m_DbExternalTimingConfigurationTx_lbo_Formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockLineBuildOut>();
            IDbTextFormatter DbExternalTimingConfigurationTx_lbo_Formatter = new DbDataValidListTextFormatter<ClockLineBuildOut>(m_primitiveFormatterFactory, m_DbExternalTimingConfigurationTx_lbo_Formatter);
            // The same pattern as ClockMode: a missing "Lbo" section leaves the line build-out
            // holder unchanged.
            if (reader.FindSerializer("Lbo", serializerInfo, out serializer))
            {
                DbExternalTimingConfigurationTx_lbo_Formatter.Deserialize(dbExternalTimingConfigurationTx.Lbo, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<ClockOutDivider> m_DbExternalTimingConfigurationTx_clockOutDivider_Formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockOutDivider>();
            IDbTextFormatter DbExternalTimingConfigurationTx_clockOutDivider_Formatter = new DbDataValidListTextFormatter<ClockOutDivider>(m_primitiveFormatterFactory, m_DbExternalTimingConfigurationTx_clockOutDivider_Formatter);
            // This is the last section read. Any section name other than the four handled here is
            // never looked up.
            if (reader.FindSerializer("ClockOutDivider", serializerInfo, out serializer))
            {
                DbExternalTimingConfigurationTx_clockOutDivider_Formatter.Deserialize(dbExternalTimingConfigurationTx.ClockOutDivider, reader, serializer, serializationConfiguration, polymorphicFormatter);
            }



        }



        /// <summary>
        /// Populates the given attribute with the data from the given object.
        /// </summary>
        /// <param name="obj">The object to populate the attribute with.</param>
        /// <param name="writer">Attribute that will represent the serialized object.</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">A formatter that understands how to format 
        /// deriving classes for the base object.</param>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbExternalTimingConfigurationTx dbExternalTimingConfigurationTx = obj as DbExternalTimingConfigurationTx;

            if (dbExternalTimingConfigurationTx == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingConfigurationTx", obj.GetType())));
            }

            // Version 1.

            IDbTextFormatter parentFormatter = new DbExternalTimingConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            // The header records the parent formatter's own version. When reading, FindSerializer
            // gives that version to the parent formatter through the serializer info.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Every header needs a matching footer. Leaving one out would leave the next section
            // nested inside this one.
            writer.AddSerializerFooter();


            IPrimitiveTextFormatter<FrameworkTypes.BaseApplication.TestClockMode> m_DbExternalTimingConfigurationTx_clockMode_Formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<FrameworkTypes.BaseApplication.TestClockMode>();
            IDbTextFormatter DbExternalTimingConfigurationTx_clockMode_Formatter = new DbDataValidListTextFormatter<FrameworkTypes.BaseApplication.TestClockMode>(m_primitiveFormatterFactory, m_DbExternalTimingConfigurationTx_clockMode_Formatter);
            // The section names must exactly match the names that Deserialize looks up, or that
            // field is silently skipped when read back.
            writer.AddSerializerHeader("ClockMode", DbExternalTimingConfigurationTx_clockMode_Formatter.Version);
            DbExternalTimingConfigurationTx_clockMode_Formatter.Serialize(dbExternalTimingConfigurationTx.ClockMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ClockLineBuildOut> m_DbExternalTimingConfigurationTx_lbo_Formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockLineBuildOut>();
            IDbTextFormatter DbExternalTimingConfigurationTx_lbo_Formatter = new DbDataValidListTextFormatter<ClockLineBuildOut>(m_primitiveFormatterFactory, m_DbExternalTimingConfigurationTx_lbo_Formatter);
            // Writes the line build-out section, using the same header, body and footer framing as
            // ClockMode.
            writer.AddSerializerHeader("Lbo", DbExternalTimingConfigurationTx_lbo_Formatter.Version);
            DbExternalTimingConfigurationTx_lbo_Formatter.Serialize(dbExternalTimingConfigurationTx.Lbo, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ClockOutDivider> m_DbExternalTimingConfigurationTx_clockOutDivider_Formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockOutDivider>();
            IDbTextFormatter DbExternalTimingConfigurationTx_clockOutDivider_Formatter = new DbDataValidListTextFormatter<ClockOutDivider>(m_primitiveFormatterFactory, m_DbExternalTimingConfigurationTx_clockOutDivider_Formatter);
            // The three fields are always written in the order ClockMode, Lbo, ClockOutDivider,
            // after the parent section.
            writer.AddSerializerHeader("ClockOutDivider", DbExternalTimingConfigurationTx_clockOutDivider_Formatter.Version);
            DbExternalTimingConfigurationTx_clockOutDivider_Formatter.Serialize(dbExternalTimingConfigurationTx.ClockOutDivider, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

        }
        #endregion
        #region IDbTextFormatter Members
        /// <summary>
        /// Version of formatter.
        /// </summary>
        public uint Version
        {
            // A fixed version of 1 for this formatter. Whoever writes a section for this type
            // places this number in the section header.
            get { return 1; }
        }
        #endregion

    }
}
