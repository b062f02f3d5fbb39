namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.Database;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// Text formatter for <see cref="DbPtrStatisticTx"/>, a POD with the pointer value and pointer sequence status.
    /// </summary>
    public class DbPtrStatisticTxTextFormatter : IDbObjectTextFormatter<DbPtrStatisticTx>
    {
        /// <summary>
        /// Only the factory is stored; every sub-formatter is built afresh on each call.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor
        /// 
        /// Constructor takes a primitive formatter factory for creating formatters and will add the base object
        /// to the top of this buffers's data.
        /// </summary>
        /// <param name="primitiveFormatterFactory">The <see cref="IPrimitiveTextFormatterFactory"/> to use for 
        /// primitive primitiveBinaryFormatter creation</param>
        public DbPtrStatisticTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Fails at construction rather than on the first call that needs a field formatter.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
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
        /// <param name="reader"> <para><see cref="AttributeReader" /> object</para>.
        /// <q>SerializerInfo</q>SerializerInfo object</param>
        /// <returns>an instance of an IDbObject. Actually a DbPtrStatisticTx</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbPtrStatisticTx();
        }

        /// <summary>
        /// Deserialize a DbPtrStatisticTx. Initialize an object with a DbPtrStatisticTx
        /// 
        /// </summary>
        /// <param name="obj"> <para>object to be initialized with a DbPtrStatisticTx</para>.
        /// <q>reader</q>AttributeReader to be used for accessing data</param>
        /// <param name="reader"><q>serializerInfo</q>serializer information for this object</param>
        /// <param name="serializerInfo"><q>serializationConfiguration</q>configuration information for the data</param>
        /// <param name="serializationConfiguration"><q>polymorphicFormatter</q>PolymorphicFormatter for serialization
        /// and deserialization</param>
        /// <param name="polymorphicFormatter">IPolymorphicFormatter for deserialization</param>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo dataInfo;

            DbPtrStatisticTx statistics = obj as DbPtrStatisticTx;
            // A null obj also lands here, and then obj.GetType() in the message throws
            // NullReferenceException instead of the cast error.
            if( statistics == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format(@"Could not cast {0} into DbPtrStatisticTx", obj.GetType())));
            }

            // The base here is the plain object formatter, not the base statistic one used for Rx,
            // so the Tx text record has no statistic fields in its Parent section.
            IDbTextFormatter baseFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Sections are found by name, so their order in the text does not matter, and a
            // missing section leaves that field as CreateObject made it.
            if (reader.FindSerializer("Parent", serializerInfo, out dataInfo))
            {
                baseFormatter.Deserialize(obj, reader, dataInfo, serializationConfiguration, polymorphicFormatter);
            }

            var ushortFormatter = m_primitiveFormatterFactory.CreateUInt16TextFormatter();
            IDbTextFormatter ushortDataFormatter = new DbDataTextFormatter<ushort>(m_primitiveFormatterFactory, ushortFormatter);
            if (reader.FindSerializer("PtrValue", serializerInfo, out dataInfo))
            {
                ushortDataFormatter.Deserialize(statistics.PtrValue, reader, dataInfo, serializationConfiguration, polymorphicFormatter);
            }

            // In text the status is written by enum name, unlike the single byte of the binary
            // form, so renaming an enum member breaks reading of stored text.
            var enumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PointerSequenceStatus>();
            IDbTextFormatter enumDataFormatter = new DbDataTextFormatter<PointerSequenceStatus>(m_primitiveFormatterFactory, enumFormatter);
            if (reader.FindSerializer("PtrSequenceStatus", serializerInfo, out dataInfo))
            {
                enumDataFormatter.Deserialize(statistics.PtrSequenceStatus, reader, dataInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Serialize a DbPtrStatisticTx. Initialize an object with a DbPtrStatisticTx
        /// 
        /// <para>Serialization of <see cref="DbPtrStatisticTx" /> will serialize the base object, and all its
        /// current member variables will be serialized.</para>
        /// </summary>
        /// <param name="obj"> <para>object to be serialized</para>.
        /// <q>writer</q>AttributeWriter to be used for generating data</param>
        /// <param name="writer"><q>serializationConfiguration</q>configuration information for the data</param>
        /// <param name="serializationConfiguration"><q>polymorphicFormatter</q>PolymorphicFormatter for serialization
        /// and deserialization</param>
        /// <param name="polymorphicFormatter">IPolymorphicFormatter for serialization</param>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPtrStatisticTx statistics = obj as DbPtrStatisticTx;
            if(statistics == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format(@"Could not cast {0} into DbPtrStatisticTx", obj.GetType())));
            }

            IDbTextFormatter baseFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The header records the nested formatter's Version so a reader can tell which layout
            // the section was written with.
            writer.AddSerializerHeader("Parent", baseFormatter.Version);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var ushortFormatter = m_primitiveFormatterFactory.CreateUInt16TextFormatter();
            IDbTextFormatter ushortDataFormatter = new DbDataTextFormatter<ushort>(m_primitiveFormatterFactory, ushortFormatter);

            writer.AddSerializerHeader("PtrValue", ushortDataFormatter.Version);
            ushortDataFormatter.Serialize(statistics.PtrValue, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var enumFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PointerSequenceStatus>();
            IDbTextFormatter enumDataFormatter = new DbDataTextFormatter<PointerSequenceStatus>(m_primitiveFormatterFactory, enumFormatter);

            // This name must match the one looked up in Deserialize, or the status is skipped
            // silently on reading.
            writer.AddSerializerHeader("PtrSequenceStatus", enumDataFormatter.Version);
            enumDataFormatter.Serialize(statistics.PtrSequenceStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Provide the version number for the data.
        /// </summary>
        public uint Version
        {
            // Written into the header of whichever formatter nests this one; raise it if the
            // section layout changes.
            get { return 1; }
        }
    }
}
