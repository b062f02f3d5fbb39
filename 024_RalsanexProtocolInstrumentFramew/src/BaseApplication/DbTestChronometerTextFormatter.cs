/*
 * Converts a DbTestChronometer to and from the attribute-based text form. Serialize writes three
 * named sections, Parent, StartTime and RunningTimer, each opened by AddSerializerHeader with the
 * nested formatter's Version and closed by AddSerializerFooter. Deserialize looks each section up
 * by the same name with FindSerializer and reads only those it finds. A text with a section
 * missing therefore leaves that member as the new instance created it. The parent part is
 * delegated to DbObjectTextFormatter, and both timing values share one Int64 data formatter.
 */
using Ralsanex.Kernos.Framework.Core;
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public class DbTestChronometerTextFormatter : IDbObjectTextFormatter<DbTestChronometer>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public DbTestChronometerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTestChronometer();
        }

        DbTestChronometer IDbObjectFormatter<DbTestChronometer>.CreateDbObject()
        {
            return new DbTestChronometer();
        }

        /// <summary>
        /// The reader and serializer info are not consulted; a blank instance is returned and
        /// Deserialize fills it afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbTestChronometer();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestChronometer theObject = obj as DbTestChronometer;
            if(theObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTestChronometer", obj.GetType())));
            }

            // Each lookup below passes this object's serializerInfo along with the section name,
            // and the info it finds is what the nested formatter reads from.
            IDbTextFormatter serializedDbObjectParent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parentSerializerInfo;
            // When no Parent section is found, the inherited object data are not read and keep
            // whatever values the instance already holds.
            if(reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                serializedDbObjectParent.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<Int64> int64Formatter = m_primitiveFormatterFactory.CreateInt64TextFormatter();
            IDbTextFormatter int64Serializer = new DbDataTextFormatter<Int64>(m_primitiveFormatterFactory, int64Formatter);
            AttributeReader.SerializerInfo startTimeSerializerInfo;
            if(reader.FindSerializer("StartTime", serializerInfo, out startTimeSerializerInfo))
            {
                // StartTime is filled in place from its own section; no result is assigned back to
                // theObject.
                int64Serializer.Deserialize(theObject.StartTime, reader, startTimeSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            AttributeReader.SerializerInfo runningTimerSerializerInfo;
            if(reader.FindSerializer("RunningTimer", serializerInfo, out runningTimerSerializerInfo))
            {
                int64Serializer.Deserialize(theObject.RunningTimer, reader, runningTimerSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbTestChronometer theObject = obj as DbTestChronometer;
            if(theObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbTestChronometer", obj.GetType())));
            }

            IDbTextFormatter serializedDbObjectParent = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Header names written here are the keys Deserialize searches for. Renaming one on
            // only one side makes the reader skip that section without any error from this code.
            writer.AddSerializerHeader("Parent", serializedDbObjectParent.Version);
            serializedDbObjectParent.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Int64> int64Formatter = m_primitiveFormatterFactory.CreateInt64TextFormatter();
            IDbTextFormatter int64Serializer = new DbDataTextFormatter<Int64>(m_primitiveFormatterFactory, int64Formatter);
            // One Int64 formatter serves both timing sections, so both headers carry the same
            // version.
            writer.AddSerializerHeader("StartTime", int64Serializer.Version);
            int64Serializer.Serialize(theObject.StartTime, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("RunningTimer", int64Serializer.Version);
            int64Serializer.Serialize(theObject.RunningTimer, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed layout version of this formatter, exposed the same way the nested formatters
        /// expose theirs to AddSerializerHeader.
        /// </summary>
        public uint Version { get { return 1; } }
    }
}
