/*
 * Declares the SonetSdh layout organizer contract, which must also be activable and initializable.
 * Most members are set-only, so the direction configuration, workspace and page view IDs and tab
 * indexes are pushed in by the caller and cannot be read back. Only ZoomInWorkspaceID and the Hop
 * and Lop alarms/errors zoom-in page IDs can be read.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Client.Framework.Types;
    using Ralsanex.Protocol.Application.ModelServices;

    public interface ISonetSdhLayoutOrganizer : ILayoutOrganizer, IActivable, IInitializable
    {
        DirectionConfiguration DirectionConfiguration { set; }

        /// <summary>
        /// Takes separate transmit and receive adaptive contents in one call, and
        /// InvalidateSonetSdhAndLopTypeChangeAdaptiveContent is its parameterless counterpart.
        /// </summary>
        void UpdateSonetSdhAndLopTypeChangeAdaptiveContent(ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContentTx, ISonetSdhAndLopTypeChangeAdaptiveContent adaptiveContentRx);
        void InvalidateSonetSdhAndLopTypeChangeAdaptiveContent();
        IAdaptiveContentLayoutController SonetSdhAndLopTypeChangeAdaptiveContent { set; }
        
        ViewID FunctionsTabWorkspaceID { set; }
        ViewID SetupTabWorkspaceID { set; }
        ViewID ResultsTabWorkspaceID { set; }
        ViewID ZoomInWorkspaceID { get; set; }

        ViewID EpmsContentDeckWorkspaceID { set; }
        ViewID HopAlarmsErrorsZoomInPageID { get; }
        ViewID LopAlarmsErrorsZoomInPageID { get; }

        int TraceLabelSetupInterfaceTabIndex { set; }
        int TraceLabelResultInterfaceTabIndex { set; }
    }
}
