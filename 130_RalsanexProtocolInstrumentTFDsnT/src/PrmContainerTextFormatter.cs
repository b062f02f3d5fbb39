/*
 * Converts a PrmContainer to and from a named-section text form, using AttributeWriter to write
 * and AttributeReader to read. Serialize writes fourteen boolean fields and then three byte
 * fields, each in its own section: a header carrying the field name and the primitive formatter's
 * version, then the value, then a footer. Deserialize looks up each field's section by name under
 * the parent serializerInfo and assigns only the fields it finds. Any field without a section
 * keeps the value it had in the PrmContainer that CreateObject made. Both directions get their
 * primitive formatters from the factory injected at construction.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public class PrmContainerTextFormatter : IDbTextFormatter
    {
        /// <summary>
        /// Source of the boolean and byte text formatters; it is set once in the constructor and
        /// shared by every Serialize and Deserialize call on this instance.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        public PrmContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here through Guard, so the factory calls in Serialize and
            // Deserialize can rely on it being present.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }       

        #region IDbTextFormatter Members

        /// <summary>
        /// Ignores the reader and the section info and returns a PrmContainer with its default
        /// field values; Deserialize then overwrites only the fields whose sections it finds.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new PrmContainer();
        }

        /// <summary>
        /// Expects obj to be a PrmContainer, normally the one from CreateObject, and serializerInfo
        /// to be the section that holds its children; every field name is searched for under that
        /// section.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Reused as the out target of every FindSerializer call; each lookup replaces it, and
            // it is only read inside the branch of a successful lookup.
            AttributeReader.SerializerInfo childSerializerInfo;

            // An object of any other type is reported through Guard.Throw with an
            // InvalidCastException that names the object's actual type.
            PrmContainer o = obj as PrmContainer;
            if (o == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into PrmContainer", obj.GetType())));
            }

            // One boolean formatter, requested from the factory on each call, serves all fourteen
            // flag fields from G1 through R.
            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();

            // When a section is absent, FindSerializer returns false and the field keeps its
            // current value, so text that lacks some of these names still loads.
            if (reader.FindSerializer("G1", serializerInfo, out childSerializerInfo))
            {
                o.G1 = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("G2", serializerInfo, out childSerializerInfo))
            {
                o.G2 = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("G3", serializerInfo, out childSerializerInfo))
            {
                o.G3 = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("G4", serializerInfo, out childSerializerInfo))
            {
                o.G4 = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("G5", serializerInfo, out childSerializerInfo))
            {
                o.G5 = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("G6", serializerInfo, out childSerializerInfo))
            {
                o.G6 = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("Se", serializerInfo, out childSerializerInfo))
            {
                o.Se = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("Fe", serializerInfo, out childSerializerInfo))
            {
                o.Fe = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("Lv", serializerInfo, out childSerializerInfo))
            {
                o.Lv = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("Sl", serializerInfo, out childSerializerInfo))
            {
                o.Sl = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("Lb", serializerInfo, out childSerializerInfo))
            {
                o.Lb = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("U1", serializerInfo, out childSerializerInfo))
            {
                o.U1 = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("U2", serializerInfo, out childSerializerInfo))
            {
                o.U2 = booleanFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("R", serializerInfo, out childSerializerInfo))
            {
                o.R = booleanFormatter.Read(reader, childSerializerInfo);
            }

            // The three byte fields follow the same rule: a missing NmNl, FirstByte or SecondByte
            // section leaves that field untouched.
            IPrimitiveTextFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();

            if (reader.FindSerializer("NmNl", serializerInfo, out childSerializerInfo))
            {
                o.NmNl = byteFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("FirstByte", serializerInfo, out childSerializerInfo))
            {
                o.FirstByte = byteFormatter.Read(reader, childSerializerInfo);
            }
            if (reader.FindSerializer("SecondByte", serializerInfo, out childSerializerInfo))
            {
                o.SecondByte = byteFormatter.Read(reader, childSerializerInfo);
            }
        }

        /// <summary>
        /// Writes seventeen sections, fourteen booleans and then three bytes. Each name must stay
        /// identical to the one Deserialize looks up; otherwise the value is written but skipped on
        /// load.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            PrmContainer o = obj as PrmContainer;
            if (o == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into PrmContainer", obj.GetType())));
            }

            IPrimitiveTextFormatter<bool> booleanFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // Each header is paired with the footer that follows its value, and the Write call
            // between them supplies that section's content.
            writer.AddSerializerHeader("G1", booleanFormatter.Version);
            booleanFormatter.Write(o.G1, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("G2", booleanFormatter.Version);
            booleanFormatter.Write(o.G2, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("G3", booleanFormatter.Version);
            booleanFormatter.Write(o.G3, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("G4", booleanFormatter.Version);
            booleanFormatter.Write(o.G4, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("G5", booleanFormatter.Version);
            booleanFormatter.Write(o.G5, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("G6", booleanFormatter.Version);
            booleanFormatter.Write(o.G6, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Se", booleanFormatter.Version);
            booleanFormatter.Write(o.Se, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Fe", booleanFormatter.Version);
            booleanFormatter.Write(o.Fe, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Lv", booleanFormatter.Version);
            booleanFormatter.Write(o.Lv, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Sl", booleanFormatter.Version);
            booleanFormatter.Write(o.Sl, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Lb", booleanFormatter.Version);
            booleanFormatter.Write(o.Lb, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("U1", booleanFormatter.Version);
            booleanFormatter.Write(o.U1, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("U2", booleanFormatter.Version);
            booleanFormatter.Write(o.U2, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("R", booleanFormatter.Version);
            booleanFormatter.Write(o.R, writer);
            writer.AddSerializerFooter();

            // The byte fields are written after the booleans, with the byte formatter's own
            // version in each header.
            IPrimitiveTextFormatter<byte> byteFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
            writer.AddSerializerHeader("NmNl", byteFormatter.Version);
            byteFormatter.Write(o.NmNl, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("FirstByte", byteFormatter.Version);
            byteFormatter.Write(o.FirstByte, writer);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("SecondByte", byteFormatter.Version);
            byteFormatter.Write(o.SecondByte, writer);
            writer.AddSerializerFooter();
        }

        /// <summary>
        /// Constant 1. Deserialize above does not consult any version; enclosing text formatters
        /// put a member formatter's Version into that member's section header, as
        /// TFDsnPdhPositionContainerTextFormatter does for its own members.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }

        #endregion
    }
}
