/*
 * Holds one global-injection record as tracked database data: the layer, translated strings per
 * layer, mode, type, injection status and a defect summary. The constructor creates every
 * container, so no property returns null after construction. Each value is exposed twice: public
 * properties return the concrete container, and the explicit IDbGlobalInjection implementations
 * return interface types.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// Marked for the runtime's serialization, which then also walks the DbData containers held in
  /// the fields.
  /// </summary>
  [Serializable]
  public class DbGlobalInjection : DbObject, IDbGlobalInjection
  {
    // Variables
    private DbDataValidList<OrganizationID> m_layer;
    /// <summary>
    /// Maps the OrganizationID of each layer to its translated string. The public property exposes
    /// this as a Dictionary with DbData&lt;string&gt; values.
    /// </summary>
    private DictionaryDbData<OrganizationID, string> m_layerTranslatedStrings;
    private DbDataValidList<GlobalInjectionMode> m_mode;
    private DbDataValidList<GlobalInjectionType> m_type;
    private DbData<bool> m_injectionStatus;
    private DbData<string> m_defectSummary;

    // Construstor
    public DbGlobalInjection()
    {
      m_layer = new DbDataValidList<OrganizationID>();
      m_layerTranslatedStrings = new DictionaryDbData<OrganizationID, string>();
      m_mode = new DbDataValidList<GlobalInjectionMode>();
      m_type = new DbDataValidList<GlobalInjectionType>();
      m_injectionStatus = new DbData<bool>();
      m_defectSummary = new DbData<string>();
    }
    // Properties

    public DbDataValidList<OrganizationID> Layer
    {
      get { return m_layer; }
    }
    public Dictionary<OrganizationID, DbData<string>> LayerTranslatedStrings
    {
      get { return m_layerTranslatedStrings; }
    }
    public DbDataValidList<GlobalInjectionMode> Mode
    {
      get { return m_mode; }
    }
    public DbDataValidList<GlobalInjectionType> Type
    {
      get { return m_type; }
    }

    public DbData<bool> InjectionStatus
    {
      get { return m_injectionStatus; }
    }
    public DbData<string> DefectSummary
    {
      get { return m_defectSummary; }
    }

    IDbDataValidList<OrganizationID> IDbGlobalInjection.Layer
    {
      get { return m_layer; }
    }

    /// <summary>
    /// The public LayerTranslatedStrings hands out the field itself, while this interface view goes
    /// through AsReadOnly().
    /// </summary>
    IDictionary<OrganizationID, IDbData<string>> IDbGlobalInjection.LayerTranslatedStrings
    {
      get { return m_layerTranslatedStrings.AsReadOnly(); }
    }
    IDbDataValidList<GlobalInjectionMode> IDbGlobalInjection.Mode
    {
      get { return m_mode; }
    }
    IDbDataValidList<GlobalInjectionType> IDbGlobalInjection.Type
    {
      get { return m_type; }
    }
    IDbData<bool> IDbGlobalInjection.InjectionStatus
    {
      get { return m_injectionStatus; }
    }
    IDbData<string> IDbGlobalInjection.DefectSummary
    {
      get { return m_defectSummary; }
    }
  }
}
