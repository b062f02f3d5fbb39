/*
 * Converts a receive-side AUI lane-controller frequency-injection database object to and from
 * binary and builds single-field update commands for it. A control class turns property sets into
 * those commands. Deserialize and Serialize both run the base injection formatter over the object
 * first, then handle the above-threshold and below-threshold offsets as double data items. The two
 * methods must keep this same order so that stored data reads back. The control creates its own
 * formatter from the object's id and sends each command through the commander held by its base
 * class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Framework.Logger;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.Framework.Logger;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Binary formatter for <see cref="DbAuiLaneControllerFrequencyInjectionRx"/> database object.
	/// </summary>
	public class DbAuiLaneControllerFrequencyInjectionRxBinaryFormatter : IDbObjectBinaryFormatter<DbAuiLaneControllerFrequencyInjectionRx>, IDbAuiLaneControllerFrequencyInjectionRxCommand
	{
		/// <summary>
		/// Written into every command and passed to the base injection formatter, so commands and
		/// serialized data refer to the same object.
		/// </summary>
		private readonly IDbObjectID m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

		public DbAuiLaneControllerFrequencyInjectionRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
		{
			Guard.ThrowIfParamNull(objectID, "objectID");
			Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
			
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Does not apply to DbObject since the object is constructed just bellow.")]
		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbAuiLaneControllerFrequencyInjectionRx();
		}

		DbAuiLaneControllerFrequencyInjectionRx IDbObjectFormatter<DbAuiLaneControllerFrequencyInjectionRx>.CreateDbObject()
		{
			return new DbAuiLaneControllerFrequencyInjectionRx();
		}

		/// <summary>
		/// The reader is not used here; the new object is empty and its fields come only from
		/// Deserialize.
		/// </summary>
		object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
		{
			return new DbAuiLaneControllerFrequencyInjectionRx();
		}

		void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			// An object of the wrong type goes to Guard.Throw with an InvalidCastException naming
			// its actual type.
			var dbObj = obj as DbAuiLaneControllerFrequencyInjectionRx;
			if (dbObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyInjectionRx", obj.GetType())));
			}
			// Base injection fields come first in the stream, so the layout is base data, then the
			// above offset, then the below offset.
			IDbBinaryFormatter dbBaseInjectionFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			dbBaseInjectionFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<double> primitiveDoubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
			// One double data formatter serves both offsets.
			IDbBinaryFormatter dbDataTupleBinaryFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, primitiveDoubleFormatter);
			// Must stay in the order Serialize writes: above, then below.
			dbDataTupleBinaryFormatter.Deserialize(dbObj.FrequencyOffsetAboveThreshold, reader, serializationConfiguration, polymorphicFormatter);
			dbDataTupleBinaryFormatter.Deserialize(dbObj.FrequencyOffsetBelowThreshold, reader, serializationConfiguration, polymorphicFormatter);
		}

		void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
		{
			var dbObj = obj as DbAuiLaneControllerFrequencyInjectionRx;
			if (dbObj == null)
			{
				Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyInjectionRx", obj.GetType())));
			}		 
			IDbBinaryFormatter dbBaseInjectionFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
			// Writes the base part before the offsets to match the read order in Deserialize.
			dbBaseInjectionFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			IPrimitiveBinaryFormatter<double> primitiveDoubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
			IDbBinaryFormatter dbDataTupleBinaryFormatter = new DbDataBinaryFormatter<double>(m_primitiveFormatterFactory, primitiveDoubleFormatter);
			dbDataTupleBinaryFormatter.Serialize(dbObj.FrequencyOffsetAboveThreshold, writer, serializationConfiguration, polymorphicFormatter);
			dbDataTupleBinaryFormatter.Serialize(dbObj.FrequencyOffsetBelowThreshold, writer, serializationConfiguration, polymorphicFormatter);
		}

		public ISerializedCommand CreateFrequencyOffsetAboveThresholdCommand(double frequencyOffsetAboveThreshold)
		{
			// Codes 200u and 201u tell the two commands apart, and the double is written after the
			// code.
			var commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 200u);			
			commandWriter.Write(frequencyOffsetAboveThreshold);
			return commandWriter.Command;
		}

		public ISerializedCommand CreateFrequencyOffsetBelowThresholdCommand(double frequencyOffsetBelowThreshold)
		{
			// Differs from the above-threshold command only in its code.
			var commandWriter = new DbCommandBinaryWriter(m_dbObjectID, 201u);	
			commandWriter.Write(frequencyOffsetBelowThreshold);
			return commandWriter.Command;
		}
	}

	public class DbAuiLaneControllerFrequencyInjectionRxCtrl : DbBaseInjectionCtrl, IDbAuiLaneControllerFrequencyInjectionRxCtrl
	{
		private readonly IDbAuiLaneControllerFrequencyInjectionRxCommand m_commandFactory;
		public DbAuiLaneControllerFrequencyInjectionRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID) : base(dbCommander, dbObjectID)
		{
			// The formatter serves here only as the command factory and is given the same object
			// id as the base control.
			m_commandFactory = new DbAuiLaneControllerFrequencyInjectionRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
		}

		/// <summary>
		/// Write-only: each set turns the value into a command and sends it at once; no copy is
		/// kept, so there is nothing to read back.
		/// </summary>
		double IDbAuiLaneControllerFrequencyInjectionRxCtrl.FrequencyOffsetAboveThreshold
		{
			set
			{
				ISerializedCommand cmd = m_commandFactory.CreateFrequencyOffsetAboveThresholdCommand(value);
				m_dbCommander.SendCommand(cmd);
			}
		}

		/// <summary>
		/// Works the same as the above-threshold setter but sends the 201u command.
		/// </summary>
		double IDbAuiLaneControllerFrequencyInjectionRxCtrl.FrequencyOffsetBelowThreshold
		{
			set
			{
				ISerializedCommand cmd = m_commandFactory.CreateFrequencyOffsetBelowThresholdCommand(value);
				m_dbCommander.SendCommand(cmd);
			}
		}
	}
}
