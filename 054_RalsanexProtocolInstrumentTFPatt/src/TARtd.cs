using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// Default implementation of the ITARtd interface ...
    /// </summary>
    public class TARtd : TestApplication, ITARtd
    {
        /// <summary>
        /// The TA name of the Rtd application.
        /// </summary>
        public static string Name = "TA_Rtd";

        /// <summary>
        /// These names form the object ids through CreateObjectIDFor; changing them changes which
        /// stored objects are addressed.
        /// </summary>
        const string StatisticIDString = "RtdStatistic";
        const string InjectionIDString = "RtdInjection";
        readonly IDbObjectID m_statisticID;
        readonly IDbObjectID m_injectionID;
        readonly IDbRtdInjectionCtrl m_ctrlInjection;

        /// <summary>
        /// Initializes a new instance of the TARtd class.
        /// </summary>
        /// <param name="workContext">The current work context.</param>
        /// <param name="testAppContext">The current test application context id.</param>
        public TARtd(IWorkContext workContext, IDbObjectID testAppContext)
            : base(workContext, testAppContext, Name, TransmissionDirection.Rx)
        {
            // The commander is needed only by the injection control object created at the end.
            IDbCommander dbCommander = base.WorkContext.Services.GetService<IDbCommander>();

            m_statisticID = base.CreateObjectIDFor(StatisticIDString);
            m_injectionID = base.CreateObjectIDFor(InjectionIDString);

            IPrimitiveBinaryFormatterFactory binFormatterFactory = new PrimitiveBinaryFormatterFactory();
            IPrimitiveTextFormatterFactory textFormatterFactory = new PrimitiveTextFormatterFactory();

            // Statistic and injection each get a binary formatter bound to their id and a text
            // formatter.
            base.RegisterObjectAttributes(new DbObjectAttributes(m_statisticID, new DbObjectFormatterPair(new DbRtdStatisticRxBinaryFormatter(binFormatterFactory, m_statisticID), new DbRtdStatisticRxTextFormatter(textFormatterFactory))));
            base.RegisterObjectAttributes(new DbObjectAttributes(m_injectionID, new DbObjectFormatterPair(new DbRtdInjectionBinaryFormatter(binFormatterFactory, m_injectionID), new DbRtdInjectionTextFormatter(textFormatterFactory))));

            // The statistic can be saved but not loaded back; the injection can be both saved and
            // loaded.
            base.SetObjectCategory(m_statisticID, new ObjectCategoryContainer(
                DbObjectType.Stats, SaveAndLoadCapability.Exclude, ReportingCapability.Include));
            base.SetObjectCategory(m_injectionID, new ObjectCategoryContainer(
                DbObjectType.Inject, SaveAndLoadCapability.Include, ReportingCapability.Include));

            // Only the injection has a control operation, exposed through the proxy returned by
            // CreateProxy.
            DbRtdInjectionCtrl protoCtrlInjection = new DbRtdInjectionCtrl(dbCommander, m_injectionID);
            m_ctrlInjection = base.CreateProxy<IDbRtdInjectionCtrl>(protoCtrlInjection);
        }

        /// <summary>
        /// Gets the id of the Statistic object ...
        /// </summary>
        public IDbObjectID                                          StatisticID                     { get { return m_statisticID; } }
        /// <summary>
        /// Gets the id of the Injection object ...
        /// </summary>
        public IDbObjectID                                          InjectionID                     { get { return m_injectionID; }}
        /// <summary>
        /// Gets the control operation that can load the Injection object ...
        /// </summary>
        public IDbRtdInjectionCtrl                                  InjectionOperation              { get { return m_ctrlInjection; } }
    }
}
