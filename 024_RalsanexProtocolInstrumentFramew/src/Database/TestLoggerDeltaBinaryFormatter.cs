/*
 * Reads and writes a TestLoggerDelta in the binary database format by running two nested
 * formatters in a fixed sequence. A DbObjectBinaryFormatter handles the parent part, then a list
 * formatter wrapped in a data-container formatter handles DeltaLogRecords. Serialize and
 * Deserialize build the same chain and visit the parts in the same order. This formatter writes no
 * section names, so the read order must mirror the write order exactly; reordering one method
 * without the other misaligns everything after that point.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.Database {
   public class TestLoggerDeltaBinaryFormatter : IDbObjectBinaryFormatter<TestLoggerDelta> {
      /// <summary>
      /// Handed to every DbObjectBinaryFormatter this class creates; it has no other use here.
      /// </summary>
      private readonly IDbObjectID m_dbObjectID;
      private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

      public TestLoggerDeltaBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory , IDbObjectID objectID) {
         Guard.ThrowIfParamNull(objectID , "objectID");
         Guard.ThrowIfParamNull(primitiveFormatterFactory , "primitiveFormatterFactory");
         m_dbObjectID               = objectID;
         m_primitiveFormatterFactory = primitiveFormatterFactory;
      }

      #region IDbObjectBinaryFormatter<TestLoggerDelta> Members

      TestLoggerDelta IDbObjectFormatter<TestLoggerDelta>.CreateDbObject() { return new TestLoggerDelta(); }

      #endregion IDbObjectBinaryFormatter<TestLoggerDelta> Members

      #region IDbObjectFormatter Members

      IDbObject IDbObjectFormatter.CreateDbObject() { return new TestLoggerDelta(); }

      #endregion IDbObjectFormatter Members

      #region IDbBinaryFormatter Members

      /// <summary>
      /// The reader is not consulted; the object comes back empty, and its content is left to
      /// Deserialize.
      /// </summary>
      object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) { return new TestLoggerDelta(); }

      void IDbBinaryFormatter.Deserialize(object obj , IDbBinaryReader reader , IDbSerializationConfiguration serializationConfiguration , IPolymorphicFormatter polymorphicFormatter) {
         TestLoggerDelta testLoggerDelta = obj as TestLoggerDelta;
         // The as-cast yields null for any object that is not a TestLoggerDelta, and that case is
         // reported through Guard.Throw with the runtime type in the message.
         if (testLoggerDelta == null) { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TestLoggerDelta" , obj.GetType()))); }
         IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
         // The parent part is read first because Serialize writes it first.
         parentFormatter.Deserialize(obj , reader , serializationConfiguration , polymorphicFormatter);

         // Each list element is passed to the caller's polymorphic formatter, cast to
         // IDbBinaryFormatter; the explicit cast throws InvalidCastException if that object does
         // not implement the interface.
         IDbBinaryFormatter logRecordsListFormatter = new ListContainerBinaryFormatter<LogEventContainer>(m_primitiveFormatterFactory, (IDbBinaryFormatter)polymorphicFormatter);
         IDbBinaryFormatter logRecordsFormatter     = new DbDataContainerBinaryFormatter<List<LogEventContainer>>(m_primitiveFormatterFactory, logRecordsListFormatter);

         // Records are read into the list the object already holds, and the property itself is
         // never reassigned here.
         logRecordsFormatter.Deserialize(testLoggerDelta.DeltaLogRecords, reader, serializationConfiguration, polymorphicFormatter);
      }

      void IDbBinaryFormatter.Serialize(object obj , IDbBinaryWriter writer , IDbSerializationConfiguration serializationConfiguration , IPolymorphicFormatter polymorphicFormatter) {
         TestLoggerDelta testLoggerDelta = obj as TestLoggerDelta;
         if (testLoggerDelta == null) { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TestLoggerDelta" , obj.GetType()))); }
         IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
         // Written before the log records; Deserialize depends on this order.
         parentFormatter.Serialize(obj , writer , serializationConfiguration , polymorphicFormatter);

         IDbBinaryFormatter logRecordsListFormatter = new ListContainerBinaryFormatter<LogEventContainer>(m_primitiveFormatterFactory, (IDbBinaryFormatter)polymorphicFormatter);
         IDbBinaryFormatter logRecordsFormatter = new DbDataContainerBinaryFormatter<List<LogEventContainer>>(m_primitiveFormatterFactory, logRecordsListFormatter);

         logRecordsFormatter.Serialize(testLoggerDelta.DeltaLogRecords, writer, serializationConfiguration, polymorphicFormatter);
      }

      #endregion IDbBinaryFormatter Members
   }
}
