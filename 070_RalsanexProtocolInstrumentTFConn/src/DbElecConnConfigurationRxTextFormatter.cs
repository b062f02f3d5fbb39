/*
 * Converts a DbElecConnConfigurationRx to and from the attribute-based text form and creates empty
 * instances of it. Its Parent section is written and read by the coupled configuration formatter,
 * which in turn writes its own Parent section for the DbObject fields. That gives a three-level
 * nesting: Rx, then coupled, then DbObject. After Parent comes a TerminationMode section.
 * Deserialize finds each section by name and skips any that are absent.
 */
#region
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;

#endregion

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbElecConnConfigurationRxTextFormatter
		:
			IDbObjectTextFormatter<DbElecConnConfigurationRx>
	{
		/// <summary>
		/// Supplies the ElectricalTerminationMode enum formatter on every call.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbElecConnConfigurationRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter implementation
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbElecConnConfigurationRx();
		}

		DbElecConnConfigurationRx IDbObjectFormatter<DbElecConnConfigurationRx>.CreateDbObject()
		{
			return new DbElecConnConfigurationRx();
		}
		#endregion

		#region IDbTextFormatter implementation
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbElecConnConfigurationRx();
		}

		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// The object must already be a DbElecConnConfigurationRx. Any other type goes to
			// Guard.Throw as an InvalidCastException that names the actual type.
			var connectorSetupObj = obj as DbElecConnConfigurationRx;
			if (connectorSetupObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnConfigurationRx", obj.GetType())));
			}
			// The parent here is the coupled configuration formatter, not the DbObject formatter.
			// It reads LineCoding and its own nested Parent section into the same instance.
			IDbTextFormatter connectorSetupParent = new DbElecConnConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
			AttributeReader.SerializerInfo serializerInfofield;
			// Looks only in this object's section. The inner Parent found by the coupled formatter
			// is searched for inside the section returned here.
			if (reader.FindSerializer("Parent", serializerInfo, out serializerInfofield))
			{
				connectorSetupParent.Deserialize(obj, reader, serializerInfofield, serializationConfiguration, polymorphicFormatter);
			}
			var enumElecTermModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalTerminationMode>();
			IDbTextFormatter listElecTermModeFormatter = new DbDataValidListTextFormatter<ElectricalTerminationMode>(m_primitiveFormatterFactory, enumElecTermModeFormatter);
			if (reader.FindSerializer("TerminationMode", serializerInfo, out serializerInfofield))
			{
				// The TerminationMode list is filled in place, because the property is never
				// reassigned.
				listElecTermModeFormatter.Deserialize(connectorSetupObj.TerminationMode, reader, serializerInfofield, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var connectorSetupObj = obj as DbElecConnConfigurationRx;
			if (connectorSetupObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbElecConnConfigurationRx", obj.GetType())));
			}
			IDbTextFormatter connectorSetupParent = new DbElecConnConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
			// The header carries the coupled formatter's version (1), so the nested layout can be
			// recognised when read back.
			writer.AddSerializerHeader("Parent", connectorSetupParent.Version);
			connectorSetupParent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			var enumElecTermModeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<ElectricalTerminationMode>();
			IDbTextFormatter listElecTermModeFormatter = new DbDataValidListTextFormatter<ElectricalTerminationMode>(m_primitiveFormatterFactory, enumElecTermModeFormatter);
			// Written after Parent's footer, so TerminationMode sits at the same level as Parent
			// and not inside it.
			writer.AddSerializerHeader("TerminationMode", listElecTermModeFormatter.Version);
			listElecTermModeFormatter.Serialize(connectorSetupObj.TerminationMode, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		/// <summary>
		/// Fixed at 1 and independent of the version the parent reports.
		/// </summary>
		public uint Version
		{ get { return 1U; } }
		#endregion
	}
}
