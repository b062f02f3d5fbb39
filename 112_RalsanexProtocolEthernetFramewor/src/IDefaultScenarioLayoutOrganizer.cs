/*
 * Layout organizer for the default scenario. It reports the view IDs of workspaces and pages and
 * exposes the shared services, title bar service and view builder factory. It takes setter-only
 * factory delegates for the setup, result summary, network, port and SFP pages and for the shared
 * UI item presenter. Each page factory receives the ViewID of the page to build.
 */
using System;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IDefaultScenarioLayoutOrganizer : IApplicationCoreUILayoutOrganizer, 
        IStartStopViewIDLayoutParam, 
        IGlobalStatusIndicatorViewIDLayoutParam
    {
        ViewID TestApplicationSelectionViewID { get; }
        ViewID ResultsTabWorkspaceID { get; }
        Func<ViewID, IProtocolPageBuilder> CreateSetupGlobalPageBuilder { set; }
        Func<ViewID, IProtocolPageBuilder> CreateResultSummaryPageBuilder { set; }
        Func<ViewID, IProtocolPageBuilder> CreateNetworkPageBuilder { set; }
        Func<ViewID, IProtocolPageBuilder> CreatePortPageBuilder { set; }
        Func<ViewID, IProtocolPageBuilder> CreateSFPPageBuilder { set; }
        Func<ISharedUIItemPresenterBuilder> CreateTestAppSharedUIItemPresenterBuilder { set; }
        /// <summary>
        /// Supplied as a delegate, so the SFP page title is produced each time the delegate is
        /// called rather than fixed when it is assigned.
        /// </summary>
        Func<String> GetSFPPageTitle { set; }

        ICommonServicesProvider ServicesProvider { get; }
        ITitleBarService TitleBarService { get; }
        IProtocolViewBuilderFactory ProtocolViewBuilderFactory { get; }
        ViewID SetupTabWorkspaceViewID {get;}
        ViewID SetupTabWorkspaceViewIDToBuildChildViewID { get; }
        ViewID InterfaceTabWorkspaceID {get;}
        ViewID NetworkPageID {get;}
        ViewID PortPageID {get;}
        ViewID DefaultConfigPageID { get; }
        /// <summary>
        /// Read-write, so whether the network page is added can change after construction;
        /// NetworkPageBuilder is exposed read-only beside it.
        /// </summary>
        bool ShouldAddNetworkPage { get; set; }
        IProtocolPageBuilder NetworkPageBuilder { get; }
    }
}
