/*
 * Converts a DbOpConnModuleStatistic to and from the attribute-based text format, and creates
 * empty instances of it. Serialize writes two named sections: Parent for the DbObject base-class
 * data, and ModulePresenceStatus for its boolean flag. Each section sits between a header carrying
 * the nested formatter's version and a footer. Deserialize searches for those names under the
 * given section and passes each one it finds to the matching nested formatter, leaving a member
 * unchanged if its name is absent. Unlike the binary formatter it needs no object ID; only the
 * primitive formatter factory is kept.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
    /// <summary>
    /// Text formatter for class OpConnModuleStatistic
    /// </summary> 
    public class DbOpConnModuleStatisticTextFormatter : IDbObjectTextFormatter<DbOpConnModuleStatistic>
    {
        #region Constructors

        public DbOpConnModuleStatisticTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {

            // A null factory is rejected up front, since every nested formatter in Serialize and
            // Deserialize is built from it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }
        #endregion

        #region IDbObjectFormatter implementation

        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpConnModuleStatistic ();
        }

        DbOpConnModuleStatistic IDbObjectFormatter<DbOpConnModuleStatistic>.CreateDbObject()
        {
            return new DbOpConnModuleStatistic ();
        }

        #endregion

        #region IDbTextFormatter implementation

        /// <see cref =" IDbTextFormatter"/>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // The reader and section info are ignored; a later Deserialize call fills the empty
            // object.
            return new DbOpConnModuleStatistic ();
        }

        /// <see cref =" IDbTextFormatter"/>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {

			DbOpConnModuleStatistic instanceObj = obj as DbOpConnModuleStatistic;

			// The runtime type is checked before anything is looked up, and the actual type is
			// reported in the exception message.
			if (instanceObj == null)
			{
			    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnModuleStatistic", obj.GetType())));
			}

			// A single SerializerInfo is reused, and each FindSerializer call overwrites it with
			// the section for that name.
			AttributeReader.SerializerInfo memberInfo;
			// Type: DbObject
			// Member: Parent

			IDbTextFormatter baseclassFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

			// The Parent section is optional here: without it, the DbObject members of the object
			// stay as constructed.
			if (reader.FindSerializer("Parent", serializerInfo, out memberInfo))
			{
			    // The base formatter receives the whole object but only the Parent section, so the
			    // base-class members are read from inside it.
			    baseclassFormatter.Deserialize(obj, reader, memberInfo, serializationConfiguration, polymorphicFormatter);
			}

			// Type: bool
			// Member: ModulePresenceStatus
			IPrimitiveTextFormatter<bool> ModulePresenceStatusFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter ModulePresenceStatusDbFormatter =  new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, ModulePresenceStatusFormatter);

			// Property deserialization
			if (reader.FindSerializer("ModulePresenceStatus", serializerInfo, out memberInfo))
			{
			    // The existing flag object is filled in place rather than the property being
			    // replaced.
			    ModulePresenceStatusDbFormatter.Deserialize(instanceObj.ModulePresenceStatus, reader, memberInfo, serializationConfiguration, polymorphicFormatter);
			}

        }

        /// <see cref =" IDbTextFormatter"/>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {

			// This is the same type check as in Deserialize, done before anything is written.
			DbOpConnModuleStatistic instanceObj = obj as DbOpConnModuleStatistic;

			if (instanceObj == null)
			{
			    Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbOpConnModuleStatistic", obj.GetType())));
			}


			// Type: DbObject
			// Member: Parent

			IDbTextFormatter baseclassFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);

			// The names written in these headers are the keys Deserialize passes to
			// FindSerializer, so a name changed in only one method leaves that member unread.
			writer.AddSerializerHeader("Parent", baseclassFormatter.Version);
			{
			baseclassFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
			}
			writer.AddSerializerFooter();

			// Type: bool
			// Member: ModulePresenceStatus
			IPrimitiveTextFormatter<bool> ModulePresenceStatusFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
			IDbTextFormatter ModulePresenceStatusDbFormatter =  new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, ModulePresenceStatusFormatter);

			// Property serialization		
			writer.AddSerializerHeader("ModulePresenceStatus", ModulePresenceStatusDbFormatter.Version);
			{
			    // The flag is written inside its own header and footer, so a reader can find it by
			    // name independently of Parent.
			    ModulePresenceStatusDbFormatter.Serialize(instanceObj.ModulePresenceStatus, writer, serializationConfiguration, polymorphicFormatter);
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
                // This is the version this formatter reports, while the nested formatters' own
                // Version values are what go into the headers written above.
                return 1u;
            }
        }
        #endregion

        /// <summary>
        /// Set once in the constructor, it is the only state this formatter holds.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
