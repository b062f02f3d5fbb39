/*
 * Declares the Fc variant of the bandwidth-rate container, which adds only its interface, and a
 * binary formatter for it. The formatter checks that the object is this variant, then hands
 * reading and writing to the base binary formatter, so the stored layout matches the base layout.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Adds no members; everything comes from BandwidthRateContainerBase.
    /// </summary>
    [Serializable()]
    public  class BandwidthRateContainerFc : BandwidthRateContainerBase, IBandwidthRateContainerFc
    {
    }

    public class BandwidthRateContainerFcBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public BandwidthRateContainerFcBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Kernos.Framework.Core.Guard.ThrowIfParamNull (primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new BandwidthRateContainerFc();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Objects of any other type, including the Eth variant or a plain base container,
            // raise InvalidCastException before anything is read.
            var typed = obj as BandwidthRateContainerFc;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw (new InvalidCastException(
                    String.Format("Could not cast {0} into BandwidthRateContainerFc", obj.GetType())));

            // A new base formatter is created per call, sharing this formatter's primitive
            // factory.
            IDbBinaryFormatter baseFormatter = new BandwidthRateContainerBaseBinaryFormatter(m_primitiveFormatterFactory);
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var typed = obj as BandwidthRateContainerFc;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw (new InvalidCastException(
                    String.Format("Could not cast {0} into BandwidthRateContainerFc", obj.GetType())));

            IDbBinaryFormatter baseFormatter = new BandwidthRateContainerBaseBinaryFormatter(m_primitiveFormatterFactory);
            // No Fc-specific data is written before or after the base fields.
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
