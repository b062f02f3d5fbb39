/*
 * Converts a DbOpConnInjection to and from the attribute-based text format, and creates empty
 * instances of it. Serialize writes six named sections: Parent (base-class data through
 * DbBaseInjectionTextFormatter), AlarmType, AlarmBurstType, LaserStatus, FrequencyOffset and
 * FrequencyOffsetStatus. Each section opens with a header carrying the nested formatter's version
 * and closes with a footer. Deserialize looks up the same names with FindSerializer under the
 * given section and hands each one it finds to the matching nested formatter; it skips any name it
 * does not find. The only state kept is the primitive formatter factory, and every nested
 * formatter is built from it anew on each call.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Text formatter for class OpConn
    /// </summary> 
    public class DbOpConnInjectionTextFormatter : IDbObjectTextFormatter<DbOpConnInjection>
    {
        #region Constructors

        public DbOpConnInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {

            // A null factory is rejected here, so no later Serialize or Deserialize call reaches a
            // nested formatter constructor without one.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion

        #region IDbObjectFormatter implementation

        /// <summary>
        /// Both CreateDbObject implementations return a new, empty DbOpConnInjection; the
        /// non-generic one serves callers that only hold an IDbObjectFormatter.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpConnInjection ();
        }

        DbOpConnInjection IDbObjectFormatter<DbOpConnInjection>.CreateDbObject()
        {
            return new DbOpConnInjection ();
        }

        #endregion

        #region IDbTextFormatter implementation

        /// <see cref =" IDbTextFormatter"/>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and serializerInfo are not consulted: the object starts empty and a later
            // Deserialize call fills its members.
            return new DbOpConnInjection ();
        }

        /// <see cref =" IDbTextFormatter"/>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {

			// Serialize and Deserialize receive obj as object, so its type is checked here before
			// any member is read.
			DbOpConnInjection instanceObj = obj as DbOpConnInjection;

			if (instanceObj == null)
			{
			    // A wrong type is reported through Guard.Throw, with the actual runtime type in
			    // the message.
			    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnInjection", obj.GetType())));
			}

			// One SerializerInfo variable is reused, and each FindSerializer call overwrites it
			// with the section found for that member name.
			AttributeReader.SerializerInfo memberInfo;
			// Type: DbBaseInjection
			// Member: Parent

			IDbTextFormatter baseclassFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);

			// The base formatter gets the whole object together with the Parent section, so
			// DbBaseInjection's members are read from inside that section. If no Parent section
			// exists, those members keep the values the object already had.
			if (reader.FindSerializer("Parent", serializerInfo, out memberInfo))
			{
			    baseclassFormatter.Deserialize(obj, reader, memberInfo, serializationConfiguration, polymorphicFormatter);
			}

			// Type: OpticalAlarmTypeRx
			// Member: AlarmType
			IPrimitiveTextFormatter<OpticalAlarmTypeRx> AlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalAlarmTypeRx>();
			// The enum text formatter is wrapped in a DbDataValidListTextFormatter. This one
			// wrapper serves both AlarmType and AlarmBurstType, because both members are
			// OpticalAlarmTypeRx.
			IDbTextFormatter AlarmTypeDbFormatter =  new DbDataValidListTextFormatter<OpticalAlarmTypeRx>(m_primitiveFormatterFactory, AlarmTypeFormatter);

			// Property deserialization
			if (reader.FindSerializer("AlarmType", serializerInfo, out memberInfo))
			{
			    // The existing AlarmType object is passed in for the nested formatter to fill; the
			    // property itself is never reassigned here.
			    AlarmTypeDbFormatter.Deserialize(instanceObj.AlarmType, reader, memberInfo, serializationConfiguration, polymorphicFormatter);
			}

			// Type: OpticalAlarmTypeRx
			// Member: AlarmBurstType
			// Property deserialization
			if (reader.FindSerializer("AlarmBurstType", serializerInfo, out memberInfo))
			{
			    AlarmTypeDbFormatter.Deserialize(instanceObj.AlarmBurstType, reader, memberInfo, serializationConfiguration, polymorphicFormatter);
			}

			// Type: bool
			// Member: LaserStatus
			IPrimitiveTextFormatter<bool> LaserStatusFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter LaserStatusDbFormatter =  new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, LaserStatusFormatter);

			// Property deserialization
			if (reader.FindSerializer("LaserStatus", serializerInfo, out memberInfo))
			{
			    LaserStatusDbFormatter.Deserialize(instanceObj.LaserStatus, reader, memberInfo, serializationConfiguration, polymorphicFormatter);
			}

			// Type: FrequencyOffsetContainer
			// Member: FrequencyOffset
			IDbTextFormatter FrequencyOffsetFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
			// FrequencyOffset has its own container text formatter, which is wrapped again in
			// DbDataContainerValidRangeTextFormatter before use.
			IDbTextFormatter FrequencyOffsetDbFormatter =  new DbDataContainerValidRangeTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, FrequencyOffsetFormatter);

			// Property deserialization
			if (reader.FindSerializer("FrequencyOffset", serializerInfo, out memberInfo))
			{
			    FrequencyOffsetDbFormatter.Deserialize(instanceObj.FrequencyOffset, reader, memberInfo, serializationConfiguration, polymorphicFormatter);
			}

			// Type: bool
			// Member: FrequencyOffsetStatus
			// Property deserialization
			if (reader.FindSerializer("FrequencyOffsetStatus", serializerInfo, out memberInfo))
			{
			    // Reusing the LaserStatus formatter works only because FrequencyOffsetStatus is
			    // also a bool; changing either member's type needs a separate formatter.
			    LaserStatusDbFormatter.Deserialize(instanceObj.FrequencyOffsetStatus, reader, memberInfo, serializationConfiguration, polymorphicFormatter);
			}

        }

        /// <see cref =" IDbTextFormatter"/>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {

			// This is the same type check as in Deserialize, and nothing is written to the writer
			// until it passes.
			DbOpConnInjection instanceObj = obj as DbOpConnInjection;

			if (instanceObj == null)
			{
			    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnInjection", obj.GetType())));
			}


			// Type: DbBaseInjection
			// Member: Parent

			IDbTextFormatter baseclassFormatter = new DbBaseInjectionTextFormatter(m_primitiveFormatterFactory);

			// Every AddSerializerHeader(name, version) is closed by AddSerializerFooter. The names
			// written here are the ones Deserialize searches for, so renaming a member in only one
			// of the two methods leaves it unread.
			writer.AddSerializerHeader("Parent", baseclassFormatter.Version);
			{
			// The base formatter writes DbBaseInjection's members inside the Parent section; the
			// braces only group the call visually.
			baseclassFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			}
			writer.AddSerializerFooter();

			// Type: OpticalAlarmTypeRx
			// Member: AlarmType
			IPrimitiveTextFormatter<OpticalAlarmTypeRx> AlarmTypeFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<OpticalAlarmTypeRx>();
			IDbTextFormatter AlarmTypeDbFormatter =  new DbDataValidListTextFormatter<OpticalAlarmTypeRx>(m_primitiveFormatterFactory, AlarmTypeFormatter);

			// Property serialization		
			writer.AddSerializerHeader("AlarmType", AlarmTypeDbFormatter.Version);
			{
			    AlarmTypeDbFormatter.Serialize(instanceObj.AlarmType, writer, serializationConfiguration, polymorphicFormatter);
			}
			writer.AddSerializerFooter();

			// Type: OpticalAlarmTypeRx
			// Member: AlarmBurstType
			// Property serialization		
			writer.AddSerializerHeader("AlarmBurstType", AlarmTypeDbFormatter.Version);
			{
			    // AlarmBurstType is written with the same wrapper as AlarmType, so its header
			    // carries that wrapper's version.
			    AlarmTypeDbFormatter.Serialize(instanceObj.AlarmBurstType, writer, serializationConfiguration, polymorphicFormatter);
			}
			writer.AddSerializerFooter();

			// Type: bool
			// Member: LaserStatus
			IPrimitiveTextFormatter<bool> LaserStatusFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter LaserStatusDbFormatter =  new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, LaserStatusFormatter);

			// Property serialization		
			writer.AddSerializerHeader("LaserStatus", LaserStatusDbFormatter.Version);
			{
			    LaserStatusDbFormatter.Serialize(instanceObj.LaserStatus, writer, serializationConfiguration, polymorphicFormatter);
			}
			writer.AddSerializerFooter();

			// Type: FrequencyOffsetContainer
			// Member: FrequencyOffset
			IDbTextFormatter FrequencyOffsetFormatter = new FrequencyOffsetContainerTextFormatter(m_primitiveFormatterFactory);
			IDbTextFormatter FrequencyOffsetDbFormatter =  new DbDataContainerValidRangeTextFormatter<FrequencyOffsetContainer>(m_primitiveFormatterFactory, FrequencyOffsetFormatter);

			// Property serialization		
			writer.AddSerializerHeader("FrequencyOffset", FrequencyOffsetDbFormatter.Version);
			{
			    FrequencyOffsetDbFormatter.Serialize(instanceObj.FrequencyOffset, writer, serializationConfiguration, polymorphicFormatter);
			}
			writer.AddSerializerFooter();

			// Type: bool
			// Member: FrequencyOffsetStatus
			// Property serialization		
			writer.AddSerializerHeader("FrequencyOffsetStatus", LaserStatusDbFormatter.Version);
			{
			    // The last section reuses the bool formatter, so its header carries
			    // LaserStatusDbFormatter's version.
			    LaserStatusDbFormatter.Serialize(instanceObj.FrequencyOffsetStatus, writer, serializationConfiguration, polymorphicFormatter);
			}
			writer.AddSerializerFooter();
        }

		/// <summary>
		/// Serializer version, should be incremented every time the formatter is modified.
		/// </summary>
        public uint Version
        {
            get
            {
                // This is the version this formatter reports through IDbTextFormatter, in the same
                // way the nested formatters' Version values are written into each header above.
                return 1u;
            }
        }
        #endregion

        /// <summary>
        /// The only field: it is set once in the constructor and used to build every nested
        /// formatter.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
