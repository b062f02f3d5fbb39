/*
 * Declares the Eth variant of the bandwidth-rate container, which adds only its interface and no
 * fields, with binary and text formatters for it. Both formatters first check that the object is
 * this variant, then leave all field work to the base container's formatters. The binary form is
 * therefore the same as the base layout with nothing added. The text form wraps the base sections
 * in a section named Parent. If that section cannot be found on reading, the container keeps its
 * constructor defaults.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Adds no members; all state and behaviour are inherited from BandwidthRateContainerBase.
    /// </summary>
    [Serializable()]
    public  class BandwidthRateContainerEth : BandwidthRateContainerBase, IBandwidthRateContainerEth
    {
    }

    /// <summary>
    /// Produces exactly the base binary layout, because it adds nothing before or after the
    /// delegated call.
    /// </summary>
    public class BandwidthRateContainerEthBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public BandwidthRateContainerEthBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Kernos.Framework.Core.Guard.ThrowIfParamNull (primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new BandwidthRateContainerEth();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Rejects a plain base container or the Fc variant, even though the base formatter
            // could handle them.
            var typed = obj as BandwidthRateContainerEth;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw (new InvalidCastException(
                    String.Format("Could not cast {0} into BandwidthRateContainerEth", obj.GetType())));

            // A new base formatter is built per call from the same factory, which the constructor
            // guard has checked for null.
            IDbBinaryFormatter baseFormatter = new BandwidthRateContainerBaseBinaryFormatter(m_primitiveFormatterFactory);
            // Passes the original object, so the base formatter repeats its own cast, which
            // succeeds because this type derives from the base.
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var typed = obj as BandwidthRateContainerEth;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw (new InvalidCastException(
                    String.Format("Could not cast {0} into BandwidthRateContainerEth", obj.GetType())));

            IDbBinaryFormatter baseFormatter = new BandwidthRateContainerBaseBinaryFormatter(m_primitiveFormatterFactory);
            // Writes through the base formatter with no Eth marker, so the bytes match those of a
            // base container with the same values.
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }

    /// <summary>
    /// Adds one level of nesting: a Parent section holding the base formatter's CurrentUnit, Units
    /// and DesiredValuePercent sections.
    /// </summary>
    public class BandwidthRateContainerEthTextFormatter : IDbTextFormatter
    {
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public BandwidthRateContainerEthTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            Kernos.Framework.Core.Guard.ThrowIfParamNull (primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbTextFormatter Members

        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new BandwidthRateContainerEth();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo localSerializerInfo;

            var typed = obj as BandwidthRateContainerEth;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw (new InvalidCastException (String.Format("Could not cast {0} into BandwidthRateContainerEth", obj.GetType())));

            IDbTextFormatter baseFormatter = new BandwidthRateContainerBaseTextFormatter (m_primitiveFormatterFactory);
            // Only the Parent section's info is handed on, so the base formatter searches for its
            // field names inside that section.
            if (reader.FindSerializer("Parent", serializerInfo, out localSerializerInfo))
                baseFormatter.Deserialize(obj, reader, localSerializerInfo, serializationConfiguration, polymorphicFormatter);

        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            var typed = obj as BandwidthRateContainerEth;
            if (typed == null)
                Kernos.Framework.Core.Guard.Throw (new InvalidCastException (String.Format("Could not cast {0} into BandwidthRateContainerEth", obj.GetType())));

            IDbTextFormatter baseFormatter = new BandwidthRateContainerBaseTextFormatter (m_primitiveFormatterFactory);
            // The Parent header name must match the lookup in Deserialize, and it records the base
            // formatter's Version.
            writer.AddSerializerHeader("Parent", baseFormatter.Version);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

        }

        /// <summary>
        /// Fixed at 1, separately from the base formatter's version written in the Parent header.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }

}
