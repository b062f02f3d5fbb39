/*
 * Converts a DbExternalTimingConfigurationCoupled to and from a text form made of named sections.
 * Serialize writes four sections: Parent for the base object fields, then Framing, LineCoding and
 * InterfaceType. Each section is wrapped in a header carrying its name and its formatter's
 * version, and is closed by a footer. Deserialize looks up each section by name in the given
 * serializer info and skips any that is absent, leaving that part of the object as constructed.
 * The three lists use a DbDataValidListTextFormatter with an enum text formatter for their items.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;

namespace Ralsanex.Protocol.Instrument.TFClockSync
{
	/// <summary>
	/// DbExternalTimingConfigurationCoupledTextFormatter
	/// </summary>
	public class DbExternalTimingConfigurationCoupledTextFormatter : IDbObjectTextFormatter<DbExternalTimingConfigurationCoupled>
	{
		/// <summary>
		/// Source of the base and enum primitive text formatters; new ones are requested on every
		/// call.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbExternalTimingConfigurationCoupledTextFormatter(
			IPrimitiveTextFormatterFactory primitiveFormatterFactory)
		{
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory"); 

			m_primitiveFormatterFactory = primitiveFormatterFactory; 
		}
  
		#region IDbObjectTextFormatter Members

		IDbObject IDbObjectFormatter.CreateDbObject() 
		{
			return new DbExternalTimingConfigurationCoupled();
		}
		DbExternalTimingConfigurationCoupled IDbObjectFormatter<DbExternalTimingConfigurationCoupled>.CreateDbObject() 
		{
			return new DbExternalTimingConfigurationCoupled();
		}

		/// <summary>
		/// The reader and serializer info are ignored; Deserialize fills the empty instance
		/// afterwards.
		/// </summary>
		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo) 
		{
			return new DbExternalTimingConfigurationCoupled();
		}

		void IDbTextFormatter.Deserialize(
			object obj, 
			AttributeReader reader, 
			AttributeReader.SerializerInfo serializerInfo, 
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			// Reused as the out value of each FindSerializer lookup, so it holds only the section
			// found by the latest call.
			AttributeReader.SerializerInfo subSerializerInfo;

			DbExternalTimingConfigurationCoupled _obj = obj as DbExternalTimingConfigurationCoupled;

			if (_obj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingConfigurationCoupled", obj.GetType())));
			}

			IDbTextFormatter parentFormatter;
			{
				parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
    
				// When there is no Parent section, the base fields keep their constructed values
				// and the lists are still read.
				if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo)) 
				{
					parentFormatter.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
				}
			}

			// Each lookup starts from the same serializerInfo, not from the previous section.
			IPrimitiveTextFormatter<ClockFraming> framingPrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockFraming>();
			IDbTextFormatter framingFormatter = new DbDataValidListTextFormatter<ClockFraming>(m_primitiveFormatterFactory, framingPrimitive);
			if (reader.FindSerializer("Framing", serializerInfo, out subSerializerInfo)) 
			{
				// The result is not assigned back, so the list already held by Framing is filled
				// in place.
				framingFormatter.Deserialize(_obj.Framing, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<ClockLineCoding> lineCodingPrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockLineCoding>();
			IDbTextFormatter lineCodingFormatter = new DbDataValidListTextFormatter<ClockLineCoding>(m_primitiveFormatterFactory, lineCodingPrimitive);
			if (reader.FindSerializer("LineCoding", serializerInfo, out subSerializerInfo)) 
			{
				lineCodingFormatter.Deserialize(_obj.LineCoding, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<ClockInterfaceType> interfaceTypePrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockInterfaceType>();
			IDbTextFormatter interfaceTypeFormatter = new DbDataValidListTextFormatter<ClockInterfaceType>(m_primitiveFormatterFactory, interfaceTypePrimitive);
			if (reader.FindSerializer("InterfaceType", serializerInfo, out subSerializerInfo)) 
			{
				interfaceTypeFormatter.Deserialize(_obj.InterfaceType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}
		/// <summary>
		/// Unlike the binary form, every section is named here, so Deserialize finds sections by
		/// name rather than by position.
		/// </summary>
		void IDbTextFormatter.Serialize(
			object obj, 
			AttributeWriter writer, 
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			DbExternalTimingConfigurationCoupled _obj = obj as DbExternalTimingConfigurationCoupled;

			if (_obj == null) 
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingConfigurationCoupled", obj.GetType())));
			}

			IDbTextFormatter parentFormatter;
			{
				parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
    
				// Header, content and footer always come as a triple, so each section's data sits
				// between its own header and footer.
				writer.AddSerializerHeader("Parent", parentFormatter.Version);
				parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
				writer.AddSerializerFooter();
			}

			IPrimitiveTextFormatter<ClockFraming> framingPrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockFraming>();
			IDbTextFormatter framingFormatter = new DbDataValidListTextFormatter<ClockFraming>(m_primitiveFormatterFactory, framingPrimitive);
			// The version written is that of the list formatter, not of this class.
			writer.AddSerializerHeader("Framing", framingFormatter.Version);
			framingFormatter.Serialize(_obj.Framing, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<ClockLineCoding> lineCodingPrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockLineCoding>();
			IDbTextFormatter lineCodingFormatter = new DbDataValidListTextFormatter<ClockLineCoding>(m_primitiveFormatterFactory, lineCodingPrimitive);
			writer.AddSerializerHeader("LineCoding", lineCodingFormatter.Version);
			lineCodingFormatter.Serialize(_obj.LineCoding, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<ClockInterfaceType> interfaceTypePrimitive = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockInterfaceType>();
			IDbTextFormatter interfaceTypeFormatter = new DbDataValidListTextFormatter<ClockInterfaceType>(m_primitiveFormatterFactory, interfaceTypePrimitive);
			writer.AddSerializerHeader("InterfaceType", interfaceTypeFormatter.Version);
			interfaceTypeFormatter.Serialize(_obj.InterfaceType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		/// <summary>
		/// Fixed at 1 and reported as the version of this format, in the same way the headers
		/// written in Serialize record the Version of each sub-formatter.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}
   #endregion
	}
}
