/********************************************************************************

THIS IS GENERATED CODE - PLEASE DO NOT MANUALLY EDIT

The tool that maintains this code will be overwritten.

If the generated definitions don't exactly match what you
want then modify the xsl files and regenerate the code.

 ********************************************************************************/
using System;


using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    ///<summary>
    /// Instances of this class should *NOT* be constructed directly.
    /// Instead, use the appropriate <c>CreateXXX()</c> method.
    ///</summary>
    public class DbE2ConfigurationCoupledTextFormatter : IDbObjectTextFormatter<DbE2ConfigurationCoupled>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #region Constructors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public DbE2ConfigurationCoupledTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion
        #region IDbObjectFormatter Implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE2ConfigurationCoupled();
        }

        DbE2ConfigurationCoupled IDbObjectFormatter<DbE2ConfigurationCoupled>.CreateDbObject()
        {
            return new DbE2ConfigurationCoupled();
        }

        #endregion
        #region IDbTextFormatter Implementation

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE2ConfigurationCoupled();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE2ConfigurationCoupled localObj = obj as DbE2ConfigurationCoupled;
            if (localObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE2ConfigurationCoupled", obj.GetType())));
            }

            IDbTextFormatter parentSerializer = new DbObjectTextFormatter(m_primitiveFormatterFactory); // create parent type formatter to deserialize parent attributes
            AttributeReader.SerializerInfo parentSerializerInfo;
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentSerializer.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            { // Framing
            IPrimitiveTextFormatter<E2Framing> sv_Framingsv = m_primitiveFormatterFactory.CreateEnumTextFormatter<E2Framing>();
            IDbTextFormatter dv_Framingdv = new DbDataValidListTextFormatter<E2Framing>(m_primitiveFormatterFactory, sv_Framingsv);
            AttributeReader.SerializerInfo framingSerializerInfo;
            if (reader.FindSerializer("Framing", serializerInfo, out framingSerializerInfo))
            {
                dv_Framingdv.Deserialize(localObj.Framing, reader, framingSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            } // Framing
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE2ConfigurationCoupled localObj = obj as DbE2ConfigurationCoupled;
            if (localObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE2ConfigurationCoupled", obj.GetType())));
            }

            IDbTextFormatter parentSerializer = new DbObjectTextFormatter(m_primitiveFormatterFactory); // create parent type formatter to serialize parent attributes
            writer.AddSerializerHeader("Parent", parentSerializer.Version);
            parentSerializer.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

			IPrimitiveTextFormatter<E2Framing> sv_Framingsv = m_primitiveFormatterFactory.CreateEnumTextFormatter<E2Framing>();
            IDbTextFormatter dv_Framingdv = new DbDataValidListTextFormatter<E2Framing>(m_primitiveFormatterFactory, sv_Framingsv);
            writer.AddSerializerHeader("Framing", dv_Framingdv.Version);
            dv_Framingdv.Serialize(localObj.Framing, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
        #endregion
        #region IDbTextFormatter Properties

        /// <summary>
        /// This code's version number.  Must change whenever the serialization format changes.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
        #endregion
    }

    ///<summary>
    /// Instances of this class should *NOT* be constructed directly.
    /// Instead, use the appropriate <c>CreateXXX()</c> method.
    ///</summary>
    public class DbE2ConfigurationRxBinaryFormatter : IDbObjectBinaryFormatter<DbE2ConfigurationRx>, IDbE2ConfigurationRxCommand
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Standard constructor
        /// </summary>
        public DbE2ConfigurationRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #region IDbObjectFormatter Implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE2ConfigurationRx();
        }

        DbE2ConfigurationRx IDbObjectFormatter<DbE2ConfigurationRx>.CreateDbObject()
        {
            return new DbE2ConfigurationRx();
        }

        #endregion
        #region IDbBinaryFormatter Implementation

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE2ConfigurationRx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE2ConfigurationRx localObj = obj as DbE2ConfigurationRx;
            if (localObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE2ConfigurationRx", obj.GetType())));
            }

             IDbBinaryFormatter parentSerializer = new DbE2ConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID); // create parent type formatter to deserialize parent attributes
             parentSerializer.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE2ConfigurationRx localObj = obj as DbE2ConfigurationRx;
            if (localObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE2ConfigurationRx", obj.GetType())));
            }

            IDbBinaryFormatter parentSerializer = new DbE2ConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID); // create parent type formatter to serialize parent attributes
            parentSerializer.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion
    }

    ///<summary>
    /// Instances of this class should *NOT* be constructed directly.
    /// Instead, use the appropriate <c>CreateXXX()</c> method.
    ///</summary>
    public class DbE2ConfigurationRxCtrl : DbE2ConfigurationCoupledCtrl, IDbE2ConfigurationRxCtrl
    {
        private readonly IDbE2ConfigurationRxCommand m_commandFactory;

        /// <summary>
        /// Standard constructor
        /// </summary>
        public DbE2ConfigurationRxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            m_commandFactory = new DbE2ConfigurationRxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

    }

    ///<summary>
    /// Instances of this class should *NOT* be constructed directly.
    /// Instead, use the appropriate <c>CreateXXX()</c> method.
    ///</summary>
    public class DbE2ConfigurationRxTextFormatter : IDbObjectTextFormatter<DbE2ConfigurationRx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #region Constructors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public DbE2ConfigurationRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion
        #region IDbObjectFormatter Implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE2ConfigurationRx();
        }

        DbE2ConfigurationRx IDbObjectFormatter<DbE2ConfigurationRx>.CreateDbObject()
        {
            return new DbE2ConfigurationRx();
        }

        #endregion
        #region IDbTextFormatter Implementation

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE2ConfigurationRx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE2ConfigurationRx localObj = obj as DbE2ConfigurationRx;
            if (localObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE2ConfigurationRx", obj.GetType())));
            }

            IDbTextFormatter parentSerializer = new DbE2ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory); // create parent type formatter to deserialize parent attributes
            AttributeReader.SerializerInfo parentSerializerInfo;
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentSerializer.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE2ConfigurationRx localObj = obj as DbE2ConfigurationRx;
            if (localObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE2ConfigurationRx", obj.GetType())));
            }

            IDbTextFormatter parentSerializer = new DbE2ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory); // create parent type formatter to serialize parent attributes
            writer.AddSerializerHeader("Parent", parentSerializer.Version);
            parentSerializer.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
        #endregion
        #region IDbTextFormatter Properties

        /// <summary>
        /// This code's version number.  Must change whenever the serialization format changes.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
        #endregion
    }

    ///<summary>
    /// Instances of this class should *NOT* be constructed directly.
    /// Instead, use the appropriate <c>CreateXXX()</c> method.
    ///</summary>
    public class DbE2ConfigurationTxBinaryFormatter : IDbObjectBinaryFormatter<DbE2ConfigurationTx>, IDbE2ConfigurationTxCommand
    {
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Standard constructor
        /// </summary>
        public DbE2ConfigurationTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #region IDbObjectFormatter Implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE2ConfigurationTx();
        }

        DbE2ConfigurationTx IDbObjectFormatter<DbE2ConfigurationTx>.CreateDbObject()
        {
            return new DbE2ConfigurationTx();
        }

        #endregion
        #region IDbBinaryFormatter Implementation

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbE2ConfigurationTx();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE2ConfigurationTx localObj = obj as DbE2ConfigurationTx;
            if (localObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE2ConfigurationTx", obj.GetType())));
            }

             IDbBinaryFormatter parentSerializer = new DbE2ConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID); // create parent type formatter to deserialize parent attributes
             parentSerializer.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE2ConfigurationTx localObj = obj as DbE2ConfigurationTx;
            if (localObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE2ConfigurationTx", obj.GetType())));
            }

            IDbBinaryFormatter parentSerializer = new DbE2ConfigurationCoupledBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID); // create parent type formatter to serialize parent attributes
            parentSerializer.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }
        #endregion
    }

    ///<summary>
    /// Instances of this class should *NOT* be constructed directly.
    /// Instead, use the appropriate <c>CreateXXX()</c> method.
    ///</summary>
    public class DbE2ConfigurationTxCtrl : DbE2ConfigurationCoupledCtrl, IDbE2ConfigurationTxCtrl
    {
        private readonly IDbE2ConfigurationTxCommand m_commandFactory;

        /// <summary>
        /// Standard constructor
        /// </summary>
        public DbE2ConfigurationTxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            m_commandFactory = new DbE2ConfigurationTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

    }

    ///<summary>
    /// Instances of this class should *NOT* be constructed directly.
    /// Instead, use the appropriate <c>CreateXXX()</c> method.
    ///</summary>
    public class DbE2ConfigurationTxTextFormatter : IDbObjectTextFormatter<DbE2ConfigurationTx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #region Constructors
        /// <summary>
        /// Standard constructor
        /// </summary>
        public DbE2ConfigurationTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion
        #region IDbObjectFormatter Implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbE2ConfigurationTx();
        }

        DbE2ConfigurationTx IDbObjectFormatter<DbE2ConfigurationTx>.CreateDbObject()
        {
            return new DbE2ConfigurationTx();
        }

        #endregion
        #region IDbTextFormatter Implementation

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbE2ConfigurationTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE2ConfigurationTx localObj = obj as DbE2ConfigurationTx;
            if (localObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE2ConfigurationTx", obj.GetType())));
            }

            IDbTextFormatter parentSerializer = new DbE2ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory); // create parent type formatter to deserialize parent attributes
            AttributeReader.SerializerInfo parentSerializerInfo;
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentSerializer.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbE2ConfigurationTx localObj = obj as DbE2ConfigurationTx;
            if (localObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbE2ConfigurationTx", obj.GetType())));
            }

            IDbTextFormatter parentSerializer = new DbE2ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory); // create parent type formatter to serialize parent attributes
            writer.AddSerializerHeader("Parent", parentSerializer.Version);
            parentSerializer.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }
        #endregion
        #region IDbTextFormatter Properties

        /// <summary>
        /// This code's version number.  Must change whenever the serialization format changes.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
        #endregion
    }

}
