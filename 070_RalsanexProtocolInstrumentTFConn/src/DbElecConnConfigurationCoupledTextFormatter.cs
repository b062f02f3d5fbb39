/*
 * Converts a DbElecConnConfigurationCoupled to and from the attribute-based text form and creates
 * empty instances of it. Serialize writes two sections, each framed by a header and a footer.
 * Parent holds the base DbObject fields, and LineCoding holds a list of ElectricalLineCoding
 * values. Deserialize finds each section by name, and a missing section leaves its part of the
 * object as created. The Rx formatter nests this whole layout as its own Parent section.
 */
#region
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;

#endregion

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbElecConnConfigurationCoupledTextFormatter
		:
			IDbObjectTextFormatter<DbElecConnConfigurationCoupled>
	{
		/// <summary>
		/// Supplies the enum formatter for ElectricalLineCoding on every call.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbElecConnConfigurationCoupledTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter implementation
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbElecConnConfigurationCoupled();
		}

		DbElecConnConfigurationCoupled IDbObjectFormatter<DbElecConnConfigurationCoupled>.CreateDbObject()
		{
			return new DbElecConnConfigurationCoupled();
		}
		#endregion

		#region IDbTextFormatter implementation
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbElecConnConfigurationCoupled();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// The object must already be a DbElecConnConfigurationCoupled. Any other type goes to
			// Guard.Throw as an InvalidCastException that names the actual type.
			var connectorSetupObj = obj as DbElecConnConfigurationCoupled;
			if (connectorSetupObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnConfigurationCoupled", obj.GetType())));
			}
			// Fills the base DbObject part of the same instance, so it is handed obj itself.
			IDbTextFormatter connectorSetupParent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			AttributeReader.SerializerInfo serializerInfofield;
			// Parent is looked up inside this object's own section. serializerInfofield is then
			// reused for the LineCoding lookup.
			if (reader.FindSerializer("Parent", serializerInfo, out serializerInfofield))
			{
				connectorSetupParent.Deserialize(obj, reader, serializerInfofield, serializationConfiguration, polymorphicFormatter);
			}
			var enumElecLineCodingFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalLineCoding>();
			// LineCoding is stored as a list that the DbDataValidList wrapper formats, not as a
			// single enum value.
			IDbTextFormatter listElecLineCodingFormatter = new DbDataValidListTextFormatter<ElectricalLineCoding>(m_primitiveFormatterFactory, enumElecLineCodingFormatter);
			if (reader.FindSerializer("LineCoding", serializerInfo, out serializerInfofield))
			{
				// The LineCoding instance is filled in place. The property itself is never
				// assigned.
				listElecLineCodingFormatter.Deserialize(connectorSetupObj.LineCoding, reader, serializerInfofield, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var connectorSetupObj = obj as DbElecConnConfigurationCoupled;
			if (connectorSetupObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnConfigurationCoupled", obj.GetType())));
			}
			IDbTextFormatter connectorSetupParent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// The parent's version goes into the header, so the nested DbObject layout can be
			// identified on reading.
			writer.AddSerializerHeader("Parent", connectorSetupParent.Version);
			connectorSetupParent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			var enumElecLineCodingFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalLineCoding>();
			IDbTextFormatter listElecLineCodingFormatter = new DbDataValidListTextFormatter<ElectricalLineCoding>(m_primitiveFormatterFactory, enumElecLineCodingFormatter);
			// The footer on the next lines must follow this section's content before anything else
			// is written, so the section closes cleanly.
			writer.AddSerializerHeader("LineCoding", listElecLineCodingFormatter.Version);
			listElecLineCodingFormatter.Serialize(connectorSetupObj.LineCoding, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		/// <summary>
		/// Written by the Rx formatter into its Parent header when it nests this type.
		/// </summary>
		public uint Version
		{ get { return 1U; } }
		#endregion
	}
}
