/*
 * Transmit-side lane controller application. It registers its configuration object with the same
 * formatter pair, category, and proxied control sequence as the Rx lane controller, differing only
 * in its name and its Tx direction.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;


namespace Ralsanex.Protocol.Instrument.TFPattern
{
  public class TAPatternLaneControllerTx : TestApplication, ITAPatternLaneControllerTx, IBrowser
  {
    /// <summary>
    /// Must match the name TAPatternContainer.PatternLaneControllerTx looks up, because the base
    /// constructor registers the application under this value.
    /// </summary>
    public static string Name = "TA_PatternLaneControllerTx";
    private const string ConfigurationIDString = "PatternLaneControllerConfiguration";
    private readonly IDbObjectID m_configurationID;

    readonly IDbPatternLaneControllerConfigurationCtrl m_ctrlConfiguration;

    public TAPatternLaneControllerTx(IWorkContext workContext, IDbObjectID testAppContext)
      : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
    {
      var dbCommander = WorkContext.Services.GetService<IDbCommander>();

      // Uses the same ID string as the Rx lane controller.
      m_configurationID = CreateObjectIDFor(ConfigurationIDString);
      IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
      IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

      // The formatter pair, with the configuration ID given to the binary formatter, is registered
      // before the category is set and before the control is created.
      RegisterObjectAttributes(new DbObjectAttributes(m_configurationID, new DbObjectFormatterPair(new DbPatternLaneControllerConfigurationBinaryFormatter(primitiveBinaryFormatterFactory, m_configurationID), new DbPatternLaneControllerConfigurationTextFormatter(primitiveTextFormatterFactory))));
      SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Exclude));
      var ctrlPatternLaneControllerConfiguration = new DbPatternLaneControllerConfigurationCtrl(dbCommander, m_configurationID);
      // ConfigurationOperation returns this proxy rather than the underlying control.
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
