/*
 * Converts a DbMdioControlBulkStatistic to and from the attribute-based text format, using named
 * sections. Serialize writes a "Parent" section, which DbBaseStatisticTextFormatter fills from the
 * same object, and then an "MdioData" section holding the MdioData container as a list of 16-bit
 * values. Each section is framed by a header carrying the inner formatter's Version and by a
 * footer. Deserialize looks each section up by name and fills the existing object, so both
 * directions depend on the same section names and the same nested formatter chain.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using System;
using System.Collections.Generic;
namespace Ralsanex.Protocol.Instrument.TFConnector
{
	public class DbMdioControlBulkStatisticTextFormatter : IDbObjectTextFormatter<DbMdioControlBulkStatistic>, IDbObjectTextFormatter, IDbTextFormatter, IDbObjectFormatter, IDbObjectFormatter<DbMdioControlBulkStatistic>
	{
		/// <summary>
		/// Used by every nested formatter that Serialize and Deserialize build; those formatters
		/// are created fresh on each call, not cached.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbMdioControlBulkStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			this.m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		/// <summary>
		/// All three create methods return a new statistic; CreateObject ignores the reader, so
		/// field values arrive only through Deserialize.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbMdioControlBulkStatistic();
		}
		DbMdioControlBulkStatistic IDbObjectFormatter<DbMdioControlBulkStatistic>.CreateDbObject()
		{
			return new DbMdioControlBulkStatistic();
		}
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbMdioControlBulkStatistic();
		}
		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// The typed reference is needed only to reach MdioData; the base part is deserialized
			// through the untyped obj.
			DbMdioControlBulkStatistic dbMdioControlBulkStatistic = obj as DbMdioControlBulkStatistic;
			if (dbMdioControlBulkStatistic == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlBulkStatistic", obj.GetType())));
			}
			AttributeReader.SerializerInfo serializerInfo2;
			IDbTextFormatter dbTextFormatter = new Framework.Database.DbBaseStatisticTextFormatter(this.m_primitiveFormatterFactory);
			// If the "Parent" section is absent it is skipped, and the base fields keep the values
			// the object already had. serializerInfo2 is reused as the out slot for both lookups.
			if (reader.FindSerializer("Parent", serializerInfo, out serializerInfo2))
			{
				dbTextFormatter.Deserialize(obj, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
			}
			IPrimitiveTextFormatter<ushort> primitiveTextFormatter = this.m_primitiveFormatterFactory.CreateUInt16TextFormatter();
			IDbTextFormatter dbTextFormatter2 = new ListTextFormatter<ushort>(this.m_primitiveFormatterFactory, primitiveTextFormatter);
			// MdioData is a data container around List<ushort>: the container formatter passes its
			// payload to the list formatter, which uses the UInt16 formatter for each element.
			IDbTextFormatter dbTextFormatter3 = new DbDataContainerTextFormatter<List<ushort>>(this.m_primitiveFormatterFactory, dbTextFormatter2);
			if (reader.FindSerializer("MdioData", serializerInfo, out serializerInfo2))
			{
				// Fills the object's existing MdioData container in place instead of assigning a
				// new one; if the section is missing, the container stays as it was created.
				dbTextFormatter3.Deserialize(dbMdioControlBulkStatistic.MdioData, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
			}
		}
		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbMdioControlBulkStatistic dbMdioControlBulkStatistic = obj as DbMdioControlBulkStatistic;
			if (dbMdioControlBulkStatistic == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbMdioControlBulkStatistic", obj.GetType())));
			}
			IDbTextFormatter dbTextFormatter = new Framework.Database.DbBaseStatisticTextFormatter(this.m_primitiveFormatterFactory);
			// Every section needs a header, a body and a footer in that order; the header records
			// the Version of the formatter that writes the body.
			writer.AddSerializerHeader("Parent", dbTextFormatter.Version);
			dbTextFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			IPrimitiveTextFormatter<ushort> primitiveTextFormatter = this.m_primitiveFormatterFactory.CreateUInt16TextFormatter();
			IDbTextFormatter dbTextFormatter2 = new ListTextFormatter<ushort>(this.m_primitiveFormatterFactory, primitiveTextFormatter);
			IDbTextFormatter dbTextFormatter3 = new DbDataContainerTextFormatter<List<ushort>>(this.m_primitiveFormatterFactory, dbTextFormatter2);
			writer.AddSerializerHeader("MdioData", dbTextFormatter3.Version);
			// The MdioData section comes after Parent and uses the same three-level formatter
			// chain that Deserialize builds.
			dbTextFormatter3.Serialize(dbMdioControlBulkStatistic.MdioData, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		public uint Version
		{
			get
			{
				// The version of this formatter's own layout, which an outer formatter writes into
				// the header wrapping this object.
				return 1u;
			}
		}
	}
}
