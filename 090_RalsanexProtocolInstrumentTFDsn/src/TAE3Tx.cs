/*
 * Builds a transmit-direction test application that exposes two database objects, a configuration
 * and an injection. The constructor runs in a fixed order. It derives an object ID for each name,
 * registers a binary and text formatter pair under each ID, assigns each ID a category, and builds
 * a controller per ID wrapped in a proxy. Every ID and proxy is stored in a readonly field, so the
 * set of objects is fixed once construction ends. The public properties only hand those fields
 * back.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// The static Name and TransmissionDirection.Tx go to the base constructor, which runs before
    /// any of the body below.
    /// </summary>
    public class TAE3Tx : TestApplication, ITAE3Tx
    {

        public TAE3Tx(
            Ralsanex.Kernos.Framework.Core.IWorkContext workContext,
            Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID testAppContext
            )
            : base(workContext, testAppContext, TAE3Tx.Name, TransmissionDirection.Tx)
        {
            // The commander is taken once from the work context's services and handed to both
            // controllers. It is not kept in a field.
            IDbCommander cmdr = base.WorkContext.Services.GetService<IDbCommander>();
#region Initialize Database ID

            // The IDs are created first because both formatter pairs and both controllers are
            // built with them. The readonly fields can only be assigned in this constructor.
            m_configurationID = this.CreateObjectIDFor(ConfigurationIDString);
            m_injectionID = this.CreateObjectIDFor(InjectionIDString);
#endregion

#region Initialize Cache Independent Objects
            // One pair of primitive formatter factories per instance is shared by the
            // configuration and injection formatters. Only the binary formatters also receive the
            // object ID.
            Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatterFactory binary_formatter_factory = new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory();
            Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveTextFormatterFactory text_formatter_factory = new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveTextFormatterFactory();

            #region Register DbObjectAttributes

            // Binds the configuration ID to its E3 configuration transmit formatter pair. The same
            // ID instance is later used for its category and its controller.
            this.RegisterObjectAttributes
            (
            new DbObjectAttributes
                (
                m_configurationID,
                new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair(
                    new DbE3ConfigurationTxBinaryFormatter(binary_formatter_factory, m_configurationID),
                    new DbE3ConfigurationTxTextFormatter(text_formatter_factory)
                    )
                )
            );
            this.RegisterObjectAttributes
            (
            new DbObjectAttributes
                (
                m_injectionID,
                new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair(
                    new DbE3InjectionBinaryFormatter(binary_formatter_factory, m_injectionID),
                    new DbE3InjectionTextFormatter(text_formatter_factory)
                    )
                )
            );
            #endregion // End of Register DbObjectAttributes

            #region Set ObjectCategories
            // Configuration is a Setting and injection is a Function. Neither can be saved or loaded,
            // but both are reported, and injection requests are not kept as stored results.
            this.SetObjectCategory
             (
             m_configurationID,
             new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include)
             );
            // Injection gets exactly the same container values as configuration:
            // DbObjectType.Config, excluded from save and load, and included in reporting.
            this.SetObjectCategory
             (
             m_injectionID,
             new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include)
             );
            #endregion // End of Set ObjectCategories

            #region Create Cache Independent Controller Proxies

            // The controller is built with the shared commander and its own ID, then passed to
            // CreateProxy. Only the proxy is stored, so callers never hold the unwrapped
            // controller.
            IDbE3ConfigurationTxCtrl temp_ctrlConfiguration = new DbE3ConfigurationTxCtrl
                (
                cmdr,
                m_configurationID
                );
            m_ctrlConfiguration = this.CreateProxy<IDbE3ConfigurationTxCtrl>
                (temp_ctrlConfiguration);

            IDbE3InjectionCtrl temp_ctrlInjection = new DbE3InjectionCtrl
                (
                cmdr,
                m_injectionID
                );
            m_ctrlInjection = this.CreateProxy<IDbE3InjectionCtrl>
                (temp_ctrlInjection);

            #endregion // End of Create Cahce Independent Controller Proxies

#endregion // End of Initialize Cache Independent Objects
        }
        #region Public Methods
        #endregion // Public methos
        #region Public Members

        /// <summary>
        /// The new modifier hides an inherited member called Name. The field is static and not
        /// readonly, and the constructor reads TAE3Tx.Name when calling the base, so whatever value
        /// it holds at that moment is what the base receives.
        /// </summary>
        static public new string Name = "TA_E3OhTx";
        /// <summary>
        /// Returns the same ID instance that was used to register the configuration formatters and
        /// to build its controller.
        /// </summary>
        public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID ConfigurationID
        {
            get
            {
                return this.m_configurationID;
            }
        }
        public Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID InjectionID
        {
            get
            {
                return this.m_injectionID;
            }
        }

        /// <summary>
        /// Returns the proxy, not the DbE3ConfigurationTxCtrl instance created in the constructor.
        /// </summary>
        public Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE3ConfigurationTxCtrl ConfigurationOperation
        {
            get
            {
                return m_ctrlConfiguration;
            }
        }

        public Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE3InjectionCtrl InjectionOperation
        {
            get
            {
                return m_ctrlInjection;
            }
        }

        #endregion // End of Public Members

#region Data Members

#region Database Related Members

#region Constant Members
        /// <summary>
        /// These names are fed to CreateObjectIDFor. Renaming one changes the ID that its
        /// registration, category and controller are all tied to.
        /// </summary>
        private const string ConfigurationIDString = "Configuration";
        private const string InjectionIDString = "Injection";
#endregion // End of Constant Members
#region Database Object IDs Cache Independent
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_configurationID;
        private readonly Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID m_injectionID;
#endregion // End of Database Object IDs Cache Independent
#region Objects Have No Cache
#region Controller related
        /// <summary>
        /// These fields hold only the proxies returned by CreateProxy and are assigned once in the
        /// constructor.
        /// </summary>
        private readonly IDbE3ConfigurationTxCtrl m_ctrlConfiguration;
        private readonly IDbE3InjectionCtrl m_ctrlInjection;
#endregion // End of Controller related
#endregion // End of Objects Have No Cache
#endregion // End of Database Related Members

#endregion // End of Data Members

        #region Private Methods
        #endregion // End of Private Methods
    }
}
