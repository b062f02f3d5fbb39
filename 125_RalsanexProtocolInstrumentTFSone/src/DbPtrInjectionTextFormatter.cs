/*
 * Converts a DbPtrInjection to and from a text attribute stream made of named sections. Serialize
 * writes the base-object section first, then one section per property, each framed by a header
 * that carries the name and the sub-formatter's Version, and closed by a footer. Deserialize looks
 * up each section by name and fills the property objects the instance already holds, so the two
 * methods must use the same names. A missing section is skipped and leaves that field at its
 * default. The injected factory supplies the primitive formatters, and each property group wraps
 * one in a DbData-style formatter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// The interface members are implemented explicitly, so callers reach them only through
    /// interface references; only the constructor and Version are public on the class.
    /// </summary>
    public class DbPtrInjectionTextFormatter :
        IDbObjectTextFormatter<DbPtrInjection>
    {
        /// <summary>
        /// The factory is the only dependency and is stored for every later call, because each
        /// formatter is built from it on demand.
        /// </summary>
        public DbPtrInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected here, before the field is assigned, so no instance can
            // exist without one.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter<DbPtrInjection> Members
        /// <summary>
        /// Returns a new, empty instance for the generic interface; the non-generic overload below
        /// returns the same type, so both paths give an equivalent object.
        /// </summary>
        DbPtrInjection IDbObjectFormatter<DbPtrInjection>.CreateDbObject()
        {
            return new DbPtrInjection();
        }

        #endregion

        #region IDbObjectFormatter Members

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbPtrInjection();
        }
        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// The reader and serializerInfo are ignored: the object is always created empty, and its
        /// contents come from the Deserialize call.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbPtrInjection();
        } // CreateObject()

        /// <summary>
        /// Fills an existing object in place from the reader. Every group follows the same pattern:
        /// build the formatter, look up the named section under serializerInfo, and deserialize
        /// only when the section is found.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbPtrInjection dbPtrInjection = obj as DbPtrInjection;
            // Any object that is not a DbPtrInjection is rejected with an InvalidCastException
            // naming its actual type.
            if (dbPtrInjection == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPtrInjection", obj.GetType())));
            } // if

            // This single out variable is overwritten by each FindSerializer call and holds the
            // location of the section just found.
            AttributeReader.SerializerInfo serializerInfo2;

            // Parent
            {
                // The base-object formatter receives obj itself rather than a property, so the
                // inherited fields are read into this same instance.
                IDbTextFormatter formatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
                // If there is no "Parent" section, the inherited fields keep the values the
                // constructor gave them.
                if (reader.FindSerializer("Parent", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(obj, reader, serializerInfo2,serializationConfiguration, polymorphicFormatter);
                }

            }

            // PointerSequence
            {
                // The enum text formatter is wrapped in a valid-list formatter, so the stored
                // value is read together with its list of valid entries.
                IPrimitiveTextFormatter<PointerSequenceId> primitiveTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PointerSequenceId>();
                IDbTextFormatter formatter = new DbDataValidListTextFormatter<PointerSequenceId>(m_primitiveFormatterFactory, primitiveTextFormatter);
                if (reader.FindSerializer("PointerSequence", serializerInfo, out serializerInfo2))
                {
                    // There is no assignment back to the property, so the parsed data lands in the
                    // object PointerSequence already refers to.
                    formatter.Deserialize(dbPtrInjection.PointerSequence, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

            }

            // PointerSequenceAction
            {
                IPrimitiveTextFormatter<PointerAction> primitiveTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PointerAction>();
                IDbTextFormatter formatter = new DbDataValidListTextFormatter<PointerAction>(m_primitiveFormatterFactory, primitiveTextFormatter);
                if (reader.FindSerializer("PointerSequenceAction", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.PointerSequenceAction, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

            }

            // bool
            {
                // One boolean formatter instance is reused for the three status flags below.
                IPrimitiveTextFormatter<bool> primitiveTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                IDbTextFormatter formatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveTextFormatter);

                // Each lookup is independent, so a missing flag neither throws nor stops the flags
                // that follow it.
                if (reader.FindSerializer("PtrSequenceGenerationStatus", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.PtrSequenceGenerationStatus, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

                if (reader.FindSerializer("InitCoolDownGenerationStatus", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.InitCoolDownGenerationStatus, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

                if (reader.FindSerializer("PeriodicGenerationStatus", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.PeriodicGenerationStatus, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }
            }

            // uint
            {
                // The six unsigned 32-bit fields, T1 through T6Period, share one valid-range
                // formatter, which reads each value with its allowed range.
                IPrimitiveTextFormatter<uint> primitiveTextFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
                IDbTextFormatter formatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, primitiveTextFormatter);

                if (reader.FindSerializer("T1", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.T1, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

                if (reader.FindSerializer("T2", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.T2, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

                if (reader.FindSerializer("T3", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.T3, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

                if (reader.FindSerializer("T4", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.T4, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

                if (reader.FindSerializer("T5", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.T5, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

                // The section name here must match the "T6Period" header written by Serialize, or
                // this field is silently skipped.
                if (reader.FindSerializer("T6Period", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.T6Period, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }
            }

            // ushort
            {
                // The three 16-bit pointer fields share a valid-range formatter, like the uint
                // group above.
                IPrimitiveTextFormatter<ushort> primitiveTextFormatter = m_primitiveFormatterFactory.CreateUInt16TextFormatter();
                IDbTextFormatter formatter = new DbDataValidRangeTextFormatter<ushort>(m_primitiveFormatterFactory, primitiveTextFormatter);

                if (reader.FindSerializer("AmountOfPtrIncrement", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.AmountOfPtrIncrement, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                } 
                
                if (reader.FindSerializer("AmountOfPtrDecrement", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.AmountOfPtrDecrement, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

                if (reader.FindSerializer("NewPtrValue", serializerInfo, out serializerInfo2))
                {
                    formatter.Deserialize(dbPtrInjection.NewPtrValue, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
                }

            }

            // Unlike the earlier groups, this formatter is built only when the section exists; the
            // outcome is the same either way.
            if (reader.FindSerializer("NewDataFlagStatus", serializerInfo, out serializerInfo2))
            {
                IPrimitiveTextFormatter<bool> primitiveTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                IDbTextFormatter formatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveTextFormatter);
                formatter.Deserialize(dbPtrInjection.NewDataFlagStatus, reader, serializerInfo2, serializationConfiguration, polymorphicFormatter);
            }
        }


        /// <summary>
        /// Writes every section unconditionally, in a fixed order. Each AddSerializerHeader is
        /// paired with an AddSerializerFooter after the value, which closes that section.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Down cast to needed type.
            DbPtrInjection dbPtrInjection = obj as DbPtrInjection;
            if (dbPtrInjection == null)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into DbPtrInjection", obj.GetType())));
            } // if

            // Parent
            {
                // The base fields are written from obj itself under "Parent", mirroring the read
                // side.
                IDbTextFormatter formatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
                // The header records formatter.Version, which lets a reader find the section
                // together with its version.
                writer.AddSerializerHeader("Parent", formatter.Version);
                formatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }

            // PointerSequence
            {
                IPrimitiveTextFormatter<PointerSequenceId> primitiveTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PointerSequenceId>();
                IDbTextFormatter formatter = new DbDataValidListTextFormatter<PointerSequenceId>(m_primitiveFormatterFactory, primitiveTextFormatter);
                // The enum value and its valid list go inside one "PointerSequence" section.
                writer.AddSerializerHeader("PointerSequence", formatter.Version);
                formatter.Serialize(dbPtrInjection.PointerSequence, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }

            // PointerSequenceAction
            {
                IPrimitiveTextFormatter<PointerAction> primitiveTextFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<PointerAction>();
                IDbTextFormatter formatter = new DbDataValidListTextFormatter<PointerAction>(m_primitiveFormatterFactory, primitiveTextFormatter);
                writer.AddSerializerHeader("PointerSequenceAction", formatter.Version);
                formatter.Serialize(dbPtrInjection.PointerSequenceAction, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }

            // bool
            {
                IPrimitiveTextFormatter<bool> primitiveTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                IDbTextFormatter formatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveTextFormatter);

                // These header names are the keys Deserialize searches for; renaming one on only
                // one side drops that field when it is read back.
                writer.AddSerializerHeader("PtrSequenceGenerationStatus", formatter.Version);
                formatter.Serialize(dbPtrInjection.PtrSequenceGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("InitCoolDownGenerationStatus", formatter.Version);
                formatter.Serialize(dbPtrInjection.InitCoolDownGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("PeriodicGenerationStatus", formatter.Version);
                formatter.Serialize(dbPtrInjection.PeriodicGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }

            // uint
            {
                IPrimitiveTextFormatter<uint> primitiveTextFormatter = m_primitiveFormatterFactory.CreateUInt32TextFormatter();
                IDbTextFormatter formatter = new DbDataValidRangeTextFormatter<uint>(m_primitiveFormatterFactory, primitiveTextFormatter);

                // The same range formatter writes all six uint fields; only the header name and
                // the source property change.
                writer.AddSerializerHeader("T1", formatter.Version);
                formatter.Serialize(dbPtrInjection.T1, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("T2", formatter.Version);
                formatter.Serialize(dbPtrInjection.T2, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("T3", formatter.Version);
                formatter.Serialize(dbPtrInjection.T3, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("T4", formatter.Version);
                formatter.Serialize(dbPtrInjection.T4, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("T5", formatter.Version);
                formatter.Serialize(dbPtrInjection.T5, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("T6Period", formatter.Version);
                formatter.Serialize(dbPtrInjection.T6Period, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }

            // ushort
            {
                IPrimitiveTextFormatter<ushort> primitiveTextFormatter = m_primitiveFormatterFactory.CreateUInt16TextFormatter();
                IDbTextFormatter formatter = new DbDataValidRangeTextFormatter<ushort>(m_primitiveFormatterFactory, primitiveTextFormatter);

                // The ushort fields are written in the same order in which Deserialize looks them
                // up, although lookup by name does not depend on that order.
                writer.AddSerializerHeader("AmountOfPtrIncrement", formatter.Version);
                formatter.Serialize(dbPtrInjection.AmountOfPtrIncrement, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("AmountOfPtrDecrement", formatter.Version);
                formatter.Serialize(dbPtrInjection.AmountOfPtrDecrement, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();

                writer.AddSerializerHeader("NewPtrValue", formatter.Version);
                formatter.Serialize(dbPtrInjection.NewPtrValue, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }

            // bool
            {
                IPrimitiveTextFormatter<bool> primitiveTextFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
                IDbTextFormatter formatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, primitiveTextFormatter);
                // NewDataFlagStatus is written last, in a section of its own, with a fresh boolean
                // formatter.
                writer.AddSerializerHeader("NewDataFlagStatus", formatter.Version);
                formatter.Serialize(dbPtrInjection.NewDataFlagStatus, writer, serializationConfiguration, polymorphicFormatter);
                writer.AddSerializerFooter();
            }
        }

        /// <summary>
        /// A fixed value of 1. Any formatter that nests this one writes it into the section header,
        /// as this class does with its own sub-formatters' Version.
        /// </summary>
        public UInt32 Version
        {
            get
            {
                return 1;
            }// Version()
        } // Version()

        /// <summary>
        /// Set once in the constructor and shared by Serialize and Deserialize to create every
        /// primitive formatter.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
        #endregion
    }
}
