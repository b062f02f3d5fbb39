/*
 * Reads and writes a TestLogger in the attribute-based text format as two named sections:
 * "Parent", handled by DbObjectTextFormatter, and "LogEvents", a dictionary from uint keys to
 * LogEventContainer values. Keys go through a UInt32 text formatter from the factory, and values
 * go through the caller's polymorphic formatter. Deserialize fills the object's existing LogEvents
 * dictionary and skips any section it cannot find by name. Serialize always writes both sections,
 * each between a header and a footer.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.Framework.Database {
   public class TestLoggerTextFormatter : IDbObjectTextFormatter<TestLogger> {
      private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

      public TestLoggerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory) {
         Guard.ThrowIfParamNull(primitiveFormatterFactory , "primitiveFormatterFactory");
         m_primitiveFormatterFactory = primitiveFormatterFactory;
      }

      #region IDbObjectTextFormatter<TestLogger> Members

      TestLogger IDbObjectFormatter<TestLogger>.CreateDbObject() { return new TestLogger(); }

      #endregion IDbObjectTextFormatter<TestLogger> Members

      #region IDbObjectFormatter Members

      IDbObject IDbObjectFormatter.CreateDbObject() { return new TestLogger(); }

      #endregion IDbObjectFormatter Members

      #region IDbTextFormatter Members

      /// <summary>
      /// The layout version is fixed at 1; only the nested formatters' versions go into the section
      /// headers written below.
      /// </summary>
      public uint Version { get { return 1; } }

      object IDbTextFormatter.CreateObject(AttributeReader reader , AttributeReader.SerializerInfo serializerInfo) { return new TestLogger(); }

      void IDbTextFormatter.Deserialize(object obj , AttributeReader reader , AttributeReader.SerializerInfo serializerInfo ,
                                        IDbSerializationConfiguration serializationConfiguration , IPolymorphicFormatter polymorphicFormatter) {

         TestLogger testLogger = obj as TestLogger;
         // Any object that is not a TestLogger makes the as-cast return null, which is reported
         // through Guard.Throw with the runtime type.
         if (testLogger == null) { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TestLogger" , obj.GetType()))); }

         IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
         AttributeReader.SerializerInfo parentSerializerInfo;
         // If no "Parent" section is found, the parent part is left as created.
         if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo)) {
            parentFormatter.Deserialize(obj , reader , parentSerializerInfo , serializationConfiguration , polymorphicFormatter);
         }

         // A new key formatter is requested from the factory on each call, and keys are handled as
         // unsigned 32-bit values in the range 0 to 4,294,967,295.
         IPrimitiveTextFormatter<uint> keyFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
         // Unlike the delta's record list, the dictionary is not wrapped in a
         // DbDataContainerTextFormatter, so this formatter's own Version goes into the LogEvents
         // header.
         IDbTextFormatter              logEventsMapFormatter = new DictionaryContainerTextFormatter<uint, LogEventContainer>(m_primitiveFormatterFactory, keyFormatter, (IDbTextFormatter)polymorphicFormatter);
         AttributeReader.SerializerInfo     logEventsSerializerInfo;
         if (reader.FindSerializer("LogEvents", serializerInfo, out logEventsSerializerInfo)) {
            // Entries go into the dictionary instance the object already holds; the property is
            // not reassigned.
            logEventsMapFormatter.Deserialize(testLogger.LogEvents, reader, logEventsSerializerInfo, serializationConfiguration, polymorphicFormatter);
         }
      }

      void IDbTextFormatter.Serialize(object obj , AttributeWriter writer , IDbSerializationConfiguration serializationConfiguration , IPolymorphicFormatter polymorphicFormatter) {
         TestLogger testLogger = obj as TestLogger;
         if (testLogger == null) { Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into TestLogger" , obj.GetType()))); }
         
         IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
         // Written first, and found later by name, so the section order does not matter to
         // Deserialize as long as the names match.
         writer.AddSerializerHeader("Parent", parentFormatter.Version);
         parentFormatter.Serialize(obj , writer , serializationConfiguration , polymorphicFormatter);
         writer.AddSerializerFooter();

         IPrimitiveTextFormatter<uint> keyFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
         IDbTextFormatter logEventsMapFormatter = new DictionaryContainerTextFormatter<uint, LogEventContainer>(m_primitiveFormatterFactory, keyFormatter, (IDbTextFormatter)polymorphicFormatter);
         // "LogEvents" must match the name Deserialize searches for; a mismatch leaves the
         // dictionary unread.
         writer.AddSerializerHeader("LogEvents", logEventsMapFormatter.Version);
         logEventsMapFormatter.Serialize(testLogger.LogEvents, writer, serializationConfiguration, polymorphicFormatter);
         writer.AddSerializerFooter();
      }

      #endregion IDbTextFormatter Members
   }
}
