/*
 * Text formatter for DbDs1ConfigurationTx that writes two nested sections in order. The first,
 * "Parent", holds the coupled DS1 configuration through DbDs1ConfigurationCoupledTextFormatter.
 * The second, "ZeroCodeSuppressionMethod", holds the suppression method valid-list through
 * DbDataValidListTextFormatter with an enum text primitive formatter. Deserialize looks each
 * section up by name under the object's serializer info and reads only the sections it finds, so
 * text that lacks either section still loads, with that part left as created. All inner formatters
 * are built on each call from the stored primitive factory.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1ConfigurationTxTextFormatter : IDbObjectTextFormatter<DbDs1ConfigurationTx>
    {
        public DbDs1ConfigurationTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // The factory is this formatter's only state and feeds every inner formatter, so null
            // is refused up front.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbDs1ConfigurationTx();
        }

        DbDs1ConfigurationTx IDbObjectFormatter<DbDs1ConfigurationTx>.CreateDbObject()
        {
            return new DbDs1ConfigurationTx();
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// Creation ignores the reader; Deserialize fills the object afterwards.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbDs1ConfigurationTx();
        }

        void IDbTextFormatter.Deserialize(Object obj, AttributeReader reader,
                                          AttributeReader.SerializerInfo serializerInfo,
                                          IDbSerializationConfiguration serializationConfiguration,
                                          IPolymorphicFormatter polymorphicFormatter)
        {
            var tfDs1ConfigurationTx = obj as DbDs1ConfigurationTx;
            // The type check comes before any section is read and raises InvalidCastException
            // through Guard for other types.
            if (tfDs1ConfigurationTx == null)
            {
                Guard.Throw(new InvalidCastException(
                                string.Format("Could not cast {0} into DbDs1ConfigurationTx", obj.GetType())));
            }

            IDbTextFormatter parentTextFormatter = new DbDs1ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);
            AttributeReader.SerializerInfo parentSerializerInfo;

            // Sections are looked up by name; a missing Parent section is skipped without error
            // and leaves the coupled fields at their created values.
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentTextFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration,
                                         polymorphicFormatter);
            }

            // Built even when the section is absent; it is used only if the lookup below succeeds.
            IPrimitiveTextFormatter<Ds0ZeroSuppressionMethod> zeroCodeSuppressionMethodPrimitiveFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0ZeroSuppressionMethod>();
            IDbTextFormatter zeroCodeSuppressionMethodFormatter =
                new DbDataValidListTextFormatter<Ds0ZeroSuppressionMethod>(m_primitiveFormatterFactory,
                                                                            zeroCodeSuppressionMethodPrimitiveFormatter);
            AttributeReader.SerializerInfo zeroCodeSuppressionMethodSerializerInfo;

            // The valid-list formatter fills the object's existing ZeroCodeSuppressionMethod;
            // nothing is assigned back, and a missing section leaves it as created.
            if (reader.FindSerializer("ZeroCodeSuppressionMethod", serializerInfo,
                                      out zeroCodeSuppressionMethodSerializerInfo))
            {
                zeroCodeSuppressionMethodFormatter.Deserialize(tfDs1ConfigurationTx.ZeroCodeSuppressionMethod, reader,
                                                   zeroCodeSuppressionMethodSerializerInfo, serializationConfiguration,
                                                   polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(Object obj, AttributeWriter writer,
                                        IDbSerializationConfiguration serializationConfiguration,
                                        IPolymorphicFormatter polymorphicFormatter)
        {
            var ds1ConfigurationTx = obj as DbDs1ConfigurationTx;
            if (ds1ConfigurationTx == null)
            {
                Guard.Throw(new InvalidCastException(
                                string.Format("Could not cast {0} into DbDs1ConfigurationTx", obj.GetType())));
            }

            // The Parent section is written first, framed by a header and a footer, with the
            // coupled formatter's Version in the header.
            IDbTextFormatter tfPhysical = new DbDs1ConfigurationCoupledTextFormatter(m_primitiveFormatterFactory);

            writer.AddSerializerHeader("Parent", tfPhysical.Version);
            tfPhysical.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<Ds0ZeroSuppressionMethod> zeroCodeSuppressionMethodPrimitiveFormatter =
                m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds0ZeroSuppressionMethod>();
            // This is the same formatter pair that Deserialize builds, so the section's content is
            // written and read by matching formatters.
            IDbTextFormatter zeroCodeSuppressionMethodFormatter =
                new DbDataValidListTextFormatter<Ds0ZeroSuppressionMethod>(m_primitiveFormatterFactory,
                                                                            zeroCodeSuppressionMethodPrimitiveFormatter);

            // The section name here must match the name Deserialize looks up; otherwise the value
            // is skipped on read without error.
            writer.AddSerializerHeader("ZeroCodeSuppressionMethod", zeroCodeSuppressionMethodFormatter.Version);
            zeroCodeSuppressionMethodFormatter.Serialize(ds1ConfigurationTx.ZeroCodeSuppressionMethod, writer,
                                              serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
       }

        /// <summary>
        /// Version of this formatter's two-section layout; each inner formatter reports its own
        /// version in its section header.
        /// </summary>
        public UInt32 Version
        {
            get { return 1; }
        }

        #endregion

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
