/*
 * Holds receive-side DS1 loopcode settings as database value objects: a loopcode dictionary keyed
 * by LoopcodeId, choice lists for loopcode type, loopcode id and loopback type, flags for
 * automatic loopback configuration and for an active loopback, and a forced loopback release
 * operation. Every holder is created in the constructor and kept for the life of the object. Each
 * is offered through a public property with its concrete type and through an explicit
 * IDbDs1LoopcodeInjectionRx member with its interface type.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
  [Serializable]
  public class DbDs1LoopcodeInjectionRx : DbObject, IDbDs1LoopcodeInjectionRx
  {
    /// <summary>
    /// Keyed by LoopcodeId, not by the LoopcodeIdInjection used in DbDs1Injection. The container
    /// type must fit both the DbData&lt;Dictionary&lt;...&gt;&gt; and the
    /// IDbData&lt;IDictionary&lt;...&gt;&gt; views returned below.
    /// </summary>
    private DbDataDictionaryContainer<LoopcodeId, LoopCodeContainer, ILoopCodeContainer>  m_loopcodes;
    private DbDataValidList<LoopcodeType>                                                 m_loopcodeType;
    private DbData<bool>                                                                  m_loopbackAutoConfigurationEnable;
    /// <summary>
    /// Its elements share the LoopcodeId type with the dictionary keys above.
    /// </summary>
    private DbDataValidList<LoopcodeId>                                                   m_loopcodeId;
    /// <summary>
    /// The container pairs OperationState with IOperationState: the public property sees it as
    /// DbData&lt;OperationState&gt; and the interface member as IDbData&lt;IOperationState&gt;.
    /// </summary>
    private DbDataContainer<OperationState, IOperationState>                              m_forcedLoopbackReleaseOperation;
    private DbDataValidList<LoopbackType>                                                 m_loopbackType;
    private DbData<bool>                                                                  m_loopbackActive;

    public DbDs1LoopcodeInjectionRx()
    {
      m_loopcodes = new DbDataDictionaryContainer<LoopcodeId, LoopCodeContainer, ILoopCodeContainer>();
      m_loopcodeType = new DbDataValidList<LoopcodeType>();
      m_loopbackAutoConfigurationEnable = new DbData<bool>();
      m_loopcodeId = new DbDataValidList<LoopcodeId>();
      m_forcedLoopbackReleaseOperation = new DbDataContainer<OperationState, IOperationState>();
      m_loopbackType = new DbDataValidList<LoopbackType>();
      m_loopbackActive = new DbData<bool>();
    }

    /// <summary>
    /// Public properties return the stored holders themselves, so a write through them is also seen
    /// through the interface members.
    /// </summary>
    public DbData<Dictionary<LoopcodeId, LoopCodeContainer>>  Loopcodes                   { get { return this.m_loopcodes; } }
    public DbDataValidList<LoopcodeType>                      LoopcodeType                { get { return this.m_loopcodeType; } }
    public DbData<bool>                                       LoopbackAutoConfigurationEnable { get { return this.m_loopbackAutoConfigurationEnable; } }
    public DbDataValidList<LoopcodeId>                        LoopcodeId                  { get { return this.m_loopcodeId; } }
    public DbData<OperationState>                             ForcedLoopbackReleaseOperation { get { return this.m_forcedLoopbackReleaseOperation; } }
    public DbDataValidList<LoopbackType>                      LoopbackType                { get { return this.m_loopbackType; } }
    public DbData<bool>                                       LoopbackActive              { get { return this.m_loopbackActive; } }

    IDbData<IDictionary<LoopcodeId, ILoopCodeContainer>> IDbDs1LoopcodeInjectionRx.Loopcodes
    {
      get { return this.m_loopcodes; }
    }
    IDbDataValidList<LoopcodeType> IDbDs1LoopcodeInjectionRx.LoopcodeType
    {
      get { return this.m_loopcodeType; }
    }
    IDbData<bool> IDbDs1LoopcodeInjectionRx.LoopbackAutoConfigurationEnable
    {
      get { return this.m_loopbackAutoConfigurationEnable; }
    }
    IDbDataValidList<LoopcodeId> IDbDs1LoopcodeInjectionRx.LoopcodeId
    {
      get { return this.m_loopcodeId; }
    }
    /// <summary>
    /// The same container as the public property, with the interface element type.
    /// </summary>
    IDbData<IOperationState> IDbDs1LoopcodeInjectionRx.ForcedLoopbackReleaseOperation
    {
      get { return this.m_forcedLoopbackReleaseOperation; }
    }
    IDbDataValidList<LoopbackType> IDbDs1LoopcodeInjectionRx.LoopbackType
    {
      get { return this.m_loopbackType; }
    }
    IDbData<bool> IDbDs1LoopcodeInjectionRx.LoopbackActive
    {
      get { return this.m_loopbackActive; }
    }

  }
}
