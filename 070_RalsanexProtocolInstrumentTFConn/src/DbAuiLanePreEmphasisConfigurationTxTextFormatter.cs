/*
 * Reads and writes a DbAuiLanePreEmphasisConfigurationTx in the attribute-based text form as named
 * sections. "Parent" holds the base database-object data, handled by DbObjectTextFormatter. "Vod",
 * "PreTap0", "PreTap1" and "PreTap2" each hold a valid-list of uint values, handled by
 * DbDataValidListTextFormatter<uint>. Serialize emits every section between a header carrying the
 * sub-formatter's version and a footer. Deserialize looks each section up by name in the given
 * serializer info and skips any that is absent, so the name strings in both methods must match.
 * Sub-formatters are created on each call from the one stored factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    public class DbAuiLanePreEmphasisConfigurationTxTextFormatter :
        IDbObjectTextFormatter<DbAuiLanePreEmphasisConfigurationTx>
    {
        /// <summary>
        /// Guard.ThrowIfParamNull throws when the factory is null; nothing else is checked here.
        /// </summary>
        public DbAuiLanePreEmphasisConfigurationTxTextFormatter(
            IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbAuiLanePreEmphasisConfigurationTx();
        }

        DbAuiLanePreEmphasisConfigurationTx IDbObjectFormatter<DbAuiLanePreEmphasisConfigurationTx>.CreateDbObject()
        {
            return new DbAuiLanePreEmphasisConfigurationTx();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Returns a new empty object without reading any attributes; Deserialize fills it
        /// afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo
            serializerInfo)
        {
            return new DbAuiLanePreEmphasisConfigurationTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo
            serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {

            // Make sure obj type DbAuiLanePreEmphasisConfigurationTx
            var dbObj = obj as DbAuiLanePreEmphasisConfigurationTx;
            // An object of any other type leads to an InvalidCastException through Guard.Throw,
            // naming the object's actual type.
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format(
                    "Could not cast {0} into DbAuiLanePreEmphasisConfigurationTx", obj.GetType())));
            }

            //
            // Deserialize parent
            //
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parentInfo;
            // A missing "Parent" section leaves the base data as the object already had it.
            if (reader.FindSerializer("Parent", serializerInfo, out parentInfo))
            {
                parentFormatter.Deserialize(obj, reader, parentInfo, serializationConfiguration, polymorphicFormatter);
            }

            var uint64PrimFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            // A single list formatter is reused for all four lists, since each holds uint
            // elements.
            IDbTextFormatter equalizerFormatter =
                new DbDataValidListTextFormatter<uint>(m_primitiveFormatterFactory, uint64PrimFormatter);
            AttributeReader.SerializerInfo equalizerControlInfo;
            // Section names match the property names, and Serialize below writes the same strings.
            if (reader.FindSerializer("Vod", serializerInfo, out equalizerControlInfo))
            {
                // The existing Vod list is passed as the target, so it is filled in place and the
                // property is never reassigned.
                equalizerFormatter.Deserialize(dbObj.Vod, reader, equalizerControlInfo,
                    serializationConfiguration, polymorphicFormatter);
            }

            AttributeReader.SerializerInfo equalizerGainInfo;
            if (reader.FindSerializer("PreTap0", serializerInfo, out equalizerGainInfo))
            {
                equalizerFormatter.Deserialize(dbObj.PreTap0, reader, equalizerGainInfo, serializationConfiguration,
                    polymorphicFormatter);
            }

            // Each PreTap lookup is independent: for example, text holding only "Vod" and
            // "PreTap1" updates those two lists and leaves PreTap0 and PreTap2 as they were.
            AttributeReader.SerializerInfo equalizerGainInfo1;
            if (reader.FindSerializer("PreTap1", serializerInfo, out equalizerGainInfo1))
            {
                equalizerFormatter.Deserialize(dbObj.PreTap1, reader, equalizerGainInfo1, serializationConfiguration,
                    polymorphicFormatter);
            }

            AttributeReader.SerializerInfo equalizerGainInfo2;
            if (reader.FindSerializer("PreTap2", serializerInfo, out equalizerGainInfo2))
            {
                equalizerFormatter.Deserialize(dbObj.PreTap2, reader, equalizerGainInfo2, serializationConfiguration,
                    polymorphicFormatter);
            }

        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration
            serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Make sure obj type DbAuiLanePreEmphasisConfigurationTx
            var dbObj = obj as DbAuiLanePreEmphasisConfigurationTx;
            if (dbObj == null)
            {
                Guard.Throw(new InvalidCastException(string.Format(
                    "Could not cast {0} into DbAuiLanePreEmphasisConfigurationTx", obj.GetType())));
            }


            //
            // Serialize parent
            //
            IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // The parent section comes first, then the four lists in the order Vod, PreTap0,
            // PreTap1, PreTap2.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            var uint64PrimFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter equalizerFormatter =
                new DbDataValidListTextFormatter<uint>(m_primitiveFormatterFactory, uint64PrimFormatter);
            // Every header pairs the name Deserialize searches for with the list formatter's
            // version, and each footer closes that section before the next header opens.
            writer.AddSerializerHeader("Vod", equalizerFormatter.Version);
            equalizerFormatter.Serialize(dbObj.Vod, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            writer.AddSerializerHeader("PreTap0", equalizerFormatter.Version);
            equalizerFormatter.Serialize(dbObj.PreTap0, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PreTap1", equalizerFormatter.Version);
            equalizerFormatter.Serialize(dbObj.PreTap1, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("PreTap2", equalizerFormatter.Version);
            equalizerFormatter.Serialize(dbObj.PreTap2, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion

        #region " Version "

        /// <summary>
        /// Constant 1 for this formatter, separate from the sub-formatter versions written into the
        /// section headers.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion " Version "

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
