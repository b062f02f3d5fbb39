/*
 * Reads and writes a DbInterfaceSetup as named, versioned sections of an attribute text stream.
 * The layout matches the binary formatter. A "Parent" section is handled by DbObjectTextFormatter
 * on the same object, and an "InterfaceSelection" section is handled by a valid-list formatter
 * built on the enum text formatter. Serialize always writes both sections in that order.
 * Deserialize looks each one up by name and skips any it cannot find, so the stored text can leave
 * out a section.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbInterfaceSetupTextFormatter : IDbObjectTextFormatter<DbInterfaceSetup>
    {
        /// <summary>
        /// Used on every call to build the base, enum and valid-list formatters.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbInterfaceSetupTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region Overrides of IDbObjectFormatter

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbInterfaceSetup();
        }
        DbInterfaceSetup IDbObjectFormatter<DbInterfaceSetup>.CreateDbObject()
        {
            return new DbInterfaceSetup();
        }
        #endregion

        #region Overrides of IDbTextFormatter

        /// <summary>
        /// The object is created empty; the reader is not consulted until Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbInterfaceSetup();
        }
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo info;
			
			// A wrong object type stops below with an InvalidCastException that names its runtime
			// type.
			var dbTyped = obj as DbInterfaceSetup;

            if (dbTyped == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbInterfaceSetup", obj.GetType())));
            }

            // Fills the base object fields on obj itself, inside the nested "Parent" section.
            IDbTextFormatter baseFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			if (reader.FindSerializer("Parent", serializerInfo, out info))
			{
				baseFormatter.Deserialize(obj, reader, info, serializationConfiguration, polymorphicFormatter);
			}
			var serializerOfInterfaceSelection = m_primitiveFormatterFactory.CreateEnumTextFormatter<InterfaceType>();
			IDbTextFormatter formatterOfInterfaceSelection = new DbDataValidListTextFormatter<InterfaceType>(m_primitiveFormatterFactory, serializerOfInterfaceSelection);
			// If the section is missing, InterfaceSelection keeps the value the object was created
			// with.
			if (reader.FindSerializer("InterfaceSelection", serializerInfo, out info))
			{
				// Fills the valid-list data object that the property already holds.
				formatterOfInterfaceSelection.Deserialize(dbTyped.InterfaceSelection, reader, info, serializationConfiguration, polymorphicFormatter);
			}
		}
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbTyped = obj as DbInterfaceSetup;

            if (dbTyped == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbInterfaceSetup", obj.GetType())));
            }

            IDbTextFormatter baseFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// The header records the base formatter's version next to the section name that
			// Deserialize searches for.
			writer.AddSerializerHeader("Parent", baseFormatter.Version);
			baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Must match the enum formatter and wrapper used in Deserialize, so a section written
			// here can be read back.
			var serializerOfInterfaceSelection = m_primitiveFormatterFactory.CreateEnumTextFormatter<InterfaceType>();
			IDbTextFormatter formatterOfInterfaceSelection = new DbDataValidListTextFormatter<InterfaceType>(m_primitiveFormatterFactory, serializerOfInterfaceSelection);
			// The section name must stay identical in both methods, or the selection is silently
			// skipped on read.
			writer.AddSerializerHeader("InterfaceSelection", formatterOfInterfaceSelection.Version);
			formatterOfInterfaceSelection.Serialize(dbTyped.InterfaceSelection, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
        }

        /// <summary>
        /// Written into the header of any outer section that wraps this object.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
        #endregion
    }
}
