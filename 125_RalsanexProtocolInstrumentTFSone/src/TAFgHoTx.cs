/*
 * Builds a transmit-direction test application that owns four database objects, each with an ID
 * made by CreateObjectIDFor from a fixed name: Injection, OhInjection, PtrAdjInjection and
 * PtrAdjStatistic. The constructor creates the IDs, registers a binary and text formatter pair for
 * each, sets each object's save, load and report category, and wraps a control for each of the
 * three injection objects in a proxy. The properties expose those IDs and proxies read-only;
 * PtrAdjStatistic gets no control, so callers only see its ID.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
  /// <summary>
  /// Test application for SDH high order path transmit injection
  /// </summary>
  public class TAFgHoTx : Framework.Database.TestApplication, ITAFgHoTx, IBrowser
  {
    #region description
    /// <summary>
    /// Creates test application instance
    /// </summary>
    /// <param name="workContext">working context</param>
    /// <param name="testAppContext">test application db context</param>
    public TAFgHoTx(IWorkContext workContext, IDbObjectID testAppContext)
      : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
    {
      // Fetched once and shared by all three controls built at the end of the constructor.
      IDbCommander cmdr = WorkContext.Services.GetService<IDbCommander>();

      // The IDs must be created first, because the registrations, categories and controls below
      // all read these readonly fields.
      m_injectionID     = CreateObjectIDFor(InjectionIDString);
      m_ohInjectionID   = CreateObjectIDFor(OhInjectionIDString);
      m_ptrAdjInjectionID = CreateObjectIDFor(PtrAdjInjectionIDString);
      m_ptrAdjStatisticID = CreateObjectIDFor(PtrAdjStatisticIDString);

      // One binary and one text primitive factory serve all four formatter pairs; only the binary
      // formatters also receive the object ID.
      IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
      IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

      // Injection and OhInjection use the BasePath formatter types, the same ones TAFgTu3Tx
      // registers.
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

      // The three injection objects are configuration that is neither saved nor loaded; they are reported.
      SetObjectCategory(m_injectionID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
      SetObjectCategory(m_ohInjectionID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
      SetObjectCategory(m_ptrAdjInjectionID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
      // Unlike the three injections, the statistic is included in save and load; in this class all
      // four objects are reported.
      SetObjectCategory(m_ptrAdjStatisticID,
                        new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));

      // Each control is built over the commander and its object ID, and only the proxy from
      // CreateProxy is kept, so callers of the Operation properties always go through it.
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
    /// These are the names that CreateObjectIDFor turns into the object IDs; TAFgLoTx and TAFgTu3Tx
    /// use the same four names.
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
    /// Proxies exist for the three injection objects only.
    /// </summary>
    private readonly IDbBasePathInjectionCtrl m_ctrlInjection;
    private readonly IDbBasePathOhInjectionCtrl m_ctrlOhInjection;
    private readonly IDbPtrInjectionCtrl m_ctrlPtrAdjInjection;
    #endregion

    #region ITAFgHoTx Members

    /// <summary>
    /// The ID properties return fields set once in the constructor, so each call yields the same
    /// ID.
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
    /// Passed to the base constructor as each instance is built; because the field is static and
    /// not readonly, assigning it later only affects instances created afterwards.
    /// </summary>
    public static string Name = "TA_SdhHpFGTx";
    #endregion
  }
}
