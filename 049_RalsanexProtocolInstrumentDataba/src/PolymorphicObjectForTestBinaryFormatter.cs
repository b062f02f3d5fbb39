/*
 * Reads and writes a PolymorphicObjectForTest as a binary stream by chaining four inner formatters
 * in a fixed sequence: the base object part, then PolymorphicDbData, PolymorphicList and
 * PolymorphicDictionary. Serialize and Deserialize build the same formatter chain and walk it in
 * the same sequence. No markers separate the parts, so the reader only lands on the right bytes
 * while both sequences stay identical. The inner formatters are created anew on each call from the
 * primitive formatter factory and the identifier object held in fields, and the caller's
 * polymorphic formatter is passed through to each of them.
 */
namespace Ralsanex.Protocol.Instrument.Database
{
    using System;
    using System.Collections.Generic;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    /// <summary>
    /// The interface members are implemented explicitly, so they are reached only through an
    /// IDbObjectBinaryFormatter, IDbObjectFormatter or IDbBinaryFormatter reference.
    /// </summary>
    public class PolymorphicObjectForTestBinaryFormatter : IDbObjectBinaryFormatter<PolymorphicObjectForTest>
    {
        #region Members

        /// <summary>
        /// The Unique identifier factory
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;

        /// <summary>
        /// The IPrimitiveBinaryFormatterFactory
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        #endregion

        #region Constructor

        /// <summary>
        ///  Default constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">the Primitive Formatter Factory.</param>
        /// <param name="objectID">the Unique identifier factory.</param>
        public PolymorphicObjectForTestBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both dependencies are checked before either field is set; they are the only state
            // this formatter keeps, and every Serialize and Deserialize call builds its inner
            // formatters from them.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_dbObjectID = objectID;
            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region Public Methods

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new PolymorphicObjectForTest();
        }

        PolymorphicObjectForTest IDbObjectFormatter<PolymorphicObjectForTest>.CreateDbObject()
        {
            return new PolymorphicObjectForTest();
        }

        /// <summary>
        /// The reader is not consulted here: an empty instance is returned, and Deserialize fills
        /// it afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new PolymorphicObjectForTest();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Any object other than a PolymorphicObjectForTest is reported through Guard.Throw as
            // an InvalidCastException that names its runtime type.
            PolymorphicObjectForTest polymorphicObject = obj as PolymorphicObjectForTest;
            if (polymorphicObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into PolymorphicObjectForTest", obj.GetType())));
            }

            // The base object formatter is handed the whole object, not one of its members, and
            // reads its part first, using the identifier object given to the constructor.
            IDbBinaryFormatter domainObject = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            domainObject.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            // Members are read in place: each inner formatter receives the member object that
            // already exists on polymorphicObject, because Deserialize returns nothing.
            IDbBinaryFormatter dbData = new DbDataContainerBinaryFormatter<BaseContainerForTest>(this.m_primitiveFormatterFactory, polymorphicFormatter);
            dbData.Deserialize(polymorphicObject.PolymorphicDbData, reader, serializationConfiguration, polymorphicFormatter);
            // The list is read through two layers: a list formatter for the BaseContainerForTest
            // items is wrapped as the inner formatter of a DbData container formatter for the
            // whole List.
            IDbBinaryFormatter polymorphicListFormatter = new ListContainerBinaryFormatter<BaseContainerForTest>(this.m_primitiveFormatterFactory, polymorphicFormatter);
            IDbBinaryFormatter polymorphicListDbData = new DbDataContainerBinaryFormatter<List<BaseContainerForTest>>(this.m_primitiveFormatterFactory, polymorphicListFormatter);
            polymorphicListDbData.Deserialize(polymorphicObject.PolymorphicList, reader, serializationConfiguration, polymorphicFormatter);
            // The dictionary formatter is typed uint to BaseContainerForTest and takes the
            // factory's UInt32 formatter together with the polymorphic formatter; it is read last
            // because Serialize writes it last.
            IPrimitiveBinaryFormatter<uint> uintFormatter = this.m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter dictionaryFormatter = new DictionaryContainerBinaryFormatter<uint, BaseContainerForTest>(this.m_primitiveFormatterFactory, uintFormatter, polymorphicFormatter);
            dictionaryFormatter.Deserialize(polymorphicObject.PolymorphicDictionary, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Mirrors Deserialize step for step. Adding, removing or reordering a part here without
        /// the same change there shifts every later read.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            PolymorphicObjectForTest polymorphicObject = obj as PolymorphicObjectForTest;
            if (polymorphicObject == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into PolymorphicObjectForTest", obj.GetType())));
            }

            IDbBinaryFormatter domainObject = new DbObjectBinaryFormatter(this.m_primitiveFormatterFactory, this.m_dbObjectID);
            domainObject.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter dbData = new DbDataContainerBinaryFormatter<BaseContainerForTest>(this.m_primitiveFormatterFactory, polymorphicFormatter);
            dbData.Serialize(polymorphicObject.PolymorphicDbData, writer, serializationConfiguration, polymorphicFormatter);
            IDbBinaryFormatter polymorphicListFormatter = new ListContainerBinaryFormatter<BaseContainerForTest>(this.m_primitiveFormatterFactory, polymorphicFormatter);
            IDbBinaryFormatter polymorphicListDbData = new DbDataContainerBinaryFormatter<List<BaseContainerForTest>>(this.m_primitiveFormatterFactory, polymorphicListFormatter);
            polymorphicListDbData.Serialize(polymorphicObject.PolymorphicList, writer, serializationConfiguration, polymorphicFormatter);
            IPrimitiveBinaryFormatter<uint> uintFormatter = this.m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
            IDbBinaryFormatter dictionaryFormatter = new DictionaryContainerBinaryFormatter<uint, BaseContainerForTest>(this.m_primitiveFormatterFactory, uintFormatter, polymorphicFormatter);
            dictionaryFormatter.Serialize(polymorphicObject.PolymorphicDictionary, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
