namespace Ralsanex.Protocol.Ping.Presentation
{
    /// <summary>
    /// Defines the name to handle the QuickPingManager getting by the ServiceContainer.
    /// </summary>
    public sealed class QuickPingManagerServices
    {
        /// <summary>
        /// Gets the name of the SAT Quick ping manager service.
        /// </summary>
        /// <value>The name of the QuickPingManager service to be used by ServiceContainer.</value>
        public static string SATQuickPingManagerServiceName { get; private set; }
        /// <summary>
        /// Gets the name of the RFC-2544 Quick ping manager service.
        /// </summary>
        /// <value>The name of the QuickPingManager service to be used by ServiceContainer.</value>
        public static string RFC2544QuickPingManagerServiceName { get; private set; }
        /// <summary>
        /// Gets the name of the BERT Quick ping manager service.
        /// </summary>
        /// <value>The name of the QuickPingManager service to be used by ServiceContainer.</value>
        public static string BERTQuickPingManagerServiceName { get; private set; }
        /// <summary>
        /// Gets the name of the Frame Analyzer Quick ping service.
        /// </summary>
        /// <value>The name of the QuickPingManager service to be used by ServiceContainer.</value>
        public static string FrameAnalyzerQuickPingServiceName { get; private set; }
        /// <summary>
        /// Gets the name of the Through Mode Quick ping manager service.
        /// </summary>
        /// <value>The name of the QuickPingManager service to be used by ServiceContainer.</value>
        public static string ThroughModeQuickPingManagerServiceName { get; private set; }
        /// <summary>
        /// Gets the name of the Smart Loopback Quick ping manager service.
        /// </summary>
        /// <value>The name of the QuickPingManager service to be used by ServiceContainer.</value>
        public static string SmartLoopbackQuickPingManagerServiceName { get; private set; }

        /// <summary>
        /// The name of the trace route Quick Ping service.
        /// </summary>
        /// <value>The name of the quick ping service required by QuickPingBar.</value>
        public static string TraceRouteQuickPingManagerServiceName { get; private set; }

        /// <summary>
        /// The name of the quick ping service. 
        /// </summary>
        /// <value>The name of the quick ping service required by quick ping module.</value>
        public static string PingQuickPingManagerServiceName { get; private set; }

        /// <summary>
        /// The name of the quick cable test service. 
        /// </summary>
        /// <value>The name of the quick cable test service required by cable test module.</value>
        public static string CableTestQuickPingManagerServiceName { get; private set; }

        /// <summary>
        /// Initializes the <see cref="QuickPingManagerServices"/> class.
        /// </summary>
        static QuickPingManagerServices()
        {
            // These names are lookup keys for the service container; a consumer must use the same
            // text to resolve its quick ping manager.
            SATQuickPingManagerServiceName = "QuickPingService.SAT";
            RFC2544QuickPingManagerServiceName = "QuickPingService.RFC2544";
            BERTQuickPingManagerServiceName = "QuickPingService.BERT";
            FrameAnalyzerQuickPingServiceName = "QuickPingService.FrameAnalyzer";
            ThroughModeQuickPingManagerServiceName = "QuickPingService.ThroughMode";
            // Note the capital B in "SmartLoopBack", unlike the property name; lookups must match
            // this text exactly.
            SmartLoopbackQuickPingManagerServiceName = "QuickPingService.SmartLoopBack";
            TraceRouteQuickPingManagerServiceName = "QuickPingService.TraceRoute";
            PingQuickPingManagerServiceName = "QuickPingService.Ping";
            CableTestQuickPingManagerServiceName = "QuickPingService.CableTest";
        }
    }
}
