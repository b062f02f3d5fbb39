/*
 * Reads and writes a DbOpticLaneControllerLaserInjectionTx as named text sections. There is a
 * "Parent" section handled by the base injection text formatter, then two boolean sections,
 * "ApplyLaserStatusToAllStatus" and "LaserStatus". Serialize writes each part in that fixed order,
 * between a header that carries the inner formatter's version and a footer. Deserialize looks each
 * section up by name through the reader, so a section that is absent is skipped and leaves that
 * part of the object as it was. Both directions build their sub-formatters on every call from the
 * one factory given at construction.
 */
namespace Ralsanex.Protocol.Instrument.TFConnector
{
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;

    /// <summary>
    /// Text formatter for the optic lane controller laser injection database object.
    /// </summary>
    public class DbOpticLaneControllerLaserInjectionTxTextFormatter : IDbObjectTextFormatter<DbOpticLaneControllerLaserInjectionTx>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the DbOpticLaneControllerLaserInjectionTxTextFormatter class.
        /// </summary>
        /// <param name="primitiveFormatterFactory"> Injected factory with which to construct data formatters. </param>
        public DbOpticLaneControllerLaserInjectionTxTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory is rejected at once, because every serialize and deserialize call
            // builds its sub-formatters from it.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            this.m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #endregion

        #region IDbTextFormatter Members

        /// <summary>
        /// A constant 1 for this text layout, exposed the same way this class reads its
        /// sub-formatters' versions for their section headers.
        /// </summary>
        public uint Version
        {
            get { return 1u; }
        }

        /// <summary>
        /// Each of the two CreateDbObject implementations serves one interface, and each returns a
        /// new empty instance for the caller to fill.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
            return new DbOpticLaneControllerLaserInjectionTx();
        }

        DbOpticLaneControllerLaserInjectionTx IDbObjectFormatter<DbOpticLaneControllerLaserInjectionTx>.CreateDbObject()
        {
            return new DbOpticLaneControllerLaserInjectionTx();
        }

        /// <summary>
        /// The reader and section info are not consulted here; the object is created empty and
        /// filled afterwards by Deserialize.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new DbOpticLaneControllerLaserInjectionTx();
        }

        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // Only a DbOpticLaneControllerLaserInjectionTx is accepted; any other type ends in an
            // InvalidCastException that names the actual type.
            DbOpticLaneControllerLaserInjectionTx typedObject = obj as DbOpticLaneControllerLaserInjectionTx;
            if (typedObject == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneControllerLaserInjectionTx", obj.GetType())));
            }

            // This one variable receives the located section for each field in turn, and every
            // FindSerializer call below overwrites it.
            AttributeReader.SerializerInfo parentSerializerInfo;
            IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(this.m_primitiveFormatterFactory);
            // The whole object, not a sub-field, goes to the base injection formatter, which fills
            // the members it handles.
            if (reader.FindSerializer("Parent", serializerInfo, out parentSerializerInfo))
            {
                parentFormatter.Deserialize(obj, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            IPrimitiveTextFormatter<bool> boolFormatter = this.m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            // One boolean data formatter serves both boolean fields, since they share the same
            // element type.
            IDbTextFormatter applyLaserStatusToAllFormatter = new DbDataTextFormatter<bool>(this.m_primitiveFormatterFactory, boolFormatter);
            if (reader.FindSerializer("ApplyLaserStatusToAllStatus", serializerInfo, out parentSerializerInfo))
            {
                // The existing field value is handed to the formatter to be filled, rather than
                // replaced by a new value.
                applyLaserStatusToAllFormatter.Deserialize(typedObject.ApplyLaserStatusToAllStatus, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }

            if (reader.FindSerializer("LaserStatus", serializerInfo, out parentSerializerInfo))
            {
                applyLaserStatusToAllFormatter.Deserialize(typedObject.LaserStatus, reader, parentSerializerInfo, serializationConfiguration, polymorphicFormatter);
            }
        }

        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            DbOpticLaneControllerLaserInjectionTx typedObject = obj as DbOpticLaneControllerLaserInjectionTx;
            if (typedObject == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbOpticLaneControllerLaserInjectionTx", obj.GetType())));
            }

            IDbTextFormatter parentFormatter = new DbBaseInjectionTextFormatter(this.m_primitiveFormatterFactory);
            // Each section is a header, the inner formatter's output and then a footer; the header
            // names the section and records that formatter's version.
            writer.AddSerializerHeader("Parent", parentFormatter.Version);
            parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            IPrimitiveTextFormatter<bool> boolFormatter = this.m_primitiveFormatterFactory.CreateBooleanTextFormatter();
            IDbTextFormatter applyLaserStatusToAllFormatter = new DbDataTextFormatter<bool>(this.m_primitiveFormatterFactory, boolFormatter);
            writer.AddSerializerHeader("ApplyLaserStatusToAllStatus", applyLaserStatusToAllFormatter.Version);
            applyLaserStatusToAllFormatter.Serialize(typedObject.ApplyLaserStatusToAllStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();

            // LaserStatus reuses the boolean formatter, so its header carries the same version as
            // the previous section.
            writer.AddSerializerHeader("LaserStatus", applyLaserStatusToAllFormatter.Version);
            applyLaserStatusToAllFormatter.Serialize(typedObject.LaserStatus, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion

        #region Private Members

        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        #endregion
    }
}
