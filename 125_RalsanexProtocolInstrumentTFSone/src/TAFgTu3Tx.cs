/*
 * Builds a transmit-direction test application over four database objects whose IDs are made from
 * fixed names: Injection, OhInjection, PtrAdjInjection and PtrAdjStatistic. The constructor
 * creates the IDs, registers a binary and text formatter pair for each, sets categories, and wraps
 * a control for each injection object in a proxy. It uses the same BasePath formatter and control
 * types as TAFgHoTx, but categorises objects like TAFgLoTx, leaving both PtrAdj objects out of the
 * report. The statistic has an ID and no control.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
  /// <summary>
  /// Test application for SDH tu3 path transmit injection
  /// </summary>
  public class TAFgTu3Tx : Framework.Database.TestApplication, ITAFgTu3Tx, IBrowser
  {
    #region description
    /// <summary>
    /// Creates test application instance
    /// </summary>
    /// <param name="workContext">working context</param>
    /// <param name="testAppContext">test application db context</param>
    public TAFgTu3Tx(IWorkContext workContext, IDbObjectID testAppContext)
      : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
    {
      // The commander is shared by the three controls created at the end.
      IDbCommander cmdr = WorkContext.Services.GetService<IDbCommander>();

      // These readonly IDs are set first because every later step passes them on.
      m_injectionID       = CreateObjectIDFor(InjectionIDString);
      m_ohInjectionID     = CreateObjectIDFor(OhInjectionIDString);
      m_ptrAdjInjectionID = CreateObjectIDFor(PtrAdjInjectionIDString);
      m_ptrAdjStatisticID = CreateObjectIDFor(PtrAdjStatisticIDString);

      // One factory of each kind serves all four formatter pairs; only the binary formatters also
      // get the object ID.
      IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
      IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

      // These are the BasePath formatter types, the same ones TAFgHoTx registers for its injection
      // objects.
      RegisterObjectAttributes(new DbObjectAttributes(m_injectionID,
          new DbObjectFormatterPair(new DbBasePathInjectionBinaryFormatter(primitiveBinaryFormatterFactory, m_injectionID),
          new DbBasePathInjectionTextFormatter(primitiveTextFormatterFactory))));

      RegisterObjectAttributes(new DbObjectAttributes(m_ohInjectionID,
          new DbObjectFormatterPair(new DbBasePathOhInjectionBinaryFormatter(primitiveBinaryFormatterFactory, m_ohInjectionID),
          new DbBasePathOhInjectionTextFormatter(primitiveTextFormatterFactory))));

      RegisterObjectAttributes(new DbObjectAttributes(m_ptrAdjInjectionID,
          new DbObjectFormatterPair(new DbPtrInjectionBinaryFormatter(primitiveBinaryFormatterFactory, m_ptrAdjInjectionID),
          new DbPtrInjectionTextFormatter(primitiveTextFormatterFactory))));

      RegisterObjectAttributes(new DbObjectAttributes(m_ptrAdjStatisticID,
          new DbObjectFormatterPair(new DbPtrStatisticTxBinaryFormatter(primitiveBinaryFormatterFactory, m_ptrAdjStatisticID),
          new DbPtrStatisticTxTextFormatter(primitiveTextFormatterFactory))));

      // Injection objects are configuration that is not saved or loaded; the report reads the injection and OH injection.
      SetObjectCategory(m_injectionID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
      SetObjectCategory(m_ohInjectionID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
      SetObjectCategory(m_ptrAdjInjectionID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
      // Only the statistic is saved and loaded, and it is not reported here, unlike in TAFgHoTx.
      SetObjectCategory(m_ptrAdjStatisticID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Exclude));

      // Each control is built over the commander and its object ID; only the proxy from
      // CreateProxy is stored and returned by the Operation properties.
      IDbBasePathInjectionCtrl ctrlInjection = new DbBasePathInjectionCtrl(cmdr, m_injectionID);
      m_ctrlInjection = CreateProxy<IDbBasePathInjectionCtrl>(ctrlInjection);

      IDbBasePathOhInjectionCtrl ctrlOhInjection = new DbBasePathOhInjectionCtrl(cmdr, m_ohInjectionID);
      m_ctrlOhInjection = CreateProxy<IDbBasePathOhInjectionCtrl>(ctrlOhInjection);

      IDbPtrInjectionCtrl ctrlPtrAdjInjection = new DbPtrInjectionCtrl(cmdr, m_ptrAdjInjectionID);
      m_ctrlPtrAdjInjection = CreateProxy<IDbPtrInjectionCtrl>(ctrlPtrAdjInjection);
    }
    #endregion

    #region var
    /// <summary>
    /// CreateObjectIDFor turns these names into the object IDs, and the two other transmit test
    /// applications use the same names.
    /// </summary>
    private const string InjectionIDString       = "Injection";
    private const string OhInjectionIDString     = "OhInjection";
    private const string PtrAdjInjectionIDString = "PtrAdjInjection";
    private const string PtrAdjStatisticIDString = "PtrAdjStatistic";

    private readonly IDbObjectID m_injectionID;
    private readonly IDbObjectID m_ohInjectionID;
    private readonly IDbObjectID m_ptrAdjInjectionID;
    private readonly IDbObjectID m_ptrAdjStatisticID;

    /// <summary>
    /// There is no proxy for the statistic object.
    /// </summary>
    private readonly IDbBasePathInjectionCtrl m_ctrlInjection;
    private readonly IDbBasePathOhInjectionCtrl m_ctrlOhInjection;
    private readonly IDbPtrInjectionCtrl m_ctrlPtrAdjInjection;
    #endregion

    #region ITAFgTu3Tx Members

    /// <summary>
    /// Returns the ID fixed at construction, so every call yields the same value.
    /// </summary>
    public IDbObjectID InjectionID
    {
      get { return m_injectionID; }
    }

    public IDbObjectID OhInjectionID
    {
      get { return m_ohInjectionID; }
    }

    public IDbObjectID PtrAdjInjectionID
    {
      get { return m_ptrAdjInjectionID; }
    }

    public IDbObjectID PtrAdjStatisticID
    {
      get { return m_ptrAdjStatisticID; }
    }

    /// <summary>
    /// Returns the proxy, not the DbBasePathInjectionCtrl it wraps.
    /// </summary>
    public IDbBasePathInjectionCtrl InjectionOperation
    {
      get { return m_ctrlInjection; }
    }

    public IDbBasePathOhInjectionCtrl OhInjectionOperation
    {
      get { return m_ctrlOhInjection; }
    }

    public IDbPtrInjectionCtrl PtrAdjInjectionOperation
    {
      get { return m_ctrlPtrAdjInjection; }
    }

    /// <summary>
    /// Handed to the base constructor when each instance is built, so later reassignment only
    /// affects new instances.
    /// </summary>
    public static string Name = "TA_SdhTu3FGTx";
    #endregion
  }
}
