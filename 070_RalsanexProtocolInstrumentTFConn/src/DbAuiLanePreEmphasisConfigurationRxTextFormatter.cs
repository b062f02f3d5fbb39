/*
 * Converts a DbAuiLanePreEmphasisConfigurationRx to and from the attribute-based text form as
 * named sections. "Parent" holds the base database-object data, handled by DbObjectTextFormatter.
 * "EqualizerControl" and "EqualizerGain" each hold a valid-list of uint values, handled by
 * DbDataValidListTextFormatter<uint>. Serialize wraps each part in a header carrying the
 * sub-formatter's version and a footer, and Deserialize looks the same names up inside the given
 * serializer info, so the name strings in both methods must stay identical. Only the primitive
 * formatter factory is kept as state; sub-formatters are built afresh on every call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbAuiLanePreEmphasisConfigurationRxTextFormatter :
        IDbObjectTextFormatter<DbAuiLanePreEmphasisConfigurationRx>
    {
        /// <summary>
        /// The factory is the only dependency: it supplies the uint primitive formatter and is
        /// passed on to the parent and list formatters.
        /// </summary>
        public DbAuiLanePreEmphasisConfigurationRxTextFormatter(
            IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// Both CreateDbObject overloads and CreateObject return a new, empty object that
        /// Deserialize later fills.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLanePreEmphasisConfigurationRx();
        }

        DbAuiLanePreEmphasisConfigurationRx IDbObjectFormatter<DbAuiLanePreEmphasisConfigurationRx>.CreateDbObject()
        {
            return new DbAuiLanePreEmphasisConfigurationRx();
        }

        #endregion

        #region IDbTextFormatter Members

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo
            serializerInfo)
        {
            return new DbAuiLanePreEmphasisConfigurationRx();
        }

        /// <summary>
        /// Fills an existing object rather than returning one, so callers pass in what CreateObject
        /// produced.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo
            serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Make sure obj type DbAuiLanePreEmphasisConfigurationRx
            var dbObj = obj as DbAuiLanePreEmphasisConfigurationRx;
            // An object of any other type is reported as an InvalidCastException through
            // Guard.Throw, naming the object's actual type.
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format(
                    "Could not cast {0} into DbAuiLanePreEmphasisConfigurationRx", obj.GetType())));
            }


            //
            // Deserialize parent
            //
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parentInfo;
            // Each section is optional: when FindSerializer returns false for a name, that part is
            // skipped and the object keeps whatever it already held.
            if (reader.FindSerializer("Parent", serializerInfo, out parentInfo))
            {
                parentFormatter.Deserialize(obj, reader, parentInfo, serializationConfiguration, polymorphicFormatter);
            }

            var uint64PrimFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            // One list formatter instance serves both lists, since both hold uint elements.
            IDbTextFormatter equalizerFormatter =
                new DbDataValidListTextFormatter<uint>(m_primitiveFormatterFactory, uint64PrimFormatter);
            AttributeReader.SerializerInfo equalizerControlInfo;
            if (reader.FindSerializer("EqualizerControl", serializerInfo, out equalizerControlInfo))
            {
                // The list object itself is the deserialization target, so its contents are filled
                // in place and the EqualizerControl property is never reassigned.
                equalizerFormatter.Deserialize(dbObj.EqualizerControl, reader, equalizerControlInfo,
                    serializationConfiguration, polymorphicFormatter);
            }

            AttributeReader.SerializerInfo equalizerGainInfo;
            if (reader.FindSerializer("EqualizerGain", serializerInfo, out equalizerGainInfo))
            {
                equalizerFormatter.Deserialize(dbObj.EqualizerGain, reader, equalizerGainInfo, serializationConfiguration,
                    polymorphicFormatter);
            }

        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration
            serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Make sure obj type DbAuiLanePreEmphasisConfigurationRx
            var dbObj = obj as DbAuiLanePreEmphasisConfigurationRx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format(
                    "Could not cast {0} into DbAuiLanePreEmphasisConfigurationRx", obj.GetType())));
            }


            //
            // Serialize parent
            //
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Parent is written first, so the base data precedes both lists in the output.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var uint64PrimFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter equalizerFormatter =
                new DbDataValidListTextFormatter<uint>(m_primitiveFormatterFactory, uint64PrimFormatter);
            // Each header records the section name that Deserialize searches for, together with
            // the list formatter's version.
            writer.AddSerializerHeader("EqualizerControl", equalizerFormatter.Version);
            equalizerFormatter.Serialize(dbObj.EqualizerControl, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("EqualizerGain", equalizerFormatter.Version);
            equalizerFormatter.Serialize(dbObj.EqualizerGain, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            
        }

        #endregion

        #region " Version "

        /// <summary>
        /// Constant 1 for this formatter, separate from the sub-formatter versions this class
        /// writes into its section headers.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion " Version "

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
