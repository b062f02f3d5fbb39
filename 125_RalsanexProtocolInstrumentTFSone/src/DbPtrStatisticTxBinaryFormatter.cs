namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// Binary formatter for Tx pointer statistics (<see cref="DbPtrStatisticTx"/>).
    /// </summary>
    public class DbPtrStatisticTxBinaryFormatter : IDbObjectBinaryFormatter<DbPtrStatisticTx>
    {
        /// <summary>
        /// Passed to the base object formatter on both paths, so the same ID frames the base fields
        /// in writing and in reading.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor
        /// 
        /// Constructor takes a primitive formatter factory for creating formatters and will add the base object
        /// to the top of this buffers's data.
        /// </summary>
        /// <param name="primitiveFormatterFactory">The <see cref="IPrimitiveBinaryFormatterFactory"/> to use for 
        /// primitive primitiveBinaryFormatter creation</param>
        /// <param name="objectID">The Object ID for this object</param>
        public DbPtrStatisticTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Create an object and return it
        /// </summary>
        /// <returns>
        /// an initialized <see cref="DbPtrStatisticTx"/>
        /// </returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPtrStatisticTx();
        }

        /// <summary>
        /// Create an object and return it
        /// </summary>
        /// <returns>
        /// an initialized <see cref="DbPtrStatisticTx"/>
        /// </returns>
        DbPtrStatisticTx IDbObjectFormatter<DbPtrStatisticTx>.CreateDbObject()
        {
            return new DbPtrStatisticTx();
        }

        /// <summary>
        /// CreateObject. Create an object and return it
        /// 
        /// <para>CreateObject should create a DbPtrStatisticTx object.</para>
        /// </summary>
        /// <param name="reader"><see cref="IDbBinaryReader"/> object</param>
        /// <returns>an instance of an IDbObject. Actually a DbPtrStatisticTx</returns>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbPtrStatisticTx();
        }

        /// <summary>
        /// Deserialize a DbPtrStatisticTx. Initialize an object with a DbPtrStatisticTx
        /// 
        /// </summary>
        /// <param name="obj"> <para>object to be initialized with a DbPtrStatisticTx</para>.
        /// <q>reader</q>InstrSerializationBinaryReader to be used for accessing data</param>
        /// <param name="reader"><q>serializationConfiguration</q>configuration information for the data</param>
        /// <param name="serializationConfiguration"><q>polymorphicFormatter</q>PolymorphicFormatter for serialization
        /// and deserialization</param>
        /// <param name="polymorphicFormatter">IPolymorphicFormatter for deserialization</param>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // A null obj also lands here, and then obj.GetType() in the message throws
            // NullReferenceException instead of the cast error.
            DbPtrStatisticTx statistics = obj as DbPtrStatisticTx;
            if (statistics == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format(@"Could not cast {0} into DbPtrStatisticTx",obj.GetType())));
            }

            // The binary form has no section names, so fields are read strictly by position: base
            // object, PtrValue, then PtrSequenceStatus. This order must match Serialize exactly or
            // every later field is misread.
            IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Unlike the text formatter, there is no lookup that can be skipped; a short or
            // truncated stream fails here or in a later field instead of leaving defaults.
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            var ushortFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
            IDbBinaryFormatter ushortDataFormatter = new DbDataBinaryFormatter<ushort>(m_primitiveFormatterFactory, ushortFormatter);

            ushortDataFormatter.Deserialize(statistics.PtrValue, reader, serializationConfiguration, polymorphicFormatter);

            // The status is stored as a single byte, so PointerSequenceStatus values must fit in a
            // byte to survive a round trip.
            var enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PointerSequenceStatus>();
            IDbBinaryFormatter enumDataFormatter = new DbDataBinaryFormatter<PointerSequenceStatus>(m_primitiveFormatterFactory, enumFormatter);

            enumDataFormatter.Deserialize(statistics.PtrSequenceStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Serialize a DbPtrStatisticTx. Initialize an object with a DbPtrStatisticTx
        /// 
        /// <para>Serialization of <see cref="DbPtrStatisticTx" /> will serialize the base object, and all its
        /// current member variables will be serialized.</para>
        /// </summary>
        /// <param name="obj"> <para>object to be serialized</para>.
        /// <q>writer</q>IDbBinaryWriter to be used for generating data</param>
        /// <param name="writer"><q>serializationConfiguration</q>configuration information for the data</param>
        /// <param name="serializationConfiguration"><q>polymorphicFormatter</q>PolymorphicFormatter for serialization
        /// and deserialization</param>
        /// <param name="polymorphicFormatter">IPolymorphicFormatter for serialization</param>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPtrStatisticTx statistics = obj as DbPtrStatisticTx;
            if (statistics == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format(@"Could not cast {0} into DbPtrStatisticTx", obj.GetType())));
            }

            IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            // Adding, removing or reordering a field changes the byte layout, and records written
            // before the change will no longer read correctly, since nothing in this stream marks
            // a version.
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            var ushortFormatter = m_primitiveFormatterFactory.CreateUInt16BinaryFormatter();
            IDbBinaryFormatter ushortDataFormatter = new DbDataBinaryFormatter<ushort>(m_primitiveFormatterFactory, ushortFormatter);

            // Written as an unsigned 16-bit value, so PtrValue takes two bytes in the stream.
            ushortDataFormatter.Serialize(statistics.PtrValue, writer, serializationConfiguration, polymorphicFormatter);

            var enumFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<PointerSequenceStatus>();
            IDbBinaryFormatter enumDataFormatter = new DbDataBinaryFormatter<PointerSequenceStatus>(m_primitiveFormatterFactory, enumFormatter);

            enumDataFormatter.Serialize(statistics.PtrSequenceStatus, writer, serializationConfiguration, polymorphicFormatter);
        }
    }
}
