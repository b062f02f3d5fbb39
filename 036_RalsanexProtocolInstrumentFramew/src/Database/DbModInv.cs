/*
 * Records the module inventory of a database object as five lists: module descriptions, SFP and
 * CFP connector modules, software packages and board revisions, each in a DbDataListContainer
 * created in the constructor. Each list is exposed in two ways that return the same instance. The
 * public property presents it as DbData<List<...>> of concrete containers. The explicit IDbModInv
 * property presents it as IDbData<IList<...>> of container interfaces.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
  [Serializable]
  public class DbModInv : DbObject, IDbModInv
  {
    #region Local Members

    /// <summary>
    /// The two type arguments let one instance serve as a list of ModuleDescriptionContainer for
    /// the public property and as a list of IModuleDescriptionContainer for the interface.
    /// </summary>
    private DbDataListContainer<ModuleDescriptionContainer, IModuleDescriptionContainer> m_moduleDescription;
    private DbDataListContainer<SfpDeviceContainer, ISfpDeviceContainer> m_sfpConnectorModule;
    private DbDataListContainer<SoftwarePackageContainer, ISoftwarePackageContainer> m_softwarePackage;
    /// <summary>
    /// Board revisions use SoftwarePackageContainer as their element type, the same as
    /// m_softwarePackage, so a change to that container type shapes both lists.
    /// </summary>
    private DbDataListContainer<SoftwarePackageContainer, ISoftwarePackageContainer> m_boardRevision;
    private DbDataListContainer<CfpDeviceContainer, ICfpDeviceContainer> m_cfpConnectorModule;

    #endregion

    #region Constructors

    public DbModInv()
    {
      m_moduleDescription = new DbDataListContainer<ModuleDescriptionContainer, IModuleDescriptionContainer>();
      m_sfpConnectorModule = new DbDataListContainer<SfpDeviceContainer, ISfpDeviceContainer>();
      m_softwarePackage = new DbDataListContainer<SoftwarePackageContainer, ISoftwarePackageContainer>();
      m_boardRevision = new DbDataListContainer<SoftwarePackageContainer, ISoftwarePackageContainer>();
      m_cfpConnectorModule = new DbDataListContainer<CfpDeviceContainer, ICfpDeviceContainer>();
    }

    #endregion

    #region Public Properties

    public DbData<List<ModuleDescriptionContainer>> ModuleDescription
    {
      get { return m_moduleDescription; }
    }

    public DbData<List<SfpDeviceContainer>> SfpConnectorModule
    {
      get { return m_sfpConnectorModule; }
    }

    public DbData<List<SoftwarePackageContainer>> SoftwarePackage
    {
      get { return m_softwarePackage; }
    }

    public DbData<List<SoftwarePackageContainer>> BoardRevision
    {
      get { return m_boardRevision; }
    }

    public DbData<List<CfpDeviceContainer>> CfpConnectorModule
    {
      get { return m_cfpConnectorModule; }
    }

    #endregion

    /// <summary>
    /// Same wrapper as ModuleDescription, viewed through element interfaces instead of concrete
    /// containers.
    /// </summary>
    IDbData<IList<IModuleDescriptionContainer>> IDbModInv.ModuleDescription
    {
      get
      {
        return m_moduleDescription;
      }
    }

    IDbData<IList<ISfpDeviceContainer>> IDbModInv.SfpConnectorModule
    {
      get
      {
        return m_sfpConnectorModule;
      }
    }

    IDbData<IList<ISoftwarePackageContainer>> IDbModInv.SoftwarePackage
    {
      get
      {
        return m_softwarePackage;
      }
    }

    IDbData<IList<ISoftwarePackageContainer>> IDbModInv.BoardRevision
    {
      get
      {
        return m_boardRevision;
      }
    }

    IDbData<IList<ICfpDeviceContainer>> IDbModInv.CfpConnectorModule
    {
      get
      {
        return m_cfpConnectorModule;
      }
    }
  }
}
