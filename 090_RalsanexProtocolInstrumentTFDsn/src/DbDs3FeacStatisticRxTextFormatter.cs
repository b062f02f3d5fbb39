/*
 * Converts a DbDs3FeacStatisticRx to and from the attribute-based text format, with one named
 * section per stored value. Serialize first writes a Parent section through DbObjectTextFormatter
 * for the base object data. It then wraps each property in a header that carries its section name
 * and formatter version, closed by a footer. Deserialize looks each section up by the same name
 * and fills only the properties whose section it finds, so the names used in the two methods must
 * stay identical. The primitive formatter factory given to the constructor is the only state
 * shared between calls, and each call builds its per-type formatters from it.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{

	public class DbDs3FeacStatisticRxTextFormatter : IDbObjectTextFormatter<DbDs3FeacStatisticRx>
	{
		/// <summary>
		/// Source of the enum and boolean primitive formatters; it is also handed to each
		/// DbObjectTextFormatter and DbDataTextFormatter built here.
		/// </summary>
		private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

		public DbDs3FeacStatisticRxTextFormatter( IPrimitiveTextFormatterFactory primitiveFormatterFactory )
		{
			// Checked once here so that Serialize and Deserialize can use the factory without
			// testing it again.
			Guard.ThrowIfParamNull( primitiveFormatterFactory, "primitiveFormatterFactory" );

			m_primitiveFormatterFactory = primitiveFormatterFactory;
		}

		/// <summary>
		/// Constant 1, of the same kind as the Version values that Serialize passes to
		/// AddSerializerHeader for the Parent and field sections.
		/// </summary>
		public uint Version { get { return (uint)1; } }

		IDbObject IDbObjectFormatter.CreateDbObject()
		{
			return new DbDs3FeacStatisticRx();
		}

		DbDs3FeacStatisticRx IDbObjectFormatter<DbDs3FeacStatisticRx>.CreateDbObject()
		{
			return new DbDs3FeacStatisticRx();
		}

		/// <summary>
		/// Ignores the reader and the section info and returns an empty object; the stored values
		/// are filled in by Deserialize, not here.
		/// </summary>
		object IDbTextFormatter.CreateObject( AttributeReader reader,
											  AttributeReader.SerializerInfo serializerInfo )
		{
			return new DbDs3FeacStatisticRx();
		}

		void IDbTextFormatter.Deserialize( object obj,
										   AttributeReader reader,
										   AttributeReader.SerializerInfo serializerInfo,
										   IDbSerializationConfiguration serializationConfiguration,
										   IPolymorphicFormatter polymorphicFormatter )
		{
			// Deserialize receives an untyped object; anything other than a DbDs3FeacStatisticRx
			// is reported as an InvalidCastException through Guard.Throw.
			var thisObj = obj as DbDs3FeacStatisticRx;
			if( thisObj == null )
			{
				Guard.Throw( new InvalidCastException(
					string.Format( "Could not cast {0} into DbDs3FeacStatisticRx", obj.GetType() ) ) );
			}

			IDbTextFormatter dbObjectTextFormatter = new DbObjectTextFormatter( m_primitiveFormatterFactory );
			AttributeReader.SerializerInfo info;
			// Base object data lives in the Parent section and is read by the generic
			// DbObjectTextFormatter; if that section is absent, the base data stays as created.
			if( reader.FindSerializer( "Parent", serializerInfo, out info ) )
			{
				dbObjectTextFormatter.Deserialize( obj, reader, info, serializationConfiguration, polymorphicFormatter );
			}

			IPrimitiveTextFormatter<Ds3FeacAlarmType> ds3FeacAlarmTypeTextFormatter =
				m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacAlarmType>();
			// One enum formatter serves both Alarm and PreviousAlarm because both hold a
			// Ds3FeacAlarmType.
			IDbTextFormatter ds3FeacAlarmTypeFormatter = new DbDataTextFormatter<Ds3FeacAlarmType>(
				m_primitiveFormatterFactory, ds3FeacAlarmTypeTextFormatter );
			// Each lookup overwrites info, so the result is used before the next search; a missing
			// section leaves the property as it was.
			if( reader.FindSerializer( "Alarm", serializerInfo, out info ) )
			{
				ds3FeacAlarmTypeFormatter.Deserialize(
					thisObj.Alarm, reader, info, serializationConfiguration, polymorphicFormatter );
			}
			if( reader.FindSerializer( "PreviousAlarm", serializerInfo, out info ) )
			{
				ds3FeacAlarmTypeFormatter.Deserialize(
					thisObj.PreviousAlarm, reader, info, serializationConfiguration, polymorphicFormatter );
			}

			IPrimitiveTextFormatter<Ds3FeacControlLoopbackCmd> ds3FeacControlLoopbackCmdTextFormatter =
				m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacControlLoopbackCmd>();
			// Current and previous control loopback commands share this formatter; the names
			// searched must match those written in Serialize.
			IDbTextFormatter ds3FeacControlLoopbackCmdFormatter = new DbDataTextFormatter<Ds3FeacControlLoopbackCmd>(
				m_primitiveFormatterFactory, ds3FeacControlLoopbackCmdTextFormatter );
			if( reader.FindSerializer( "CurrentControlLoopbackCmd", serializerInfo, out info ) )
			{
				ds3FeacControlLoopbackCmdFormatter.Deserialize(
					thisObj.CurrentControlLoopbackCmd, reader, info, serializationConfiguration,
					polymorphicFormatter );
			}
			if( reader.FindSerializer( "PreviousControlLoopbackCmd", serializerInfo, out info ) )
			{
				ds3FeacControlLoopbackCmdFormatter.Deserialize(
					thisObj.PreviousControlLoopbackCmd, reader, info, serializationConfiguration,
					polymorphicFormatter );
			}

			IPrimitiveTextFormatter<Ds3FeacChannelLoopbackCmd> ds3FeacChannelLoopbackCmdTextFormatter =
				m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacChannelLoopbackCmd>();
			IDbTextFormatter ds3FeacChannelLoopbackCmdFormatter = new DbDataTextFormatter<Ds3FeacChannelLoopbackCmd>(
				m_primitiveFormatterFactory, ds3FeacChannelLoopbackCmdTextFormatter );
			if( reader.FindSerializer( "CurrentChannelLoopbackCmd", serializerInfo, out info ) )
			{
				ds3FeacChannelLoopbackCmdFormatter.Deserialize(
					thisObj.CurrentChannelLoopbackCmd, reader, info, serializationConfiguration,
					polymorphicFormatter );
			}
			if( reader.FindSerializer( "PreviousChannelLoopbackCmd", serializerInfo, out info ) )
			{
				ds3FeacChannelLoopbackCmdFormatter.Deserialize(
					thisObj.PreviousChannelLoopbackCmd, reader, info,
					serializationConfiguration, polymorphicFormatter );
			}

			// The four activity-status flags share one boolean formatter and are looked up
			// independently, so any subset of them may be present in the text.
			IPrimitiveTextFormatter<bool> booleanTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter boolFormatter = new DbDataTextFormatter<bool>(
				m_primitiveFormatterFactory, booleanTextFormatter );
			if( reader.FindSerializer( "NoActivityStatus", serializerInfo, out info ) )
			{
				boolFormatter.Deserialize(
					thisObj.NoActivityStatus, reader, info, serializationConfiguration, polymorphicFormatter );
			}
			if( reader.FindSerializer( "AlarmActivityStatus", serializerInfo, out info ) )
			{
				boolFormatter.Deserialize(
					thisObj.AlarmActivityStatus, reader, info, serializationConfiguration, polymorphicFormatter );
			}
			if( reader.FindSerializer( "UnassignedActivityStatus", serializerInfo, out info ) )
			{
				boolFormatter.Deserialize(
					thisObj.UnassignedActivityStatus, reader, info, serializationConfiguration, polymorphicFormatter );
			}
			if( reader.FindSerializer( "ControlActivityStatus", serializerInfo, out info ) )
			{
				boolFormatter.Deserialize(
					thisObj.ControlActivityStatus, reader, info, serializationConfiguration, polymorphicFormatter );
			}
		}

		void IDbTextFormatter.Serialize(
			object obj,
			AttributeWriter writer,
			IDbSerializationConfiguration serializationConfiguration,
			IPolymorphicFormatter polymorphicFormatter )
		{
			// Same type check as in Deserialize, so a wrong object fails before anything is
			// written.
			var thisObj = obj as DbDs3FeacStatisticRx;
			if( thisObj == null )
			{
				Guard.Throw( new InvalidCastException(
					string.Format( "Could not cast {0} into DbDs3FeacStatisticRx", obj.GetType() ) ) );
			}

			// Parent is written first, in the same order Deserialize reads it; each section here
			// is opened by AddSerializerHeader and closed by AddSerializerFooter around a single
			// Serialize call.
			IDbTextFormatter dbObjectTextFormatter = new DbObjectTextFormatter( m_primitiveFormatterFactory );
			writer.AddSerializerHeader( "Parent", dbObjectTextFormatter.Version );
			dbObjectTextFormatter.Serialize( obj, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<Ds3FeacAlarmType> ds3FeacAlarmTypeTextFormatter =
				m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacAlarmType>();
			IDbTextFormatter ds3FeacAlarmTypeFormatter = new DbDataTextFormatter<Ds3FeacAlarmType>(
				m_primitiveFormatterFactory, ds3FeacAlarmTypeTextFormatter );
			// Unlike Deserialize, every property is written unconditionally, so text produced here
			// always holds all eleven sections: Parent, two alarm, four loopback and four status
			// sections.
			writer.AddSerializerHeader( "Alarm", ds3FeacAlarmTypeFormatter.Version );
			ds3FeacAlarmTypeFormatter.Serialize(
				thisObj.Alarm, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();
			writer.AddSerializerHeader( "PreviousAlarm", ds3FeacAlarmTypeFormatter.Version );
			ds3FeacAlarmTypeFormatter.Serialize(
				thisObj.PreviousAlarm, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<Ds3FeacControlLoopbackCmd> ds3FeacControlLoopbackCmdTextFormatter =
				m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacControlLoopbackCmd>();
			IDbTextFormatter ds3FeacControlLoopbackCmdFormatter = new DbDataTextFormatter<Ds3FeacControlLoopbackCmd>(
				m_primitiveFormatterFactory, ds3FeacControlLoopbackCmdTextFormatter );
			// These section names must match the strings searched in Deserialize exactly;
			// otherwise the value is skipped without error on reading.
			writer.AddSerializerHeader( "CurrentControlLoopbackCmd", ds3FeacControlLoopbackCmdFormatter.Version );
			ds3FeacControlLoopbackCmdFormatter.Serialize(
				thisObj.CurrentControlLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();
			writer.AddSerializerHeader( "PreviousControlLoopbackCmd", ds3FeacControlLoopbackCmdFormatter.Version );
			ds3FeacControlLoopbackCmdFormatter.Serialize(
				thisObj.PreviousControlLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<Ds3FeacChannelLoopbackCmd> ds3FeacChannelLoopbackCmdTextFormatter =
				m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds3FeacChannelLoopbackCmd>();
			IDbTextFormatter ds3FeacChannelLoopbackCmdFormatter = new DbDataTextFormatter<Ds3FeacChannelLoopbackCmd>(
				m_primitiveFormatterFactory, ds3FeacChannelLoopbackCmdTextFormatter );
			writer.AddSerializerHeader( "CurrentChannelLoopbackCmd", ds3FeacChannelLoopbackCmdFormatter.Version );
			ds3FeacChannelLoopbackCmdFormatter.Serialize(
				thisObj.CurrentChannelLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();
			writer.AddSerializerHeader( "PreviousChannelLoopbackCmd", ds3FeacChannelLoopbackCmdFormatter.Version );
			ds3FeacChannelLoopbackCmdFormatter.Serialize(
				thisObj.PreviousChannelLoopbackCmd, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();

			IPrimitiveTextFormatter<bool> booleanTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter boolFormatter = new DbDataTextFormatter<bool>(
				m_primitiveFormatterFactory, booleanTextFormatter );
			// The status flags are written in the same order they are looked up in Deserialize,
			// although that lookup finds them by name.
			writer.AddSerializerHeader( "NoActivityStatus", boolFormatter.Version );
			boolFormatter.Serialize(
				thisObj.NoActivityStatus, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();
			writer.AddSerializerHeader( "AlarmActivityStatus", boolFormatter.Version );
			boolFormatter.Serialize(
				thisObj.AlarmActivityStatus, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();
			writer.AddSerializerHeader( "UnassignedActivityStatus", boolFormatter.Version );
			boolFormatter.Serialize(
				thisObj.UnassignedActivityStatus, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();
			writer.AddSerializerHeader( "ControlActivityStatus", boolFormatter.Version );
			boolFormatter.Serialize(
				thisObj.ControlActivityStatus, writer, serializationConfiguration, polymorphicFormatter );
			writer.AddSerializerFooter();
		}
	}
}
