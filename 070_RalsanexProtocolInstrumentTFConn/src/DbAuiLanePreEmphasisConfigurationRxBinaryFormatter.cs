/*
 * Converts a DbAuiLanePreEmphasisConfigurationRx to and from a sequential binary stream. Through
 * IDbAuiLanePreEmphasisConfigurationRxCommand, it also builds binary commands that set the
 * equalizer control and gain. Serialize and Deserialize let a DbObjectBinaryFormatter handle the
 * common object data first. They then process EqualizerControl and EqualizerGain, both as uint
 * values, through a valid-list DbData formatter. DbAuiLanePreEmphasisConfigurationRxCtrl creates
 * an instance of this class and calls only its command methods.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.Framework.Database;
//auto generated code, do not change
namespace Ralsanex.Protocol.Instrument.TFConnector
{
        /// <summary>
        /// Binary formatter for DbAuiLanePreEmphasisConfigurationRx.
        /// </summary>
        public class DbAuiLanePreEmphasisConfigurationRxBinaryFormatter : IDbObjectBinaryFormatter<DbAuiLanePreEmphasisConfigurationRx>, IDbAuiLanePreEmphasisConfigurationRxCommand
        {
            /// <summary>
            /// Identifies the object, and is given to the base formatter and to each command
            /// writer.
            /// </summary>
            readonly IDbObjectID m_dbObjectID;
            /// <summary>
            /// Source of the uint formatter, and is also passed to the nested formatters.
            /// </summary>
            readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

            /// <summary>
            /// Creates a new instance.
            /// </summary>
            /// <param name="primitiveFormatterFactory">Must not be <c>Null</c>.</param>
            public DbAuiLanePreEmphasisConfigurationRxBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory, IDbObjectID objectID)
            {
                // Both arguments are checked before being stored.
                Guard.ThrowIfParamNull(objectID, "objectID");
                Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

                m_dbObjectID = objectID;
                m_primitiveFormatterFactory = primitiveFormatterFactory;
            }

            #region IDbObjectBinaryFormatter<DbAuiLanePreEmphasisConfigurationRx> Members

            /// <summary>
            /// Each creator returns a new, empty instance; CreateObject ignores the reader.
            /// </summary>
            IDbObject IDbObjectFormatter.CreateDbObject()
            {
                return new DbAuiLanePreEmphasisConfigurationRx();
            }

            DbAuiLanePreEmphasisConfigurationRx IDbObjectFormatter<DbAuiLanePreEmphasisConfigurationRx>.CreateDbObject()
            {
                return new DbAuiLanePreEmphasisConfigurationRx();
            }

            object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
            {       
                return new DbAuiLanePreEmphasisConfigurationRx();
            }

            /// <summary>
            /// Reads in the same order that Serialize writes: common object data, then
            /// EqualizerControl, then EqualizerGain. The calls pass no field names, so both methods
            /// must change together.
            /// </summary>
            void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
            {
                DbAuiLanePreEmphasisConfigurationRx implObj = obj as DbAuiLanePreEmphasisConfigurationRx;
                // An object of another type leads to an InvalidCastException being handed to
                // Guard.Throw before anything is read.
                if (implObj == null)    
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLanePreEmphasisConfigurationRx", obj.GetType())));
                // Unlike the statistic formatters, the base here is the plain
                // DbObjectBinaryFormatter, so only the common object data precedes the two fields.
                IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
            
    
                IPrimitiveBinaryFormatter<uint>valueFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
                // One DbDataValidListBinaryFormatter<uint> handles both properties, reading into
                // the objects they already hold.
                IDbBinaryFormatter dataValueFormatter = new DbDataValidListBinaryFormatter<uint>(m_primitiveFormatterFactory, valueFormatter);
                dataValueFormatter.Deserialize(implObj.EqualizerControl, reader, serializationConfiguration,polymorphicFormatter);
                dataValueFormatter.Deserialize(implObj.EqualizerGain, reader, serializationConfiguration,polymorphicFormatter);
                
            }

            /// <summary>
            /// Mirror of Deserialize, with the same field order.
            /// </summary>
            void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
            {
                DbAuiLanePreEmphasisConfigurationRx implObj = obj as DbAuiLanePreEmphasisConfigurationRx;
                if (implObj == null)    
                    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbAuiLanePreEmphasisConfigurationRx", obj.GetType())));
                IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory, m_dbObjectID);
                baseFormatter.Serialize(obj, writer, serializationConfiguration,polymorphicFormatter);
            
    
                IPrimitiveBinaryFormatter<uint>valueFormatter = m_primitiveFormatterFactory.CreateUInt32BinaryFormatter();
                IDbBinaryFormatter dataValueFormatter = new DbDataValidListBinaryFormatter<uint>(m_primitiveFormatterFactory, valueFormatter);
                dataValueFormatter.Serialize(implObj.EqualizerControl, writer, serializationConfiguration,polymorphicFormatter);
                dataValueFormatter.Serialize(implObj.EqualizerGain, writer, serializationConfiguration,polymorphicFormatter);
                
            }

            #endregion
        
            /// <summary>
            /// Wraps the value in a command built for this object's ID. The two command methods
            /// differ only in the writer's second argument, 200 for EqualizerControl and 201 for
            /// EqualizerGain, and in the value written.
            /// </summary>
            public ISerializedCommand CreateEqualizerControlCommand (uint equalizerControl)
            {
                DbCommandBinaryWriter cmd = new DbCommandBinaryWriter (m_dbObjectID, 200);
                cmd.Write (equalizerControl);
                return cmd.Command;
            }

            /// <summary>
            /// Same shape as CreateEqualizerControlCommand, with 201 as the writer's number.
            /// </summary>
            public ISerializedCommand CreateEqualizerGainCommand (uint equalizerGain)
            {
                DbCommandBinaryWriter cmd = new DbCommandBinaryWriter (m_dbObjectID, 201);
                cmd.Write (equalizerGain);
                return cmd.Command;
            }
        }
}
