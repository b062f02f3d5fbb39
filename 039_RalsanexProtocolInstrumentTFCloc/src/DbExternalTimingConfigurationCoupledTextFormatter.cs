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

		object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo) 
		{
			return new DbExternalTimingConfigurationCoupled();
		}

		/// <summary>
		/// Each section is located by name, so sections may appear in any order and a missing
		/// section leaves that setting at its current value.
		/// </summary>
		void IDbTextFormatter.Deserialize(
			object obj, 
			AttributeReader reader, 
			AttributeReader.SerializerInfo serializerInfo, 
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter)
		{
			AttributeReader.SerializerInfo subSerializerInfo;

			DbExternalTimingConfigurationCoupled _obj = obj as DbExternalTimingConfigurationCoupled;

			if (_obj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbExternalTimingConfigurationCoupled", obj.GetType())));
			}

			IDbTextFormatter formatter0;
			{
				formatter0 = new DbObjectTextFormatter(m_primitiveFormatterFactory);
    
				// The base object fields are stored under the "Parent" section written by
				// Serialize.
				if (reader.FindSerializer("Parent", serializerInfo, out subSerializerInfo)) 
				{
					formatter0.Deserialize(obj, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
				}
			}

			IPrimitiveTextFormatter<ClockFraming> primitive0 = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockFraming>();
			IDbTextFormatter formatter1 = new DbDataValidListTextFormatter<ClockFraming>(m_primitiveFormatterFactory, primitive0);
			// Section names must match the header names used in Serialize exactly, or the setting
			// is silently skipped on load.
			if (reader.FindSerializer("Framing", serializerInfo, out subSerializerInfo)) 
			{
				formatter1.Deserialize(_obj.Framing, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<ClockLineCoding> primitive1 = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockLineCoding>();
			IDbTextFormatter formatter2 = new DbDataValidListTextFormatter<ClockLineCoding>(m_primitiveFormatterFactory, primitive1);
			if (reader.FindSerializer("LineCoding", serializerInfo, out subSerializerInfo)) 
			{
				formatter2.Deserialize(_obj.LineCoding, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}

			IPrimitiveTextFormatter<ClockInterfaceType> primitive2 = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockInterfaceType>();
			IDbTextFormatter formatter3 = new DbDataValidListTextFormatter<ClockInterfaceType>(m_primitiveFormatterFactory, primitive2);
			if (reader.FindSerializer("InterfaceType", serializerInfo, out subSerializerInfo)) 
			{
				formatter3.Deserialize(_obj.InterfaceType, reader, subSerializerInfo, serializationConfiguration, polymorphicFormatter);
			}
		}
		/// <summary>
		/// Every section is wrapped in a header carrying its formatter's version and a footer;
		/// headers and footers must stay paired or later sections nest wrongly.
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

			IDbTextFormatter formatter0;
			{
				formatter0 = new DbObjectTextFormatter(m_primitiveFormatterFactory);
    
				// The "Parent" name is what Deserialize searches for to restore the base fields.
				writer.AddSerializerHeader("Parent", formatter0.Version);
				formatter0.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
				writer.AddSerializerFooter();
			}

			IPrimitiveTextFormatter<ClockFraming> primitive0 = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockFraming>();
			IDbTextFormatter formatter1 = new DbDataValidListTextFormatter<ClockFraming>(m_primitiveFormatterFactory, primitive0);
			writer.AddSerializerHeader("Framing", formatter1.Version);
			formatter1.Serialize(_obj.Framing, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<ClockLineCoding> primitive1 = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockLineCoding>();
			IDbTextFormatter formatter2 = new DbDataValidListTextFormatter<ClockLineCoding>(m_primitiveFormatterFactory, primitive1);
			writer.AddSerializerHeader("LineCoding", formatter2.Version);
			formatter2.Serialize(_obj.LineCoding, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<ClockInterfaceType> primitive2 = m_primitiveFormatterFactory.CreateEnumTextFormatter<ClockInterfaceType>();
			IDbTextFormatter formatter3 = new DbDataValidListTextFormatter<ClockInterfaceType>(m_primitiveFormatterFactory, primitive2);
			writer.AddSerializerHeader("InterfaceType", formatter3.Version);
			formatter3.Serialize(_obj.InterfaceType, writer, serializationConfiguration, polymorphicFormatter);
			writer.AddSerializerFooter();
		}
		/// <summary>
		/// Version of this text layout; constant at 1.
		/// </summary>
		public uint Version
		{
			get { return 1; }
		}
   #endregion
	}
}
