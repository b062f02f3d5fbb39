/*
 * Sets up the transmit-side E2 test application with two database objects, configuration and
 * injection. Each object gets an ID, a binary and text formatter pair, a category, and a control
 * proxy built on one commander. Everything is created in the constructor and then exposed
 * read-only.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

using Ralsanex.Protocol.Instrument.Framework.Database;

using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class TAE2Tx : TestApplication, ITAE2Tx, IBrowser
    {
        private const string ConfigurationIDString = "Configuration";
        private const string InjectionIDString = "Injection";
        private readonly IDbObjectID m_configurationID;

        private readonly IDbObjectID m_injectionID;

        private readonly IDbE2ConfigurationTxCtrl m_ctrlConfiguration;

        private readonly IDbE2InjectionCtrl m_ctrlInjection;

        public TAE2Tx(IWorkContext workContext, IDbObjectID testAppContext) : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
        {
            // Both controls created at the end need this commander, so it is fetched once, up
            // front.
            var commander = WorkContext.Services.GetService<IDbCommander>();
            m_configurationID = CreateObjectIDFor(ConfigurationIDString);

            m_injectionID = CreateObjectIDFor(InjectionIDString);

            // These two factories are shared by the formatters of both objects.
            IPrimitiveBinaryFormatterFactory primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

            RegisterObjectAttributes(new DbObjectAttributes(m_configurationID, new DbObjectFormatterPair(new DbE2ConfigurationTxBinaryFormatter(primitiveBinaryFormatterFactory, m_configurationID), new DbE2ConfigurationTxTextFormatter(primitiveTextFormatterFactory))));

            RegisterObjectAttributes(new DbObjectAttributes(m_injectionID, new DbObjectFormatterPair(new DbE2InjectionBinaryFormatter(primitiveBinaryFormatterFactory, m_injectionID), new DbE2InjectionTextFormatter(primitiveTextFormatterFactory))));

            SetObjectCategory(m_configurationID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Include, ReportingCapability.Include));

            // Injection uses DbObjectType.Inject but, like configuration, is included in both
            // save-and-load and reporting, so no object in this application is excluded from
            // saving.
            SetObjectCategory(m_injectionID, new ObjectCategoryContainer(DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));

            var pConfigurationObj = new DbE2ConfigurationTxCtrl(commander, m_configurationID);
            m_ctrlConfiguration = CreateProxy<IDbE2ConfigurationTxCtrl>(pConfigurationObj);

            // The injection control is wrapped in a proxy in the same way as configuration, and
            // callers see it only through InjectionOperation.
            var pInjectionObj = new DbE2InjectionCtrl(commander, m_injectionID);
            m_ctrlInjection = CreateProxy<IDbE2InjectionCtrl>(pInjectionObj);
        }

        /// <summary>
        /// A writable static field read by the base call, so its value at construction time is the
        /// application name passed to TestApplication.
        /// </summary>
        public static string Name = "TA_E2OhTx";

        public IDbObjectID ConfigurationID => m_configurationID;

        public IDbObjectID InjectionID => m_injectionID;

        public IDbE2ConfigurationTxCtrl ConfigurationOperation => m_ctrlConfiguration;

        public IDbE2InjectionCtrl InjectionOperation => m_ctrlInjection;
    }
}
