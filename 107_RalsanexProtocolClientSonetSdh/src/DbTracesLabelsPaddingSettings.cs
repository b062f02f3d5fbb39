/*
 * Holds two valid-list settings of T50Padding values, one for 16-byte and one for 64-byte traces
 * and labels, and provides a binary formatter for that object. Serialize writes the common
 * DbObject data first, then the 16-byte list, then the 64-byte list. Deserialize reads them back
 * in exactly that order, so the two methods must always change together. Each padding value goes
 * through the factory's enum byte formatter, wrapped in a valid-list formatter.
 */
using System;
using System.Runtime.Serialization.Formatters;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Ethernet;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// The class is marked Serializable, so both padding lists are serializable fields.
    /// </summary>
    [Serializable]
    public class DbTracesLabelsPaddingSettings : DbObject, IDbTracesLabelsPaddingSettings
    {
        /// <summary>
        /// Both lists are assigned only in the constructor, so the properties return the same
        /// non-null instances for the life of the object.
        /// </summary>
        private DbDataValidList<T50Padding> m_paddingFor16Bytes;
        private DbDataValidList<T50Padding> m_paddingFor64Bytes;

        #region Construction

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DbTracesLabelsPaddingSettings()
        {
            m_paddingFor16Bytes = new DbDataValidList<T50Padding>();
            m_paddingFor64Bytes = new DbDataValidList<T50Padding>();
        }
        #endregion

        #region Property
        /// <summary>
        /// The public getters return the concrete list type. The explicit interface getters below
        /// hand out the same instances under the interface type.
        /// </summary>
        public DbDataValidList<T50Padding> PaddingFor16Bytes
        {
            get { return m_paddingFor16Bytes; }
        }
        public DbDataValidList<T50Padding> PaddingFor64Bytes
        {
            get { return m_paddingFor64Bytes; }
        }

        IDbDataValidList<T50Padding> IDbTracesLabelsPaddingSettings.PaddingFor16Bytes
        {
            get
            {
                return m_paddingFor16Bytes;
            }
        }

        IDbDataValidList<T50Padding> IDbTracesLabelsPaddingSettings.PaddingFor64Bytes
        {
            get
            {
                return m_paddingFor64Bytes;
            }
        }
        #endregion
    }

    public class DbTracesLabelsPaddingSettingsBinaryFormatter : IDbObjectBinaryFormatter<DbTracesLabelsPaddingSettings>
    {
        /// <summary>
        /// Every formatter built in Serialize and Deserialize comes from this factory.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #region Construction        
        public DbTracesLabelsPaddingSettingsBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // The factory is checked before it is stored, because each serialize and deserialize
            // call depends on it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion

        #region IDbObjectBinaryFormatter Implementation

        /// <summary>
        /// All three creation methods return a new default object with empty lists. The data is
        /// filled in later by Deserialize.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbTracesLabelsPaddingSettings();
        }
        DbTracesLabelsPaddingSettings IDbObjectFormatter<DbTracesLabelsPaddingSettings>.CreateDbObject()
        {
            return new DbTracesLabelsPaddingSettings();
        }
        #endregion

        #region IDbBinaryFormatter Implementation
        /// <summary>
        /// The reader is not used here. Creating the object and reading its contents are separate
        /// steps.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbTracesLabelsPaddingSettings();
        }

        /// <summary>
        /// Deserialize polymorphic object.
        /// </summary>
        /// <param name="obj">Object instance to be initialized by encoded data.</param>
        /// <param name="reader">Encoded data.</param>
        /// <param name="serializationConfiguration">Serialization Configuration to use</param>
        /// <param name="polymorphicFormatter">Polymorphic &lt;=&gt; object type code converter.</param>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
                                            IDbSerializationConfiguration serializationConfiguration,
                                            IPolymorphicFormatter polymorphicFormatter)
        {
            DbTracesLabelsPaddingSettings instance = obj as DbTracesLabelsPaddingSettings;
            // An object of any other type is rejected with an InvalidCastException before any data
            // is read.
            if (instance == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into " +
                                                                   "DbTracesLabelsPaddingSettings", obj.GetType())));
            }

            // Fields from the DbObject base are read before this class's own lists, matching the
            // write order in Serialize.
            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            dbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            // Deserialize and Serialize each build the same enum and valid-list formatters, so
            // both sides encode padding values the same way.
            IPrimitiveBinaryFormatter<T50Padding> tracesPaddingFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<T50Padding>();
            IDbBinaryFormatter dataValidListBinaryFormatter = new DbDataValidListBinaryFormatter<T50Padding>(m_primitiveFormatterFactory, tracesPaddingFormatter);
            // The 16-byte list is read before the 64-byte list. Swapping this order, or the one in
            // Serialize, would load each list with the other's data.
            dataValidListBinaryFormatter.Deserialize(instance.PaddingFor16Bytes, reader, serializationConfiguration, polymorphicFormatter);
            dataValidListBinaryFormatter.Deserialize(instance.PaddingFor64Bytes, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Serialize polymorphic object.
        /// </summary>
        /// <param name="obj">Polymorphic object instance.</param>
        /// <param name="writer">Buffer receiving encoded data.</param>
        /// <param name="serializationConfiguration">Serialization Configuration to use</param>
        /// <param name="polymorphicFormatter">Polymorphic &lt;=&gt; object type code converter.</param>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            DbTracesLabelsPaddingSettings instance = obj as DbTracesLabelsPaddingSettings;
            if (instance == null)
            {
                // Serializing an object of the wrong type fails with the same InvalidCastException
                // as Deserialize.
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into " +
                                                                   "DbTracesLabelsPaddingSettings", obj.GetType())));
            }

            IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            // The base DbObject data is written before the padding lists, which is the order
            // Deserialize expects.
            dbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<T50Padding> tracesPaddingFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<T50Padding>();
            IDbBinaryFormatter dataValidListBinaryFormatter = new DbDataValidListBinaryFormatter<T50Padding>(m_primitiveFormatterFactory, tracesPaddingFormatter);
            // The write order is the 16-byte list, then the 64-byte list, mirroring the read order
            // in Deserialize.
            dataValidListBinaryFormatter.Serialize(instance.PaddingFor16Bytes, writer, serializationConfiguration, polymorphicFormatter);
            dataValidListBinaryFormatter.Serialize(instance.PaddingFor64Bytes, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion

    }
}
