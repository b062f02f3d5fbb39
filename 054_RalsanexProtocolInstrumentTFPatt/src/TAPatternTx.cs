using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// Default implementation of the ITAPatternTx interface ...
    /// </summary>
    public class TAPatternTx : TestApplication, ITAPatternTx
    {
        /// <summary>
        /// The TA name of BerTester main applications, transmitter datacom side.
        /// </summary>
        public static string MainDatacomName = "TA_PatternMainDatacomTx";
        /// <summary>
        /// The TA name of BerTester main applications, transmitter telecom side.
        /// </summary>
        public static string MainTelecomName = "TA_PatternMainTelecomTx";
        /// <summary>
        /// The TA name of BerTester lane applications, transmitter side.
        /// </summary>
        public static string LaneName = "TA_PatternLaneTx";

        /// <summary>
        /// Object names are scoped by CreateObjectIDFor to this test application, so the same
        /// "Configuration" string as the receiver side yields a separate object.
        /// </summary>
        const string ConfigurationIDString = "Configuration";
        const string InjectionIDString = "Injection";

        readonly IDbObjectID m_configurationID;
        readonly IDbObjectID m_injectionID;
        private readonly IDbPatternConfigurationTxCtrl m_ctrlConfiguration;
        private readonly IDbPatternInjectionCtrl m_ctrlInjection;

        /// <summary>
        /// Initializes a new instance of the TAPatternTx class.
        /// </summary>
        /// <param name="workContext">The current work context.</param>
        /// <param name="testAppContext">The current test application context id.</param>
        /// <param name="txApplicationType">The type of BerTester application to construct.</param>
        public TAPatternTx(IWorkContext workContext, IDbObjectID testAppContext, TxApplicationType txApplicationType)
            : this(workContext, testAppContext, txApplicationType, 0)
            { }

        /// <summary>
        /// Initializes a new instance of the TAPatternTx class.
        /// </summary>
        /// <param name="workContext">The current work context.</param>
        /// <param name="testAppContext">The current test application context id.</param>
        /// <param name="txApplicationType">The type of BerTester application to construct.</param>
        /// <param name="instance">The instance of BerTester canal - 0 for datacom, 1 for telecom.</param>
        public TAPatternTx(IWorkContext workContext, IDbObjectID testAppContext, TxApplicationType txApplicationType, Int32 instance)
            : base(workContext, testAppContext, GetTaName(txApplicationType), instance, TransmissionDirection.Tx)
        {
            // Needed by the two control objects created at the end of the constructor.
            IDbCommander dbCommander = base.WorkContext.Services.GetService<IDbCommander>();

            // Ids are created first because registration, categories and control objects all refer
            // to them.
            m_configurationID = base.CreateObjectIDFor(ConfigurationIDString);
            m_injectionID = base.CreateObjectIDFor(InjectionIDString);

            IPrimitiveBinaryFormatterFactory binFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textFormatterFactory = new PrimitiveTextFormatterFactory();
            
            // Each object pairs a binary formatter, which also takes the object id, with a text
            // formatter sharing the common factory.
            base.RegisterObjectAttributes(new DbObjectAttributes(m_configurationID, new DbObjectFormatterPair(new DbPatternConfigurationTxBinaryFormatter(binFormatterFactory, m_configurationID), new DbPatternConfigurationTxTextFormatter(textFormatterFactory))));
            base.RegisterObjectAttributes(new DbObjectAttributes(m_injectionID, new DbObjectFormatterPair(new DbPatternInjectionBinaryFormatter(binFormatterFactory, m_injectionID), new DbPatternInjectionTextFormatter(textFormatterFactory))));
            
            // Both transmitter objects are saveable and loadable and neither is exportable, unlike
            // receiver statistics, which cannot be loaded.
            base.SetObjectCategory(m_configurationID, new ObjectCategoryContainer(
                DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Exclude));
            base.SetObjectCategory(m_injectionID, new ObjectCategoryContainer(
                DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Exclude));

            // Each control object is bound to the commander and one object id, then exposed only
            // through the proxy from CreateProxy.
            DbPatternConfigurationTxCtrl protoCtrlConfiguration = new DbPatternConfigurationTxCtrl(dbCommander, m_configurationID);
            DbPatternInjectionCtrl protoCtrlInjection = new DbPatternInjectionCtrl(dbCommander, m_injectionID);
            
            m_ctrlConfiguration = base.CreateProxy<IDbPatternConfigurationTxCtrl>(protoCtrlConfiguration);
            m_ctrlInjection = base.CreateProxy<IDbPatternInjectionCtrl>(protoCtrlInjection);
        }

        /// <summary>
        /// Return the name of the BerTester TA to construct using a configured application type ...
        /// </summary>
        /// <param name="applicationType">The type of BerTester application to construct. </param>
        /// <returns>The name of the TA to construct.</returns>
        static string GetTaName(TxApplicationType applicationType)
        {
            // There is no Auxiliary case on the transmitter side; any value other than these three
            // throws.
            switch ( applicationType )
            {
                case TxApplicationType.Lane:                        return LaneName;
                case TxApplicationType.MainTelecom:                 return MainTelecomName;
                case TxApplicationType.MainDatacom:                 return MainDatacomName;
                // A new TxApplicationType value must be mapped here or construction fails.
                default:                                            Guard.Throw(new Exception("Unhandled TxApplicationType")); break;
            }
            // Only reached if Guard.Throw returns; satisfies the compiler's need for a return
            // value.
            return default(string);
        }

        /// <summary>
        /// Gets the id of the Configuration object ...
        /// </summary>
        public IDbObjectID                                          ConfigurationID                 { get { return m_configurationID; } }
        /// <summary>
        /// Gets the id of the Injection object ...
        /// </summary>
        public IDbObjectID                                          InjectionID                     { get { return m_injectionID; }}
        /// <summary>
        /// Gets the control operation that can load the Configuration object ...
        /// </summary>
        public IDbPatternConfigurationTxCtrl                        ConfigurationOperation          { get { return m_ctrlConfiguration; } }
        /// <summary>
        /// Gets the control operation that can load the Injection object ...
        /// </summary>
        public IDbPatternInjectionCtrl                              InjectionOperation              { get { return m_ctrlInjection; } }
    }
}
