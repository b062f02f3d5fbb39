/*
 * Converts a DbLoggerStatistic to and from a binary stream and a text attribute form. Both
 * formatters handle the parts in the same order: first the base DbObject part through a parent
 * formatter, then TotalCount with an Int32 primitive formatter, then IsInitialized with a Boolean
 * one. Each field is wrapped in a DbData formatter built from the injected factory. This code
 * writes no names around binary parts, so reading depends on the written order. The text form puts
 * each part in a named section, and reading looks up each section by name and skips any that is
 * absent.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public class DbLoggerStatisticBinaryFormatter : IDbObjectBinaryFormatter<DbLoggerStatistic>
    {
		#region Constructors

		public DbLoggerStatisticBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // The factory is required because every Serialize and Deserialize call builds its
            // parent and field formatters from it. A null argument is rejected at construction.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObjectFormatter Members

        /// <summary>
        /// Both CreateDbObject overloads and CreateObject return a blank statistic whose DbData
        /// members are already allocated by its constructor. Deserialize then fills those members.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbLoggerStatistic();
        }

        DbLoggerStatistic IDbObjectFormatter<DbLoggerStatistic>.CreateDbObject()
        {
            return new DbLoggerStatistic();
        }

        #endregion

        #region IDbObjectBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted here. The object is created blank and is filled afterwards
        /// by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader) 
        {
            return new DbLoggerStatistic();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLoggerStatistic dbObject = obj as DbLoggerStatistic;
            // An object of any other type is rejected with an InvalidCastException whose message
            // names the actual type.
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLoggerStatistic", obj.GetType())));
            }

            //Parent
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The parent part is read before the fields, matching the order in which Serialize
            // writes it, so the reader is left positioned at the TotalCount data.
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            //TotalCount
            IPrimitiveBinaryFormatter<int> totalCountPrimitiveFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
            IDbBinaryFormatter totalCountFormatter = new DbDataBinaryFormatter<int>(m_primitiveFormatterFactory, totalCountPrimitiveFormatter);
            // The existing TotalCount instance is filled in place. The property has no setter, so
            // the formatter cannot substitute a new DbData object.
            totalCountFormatter.Deserialize(dbObject.TotalCount, reader, serializationConfiguration, polymorphicFormatter);

            //IsInitialized
            IPrimitiveBinaryFormatter<bool> isInitializedPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter isInitializedFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, isInitializedPrimitiveFormatter);
            // IsInitialized is read last. Reordering the fields in only one of Serialize and
            // Deserialize would read the boolean data as the count.
            isInitializedFormatter.Deserialize(dbObject.IsInitialized, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLoggerStatistic dbObject = obj as DbLoggerStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLoggerStatistic", obj.GetType())));
            }

            //Parent
            IDbBinaryFormatter parentFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // Writes the base DbObject part first, which is the position Deserialize reads it
            // from.
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            //TotalCount
            IPrimitiveBinaryFormatter<int> totalCountPrimitiveFormatter = m_primitiveFormatterFactory.CreateInt32BinaryFormatter();
            IDbBinaryFormatter totalCountFormatter = new DbDataBinaryFormatter<int>(m_primitiveFormatterFactory, totalCountPrimitiveFormatter);
            // The DbData formatter receives the whole DbData member, while the Int32 primitive
            // formatter it wraps handles the int value inside.
            totalCountFormatter.Serialize(dbObject.TotalCount, writer, serializationConfiguration, polymorphicFormatter);

            //IsInitialized
            IPrimitiveBinaryFormatter<bool> isInitializedPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter isInitializedFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, isInitializedPrimitiveFormatter);
            isInitializedFormatter.Serialize(dbObject.IsInitialized, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region Data Members

        /// <summary>
        /// Shared by every call to build the parent, Int32 and Boolean formatters. New formatter
        /// objects are created on each call, and none are kept between calls.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }

    public class DbLoggerStatisticTextFormatter : IDbObjectTextFormatter<DbLoggerStatistic>
    {
		#region Constructors
	
		public DbLoggerStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbLoggerStatistic();
        }

        DbLoggerStatistic IDbObjectFormatter<DbLoggerStatistic>.CreateDbObject()
        {
            return new DbLoggerStatistic();
        }

        #endregion

        #region IDbObjectTextFormatter Members

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbLoggerStatistic();
        }

        /// <summary>
        /// Reads each part only if its named section is found under serializerInfo. A missing
        /// section leaves that member as it already was instead of raising an error.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLoggerStatistic dbObject = obj as DbLoggerStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLoggerStatistic", obj.GetType())));
            }

            //Parent
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parentSerializerInfo;
            // The parent section is optional when reading. When it is found, its own
            // SerializerInfo limits the parent formatter to that section.
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            //TotalCount
            IPrimitiveTextFormatter<int> totalCountPrimitiveFormatter = m_primitiveFormatterFactory.CreateInt32TextFormatter();
            IDbTextFormatter totalCountFormatter = new DbDataTextFormatter<int>(m_primitiveFormatterFactory, totalCountPrimitiveFormatter);
            AttributeReader.SerializerInfo totalCountInfo;
            // Fields are located by name within serializerInfo rather than by stream position,
            // unlike in the binary Deserialize above.
            if (reader.FindSerializer("TotalCount", serializerInfo, out totalCountInfo))
            {
                totalCountFormatter.Deserialize(dbObject.TotalCount, reader, totalCountInfo, serializationConfiguration, polymorphicFormatter);
            }

            //IsInitialized
            IPrimitiveTextFormatter<bool> isInitializedPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter isInitializedFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, isInitializedPrimitiveFormatter);
            AttributeReader.SerializerInfo isInitializedInfo;
            // The name searched here must match the header written in Serialize, or IsInitialized
            // is silently left unread.
            if (reader.FindSerializer("IsInitialized", serializerInfo, out isInitializedInfo))
            {
                isInitializedFormatter.Deserialize(dbObject.IsInitialized, reader, isInitializedInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbLoggerStatistic dbObject = obj as DbLoggerStatistic;
            if (dbObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbLoggerStatistic", obj.GetType())));
            }

            //Parent
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each part is enclosed between a header, which carries its name and its formatter's
            // Version, and a matching footer. The header names are the keys Deserialize searches
            // for.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //TotalCount
            IPrimitiveTextFormatter<int> totalCountPrimitiveFormatter = m_primitiveFormatterFactory.CreateInt32TextFormatter();
            IDbTextFormatter totalCountFormatter = new DbDataTextFormatter<int>(m_primitiveFormatterFactory, totalCountPrimitiveFormatter);
            writer.AddSerializerHeader("TotalCount", totalCountFormatter.Version);
            // TotalCount is written inside its own section, so a reader that finds no "TotalCount"
            // section still reads the remaining parts.
            totalCountFormatter.Serialize(dbObject.TotalCount, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            //IsInitialized
            IPrimitiveTextFormatter<bool> isInitializedPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter isInitializedFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, isInitializedPrimitiveFormatter);
            writer.AddSerializerHeader("IsInitialized", isInitializedFormatter.Version);
            // Writes the last section. Every AddSerializerHeader in this method is paired with an
            // AddSerializerFooter before the next part begins.
            isInitializedFormatter.Serialize(dbObject.IsInitialized, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Fixed at 1. Serialize records the Version of each child formatter in the same way,
        /// inside that part's section header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion

        #region Data Members

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
