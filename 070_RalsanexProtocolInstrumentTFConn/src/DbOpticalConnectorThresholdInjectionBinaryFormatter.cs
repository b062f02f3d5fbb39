/*
 * Converts a DbOpticalConnectorThresholdInjection to and from the binary format, and also builds
 * the binary commands addressed to that object. Serialize and Deserialize first hand the base
 * fields to DbBaseThresholdInjectionBinaryFormatter. They then process the Thresholds dictionary,
 * whose keys are OpticalThreshold values written as UInt32 and whose values are
 * DbData<ThresholdContainer>. The binary stream has no section names, so both methods must build
 * the same formatter chain and go in the same order. The command methods start a
 * DbCommandBinaryWriter with the stored object ID and a command ID, then append a small payload.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnector {
	public class DbOpticalConnectorThresholdInjectionBinaryFormatter
		:
		IDbObjectBinaryFormatter<DbOpticalConnectorThresholdInjection>
		, IDbOpticalConnectorThresholdInjectionCommand {
		/// <summary>
		/// Used both by the parent formatter and as the target of every command built here.
		/// </summary>
		private readonly IDbObjectID                m_dbObjectID;
		private readonly IPrimitiveBinaryFormatterFactory  m_primitiveFormatterFactory;

		public DbOpticalConnectorThresholdInjectionBinaryFormatter ( IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID ) {
			// Both arguments are checked for null before either field is set.
			Guard.ThrowIfParamNull ( objectID, "objectID" );
			Guard.ThrowIfParamNull ( primitiveFormatterFactory, "primitiveFormatterFactory" );
			m_dbObjectID = objectID;
			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}


		#region IDbObjectFormatter Members

		IDbObject IDbObjectFormatter.CreateDbObject () {
			return new DbOpticalConnectorThresholdInjection ();
		}

		DbOpticalConnectorThresholdInjection IDbObjectFormatter<DbOpticalConnectorThresholdInjection>.CreateDbObject () {
			return new DbOpticalConnectorThresholdInjection ();
		}

		#endregion

		#region IDbBinaryFormatter Members

		/// <summary>
		/// The reader is not consulted; an empty instance is returned for Deserialize to fill.
		/// </summary>
		object IDbBinaryFormatter.CreateObject ( IDbBinaryReader reader ) {
			return new DbOpticalConnectorThresholdInjection ();
		}

		void IDbBinaryFormatter.Deserialize ( object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter ) {
			DbOpticalConnectorThresholdInjection dbObjectCasted = obj as DbOpticalConnectorThresholdInjection;
			if ( dbObjectCasted == null ) {
				Guard.Throw ( new InvalidCastException ( String.Format ( "Could not cast {0} into DbOpticalConnectorThresholdInjection", obj.GetType () ) ) );
			}
			// The base fields are read first because Serialize writes them first, and reading in
			// another order would misalign every later value.
			IDbBinaryFormatter dbParentFormatter = new DbBaseThresholdInjectionBinaryFormatter ( m_primitiveFormatterFactory, m_dbObjectID );
			dbParentFormatter.Deserialize ( obj, reader, serializationConfiguration, polymorphicFormatter );

			// The chain is built in layers. ThresholdContainer values are wrapped by the DbData
			// container formatter, and that is paired with an enum key formatter inside the
			// dictionary formatter.
			IDbBinaryFormatter dbThresholdContainerValueFormatter  = new ThresholdContainerBinaryFormatter ( m_primitiveFormatterFactory );
			IDbBinaryFormatter dbThresholdContainerDataFormatter = new DbDataContainerBinaryFormatter<ThresholdContainer> ( m_primitiveFormatterFactory, dbThresholdContainerValueFormatter );
			// Keys are read as UInt32 enums, matching the formatter Serialize uses.
			IPrimitiveBinaryFormatter<OpticalThreshold> opticalThresholdFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<OpticalThreshold>();
			IDbBinaryFormatter dbThresholdContainerFormatter = new DictionaryContainerBinaryFormatter<OpticalThreshold, DbData<ThresholdContainer>> ( m_primitiveFormatterFactory, opticalThresholdFormatter, dbThresholdContainerDataFormatter );
			// Thresholds is filled in place, since Deserialize returns nothing.
			dbThresholdContainerFormatter.Deserialize ( dbObjectCasted.Thresholds, reader, serializationConfiguration, polymorphicFormatter );
		}

		void IDbBinaryFormatter.Serialize ( object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter ) {
			DbOpticalConnectorThresholdInjection dbObjectCasted = obj as DbOpticalConnectorThresholdInjection;
			if ( dbObjectCasted == null ) {
				Guard.Throw ( new InvalidCastException ( String.Format ( "Could not cast {0} into DbOpticalConnectorThresholdInjection", obj.GetType () ) ) );
			}
			IDbBinaryFormatter dbParentFormatter = new DbBaseThresholdInjectionBinaryFormatter ( m_primitiveFormatterFactory, m_dbObjectID );
			// The base part leads the stream, followed directly by the Thresholds dictionary.
			dbParentFormatter.Serialize ( obj, writer, serializationConfiguration, polymorphicFormatter );

			IDbBinaryFormatter dbThresholdContainerValueFormatter = new ThresholdContainerBinaryFormatter ( m_primitiveFormatterFactory );
			IDbBinaryFormatter dbThresholdContainerDataFormatter = new DbDataContainerBinaryFormatter<ThresholdContainer> ( m_primitiveFormatterFactory, dbThresholdContainerValueFormatter );
			IPrimitiveBinaryFormatter<OpticalThreshold> opticalThresholdFormatter = m_primitiveFormatterFactory.CreateEnumUInt32BinaryFormatter<OpticalThreshold> ();
			IDbBinaryFormatter dbThresholdContainerFormatter = new DictionaryContainerBinaryFormatter<OpticalThreshold, DbData<ThresholdContainer>> ( m_primitiveFormatterFactory, opticalThresholdFormatter, dbThresholdContainerDataFormatter );
			dbThresholdContainerFormatter.Serialize ( dbObjectCasted.Thresholds, writer, serializationConfiguration, polymorphicFormatter );
		}

		#endregion

		#region IDbOpticalConnectorThresholdInjectionCommand Members

		/// <summary>
		/// The payload is the threshold ID as a UInt32 followed by the unit as a single Byte.
		/// </summary>
		public ISerializedCommand CreateSetActiveThresholdUnitCommand ( OpticalThreshold thresholdId, ThresholdUnit thresholdUnitId ) {
			DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter ( m_dbObjectID, (UInt32)DbCommandID.SetActiveThresholdUnit );

			commandWriter.Write ( (UInt32)thresholdId );
			commandWriter.Write ( (Byte)thresholdUnitId );

			return commandWriter.Command;
		}

		/// <summary>
		/// The command ID is the literal 201. The payload is the threshold ID as a UInt32 followed
		/// by the Double value.
		/// </summary>
		public ISerializedCommand CreateSetThresholdValueOnActiveUnitCommand ( OpticalThreshold thresholdId, Double thresholdValue ) {
			DbCommandBinaryWriter commandWriter = new DbCommandBinaryWriter ( m_dbObjectID, 201 );

			commandWriter.Write ( (UInt32)thresholdId );
			commandWriter.Write ( thresholdValue );

			return commandWriter.Command;
		}

		#endregion
	}
}
