/*
 * A transmit-direction test application for the lower-order overhead group. It owns one
 * configuration object for injection and exposes its ID and a proxied controller. The constructor
 * runs in a fixed order. It derives the ID from a fixed string, registers the Lop formatter pair
 * under it, sets its category, and then builds a controller on that ID and wraps it in a proxy.
 * The structure matches TAHoOhGroup, but uses the Lop formatter and controller types instead of
 * the Hop ones.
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
    //  Class TALopOhGroup
    // 
    // ------------------------------------------------------------------------------------------------------------------------

    public class TALopOhGroup : TestApplication, ITALopOhGroup, IBrowser
    {
        // ====================================================================================================================
        //  Object-ID Strings used in attributes-file
        // --------------------------------------------------------------------------------------------------------------------
        public static string Name = @"TA_LopOhGroup";

        /// <summary>
        /// This literal is identical to the one in TAHoOhGroup. CreateObjectIDFor converts it into
        /// the ID used by every step in the constructor.
        /// </summary>
        private const string OhGroupInjectionIDString   = @"OhGroupInjection";


        // ====================================================================================================================
        //  Object IDs
        // --------------------------------------------------------------------------------------------------------------------
        private readonly IDbObjectID m_ohGroupInjectionID;
        
        // ====================================================================================================================
        //  Proxies
        // --------------------------------------------------------------------------------------------------------------------
        private readonly IDbLopOhGroupInjectionCtrl m_ctrlOhGroupInjection;

        // ====================================================================================================================
        //  Constructor
        // --------------------------------------------------------------------------------------------------------------------
        public TALopOhGroup(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Tx)
        {
            // The base constructor has already set WorkContext. The commander it supplies is
            // passed to the controller, which uses it to act on the object with this ID.
            IDbCommander    dbCommander                 = WorkContext.Services.GetService<IDbCommander>();

            // ----------------------- object id generation --------------------
            m_ohGroupInjectionID        = CreateObjectIDFor(OhGroupInjectionIDString);
            // ----------------------- formatter creation --------------------
            IPrimitiveBinaryFormatterFactory    primitiveBinaryFormatterFactory = new PrimitiveBinaryFormatterFactory();
            // Both factories are local to this constructor and are used only for the single
            // formatter pair below.
            IPrimitiveTextFormatterFactory      primitiveTextFormatterFactory = new PrimitiveTextFormatterFactory();

            // The binary formatter is tied to this object's ID and the text formatter is not.
            // Registering the pair under the ID is what lets this object be encoded and decoded.
            RegisterObjectAttributes(new DbObjectAttributes(m_ohGroupInjectionID, new DbObjectFormatterPair(new DbLopOhGroupInjectionBinaryFormatter(primitiveBinaryFormatterFactory, m_ohGroupInjectionID), new DbLopOhGroupInjectionTextFormatter(primitiveTextFormatterFactory))));

            // Marked as configuration and excluded from both save/load and reporting, the same as
            // the Hop overhead group. TAHoRx's injection object, by contrast, is reported.
            SetObjectCategory(m_ohGroupInjectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));

            // ----------------------- factory creation --------------------
            IDbLopOhGroupInjectionCtrl      ctrlOhGroupInjection            = new DbLopOhGroupInjectionCtrl(dbCommander, m_ohGroupInjectionID);

            // ----------------------- proxy creation --------------------
            m_ctrlOhGroupInjection      = CreateProxy<IDbLopOhGroupInjectionCtrl>(ctrlOhGroupInjection);

        }

        // Accessors ------------------------------- TALopOhGroup ------------------------------
        public IDbObjectID OhGroupInjectionID               { get { return m_ohGroupInjectionID; } }
        // ITALopOhGroup
        public IDbLopOhGroupInjectionCtrl OhGroupInjectionOperation        { get { return m_ctrlOhGroupInjection; } }
    }
}
