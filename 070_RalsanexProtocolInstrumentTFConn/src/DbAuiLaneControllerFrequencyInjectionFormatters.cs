/*
 * Converts two frequency injection database objects, the Rx and Tx variants, to and from a named
 * text form, converts the Tx variant to and from an ordered binary form, and turns Tx settings
 * into commands that are sent out. Every Serialize and Deserialize first hands the inherited
 * injection fields to the matching base-injection formatter, then handles this type's own fields
 * with generic data formatters built from the primitive formatter factory. The text form wraps
 * each part in a named header and footer, and reading looks each name up, skipping any that is
 * absent. The binary form carries no names, so reading relies on fields arriving in exactly the
 * order they were written. The Tx control class uses the binary formatter only as a command
 * factory: each property assignment becomes a serialized command passed to the commander.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Text formatter for the Rx object: a "Parent" section for the base injection fields, then two
    /// double-valued data sections for the offsets above and below threshold.
    /// </summary>
    public class DbAuiLaneControllerFrequencyInjectionRxTextFormatter : IDbObjectTextFormatter<DbAuiLaneControllerFrequencyInjectionRx>
    {
        /// <summary>
        /// Every nested formatter this class builds, including the base-injection one, is created
        /// from this factory.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
        public DbAuiLaneControllerFrequencyInjectionRxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here, so Serialize and Deserialize can use the field
            // without checking it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// Both CreateDbObject implementations, non-generic and generic, return a new empty
        /// instance, so callers get the same type through either interface.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyInjectionRx();
        }

        DbAuiLaneControllerFrequencyInjectionRx IDbObjectFormatter<DbAuiLaneControllerFrequencyInjectionRx>.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyInjectionRx();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// The reader and serializer info are ignored; the empty object is filled afterwards by
        /// Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbAuiLaneControllerFrequencyInjectionRx();
        }

        /// <summary>
        /// Reads the sections in the order Parent, FrequencyOffsetAboveThreshold,
        /// FrequencyOffsetBelowThreshold, each only if FindSerializer locates it under the given
        /// serializer info. A missing section leaves the matching values as they were, for example
        /// the defaults of an object just made by CreateObject.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // This out variable is reused for every lookup, not only the Parent one; each
            // successful lookup overwrites it before it is used.
            AttributeReader.SerializerInfo parentSerializerInfo;
            DbAuiLaneControllerFrequencyInjectionRx dbObj = obj as DbAuiLaneControllerFrequencyInjectionRx;
            // An object of another type is rejected through Guard.Throw with an
            // InvalidCastException naming its runtime type.
            if(dbObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyInjectionRx", obj.GetType())));

            // The base formatter reads the inherited fields into the same object that is passed
            // in, not into dbObj's members.
            IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            if(reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            // Both threshold fields are doubles, so one data formatter instance is shared by the
            // two lookups below.
            IPrimitiveTextFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter formatter = new DbDataTextFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);

            if(reader.FindSerializer("FrequencyOffsetAboveThreshold", serializerInfo, out parentSerializerInfo))
            {
                // The result is not assigned back: the formatter writes into the object that
                // FrequencyOffsetAboveThreshold returns.
                formatter.Deserialize(dbObj.FrequencyOffsetAboveThreshold, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            if(reader.FindSerializer("FrequencyOffsetBelowThreshold", serializerInfo, out parentSerializerInfo))
            {
                formatter.Deserialize(dbObj.FrequencyOffsetBelowThreshold, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes the Parent, FrequencyOffsetAboveThreshold and FrequencyOffsetBelowThreshold
        /// sections in that order, each between a header and a footer. The header names must match
        /// the strings Deserialize looks for, or those values are skipped on reading.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerFrequencyInjectionRx dbObj = obj as DbAuiLaneControllerFrequencyInjectionRx;
            if(dbObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyInjectionRx", obj.GetType())));

            IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            // The header records the base formatter's version along with the section name.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            // Every header is closed by a footer before the next section begins.
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter formatter = new DbDataTextFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);

            writer.AddSerializerHeader("FrequencyOffsetAboveThreshold", formatter.Version);
            formatter.Serialize(dbObj.FrequencyOffsetAboveThreshold, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("FrequencyOffsetBelowThreshold", formatter.Version);
            formatter.Serialize(dbObj.FrequencyOffsetBelowThreshold, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// This value is what a containing formatter puts in the header it writes for this object,
        /// the same way this class passes parentFormatter.Version.
        /// </summary>
        public uint Version
        {
            get
            {
                return 1;
            }
        }

        #endregion
    }

    /// <summary>
    /// Binary formatter for the Tx object that also builds the two Tx setting commands, both
    /// addressed with the same object id.
    /// </summary>
    public class DbAuiLaneControllerFrequencyInjectionTxBinaryFormatter : IDbObjectBinaryFormatter<DbAuiLaneControllerFrequencyInjectionTx>, IDbAuiLaneControllerFrequencyInjectionTxCommand
    {
        /// <summary>
        /// Used twice: handed to the base-injection binary formatter, and given to each command
        /// writer along with the command code.
        /// </summary>
        private readonly IDbObjectID m_dbObjectID;
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        public DbAuiLaneControllerFrequencyInjectionTxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
        {
            // Both arguments are required; a null is rejected at construction.
            Guard.ThrowIfParamNull(objectID, "objectID");
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_dbObjectID = objectID;
            m_primitiveFormatterFactory  = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyInjectionTx();
        }

        DbAuiLaneControllerFrequencyInjectionTx IDbObjectFormatter<DbAuiLaneControllerFrequencyInjectionTx>.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyInjectionTx();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted; the object's contents are filled afterwards by Deserialize.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbAuiLaneControllerFrequencyInjectionTx();
        }

        /// <summary>
        /// Reads the base injection fields, then FrequencyOffset as a valid-range double, then
        /// FrequencyOffsetStatus as a bool. The binary stream has no section names, so this order
        /// and these formatter kinds must match Serialize exactly; reordering either side shifts
        /// every later field.
        /// </summary>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerFrequencyInjectionTx dbObj = obj as DbAuiLaneControllerFrequencyInjectionTx;
            if(dbObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyInjectionTx", obj.GetType())));

            // Unlike the text formatter, the base formatter here also needs the object id.
            IDbBinaryFormatter parentFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            // FrequencyOffset goes through the valid-range formatter, while the status uses the
            // plain data formatter below; Serialize uses the same pairing.
            IDbBinaryFormatter dataValidRangeFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            dataValidRangeFormatter.Deserialize(dbObj.FrequencyOffset, reader, serializationConfiguration, polymorphicFormatter);
            
            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            dataFormatter.Deserialize(dbObj.FrequencyOffsetStatus, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <summary>
        /// Writes the base fields, then FrequencyOffset, then FrequencyOffsetStatus with no headers
        /// or footers, so Deserialize depends on this exact order.
        /// </summary>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerFrequencyInjectionTx dbObj = obj as DbAuiLaneControllerFrequencyInjectionTx;
            if(dbObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyInjectionTx", obj.GetType())));

            IDbBinaryFormatter parentFormatter = new DbBaseInjectionBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleBinaryFormatter();
            IDbBinaryFormatter dataValidRangeFormatter = new DbDataValidRangeBinaryFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            dataValidRangeFormatter.Serialize(dbObj.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter dataFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            dataFormatter.Serialize(dbObj.FrequencyOffsetStatus, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
        #region IDbAuiLaneControllerFrequencyInjectionTxCommand Members

        /// <summary>
        /// Builds a command for this object id with code 200 and a single double payload. The
        /// status command uses code 201, so the two codes tell the commands apart.
        /// </summary>
        public ISerializedCommand CreateFrequencyOffsetCommand(double frequencyOffset)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 200u);
            writer.Write(frequencyOffset);
            return writer.Command;
        }

        /// <summary>
        /// Same layout as the offset command, but with code 201 and a single bool payload.
        /// </summary>
        public ISerializedCommand CreateFrequencyOffsetStatusCommand(bool frequencyOffsetStatus)
        {
            DbCommandBinaryWriter writer = new DbCommandBinaryWriter(m_dbObjectID, 201u);
            writer.Write(frequencyOffsetStatus);
            return writer.Command;
        }

        #endregion
    }

    /// <summary>
    /// Write-only control for the Tx object: each property assignment is sent at once through the
    /// commander inherited from DbBaseInjectionCtrl.
    /// </summary>
    public class DbAuiLaneControllerFrequencyInjectionTxCtrl : DbBaseInjectionCtrl, IDbAuiLaneControllerFrequencyInjectionTxCtrl
    {
        private readonly IDbAuiLaneControllerFrequencyInjectionTxCommand m_commandFactory;

        public DbAuiLaneControllerFrequencyInjectionTxCtrl(IDbCommander dbCommander, IDbObjectID dbObjectID)
            : base(dbCommander, dbObjectID)
        {
            // Uses its own primitive factory and binary formatter, and only through the command
            // interface; no object is serialized here.
            m_commandFactory = new DbAuiLaneControllerFrequencyInjectionTxBinaryFormatter(new PrimitiveBinaryFormatterFactory(), dbObjectID);
        }

        #region IDbAuiLaneControllerFrequencyInjectionTxCtrl members
        /// <summary>
        /// The property has no getter and keeps no copy: every assignment builds and sends a new
        /// command, even if the value has not changed.
        /// </summary>
        double IDbAuiLaneControllerFrequencyInjectionTxCtrl.FrequencyOffset
        {
            set
            {
                ISerializedCommand serializedFrequencyOffsetCommand = m_commandFactory.CreateFrequencyOffsetCommand(value);
                m_dbCommander.SendCommand(serializedFrequencyOffsetCommand);
            }
        }

        bool IDbAuiLaneControllerFrequencyInjectionTxCtrl.FrequencyOffsetStatus
        {
            set
            {
                ISerializedCommand serializedActiveLocCommand = m_commandFactory.CreateFrequencyOffsetStatusCommand(value);
                m_dbCommander.SendCommand(serializedActiveLocCommand);
            }
        }
        #endregion
    }

    /// <summary>
    /// Text counterpart of the Tx binary formatter, covering the same fields but with each one in a
    /// named section.
    /// </summary>
    public class DbAuiLaneControllerFrequencyInjectionTxTextFormatter : IDbObjectTextFormatter<DbAuiLaneControllerFrequencyInjectionTx>
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
        public DbAuiLaneControllerFrequencyInjectionTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyInjectionTx();
        }

        DbAuiLaneControllerFrequencyInjectionTx IDbObjectFormatter<DbAuiLaneControllerFrequencyInjectionTx>.CreateDbObject()
        {
            return new DbAuiLaneControllerFrequencyInjectionTx();
        }

        #endregion

        #region IDbTextFormatter Members

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbAuiLaneControllerFrequencyInjectionTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo parentSerializerInfo;
            DbAuiLaneControllerFrequencyInjectionTx dbObj = obj as DbAuiLaneControllerFrequencyInjectionTx;
            if(dbObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyInjectionTx", obj.GetType())));

            IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            if(reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            // Deserialize data values
            IPrimitiveTextFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
			// Uses the valid-range formatter for FrequencyOffset, the same formatter kind the
			// binary form uses.
			IDbTextFormatter dataValidRangeFormatter = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);

            // If the FrequencyOffset section is missing, the value stays as it was; the status
            // lookup below runs either way.
            if(reader.FindSerializer("FrequencyOffset", serializerInfo, out parentSerializerInfo))
            {
                dataValidRangeFormatter.Deserialize(dbObj.FrequencyOffset, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
            // Deserialize status values
            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter dataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
			
            if(reader.FindSerializer("FrequencyOffsetStatus", serializerInfo, out parentSerializerInfo))
            {
                dataFormatter.Deserialize(dbObj.FrequencyOffsetStatus, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes the Parent, FrequencyOffset and FrequencyOffsetStatus sections in that order;
        /// each name must equal the string Deserialize searches for.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbAuiLaneControllerFrequencyInjectionTx dbObj = obj as DbAuiLaneControllerFrequencyInjectionTx;
            if(dbObj == null) Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLaneControllerFrequencyInjectionTx", obj.GetType())));

            IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Serialize data values
            IPrimitiveTextFormatter<double> doubleFormatter = m_primitiveFormatterFactory.CreateDoubleTextFormatter();
			IDbTextFormatter dataValidRangeFormatter = new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, doubleFormatter);
            
            // The header carries the valid-range formatter's version, not this class's version.
            writer.AddSerializerHeader("FrequencyOffset", dataValidRangeFormatter.Version);
            dataValidRangeFormatter.Serialize(dbObj.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // Serialize status values
            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter dataFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanFormatter);
            
            writer.AddSerializerHeader("FrequencyOffsetStatus", dataFormatter.Version);
            dataFormatter.Serialize(dbObj.FrequencyOffsetStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Version reported for this text layout; a containing formatter writes it into its header
        /// for this object.
        /// </summary>
        public uint Version
        {
            get
            {
                return 1;
            }
        }

        #endregion
    }
}
