/*
 * Converts a DbConnectorSetup to and from the attribute-based text form and creates empty
 * instances of it. Serialize writes a fixed run of named sections, each opened by a header that
 * carries the nested formatter's version and closed by a footer: Parent for the base DbObject
 * fields, then ConnectorSelection, LaneConfiguration, LaneConfigsForConnector,
 * ConnectorForLaneConfigs and RemoteConnectorSelection. Deserialize looks each section up by the
 * same name and skips any it cannot find. A skipped field keeps whatever the object already held.
 * Both methods build the same nested formatters again from the one primitive factory on every
 * call.
 */
#region
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;

#endregion

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbConnectorSetupTextFormatter
		:
			IDbObjectTextFormatter<DbConnectorSetup>
	{
		/// <summary>
		/// The formatter's only state. Every enum, list and dictionary formatter below gets its
		/// element formatters from this factory.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbConnectorSetupTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// Checked once at construction so that Serialize and Deserialize can use the factory
			// without their own null checks.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter implementation
		/// <summary>
		/// The two CreateDbObject overloads and CreateObject each return a new, empty
		/// DbConnectorSetup. CreateObject does not read reader or serializerInfo.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbConnectorSetup();
		}

		DbConnectorSetup IDbObjectFormatter<DbConnectorSetup>.CreateDbObject()
		{
			return new DbConnectorSetup();
		}
		#endregion

		#region IDbTextFormatter implementation
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbConnectorSetup();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// The object must already be a DbConnectorSetup, normally one made by CreateObject.
			// Any other type is passed to Guard.Throw as an InvalidCastException that names the
			// actual type.
			var connectorSetupObj = obj as DbConnectorSetup;
			if (connectorSetupObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbConnectorSetup", obj.GetType())));
			}
			// The parent formatter receives obj itself, not a field of it, because it fills in the
			// base DbObject part of the same instance.
			IDbTextFormatter connectorSetupParent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			AttributeReader.SerializerInfo serializerInfofield;
			// FindSerializer searches inside this object's section for the named child section and
			// returns it through serializerInfofield. The same variable is reused for every later
			// lookup.
			if (reader.FindSerializer("Parent", serializerInfo, out serializerInfofield))
			{
				connectorSetupParent.Deserialize(obj, reader, serializerInfofield, serializationConfiguration, polymorphicFormatter);
			}
			var enumConnectorTypeIndexFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ConnectorType>();
			// Top-level selections use the DbDataValidList wrapper around the enum formatter. The
			// dictionary values further down use a plain ListTextFormatter instead.
			IDbTextFormatter listConnectorTypeIndexFormatter = new DbDataValidListTextFormatter<ConnectorType>(m_primitiveFormatterFactory, enumConnectorTypeIndexFormatter);
			if (reader.FindSerializer("ConnectorSelection", serializerInfo, out serializerInfofield))
			{
				// The property is never reassigned here, so whatever the list formatter reads has
				// to go into the instance it is handed.
				listConnectorTypeIndexFormatter.Deserialize(connectorSetupObj.ConnectorSelection, reader, serializerInfofield, serializationConfiguration, polymorphicFormatter);
			}
			var enumConnLaneConfigFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ConnectorLaneConfiguration>();
			IDbTextFormatter listConnLaneConfigSelectionFormatter = new DbDataValidListTextFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, enumConnLaneConfigFormatter);
			if (reader.FindSerializer("LaneConfiguration", serializerInfo, out serializerInfofield))
			{
				listConnLaneConfigSelectionFormatter.Deserialize(connectorSetupObj.LaneConfiguration, reader, serializerInfofield, serializationConfiguration, polymorphicFormatter);
			}
			IDbTextFormatter innerLaneConfigForConnectorFormatter = new ListTextFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, enumConnLaneConfigFormatter);
			// Maps each ConnectorType key to a list of lane configurations. The key formatter and
			// the inner list formatter reuse the enum formatters already built for the selection
			// lists.
			IDbTextFormatter dictLaneConfigForConnectorFormatter = new DictionaryContainerTextFormatter<ConnectorType, List<ConnectorLaneConfiguration>>(m_primitiveFormatterFactory, enumConnectorTypeIndexFormatter, innerLaneConfigForConnectorFormatter);
			if (reader.FindSerializer("LaneConfigsForConnector", serializerInfo, out serializerInfofield))
			{
				dictLaneConfigForConnectorFormatter.Deserialize(connectorSetupObj.LaneConfigsForConnector, reader, serializerInfofield, serializationConfiguration, polymorphicFormatter);
			}
			IDbTextFormatter innerDictConnTypeFormatter = new ListTextFormatter<ConnectorType>(m_primitiveFormatterFactory, enumConnectorTypeIndexFormatter);
			// The reverse mapping: each lane configuration key maps to a list of connector types.
			// The enum formatters swap roles, so this one uses the lane configuration formatter
			// for keys.
			IDbTextFormatter dictConnTypeFormatter = new DictionaryContainerTextFormatter<ConnectorLaneConfiguration, List<ConnectorType>>(m_primitiveFormatterFactory, enumConnLaneConfigFormatter, innerDictConnTypeFormatter);
			if (reader.FindSerializer("ConnectorForLaneConfigs", serializerInfo, out serializerInfofield))
			{
				dictConnTypeFormatter.Deserialize(connectorSetupObj.ConnectorForLaneConfigs, reader, serializerInfofield, serializationConfiguration, polymorphicFormatter);
			}
			if (reader.FindSerializer("RemoteConnectorSelection", serializerInfo, out serializerInfofield))
			{
				// Reuses the ConnectorType list formatter from ConnectorSelection, because both
				// fields have the same element type and format.
				listConnectorTypeIndexFormatter.Deserialize(connectorSetupObj.RemoteConnectorSelection, reader, serializerInfofield, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var connectorSetupObj = obj as DbConnectorSetup;
			if (connectorSetupObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbConnectorSetup", obj.GetType())));
			}
			IDbTextFormatter connectorSetupParent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// The header records the nested formatter's version, so a reader can tell which layout
			// the section uses.
			writer.AddSerializerHeader("Parent", connectorSetupParent.Version);
			connectorSetupParent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			// Each footer closes the section opened by the header just before it. Headers and
			// footers must pair up in this order, or later sections would end up nested inside
			// earlier ones.
			writer.AddSerializerFooter();
			var enumConnectorTypeIndexFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ConnectorType>();
			IDbTextFormatter listConnectorTypeIndexFormatter = new DbDataValidListTextFormatter<ConnectorType>(m_primitiveFormatterFactory, enumConnectorTypeIndexFormatter);
			writer.AddSerializerHeader("ConnectorSelection", listConnectorTypeIndexFormatter.Version);
			listConnectorTypeIndexFormatter.Serialize(connectorSetupObj.ConnectorSelection, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			var enumConnLaneConfigFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ConnectorLaneConfiguration>();
			IDbTextFormatter listConnLaneConfigSelectionFormatter = new DbDataValidListTextFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, enumConnLaneConfigFormatter);
			writer.AddSerializerHeader("LaneConfiguration", listConnLaneConfigSelectionFormatter.Version);
			listConnLaneConfigSelectionFormatter.Serialize(connectorSetupObj.LaneConfiguration, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			IDbTextFormatter innerLaneConfigForConnectorFormatter = new ListTextFormatter<ConnectorLaneConfiguration>(m_primitiveFormatterFactory, enumConnLaneConfigFormatter);
			IDbTextFormatter dictLaneConfigForConnectorFormatter = new DictionaryContainerTextFormatter<ConnectorType, List<ConnectorLaneConfiguration>>(m_primitiveFormatterFactory, enumConnectorTypeIndexFormatter, innerLaneConfigForConnectorFormatter);
			writer.AddSerializerHeader("LaneConfigsForConnector", dictLaneConfigForConnectorFormatter.Version);
			dictLaneConfigForConnectorFormatter.Serialize(connectorSetupObj.LaneConfigsForConnector, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			IDbTextFormatter innerDictConnTypeFormatter = new ListTextFormatter<ConnectorType>(m_primitiveFormatterFactory, enumConnectorTypeIndexFormatter);
			IDbTextFormatter dictConnTypeFormatter = new DictionaryContainerTextFormatter<ConnectorLaneConfiguration, List<ConnectorType>>(m_primitiveFormatterFactory, enumConnLaneConfigFormatter, innerDictConnTypeFormatter);
			writer.AddSerializerHeader("ConnectorForLaneConfigs", dictConnTypeFormatter.Version);
			dictConnTypeFormatter.Serialize(connectorSetupObj.ConnectorForLaneConfigs, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			// Written last. It uses the same formatter as ConnectorSelection, so the two sections
			// differ only in their names.
			writer.AddSerializerHeader("RemoteConnectorSelection", listConnectorTypeIndexFormatter.Version);
			listConnectorTypeIndexFormatter.Serialize(connectorSetupObj.RemoteConnectorSelection, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		/// <summary>
		/// Fixed at 1. An enclosing formatter writes this value into the header when it nests this
		/// type, for example as a Parent section.
		/// </summary>
		public uint Version
		{ get { return 1U; } }
		#endregion
	}
}
