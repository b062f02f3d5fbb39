/*
 * Builds a transmit-direction test application that exposes two database objects, a configuration
 * and an injection. The constructor derives an object ID for each name and registers a binary and
 * text formatter pair under each ID. It then assigns each ID a category and builds a controller
 * per ID, wrapped in a proxy. Every ID and proxy ends up in a readonly field, and the public
 * properties only return those fields.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetect.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    /// <summary>
    /// The static Name and TransmissionDirection.Tx go to the base constructor, which runs before
    /// the body below.
    /// </summary>
    public class TAE4Tx : TestApplication, ITAE4Tx
    {

        public TAE4Tx(
            Ralsanex.Kernos.Framework.Core.IWorkContext workContext,
            Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectID testAppContext
            )
            : base(workContext, testAppContext, TAE4Tx.Name, TransmissionDirection.Tx)
        {
            // The commander is taken once from the work context's services and shared by both
            // controllers. It is not stored in a field.
            IDbCommander cmdr = base.WorkContext.Services.GetService<IDbCommander>();
            #region Initialize Database ID

            // The IDs are created first because both formatter pairs and both controllers take
            // them at construction. The readonly fields can only be assigned here.
            m_configurationID = this.CreateObjectIDFor(ConfigurationIDString);
            m_injectionID = this.CreateObjectIDFor(InjectionIDString);
            #endregion

            #region Initialize Cache Independent Objects
            // One factory pair per instance is shared by the configuration and injection
            // formatters. Only the binary formatters also receive the object ID.
            Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveBinaryFormatterFactory binary_formatter_factory = new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveBinaryFormatterFactory();
            Ralsanex.Protocol.Instrument.DatabaseTypes.IPrimitiveTextFormatterFactory text_formatter_factory = new Ralsanex.Protocol.Instrument.DatabaseTypes.PrimitiveTextFormatterFactory();

            #region Register DbObjectAttributes

            // Binds the configuration ID to its E4 configuration transmit formatter pair. The same
            // ID instance later receives its category and its controller.
            this.RegisterObjectAttributes
            (
            new DbObjectAttributes
                (
                m_configurationID,
                new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair(
                    new DbE4ConfigurationTxBinaryFormatter(binary_formatter_factory, m_configurationID),
                    new DbE4ConfigurationTxTextFormatter(text_formatter_factory)
                    )
                )
            );
            this.RegisterObjectAttributes
            (
            new DbObjectAttributes
                (
                m_injectionID,
                new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectFormatterPair(
                    new DbE4InjectionBinaryFormatter(binary_formatter_factory, m_injectionID),
                    new DbE4InjectionTextFormatter(text_formatter_factory)
                    )
                )
            );
            #endregion // End of Register DbObjectAttributes

            #region Set ObjectCategories
            // Configuration is a Setting and injection is a Function. Neither is saved or loaded; both are
            // reported.
            this.SetObjectCategory
             (
             m_configurationID,
             new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include)
             );
            // Injection is given DbObjectType.Config, the same object type as configuration.
            this.SetObjectCategory
             (
             m_injectionID,
             new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Include)
             );
            #endregion // End of Set ObjectCategories

            #region Create Cache Independent Controller Proxies

            // The controller is built with the shared commander and its own ID, then handed to
            // CreateProxy. Only the proxy is kept, so callers never hold the unwrapped controller.
            IDbE4ConfigurationTxCtrl temp_ctrlConfiguration = new DbE4ConfigurationTxCtrl
                (
                cmdr,
                m_configurationID
                );
            m_ctrlConfiguration = this.CreateProxy<IDbE4ConfigurationTxCtrl>
                (temp_ctrlConfiguration);

            IDbE4InjectionCtrl temp_ctrlInjection = new DbE4InjectionCtrl
                (
                cmdr,
                m_injectionID
                );
            m_ctrlInjection = this.CreateProxy<IDbE4InjectionCtrl>
                (temp_ctrlInjection);

            #endregion // End of Create Cahce Independent Controller Proxies

#endregion // End of Initialize Cache Independent Objects
        }
        #region Public Methods
        #endregion // Public methos
        #region Public Members

        /// <summary>
        /// The new modifier hides an inherited member called Name. The field is static and not
        /// readonly, and the constructor reads TAE4Tx.Name when calling the base, so whatever it
        /// holds then is what the base receives.
        /// </summary>
        static public new string Name = "TA_E4OhTx";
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
        /// Returns the proxy, not the DbE4ConfigurationTxCtrl created in the constructor.
        /// </summary>
        public Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE4ConfigurationTxCtrl ConfigurationOperation
        {
            get
            {
                return m_ctrlConfiguration;
            }
        }

        /// <summary>
        /// Returns the injection proxy; the DbE4InjectionCtrl instance itself is not kept.
        /// </summary>
        public Ralsanex.Protocol.Instrument.TFDsnTypes.IDbE4InjectionCtrl InjectionOperation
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
        private readonly IDbE4ConfigurationTxCtrl m_ctrlConfiguration;
        private readonly IDbE4InjectionCtrl m_ctrlInjection;
#endregion // End of Controller related
#endregion // End of Objects Have No Cache
#endregion // End of Database Related Members

#endregion // End of Data Members

        #region Private Methods
        #endregion // End of Private Methods
    }
}
