/*
 * Reads and writes a TestLoggerDelta in the attribute-based text format as two named sections,
 * "Parent" and "DeltaLogRecords". Each section is opened by a header carrying the nested
 * formatter's version and closed by a footer. Deserialize looks each section up by name under the
 * caller's SerializerInfo. A missing section is skipped, which leaves that part of the object as
 * it was created. Serialize always emits both sections, in the order Parent then DeltaLogRecords.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.Database {
   public class TestLoggerDeltaTextFormatter : IDbObjectTextFormatter<TestLoggerDelta> {
      private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

      public TestLoggerDeltaTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory) {
         Guard.ThrowIfParamNull(primitiveFormatterFactory , "primitiveFormatterFactory");
         m_primitiveFormatterFactory = primitiveFormatterFactory;
      }

      #region IDbObjectTextFormatter<TestLoggerDelta> Members

      TestLoggerDelta IDbObjectFormatter<TestLoggerDelta>.CreateDbObject() { return new TestLoggerDelta(); }

      #endregion IDbObjectTextFormatter<TestLoggerDelta> Members

      #region IDbObjectFormatter Members

      IDbObject IDbObjectFormatter.CreateDbObject() { return new TestLoggerDelta(); }

      #endregion IDbObjectFormatter Members

      #region IDbTextFormatter Members

      /// <summary>
      /// This formatter's own layout version is fixed at 1; the headers this class writes carry the
      /// nested formatters' versions, not this one.
      /// </summary>
      public uint Version { get { return 1; } }

      /// <summary>
      /// Neither the reader nor serializerInfo is consulted; an empty instance is returned.
      /// </summary>
      object IDbTextFormatter.CreateObject(AttributeReader reader , AttributeReader.SerializerInfo serializerInfo) { return new TestLoggerDelta(); }

      void IDbTextFormatter.Deserialize(object obj , AttributeReader reader , AttributeReader.SerializerInfo serializerInfo ,
                                        IDbSerializationConfiguration serializationConfiguration , IPolymorphicFormatter polymorphicFormatter) {

         TestLoggerDelta testLoggerDelta = obj as TestLoggerDelta;
         if (testLoggerDelta == null) { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TestLoggerDelta" , obj.GetType()))); }

         IDbTextFormatter          parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
         AttributeReader.SerializerInfo parentSerializerInfo;
         // FindSerializer returns false when no "Parent" section sits under serializerInfo, and in
         // that case the parent part is not read at all.
         if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo)) {
            parentFormatter.Deserialize(obj , reader , parentSerializerInfo , serializationConfiguration , polymorphicFormatter);
         }

         // List elements go through the caller's polymorphic formatter, cast to IDbTextFormatter;
         // the explicit cast throws InvalidCastException if it does not implement that interface.
         IDbTextFormatter          logRecordsListFormatter = new ListContainerTextFormatter<LogEventContainer>(m_primitiveFormatterFactory, (IDbTextFormatter)polymorphicFormatter);
         IDbTextFormatter          logRecordsFormatter     = new DbDataContainerTextFormatter<List<LogEventContainer>>(m_primitiveFormatterFactory, logRecordsListFormatter);
         AttributeReader.SerializerInfo logRecordsSerializerInfo;
         // The name must match the one Serialize passes to AddSerializerHeader; if only one side
         // is renamed, Deserialize skips the records without error.
         if (reader.FindSerializer("DeltaLogRecords", serializerInfo, out logRecordsSerializerInfo)) {
            // Fills the list instance the object already holds rather than assigning a new one.
            logRecordsFormatter.Deserialize(testLoggerDelta.DeltaLogRecords, reader, logRecordsSerializerInfo, serializationConfiguration, polymorphicFormatter);
         }
      }

      void IDbTextFormatter.Serialize(object obj , AttributeWriter writer , IDbSerializationConfiguration serializationConfiguration , IPolymorphicFormatter polymorphicFormatter) {
         TestLoggerDelta testLoggerDelta = obj as TestLoggerDelta;
         if (testLoggerDelta == null) { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TestLoggerDelta" , obj.GetType()))); }
         
         IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
         // The header names the section that Deserialize later finds with FindSerializer and
         // records the parent formatter's Version; the following footer closes it before the next
         // section starts.
         writer.AddSerializerHeader("Parent", parentFormatter.Version);
         parentFormatter.Serialize(obj , writer , serializationConfiguration , polymorphicFormatter);
         writer.AddSerializerFooter();

         IDbTextFormatter logRecordsListFormatter = new ListContainerTextFormatter<LogEventContainer>(m_primitiveFormatterFactory, (IDbTextFormatter)polymorphicFormatter);
         IDbTextFormatter logRecordsFormatter = new DbDataContainerTextFormatter<List<LogEventContainer>>(m_primitiveFormatterFactory, logRecordsListFormatter);
         // The version recorded is the data-container formatter's, the outermost of the two nested
         // formatters.
         writer.AddSerializerHeader("DeltaLogRecords", logRecordsFormatter.Version);
         logRecordsFormatter.Serialize(testLoggerDelta.DeltaLogRecords, writer, serializationConfiguration, polymorphicFormatter);
         writer.AddSerializerFooter();
      }

      #endregion IDbTextFormatter Members
   }
}
