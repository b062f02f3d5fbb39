using Ralsanex.Kernos.Framework.Core;

using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Provides a base implementation for storing particular States (valid, invalid, unsupported...)
    /// of classes which extend from this class.
    /// </summary>
    [Serializable]
    public class DbDataState : IDbDataState
    {
        #region Fields
        /// <summary>
        /// Every new instance starts as Unsupported until a state is set or read.
        /// </summary>
        private DataState m_state;
        #endregion

        #region Constructors
        public DbDataState()
        {
            m_state = DataState.Unsupported;
        }
        #endregion

        #region IDbDataState Members

        /// <summary>
        /// Sets or gets the State of the Test Data.
        /// In most cases data loaded from a file will always have a valid state. However
        /// the user can specify an "Unsupported" result, which is then set in the GUI as well
        /// as sent across the network.
        /// 
        /// The product could also send an "Unsupported" state for an OFL100 configuration, if it
        /// does not function with the current OFL100 configuration.
        /// </summary>
        public virtual DataState State
        {
            get
            {
                return m_state;
            }
            set
            {
                m_state = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds one value next to the state it inherits. For string the value starts empty rather than
    /// null.
    /// </summary>
    [Serializable]
    public class DbData<T> : DbDataState, IDbData<T>
    {
        #region Fields
        private T m_value;
        #endregion

        #region Constructors
        public DbData()
        {
            m_value = default(T);

            //== this is done in case of string, which runs into a null
            //   exception in the binary formatter.
            if (typeof(T) == typeof(string))
            {
                var converter = TypeDescriptor.GetConverter(typeof(T));
                // Converting from an empty string gives an empty string, so string values never
                // start as null.
                m_value = (T)converter.ConvertFrom(string.Empty);
            }
        }

        public DbData(T data) : this()
        {
            m_value = data;
        }
        #endregion

        #region IDbData Members

        public virtual T Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Binary layout, in order: the fields written by DoSerialize, then the state byte only when
    /// states are included, then the value. Deserialize reads back in the same order, so both sides
    /// must use the same configuration.
    /// </summary>
    public abstract class DbDataBinaryFormatter<TDbData, T> : IDbBinaryFormatter where TDbData : DbData<T>, new()
    {
        #region Fields
        private readonly IPrimitiveBinaryFormatter<T> m_primitiveFormatter;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        #endregion

        protected IPrimitiveBinaryFormatter<T> PrimitiveFormatter
        {
            get
            {
                return m_primitiveFormatter;
            }
        }

        protected IPrimitiveBinaryFormatterFactory PrimitiveFormatterFactory
        {
            get
            {
                return m_primitiveFormatterFactory;
            }
        } 

        #region Constructors
        protected DbDataBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IPrimitiveBinaryFormatter<T> primitiveFormatter)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveReaderFactory");
            Guard.ThrowIfParamNull(primitiveFormatter, "primitiveReader");
            m_primitiveFormatter = primitiveFormatter;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion

        #region IDbBinaryFormatter Members
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbData = obj as TDbData;
            if (dbData == null)
            {
                // Guard.Throw is expected to throw. If it returned, the call below would receive a
                // null object.
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(TDbData))));
            }
            DoDeserialize(dbData, reader, serializationConfiguration, polymorphicFormatter);

            if (serializationConfiguration.IsStatesIncluded)
            {
                // The state is held as a single byte through the enum byte formatter.
                dbData.State = PrimitiveFormatterFactory.CreateEnumByteBinaryFormatter<DataState>().Read(reader);
            }

            dbData.Value = m_primitiveFormatter.Read(reader);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbData = obj as TDbData;
            if (dbData == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(TDbData))));
            }
            DoSerialize(dbData, writer, serializationConfiguration, polymorphicFormatter);

            if (serializationConfiguration.IsStatesIncluded)
            {
                PrimitiveFormatterFactory.CreateEnumByteBinaryFormatter<DataState>().Write(dbData.State, writer);
            }
            m_primitiveFormatter.Write(dbData.Value, writer);
        }

        /// <summary>
        /// Returns an empty instance. Deserialize fills it afterwards.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new TDbData();
        }
        #endregion
        protected virtual void DoDeserialize(TDbData dbData, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
        }

        protected virtual void DoSerialize(TDbData dbData, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {

        }
    }

    public class DbDataBinaryFormatter<T> : DbDataBinaryFormatter<DbData<T>, T>
    {
        public DbDataBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IPrimitiveBinaryFormatter<T> primitiveFormatter) : base(primitiveFormatterFactory, primitiveFormatter)
        {
        }
    }


    /// <summary>
    /// Forwards Value and State to an inner DbData, so that a wrapped existing DbData can be shared
    /// and exposed through TInterface.
    /// </summary>
    [Serializable]
    public sealed class DbDataContainer<T, TInterface> : DbData<T>, IDbData<TInterface>, IEquatable<DbData<T>> where T : class, TInterface, new()
    {
        #region Fields
        private DbData<T> m_dbData;
        #endregion
        #region Constructors
        public DbDataContainer()
        {
            m_dbData = new DbData<T> { Value = new T() };
        }

        public DbDataContainer(T data)
        {
            m_dbData = new DbData<T>(data);
        }

        /// <summary>
        /// The given instance is shared, not copied, so changes show on both sides.
        /// </summary>
        public DbDataContainer(DbData<T> dbData)
        {
            m_dbData = dbData;
        }
        #endregion

        public override T Value
        {
            get
            {
                return m_dbData.Value;
            }
            set
            {
                m_dbData.Value = value;
            }
        }

        /// <summary>
        /// Sets or gets the State of the Test Data.
        /// In most cases data loaded from a file will always have a valid state. However
        /// the user can specify an "Unsupported" result, which is then set in the GUI as well
        /// as sent across the network.
        /// 
        /// The product could also send an "Unsupported" state for an OFL100 configuration, if it
        /// does not function with the current OFL100 configuration.
        /// </summary>
        public override DataState State
        {
            get
            {
                return m_dbData.State;
            }
            set
            {
                m_dbData.State = value;
            }
        }

        #region IDbData<TInterface> Members

        TInterface IDbData<TInterface>.Value
        {
            get
            {
                return (TInterface)(object)Value;
            }
        }
        #endregion

        #region Equality 
        /// <summary>
        /// Equality and hash are delegated to the inner DbData's own Equals and GetHashCode.
        /// </summary>
        public bool Equals(DbData<T> other)
        {
            return ReferenceEquals(this, other) || m_dbData.Equals(other);
        }

        public override bool Equals(object obj)
        {
            DbData<T> dbObj = obj as DbData<T>;
            if (dbObj != null)
            {
                return Equals(dbObj);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return m_dbData.GetHashCode();
        }
        #endregion
    }

    /// <summary>
    /// Like DbDataBinaryFormatter, but the value is a complex object whose contents are written by
    /// a nested formatter. The order is DoSerialize fields, then the optional state, then the value
    /// body.
    /// </summary>
    public abstract class DbDataContainerBinaryFormatter<TDbData, T> : IDbBinaryFormatter where TDbData : DbData<T>, new()
    where T : new()
    {
        protected readonly IDbBinaryFormatter m_binaryFormatter;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        protected IDbBinaryFormatter ContainerBinaryFormatter
        {
            get
            {
                return m_binaryFormatter;
            }
        }

        protected IPrimitiveBinaryFormatterFactory PrimitiveFormatterFactory
        {
            get
            {
                return m_primitiveFormatterFactory;
            }
        }
        protected DbDataContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbBinaryFormatter binaryFormatter)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveReaderFactory");
            Guard.ThrowIfParamNull(binaryFormatter, "primitiveReader");
            m_binaryFormatter = binaryFormatter;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbData = obj as TDbData;
            if (dbData == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(TDbData))));
            }
            DoDeserialize(dbData, reader, serializationConfiguration, polymorphicFormatter);

            if (serializationConfiguration.IsStatesIncluded)
            {
                dbData.State = PrimitiveFormatterFactory.CreateEnumByteBinaryFormatter<DataState>().Read(reader);
            }

            // A new value object is created and filled on every read, replacing whatever Value
            // held before.
            dbData.Value = (T)m_binaryFormatter.CreateObject(reader);
            m_binaryFormatter.Deserialize(dbData.Value, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbData = obj as TDbData;
            if (dbData == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(TDbData))));
            }

            DoSerialize(dbData, writer, serializationConfiguration, polymorphicFormatter);

            if (serializationConfiguration.IsStatesIncluded)
            {
                IPrimitiveBinaryFormatter<DataState> formatter = PrimitiveFormatterFactory.CreateEnumByteBinaryFormatter<DataState>();
                formatter.Write(dbData.State, writer);
            }
            m_binaryFormatter.Serialize(dbData.Value ,writer, serializationConfiguration, polymorphicFormatter);
        }

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new TDbData();
        }
        #endregion

        protected virtual void DoDeserialize(TDbData dbData, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
        }

        protected virtual void DoSerialize(TDbData dbData, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {

        }
    }

    public sealed class DbDataContainerBinaryFormatter<T> : DbDataContainerBinaryFormatter<DbData<T>, T> where T: new()
    {
        public DbDataContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbBinaryFormatter binaryFormatter) : base(primitiveFormatterFactory, binaryFormatter)
        {
        }
    }



    /// <summary>
    /// Text form. States and values are written as child elements named "State" and "Value", each
    /// with its own version. On read, a missing child leaves the current field unchanged.
    /// </summary>
    public abstract class DbDataContainerTextFormatter<TDbData, T> : IDbTextFormatter where TDbData : DbData<T>, new()
    where T: class, new()
    {
        #region Fields
        protected readonly IDbTextFormatter m_textFormatter;
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
        #endregion
        #region Properties
        protected IDbTextFormatter ContainerTextFormatter
        {
            get
            {
                return m_textFormatter;
            }
        }

        protected IPrimitiveTextFormatterFactory PrimitiveFormatterFactory
        {
            get
            {
                return m_primitiveFormatterFactory;
            }
        }

        #endregion

        #region Constructors
        protected DbDataContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory, IDbTextFormatter textFormatter)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveReaderFactory");
            Guard.ThrowIfParamNull(textFormatter, "primitiveReader");
            m_textFormatter = textFormatter;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion

        #region IDbTextFormatter Members
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbData = obj as TDbData;
            if (dbData == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(TDbData))));
            }
            DoDeserialize(dbData, reader, serializerInfo, serializationConfiguration, polymorphicFormatter);

            AttributeReader.SerializerInfo childSerializerInfo;
            // A file written without states, or without the State element, keeps the existing
            // state, which is Unsupported for a new object.
            if (serializationConfiguration.IsStatesIncluded && reader.FindSerializer("State", serializerInfo, out childSerializerInfo))
            {
                IPrimitiveTextFormatter<DataState> formatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<DataState>();
                dbData.State = formatter.Read(reader, childSerializerInfo);
            }

            if (reader.FindSerializer("Value", serializerInfo, out childSerializerInfo))
            {
                var value = (T)m_textFormatter.CreateObject(reader, childSerializerInfo);
                // When CreateObject returns null, the previous value is kept and its contents are
                // not read.
                if (value != null)
                {
                    dbData.Value = value;
                    m_textFormatter.Deserialize(dbData.Value, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
                }
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var dbData = obj as TDbData;
            if (dbData == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into {1}", obj.GetType(), typeof(TDbData))));
            }
            DoSerialize(dbData, writer, serializationConfiguration, polymorphicFormatter);

            if (serializationConfiguration.IsStatesIncluded)
            {
                IPrimitiveTextFormatter<DataState> formatter = PrimitiveFormatterFactory.CreateEnumTextFormatter<DataState>();
                writer.AddSerializerHeader("State", formatter.Version);
                formatter.Write(dbData.State, writer);
                writer.AddSerializerFooter();
            }

            writer.AddSerializerHeader("Value", m_textFormatter.Version);
            m_textFormatter.Serialize(dbData.Value, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new TDbData();
        }

        #endregion
        /// <summary>
        /// Written as the "v" attribute of this object's element. Subclasses override it when their
        /// layout changes.
        /// </summary>
        public virtual uint Version
        {
            get
            {
                return 1;
            }
        }


        protected virtual void DoDeserialize(TDbData dbData, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
        }

        protected virtual void DoSerialize(TDbData dbData, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {

        }
    }

    public sealed class DbDataContainerTextFormatter<T> : DbDataContainerTextFormatter<DbData<T>, T> where T: class, new()
    {
        public DbDataContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory, IDbTextFormatter textFormatter) : base(primitiveFormatterFactory, textFormatter) {}
    }

    /// <summary>
    /// Provides a DbData object which also provides a list of available values.
    /// Often users in the GUI need to select from a list of possible options.
    /// The Protocol is responsible for creating the list of options, while the GUI can recognise
    /// this type and provide the user with a combo-box from which to present these options.
    /// </summary>
    /// <typeparam name="T">Type to store, for example an XFPPPrbsBitRate object.</typeparam>
    [Serializable]
    public class DbDataValidList<T> : DbData<T>, IDbDataValidList<T>

    {
        #region Constructors
        /// <summary>
        /// The list passed in is stored as given, not copied, so outside changes show through
        /// AvailableList.
        /// </summary>
        public DbDataValidList(List<T> validList)
        {
            m_list = validList;
        }

        public DbDataValidList()
        {
            m_list = new List<T>();
        }
        #endregion

        #region IDbDataValidList Members

        public virtual List<T> AvailableList
        {
            get
            {
                return m_list;
            }
        }

        /// <summary>
        /// Through the interface the list is read-only; the public property returns the mutable
        /// list itself.
        /// </summary>
        IList<T> IDbDataValidList<T>.AvailableList
        {
            get
            {
                return m_list.AsReadOnly();
            }
        }

        #endregion

        /// <summary>
        /// Not null unless a null list was passed to the constructor.
        /// </summary>
        private List<T> m_list;
    }

    /// <summary>
    /// Provides a DbData object which also provides a list of available values.
    /// Often users in the GUI need to select from a list of possible options.
    /// The Protocol is responsible for creating the list of options, while the GUI can recognise
    /// this type and provide the user with a combo-box from which to present these options.
    /// </summary>
    /// <typeparam name="T">Type from which this Db object inherits, and stores. For example
    /// an object which implements XFPPrbsBitRate</typeparam>
    /// <typeparam name="TInterface">Interface implemented by T, such as XPPPrbsBitRate.</typeparam>
    [Serializable]
    public class DbDataContainerValidList<T, TInterface> : DbDataValidList<T>, IDbDataValidList<TInterface>, IEquatable<DbDataValidList<T>> 
        where T : class, TInterface, new()
    {
        #region Fields
        private readonly DbDataValidList<T> m_dbDataValidList;
        #endregion
        #region Constructors
        public DbDataContainerValidList()
        {
            m_dbDataValidList = new DbDataValidList<T>();
        }
        #endregion

        public override T Value
        {
            get
            {
                return m_dbDataValidList.Value;
            }
            set
            {
                m_dbDataValidList.Value = value;
            }
        }

        /// <summary>
        /// Sets or gets the State of the Test Data.
        /// In most cases data loaded from a file will always have a valid state. However
        /// the user can specify an "Unsupported" result, which is then set in the GUI as well
        /// as sent across the network.
        /// 
        /// The product could also send an "Unsupported" state for an OFL100 configuration, if it
        /// does not function with the current OFL100 configuration.
        /// </summary>
        public override DataState State
        {
            get
            {
                return m_dbDataValidList.State;
            }
            set
            {
                m_dbDataValidList.State = value;
            }
        }

        /// <summary>
        /// Stores a list, which is populated by the protocol based on the devices
        /// specific configurations that have been selected.
        /// For instance, available bit rates on the OFL100 will vary based on the reach
        /// and wavelength the OFL configuration was set to.
        /// </summary>
        public override List<T> AvailableList
        {
            get
            {
                return m_dbDataValidList.AvailableList;
            }
        }

        #region IDbDataValidList<TInterface> Members
        TInterface IDbData<TInterface>.Value
        {
            get
            {
                return (TInterface)(object)Value;
            }
        }

        IList<TInterface> IDbDataValidList<TInterface>.AvailableList
        {
            get
            {
                // Presents the inner list as TInterface items, read-only, without copying it.
                return new ReadOnlyListContainer<T, TInterface>(m_dbDataValidList.AvailableList);
            }
        }

        #endregion

        #region Equality
        public bool Equals(DbDataValidList<T> other)
        {
            return ReferenceEquals(this, other) || m_dbDataValidList.Equals(other);
        }

        public override bool Equals(object obj)
        {
            DbDataValidList<T> dbObj = obj as DbDataValidList<T>;
            if(dbObj != null)
            {
                return Equals(dbObj);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return m_dbDataValidList.GetHashCode();
        }
        #endregion
    }

    /// <summary>
    /// The allowed-value list is written before the state and value, and only when states are
    /// included; reading must use the same setting or the stream falls out of step.
    /// </summary>
    public sealed class DbDataContainerValidListBinaryFormatter<T> : DbDataContainerBinaryFormatter<DbDataValidList<T>, T> where T : new()
    {
        public DbDataContainerValidListBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbBinaryFormatter binaryFormatter) : base(primitiveFormatterFactory, binaryFormatter)
        {
        }

        protected override void DoDeserialize(DbDataValidList<T> dbDataValidList, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded)
            {
                IDbBinaryFormatter listFormatter = new ListContainerBinaryFormatter<T>(PrimitiveFormatterFactory, ContainerBinaryFormatter);
                // Items are deserialized into the existing AvailableList, so that instance must
                // not be null.
                listFormatter.Deserialize(dbDataValidList.AvailableList, reader, serializationConfiguration, polymorphicFormatter);
            }
        }

        protected override void DoSerialize(DbDataValidList<T> dbDataValidList, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded)
            {
                IDbBinaryFormatter listFormatter = new ListContainerBinaryFormatter<T>(PrimitiveFormatterFactory, ContainerBinaryFormatter);
                listFormatter.Serialize(dbDataValidList.AvailableList, writer, serializationConfiguration, polymorphicFormatter);
            }
        }
    }


    public sealed class DbDataContainerValidListTextFormatter<T> : DbDataContainerTextFormatter<DbDataValidList<T>, T> where T : class, new()
    {
        public DbDataContainerValidListTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory, IDbTextFormatter textFormatter) : base(primitiveFormatterFactory, textFormatter) {}

        protected override void DoDeserialize(DbDataValidList<T> dbDataValidList, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo childSerializerInfo;
            // The list is read only when states are included and the element is present; otherwise
            // the current list is kept.
            if (serializationConfiguration.IsStatesIncluded && reader.FindSerializer("AvailableList", serializerInfo, out childSerializerInfo))
            {
                IDbTextFormatter listFormatter = new ListContainerTextFormatter<T>(PrimitiveFormatterFactory, ContainerTextFormatter);
                listFormatter.Deserialize(dbDataValidList.AvailableList, reader, childSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        protected override void DoSerialize(DbDataValidList<T> dbDataValidList, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded)
            {
                IDbTextFormatter listFormatter = new ListContainerTextFormatter<T>(PrimitiveFormatterFactory, ContainerTextFormatter);
                writer.AddSerializerHeader("AvailableList", listFormatter.Version);
                listFormatter.Serialize(dbDataValidList.AvailableList, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }
        }
    }

    /// <summary>
    /// Stores a valid range of values for a given DbData type. When a range is used,
    /// the client GUI provides a slider bar or range settings to choose the range from.
    /// This object also provides a minimum and maximum value.
    /// </summary>
    /// <typeparam name="T">Type to store, for example an XFPPrbsBitRate object.</typeparam>
    [Serializable]
    public class DbDataValidRange<T> : DbData<T>, IDbDataValidRange<T>
    {

        #region Constructors
        public DbDataValidRange(T minimumValue, T maximumValue)
        {
            m_min = minimumValue;
            m_max = maximumValue;
        }

        /// <summary>
        /// Min and Max stay at default(T), which is null for reference types. The binary formatter
        /// creates them on read if needed.
        /// </summary>
        public DbDataValidRange()
        {
        }
        #endregion
        #region IDbDataValidRange Members

        public virtual T Min
        {
            get
            {
                return m_min;
            }
            set
            {
                m_min = value;
            }
        }

        public virtual T Max
        {
            get
            {
                return m_max;
            }
            set
            {
                m_max = value;
            }
        }

        #endregion
        #region Fields
        private T m_max;
        private T m_min;
        #endregion
    }

    /// <summary>
    /// Stores a valid range of values for a given DbData type. When a range is used,
    /// the client GUI provides a slider bar or range settings to choose the range from.
    /// This object also provides a minimum and maximum value.
    /// </summary>
    /// <typeparam name="T">Type from which this Db object inherits, and stores. For example
    /// an object which implements XFPPrbsBitRate</typeparam>
    /// <typeparam name="TInterface">Interface implemented by T, such as XPPPrbsBitRate.</typeparam>
    [Serializable]
    public sealed class DbDataContainerValidRange<T, TInterface> : DbDataValidRange<T>, IDbDataValidRange<TInterface>, IEquatable<DbDataValidRange<T>>
        where T : class, TInterface, new()
    {
        #region Fields
        private DbDataValidRange<T> m_dbDataValidRange;
        #endregion
        #region Constructors
        public DbDataContainerValidRange(T minimumValue, T maximumValue)
        {
            m_dbDataValidRange = new DbDataValidRange<T>(minimumValue, maximumValue);
        }

        /// <summary>
        /// Value, Min and Max are created as fresh objects so that formatters can deserialize into
        /// them without null checks.
        /// </summary>
        public DbDataContainerValidRange()
        {
            m_dbDataValidRange = new DbDataValidRange<T>();
            Value = new T();
            Min = new T();
            Max = new T();
        }

        /// <summary>
        /// The given range is shared, not copied.
        /// </summary>
        public DbDataContainerValidRange(DbDataValidRange<T> dbDataValidRange)
        {
            m_dbDataValidRange = dbDataValidRange;
        }
        #endregion

        #region IDbDataValidRange<TInterface> Members

        /// <summary>
        /// Sets and gets the minimum value in this range.
        /// </summary>
        public override T Min
        {
            get
            {
                return m_dbDataValidRange.Min;
            }
            set
            {
                m_dbDataValidRange.Min = value;
            }
        }

        /// <summary>
        /// Sets and gets the maximum value in this range.
        /// </summary>
        public override T Max
        {
            get
            {
                return m_dbDataValidRange.Max;
            }
            set
            {
                m_dbDataValidRange.Max = value;
            }
        }

        public override T Value
        {
            get
            {
                return m_dbDataValidRange.Value;
            }
            set
            {
                m_dbDataValidRange.Value = value;
            }
        }

        /// <summary>
        /// Sets or gets the State of the Test Data.
        /// In most cases data loaded from a file will always have a valid state. However
        /// the user can specify an "Unsupported" result, which is then set in the GUI as well
        /// as sent across the network.
        /// 
        /// The product could also send an "Unsupported" state for an OFL100 configuration, if it
        /// does not function with the current OFL100 configuration.
        /// </summary>
        public override DataState State
        {
            get
            {
                return m_dbDataValidRange.State;
            }
            set
            {
                m_dbDataValidRange.State = value;
            }
        }

        #endregion

        #region IDbDataValidRange<TInterface> Members
        TInterface IDbDataValidRange<TInterface>.Min
        {
            get
            {
                return (TInterface)(object)Min;
            }
        }

        TInterface IDbDataValidRange<TInterface>.Max
        {
            get
            {
                return (TInterface)(object)Max;
            }
        }
        #endregion

        #region IDbData<TInterface> Members
        TInterface IDbData<TInterface>.Value
        {
            get
            {
                return (TInterface)(object)Value;
            }
        }
        #endregion

        #region Equality
        public bool Equals(DbDataValidRange<T> other)
        {
            return ReferenceEquals(this, other) || m_dbDataValidRange.Equals(other);
        }

        public override bool Equals(object obj)
        {
            DbDataValidRange<T> dbObj = obj as DbDataValidRange<T>;
            if(dbObj != null)
            {
                return Equals(dbObj);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return m_dbDataValidRange.GetHashCode();
        }
        #endregion

    }

    public sealed class DbDataContainerValidRangeBinaryFormatter<T> : DbDataContainerBinaryFormatter<DbDataValidRange<T>, T> where T : new()
    {
        public DbDataContainerValidRangeBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbBinaryFormatter binaryFormatter) : base(primitiveFormatterFactory, binaryFormatter)
        {
        }

        /// <summary>
        /// Min and Max are created before reading, because the nested formatter fills an existing
        /// object rather than returning one. They are created even when states are excluded,
        /// although nothing is read into them then.
        /// </summary>
        protected override void DoDeserialize(DbDataValidRange<T> dbDataValidRange, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (ReferenceEquals(dbDataValidRange.Min, null))
            {
                dbDataValidRange.Min = (T)m_binaryFormatter.CreateObject(reader);
            }
            if (ReferenceEquals(dbDataValidRange.Max, null))
            {
                dbDataValidRange.Max = (T)m_binaryFormatter.CreateObject(reader);
            }
            if (serializationConfiguration.IsStatesIncluded)
            {
                // Min must come before Max here, matching the order in which DoSerialize writes
                // them.
                ContainerBinaryFormatter.Deserialize(dbDataValidRange.Min, reader, serializationConfiguration, polymorphicFormatter);
                ContainerBinaryFormatter.Deserialize(dbDataValidRange.Max, reader, serializationConfiguration, polymorphicFormatter);
            }
        }

        protected override void DoSerialize(DbDataValidRange<T> dbDataValidRange, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            if (serializationConfiguration.IsStatesIncluded)
            {
                ContainerBinaryFormatter.Serialize(dbDataValidRange.Min, writer, serializationConfiguration, polymorphicFormatter);
                ContainerBinaryFormatter.Serialize(dbDataValidRange.Max, writer, serializationConfiguration, polymorphicFormatter);
            }
        }
    }

}
