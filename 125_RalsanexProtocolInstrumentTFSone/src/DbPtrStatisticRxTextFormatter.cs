namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.Database;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>
    /// Text formatter for <see cref="DbPtrStatisticRx"/>, a POD with values for error status and errors.
    /// </summary>
    public class DbPtrStatisticRxTextFormatter : IDbObjectTextFormatter<DbPtrStatisticRx>
    {
        /// <summary>
        /// Only the factory is stored; every sub-formatter is built afresh on each Serialize or
        /// Deserialize call, so this instance holds no per-call state.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constructor
        /// 
        /// Constructor takes a primitive formatter factory for creating formatters and will add the base statistics
        /// to the top of this buffers's data.
        /// </summary>
        /// <param name="primitiveFormatterFactory">The <see cref="IPrimitiveTextFormatterFactory"/> to use for 
        /// primitive primitiveBinaryFormatter creation</param>
        public DbPtrStatisticRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Fails at construction rather than on the first Serialize or Deserialize, where every
            // field formatter is made from this factory.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// Create an object and return it
        /// </summary>
        /// <returns>
        /// an initialized <see cref="DbPtrStatisticRx"/>
        /// </returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPtrStatisticRx();
        }

        /// <summary>
        /// Create an object and return it
        /// </summary>
        /// <returns>
        /// an initialized <see cref="DbPtrStatisticRx"/>
        /// </returns>
        DbPtrStatisticRx IDbObjectFormatter<DbPtrStatisticRx>.CreateDbObject()
        {
            return new DbPtrStatisticRx();
        }

        /// <summary>
        /// CreateObject. Create an object and return it
        /// 
        /// <para>CreateObject should create a DbPtrStatisticRx object.</para>
        /// </summary>
        /// <param name="reader"> <para><see cref="AttributeReader" /> object</para>.
        /// <q>SerializerInfo</q>SerializerInfo object</param>
        /// <returns>an instance of an IDbObject. Actually a DbPtrStatisticRx</returns>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbPtrStatisticRx();
        }

        /// <summary>
        /// Deserialize a DbPtrStatisticRx. Initialize an object with a DbPtrStatisticRx
        /// 
        /// </summary>
        /// <param name="obj"> <para>object to be initialized with a DbPtrStatisticRx</para>.
        /// <q>reader</q>AttributeReader to be used for accessing data</param>
        /// <param name="reader"><q>serializerInfo</q>serializer information for this object</param>
        /// <param name="serializerInfo"><q>serializationConfiguration</q>configuration information for the data</param>
        /// <param name="serializationConfiguration"><q>polymorphicFormatter</q>PolymorphicFormatter for serialization
        /// and deserialization</param>
        /// <param name="polymorphicFormatter">IPolymorphicFormatter for deserialization</param>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo dataInfo;

            DbPtrStatisticRx statistics = obj as DbPtrStatisticRx;
            // A null obj also lands here, and then obj.GetType() in the message throws
            // NullReferenceException instead of the cast error.
            if (statistics == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format(@"Could not cast {0} into DbPtrStatisticRx", obj.GetType())));
            }

            // The base statistic fields are read into the same obj, so they fill the inherited
            // part of the statistic before the pointer fields are read.
            IDbTextFormatter baseFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // Each section is looked up by name, so a record lacking a section leaves those fields
            // as CreateObject made them instead of failing.
            if (reader.FindSerializer("Parent", serializerInfo, out dataInfo))
            {
                baseFormatter.Deserialize(obj, reader, dataInfo, serializationConfiguration, polymorphicFormatter);
            }

            IDbTextFormatter errorFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter errorDataContainerFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorFormatter);
            var enumIDFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PointerId>();
            // Errors is keyed by PointerId written as enum text, and each value is a DbData of
            // ErrorContainer; this shape must match the one built in Serialize or the section will
            // not read back.
            IDbTextFormatter dictionaryFormatter = new DictionaryContainerTextFormatter<PointerId, DbData<ErrorContainer>>(m_primitiveFormatterFactory, enumIDFormatter, errorDataContainerFormatter);
            if (reader.FindSerializer("Errors", serializerInfo, out dataInfo))
            {
                // Errors, PtrValue and CumulativePtrOffset are filled in place, so the statistic
                // must already hold these members, as a new DbPtrStatisticRx from CreateObject
                // does.
                dictionaryFormatter.Deserialize(statistics.Errors, reader, dataInfo, serializationConfiguration, polymorphicFormatter);
            }

            var ushortFormatter = m_primitiveFormatterFactory.CreateUInt16TextFormatter();
            IDbTextFormatter ushortDataFormatter = new DbDataTextFormatter<ushort>(m_primitiveFormatterFactory, ushortFormatter);
            if (reader.FindSerializer("PtrValue", serializerInfo, out dataInfo))
            {
                ushortDataFormatter.Deserialize(statistics.PtrValue, reader, dataInfo, serializationConfiguration, polymorphicFormatter);
            }

            // CumulativePtrOffset is a signed int while PtrValue is an unsigned short, so the
            // offset can go negative.
            var intFormatter = m_primitiveFormatterFactory.CreateInt32TextFormatter();
            IDbTextFormatter intDataFormatter = new DbDataTextFormatter<int>(m_primitiveFormatterFactory, intFormatter);
            if (reader.FindSerializer("CumulativePtrOffset", serializerInfo, out dataInfo))
            {
                intDataFormatter.Deserialize(statistics.CumulativePtrOffset, reader, dataInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Serialize a DbPtrStatisticRx. Initialize an object with a DbPtrStatisticRx
        /// 
        /// <para>Serialization of <see cref="DbPtrStatisticRx" /> will serialize base statistics, and all its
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
            DbPtrStatisticRx statistics = obj as DbPtrStatisticRx;
            if (statistics == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format(@"Could not cast {0} into DbPtrStatisticRx", obj.GetType())));
            }

            IDbTextFormatter baseFormatter = new DbBaseStatisticTextFormatter(m_primitiveFormatterFactory);
            // Each section is a header carrying the sub-formatter's Version, its data, then a
            // footer; a missing footer would leave the following sections nested inside this one.
            writer.AddSerializerHeader("Parent", baseFormatter.Version);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IDbTextFormatter errorFormatter = new ErrorContainerTextFormatter(m_primitiveFormatterFactory);
            IDbTextFormatter errorDataContainerFormatter = new DbDataContainerTextFormatter<ErrorContainer>(m_primitiveFormatterFactory, errorFormatter);
            var enumIDFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PointerId>();
            IDbTextFormatter dictionaryFormatter = new DictionaryContainerTextFormatter<PointerId, DbData<ErrorContainer>>(m_primitiveFormatterFactory, enumIDFormatter, errorDataContainerFormatter);

            // The names written here must match those looked up in Deserialize exactly, or the
            // field is skipped silently on reading.
            writer.AddSerializerHeader("Errors", dictionaryFormatter.Version);
            dictionaryFormatter.Serialize(statistics.Errors, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var ushortFormatter = m_primitiveFormatterFactory.CreateUInt16TextFormatter();
            IDbTextFormatter ushortDataFormatter = new DbDataTextFormatter<ushort>(m_primitiveFormatterFactory, ushortFormatter);

            writer.AddSerializerHeader("PtrValue", ushortDataFormatter.Version);
            ushortDataFormatter.Serialize(statistics.PtrValue, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var intFormatter = m_primitiveFormatterFactory.CreateInt32TextFormatter();
            IDbTextFormatter intDataFormatter = new DbDataTextFormatter<int>(m_primitiveFormatterFactory, intFormatter);

            writer.AddSerializerHeader("CumulativePtrOffset", intDataFormatter.Version);
            intDataFormatter.Serialize(statistics.CumulativePtrOffset, writer, serializationConfiguration, polymorphicFormatter);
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
