/*
 * Converts a DbExpertModeInjection to and from a binary stream, and builds the binary commands
 * that change its two settings. Serialize and Deserialize first hand the object to the base
 * DbObjectBinaryFormatter. They then process AnalyzerStatus and then BaseCriteriaStatusMap, so
 * both methods must keep this field order for a written stream to read back correctly. The two
 * command methods use the object ID given to the constructor. Criteria is carried as a UInt32 both
 * in the map keys and in the criteria command.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
	public class DbExpertModeInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbExpertModeInjection>, IDbExpertModeInjectionCommand
	{
		/// <summary>
		/// The same object ID goes to the base formatter and to every command writer, so the
		/// commands target the object this formatter serializes.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
		/// <summary>
		/// Both arguments are checked for null here, so the later methods use them without checking
		/// again.
		/// </summary>
		public DbExpertModeInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		#region IDbObjectBinaryFormatter<DbExpertModeInjection> Members

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbExpertModeInjection();
		}

		DbExpertModeInjection IDbObjectFormatter<DbExpertModeInjection>.CreateDbObject()
		{
			return new DbExpertModeInjection();
		}

		/// <summary>
		/// The reader is not consulted; an empty object is returned for Deserialize to fill.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbExpertModeInjection();

		}

		/// <summary>
		/// Fields are read one after another with no names, so the order here must mirror Serialize
		/// exactly. A new field has to be added at the same position in both methods.
		/// </summary>
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var tempObj = obj as DbExpertModeInjection;
			if (tempObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbExpertModeInjection", obj.GetType())));
			}
			// The base object's own data comes first in the stream, before any field of this type.
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

			{
				var primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
				IDbBinaryFormatter dbFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				// The existing member is passed in and filled from the reader, since the formatter
				// returns nothing.
				dbFormatter.Deserialize(tempObj.AnalyzerStatus, reader, serializationConfiguration, polymorphicFormatter);
			}

			{
				var primitiveKeyFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Criteria>();
				var primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
				IDbBinaryFormatter dataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				// Keys use the UInt32 enum formatter and values use the same boolean DbData
				// formatter as AnalyzerStatus. The container formatter applies the two to each
				// entry.
				IDbBinaryFormatter dbFormatter = new DictionaryContainerBinaryFormatter<Criteria, DbData<bool>>(m_primitiveFormatterFactory, primitiveKeyFormatter, dataFormatter);
				dbFormatter.Deserialize(tempObj.BaseCriteriaStatusMap, reader, serializationConfiguration, polymorphicFormatter);
			}

		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var tempObj = obj as DbExpertModeInjection;
			if (tempObj == null)
			{
				Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbExpertModeInjection", obj.GetType())));
			}
			IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// Writing the base part first keeps the layout that Deserialize expects.
			parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

			{
				var primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
				IDbBinaryFormatter dbFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				dbFormatter.Serialize(tempObj.AnalyzerStatus, writer, serializationConfiguration, polymorphicFormatter);
			}

			{
				var primitiveKeyFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<Criteria>();
				var primitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
				IDbBinaryFormatter dataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, primitiveFormatter);
				IDbBinaryFormatter dbFormatter = new DictionaryContainerBinaryFormatter<Criteria, DbData<bool>>(m_primitiveFormatterFactory, primitiveKeyFormatter, dataFormatter);
				dbFormatter.Serialize(tempObj.BaseCriteriaStatusMap, writer, serializationConfiguration, polymorphicFormatter);
			}

		}
		#endregion

		#region IDbExpertModeInjectionCommand Members

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateAnalyzerStatusCommand(bool analyzerStatus)
		{
			// The second argument differs between the two commands, 200 here and 201 below, and is
			// what tells the two commands apart.
			var result = new DbCommandBinaryWriter(m_dbObjectID, 200);
			result.Write(analyzerStatus);
			return result.Command;
		}

		public Ralsanex.Protocol.Instrument.Framework.Database.ISerializedCommand CreateSetCriteriaStatusCommand(Criteria criteria, bool status)
		{
			var result = new DbCommandBinaryWriter(m_dbObjectID, 201);
			// The cast writes the criteria in the same UInt32 form used for the map keys. For
			// example, a Criteria with underlying value 3 and status true gives a payload of 3 as
			// a UInt32, then true.
			result.Write((System.UInt32)criteria);
			result.Write(status);
			return result.Command;
		}

		#endregion
	}
}
