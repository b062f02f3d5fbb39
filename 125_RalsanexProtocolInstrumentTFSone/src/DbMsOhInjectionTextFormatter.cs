/*
 * Converts a DbMsOhInjection to and from the attribute text format, one named section at a time.
 * Serialize first writes the base-object members in a "Parent" section, then eighteen more
 * sections, one per injection property. Each section is opened by AddSerializerHeader, which
 * records the section name and the nested formatter's Version, and closed by AddSerializerFooter.
 * Deserialize looks up the same names with FindSerializer and fills the object's existing property
 * containers in place, skipping any section the text lacks. Both directions build their nested
 * formatters afresh on every call from the injected primitive formatter factory, which is the only
 * state the class keeps.
 */
namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// All formatter members are explicit interface implementations. Callers must hold an
    /// IDbObjectFormatter, IDbObjectFormatter&lt;DbMsOhInjection&gt; or IDbTextFormatter reference
    /// to reach them, while Version stays public on the class itself.
    /// </summary>
    public class DbMsOhInjectionTextFormatter : IDbObjectTextFormatter<DbMsOhInjection>
    {
        #region Members

        /// <summary>
        /// This is the only field. Every primitive formatter used in Serialize and Deserialize
        /// comes from it, and it is also passed into each composite formatter built here, so the
        /// whole object graph is formatted from one factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region Construction

        /// <summary>
        /// Takes the factory that Serialize and Deserialize use on every call to build their
        /// per-section formatters.
        /// </summary>
        public DbMsOhInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Rejects a null factory at construction, so a missing dependency shows up here rather
            // than partway through a later Serialize or Deserialize call.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObjectFormatter

        /// <summary>
        /// Non-generic factory method. It returns a fresh, default-constructed injection object,
        /// exactly as the typed overload below does, so both interface views yield equivalent new
        /// instances.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbMsOhInjection();
        }

        /// <summary>
        /// Typed overload of the factory method. Keeping it identical to the non-generic one means
        /// the result does not depend on which interface the caller holds.
        /// </summary>
        DbMsOhInjection IDbObjectFormatter<DbMsOhInjection>.CreateDbObject()
        {
            return new DbMsOhInjection();
        }

        #endregion

        #region IDbTextFormatter

        /// <summary>
        /// Creates the target that Deserialize then fills. The reader and serializer info are not
        /// consulted, so the created type never depends on the text. Any section later missing from
        /// the text leaves that property as the DbMsOhInjection constructor set it.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbMsOhInjection();
        }

        /// <summary>
        /// Restores the object section by section. For each known name it asks the reader for that
        /// section's serializer info and, only when one is found, lets the matching nested
        /// formatter write into the property object the injection already holds. Lookup is by name,
        /// so these names must match the headers written by Serialize. The configuration and
        /// polymorphic formatter are passed through unchanged to every nested call.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo,
                                          IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // The as cast yields null for a wrong type instead of throwing, which lets the guard
            // below raise an InvalidCastException that names the actual runtime type.
            DbMsOhInjection dbMsOhInjection = obj as DbMsOhInjection;

            // This check runs before any section is read, so an object of the wrong type is never
            // partly filled.
            if (dbMsOhInjection == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMsOhInjection", obj.GetType())));
            }

            // One variable is reused for every section lookup. Each FindSerializer call overwrites
            // it, and it is only read inside the branch where that call returned true.
            AttributeReader.SerializerInfo nestedSerializerInfo;

            // Base members are restored into the same obj through the base-object formatter. The
            // Parent section therefore covers whatever DbObjectTextFormatter handles, and the rest
            // of this method covers only the injection-specific properties.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            if (reader.FindSerializer("Parent", serializerInfo, out nestedSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // This one byte formatter is shared by the valid-range formatter on the next line and
            // by the plain default-value dictionary further down.
            IPrimitiveTextFormatter<byte> byteTextFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
            // Formats a DbDataValidRange<byte>. It serves as the value formatter of the
            // OverheadByteValues dictionary and is used again on its own for S1Bits at the end.
            IDbTextFormatter byteOverheadBytesValueTextFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteTextFormatter);

            // Key formatter shared by all three overhead-byte dictionaries, so their keys are
            // always written and read as MsOverheadByteId enum text in the same way.
            IPrimitiveTextFormatter<MsOverheadByteId> overheadByteIdTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MsOverheadByteId>();
            // Container dictionary: each MsOverheadByteId key maps to a DbDataValidRange<byte>.
            // Its values are produced by the range formatter above, not by the bare byte
            // formatter.
            IDbTextFormatter overheadBytesDbDataValidRangeDictionaryFormatter
                = new DictionaryContainerTextFormatter<MsOverheadByteId, DbDataValidRange<byte>>(m_primitiveFormatterFactory, overheadByteIdTextFormatter, byteOverheadBytesValueTextFormatter);
            if (reader.FindSerializer("OverheadByteValues", serializerInfo, out nestedSerializerInfo))
            {
                // The dictionary held by the property is filled in place; the property reference
                // itself is not replaced.
                overheadBytesDbDataValidRangeDictionaryFormatter.Deserialize(dbMsOhInjection.OverheadByteValues, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Unlike the container dictionaries, default values are plain bytes. The byte
            // formatter is therefore passed straight in as the value formatter, with no DbData
            // wrapper around each entry.
            IDbTextFormatter byteOverheadBytesDefaultValueTextFormatter = new DictionaryTextFormatter<MsOverheadByteId, byte>(m_primitiveFormatterFactory, overheadByteIdTextFormatter, byteTextFormatter);
            if (reader.FindSerializer("OverheadByteDefaultValues", serializerInfo, out nestedSerializerInfo))
            {
                byteOverheadBytesDefaultValueTextFormatter.Deserialize(dbMsOhInjection.OverheadByteDefaultValues, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The boolean primitive formatter is wrapped once into a DbData<bool> formatter on the
            // next line.
            IPrimitiveTextFormatter<bool> booleanTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // This DbData<bool> formatter is the value formatter of the intrusive-status
            // dictionary and is reused for the single AllOverheadBytesAtTheirDefaultValue flag.
            IDbTextFormatter isIntrusiveTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanTextFormatter);

            // Maps each overhead byte id to a DbData<bool>, with keys read through the shared
            // MsOverheadByteId formatter.
            IDbTextFormatter overheadBytesIsIntrusiveDictionaryFormatter
                = new DictionaryContainerTextFormatter<MsOverheadByteId, DbData<bool>>(m_primitiveFormatterFactory, overheadByteIdTextFormatter, isIntrusiveTextFormatter);
            if (reader.FindSerializer("OverheadByteIntrusiveStatuses", serializerInfo, out nestedSerializerInfo))
            {
                overheadBytesIsIntrusiveDictionaryFormatter.Deserialize(dbMsOhInjection.OverheadByteIntrusiveStatuses, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // The flag has no formatter of its own. Reusing the dictionary's DbData<bool>
            // formatter means the flag's section is read with the same formatter and Version that
            // Serialize records for it.
            if (reader.FindSerializer("AllOverheadBytesAtTheirDefaultValue", serializerInfo, out nestedSerializerInfo))
            {
                isIntrusiveTextFormatter.Deserialize(dbMsOhInjection.AllOverheadBytesAtTheirDefaultValue, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // From here to S1Bits, every enum-valued property follows one pattern: an enum
            // primitive formatter wrapped in a DbDataValidListTextFormatter, then a named lookup.
            // Adding a property means repeating these steps here and writing a matching header in
            // Serialize.
            IPrimitiveTextFormatter<SyncStatusMessage> syncStatusMessageTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SyncStatusMessage>();
            IDbTextFormatter syncStatusMessageFormatter = new DbDataValidListTextFormatter<SyncStatusMessage>(m_primitiveFormatterFactory, syncStatusMessageTextFormatter);
            // Example: for text holding only the Parent and SsBits sections, this lookup and every
            // other lookup except SsBits return false. Only the base members and SsBits are then
            // set, and every other property keeps its prior state.
            if (reader.FindSerializer("SyncStatusMessage", serializerInfo, out nestedSerializerInfo))
            {
                syncStatusMessageFormatter.Deserialize(dbMsOhInjection.SyncStatusMessage, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // SsBits is read here as an enum valid list. It is a separate section from S1Bits,
            // which is read at the end as a byte range.
            IPrimitiveTextFormatter<SsBits> ssBitsTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SsBits>();
            IDbTextFormatter ssBitsFormatter = new DbDataValidListTextFormatter<SsBits>(m_primitiveFormatterFactory, ssBitsTextFormatter);
            if (reader.FindSerializer("SsBits", serializerInfo, out nestedSerializerInfo))
            {
                ssBitsFormatter.Deserialize(dbMsOhInjection.SsBits, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // APS properties follow, one section each. Linear and ring variants are distinct enum
            // types under distinct names, and each is read independently of the others.
            IPrimitiveTextFormatter<ApsSwitchingMode> apsSwitchingModeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsSwitchingMode>();
            IDbTextFormatter apsSwitchingModeFormatter = new DbDataValidListTextFormatter<ApsSwitchingMode>(m_primitiveFormatterFactory, apsSwitchingModeTextFormatter);
            if (reader.FindSerializer("ApsSwitchingMode", serializerInfo, out nestedSerializerInfo))
            {
                apsSwitchingModeFormatter.Deserialize(dbMsOhInjection.ApsSwitchingMode, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<ApsLinearRequest> apsLinearRequestTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearRequest>();
            IDbTextFormatter apsLinearRequestFormatter = new DbDataValidListTextFormatter<ApsLinearRequest>(m_primitiveFormatterFactory, apsLinearRequestTextFormatter);
            if (reader.FindSerializer("ApsLinearRequest", serializerInfo, out nestedSerializerInfo))
            {
                apsLinearRequestFormatter.Deserialize(dbMsOhInjection.ApsLinearRequest, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<ApsRingRequest> apsRingRequestTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingRequest>();
            IDbTextFormatter apsRingRequestFormatter = new DbDataValidListTextFormatter<ApsRingRequest>(m_primitiveFormatterFactory, apsRingRequestTextFormatter);
            if (reader.FindSerializer("ApsRingRequest", serializerInfo, out nestedSerializerInfo))
            {
                apsRingRequestFormatter.Deserialize(dbMsOhInjection.ApsRingRequest, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Channel ids are read as enum values from a valid list, not as plain numbers, through
            // the same wrapper pattern.
            IPrimitiveTextFormatter<ApsLinearChannelId> apsLinearChannelIdTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearChannelId>();
            IDbTextFormatter apsLinearChannelIdFormatter = new DbDataValidListTextFormatter<ApsLinearChannelId>(m_primitiveFormatterFactory, apsLinearChannelIdTextFormatter);
            if (reader.FindSerializer("ApsLinearChannelId", serializerInfo, out nestedSerializerInfo))
            {
                apsLinearChannelIdFormatter.Deserialize(dbMsOhInjection.ApsLinearChannelId, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<ApsLinearProtectedChannelId> apsLinearProtectedChannelIdTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearProtectedChannelId>();
            IDbTextFormatter apsLinearProtectedChannelIdFormatter = new DbDataValidListTextFormatter<ApsLinearProtectedChannelId>(m_primitiveFormatterFactory, apsLinearProtectedChannelIdTextFormatter);
            if (reader.FindSerializer("ApsLinearProtectedChannelId", serializerInfo, out nestedSerializerInfo))
            {
                apsLinearProtectedChannelIdFormatter.Deserialize(dbMsOhInjection.ApsLinearProtectedChannelId, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Ring node ids are also enum types, and source and destination each have their own
            // section.
            IPrimitiveTextFormatter<ApsRingSourceNodeId> apsRingSourceNodeIdTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingSourceNodeId>();
            IDbTextFormatter apsRingSourceNodeIdFormatter = new DbDataValidListTextFormatter<ApsRingSourceNodeId>(m_primitiveFormatterFactory, apsRingSourceNodeIdTextFormatter);
            if (reader.FindSerializer("ApsRingSourceNodeId", serializerInfo, out nestedSerializerInfo))
            {
                apsRingSourceNodeIdFormatter.Deserialize(dbMsOhInjection.ApsRingSourceNodeId, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<ApsRingDestinationNodeId> apsRingDestinationNodeIdTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingDestinationNodeId>();
            IDbTextFormatter apsRingDestinationNodeIdFormatter = new DbDataValidListTextFormatter<ApsRingDestinationNodeId>(m_primitiveFormatterFactory, apsRingDestinationNodeIdTextFormatter);
            if (reader.FindSerializer("ApsRingDestinationNodeId", serializerInfo, out nestedSerializerInfo))
            {
                apsRingDestinationNodeIdFormatter.Deserialize(dbMsOhInjection.ApsRingDestinationNodeId, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<ApsLinearArchitecture> apsLinearArchitectureTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearArchitecture>();
            IDbTextFormatter apsLinearArchitectureFormatter = new DbDataValidListTextFormatter<ApsLinearArchitecture>(m_primitiveFormatterFactory, apsLinearArchitectureTextFormatter);
            if (reader.FindSerializer("ApsLinearArchitecture", serializerInfo, out nestedSerializerInfo))
            {
                apsLinearArchitectureFormatter.Deserialize(dbMsOhInjection.ApsLinearArchitecture, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<ApsRingBridgeRequest> apsRingBridgeRequestTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingBridgeRequest>();
            IDbTextFormatter apsRingBridgeRequestFormatter = new DbDataValidListTextFormatter<ApsRingBridgeRequest>(m_primitiveFormatterFactory, apsRingBridgeRequestTextFormatter);
            if (reader.FindSerializer("ApsRingBridgeRequest", serializerInfo, out nestedSerializerInfo))
            {
                apsRingBridgeRequestFormatter.Deserialize(dbMsOhInjection.ApsRingBridgeRequest, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Linear and ring operation modes are separate sections, so either can be present in
            // the text without the other.
            IPrimitiveTextFormatter<ApsLinearOperationMode> apsLinearOperationModeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearOperationMode>();
            IDbTextFormatter apsLinearOperationModeFormatter = new DbDataValidListTextFormatter<ApsLinearOperationMode>(m_primitiveFormatterFactory, apsLinearOperationModeTextFormatter);
            if (reader.FindSerializer("ApsLinearOperationMode", serializerInfo, out nestedSerializerInfo))
            {
                apsLinearOperationModeFormatter.Deserialize(dbMsOhInjection.ApsLinearOperationMode, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<ApsRingOperationMode> apsRingOperationModeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingOperationMode>();
            IDbTextFormatter apsRingOperationModeFormatter = new DbDataValidListTextFormatter<ApsRingOperationMode>(m_primitiveFormatterFactory, apsRingOperationModeTextFormatter);
            if (reader.FindSerializer("ApsRingOperationMode", serializerInfo, out nestedSerializerInfo))
            {
                apsRingOperationModeFormatter.Deserialize(dbMsOhInjection.ApsRingOperationMode, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // S1Bits reuses the DbDataValidRange<byte> formatter built for the overhead byte
            // values, so it is read as a byte-range container rather than as an enum.
            if (reader.FindSerializer("S1Bits", serializerInfo, out nestedSerializerInfo))
            {
                byteOverheadBytesValueTextFormatter.Deserialize(dbMsOhInjection.S1Bits, reader, nestedSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes every section unconditionally, in a fixed order: Parent, the three overhead-byte
        /// dictionaries, the all-default flag, thirteen enum-valued properties, then S1Bits,
        /// nineteen sections in all. Text produced here therefore always contains every name that
        /// Deserialize looks for.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbMsOhInjection dbMsOhInjection = obj as DbMsOhInjection;

            // A null result means obj is not a DbMsOhInjection. The guard raises
            // InvalidCastException before the first header, so nothing from this method reaches
            // the writer for a wrong-typed object.
            if (dbMsOhInjection == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMsOhInjection", obj.GetType())));
            }

            // The Parent section comes first and holds the base-object members, serialized from
            // the same obj through DbObjectTextFormatter.
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header records the section name together with the nested formatter's Version.
            // The name must equal the one Deserialize passes to FindSerializer; otherwise the
            // section is silently skipped on read, because every lookup there is guarded by an if.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Each header here is closed by its footer before the next header is added, so the
            // sections at this level follow one another rather than nesting.
            writer.AddSerializerFooter();

            // These formatters are rebuilt exactly as in Deserialize. Keeping the two
            // constructions identical is what lets text written here be read back by the other
            // method.
            IPrimitiveTextFormatter<byte> byteTextFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
            IDbTextFormatter byteOverheadBytesValueTextFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteTextFormatter);
            IPrimitiveTextFormatter<MsOverheadByteId> overheadByteIdTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<MsOverheadByteId>();
            IDbTextFormatter overheadBytesDbDataValidRangeDictionaryFormatter
                = new DictionaryContainerTextFormatter<MsOverheadByteId, DbDataValidRange<byte>>(m_primitiveFormatterFactory, overheadByteIdTextFormatter, byteOverheadBytesValueTextFormatter);

            // The header takes the Version of the dictionary formatter itself, not of the range
            // formatter used for its values.
            writer.AddSerializerHeader("OverheadByteValues", overheadBytesDbDataValidRangeDictionaryFormatter.Version);
            overheadBytesDbDataValidRangeDictionaryFormatter.Serialize(dbMsOhInjection.OverheadByteValues, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Plain byte values, matching the DictionaryTextFormatter used on the read side.
            IDbTextFormatter byteOverheadBytesDefaultValueTextFormatter = new DictionaryTextFormatter<MsOverheadByteId, byte>(m_primitiveFormatterFactory, overheadByteIdTextFormatter, byteTextFormatter);
            writer.AddSerializerHeader("OverheadByteDefaultValues", byteOverheadBytesDefaultValueTextFormatter.Version);
            byteOverheadBytesDefaultValueTextFormatter.Serialize(dbMsOhInjection.OverheadByteDefaultValues, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            
            IPrimitiveTextFormatter<bool> booleanTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // Built once and used twice: as the value formatter of the intrusive-status dictionary
            // and for the AllOverheadBytesAtTheirDefaultValue flag below.
            IDbTextFormatter isIntrusiveTextFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanTextFormatter);

            IDbTextFormatter overheadBytesIsIntrusiveDictionaryFormatter
                = new DictionaryContainerTextFormatter<MsOverheadByteId, DbData<bool>>(m_primitiveFormatterFactory, overheadByteIdTextFormatter, isIntrusiveTextFormatter);

            writer.AddSerializerHeader("OverheadByteIntrusiveStatuses", overheadBytesIsIntrusiveDictionaryFormatter.Version);
            overheadBytesIsIntrusiveDictionaryFormatter.Serialize(dbMsOhInjection.OverheadByteIntrusiveStatuses, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // This header carries the DbData<bool> formatter's Version, the same formatter that
            // writes the values inside OverheadByteIntrusiveStatuses.
            writer.AddSerializerHeader("AllOverheadBytesAtTheirDefaultValue", isIntrusiveTextFormatter.Version);
            isIntrusiveTextFormatter.Serialize(dbMsOhInjection.AllOverheadBytesAtTheirDefaultValue, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Thirteen enum sections follow. Each is written as a DbDataValidList of its enum
            // type, in the same order as the lookups in Deserialize.
            IPrimitiveTextFormatter<SyncStatusMessage> syncStatusMessageTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SyncStatusMessage>();
            IDbTextFormatter syncStatusMessageFormatter = new DbDataValidListTextFormatter<SyncStatusMessage>(m_primitiveFormatterFactory, syncStatusMessageTextFormatter);
            writer.AddSerializerHeader("SyncStatusMessage", syncStatusMessageFormatter.Version);
            syncStatusMessageFormatter.Serialize(dbMsOhInjection.SyncStatusMessage, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<SsBits> ssBitsTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<SsBits>();
            IDbTextFormatter ssBitsFormatter = new DbDataValidListTextFormatter<SsBits>(m_primitiveFormatterFactory, ssBitsTextFormatter);
            writer.AddSerializerHeader("SsBits", ssBitsFormatter.Version);
            ssBitsFormatter.Serialize(dbMsOhInjection.SsBits, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // APS sections use the same three-step pattern as SyncStatusMessage and SsBits: build
            // the enum formatter, wrap it, then write it between header and footer.
            IPrimitiveTextFormatter<ApsSwitchingMode> apsSwitchingModeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsSwitchingMode>();
            IDbTextFormatter apsSwitchingModeFormatter = new DbDataValidListTextFormatter<ApsSwitchingMode>(m_primitiveFormatterFactory, apsSwitchingModeTextFormatter);
            writer.AddSerializerHeader("ApsSwitchingMode", apsSwitchingModeFormatter.Version);
            apsSwitchingModeFormatter.Serialize(dbMsOhInjection.ApsSwitchingMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ApsLinearRequest> apsLinearRequestTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearRequest>();
            IDbTextFormatter apsLinearRequestFormatter = new DbDataValidListTextFormatter<ApsLinearRequest>(m_primitiveFormatterFactory, apsLinearRequestTextFormatter);
            writer.AddSerializerHeader("ApsLinearRequest", apsLinearRequestFormatter.Version);
            apsLinearRequestFormatter.Serialize(dbMsOhInjection.ApsLinearRequest, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ApsRingRequest> apsRingRequestTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingRequest>();
            IDbTextFormatter apsRingRequestFormatter = new DbDataValidListTextFormatter<ApsRingRequest>(m_primitiveFormatterFactory, apsRingRequestTextFormatter);
            writer.AddSerializerHeader("ApsRingRequest", apsRingRequestFormatter.Version);
            apsRingRequestFormatter.Serialize(dbMsOhInjection.ApsRingRequest, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ApsLinearChannelId> apsLinearChannelIdTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearChannelId>();
            IDbTextFormatter apsLinearChannelIdFormatter = new DbDataValidListTextFormatter<ApsLinearChannelId>(m_primitiveFormatterFactory, apsLinearChannelIdTextFormatter);
            writer.AddSerializerHeader("ApsLinearChannelId", apsLinearChannelIdFormatter.Version);
            apsLinearChannelIdFormatter.Serialize(dbMsOhInjection.ApsLinearChannelId, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ApsLinearProtectedChannelId> apsLinearProtectedChannelIdTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearProtectedChannelId>();
            IDbTextFormatter apsLinearProtectedChannelIdFormatter = new DbDataValidListTextFormatter<ApsLinearProtectedChannelId>(m_primitiveFormatterFactory, apsLinearProtectedChannelIdTextFormatter);
            writer.AddSerializerHeader("ApsLinearProtectedChannelId", apsLinearProtectedChannelIdFormatter.Version);
            apsLinearProtectedChannelIdFormatter.Serialize(dbMsOhInjection.ApsLinearProtectedChannelId, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ApsRingSourceNodeId> apsRingSourceNodeIdTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingSourceNodeId>();
            IDbTextFormatter apsRingSourceNodeIdFormatter = new DbDataValidListTextFormatter<ApsRingSourceNodeId>(m_primitiveFormatterFactory, apsRingSourceNodeIdTextFormatter);
            writer.AddSerializerHeader("ApsRingSourceNodeId", apsRingSourceNodeIdFormatter.Version);
            apsRingSourceNodeIdFormatter.Serialize(dbMsOhInjection.ApsRingSourceNodeId, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ApsRingDestinationNodeId> apsRingDestinationNodeIdTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingDestinationNodeId>();
            IDbTextFormatter apsRingDestinationNodeIdFormatter = new DbDataValidListTextFormatter<ApsRingDestinationNodeId>(m_primitiveFormatterFactory, apsRingDestinationNodeIdTextFormatter);
            writer.AddSerializerHeader("ApsRingDestinationNodeId", apsRingDestinationNodeIdFormatter.Version);
            apsRingDestinationNodeIdFormatter.Serialize(dbMsOhInjection.ApsRingDestinationNodeId, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ApsLinearArchitecture> apsLinearArchitectureTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearArchitecture>();
            IDbTextFormatter apsLinearArchitectureFormatter = new DbDataValidListTextFormatter<ApsLinearArchitecture>(m_primitiveFormatterFactory, apsLinearArchitectureTextFormatter);
            writer.AddSerializerHeader("ApsLinearArchitecture", apsLinearArchitectureFormatter.Version);
            apsLinearArchitectureFormatter.Serialize(dbMsOhInjection.ApsLinearArchitecture, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ApsRingBridgeRequest> apsRingBridgeRequestTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingBridgeRequest>();
            IDbTextFormatter apsRingBridgeRequestFormatter = new DbDataValidListTextFormatter<ApsRingBridgeRequest>(m_primitiveFormatterFactory, apsRingBridgeRequestTextFormatter);
            writer.AddSerializerHeader("ApsRingBridgeRequest", apsRingBridgeRequestFormatter.Version);
            apsRingBridgeRequestFormatter.Serialize(dbMsOhInjection.ApsRingBridgeRequest, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ApsLinearOperationMode> apsLinearOperationModeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsLinearOperationMode>();
            IDbTextFormatter apsLinearOperationModeFormatter = new DbDataValidListTextFormatter<ApsLinearOperationMode>(m_primitiveFormatterFactory, apsLinearOperationModeTextFormatter);
            writer.AddSerializerHeader("ApsLinearOperationMode", apsLinearOperationModeFormatter.Version);
            apsLinearOperationModeFormatter.Serialize(dbMsOhInjection.ApsLinearOperationMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<ApsRingOperationMode> apsRingOperationModeTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ApsRingOperationMode>();
            IDbTextFormatter apsRingOperationModeFormatter = new DbDataValidListTextFormatter<ApsRingOperationMode>(m_primitiveFormatterFactory, apsRingOperationModeTextFormatter);
            writer.AddSerializerHeader("ApsRingOperationMode", apsRingOperationModeFormatter.Version);
            apsRingOperationModeFormatter.Serialize(dbMsOhInjection.ApsRingOperationMode, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // This is the last section. S1Bits is written with the DbDataValidRange<byte>
            // formatter created at the start for the overhead byte values, so its header carries
            // that formatter's Version.
            writer.AddSerializerHeader("S1Bits", byteOverheadBytesValueTextFormatter.Version);
            byteOverheadBytesValueTextFormatter.Serialize(dbMsOhInjection.S1Bits, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Fixed at 1. It mirrors the Version property this class reads from each nested formatter
        /// when it writes a section header.
        /// </summary>
        public uint Version { get { return 1; } }

        #endregion
    }
}
