using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core;
using IStartStopModelProvider = Ralsanex.Protocol.Ethernet.Framework.IStartStopModelProvider;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Smart Loopback scenario Start/Stop presenter overrides.
    /// </summary>
    public class SmartLoopbackStartStopPresenter : StartStopPresenter
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view"> Current view providing Start/Stop items</param>
        /// <param name="invokable"> UI thread</param>
        /// <param name="globalizationServices"> Globalization services</param>
        /// <param name="mainFormService"> Main form service</param>
        /// <param name="startStopModelProvider"> Start/Stop Model Provider used to acces Start/Stop model</param>
        /// <param name="viewActivationService"> view activation service</param>
        /// <param name="startStopViewIDLayoutParam"> Measure Item Layout ID </param>
        /// <param name="reportService"> Report service</param>
        public SmartLoopbackStartStopPresenter(IStartStopView view, IInvokable invokable,
                                   IGlobalizationServices globalizationServices,
                                   IMainFormService mainFormService,
                                   IStartStopModelProvider startStopModelProvider,
                                   IViewActivationService viewActivationService,
                                   IStartStopViewIDLayoutParam startStopViewIDLayoutParam,
                                   IReportService reportService)
            : base(view, invokable, globalizationServices, mainFormService, startStopModelProvider, viewActivationService, startStopViewIDLayoutParam, reportService)
        {
        }

        #endregion

    #region Override(s)

        /// <summary>
        /// Returning false cancels the start request, so a test cannot start until the address
        /// lease is obtained.
        /// </summary>
        protected override bool OnStartPressed()
        {
            // Do not allow the start when DHCP not bound IP
            if(!CheckDhcpStatus())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// No extra handling is added on stop. EndTestStop is called straight away to finish the
        /// stop sequence.
        /// </summary>
        protected override void OnTestStopped()
        {
            EndTestStop();
        }
        #endregion
    }
}
