/*
 * Reads and writes a DbEpmsStatisticRx object as named text sections through an AttributeReader
 * and an AttributeWriter. Serialize first writes a "Parent" section produced by
 * DbObjectTextFormatter. It then writes one section per statistic, each framed by a header (the
 * name plus the child formatter's Version) and a footer. Deserialize looks up the same names in
 * the given SerializerInfo and hands each section it finds to a matching formatter, which fills
 * the object already held in that property. The statistic formatters are
 * DbDataValidRangeTextFormatter instances over UInt64, UInt32 or double primitives from the
 * injected factory, and each one is shared by every property of that element type.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using System;
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Its only state is the factory, so one instance can handle any number of objects. Every
    /// Serialize or Deserialize call builds its own parent and range formatters.
    /// </summary>
    public class DbEpmsStatisticRxTextFormatter : 
        IDbObjectTextFormatter<DbEpmsStatisticRx>
    {
        #region Member Variables
        
        /// <summary>
        /// Supplies the primitive text formatters and is also passed to the parent and range
        /// formatters, so every level of this object is rendered through the same factory. It is
        /// set once in the constructor and is never null afterwards.
        /// </summary>
        readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
        
        #endregion

        #region Constructors
        /// <summary>
        /// Creates an instance of the <see cref="DbEpmsStatisticRxTextFormatter"> class. 
        /// </summary>
        /// <param name="primitiveFormatterFactory">An instance of the
        /// <see cref="IPrimitiveTextFormatterFactory"> interface</param>
        /// <exception cref="ArgumentNullException">
        /// If the <see cref="IPrimitiveTextFormatterFactory"> interface 
        /// parameter is null.
        /// </exception>
        public DbEpmsStatisticRxTextFormatter(
            IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // Because null is rejected here, the later calls use the factory without checking it.
            // The name passed here is the one that appears in the exception.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, 
                "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion
        
        #region IDbObjectFormatter
        /// <summary>
        /// Creates a new instance of the <see cref="DbEpmsStatisticRx">
        /// object.
        /// </summary>
        /// <returns>
        /// A new instance of the <see cref="DbEpmsStatisticRx"> object.
        /// </returns>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbEpmsStatisticRx();
        }
        /// <summary>
        /// Typed form of the same factory method. Both interface versions return a new
        /// default-constructed object each time, so no two callers get the same instance.
        /// </summary>
        DbEpmsStatisticRx IDbObjectFormatter<DbEpmsStatisticRx>.CreateDbObject()
        {
            return new DbEpmsStatisticRx();
        }
        #endregion
        
        #region IDbTextFormatter Implementation
        /// <summary>
        /// The reader and serializerInfo are not used. The object always starts empty and gets its
        /// content only from a later Deserialize call on that same object.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbEpmsStatisticRx();
        }
            
        /// <summary>
        /// Missing sections are tolerated. Each property is read only when FindSerializer reports
        /// its name, and otherwise it keeps what the object held before, such as the defaults from
        /// CreateObject.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader,
            AttributeReader.SerializerInfo serializerInfo,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            AttributeReader.SerializerInfo fieldInfo;
            // If obj is not a DbEpmsStatisticRx, Guard.Throw is given an InvalidCastException
            // whose message names the actual type.
            var dbObj = obj as DbEpmsStatisticRx;
            if (null == dbObj)
            {
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbEpmsStatisticRx", 
                    obj.GetType())));
            }

            // The base DbObject fields are kept in their own "Parent" section.
            // DbObjectTextFormatter reads them into the same obj, so the parent part and the
            // statistics share one instance.
            IDbTextFormatter parentFormatter =
                new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // FindSerializer fills fieldInfo with the located section, and that fieldInfo, not the
            // outer serializerInfo, is what the child formatter reads from.
            if (reader.FindSerializer("Parent", serializerInfo, out fieldInfo))
            {
                parentFormatter.Deserialize(obj, reader, fieldInfo,
                                            serializationConfiguration,
                                            polymorphicFormatter);
            }
            // One UInt64-based range formatter is built here and used for both Ec and Bbe. If
            // either property's element type changes, that property needs a different formatter
            // here and in Serialize.
            IPrimitiveTextFormatter<UInt64> ec =
                m_primitiveFormatterFactory.CreateUInt64TextFormatter();
            IDbTextFormatter dataValidRangeFormatter_Ec =
                new DbDataValidRangeTextFormatter<UInt64>(m_primitiveFormatterFactory, ec);
            if (reader.FindSerializer("Ec", serializerInfo, out fieldInfo))
            {
                // Nothing is assigned back. The formatter writes into the object that dbObj.Ec
                // refers to.
                dataValidRangeFormatter_Ec.Deserialize(dbObj.Ec, reader,
                                                       fieldInfo,
                                                       serializationConfiguration,
                                                       polymorphicFormatter);
            }
            // This UInt32-based range formatter serves seven properties: Es, Ses, Efs, As, Uas,
            // Sep and Dm.
            IPrimitiveTextFormatter<UInt32> es =
                m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter dataValidRangeFormatter_Es =
                new DbDataValidRangeTextFormatter<UInt32>(m_primitiveFormatterFactory, es);
            if (reader.FindSerializer("Es", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Es.Deserialize(dbObj.Es, reader,
                                                       fieldInfo,
                                                       serializationConfiguration,
                                                       polymorphicFormatter);
            }
            // Ses reuses the Es formatter instead of building a new one, and Efs, As, Uas, Sep and
            // Dm below do the same.
            if (reader.FindSerializer("Ses", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Es.Deserialize(dbObj.Ses, reader,
                                                       fieldInfo,
                                                       serializationConfiguration,
                                                       polymorphicFormatter);
            }
            if (reader.FindSerializer("Efs", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Es.Deserialize(dbObj.Efs, reader,
                                                       fieldInfo,
                                                       serializationConfiguration,
                                                       polymorphicFormatter);
            }
            if (reader.FindSerializer("As", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Es.Deserialize(dbObj.As, reader,
                                                       fieldInfo,
                                                       serializationConfiguration,
                                                       polymorphicFormatter);
            }
            if (reader.FindSerializer("Uas", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Es.Deserialize(dbObj.Uas, reader,
                                                       fieldInfo,
                                                       serializationConfiguration,
                                                       polymorphicFormatter);
            }
            // This double-based range formatter serves Esr, Sesr, Bber and Sepi.
            IPrimitiveTextFormatter<double> esr =
                m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter dataValidRangeFormatter_Esr =
                new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, esr);
            if (reader.FindSerializer("Esr", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Esr.Deserialize(dbObj.Esr, reader,
                                                        fieldInfo,
                                                        serializationConfiguration,
                                                        polymorphicFormatter);
            }
            if (reader.FindSerializer("Sesr", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Esr.Deserialize(dbObj.Sesr, reader,
                                                        fieldInfo,
                                                        serializationConfiguration,
                                                        polymorphicFormatter);
            }
            // Bbe is read with the UInt64 formatter created for Ec, the same choice Serialize
            // makes when writing it.
            if (reader.FindSerializer("Bbe", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Ec.Deserialize(dbObj.Bbe, reader,
                                                       fieldInfo,
                                                       serializationConfiguration,
                                                       polymorphicFormatter);
            }
            // Bber uses the double formatter, unlike Bbe just above.
            if (reader.FindSerializer("Bber", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Esr.Deserialize(dbObj.Bber, reader,
                                                        fieldInfo,
                                                        serializationConfiguration,
                                                        polymorphicFormatter);
            }
            if (reader.FindSerializer("Sep", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Es.Deserialize(dbObj.Sep, reader,
                                                       fieldInfo,
                                                       serializationConfiguration,
                                                       polymorphicFormatter);
            }
            if (reader.FindSerializer("Sepi", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Esr.Deserialize(dbObj.Sepi, reader,
                                                        fieldInfo,
                                                        serializationConfiguration,
                                                        polymorphicFormatter);
            }
            // Dm is the last name looked up. A section under any other name is never read by this
            // method.
            if (reader.FindSerializer("Dm", serializerInfo, out fieldInfo))
            {
                dataValidRangeFormatter_Es.Deserialize(dbObj.Dm, reader,
                                                       fieldInfo,
                                                       serializationConfiguration,
                                                       polymorphicFormatter);
            }
        }

        /// <summary>
        /// Writes every section unconditionally and in a fixed order: Parent, Ec, Es, Ses, Efs, As,
        /// Uas, Esr, Sesr, Bbe, Bber, Sep, Sepi, Dm. The output therefore always carries all
        /// fourteen sections, whatever their values.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer,
            IDbSerializationConfiguration serializationConfiguration,
            IPolymorphicFormatter polymorphicFormatter)
        {
            var dbObj = obj as DbEpmsStatisticRx;
            if (null == dbObj)
            {
                // The same type check as in Deserialize: a wrong object type is reported with its
                // runtime type name.
                Guard.Throw(new InvalidCastException(
                    string.Format("Could not cast {0} into DbEpmsStatisticRx", 
                    obj.GetType())));
            }

            IDbTextFormatter parentFormatter =
                new DbObjectTextFormatter(m_primitiveFormatterFactory);
            // Each section has three steps: AddSerializerHeader with the name and version, the
            // child's Serialize, then AddSerializerFooter. Each header is closed by its footer
            // before the next section starts.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration,
                                      polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<UInt64> ec =
                m_primitiveFormatterFactory.CreateUInt64TextFormatter();
            IDbTextFormatter dbDataValidRangeFormatter_Ec =
                new DbDataValidRangeTextFormatter<UInt64>(m_primitiveFormatterFactory, ec);
            // The header version is taken from the same formatter instance that writes the body,
            // so the recorded version always belongs to the formatter that produced that body.
            writer.AddSerializerHeader("Ec", dbDataValidRangeFormatter_Ec.Version);
            dbDataValidRangeFormatter_Ec.Serialize(dbObj.Ec, writer,
                                                   serializationConfiguration,
                                                   polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<UInt32> es =
                m_primitiveFormatterFactory.CreateUInt32TextFormatter();
            IDbTextFormatter dbDataValidRangeFormatter_Es =
                new DbDataValidRangeTextFormatter<UInt32>(m_primitiveFormatterFactory, es);
            // The UInt32 formatter built here serves seven sections, from Es down to Dm, as it
            // does in Deserialize.
            writer.AddSerializerHeader("Es", dbDataValidRangeFormatter_Es.Version);
            dbDataValidRangeFormatter_Es.Serialize(dbObj.Es, writer,
                                                   serializationConfiguration,
                                                   polymorphicFormatter);
            writer.AddSerializerFooter();
            // Ses reuses the Es formatter and its Version, and so do Efs, As, Uas, Sep and Dm.
            writer.AddSerializerHeader("Ses", dbDataValidRangeFormatter_Es.Version);
            dbDataValidRangeFormatter_Es.Serialize(dbObj.Ses, writer,
                                                   serializationConfiguration,
                                                   polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Efs", dbDataValidRangeFormatter_Es.Version);
            dbDataValidRangeFormatter_Es.Serialize(dbObj.Efs, writer,
                                                   serializationConfiguration,
                                                   polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("As", dbDataValidRangeFormatter_Es.Version);
            dbDataValidRangeFormatter_Es.Serialize(dbObj.As, writer,
                                                   serializationConfiguration,
                                                   polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Uas", dbDataValidRangeFormatter_Es.Version);
            dbDataValidRangeFormatter_Es.Serialize(dbObj.Uas, writer,
                                                   serializationConfiguration,
                                                   polymorphicFormatter);
            writer.AddSerializerFooter();
            IPrimitiveTextFormatter<double> esr =
                m_primitiveFormatterFactory.CreateDoubleTextFormatter();
            IDbTextFormatter dbDataValidRangeFormatter_Esr =
                new DbDataValidRangeTextFormatter<double>(m_primitiveFormatterFactory, esr);
            // The double formatter writes Esr, Sesr, Bber and Sepi, matching the formatter each of
            // them is read with.
            writer.AddSerializerHeader("Esr", dbDataValidRangeFormatter_Esr.Version);
            dbDataValidRangeFormatter_Esr.Serialize(dbObj.Esr, writer,
                                                    serializationConfiguration,
                                                    polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Sesr", dbDataValidRangeFormatter_Esr.Version);
            dbDataValidRangeFormatter_Esr.Serialize(dbObj.Sesr, writer,
                                                    serializationConfiguration, 
                                                    polymorphicFormatter);
            writer.AddSerializerFooter();
            // Bbe is written with the UInt64 formatter made for Ec, so its section header carries
            // that formatter's Version.
            writer.AddSerializerHeader("Bbe", dbDataValidRangeFormatter_Ec.Version);
            dbDataValidRangeFormatter_Ec.Serialize(dbObj.Bbe, writer,
                                                   serializationConfiguration,
                                                   polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Bber", dbDataValidRangeFormatter_Esr.Version);
            dbDataValidRangeFormatter_Esr.Serialize(dbObj.Bber, writer,
                                                    serializationConfiguration,
                                                    polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Sep", dbDataValidRangeFormatter_Es.Version);
            dbDataValidRangeFormatter_Es.Serialize(dbObj.Sep, writer,
                                                   serializationConfiguration,
                                                   polymorphicFormatter);
            writer.AddSerializerFooter();
            writer.AddSerializerHeader("Sepi", dbDataValidRangeFormatter_Esr.Version);
            dbDataValidRangeFormatter_Esr.Serialize(dbObj.Sepi, writer,
                                                    serializationConfiguration,
                                                    polymorphicFormatter);
            writer.AddSerializerFooter();
            // Dm is the final section. A new statistic needs a header, body and footer here, plus
            // a matching FindSerializer branch in Deserialize.
            writer.AddSerializerHeader("Dm", dbDataValidRangeFormatter_Es.Version);
            dbDataValidRangeFormatter_Es.Serialize(dbObj.Dm, writer,
                                                   serializationConfiguration,
                                                   polymorphicFormatter);
            writer.AddSerializerFooter();
        }
            
        /// <summary>
        /// Fixed at 1. A caller that puts this object in a section header, as Serialize does for
        /// its children, would record this number.
        /// </summary>
        public uint Version
        {
            get
            {
                return 1;
            }
        } 
        #endregion
    }
}
