/*
 * Sets up the RS transmit-side test application. It creates IDs for one RS injection, one RS
 * overhead injection per timeslot, an overhead group injection and a group transmit statistic.
 * Each ID is paired with binary and text formatters and a category, and the injections get proxied
 * controllers. The group injection and group statistic use the same formatter and controller types
 * as the MS transmit setup. Here the per-timeslot overhead injections are excluded from save and
 * load. IDs are created first because every later step takes one.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh {
  
  public class TARsTx : TestApplication, ITARsTx, IBrowser {
    private const string RsInjectionIDString = "RsInjection";
    private const string RsOhInjectionIDString = "RsOhInjection";
    private const string RsOhGroupInjectionIDString = "RsOhGroupInjection";
    private const string RsOhGroupStatisticTxIDString = "RsOhGroupStatisticTx";

    private readonly IDbObjectID m_rsInjectionID;
    /// <summary>
    /// Index i holds the ID with suffix (i+1). With 4 timeslots, indices 0 to 3 carry "1" to "4".
    /// </summary>
    private readonly List<IDbObjectID> m_rsOhInjectionID;
    private readonly IDbObjectID m_ohGroupInjectionID;
    private readonly IDbObjectID m_rsOhGroupStatisticTxID;
    
    private readonly IDbRsInjectionCtrl m_ctrlRsInjection;
    /// <summary>
    /// Runs parallel to m_rsOhInjectionID and is filled in the same index order at the end of the
    /// constructor.
    /// </summary>
    private readonly List<IDbRsOhInjectionCtrl> m_ctrlRsOhInjection;
    private readonly IDbOhGroupInjectionCtrl m_ctrlOhGroupInjection;

    public static string Name = "TA_SdhRsTx";

    /// <summary>
    /// A negative timeslots makes the List capacity constructors throw ArgumentOutOfRangeException.
    /// Zero leaves both per-timeslot lists empty, but the single objects and their controllers are
    /// still created.
    /// </summary>
    public TARsTx(IWorkContext workContext, IDbObjectID testAppContext, int timeslots) : base(workContext, testAppContext, Name, TransmissionDirection.Tx) {
      m_rsOhInjectionID = new List<IDbObjectID>(timeslots);
      m_ctrlRsOhInjection = new List<IDbRsOhInjectionCtrl>(timeslots);

      // This one commander is shared by all controllers created below.
      IDbCommander commander = WorkContext.Services.GetService<IDbCommander>();
      
      #region create ObjectIDs
      m_rsInjectionID = CreateObjectIDFor(RsInjectionIDString);
      for (int i = 0; i < timeslots; i++) {
        m_rsOhInjectionID.Add(CreateObjectIDFor(RsOhInjectionIDString, (i+1).ToString())); 
      }
      m_ohGroupInjectionID = CreateObjectIDFor(RsOhGroupInjectionIDString);
      m_rsOhGroupStatisticTxID = CreateObjectIDFor(RsOhGroupStatisticTxIDString);
      #endregion

      #region create binary and text formatters and register them for use
      IPrimitiveBinaryFormatterFactory pbff = new PrimitiveBinaryFormatterFactory();
      IPrimitiveTextFormatterFactory ptff = new PrimitiveTextFormatterFactory();
      RegisterObjectAttributes(new DbObjectAttributes(m_rsInjectionID, new DbObjectFormatterPair(new DbRsInjectionBinaryFormatter(pbff, m_rsInjectionID), new DbRsInjectionTextFormatter(ptff))));
      RegisterObjectAttributes(new DbObjectAttributes(m_ohGroupInjectionID, new DbObjectFormatterPair(new DbOhGroupInjectionBinaryFormatter(pbff, m_ohGroupInjectionID), new DbOhGroupInjectionTextFormatter(ptff))));
      RegisterObjectAttributes(new DbObjectAttributes(m_rsOhGroupStatisticTxID, new DbObjectFormatterPair(new DbOhGroupStatisticTxBinaryFormatter(pbff, m_rsOhGroupStatisticTxID), new DbOhGroupStatisticTxTextFormatter(ptff))));
      #endregion

      #region define ObjectCategories
      // Config objects are excluded from save and load but included in reports. The group
      // statistic below is the only object this class saves and loads.
      SetObjectCategory(m_rsInjectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, 
        ReportingCapability.Include)); 
      SetObjectCategory(m_ohGroupInjectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude,
        ReportingCapability.Include));
      SetObjectCategory(m_rsOhGroupStatisticTxID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include,
        ReportingCapability.Include));
      #endregion
      
      #region create binary and text formatters, register them for use and create ObjectCategories for RsOh only
      for (int i = 0; i < timeslots; i++) {
        RegisterObjectAttributes(new DbObjectAttributes(m_rsOhInjectionID[i], new DbObjectFormatterPair(new DbRsOhInjectionBinaryFormatter(pbff, m_rsOhInjectionID[i]), new DbRsOhInjectionTextFormatter(ptff))));
        // Each per-timeslot RS overhead injection gets the same Config category as the single RS
        // injection: excluded from save and load, included in reports.
        SetObjectCategory(m_rsOhInjectionID[i], new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude,
          ReportingCapability.Include));  
      }
      #endregion

      #region create operations
      DbRsInjectionCtrl dbRsInjectionCtrl = new DbRsInjectionCtrl(commander, m_rsInjectionID);
      m_ctrlRsInjection = CreateProxy<IDbRsInjectionCtrl>(dbRsInjectionCtrl);

      DbOhGroupInjectionCtrl dbOhGroupInjectionCtrl = new DbOhGroupInjectionCtrl(commander, m_ohGroupInjectionID);
      m_ctrlOhGroupInjection = CreateProxy<IDbOhGroupInjectionCtrl>(dbOhGroupInjectionCtrl);

      // Built last, after the group controller. The loop relies on the ID list already holding
      // timeslots entries, so index i matches its ID.
      for (int i = 0; i < timeslots; i++) {
        DbRsOhInjectionCtrl dbRsOhInjectionCtrl = new DbRsOhInjectionCtrl(commander, m_rsOhInjectionID[i]);
        m_ctrlRsOhInjection.Add(CreateProxy<IDbRsOhInjectionCtrl>(dbRsOhInjectionCtrl));
      }
      #endregion
    }

    public IDbObjectID RsInjectionID {
      get {
        return m_rsInjectionID;
      }
    }

    public IList<IDbObjectID> RsOhInjectionID {
      get {
        return m_rsOhInjectionID;
      }
    }

    /// <summary>
    /// Backed by the ID created from "RsOhGroupInjection", although the property name lacks the Rs
    /// prefix.
    /// </summary>
    public IDbObjectID OhGroupInjectionID {
      get {
        return m_ohGroupInjectionID;
      }
    }

    /// <summary>
    /// Has no operation property; this statistic is only identified, formatted and categorized.
    /// </summary>
    public IDbObjectID RsOhGroupStatisticTxID {
      get {
        return m_rsOhGroupStatisticTxID;
      }
    }

    public IDbRsInjectionCtrl RsInjectionOperation {
      get {
        return m_ctrlRsInjection;
      }
    }

    /// <summary>
    /// Entry i controls the object whose ID is RsOhInjectionID[i].
    /// </summary>
    public IList<IDbRsOhInjectionCtrl> RsOhInjectionOperation {
      get {
        return m_ctrlRsOhInjection;
      }
    }

    public IDbOhGroupInjectionCtrl OhGroupInjectionOperation {
      get {
        return m_ctrlOhGroupInjection;
      }
    }
  }
}
