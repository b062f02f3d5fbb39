/*
 * Reads and writes a DbSelectionUnitInfo in binary form by walking a fixed sequence: the DbObject
 * base part, then OrganizationID, Name, IsAvailable, IsSelected and UnitType. Each field is a
 * DbData wrapper, so the code wraps the matching primitive formatter from the shared factory in a
 * DbDataBinaryFormatter. CreateObject returns an empty instance and Deserialize fills it in place.
 * Serialize mirrors Deserialize step for step, so a field added, removed or moved in one must
 * change the same way in the other, or data written earlier will no longer line up.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
  public class DbSelectionUnitInfoBinaryFormatter : IDbObjectBinaryFormatter<DbSelectionUnitInfo>
  {
    /// <summary>
    /// Every primitive formatter used below (string, boolean, enum and the OrganizationID
    /// formatter) is built from this factory, and the constructor rejects null.
    /// </summary>
    private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

    public DbSelectionUnitInfoBinaryFormatter( IPrimitiveBinaryFormatterFactory primitiveFormatterFactory )
    {
      Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");
      m_primitiveFormatterFactory = primitiveFormatterFactory;
    }

    IDbObject IDbObjectFormatter.CreateDbObject()
    {
      return new DbSelectionUnitInfo();
    }

    DbSelectionUnitInfo IDbObjectFormatter<DbSelectionUnitInfo>.CreateDbObject()
    {
      return new DbSelectionUnitInfo();
    }

    object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
    {
      // The reader is ignored, because the result is always a DbSelectionUnitInfo.
      return new DbSelectionUnitInfo();
    }

    void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbSelectionUnitInfo dbSelectionUnitInfo = obj as DbSelectionUnitInfo;
      if (dbSelectionUnitInfo == null)
      {
        // Thrown when obj is of some other type, before anything has been read from the stream.
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSelectionUnitInfo", obj.GetType())));
      }

      // DbObject Formatter serialize base class of DbSelectionUnitInfo which is DbObject
      // which does not inherit from any other DbObject
      IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter( m_primitiveFormatterFactory );
      // The base part comes first in the stream, ahead of every DbSelectionUnitInfo field.
      dbObjectBinaryFormatter.Deserialize(obj, reader, serializationConfiguration, polymorphicFormatter);

      // OrganizationID uses its own primitive formatter class, not a factory method, although that
      // class is built from the same factory.
      IPrimitiveBinaryFormatter<OrganizationID> organizationIDBinaryFormatter = new OrganizationIDBinaryFormatter( m_primitiveFormatterFactory );
      IDbBinaryFormatter dbDataPrimitiveOrganizationIDBinaryFormatter = new DbDataBinaryFormatter<OrganizationID>( m_primitiveFormatterFactory, organizationIDBinaryFormatter );
      dbDataPrimitiveOrganizationIDBinaryFormatter.Deserialize(dbSelectionUnitInfo.OrganizationID, reader, serializationConfiguration, polymorphicFormatter);
      // Name is read with the factory's UTF-8 string formatter, so it must have been written with
      // that same formatter, as Serialize does.
      IPrimitiveBinaryFormatter<string> stringBinaryFormatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
      IDbBinaryFormatter dbDataPrimitiveStringBinaryFormatter = new DbDataBinaryFormatter<string>( m_primitiveFormatterFactory, stringBinaryFormatter );
      dbDataPrimitiveStringBinaryFormatter.Deserialize(dbSelectionUnitInfo.Name, reader, serializationConfiguration, polymorphicFormatter);
      IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
      IDbBinaryFormatter dbDataPrimitiveBooleanBinaryFormatter = new DbDataBinaryFormatter<bool>( m_primitiveFormatterFactory, booleanBinaryFormatter );
      // One boolean formatter serves both flags. The stream holds IsAvailable and then IsSelected,
      // so swapping these two lines would silently exchange the two values without raising any
      // error.
      dbDataPrimitiveBooleanBinaryFormatter.Deserialize(dbSelectionUnitInfo.IsAvailable, reader, serializationConfiguration, polymorphicFormatter);
      dbDataPrimitiveBooleanBinaryFormatter.Deserialize(dbSelectionUnitInfo.IsSelected, reader, serializationConfiguration, polymorphicFormatter);
      // UnitType is read last, through the factory's enum-byte formatter created for UnitType.
      IPrimitiveBinaryFormatter<UnitType> enumByteBinaryFormatter_UnitTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<UnitType>();
      IDbBinaryFormatter dbDataPrimitiveEnumByteBinaryFormatter_UnitTypeBinaryFormatter = new DbDataBinaryFormatter<UnitType>( m_primitiveFormatterFactory, enumByteBinaryFormatter_UnitTypeBinaryFormatter );
      dbDataPrimitiveEnumByteBinaryFormatter_UnitTypeBinaryFormatter.Deserialize(dbSelectionUnitInfo.UnitType, reader, serializationConfiguration, polymorphicFormatter);
    }

    void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
    {
      DbSelectionUnitInfo dbSelectionUnitInfo = obj as DbSelectionUnitInfo;
      if (dbSelectionUnitInfo == null)
      {
        Guard.Throw(new InvalidCastException(string.Format("Could not cast {0} into DbSelectionUnitInfo", obj.GetType())));
      }

      // DbObject Formatter serialize base class of DbSelectionUnitInfo which is DbObject
      // which does not inherit from any other DbObject
      IDbBinaryFormatter dbObjectBinaryFormatter = new DbObjectBinaryFormatter( m_primitiveFormatterFactory );
      dbObjectBinaryFormatter.Serialize(obj, writer, serializationConfiguration, polymorphicFormatter);

      // Follows the same sequence as Deserialize: OrganizationID, Name, IsAvailable, IsSelected
      // and UnitType after the base part.
      IPrimitiveBinaryFormatter<OrganizationID> organizationIDBinaryFormatter = new OrganizationIDBinaryFormatter( m_primitiveFormatterFactory );
      IDbBinaryFormatter dbDataPrimitiveOrganizationIDBinaryFormatter = new DbDataBinaryFormatter<OrganizationID>( m_primitiveFormatterFactory, organizationIDBinaryFormatter );
      dbDataPrimitiveOrganizationIDBinaryFormatter.Serialize(dbSelectionUnitInfo.OrganizationID, writer, serializationConfiguration, polymorphicFormatter);
      IPrimitiveBinaryFormatter<string> stringBinaryFormatter = m_primitiveFormatterFactory.CreateStringUtf8BinaryFormatter();
      IDbBinaryFormatter dbDataPrimitiveStringBinaryFormatter = new DbDataBinaryFormatter<string>( m_primitiveFormatterFactory, stringBinaryFormatter );
      dbDataPrimitiveStringBinaryFormatter.Serialize(dbSelectionUnitInfo.Name, writer, serializationConfiguration, polymorphicFormatter);
      IPrimitiveBinaryFormatter<bool> booleanBinaryFormatter = m_primitiveFormatterFactory.CreateBooleanBinaryFormatter();
      IDbBinaryFormatter dbDataPrimitiveBooleanBinaryFormatter = new DbDataBinaryFormatter<bool>( m_primitiveFormatterFactory, booleanBinaryFormatter );
      // IsAvailable has to be written before IsSelected to match the read order.
      dbDataPrimitiveBooleanBinaryFormatter.Serialize(dbSelectionUnitInfo.IsAvailable, writer, serializationConfiguration, polymorphicFormatter);
      dbDataPrimitiveBooleanBinaryFormatter.Serialize(dbSelectionUnitInfo.IsSelected, writer, serializationConfiguration, polymorphicFormatter);
      IPrimitiveBinaryFormatter<UnitType> enumByteBinaryFormatter_UnitTypeBinaryFormatter = m_primitiveFormatterFactory.CreateEnumByteBinaryFormatter<UnitType>();
      IDbBinaryFormatter dbDataPrimitiveEnumByteBinaryFormatter_UnitTypeBinaryFormatter = new DbDataBinaryFormatter<UnitType>( m_primitiveFormatterFactory, enumByteBinaryFormatter_UnitTypeBinaryFormatter );
      dbDataPrimitiveEnumByteBinaryFormatter_UnitTypeBinaryFormatter.Serialize(dbSelectionUnitInfo.UnitType, writer, serializationConfiguration, polymorphicFormatter);
    }
  }
}
