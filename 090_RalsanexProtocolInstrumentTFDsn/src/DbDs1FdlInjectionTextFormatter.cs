/*
 * Reads and writes a DbDs1FdlInjection object as named, versioned sections of text. Serialize
 * first writes the base object part under "Parent" with DbObjectTextFormatter, then each member in
 * a fixed order. Each member sits in a section opened by a header with its name and the version of
 * the formatter used, and closed by a footer. Deserialize looks each section up by the same name
 * and fills the matching member of an object that must already exist; a section that is not found
 * leaves that member as it was. Members map to formatters by type: bools, enums, the byte count
 * and operation states each wrap a primitive formatter from the injected factory.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DbDs1FdlInjectionTextFormatter : IDbObjectTextFormatter<DbDs1FdlInjection>
    {
        public DbDs1FdlInjectionTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
          // Every member formatter, the parent one included, is built from this factory, so a null
          // factory is rejected here rather than at the first Serialize or Deserialize call.
          Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
          m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        /// <summary>
        /// All three creation methods return a new default DbDs1FdlInjection. Each interface
        /// declares its own creation method, so each needs its own implementation.
        /// </summary>
        IDbObject IDbObjectFormatter.CreateDbObject()
        {
          return new DbDs1FdlInjection();
        }

        DbDs1FdlInjection IDbObjectFormatter<DbDs1FdlInjection>.CreateDbObject()
        {
          return new DbDs1FdlInjection();
        }

        /// <summary>
        /// The reader and serializer info are not consulted; the object starts empty and is filled
        /// by a later Deserialize call.
        /// </summary>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
           return new DbDs1FdlInjection();
        }

        /// <summary>
        /// Fills obj in place rather than returning a new object, so the caller must pass an
        /// instance, such as one from CreateObject, to be filled.
        /// </summary>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
          DbDs1FdlInjection old_obj = obj as DbDs1FdlInjection;
          // Any object that is not a DbDs1FdlInjection is reported through Guard.Throw with an
          // InvalidCastException naming its actual type.
          if (old_obj == null)
          {
              Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbDs1FdlInjection", obj.GetType())));
          }
          AttributeReader.SerializerInfo tempInfo;
          // The base object part is read first, from the "Parent" section that Serialize writes,
          // into the same obj.
          IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
          // FindSerializer looks up a named section within serializerInfo and, when it is found,
          // puts its location in tempInfo. The same tempInfo variable is reused for every member
          // lookup below.
          if (reader.FindSerializer("Parent", serializerInfo, out tempInfo))
          {
              parentFormatter.Deserialize(obj, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          IPrimitiveTextFormatter<bool> booleanObjectFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
          // This one bool formatter serves all fourteen flag members. Further down it also serves
          // T1403Compliant, PeriodicPrmGenerationStatus and ContinuousPriorityBomGenerationStatus.
          IDbTextFormatter booleanFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanObjectFormatter);
          if (reader.FindSerializer("G1BitStatus", serializerInfo, out tempInfo))
          {
            // Deserialize returns nothing, so whatever it reads can only land in the member object
            // passed in. That member must therefore already exist on old_obj.
            booleanFormatter.Deserialize(old_obj.G1BitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("G2BitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.G2BitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("G3BitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.G3BitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("G4BitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.G4BitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("G5BitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.G5BitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("G6BitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.G6BitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("SeBitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.SeBitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("FeBitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.FeBitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("LvBitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.LvBitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("SlBitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.SlBitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("LbBitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.LbBitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("U1BitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.U1BitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("U2BitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.U2BitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("RBitStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.RBitStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          IPrimitiveTextFormatter<Ds1PrmCircuit> ds1PrmCircuitObjectFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1PrmCircuit>();
          // Enum members use a valid-list wrapper around the enum text formatter. The same pattern
          // is repeated below for Ds1Bom, which PriorityBom and CommandResponseBom share.
          IDbTextFormatter ds1PrmCircuitDataFormatter = new DbDataValidListTextFormatter<Ds1PrmCircuit>(m_primitiveFormatterFactory, ds1PrmCircuitObjectFormatter);
          if (reader.FindSerializer("PrmCircuit", serializerInfo, out tempInfo))
          {
            ds1PrmCircuitDataFormatter.Deserialize(old_obj.PrmCircuit, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("T1403Compliant", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.T1403Compliant, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("PeriodicPrmGenerationStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.PeriodicPrmGenerationStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
          // An operation state is a structured value rather than a primitive.
          // OperationStateTextFormatter handles its contents and the container wrapper handles the
          // surrounding data part. This one pair serves both manual-send operation members.
          IDbTextFormatter operationStateDataFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
          if (reader.FindSerializer("SendManualPrmOperation", serializerInfo, out tempInfo))
          {
            operationStateDataFormatter.Deserialize(old_obj.SendManualPrmOperation, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          IPrimitiveTextFormatter<Ds1Bom> ds1BomObjectFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1Bom>();
          IDbTextFormatter ds1BomDataFormatter = new DbDataValidListTextFormatter<Ds1Bom>(m_primitiveFormatterFactory, ds1BomObjectFormatter);
          if (reader.FindSerializer("PriorityBom", serializerInfo, out tempInfo))
          {
            ds1BomDataFormatter.Deserialize(old_obj.PriorityBom, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("ContinuousPriorityBomGenerationStatus", serializerInfo, out tempInfo))
          {
            booleanFormatter.Deserialize(old_obj.ContinuousPriorityBomGenerationStatus, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          if (reader.FindSerializer("CommandResponseBom", serializerInfo, out tempInfo))
          {
            ds1BomDataFormatter.Deserialize(old_obj.CommandResponseBom, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          IPrimitiveTextFormatter<byte> byteObjectFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
          // The byte count uses a valid-range wrapper, unlike the valid-list wrapper used for the
          // enums.
          IDbTextFormatter byteDataFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteObjectFormatter);
          if (reader.FindSerializer("AmountOfCommandResponseBom", serializerInfo, out tempInfo))
          {
            byteDataFormatter.Deserialize(old_obj.AmountOfCommandResponseBom, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
          // Reuses the operation-state formatter pair built above for SendManualPrmOperation.
          if (reader.FindSerializer("SendManualCommandResponseBomOperation", serializerInfo, out tempInfo))
          {
            operationStateDataFormatter.Deserialize(old_obj.SendManualCommandResponseBomOperation, reader, tempInfo, serializationConfiguration, polymorphicFormatter);
          }
        }
        /// <summary>
        /// Writes every section every time, in a fixed order. Each section name must match the
        /// string Deserialize searches for; a mismatch makes the reader skip that member without
        /// error.
        /// </summary>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
          DbDs1FdlInjection old_obj = obj as DbDs1FdlInjection;
          if (old_obj == null)
          {
              Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into DbDs1FdlInjection", obj.GetType())));
          }
          IDbTextFormatter parentFormatter = new DbObjectTextFormatter(m_primitiveFormatterFactory);
          // The header records the section name and the formatter's Version. AddSerializerFooter
          // closes the section, and each header here is paired with exactly one footer.
          writer.AddSerializerHeader("Parent", parentFormatter.Version);
          // The parent part is written from obj itself, so the base object section always comes
          // before any member section.
          parentFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          IPrimitiveTextFormatter<bool> booleanObjectFormatter = m_primitiveFormatterFactory.CreateBooleanTextFormatter();
          IDbTextFormatter booleanFormatter = new DbDataTextFormatter<bool>(m_primitiveFormatterFactory, booleanObjectFormatter);
          writer.AddSerializerHeader("G1BitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.G1BitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("G2BitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.G2BitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("G3BitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.G3BitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("G4BitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.G4BitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("G5BitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.G5BitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("G6BitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.G6BitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("SeBitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.SeBitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("FeBitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.FeBitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("LvBitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.LvBitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("SlBitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.SlBitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("LbBitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.LbBitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("U1BitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.U1BitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("U2BitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.U2BitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("RBitStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.RBitStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          // Formatters are built afresh on each call rather than kept in fields, so Serialize and
          // Deserialize each build their own set. Changing the formatter for a member means
          // changing it in both methods.
          IPrimitiveTextFormatter<Ds1PrmCircuit> ds1PrmCircuitObjectFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1PrmCircuit>();
          IDbTextFormatter ds1PrmCircuitDataFormatter = new DbDataValidListTextFormatter<Ds1PrmCircuit>(m_primitiveFormatterFactory, ds1PrmCircuitObjectFormatter);
          writer.AddSerializerHeader("PrmCircuit", ds1PrmCircuitDataFormatter.Version);
          ds1PrmCircuitDataFormatter.Serialize(old_obj.PrmCircuit, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("T1403Compliant", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.T1403Compliant, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("PeriodicPrmGenerationStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.PeriodicPrmGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          IDbTextFormatter operationStateFormatter = new OperationStateTextFormatter(m_primitiveFormatterFactory);
          IDbTextFormatter operationStateDataFormatter = new DbDataContainerTextFormatter<OperationState>(m_primitiveFormatterFactory, operationStateFormatter);
          writer.AddSerializerHeader("SendManualPrmOperation", operationStateDataFormatter.Version);
          operationStateDataFormatter.Serialize(old_obj.SendManualPrmOperation, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          IPrimitiveTextFormatter<Ds1Bom> ds1BomObjectFormatter = m_primitiveFormatterFactory.CreateEnumTextFormatter<Ds1Bom>();
          IDbTextFormatter ds1BomDataFormatter = new DbDataValidListTextFormatter<Ds1Bom>(m_primitiveFormatterFactory, ds1BomObjectFormatter);
          writer.AddSerializerHeader("PriorityBom", ds1BomDataFormatter.Version);
          ds1BomDataFormatter.Serialize(old_obj.PriorityBom, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("ContinuousPriorityBomGenerationStatus", booleanFormatter.Version);
          booleanFormatter.Serialize(old_obj.ContinuousPriorityBomGenerationStatus, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("CommandResponseBom", ds1BomDataFormatter.Version);
          ds1BomDataFormatter.Serialize(old_obj.CommandResponseBom, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          IPrimitiveTextFormatter<byte> byteObjectFormatter = m_primitiveFormatterFactory.CreateByteTextFormatter();
          IDbTextFormatter byteDataFormatter = new DbDataValidRangeTextFormatter<byte>(m_primitiveFormatterFactory, byteObjectFormatter);
          writer.AddSerializerHeader("AmountOfCommandResponseBom", byteDataFormatter.Version);
          byteDataFormatter.Serialize(old_obj.AmountOfCommandResponseBom, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
          writer.AddSerializerHeader("SendManualCommandResponseBomOperation", operationStateDataFormatter.Version);
          operationStateDataFormatter.Serialize(old_obj.SendManualCommandResponseBomOperation, writer, serializationConfiguration, polymorphicFormatter);
          writer.AddSerializerFooter();
        }

        /// <summary>
        /// This value goes into the header of any section that wraps this formatter's output. It is
        /// a constant 1, and nothing in this class reads a version back to choose a different
        /// layout.
        /// </summary>
        public uint Version
        {
            get { return 1; }
        }
        /// <summary>
        /// Shared by every member formatter built in Serialize and Deserialize.
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;
    }
}
