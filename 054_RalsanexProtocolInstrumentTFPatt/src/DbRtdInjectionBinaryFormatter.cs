/*
 * Reads and writes a DbRtdInjection in binary form and also builds the commands that change it.
 * The object is written in a fixed order: first the common DbObject fields, then
 * ResetStatisticOperation as a container of OperationState, then Mode as a valid-list of
 * byte-width RtdMode values, and last InjectionStatus as a Boolean wrapped in DbData. Deserialize
 * reads the same sequence back, so both methods must change together. The three Create…Command
 * methods each open a DbCommandBinaryWriter for the stored object ID with their own number, 200,
 * 201 or 202, and write the payload for that command.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;
using System;

namespace Ralsanex.Protocol.Instrument.TFPattern {
    public class DbRtdInjectionBinaryFormatter : IDbObjectBinaryFormatter<DbRtdInjection>,IDbRtdInjectionCommand {

        /// <summary>
        /// Used both by the common DbObject part of serialization and as the target of every
        /// command built here.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public DbRtdInjectionBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory,IDbObjectID objectID) {
            Guard.ThrowIfParamNull(objectID,"objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory,"primitiveFormatterFactory");
            m_dbObjectID	=	objectID;
            m_primitiveFormatterFactory	=	primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject() {
            return new DbRtdInjection();
        }
        DbRtdInjection IDbObjectFormatter<DbRtdInjection>.CreateDbObject() {
            return new DbRtdInjection();
        }
        /// <summary>
        /// Consumes nothing from the reader; the fields are filled in by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) {
            return new DbRtdInjection();
        }
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,IDbSerializationConfiguration serializationConfiguration,IPolymorphicFormatter polymorphicFormatter) {
            var rtd_injection	=	obj as DbRtdInjection;
            // An object of any other type is rejected before any bytes are read.
            if (rtd_injection == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbRtdInjection",obj.GetType())));
            IDbBinaryFormatter object_formatter	=	new DbObjectBinaryFormatter(m_primitiveFormatterFactory,m_dbObjectID);
            // The DbObject part comes first, and every later field is read from where it leaves
            // the reader.
            object_formatter.Deserialize(obj,reader,serializationConfiguration,polymorphicFormatter);
            var opstate_formatter	=	new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter reset_statistic_operation_formatter	=	new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory,opstate_formatter);
            // ResetStatisticOperation is filled in place through its container formatter, with
            // each element read by OperationStateBinaryFormatter.
            reset_statistic_operation_formatter.Deserialize(rtd_injection.ResetStatisticOperation,reader,serializationConfiguration,polymorphicFormatter);
            var mode_enum_formatter	=	m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RtdMode>();
            // The mode goes through a valid-list formatter with a byte-width enum formatter,
            // matching the one-byte payload that CreateModeCommand writes.
            IDbBinaryFormatter mode_formatter	=	new DbDataValidListBinaryFormatter<RtdMode>(m_primitiveFormatterFactory,mode_enum_formatter);
            mode_formatter.Deserialize(rtd_injection.Mode,reader,serializationConfiguration,polymorphicFormatter);
            var status_formatter	=	m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter injection_status_formatter	=	new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory,status_formatter);
            // InjectionStatus comes last; any new field added after it must be added at the same
            // point in Serialize.
            injection_status_formatter.Deserialize(rtd_injection.InjectionStatus,reader,serializationConfiguration,polymorphicFormatter);
        }
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,IDbSerializationConfiguration serializationConfiguration,IPolymorphicFormatter polymorphicFormatter) {
            var rtd_injection	=	obj as DbRtdInjection;
            if (rtd_injection == null) Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbRtdInjection",obj.GetType())));
            IDbBinaryFormatter object_formatter	=	new DbObjectBinaryFormatter(m_primitiveFormatterFactory,m_dbObjectID);
            // Writes the fields in exactly the order Deserialize reads them: object, reset
            // operation, mode, then status.
            object_formatter.Serialize(obj,writer,serializationConfiguration,polymorphicFormatter);
            var opstate_formatter	=	new OperationStateBinaryFormatter(m_primitiveFormatterFactory);
            IDbBinaryFormatter reset_statistic_operation_formatter	=	new DbDataContainerBinaryFormatter<OperationState>(m_primitiveFormatterFactory,opstate_formatter);
            reset_statistic_operation_formatter.Serialize(rtd_injection.ResetStatisticOperation,writer,serializationConfiguration,polymorphicFormatter);
            var mode_enum_formatter	=	m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<RtdMode>();
            IDbBinaryFormatter mode_formatter	=	new DbDataValidListBinaryFormatter<RtdMode>(m_primitiveFormatterFactory,mode_enum_formatter);
            mode_formatter.Serialize(rtd_injection.Mode,writer,serializationConfiguration,polymorphicFormatter);
            var status_formatter	=	m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter injection_status_formatter	=	new DbDataBinaryFormatter<Boolean>(m_primitiveFormatterFactory,status_formatter);
            injection_status_formatter.Serialize(rtd_injection.InjectionStatus,writer,serializationConfiguration,polymorphicFormatter);
        }
        /// <summary>
        /// Returns a command with number 200 whose payload is the mode cast to a single byte; for
        /// example, a mode with value 3 is written as the byte 3.
        /// </summary>
        public ISerializedCommand CreateModeCommand(RtdMode mode) {
            var bw	=	new DbCommandBinaryWriter(m_dbObjectID,200U);
            bw.Write((Byte)mode);
            return bw.Command;
        }
        /// <summary>
        /// Returns a command with number 201 and a single Boolean payload.
        /// </summary>
        public ISerializedCommand CreateInjectionStatusCommand(Boolean injectionStatus) {
            var bw	=	new DbCommandBinaryWriter(m_dbObjectID,201U);
            bw.Write(injectionStatus);
            return bw.Command;
        }
        /// <summary>
        /// Returns a command with number 202 and no payload, since resetting the statistic takes no
        /// argument.
        /// </summary>
        public ISerializedCommand CreateResetStatisticCommand() {
            var bw	=	new DbCommandBinaryWriter(m_dbObjectID,202U);
            return bw.Command;
        }
    }

}
