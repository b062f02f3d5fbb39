/*
 * Converts a DbDs1LoopcodeStatisticTx to and from a text attribute format made of named, versioned
 * sections. Serialize writes three sections: Parent, LoopcodeInjectionCurrentState and
 * LoopcodeCurrentStateProgressPercentage. Each one opens with a header carrying its formatter's
 * Version and closes with a footer. Deserialize looks up each section by the same name and runs
 * its formatter only when the section is found, so text that lacks a section leaves that part of
 * the object as it was. The parent part is handed to DbObjectTextFormatter, and the two own fields
 * use enum and double text primitives from the stored factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
	/// <summary>
	/// Database text formatter for DbDs1LoopcodeStatisticTx.
	/// This file has been automatically generated. Do not manually edit.
	/// </summary>
	public class DbDs1LoopcodeStatisticTxTextFormatter : IDbObjectTextFormatter<DbDs1LoopcodeStatisticTx>
	{
		/// <summary>
		/// Configuration constructor.
		/// </summary>
		public DbDs1LoopcodeStatisticTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			// Unlike the binary formatter, no object ID is taken here; the factory is the only
			// dependency.
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		#region IDbObjectFormatter interface
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbDs1LoopcodeStatisticTx();
		}

		DbDs1LoopcodeStatisticTx IDbObjectFormatter<DbDs1LoopcodeStatisticTx>.CreateDbObject()
		{
			return new DbDs1LoopcodeStatisticTx();
		}
		#endregion

		#region IDbTextFormatter interface
		/// <summary>
		/// Neither the reader nor serializerInfo is used. The object starts blank and Deserialize
		/// fills it.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
		{
			return new DbDs1LoopcodeStatisticTx();
		}

		/// <summary>
		/// serializerInfo marks the section belonging to this object, and each lookup below
		/// searches inside it for a child section by name.
		/// </summary>
		void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDs1LoopcodeStatisticTx dbObject = obj as DbDs1LoopcodeStatisticTx;
			if (null == dbObject)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1LoopcodeStatisticTx", obj.GetType())));
			}

			// This one variable receives each lookup result in turn. It is only read inside the if
			// block of a lookup that succeeded, so a value left over from an earlier lookup is
			// never used.
			AttributeReader.SerializerInfo loopcodeSerializerInfo;
			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// If the Parent section is absent, the inherited fields are left unchanged and no
			// error is raised.
			if (reader.FindSerializer("Parent", serializerInfo, out loopcodeSerializerInfo))
			{
				parentFormatter.Deserialize(obj, reader, loopcodeSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<LoopcodeInjectionState> loopcodeInjectionCurrentStateFormatterPrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeInjectionState>();
			IDbTextFormatter loopcodeInjectionCurrentStateFormatter = new DbDataTextFormatter<LoopcodeInjectionState>(m_primitiveFormatterFactory, loopcodeInjectionCurrentStateFormatterPrimitive);
			// These lookup names must match the header names written in Serialize exactly. A field
			// renamed in only one of the two methods would be skipped without error on reading.
			if (reader.FindSerializer("LoopcodeInjectionCurrentState", serializerInfo, out loopcodeSerializerInfo))
			{
				loopcodeInjectionCurrentStateFormatter.Deserialize(dbObject.LoopcodeInjectionCurrentState, reader, loopcodeSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<double> loopcodeCurrentStateProgressPercentageFormatterPrimitive = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
			IDbTextFormatter loopcodeCurrentStateProgressPercentageFormatter = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, loopcodeCurrentStateProgressPercentageFormatterPrimitive);
			// Read through the valid-range wrapper, the same wrapper Serialize uses to write this
			// field.
			if (reader.FindSerializer("LoopcodeCurrentStateProgressPercentage", serializerInfo, out loopcodeSerializerInfo))
			{
				loopcodeCurrentStateProgressPercentageFormatter.Deserialize(dbObject.LoopcodeCurrentStateProgressPercentage, reader, loopcodeSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}

		void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbDs1LoopcodeStatisticTx dbObject = obj as DbDs1LoopcodeStatisticTx;
			if (null == dbObject)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbDs1LoopcodeStatisticTx", obj.GetType())));
			}

			IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
			// Each header records the section formatter's Version next to its name. Every header
			// is closed by a footer after the section content, and that pairing must be kept for
			// each section added here.
			writer.AddSerializerHeader("Parent", parentFormatter.Version);
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<LoopcodeInjectionState> loopcodeInjectionCurrentStateFormatterPrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<LoopcodeInjectionState>();
			IDbTextFormatter loopcodeInjectionCurrentStateFormatter = new DbDataTextFormatter<LoopcodeInjectionState>(m_primitiveFormatterFactory, loopcodeInjectionCurrentStateFormatterPrimitive);
			// The state is written with the text enum formatter here, while the binary formatter
			// stores it as a byte enum.
			writer.AddSerializerHeader("LoopcodeInjectionCurrentState", loopcodeInjectionCurrentStateFormatter.Version);
			loopcodeInjectionCurrentStateFormatter.Serialize(dbObject.LoopcodeInjectionCurrentState, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
			IPrimitiveTextFormatter<double> loopcodeCurrentStateProgressPercentageFormatterPrimitive = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
			IDbTextFormatter loopcodeCurrentStateProgressPercentageFormatter = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, loopcodeCurrentStateProgressPercentageFormatterPrimitive);
			writer.AddSerializerHeader("LoopcodeCurrentStateProgressPercentage", loopcodeCurrentStateProgressPercentageFormatter.Version);
			loopcodeCurrentStateProgressPercentageFormatter.Serialize(dbObject.LoopcodeCurrentStateProgressPercentage, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}

	    /// <summary>
        /// Version.
        /// Please take care to increment this whenever the structure of the class changes.
        /// </summary>
        public uint Version
        {
            // Returns the constant 1. Formatters that embed this one can write it into their
            // section header, the way Serialize writes the Version of each of its own
            // sub-formatters.
            get { return 1; }
        }
		#endregion

		/// <summary>
		/// Shared by every sub-formatter built in Deserialize and Serialize.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
	}
}
