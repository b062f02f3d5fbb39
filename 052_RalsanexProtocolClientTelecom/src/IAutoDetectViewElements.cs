using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Pattern;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Interface for the view of the SignalAutoDetecitonPage
    /// </summary>
    public interface IAutoDetectPageView : IApplicationViewContent
    {
        /// <summary>
        /// Exactly one, both or neither of the flags may be true; the view decides which framing
        /// rows to show from them.
        /// </summary>
        void UpdateDynamicLayout(bool isDs1, bool isDs3);
        /// <summary>
        /// Write-only; the presenter pushes each detection state change into the view.
        /// </summary>
        SignalAutoDetectState SetSignalAutoDetectState { set; }

        // Information
        ITextViewItem LineCoding { get; }
        /// <summary>
        /// Each framing row has its own label item so the whole row can be shown or hidden for the
        /// detected signal type.
        /// </summary>
        ITextViewItem Ds3FramingLabel { get; }
        ITextViewItem Ds3Framing { get; }
        ITextViewItem Ds1FramingLabel { get; }
        ITextViewItem Ds1Framing { get; }
        ITextViewItem TestPattern { get; }
        ITextViewItem DetectionState { get; }

        //Commands
        IButtonViewItem Abort { get; }
        /// <summary>
        /// Abort, Close and Retry are exposed as view items so the presenter controls their enabled
        /// state for each detection state.
        /// </summary>
        IButtonViewItem Close { get; }
        IButtonViewItem Retry { get; }

        /// <summary>
        /// Write-only switch for whether the test pattern result is shown or usable.
        /// </summary>
        bool EnablePattern { set; }
    }

    /// <summary>
    /// Interface for the siganl AutoDetect Workspace Form
    /// </summary>
    public interface IAutoDetectWorkspaceFormView : IApplicationViewContent
    {
        ITextViewItem TitleBarText { get; }
    }

    /// <summary>
    /// Interface for the IAutoDetectAppControlView
    /// </summary>
    public interface IAutoDetectAppControlView : IApplicationViewContent
    {   
        IButtonViewItem AutoDetectButtonViewItem { get; }
    }

    /// <summary>
    /// Layout parameters for the signal Auto Detection from
    /// </summary>
    public interface IAutoDetectFormGetterLayoutParam : ILayoutParameterProvider
    {
        IAutoDetectWorkspaceForm AutoDetectForm { get; }
    }

    /// <summary>
    /// Interface for the signal AutoDetect Model Provider
    /// </summary>
    public interface IAutoDetectModelProvider
        : IDsnSignalAutoDetectModelProvider, IPatternSignalAutodetectModelProvider, IConnectorSignalAutoDetectRxModelProvider, IModelProvider
    {
        /// <summary>
        /// The model IDs identify the statistic and injection models this provider must supply
        /// alongside the inherited DSN, pattern and connector providers.
        /// </summary>
        IModelID SignalAutoDetectStatisticRxID { get; }
        IModelID SignalAutoDetectInjectionID { get; }
        IDbSignalAutoDetectInjectionCtrl SignalAutoDetectInjectionOperation { get; }
    }
}
