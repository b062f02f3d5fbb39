/*
 * Converts a DbDs1LoopcodeInjectionRx to and from the attribute-based text form by combining
 * per-member formatters built from the injected primitive formatter factory. Serialize first
 * writes a "Parent" section for the base database-object content. It then writes one named section
 * per member, each opened by a header carrying that member formatter's Version and closed by a
 * footer. Deserialize looks up the same section names through FindSerializer and fills the member
 * objects of an instance that already exists, skipping any section the reader does not find. The
 * class holds only the factory, so each call builds its member formatters afresh and calls share
 * no other state.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// Create a text formater for the DbDs1LoopcodeInjectionRx type.
    /// </summary>
    public class DbDs1LoopcodeInjectionRxTextFormatter : IDbObjectTextFormatter<DbDs1LoopcodeInjectionRx>
    {  
        #region Private data

        /// <summary>
        /// The only state this formatter holds; it supplies the enum and boolean primitive
        /// formatters and is passed to every composite formatter built in Deserialize and
        /// Serialize.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region Construction

        /// <summary>
        /// Create a DbDs1LoopcodeInjectionRxTextFormatter.
        /// </summary>
        public DbDs1LoopcodeInjectionRxTextFormatter(
            IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // The factory is rejected here when null, so later calls never build member formatters
            // from a null factory.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            // Store remaining parameters.
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObject Properties

        /// <summary>
        /// Gets the version of the serializer implementation.
        /// </summary>
        /// <value>The serializer implementation version number.</value>
        public uint Version { get { return 1; } }

        #endregion

        #region IDbObject Methods

        /// <summary>
        /// Creates a DbDs1LoopcodeInjectionRx.
        /// </summary>
        /// <returns>The new object.</returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            // Each of the three creation paths returns a new default instance and reads no data.
            return new DbDs1LoopcodeInjectionRx();
        }

        /// <summary>
        /// Creates a DbDs1LoopcodeInjectionRx.
        /// </summary>
        /// <returns>The new object.</returns>
        DbDs1LoopcodeInjectionRx IDbObjectFormatter<DbDs1LoopcodeInjectionRx>.CreateDbObject()
        {
            return new DbDs1LoopcodeInjectionRx();
        }

        /// <summary>
        /// Creates a object.
        /// </summary>
        /// <param name="reader">The AttributeReader holding the data.</param>
        /// <param name="serializerInfo">Data about the serializer used.</param> 
        /// <returns>The new object.</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and serializerInfo are not consulted here; the contents of the returned
            // instance are filled in afterwards by Deserialize.
            return new DbDs1LoopcodeInjectionRx();
        }

        /// <summary>
        /// Deserialize an object from the AttributeReader.
        /// </summary>
        /// <param name="obj">The object to initialize.</param>
        /// <param name="reader">The AttributeReader holding the data.</param>
        /// <param name="serializerInfo">Data about the serializer used.</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">The formatter for polymorphic objects.</param>
        void IDbTextFormatter.Deserialize(
            object obj,
            AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast obj.
            DbDs1LoopcodeInjectionRx newObj =
                obj as DbDs1LoopcodeInjectionRx;
            // An object of any other type, including a different database-object type, is reported
            // through Guard.Throw with an InvalidCastException naming the actual type.
            if (newObj == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbDs1LoopcodeInjectionRx", obj.GetType())));
            }

            // Create Formatter for Parent
            IDbTextFormatter objectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // Deserialize Parent content.
            AttributeReader.SerializerInfo info;
            // FindSerializer searches within serializerInfo for the named section and yields its
            // info through the out parameter. When the section is absent, the base content is left
            // as constructed rather than treated as an error.
            if (reader.FindSerializer("Parent", serializerInfo, out info))
            {
                // The parent formatter receives obj itself, so base fields are filled on the same
                // instance whose members are filled below.
                objectFormatter.Deserialize(obj, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            #region Deserialize member Loopcodes

            // Create Formatter for list object.
            IDbTextFormatter listEntryFormatter = new LoopCodeContainerTextFormatter(
                m_primitiveFormatterFactory);

            // Create Formatter for dictionary key.
            IPrimitiveTextFormatter<LoopcodeId> dictionaryKeyFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeId>();

            // Create Formatter for dictionary.
            IDbTextFormatter elementFormatter =
                new DictionaryContainerTextFormatter<LoopcodeId, LoopCodeContainer>(
                    m_primitiveFormatterFactory,
                    dictionaryKeyFormatter,
                    listEntryFormatter);
            // The Loopcodes member is read through three layers: the outer data container wraps a
            // dictionary formatter, which reads keys with the LoopcodeId enum formatter and values
            // with the LoopCodeContainer formatter.
            IDbTextFormatter dataFormatter = new DbDataContainerTextFormatter<Dictionary<LoopcodeId, LoopCodeContainer>>(
                                              m_primitiveFormatterFactory, elementFormatter);

            // Deserialize property content.
            if (reader.FindSerializer("Loopcodes", serializerInfo, out info))
            {
                // The existing Loopcodes object is passed in, so entries are read into the member
                // the instance already holds instead of a value being returned.
                dataFormatter.Deserialize(newObj.Loopcodes, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            #endregion

            #region Deserialize member LoopcodeType

            // Create Formatter for property.
            IPrimitiveTextFormatter<LoopcodeType> LoopcodeTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeType>();
            // elementFormatter is reassigned here from the dictionary formatter to a valid-list
            // formatter, because the dictionary formatter is not needed after Loopcodes.
            elementFormatter = new DbDataValidListTextFormatter<LoopcodeType>(
                m_primitiveFormatterFactory, LoopcodeTypeFormatter);

            // Deserialize property content.
            if (reader.FindSerializer("LoopcodeType", serializerInfo, out info))
            {
                // The enum members LoopcodeType, LoopcodeId and LoopbackType are each read by a
                // valid-list formatter wrapping an enum text formatter for that member's type.
                elementFormatter.Deserialize(newObj.LoopcodeType, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            #endregion

            #region Deserialize member LoopbackAutoConfigurationEnable

            // Create Formatter for property.
            IPrimitiveTextFormatter<System.Boolean> LoopbackAutoConfigurationEnableFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // This boolean formatter stays in dataFormatter and is reused for LoopbackActive at
            // the end, so that section must remain after this assignment. If moved earlier,
            // LoopbackActive would be handed to the dictionary container formatter instead.
            dataFormatter = new DbDataTextFormatter<System.Boolean>(
                m_primitiveFormatterFactory, LoopbackAutoConfigurationEnableFormatter);

            // Deserialize property content.
            if (reader.FindSerializer("LoopbackAutoConfigurationEnable", serializerInfo, out info))
            {
                dataFormatter.Deserialize(newObj.LoopbackAutoConfigurationEnable, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            #endregion

            #region Deserialize member LoopcodeId

            // Create Formatter for property.
            elementFormatter = new DbDataValidListTextFormatter<LoopcodeId>(
                m_primitiveFormatterFactory, dictionaryKeyFormatter);

            // Deserialize property content.
            if (reader.FindSerializer("LoopcodeId", serializerInfo, out info))
            {
                // The LoopcodeId valid-list formatter reuses the LoopcodeId enum formatter that
                // reads the Loopcodes keys, so both parse the same enum text.
                elementFormatter.Deserialize(newObj.LoopcodeId, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            #endregion

            #region Deserialize member ForcedLoopbackReleaseOperation

            // Create Formatter for property.
            IDbTextFormatter OperationStateTextFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
            // OperationState is a composite value, so its own text formatter is wrapped in a data
            // container formatter rather than a primitive enum or boolean formatter.
            IDbTextFormatter operationStateFormatter = new DbDataContainerTextFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState>(
                m_primitiveFormatterFactory, OperationStateTextFormatter);

            // Deserialize property content.
            if (reader.FindSerializer("ForcedLoopbackReleaseOperation", serializerInfo, out info))
            {
                // If the section is missing, ForcedLoopbackReleaseOperation is left as
                // constructed, as with every other member.
                operationStateFormatter.Deserialize(newObj.ForcedLoopbackReleaseOperation, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            #endregion

            #region Deserialize member LoopbackType

            // Create Formatter for property.
            IPrimitiveTextFormatter<LoopbackType> LoopbackTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopbackType>();
            elementFormatter = new DbDataValidListTextFormatter<LoopbackType>(
                m_primitiveFormatterFactory, LoopbackTypeFormatter);

            // Deserialize property content.
            if (reader.FindSerializer("LoopbackType", serializerInfo, out info))
            {
                elementFormatter.Deserialize(newObj.LoopbackType, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            #endregion

            #region Deserialize member LoopbackActive

            // Deserialize property content.
            if (reader.FindSerializer("LoopbackActive", serializerInfo, out info))
            {
                // No formatter is created for this member; dataFormatter still holds the boolean
                // DbDataTextFormatter set up for LoopbackAutoConfigurationEnable.
                dataFormatter.Deserialize(newObj.LoopbackActive, reader, info, serializationConfiguration, polymorphicFormatter);
            }

            #endregion
        }

        /// <summary>
        /// Serialize the object to the AttributeWriter.
        /// </summary>
        /// <param name="obj">The object to serialize.</param>
        /// <param name="writer">The AttributeWriter for the data.</param>
        /// <param name="serializationConfiguration">The serialization configuration.</param>
        /// <param name="polymorphicFormatter">The formatter for polymorphic objects.</param>
        void IDbTextFormatter.Serialize(
            object obj,
            AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            // Cast obj.
            DbDs1LoopcodeInjectionRx castObj =
                obj as DbDs1LoopcodeInjectionRx;
            // This is the same type check as in Deserialize, so a foreign object is rejected
            // before any section header is written.
            if (castObj == null)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbDs1LoopcodeInjectionRx", obj.GetType())));
            }

            // Crate Formatter for Parent.
            IDbTextFormatter objectFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

            // Serialize Parent content.
            writer.AddSerializerHeader("Parent", objectFormatter.Version);
            // The base content is written first, inside its own "Parent" section whose header
            // records DbObjectTextFormatter's Version.
            objectFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Each AddSerializerHeader here is closed by AddSerializerFooter before the next
            // section starts, so member sections sit side by side rather than inside one another.
            writer.AddSerializerFooter();

            #region Serialize member Loopcodes

	        // Create Formatter for list entry.
            IDbTextFormatter listEntryFormatter = new LoopCodeContainerTextFormatter(
                    m_primitiveFormatterFactory);

	        // Create Formatter for dictionary key.
            IPrimitiveTextFormatter<LoopcodeId> dictionaryKeyFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeId>();

	        // Create Formatter for dictionary.
	        IDbTextFormatter elementFormatter =
                new DictionaryContainerTextFormatter<LoopcodeId, LoopCodeContainer>(
                    m_primitiveFormatterFactory,
                    dictionaryKeyFormatter,
                    listEntryFormatter);
	        // This composition is built the same way as in Deserialize, so each written section is
	        // later read by a formatter of the same shape.
	        IDbTextFormatter dataFormatter = new DbDataContainerTextFormatter<Dictionary<LoopcodeId, LoopCodeContainer>>(
                                          m_primitiveFormatterFactory, elementFormatter);

	        // Serialize property content.
            writer.AddSerializerHeader("Loopcodes", dataFormatter.Version);
            // The section names written here are the keys that Deserialize looks up with
            // FindSerializer. Renaming one on only one side causes that member to be skipped on
            // read.
            dataFormatter.Serialize(castObj.Loopcodes, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            #endregion

            #region Serialize member LoopcodeType

            // Create Formatter for property.
	        IPrimitiveTextFormatter<LoopcodeType> LoopcodeTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeType>();
	        elementFormatter = new DbDataValidListTextFormatter<LoopcodeType>(
                m_primitiveFormatterFactory, LoopcodeTypeFormatter);

	        // Serialize property content.
            writer.AddSerializerHeader("LoopcodeType", elementFormatter.Version);
            // The header records the valid-list formatter's Version before its content, as with
            // every other member section.
            elementFormatter.Serialize(castObj.LoopcodeType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            #endregion

            #region Serialize member LoopbackAutoConfigurationEnable

            // Create Formatter for property.
	        IPrimitiveTextFormatter<System.Boolean> LoopbackAutoConfigurationEnableFormatter =
                m_primitiveFormatterFactory.CreateBooleanTextFormatter();
	        // As in Deserialize, this boolean formatter is kept in dataFormatter and reused later
	        // for LoopbackActive.
	        dataFormatter = new DbDataTextFormatter<System.Boolean>(
                m_primitiveFormatterFactory, LoopbackAutoConfigurationEnableFormatter);

	        // Serialize property content.
            writer.AddSerializerHeader("LoopbackAutoConfigurationEnable", dataFormatter.Version);
            dataFormatter.Serialize(castObj.LoopbackAutoConfigurationEnable, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            #endregion

            #region Serialize member LoopcodeId

            // Create Formatter for property.
	        elementFormatter = new DbDataValidListTextFormatter<LoopcodeId>(
                m_primitiveFormatterFactory, dictionaryKeyFormatter);

	        // Serialize property content.
            writer.AddSerializerHeader("LoopcodeId", elementFormatter.Version);
            // This formatter shares dictionaryKeyFormatter with the Loopcodes keys, so LoopcodeId
            // is written in the same enum text form.
            elementFormatter.Serialize(castObj.LoopcodeId, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            #endregion

            #region Serialize member ForcedLoopbackReleaseOperation

            // Create Formatter for property.
            IDbTextFormatter OperationStateTextFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
	        IDbTextFormatter operationStateFormatter = new DbDataContainerTextFormatter<Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState>(
                m_primitiveFormatterFactory, OperationStateTextFormatter);

	        // Serialize property content.
            writer.AddSerializerHeader("ForcedLoopbackReleaseOperation", operationStateFormatter.Version);
            // Each member is written unconditionally; Serialize emits all eight sections, Parent
            // included, in a fixed order.
            operationStateFormatter.Serialize(castObj.ForcedLoopbackReleaseOperation, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            #endregion

            #region Serialize member LoopbackType

            // Create Formatter for property.
	        IPrimitiveTextFormatter<LoopbackType> LoopbackTypeFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopbackType>();
	        elementFormatter = new DbDataValidListTextFormatter<LoopbackType>(
                m_primitiveFormatterFactory, LoopbackTypeFormatter);

	        // Serialize property content.
            writer.AddSerializerHeader("LoopbackType", elementFormatter.Version);
            elementFormatter.Serialize(castObj.LoopbackType, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            #endregion

            #region Serialize member LoopbackActive

            // Serialize property content.
            writer.AddSerializerHeader("LoopbackActive", dataFormatter.Version);
            // The header version comes from the reused boolean dataFormatter, which is the same
            // kind of formatter Deserialize applies to this section.
            dataFormatter.Serialize(castObj.LoopbackActive, writer, serializationConfiguration, polymorphicFormatter);
            // This final footer closes the LoopbackActive section, and nothing further is written
            // for the object.
            writer.AddSerializerFooter();

            #endregion

        }

        #endregion
        
    }
}
