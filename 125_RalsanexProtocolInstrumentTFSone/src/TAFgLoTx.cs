/*
 * Builds a transmit-direction test application over four database objects whose IDs come from
 * fixed names: Injection, OhInjection, PtrAdjInjection and PtrAdjStatistic. The constructor
 * creates the IDs, registers formatter pairs, sets categories and wraps a control for each
 * injection object in a proxy. It differs from TAFgHoTx in two ways: Injection and OhInjection use
 * the Lp formatter and control types, and neither PtrAdj object is reported. The properties return
 * the stored IDs and proxies; the statistic has an ID but no control.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
  /// <summary>
  /// Test application for SDH low order path transmit injection
  /// </summary>
  public class TAFgLoTx : Framework.Database.TestApplication, ITAFgLoTx, IBrowser
  {
    #region description
    /// <summary>
    /// Creates test application instance
    /// </summary>
    /// <param name="workContext">working context</param>
    /// <param name="testAppContext">test application db context</param>
    public TAFgLoTx(IWorkContext workContext, IDbObjectID testAppContext)
      : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
    {
      // The commander is shared by the three controls created at the end of the constructor.
      IDbCommander cmdr = WorkContext.Services.GetService<IDbCommander>();

      // The IDs are assigned before everything else because every later step takes them as
      // arguments.
      m_injectionID       = CreateObjectIDFor(InjectionIDString);
      m_ohInjectionID     = CreateObjectIDFor(OhInjectionIDString);
      m_ptrAdjInjectionID = CreateObjectIDFor(PtrAdjInjectionIDString);
      m_ptrAdjStatisticID = CreateObjectIDFor(PtrAdjStatisticIDString);

      // Both factories are shared by all four formatter pairs; only the binary formatters also get
      // the object ID.
      IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
      IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

      // The Lp formatter types are used here, where TAFgHoTx and TAFgTu3Tx use the BasePath ones.
      RegisterObjectAttributes(new DbObjectAttributes(m_injectionID,
          new DbObjectFormatterPair(new DbLpInjectionBinaryFormatter(primitiveBinaryFormatterFactory, m_injectionID),
          new DbLpInjectionTextFormatter(primitiveTextFormatterFactory))));

      RegisterObjectAttributes(new DbObjectAttributes(m_ohInjectionID,
          new DbObjectFormatterPair(new DbLpOhInjectionBinaryFormatter(primitiveBinaryFormatterFactory, m_ohInjectionID),
          new DbLpOhInjectionTextFormatter(primitiveTextFormatterFactory))));

      // Both PtrAdj objects use the same formatter types as the other two transmit test
      // applications.
      RegisterObjectAttributes(new DbObjectAttributes(m_ptrAdjInjectionID,
          new DbObjectFormatterPair(new DbPtrInjectionBinaryFormatter(primitiveBinaryFormatterFactory, m_ptrAdjInjectionID),
          new DbPtrInjectionTextFormatter(primitiveTextFormatterFactory))));

      RegisterObjectAttributes(new DbObjectAttributes(m_ptrAdjStatisticID,
          new DbObjectFormatterPair(new DbPtrStatisticTxBinaryFormatter(primitiveBinaryFormatterFactory, m_ptrAdjStatisticID),
          new DbPtrStatisticTxTextFormatter(primitiveTextFormatterFactory))));

      // The injection objects are configuration without save or load support; the report reads the injection and OH injection.
      SetObjectCategory(m_injectionID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
      SetObjectCategory(m_ohInjectionID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
      SetObjectCategory(m_ptrAdjInjectionID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
      // The statistic is the only one of the four objects that is saved and loaded, and unlike in
      // TAFgHoTx it is left out of the report.
      SetObjectCategory(m_ptrAdjStatisticID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Exclude));

      // Each control is built over the commander and its ID, and only the proxy returned by
      // CreateProxy is stored.
      IDbLpInjectionCtrl ctrlInjection = new DbLpInjectionCtrl(cmdr, m_injectionID);
      m_ctrlInjection = CreateProxy<IDbLpInjectionCtrl>(ctrlInjection);

      IDbLpOhInjectionCtrl ctrlOhInjection = new DbLpOhInjectionCtrl(cmdr, m_ohInjectionID);
      m_ctrlOhInjection = CreateProxy<IDbLpOhInjectionCtrl>(ctrlOhInjection);

      IDbPtrInjectionCtrl ctrlPtrAdjInjection = new DbPtrInjectionCtrl(cmdr, m_ptrAdjInjectionID);
      m_ctrlPtrAdjInjection = CreateProxy<IDbPtrInjectionCtrl>(ctrlPtrAdjInjection);
    }
    #endregion

    #region var
    /// <summary>
    /// CreateObjectIDFor derives the object IDs from these names.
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
    /// There are proxies only for the three injection objects.
    /// </summary>
    private readonly IDbLpInjectionCtrl m_ctrlInjection;
    private readonly IDbLpOhInjectionCtrl m_ctrlOhInjection;
    private readonly IDbPtrInjectionCtrl m_ctrlPtrAdjInjection;
    #endregion

    #region ITAFgLoTx Members

    /// <summary>
    /// Returns the ID fixed in the constructor.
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
    /// Exposes the proxy rather than the raw DbLpInjectionCtrl.
    /// </summary>
    public IDbLpInjectionCtrl InjectionOperation
    {
      get { return m_ctrlInjection; }
    }

    public IDbLpOhInjectionCtrl OhInjectionOperation
    {
      get { return m_ctrlOhInjection; }
    }

    public IDbPtrInjectionCtrl PtrAdjInjectionOperation
    {
      get { return m_ctrlPtrAdjInjection; }
    }

    /// <summary>
    /// Read by the base constructor call at construction time, so reassigning this non-readonly
    /// static only changes the name of later instances.
    /// </summary>
    public static string Name = "TA_SdhLpFGTx";
    #endregion
  }
}
