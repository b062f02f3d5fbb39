/*
 * Sets up the MS transmit-side test application. The constructor creates database object IDs for
 * one MS injection, one MS overhead injection per timeslot, one overhead group injection and one
 * group transmit statistic. It then pairs each ID with a binary and text formatter, gives it a
 * category, and wraps the injection controllers in proxies. The order is fixed because formatters,
 * categories and controllers each take an ID that must already exist. The properties hand out the
 * IDs and proxied controllers, and in the per-timeslot lists index i belongs to timeslot i+1.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh {
  public class TAMsTx : TestApplication, ITAMsTx, IBrowser {
    private const string MsInjectionIDString = "MsInjection";
    private const string MsOhInjectionIDString = "MsOhInjection";
    private const string MsOhGroupInjectionIDString = "MsOhGroupInjection";
    private const string MsOhGroupStatisticTxIDString = "MsOhGroupStatisticTx";

    private readonly IDbObjectID m_msInjectionID;
    /// <summary>
    /// One ID per timeslot, and index 0 holds the ID created with suffix "1". For 3 timeslots the
    /// suffixes are "1", "2" and "3", at indices 0 to 2.
    /// </summary>
    private readonly List<IDbObjectID> m_msOhInjectionID;
    private readonly IDbObjectID m_msOhGroupInjectionID;
    private readonly IDbObjectID m_msOhGroupStatisticTxID;
    
    private readonly IDbMsInjectionCtrl m_ctrlMsInjection;
    /// <summary>
    /// Runs parallel to m_msOhInjectionID: entry i is the proxy for the controller built on ID i.
    /// </summary>
    private readonly List<IDbMsOhInjectionCtrl> m_ctrlMsOhInjection;
    private readonly IDbOhGroupInjectionCtrl m_ctrlMsOhGroupInjection;

    /// <summary>
    /// Passed to the base constructor as this application's name, together with the Tx direction.
    /// </summary>
    public static string Name = "TA_SdhMsTx";

    /// <summary>
    /// A negative timeslots makes the List capacity constructors throw ArgumentOutOfRangeException.
    /// Zero leaves both per-timeslot lists empty, but the three single objects are still created.
    /// </summary>
    public TAMsTx(IWorkContext workContext, IDbObjectID testAppContext, int timeslots) : base(workContext, testAppContext, Name, TransmissionDirection.Tx) {
      m_msOhInjectionID = new List<IDbObjectID>(timeslots);
      m_ctrlMsOhInjection = new List<IDbMsOhInjectionCtrl>(timeslots);

      // This one commander instance is handed to every controller built below.
      IDbCommander commander = WorkContext.Services.GetService<IDbCommander>();
      
      #region create ObjectIDs
      m_msInjectionID = CreateObjectIDFor(MsInjectionIDString);
      for (int i = 0; i < timeslots; i++) {
        m_msOhInjectionID.Add(CreateObjectIDFor(MsOhInjectionIDString, (i+1).ToString())); 
      }
      m_msOhGroupInjectionID = CreateObjectIDFor(MsOhGroupInjectionIDString);
      m_msOhGroupStatisticTxID = CreateObjectIDFor(MsOhGroupStatisticTxIDString);
      #endregion

      #region create binary and text formatters and register them for use
      IPrimitiveBinaryFormatterFactory pbff = new PrimitiveBinaryFormatterFactory();
      IPrimitiveTextFormatterFactory ptff = new PrimitiveTextFormatterFactory();
      RegisterObjectAttributes(new DbObjectAttributes(m_msInjectionID, new DbObjectFormatterPair(new DbMsInjectionBinaryFormatter(pbff, m_msInjectionID), new DbMsInjectionTextFormatter(ptff))));
      RegisterObjectAttributes(new DbObjectAttributes(m_msOhGroupInjectionID, new DbObjectFormatterPair(new DbOhGroupInjectionBinaryFormatter(pbff, m_msOhGroupInjectionID), new DbOhGroupInjectionTextFormatter(ptff))));
      RegisterObjectAttributes(new DbObjectAttributes(m_msOhGroupStatisticTxID, new DbObjectFormatterPair(new DbOhGroupStatisticTxBinaryFormatter(pbff, m_msOhGroupStatisticTxID), new DbOhGroupStatisticTxTextFormatter(ptff))));
      #endregion

      #region define ObjectCategories
      // This object is not saved or loaded, but it is still included in reports.
      SetObjectCategory(m_msInjectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, 
        ReportingCapability.Include)); 
      SetObjectCategory(m_msOhGroupInjectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude,
        ReportingCapability.Include));
      // The group statistic is the only Result object here; of the injection configs, only the MS
      // overhead injections (below) are saved and loaded.
      SetObjectCategory(m_msOhGroupStatisticTxID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include,
        ReportingCapability.Include));
      #endregion
      
      #region create binary and text formatters, register them for use and create ObjectCategories for MsOh only
      // Formatters and category are set per timeslot ID after the single objects, using the same
      // index as the ID list so each entry stays paired with its timeslot. They hold Global's S1 (bits
      // and sync status message), saved and loaded with the test as the other Global settings.
      for (int i = 0; i < timeslots; i++) {
        RegisterObjectAttributes(new DbObjectAttributes(m_msOhInjectionID[i], new DbObjectFormatterPair(new DbMsOhInjectionBinaryFormatter(pbff, m_msOhInjectionID[i]), new DbMsOhInjectionTextFormatter(ptff))));
        SetObjectCategory(m_msOhInjectionID[i], new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include,
          ReportingCapability.Include));  
      }
      #endregion

      #region create operations
      // The proxy from CreateProxy is stored and exposed, not the controller object. No controller
      // is created for the group statistic, which only gets an ID, formatters and a category.
      DbMsInjectionCtrl dbMsInjectionCtrl = new DbMsInjectionCtrl(commander, m_msInjectionID);
      m_ctrlMsInjection = CreateProxy<IDbMsInjectionCtrl>(dbMsInjectionCtrl);

      // Runs after the ID list is filled, so m_msOhInjectionID[i] exists for each i. The
      // controller list ends with the same count and order as the ID list.
      for (int i = 0; i < timeslots; i++) {
        DbMsOhInjectionCtrl dbMsOhInjectionCtrl = new DbMsOhInjectionCtrl(commander, m_msOhInjectionID[i]);
        m_ctrlMsOhInjection.Add(CreateProxy<IDbMsOhInjectionCtrl>(dbMsOhInjectionCtrl));
      }

      DbOhGroupInjectionCtrl dbMsOhGroupInjectionCtrl = new DbOhGroupInjectionCtrl(commander, m_msOhGroupInjectionID);
      m_ctrlMsOhGroupInjection = CreateProxy<IDbOhGroupInjectionCtrl>(dbMsOhGroupInjectionCtrl);
      #endregion
    }

    public IDbObjectID MsInjectionID {
      get {
        return m_msInjectionID;
      }
    }

    /// <summary>
    /// Returns the list the constructor built, typed as IList, and its length equals the timeslots
    /// argument.
    /// </summary>
    public IList<IDbObjectID> MsOhInjectionID {
      get {
        return m_msOhInjectionID;
      }
    }

    public IDbObjectID MsOhGroupInjectionID {
      get {
        return m_msOhGroupInjectionID;
      }
    }

    /// <summary>
    /// Has no matching operation property; this object is only identified, formatted and
    /// categorized.
    /// </summary>
    public IDbObjectID MsOhGroupStatisticTxID {
      get {
        return m_msOhGroupStatisticTxID;
      }
    }

    public IDbMsInjectionCtrl MsInjectionOperation {
      get {
        return m_ctrlMsInjection;
      }
    }

    /// <summary>
    /// Uses the same indexing as MsOhInjectionID: entry i drives the object whose ID is
    /// MsOhInjectionID[i].
    /// </summary>
    public IList<IDbMsOhInjectionCtrl> MsOhInjectionOperation {
      get {
        return m_ctrlMsOhInjection;
      }
    }

    public IDbOhGroupInjectionCtrl MsOhGroupInjectionOperation {
      get {
        return m_ctrlMsOhGroupInjection;
      }
    }
  }
}
