/*
 * Writes a List<T> as text attributes and reads it back. Each element goes through a supplied
 * per-element text formatter, and the length goes through a UInt32 text formatter taken from the
 * factory. Serialize emits a "Count" section followed by one section per element named "Item0",
 * "Item1" and so on, and Deserialize looks these names up again under the given serializer info.
 * CreateObject only returns an empty list, so the caller creates the object first and then passes
 * it to Deserialize to fill it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Text formatter for the list type.
    /// </summary>
    public sealed class ListTextFormatter<T> :
        IDbTextFormatter
    {
        /// <summary>
        /// Primitive formatter for element in the list.
        /// </summary>
        private readonly IPrimitiveTextFormatter<T> m_primitiveFormatter;


        /// <summary>
        /// Size formatter for the list
        /// </summary>
        private readonly IPrimitiveTextFormatter<uint> m_sizeFormatter;


        /// <summary>
        /// Construct object
        /// </summary>
        /// <param name="primitiveFormatterFactory"></param>
        /// <param name="primitiveFormatter"></param>
        public ListTextFormatter(
            IPrimitiveTextFormatterFactory primitiveFormatterFactory,
            IPrimitiveTextFormatter<T> primitiveFormatter)
        {
            // The element formatter handles every item in both directions, and its Version is
            // written into each item header.
            m_primitiveFormatter = primitiveFormatter;
            // Lengths travel as uint, so Serialize casts the int Count and Deserialize loops over
            // a uint index.
            m_sizeFormatter = primitiveFormatterFactory.CreateUInt32TextFormatter();
        }


        #region IDbTextFormatter members

        void IDbTextFormatter.Deserialize(
            object              obj,
            AttributeReader     reader,
            AttributeReader.SerializerInfo
                                serializerInfo,
            IDbSerializationConfiguration
                                serializationConfiguration,
            IPolymorphicFormatter           polymorphicFormatter)
        {
            // Only an actual List<T> passes; for anything else an InvalidCastException naming both
            // types is handed to Guard.Throw.
            List<T> listObj = obj as List<T>;
            if (listObj == null)
            {
                Guard.Throw(new InvalidCastException(
                        String.Format(
                            "Could not cast {0} into {1}",
                                obj.GetType(),
                                typeof(List<T>))));
            }

            // A missing "Count" section leaves size at 0, so the list ends up empty.
            uint size = 0;
            AttributeReader.SerializerInfo countHeader;
            if (reader.FindSerializer("Count", serializerInfo, out countHeader))
            {
                size = m_sizeFormatter.Read(reader, countHeader);
            }
            // Clearing after the count is read means earlier contents are dropped rather than
            // appended to.
            listObj.Clear();

            for (uint idx = 0; idx < size; ++idx)
            {
                AttributeReader.SerializerInfo elementHeader;
                // Each index is looked up by name, and a missing item is skipped rather than
                // ending the loop, so the list can come out shorter than Count. Example: Count 3
                // with only Item0 and Item2 present yields two elements.
                if (reader.FindSerializer("Item"+idx, serializerInfo, out elementHeader))
                {
                    T element = m_primitiveFormatter.Read(reader, elementHeader);
                    listObj.Add(element);
                }
            }
        }


        /// <summary>
        /// Serialize object into writer.
        /// </summary>
        /// <param name="obj">Object to serialize.</param>
        /// <param name="writer">Writer to serialize to.</param>
        /// <param name="serializationConfiguration">Configuration for the Serialization process</param>
		/// <param name="polymorphicFormatter">Used resolve Polymorphism</param>
        void IDbTextFormatter.Serialize(
            object                          obj,
            AttributeWriter                 writer,
            IDbSerializationConfiguration   serializationConfiguration,
			IPolymorphicFormatter           polymorphicFormatter)
        {
            List<T> listObj = obj as List<T>;
            if (listObj == null)
            {
                Guard.Throw(new InvalidCastException(
                                    String.Format(
                                        "Could not cast {0} into {1}",
                                            obj.GetType(),
                                            typeof(List<T>))));
            }

            // Count goes first in its own header/footer pair; for the list [7, 9] this writes
            // Count=2, then Item0=7 and Item1=9.
            writer.AddSerializerHeader("Count", m_sizeFormatter.Version);
            m_sizeFormatter.Write((uint)listObj.Count, writer);
            writer.AddSerializerFooter();

            for (int idx = 0; idx < listObj.Count; ++idx)
            {
                // Item names are built from the zero-based index and match the names Deserialize
                // searches for.
                writer.AddSerializerHeader("Item" + idx, m_primitiveFormatter.Version);
                m_primitiveFormatter.Write(listObj[idx], writer);
                writer.AddSerializerFooter();
            }
        }

        /// <summary>
        /// Create object from a given reader.
        /// </summary>
        /// <param name="reader">Reader to create object from.</param>
        /// <param name="serializerInfo">SerializerInfo for the current serializer</param>
        object IDbTextFormatter.CreateObject(
                                    AttributeReader     reader,
                                    AttributeReader.SerializerInfo
                                                        serializerInfo)
        {
            return new List<T>();
        }

        #endregion
        #region IPrimitiveBinaryFormatter extras
        /// <summary>
        /// Version of formatter.
        /// </summary>
        public uint Version
        {
            // An enclosing formatter such as PolymorphicFormatter can write this constant into the
            // header it opens around this formatter's output.
            get { return 1; }
        }
        #endregion
    }
}
