/*
 * Converts a DbFractionalT1E1Settings to and from a binary stream. The object's base DbObject part
 * goes first, through a DbObjectBinaryFormatter. The DS0 idle flag and then the E0 idle flag
 * follow as boolean DbData values, and the channel-usage string comes last. Deserialize reads in
 * exactly the order Serialize writes, so the two methods must be changed together. The factory
 * given at construction supplies every primitive formatter used along the way.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Binary formatter of DbFractionalT1E1Settings.
    /// </summary>
    public class DbFractionalT1E1SettingsBinaryFormatter : IDbObjectBinaryFormatter<DbFractionalT1E1Settings>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="primitiveFormatterFactory">Factory used to create primitive formatters.</param>
        public DbFractionalT1E1SettingsBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // The factory is checked before it is stored because Serialize and Deserialize both
            // use it with no further null checks.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbObjectFormatter Members

        /// <summary>
        /// The new object's constructor creates empty DbData holders for all three values, which
        /// Deserialize later fills in place.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbFractionalT1E1Settings();
        }

        DbFractionalT1E1Settings IDbObjectFormatter<DbFractionalT1E1Settings>.CreateDbObject()
        {
            return new DbFractionalT1E1Settings();
        }

        #endregion

        #region IDbBinaryFormatter Members

        /// <summary>
        /// The reader is not consulted: the instance is created blank and only populated when
        /// Deserialize runs on it.
        /// </summary>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new DbFractionalT1E1Settings();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbFractionalT1E1Settings settings = obj as DbFractionalT1E1Settings;
            // A null result means obj is some other type; the exception text names the actual
            // runtime type to aid diagnosis.
            if (settings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbFractionalT1E1Settings", obj.GetType())));
            }

            // The base DbObject data is read before the derived fields because Serialize writes it
            // first; reading in any other order would misalign every later value.
            IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            baseFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);
            // DS0 is read before E0, matching Serialize; swapping either side would silently
            // exchange the two flags.
            booleanFormatter.Deserialize(settings.Ds0IdleBinaryFormat, reader, serializationConfiguration, polymorphicFormatter);
            booleanFormatter.Deserialize(settings.E0IdleBinaryFormat, reader, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<string> stringPrimitiveFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            IDbBinaryFormatter stringFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringPrimitiveFormatter);
            // The channel usage is the final item for this object, so anything read after it
            // belongs to the next object in the stream.
            stringFormatter.Deserialize(settings.ChannelUsage, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbFractionalT1E1Settings settings = obj as DbFractionalT1E1Settings;
            if (settings == null)
            {
                Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbFractionalT1E1Settings", obj.GetType())));
            }

            // The base part is written first so that Deserialize, which reads it first, finds it
            // at the start.
            IDbBinaryFormatter baseFormatter = new DbObjectBinaryFormatter(m_primitiveFormatterFactory);
            baseFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<bool> booleanPrimitiveFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
            IDbBinaryFormatter booleanFormatter = new DbDataBinaryFormatter<bool>(m_primitiveFormatterFactory, booleanPrimitiveFormatter);
            // The order DS0, E0, then channel usage is the stream layout that Deserialize expects.
            booleanFormatter.Serialize(settings.Ds0IdleBinaryFormat, writer, serializationConfiguration, polymorphicFormatter);
            booleanFormatter.Serialize(settings.E0IdleBinaryFormat, writer, serializationConfiguration, polymorphicFormatter);

            IPrimitiveBinaryFormatter<string> stringPrimitiveFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            IDbBinaryFormatter stringFormatter = new DbDataBinaryFormatter<string>(m_primitiveFormatterFactory, stringPrimitiveFormatter);
            stringFormatter.Serialize(settings.ChannelUsage, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        /// <summary>
        /// Factory used to create primitive formatters.
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
    }
}
