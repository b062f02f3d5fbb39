/*
 * Converts a DbSonetSdhSetup to and from a binary stream by handing each part to a smaller
 * formatter. Serialize and Deserialize walk the same fixed sequence: the base object data under
 * the injected object ID, then Rate, Mapping, Ho and Lo as byte-encoded enums, then the Ho and Lo
 * position containers. The two methods share only the injected factory and object ID, and every
 * call builds its own sub-formatters. The order of sections is the binary layout, so any change to
 * one method must be repeated in the other or written data will no longer read back.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
	/// <summary>
	/// Keeps no state between calls beyond its two readonly dependencies.
	/// </summary>
	public class DbSonetSdhSetupBinaryFormatter : IDbObjectBinaryFormatter<DbSonetSdhSetup>
	{
		/// <summary>
		/// Handed to DbObjectBinaryFormatter so that the base-object section is read and written
		/// under this ID.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public DbSonetSdhSetupBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			// Both arguments must be non-null, and Guard throws before either field is assigned.
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// The non-generic and generic CreateDbObject both return a new, empty setup that
		/// Deserialize can fill.
		/// </summary>
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbSonetSdhSetup();
		}

		DbSonetSdhSetup IDbObjectFormatter<DbSonetSdhSetup>.CreateDbObject()
		{
			return new DbSonetSdhSetup();
		}

		/// <summary>
		/// The reader is not consulted here, because the returned instance is populated later by
		/// Deserialize.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbSonetSdhSetup();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbSonetSdhSetup typedObj = obj as DbSonetSdhSetup;
			// The `as` cast accepts DbSonetSdhSetup and its subtypes, and any other type is
			// rejected through Guard.Throw.
			if (typedObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSonetSdhSetup", obj.GetType())));
			}
			//Object
			IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The base object section comes first and is read into obj itself, matching the first
			// write in Serialize.
			dbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			//Rate
			IPrimitiveBinaryFormatter<RateType> rateTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RateType>();
			IDbBinaryFormatter rateBinaryFormatter = new DbDataBinaryFormatter<RateType>(m_primitiveFormatterFactory, rateTypeBinaryFormatter);
			// Rate is read into the existing typedObj.Rate instance rather than replacing it, so
			// the setup's members must already exist before this runs.
			rateBinaryFormatter.Deserialize(typedObj.Rate, reader, serializationConfiguration, polymorphicFormatter);
			
			//Mapping
			IPrimitiveBinaryFormatter<SonetSdhMapping> sonetSdhMappingBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SonetSdhMapping>();
			// Mapping goes through DbDataValidListBinaryFormatter instead of
			// DbDataBinaryFormatter, and it still uses a byte-enum primitive formatter.
			IDbBinaryFormatter mappingBinaryFormatter = new DbDataValidListBinaryFormatter<SonetSdhMapping>(m_primitiveFormatterFactory, sonetSdhMappingBinaryFormatter);
			mappingBinaryFormatter.Deserialize(typedObj.Mapping, reader, serializationConfiguration, polymorphicFormatter);
			
			//Ho
			IPrimitiveBinaryFormatter<HoType> hoTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<HoType>();
			IDbBinaryFormatter hoBinaryFormatter = new DbDataBinaryFormatter<HoType>(m_primitiveFormatterFactory, hoTypeBinaryFormatter);
			// Ho and Lo follow the same pattern as Rate, with each value held as a single-byte
			// enum.
			hoBinaryFormatter.Deserialize(typedObj.Ho, reader, serializationConfiguration, polymorphicFormatter);

			//Lo
			IPrimitiveBinaryFormatter<LoType> loTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoType>();
			IDbBinaryFormatter loBinaryFormatter = new DbDataBinaryFormatter<LoType>(m_primitiveFormatterFactory, loTypeBinaryFormatter);
			loBinaryFormatter.Deserialize(typedObj.Lo, reader, serializationConfiguration, polymorphicFormatter);

			//HoPosition
			IDbBinaryFormatter hoPositionBinaryFormatter = new TFSonetSdhHoPositionContainerBinaryFormatter(m_primitiveFormatterFactory);
			// Each position container wraps a type-specific formatter inside the generic
			// DbDataContainerBinaryFormatter, which receives the inner formatter to use for the
			// container's contents.
			IDbBinaryFormatter hoPositionContainerBinaryFormatter = new DbDataContainerBinaryFormatter<TFSonetSdhHoPositionContainer>(m_primitiveFormatterFactory, hoPositionBinaryFormatter);
			hoPositionContainerBinaryFormatter.Deserialize(typedObj.HoPosition, reader, serializationConfiguration, polymorphicFormatter);
		
			//LoPosition
			IDbBinaryFormatter loPositionBinaryFormatter = new TFSonetSdhLoPositionContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter loPositionContainerBinaryFormatter = new DbDataContainerBinaryFormatter<TFSonetSdhLoPositionContainer>(m_primitiveFormatterFactory, loPositionBinaryFormatter);
			// LoPosition is the last section read, which mirrors the last write in Serialize.
			loPositionContainerBinaryFormatter.Deserialize(typedObj.LoPosition, reader, serializationConfiguration, polymorphicFormatter);
		
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			DbSonetSdhSetup typedObj = obj as DbSonetSdhSetup;
			if (typedObj == null)
			{
				// The check is the same as in Deserialize, so a wrong type fails before anything
				// is written.
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSonetSdhSetup", obj.GetType())));
			}
			
			//Object
			IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// The base object is written first, so the reader's first step consumes the same
			// bytes.
			dbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			//Rate
			IPrimitiveBinaryFormatter<RateType> rateTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RateType>();
			IDbBinaryFormatter rateBinaryFormatter = new DbDataBinaryFormatter<RateType>(m_primitiveFormatterFactory, rateTypeBinaryFormatter);
			// Rate, Mapping, Ho and Lo are written with formatters built exactly as on the read
			// side, because a different primitive formatter here would change the byte width or
			// layout.
			rateBinaryFormatter.Serialize(typedObj.Rate, writer, serializationConfiguration, polymorphicFormatter);
			//Mapping
			IPrimitiveBinaryFormatter<SonetSdhMapping> sonetSdhMappingBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<SonetSdhMapping>();
			IDbBinaryFormatter mappingBinaryFormatter = new DbDataValidListBinaryFormatter<SonetSdhMapping>(m_primitiveFormatterFactory, sonetSdhMappingBinaryFormatter);
			mappingBinaryFormatter.Serialize(typedObj.Mapping, writer, serializationConfiguration, polymorphicFormatter);
			//Ho
			IPrimitiveBinaryFormatter<HoType> hoTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<HoType>();
			IDbBinaryFormatter hoBinaryFormatter = new DbDataBinaryFormatter<HoType>(m_primitiveFormatterFactory, hoTypeBinaryFormatter);
			hoBinaryFormatter.Serialize(typedObj.Ho, writer, serializationConfiguration, polymorphicFormatter);
			//Lo
			IPrimitiveBinaryFormatter<LoType> loTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<LoType>();
			IDbBinaryFormatter loBinaryFormatter = new DbDataBinaryFormatter<LoType>(m_primitiveFormatterFactory, loTypeBinaryFormatter);
			loBinaryFormatter.Serialize(typedObj.Lo, writer, serializationConfiguration, polymorphicFormatter);

			//HoPosition
			IDbBinaryFormatter hoPositionBinaryFormatter = new TFSonetSdhHoPositionContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter hoPositionContainerBinaryFormatter = new DbDataContainerBinaryFormatter<TFSonetSdhHoPositionContainer>(m_primitiveFormatterFactory, hoPositionBinaryFormatter);
			// The position containers come after the four enum-based sections, in the same
			// Ho-then-Lo order that Deserialize expects.
			hoPositionContainerBinaryFormatter.Serialize(typedObj.HoPosition, writer, serializationConfiguration, polymorphicFormatter);
			
			//LoPosition
			IDbBinaryFormatter loPositionBinaryFormatter = new TFSonetSdhLoPositionContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter loPositionContainerBinaryFormatter = new DbDataContainerBinaryFormatter<TFSonetSdhLoPositionContainer>(m_primitiveFormatterFactory, loPositionBinaryFormatter);
			// This is the final write, and it matches the final read of LoPosition in Deserialize.
			loPositionContainerBinaryFormatter.Serialize(typedObj.LoPosition, writer, serializationConfiguration, polymorphicFormatter);
		}
	}
}
