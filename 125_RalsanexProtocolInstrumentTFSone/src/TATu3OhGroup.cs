/*
 * Sets up a transmit-direction test application with a single overhead-group injection object. It
 * creates that object's ID, registers a binary and text formatter pair for it, and sets its
 * category. It then exposes a proxied control object for it, so callers can reach the object both
 * by ID and through the control interface.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class TATu3OhGroup : TestApplication, ITATu3OhGroup
    {
        private const string OhGroupInjectionIDString   = "OhGroupInjection";

        public static string Name = "TA_Tu3OhGroup";
        
        private readonly IDbObjectID                    m_ohGroupInjectionID;
        private readonly IDbHopOhGroupInjectionCtrl     m_ctrlOhGroupInjection;

        public TATu3OhGroup(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
        {
            // The commander is used only by the control object built at the end.
            IDbCommander dbCommander = WorkContext.Services.GetService<IDbCommander>();

            m_ohGroupInjectionID        = CreateObjectIDFor(OhGroupInjectionIDString);

            IPrimitiveBinaryFormatterFactory baf = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory   taf = new PrimitiveTextFormatterFactory();
            // The binary formatter receives the ID, which is why the ID is created first.
            RegisterObjectAttributes(new DbObjectAttributes(m_ohGroupInjectionID,
                        new DbObjectFormatterPair(new DbHopOhGroupInjectionBinaryFormatter(baf, m_ohGroupInjectionID),
                                                  new DbHopOhGroupInjectionTextFormatter(taf))));
            
            // Unlike the objects in the TCM and TU3 receive applications, this object is excluded
            // from both save and load and from reporting.
            SetObjectCategory(m_ohGroupInjectionID, new ObjectCategoryContainer(DbObjectType.Config, SaveAndLoadCapability.Exclude, ReportingCapability.Exclude));
            
            DbHopOhGroupInjectionCtrl   ctrlOhGroupInjection     = new DbHopOhGroupInjectionCtrl(dbCommander, m_ohGroupInjectionID);
            // Only the proxy is kept; the concrete control object stays local.
            m_ctrlOhGroupInjection   = CreateProxy<IDbHopOhGroupInjectionCtrl>(ctrlOhGroupInjection);
        }

        public IDbObjectID                   OhGroupInjectionID        { get { return m_ohGroupInjectionID; } }
        public IDbHopOhGroupInjectionCtrl    OhGroupInjectionOperation { get { return m_ctrlOhGroupInjection; } }
    }
}
