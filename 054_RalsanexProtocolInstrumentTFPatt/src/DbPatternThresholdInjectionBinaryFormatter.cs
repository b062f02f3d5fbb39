/*
 * Converts a DbPatternThresholdInjection to and from a binary stream, and builds the binary
 * commands that change its thresholds. Serialize writes the base threshold-injection fields
 * through DbBaseThresholdInjectionBinaryFormatter and then the Thresholds dictionary. Deserialize
 * reads them in that same order, because the stream carries no section names to find them by. The
 * object ID given at construction goes both to the base formatter and to each command writer.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
	public class DbPatternThresholdInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbPatternThresholdInjection> , IDbPatternThresholdInjectionCommand
	{
		/// <summary>
		/// Passed to the base formatter on every call and to each DbCommandBinaryWriter, which ties
		/// each command to this object.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
		
		
		public DbPatternThresholdInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			// Both arguments are checked for null before either is stored.
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}
		
		
		#region IDbObjectFormatter implementation
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbPatternThresholdInjection();
		}
		
		DbPatternThresholdInjection IDbObjectFormatter<DbPatternThresholdInjection>.CreateDbObject()
		{
			return new DbPatternThresholdInjection();
		}
		#endregion
		
		
		#region IDbBinaryFormatter implementation
		/// <summary>
		/// Reads nothing from the stream and returns a new, empty object; Deserialize fills it.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbPatternThresholdInjection();
		}
		
		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbObject = obj as DbPatternThresholdInjection;
			if(dbObject == null)
			{
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternThresholdInjection", obj.GetType())));
			}
			
			// The base formatter reads its part from the same reader into the same object before
			// Thresholds, so the base data must come first in the stream.
			IDbBinaryFormatter parent = new DbBaseThresholdInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			parent.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter Thresholds0_1 = new ThresholdContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter Thresholds0_0 = new DbDataContainerBinaryFormatter<ThresholdContainer>(m_primitiveFormatterFactory, Thresholds0_1);
			// Dictionary keys are PatternThreshold values carried as UInt32. Each value is a
			// DbData<ThresholdContainer>, handled by ThresholdContainerBinaryFormatter inside a
			// DbData container formatter.
			IPrimitiveBinaryFormatter<PatternThreshold> Thresholds0 = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<PatternThreshold>();
			IDbBinaryFormatter Thresholds = new DictionaryContainerBinaryFormatter<PatternThreshold, DbData<ThresholdContainer>>(m_primitiveFormatterFactory, Thresholds0, Thresholds0_0);
			// Fills the Thresholds dictionary the object already holds rather than replacing it.
			Thresholds.Deserialize(dbObject.Thresholds, reader, serializationConfiguration, polymorphicFormatter);
		}
		
		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbObject = obj as DbPatternThresholdInjection;
			if(dbObject == null)
			{
				Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPatternThresholdInjection", obj.GetType())));
			}
			
			IDbBinaryFormatter parent = new DbBaseThresholdInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// Written in the order Deserialize reads: base fields, then Thresholds. Reordering
			// either method on its own misaligns the stream.
			parent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			IDbBinaryFormatter Thresholds0_1 = new ThresholdContainerBinaryFormatter(m_primitiveFormatterFactory);
			IDbBinaryFormatter Thresholds0_0 = new DbDataContainerBinaryFormatter<ThresholdContainer>(m_primitiveFormatterFactory, Thresholds0_1);
			IPrimitiveBinaryFormatter<PatternThreshold> Thresholds0 = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<PatternThreshold>();
			IDbBinaryFormatter Thresholds = new DictionaryContainerBinaryFormatter<PatternThreshold, DbData<ThresholdContainer>>(m_primitiveFormatterFactory, Thresholds0, Thresholds0_0);
			Thresholds.Serialize(dbObject.Thresholds, writer, serializationConfiguration, polymorphicFormatter);
		}
		#endregion
		
		
		#region IDbPatternThresholdInjectionCommand implementation
		public ISerializedCommand CreateSetActiveThresholdUnitCommand(PatternThreshold thresholdId, ThresholdUnit thresholdUnitId)
		{
			// After the writer is set up for this object with 200, the payload is the threshold ID
			// as a UInt32 followed by the unit as one byte.
			var commandWriter = new DbCommandBinaryWriter (m_dbObjectID, 200);
			
			commandWriter.Write((UInt32)thresholdId);
			commandWriter.Write((byte)thresholdUnitId);
			
			// Only builds and returns the command; sending it is left to the caller.
			return commandWriter.Command;
		}
		
		public ISerializedCommand CreateSetThresholdValueOnActiveUnitCommand(PatternThreshold thresholdId, double thresholdValue)
		{
			// Same threshold-ID encoding as the unit command, followed by the value as a double.
			// The writer is built with 201 instead of 200.
			var commandWriter = new DbCommandBinaryWriter (m_dbObjectID, 201);
			
			commandWriter.Write((UInt32)thresholdId);
			commandWriter.Write(thresholdValue);
			
			return commandWriter.Command;
		}
		#endregion
	}
}
