/*
 * Reads and writes a PrmContainer as a positional binary record of seventeen values. The fourteen
 * flags come first, in the order G1, G2, G3, G4, G5, G6, Se, Fe, Lv, Sl, Lb, U1, U2, R, followed
 * by the bytes NmNl, FirstByte and SecondByte. CreateObject supplies an all-default container, and
 * Deserialize fills it in place. No field names are stored, so the record decodes correctly only
 * if Deserialize reads exactly the sequence Serialize writes. A new field must sit at the same
 * position in both methods.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public class PrmContainerBinaryFormatter : IDbBinaryFormatter
    {
        /// <summary>
        /// Source of the boolean and byte formatters. It is checked for null in the constructor, so
        /// both methods use it without further checks.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public PrmContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // All flags are false and all bytes 0 until Deserialize overwrites them.
            return new PrmContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            PrmContainer prmContainerInfo = obj as PrmContainer;
            // An object of another type goes to Guard.Throw with an InvalidCastException naming
            // its type, before anything is read from the stream.
            if (prmContainerInfo == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into PrmContainer", obj.GetType())));

            // One boolean formatter reads all fourteen flags in sequence; each Read consumes the
            // next encoded boolean.
            IPrimitiveBinaryFormatter<Boolean> BooleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            prmContainerInfo.G1 = BooleanFormatter.Read(reader);
            prmContainerInfo.G2 = BooleanFormatter.Read(reader);
            prmContainerInfo.G3 = BooleanFormatter.Read(reader);
            prmContainerInfo.G4 = BooleanFormatter.Read(reader);
            prmContainerInfo.G5 = BooleanFormatter.Read(reader);
            prmContainerInfo.G6 = BooleanFormatter.Read(reader);
            prmContainerInfo.Se = BooleanFormatter.Read(reader);
            prmContainerInfo.Fe = BooleanFormatter.Read(reader);
            prmContainerInfo.Lv = BooleanFormatter.Read(reader);
            prmContainerInfo.Sl = BooleanFormatter.Read(reader);
            prmContainerInfo.Lb = BooleanFormatter.Read(reader);
            prmContainerInfo.U1 = BooleanFormatter.Read(reader);
            prmContainerInfo.U2 = BooleanFormatter.Read(reader);
            prmContainerInfo.R = BooleanFormatter.Read(reader);

            // The bytes follow the last flag, R. For a container written with NmNl 2, FirstByte 7
            // and SecondByte 9, these three reads return 2, 7 and 9 in that order.
            IPrimitiveBinaryFormatter<Byte> ByteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            prmContainerInfo.NmNl = ByteFormatter.Read(reader);
            prmContainerInfo.FirstByte = ByteFormatter.Read(reader);
            prmContainerInfo.SecondByte = ByteFormatter.Read(reader);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            PrmContainer prmContainerInfo = obj as PrmContainer;
            if (prmContainerInfo == null)
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into PrmContainer", obj.GetType())));

            // Same fourteen-flag order as Deserialize. Swapping, for example, Se and Fe here alone
            // would load each into the other's property.
            IPrimitiveBinaryFormatter<Boolean> BooleanFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            BooleanFormatter.Write(prmContainerInfo.G1, writer);
            BooleanFormatter.Write(prmContainerInfo.G2, writer);
            BooleanFormatter.Write(prmContainerInfo.G3, writer);
            BooleanFormatter.Write(prmContainerInfo.G4, writer);
            BooleanFormatter.Write(prmContainerInfo.G5, writer);
            BooleanFormatter.Write(prmContainerInfo.G6, writer);
            BooleanFormatter.Write(prmContainerInfo.Se, writer); 
            BooleanFormatter.Write(prmContainerInfo.Fe, writer);
            BooleanFormatter.Write(prmContainerInfo.Lv, writer);
            BooleanFormatter.Write(prmContainerInfo.Sl, writer);
            BooleanFormatter.Write(prmContainerInfo.Lb, writer);
            BooleanFormatter.Write(prmContainerInfo.U1, writer);
            BooleanFormatter.Write(prmContainerInfo.U2, writer);
            BooleanFormatter.Write(prmContainerInfo.R, writer);

            // The bytes are written after all the flags, matching the read sequence.
            IPrimitiveBinaryFormatter<Byte> ByteFormatter = m_primitiveFormatterFactory.CreateByteBinaryFormatter();
            ByteFormatter.Write(prmContainerInfo.NmNl, writer);
            ByteFormatter.Write(prmContainerInfo.FirstByte, writer);
            ByteFormatter.Write(prmContainerInfo.SecondByte, writer);
        }

        #endregion
    }
}
