/*
 * Sets up the RS receive-side test application. The constructor creates IDs for an RS statistic,
 * one RS overhead statistic per timeslot, an RS injection and an EPMS statistic. It registers a
 * binary and text formatter pair and a category for each, and builds one proxied controller, for
 * the RS injection only. Every statistic, including each per-timeslot one, is saved, loaded and
 * reported. The injection config is reported but excluded from save and load. IDs come first
 * because every later step takes one.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh {
  
  public class TARsRx : TestApplication, ITARsRx, IBrowser {
    private const string RsStatisticIDString = "RsStatistic";
    private const string RsOhStatisticIDString = "RsOhStatistic";
    private const string RsInjectionIDString = "RsInjection";
    private const string EpmsStatisticG829IsmNearIDString = "RsEpmsStatistic¶G829Ism¶near";

    private readonly IDbObjectID m_rsStatisticID;
    /// <summary>
    /// Index i holds the ID created with suffix (i+1), so index 0 gets "1". There is no matching
    /// controller list, since no operations are built for these statistics.
    /// </summary>
    private readonly List<IDbObjectID> m_rsOhStatisticID;
    private readonly IDbObjectID m_rsInjectionID;
    private readonly IDbObjectID m_epmsStatisticG829IsmNearID;

    private readonly IDbRsInjectionRxCtrl m_ctrlRsInjection;
    
    public static string Name = "TA_SdhRsRx";

    /// <summary>
    /// A negative timeslots makes the List constructor throw ArgumentOutOfRangeException. Zero
    /// creates no overhead statistics but still creates all the single objects.
    /// </summary>
    public TARsRx(IWorkContext workContext, IDbObjectID testAppContext, int timeslots) : base(workContext, testAppContext, Name, TransmissionDirection.Rx) {
      m_rsOhStatisticID = new List<IDbObjectID>(timeslots);

      // The commander is used only by the RS injection controller at the end of the constructor.
      IDbCommander commander = WorkContext.Services.GetService<IDbCommander>();
      
      #region create ObjectIDs
      m_rsStatisticID = CreateObjectIDFor(RsStatisticIDString);
      for (int i = 0; i < timeslots; i++) {
        m_rsOhStatisticID.Add(CreateObjectIDFor(RsOhStatisticIDString, (i+1).ToString())); 
      }
      m_rsInjectionID = CreateObjectIDFor(RsInjectionIDString);
      m_epmsStatisticG829IsmNearID = CreateObjectIDFor(EpmsStatisticG829IsmNearIDString);
      #endregion

      #region create binary and text formatters and register them for use
      IPrimitiveBinaryFormatterFactory pbff = new PrimitiveBinaryFormatterFactory();
      IPrimitiveTextFormatterFactory ptff = new PrimitiveTextFormatterFactory();
      RegisterObjectAttributes(new DbObjectAttributes(m_rsStatisticID, new DbObjectFormatterPair(new DbRsStatisticRxBinaryFormatter(pbff, m_rsStatisticID), new DbRsStatisticRxTextFormatter(ptff))));
      RegisterObjectAttributes(new DbObjectAttributes(m_rsInjectionID, new DbObjectFormatterPair(new DbRsInjectionRxBinaryFormatter(pbff, m_rsInjectionID), new DbRsInjectionRxTextFormatter(ptff))));
      RegisterObjectAttributes(new DbObjectAttributes(m_epmsStatisticG829IsmNearID, new DbObjectFormatterPair(new DbEpmsStatisticRxBinaryFormatter(pbff, m_epmsStatisticG829IsmNearID), new DbEpmsStatisticRxTextFormatter(ptff))));
      #endregion

      #region define ObjectCategories
      SetObjectCategory(m_rsStatisticID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include, 
        ReportingCapability.Include)); 
      SetObjectCategory(m_rsInjectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, 
        ReportingCapability.Include)); 
      SetObjectCategory(m_epmsStatisticG829IsmNearID, new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include,
        ReportingCapability.Include));
      #endregion
      
      #region create binary and text formatters, register them for use and create ObjectCategories for RsOh only
      // Runs after the ID list is filled, so each index already has its ID. Each per-timeslot
      // object gets a Stats category that is saved, loaded and reported.
      for (int i = 0; i < timeslots; i++) {
        RegisterObjectAttributes(new DbObjectAttributes(m_rsOhStatisticID[i], new DbObjectFormatterPair(new DbRsOhStatisticRxBinaryFormatter(pbff, m_rsOhStatisticID[i]), new DbRsOhStatisticRxTextFormatter(ptff))));
        SetObjectCategory(m_rsOhStatisticID[i], new ObjectCategoryContainer(DbObjectType.Stats, SaveAndLoadCapability.Include,
          ReportingCapability.Include));  
      }
      #endregion

      #region create operations
      // CreateProxy's result is what is stored and exposed through RsInjectionOperation, not the
      // controller itself.
      DbRsInjectionRxCtrl dbRsInjectionRxCtrl = new DbRsInjectionRxCtrl(commander, m_rsInjectionID);
      m_ctrlRsInjection = CreateProxy<IDbRsInjectionRxCtrl>(dbRsInjectionRxCtrl);
      #endregion
    }

    public IDbObjectID RsStatisticID {
      get {
        return m_rsStatisticID;
      }
    }

    /// <summary>
    /// Returns the constructor's list, whose count equals the timeslots argument, with index i for
    /// timeslot i+1.
    /// </summary>
    public IList<IDbObjectID> RsOhStatisticID {
      get {
        return m_rsOhStatisticID;
      }
    }

    public IDbObjectID RsInjectionID {
      get {
        return m_rsInjectionID;
      }
    }

    public IDbObjectID EpmsStatisticG829IsmNearID {
      get {
        return m_epmsStatisticG829IsmNearID;
      }
    }

    public IDbRsInjectionRxCtrl RsInjectionOperation {
      get {
        return m_ctrlRsInjection;
      }
    }
  }
}
