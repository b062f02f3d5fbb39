/*
 * A transmit-direction test application that owns one configuration object, the overhead-group
 * injection setting, and hands out a proxied controller for it. The constructor works in a fixed
 * order. It turns a fixed string into an object ID, then registers a binary and text formatter
 * pair under that ID, then sets the object's category, and finally wraps a controller bound to the
 * same ID in a proxy. Both fields are readonly, so the ID and proxy that the accessors return are
 * fixed once construction ends.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;


namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    // ========================================================================================================================
    // 
    //  Class TAHoOhGroup
    // 
    // ------------------------------------------------------------------------------------------------------------------------

    public class TAHoOhGroup : TestApplication, ITAHoOhGroup, IBrowser
    {
        // ====================================================================================================================
        //  Object-ID Strings used in attributes-file
        // --------------------------------------------------------------------------------------------------------------------
        public static string Name = @"TA_HopOhGroup";

        /// <summary>
        /// CreateObjectIDFor turns this string into the ID that the formatter registration, the
        /// category and the controller all share. TALopOhGroup uses the same literal.
        /// </summary>
        private const string OhGroupInjectionIDString   = @"OhGroupInjection";


        // ====================================================================================================================
        //  Object IDs
        // --------------------------------------------------------------------------------------------------------------------
        private readonly IDbObjectID m_ohGroupInjectionID;
    
        // ====================================================================================================================
        //  Proxies
        // --------------------------------------------------------------------------------------------------------------------
        private readonly IDbHopOhGroupInjectionCtrl m_ctrlOhGroupInjection;

        // ====================================================================================================================
        //  Constructor
        // --------------------------------------------------------------------------------------------------------------------
        public TAHoOhGroup(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
        {
            // WorkContext is set up by the base constructor, which runs before this body. The
            // commander is fetched first because the controller built further down needs it to
            // reach the database.
            IDbCommander    dbCommander                 = WorkContext.Services.GetService<IDbCommander>();

            // ----------------------- object id generation --------------------
            m_ohGroupInjectionID        = CreateObjectIDFor(OhGroupInjectionIDString);
            // ----------------------- formatter creation --------------------
            IPrimitiveBinaryFormatterFactory    primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            // These factories are created fresh for this instance and are used only by the one
            // formatter pair registered below.
            IPrimitiveTextFormatterFactory      primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

            // Only the binary formatter receives the object ID. The pair is registered under that
            // same ID, so this object is encoded and decoded as text or binary through these two
            // formatters.
            RegisterObjectAttributes(new DbObjectAttributes(m_ohGroupInjectionID, new DbObjectFormatterPair(new DbHopOhGroupInjectionBinaryFormatter(primitiveBinaryFormatterFactory, m_ohGroupInjectionID), new DbHopOhGroupInjectionTextFormatter(primitiveTextFormatterFactory))));

            // The injection setting is marked as configuration and excluded from both save/load
            // and reporting. TAHoRx also classes its injection object as Config but includes it in
            // reporting.
            SetObjectCategory(m_ohGroupInjectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));

            // ----------------------- factory creation --------------------
            IDbHopOhGroupInjectionCtrl      ctrlOhGroupInjection            = new DbHopOhGroupInjectionCtrl(dbCommander, m_ohGroupInjectionID);

            // ----------------------- proxy creation --------------------
            m_ctrlOhGroupInjection      = CreateProxy<IDbHopOhGroupInjectionCtrl>(ctrlOhGroupInjection);
        }

        // Accessors ------------------------------- TAHoOhGroup -------------------------------
        public IDbObjectID  OhGroupInjectionID       { get { return m_ohGroupInjectionID; } }
        // ITAHoOhGroup
        public IDbHopOhGroupInjectionCtrl   OhGroupInjectionOperation        { get { return m_ctrlOhGroupInjection; } }
    }
}
