/*
 * Receive-side lane controller application. At construction it registers one configuration
 * database object and exposes it through an ID and a proxied control. The ID is created first,
 * then given a binary and text formatter pair, then categorized. Only after that is the database
 * control built and wrapped by CreateProxy, and ConfigurationOperation hands out the wrapper, not
 * the raw control.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
  public class TAPatternLaneControllerRx : TestApplication, ITAPatternLaneControllerRx, IBrowser
  {
    /// <summary>
    /// Passed to the base constructor as the application name, and used by
    /// TAPatternContainer.PatternLaneControllerRx to find this application. Both uses must see the
    /// same value.
    /// </summary>
    public static string Name = "TA_PatternLaneControllerRx";

    /// <summary>
    /// The Tx lane controller builds its configuration ID from this same string.
    /// </summary>
    private const string ConfigurationIDString = "PatternLaneControllerConfiguration";

    private readonly IDbObjectID m_configurationID;

    readonly IDbPatternLaneControllerConfigurationCtrl m_ctrlConfiguration;

    public TAPatternLaneControllerRx(IWorkContext workContext, IDbObjectID testAppContext)
      : base(workContext, testAppContext, Name, TransmissionDirection.Rx)
    {
      // The database commander is fetched from the work context's services and used only to build
      // the configuration control below.
      var dbCommander = WorkContext.Services.GetService<IDbCommander>();

      m_configurationID = CreateObjectIDFor(ConfigurationIDString);
      IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory
        = new PrimitiveBinaryFormatterFactory();
      IPrimitiveTextFormatterFactory primitiveTextFormatterFactory
        = new PrimitiveTextFormatterFactory();

      // The binary formatter also receives the configuration ID, while the text formatter gets
      // only its primitive factory.
      RegisterObjectAttributes(new DbObjectAttributes(
                                 m_configurationID,
                                 new DbObjectFormatterPair(
                                   new DbPatternLaneControllerConfigurationBinaryFormatter(
                                     primitiveBinaryFormatterFactory,
                                     m_configurationID),
                                   new DbPatternLaneControllerConfigurationTextFormatter(
                                     primitiveTextFormatterFactory))));
      // Marks the configuration as config data that is included in save and load but excluded from
      // reports.
      SetObjectCategory(
        m_configurationID,
        new ObjectCategoryContainer(DbObjectType.Config, 
                                    SaveAndLoadCapability.Include, 
                                    ReportingCapability.Exclude));
      var ctrlPatternLaneControllerConfiguration =
        new DbPatternLaneControllerConfigurationCtrl(dbCommander, m_configurationID);
      // Callers get this proxy from ConfigurationOperation, not the
      // DbPatternLaneControllerConfigurationCtrl itself.
      m_ctrlConfiguration = CreateProxy<IDbPatternLaneControllerConfigurationCtrl>(ctrlPatternLaneControllerConfiguration);
    }

    public IDbObjectID ConfigurationID
    {
      get { return m_configurationID; }
    }

    public IDbPatternLaneControllerConfigurationCtrl ConfigurationOperation
    {
      get { return m_ctrlConfiguration; }
    }
  }
}
