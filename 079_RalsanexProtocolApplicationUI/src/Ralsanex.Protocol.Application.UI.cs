/*
 * Adapts Windows Forms controls and side-bar services to the application's view interfaces. Shared
 * UI items such as the start/stop button and the page folder store configuration values in fields,
 * push them to services fetched during OnInitialize, and after that forward each change straight
 * to those services. SharedUILayoutServicesProvider supplies those services: the side bar and main
 * form services are fixed at construction, and the rest are looked up from the work context on
 * each access. The view-item wrappers for the push-down button, date picker and combo button
 * expose a control's state as properties and relay its events. FrameViewerWorkspaceBuilder creates
 * frame viewer workspaces and announces layout changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFTestTrafficGeneratorTypes;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Status indicator item whose control is a TransportGeneralStatusIndicator; calls specific to
    /// transport reach that control through the TransportGeneralStatusIndicatorView cast.
    /// </summary>
    public sealed class TransportGeneralStatusIndicatorSharedUIItem : GeneralStatusIndicatorSharedUIItem<ToolStripSharedUIItemConfiguration>, ITransportGeneralStatusIndicatorView, IGeneralStatusIndicatorView, IApplicationViewContent
        {
            public TransportGeneralStatusIndicatorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider) : base(servicesProvider)
            {
                // The control is created here, so the explicit interface setter below can reach it
                // from construction onward.
                this.InternalControl = new TransportGeneralStatusIndicator();
            }

            /// <summary>
            /// Write-only: the icon is passed to the inner control and not stored here, so it
            /// cannot be read back from this item.
            /// </summary>
            Image ITransportGeneralStatusIndicatorView.NonDefaultOHIndicatorIcon
            {
                set
                {
                    this.TransportGeneralStatusIndicatorView.NonDefaultOHIndicatorIcon = value;
                }
            }

            private ITransportGeneralStatusIndicatorView TransportGeneralStatusIndicatorView
            {
                get
                {
                    // This is an as cast. If InternalControl is replaced by a control that does
                    // not implement ITransportGeneralStatusIndicatorView, this returns null and
                    // the icon setter above throws a NullReferenceException.
                    return this.InternalControl as ITransportGeneralStatusIndicatorView;
                }
            }
        }


    /// <summary>
    /// Per-port indicator that adds an optional voltage label to the content of
    /// TransportPerPortIndicator, shown only while the label has text.
    /// </summary>
    public sealed class TransportElectricalPerPortIndicator : TransportPerPortIndicator, ITransportElectricalPerPortStatusView, ITransportPerPortStatusView, IPerPortStatusView, IApplicationViewContent
        {
            [SuppressMessage("Microsoft.Contracts", "Requires-4-90996-0-28827-f9fba87c")]
            string ITransportElectricalPerPortStatusView.VoltageLevelText
            {
                // The text is stored on the label first. The label is then removed for null or
                // empty text, or added at m_voltageLevelIndicatorLabelIndex otherwise. Set
                // VoltageLevelTextindex before this, because the index is read only here; for
                // example, index 2 followed by text "5 V" calls AddContent(label, 2). Each
                // non-empty set calls AddContent again.
                set
                {
                    this.m_voltageLevelIndicatorLabel.Text = value;
                    if (string.IsNullOrEmpty(value))
                    {
                        base.RemoveContent(this.m_voltageLevelIndicatorLabel);
                        return;
                    }
                    base.AddContent(this.m_voltageLevelIndicatorLabel, this.m_voltageLevelIndicatorLabelIndex);
                }
            }

            /// <summary>
            /// Only stores the position. It takes effect at the next non-empty VoltageLevelText set
            /// and does not move a label that is already shown.
            /// </summary>
            int ITransportElectricalPerPortStatusView.VoltageLevelTextindex
            {
                set
                {
                    this.m_voltageLevelIndicatorLabelIndex = value;
                }
            }
            
            public TransportElectricalPerPortIndicator()
            {
                // The label is built once and reused. It is added to or removed from the content
                // as the text changes, rather than being recreated.
                this.m_voltageLevelIndicatorLabel = new XLabel();
                this.m_voltageLevelIndicatorLabel.AutoSize = true;
                this.m_voltageLevelIndicatorLabel.TextAlign = ContentAlignment.BottomCenter;
                this.m_voltageLevelIndicatorLabel.BackColor = Color.Transparent;
                this.m_voltageLevelIndicatorLabel.Size = new Size(0, 16);
                // The 5-pixel left margin separates the label from the content placed before it.
                this.m_voltageLevelIndicatorLabel.Margin = new Padding(5, 0, 0, 0);
            }
            
            [SuppressMessage("Microsoft.Contracts", "Ensures-27-15350-0-28827-d77d90cc")]
            [SuppressMessage("Microsoft.Contracts", "Requires-3-17592-0-28827-f9fba87c")]
            [SuppressMessage("Microsoft.Contracts", "Requires-3-17592-1-28827-46a32165")]
            protected override void OnTransportPerPortIndicatorDispose()
            {
                // The flag makes repeated dispose calls harmless, so the label is disposed and
                // cleared once. After this the label field is null, so VoltageLevelText must not
                // be set on a disposed indicator.
                if (!this.m_isDisposed)
                {
                    this.m_voltageLevelIndicatorLabel.Dispose();
                    this.m_voltageLevelIndicatorLabel = null;
                    this.m_isDisposed = true;
                }
            }
            
            /// <summary>
            /// Set once the label has been disposed.
            /// </summary>
            private bool m_isDisposed;
            
            private XLabel m_voltageLevelIndicatorLabel;
            
            /// <summary>
            /// Content position for the label, supplied through VoltageLevelTextindex; it is zero
            /// until set.
            /// </summary>
            private int m_voltageLevelIndicatorLabelIndex;
        }


    /// <summary>
    /// Typed collection of ROIImageItem entries that passes its owning ROIImage to
    /// TypedCollectionBase.
    /// </summary>
    public sealed class RegionOfInterestCollection : TypedCollectionBase<ROIImage, ROIImageItem>
        {
            public RegionOfInterestCollection(ROIImage parent) : base(parent)
            {
            }
        }


    /// <summary>
    /// Side-bar start/stop button item. Configuration is kept in fields. Before OnInitialize the
    /// start button service is null, so setters only store values, and OnInitialize pushes them
    /// all. Between OnInitialize and OnUnInitialize each changed value is forwarded to the
    /// services.
    /// </summary>
    public class SideBarItemStartStop : SharedUIItem<StartStopButtonSideBarItemConfiguration>, IStartStopView, IApplicationViewContent
        {
            private StartButtonSize ButtonSize
            {
                get
                {
                    return this.m_buttonSize;
                }
                set
                {
                    // Equal values return early. A change re-creates the button only when both
                    // services are present and the service's current size differs. The button is
                    // disabled and then enabled again with all four stored layout values, since
                    // EnableStartButton takes them together. For example, changing the size while
                    // initialized calls DisableStartButton, then EnableStartButton(TopPosition,
                    // new size, ButtonStyle, TransitionMode).
                    if (this.m_buttonSize != value)
                    {
                        this.m_buttonSize = value;
                        if (this.m_startButtonService != null && this.m_sideBarService != null && this.m_startButtonService.StartButtonSize != this.m_buttonSize)
                        {
                            this.m_sideBarService.DisableStartButton();
                            this.m_sideBarService.EnableStartButton(this.TopPosition, this.m_buttonSize, this.ButtonStyle, this.TransitionMode);
                        }
                    }
                }
            }

            private StartButtonStyle ButtonStyle
            {
                get
                {
                    return this.m_buttonStyle;
                }
                set
                {
                    // Same pattern as ButtonSize: a style that differs from the service's current
                    // style re-creates the button with the new style and the other stored values.
                    if (this.m_buttonStyle != value)
                    {
                        this.m_buttonStyle = value;
                        if (this.m_startButtonService != null && this.m_sideBarService != null && this.m_startButtonService.StartButtonStyle != this.m_buttonStyle)
                        {
                            this.m_sideBarService.DisableStartButton();
                            this.m_sideBarService.EnableStartButton(this.TopPosition, this.ButtonSize, this.m_buttonStyle, this.TransitionMode);
                        }
                    }
                }
            }

            private StartButtonTransitionMode TransitionMode
            {
                get
                {
                    return this.m_buttonTransitionMode;
                }
                set
                {
                    // Same pattern again, compared against the service's
                    // StartButtonTransitionMode.
                    if (this.m_buttonTransitionMode != value)
                    {
                        this.m_buttonTransitionMode = value;
                        if (this.m_startButtonService != null && this.m_sideBarService != null && this.m_startButtonService.StartButtonTransitionMode != this.m_buttonTransitionMode)
                        {
                            this.m_sideBarService.DisableStartButton();
                            this.m_sideBarService.EnableStartButton(this.TopPosition, this.ButtonSize, this.ButtonStyle, this.m_buttonTransitionMode);
                        }
                    }
                }
            }

            private int TopPosition
            {
                get
                {
                    return this.m_topPosition;
                }
                set
                {
                    // A position change does not re-create the button. It is written to
                    // StartButtonAttributes.Top when the attributes exist; otherwise the stored
                    // value reaches the side bar through EnableStartButton in OnInitialize.
                    if (this.m_topPosition != value)
                    {
                        this.m_topPosition = value;
                        if (this.m_sideBarService != null && this.m_sideBarService.StartButtonAttributes != null)
                        {
                            this.m_sideBarService.StartButtonAttributes.Top = this.m_topPosition;
                        }
                    }
                }
            }

            private int Height
            {
                get
                {
                    return this.m_height;
                }
                set
                {
                    // Height is written only to StartButtonAttributes. When they are missing, the
                    // value waits for OnInitialize, which writes it after enabling the button.
                    if (this.m_height != value)
                    {
                        this.m_height = value;
                        if (this.m_sideBarService != null && this.m_sideBarService.StartButtonAttributes != null)
                        {
                            this.m_sideBarService.StartButtonAttributes.Height = this.m_height;
                        }
                    }
                }
            }

            private Color StartButtonBackColor
            {
                get
                {
                    return this.m_startButtonBackColor;
                }
                set
                {
                    // This setter and the three color setters below always store the value, even
                    // when it is unchanged. They forward it only once the start button service
                    // exists; before that, OnInitialize copies the stored colors.
                    this.m_startButtonBackColor = value;
                    if (this.m_startButtonService != null)
                    {
                        this.m_startButtonService.StartButtonBackColor = value;
                    }
                }
            }

            private Color StartButtonForeColor
            {
                get
                {
                    return this.m_startButtonForeColor;
                }
                set
                {
                    this.m_startButtonForeColor = value;
                    if (this.m_startButtonService != null)
                    {
                        this.m_startButtonService.StartButtonForeColor = value;
                    }
                }
            }

            private Color StopButtonBackColor
            {
                get
                {
                    return this.m_stopButtonBackColor;
                }
                set
                {
                    this.m_stopButtonBackColor = value;
                    if (this.m_startButtonService != null)
                    {
                        this.m_startButtonService.StopButtonBackColor = value;
                    }
                }
            }

            private Color StoptButtonForeColor
            {
                get
                {
                    return this.m_stopButtonForeColor;
                }
                set
                {
                    this.m_stopButtonForeColor = value;
                    if (this.m_startButtonService != null)
                    {
                        this.m_startButtonService.StopButtonForeColor = value;
                    }
                }
            }

            /// <summary>
            /// Write-only. It needs the start button service, so it is usable only between
            /// OnInitialize and OnUnInitialize. The service is passed through
            /// Guard.ThrowIfParamNull before use.
            /// </summary>
            public StartButtonState State
            {
                set
                {
                    Guard.ThrowIfParamNull<IStartButtonService>(this.m_startButtonService, "startButtonService");
                    this.m_startButtonService.State = value;
                }
            }

            /// <summary>
            /// The handler is attached to the service itself and is not kept here, so a
            /// subscription made before OnInitialize cannot be recorded. Subscribe after
            /// initialization and unsubscribe before OnUnInitialize clears the service; both
            /// accessors check the service first.
            /// </summary>
            public event EventHandler StartPressed
            {
                add
                {
                    Guard.ThrowIfParamNull<IStartButtonService>(this.m_startButtonService, "startButtonService");
                    this.m_startButtonService.StartPressed += value;
                }
                remove
                {
                    Guard.ThrowIfParamNull<IStartButtonService>(this.m_startButtonService, "startButtonService");
                    this.m_startButtonService.StartPressed -= value;
                }
            }

            /// <summary>
            /// Same rules as StartPressed, applied to the stop event.
            /// </summary>
            public event EventHandler StopPressed
            {
                add
                {
                    Guard.ThrowIfParamNull<IStartButtonService>(this.m_startButtonService, "startButtonService");
                    this.m_startButtonService.StopPressed += value;
                }
                remove
                {
                    Guard.ThrowIfParamNull<IStartButtonService>(this.m_startButtonService, "startButtonService");
                    this.m_startButtonService.StopPressed -= value;
                }
            }

            /// <summary>
            /// Unlike State and the events, this has no Guard check and reads the service directly,
            /// so it needs OnInitialize to have run.
            /// </summary>
            public bool Enabled
            {
                get
                {
                    return this.m_startButtonService.Enabled;
                }
                set
                {
                    this.m_startButtonService.Enabled = value;
                }
            }


            /// <summary>
            /// The side bar service is captured now. The start button service is fetched later in
            /// OnInitialize, because the provider looks it up again on each access.
            /// </summary>
            public SideBarItemStartStop(ISharedUILayoutServicesProvider servicesProvider)
            {
                Guard.ThrowIfParamNull<ISharedUILayoutServicesProvider>(servicesProvider, "servicesProvider");
                this.m_servicesProvider = servicesProvider;
                this.m_sideBarService = servicesProvider.SideBarService;
            }

            /// <summary>
            /// Order matters. The button is enabled with the stored layout first. The service is
            /// then fetched and given the stored colors, and Height is written to the attributes
            /// last, after EnableStartButton has run.
            /// </summary>
            protected override void OnInitialize()
            {
                this.m_sideBarService.EnableStartButton(this.TopPosition, this.ButtonSize, this.ButtonStyle, this.TransitionMode);
                this.m_startButtonService = this.m_servicesProvider.StartButtonService;
                this.m_startButtonService.StartButtonBackColor = this.StartButtonBackColor;
                this.m_startButtonService.StartButtonForeColor = this.StartButtonForeColor;
                this.m_startButtonService.StopButtonBackColor = this.StopButtonBackColor;
                this.m_startButtonService.StopButtonForeColor = this.StoptButtonForeColor;
                this.m_sideBarService.StartButtonAttributes.Height = this.Height;
            }

            [SuppressMessage("Microsoft.Contracts", "Ensures-1-37-0-28827-d8b44a4b")]
            protected override void OnUnInitialize()
            {
                // The service is nulled after disabling. This puts the color setters back into
                // store-only mode and makes State and the events fail their Guard check until the
                // next OnInitialize.
                this.m_sideBarService.DisableStartButton();
                this.m_startButtonService = null;
            }

            protected override void OnApplyConfiguration(StartStopButtonSideBarItemConfiguration itemConfiguration)
            {
                // Each value goes through its property setter, so it is forwarded at once if the
                // item is initialized. Size, style and mode are applied one by one, so changing
                // all three can re-create the button up to three times, each time with TopPosition
                // still at its old value until it is set below.
                this.ButtonSize = itemConfiguration.ButtonSize;
                this.ButtonStyle = itemConfiguration.ButtonStyle;
                this.TransitionMode = itemConfiguration.ButtonTransitionMode;
                this.TopPosition = itemConfiguration.TopPosition;
                this.Height = itemConfiguration.Height;
                this.StartButtonBackColor = itemConfiguration.StartButtonBackColor;
                this.StartButtonForeColor = itemConfiguration.StartButtonForeColor;
                this.StopButtonBackColor = itemConfiguration.StopButtonBackColor;
                this.StoptButtonForeColor = itemConfiguration.StopButtonForeColor;
            }

            /// <summary>
            /// Default colors, used until a configuration sets others.
            /// </summary>
            private Color m_startButtonBackColor = RalsanexColors.StartButtonBackColor;

            private Color m_startButtonForeColor = RalsanexColors.NormalText;

            private Color m_stopButtonBackColor = RalsanexColors.StopButtonBackColor;

            private Color m_stopButtonForeColor = RalsanexColors.HightlightText;

            private StartButtonSize m_buttonSize;

            private StartButtonStyle m_buttonStyle;

            private StartButtonTransitionMode m_buttonTransitionMode;

            private int m_topPosition;

            private int m_height;

            /// <summary>
            /// Null before OnInitialize and after OnUnInitialize; most members check it before use.
            /// </summary>
            private IStartButtonService m_startButtonService;

            private readonly ISharedUILayoutServicesProvider m_servicesProvider;

            private readonly ISideBarService m_sideBarService;
        }


    /// <summary>
    /// Bundles the layout services. SideBarService and MainFormService are fixed at construction,
    /// and each other property queries WorkContext.Services again on every read. Callers get
    /// whatever service is registered at that moment and should keep the result if they need the
    /// same instance.
    /// </summary>
    public class SharedUILayoutServicesProvider : ISharedUILayoutServicesProvider
        {
            /// <summary>
            /// Source of the services that are looked up on demand below.
            /// </summary>
            private IWorkContext WorkContext { get; set; }

            public SharedUILayoutServicesProvider(IWorkContext workContext, ISideBarService sideBarService, IMainFormService mainFormService)
            {
                this.WorkContext = workContext;
                this.SideBarService = sideBarService;
                this.MainFormService = mainFormService;
            }

            public ISideBarService SideBarService { get; private set; }

            public IMainFormService MainFormService { get; private set; }

            public IStartButtonService StartButtonService
            {
                get
                {
                    return this.WorkContext.Services.GetService<IStartButtonService>();
                }
            }

            public IToolBarBuilderService ToolBarBuilderService
            {
                get
                {
                    return this.WorkContext.Services.GetService<IToolBarBuilderService>();
                }
            }

            public IToolBarLayoutConfigurationService ToolBarLayoutConfigurationService
            {
                get
                {
                    return this.WorkContext.Services.GetService<IToolBarLayoutConfigurationService>();
                }
            }

            public IToolBarItemService ToolBarItemService
            {
                get
                {
                    return this.WorkContext.Services.GetService<IToolBarItemService>();
                }
            }

            public IPageFolderBuilderService PageFolderBuilderService
            {
                get
                {
                    return this.WorkContext.Services.GetService<IPageFolderBuilderService>();
                }
            }

            public IPageFolderItemService PageFolderItemService
            {
                get
                {
                    return this.WorkContext.Services.GetService<IPageFolderItemService>();
                }
            }

            public IStatusStripService StatusStripService
            {
                get
                {
                    return this.WorkContext.Services.GetService<IStatusStripService>();
                }
            }

            public IViewActivationService ViewActivationService
            {
                get
                {
                    return this.WorkContext.Services.GetService<IViewActivationService>();
                }
            }
        }


    /// <summary>
    /// Side-bar item whose control is a TestDirectorSelector; each member forwards to that control.
    /// </summary>
    public class SideBarItemDirectorSelectorSharedUIItem : SideBarSharedUIItem<SideBarItemConfiguration>, IDirectorSelectorView, IApplicationViewContent
        {
            private TestDirectorSelector TestDirectorSelector
            {
                get
                {
                    // This is an as cast on Control. If Control is replaced by another type, this
                    // returns null and every forwarding member throws a NullReferenceException.
                    return this.Control as TestDirectorSelector;
                }
            }

            public SideBarItemDirectorSelectorSharedUIItem(ISharedUILayoutServicesProvider servicesProvider) : base(servicesProvider)
            {
                // Setting Control here makes the cast above valid from construction onward.
                base.Control = new TestDirectorSelector();
            }

            [SuppressMessage("Microsoft.Contracts", "Ensures-4-58770-0-89a36e60")]
            [SuppressMessage("Microsoft.Contracts", "Requires-1-2-0-89a36e60")]
            public int DirectorCount
            {
                get
                {
                    return this.TestDirectorSelector.DirectorCount;
                }
                set
                {
                    this.TestDirectorSelector.DirectorCount = value;
                }
            }

            [SuppressMessage("Microsoft.Contracts", "Requires-10-55954-1-89a36e60")]
            public void SetDirectorButtonText(int index, string text)
            {
                this.TestDirectorSelector.SetDirectorButtonText(index, text);
            }

            [SuppressMessage("Microsoft.Contracts", "Requires-10-55954-0-89a36e60")]
            public void EnableDirectorButton(int index)
            {
                this.TestDirectorSelector.EnableDirectorButton(index);
            }

            [SuppressMessage("Microsoft.Contracts", "Requires-10-55954-0-89a36e60")]
            public void DisableDirectorButton(int index)
            {
                this.TestDirectorSelector.DisableDirectorButton(index);
            }

            public int CurrentSelection
            {
                get
                {
                    return this.TestDirectorSelector.CurrentSelection;
                }
            }

            public bool Visible
            {
                get
                {
                    return this.TestDirectorSelector.Visible;
                }
                set
                {
                    this.TestDirectorSelector.Visible = value;
                }
            }

            public bool Enabled
            {
                get
                {
                    return this.TestDirectorSelector.Enabled;
                }
                set
                {
                    this.TestDirectorSelector.Enabled = value;
                }
            }

            /// <summary>
            /// Handlers are attached to the selector directly, so they receive its sender and
            /// arguments unchanged and stay attached to that control.
            /// </summary>
            public event DirectorSelectionChangedDelegate SelectionChanged
            {
                add
                {
                    this.TestDirectorSelector.SelectionChanged += value;
                }
                remove
                {
                    this.TestDirectorSelector.SelectionChanged -= value;
                }
            }
        }


    /// <summary>
    /// Presents a PushdownButton as a boolean view item. Status is the button's Checked state, and
    /// StatusChanged is raised from the button's CheckedChangeCommitted event while the item is
    /// enabled.
    /// </summary>
    internal class PushdownButtonBooleanViewItem : IBooleanViewItem, IViewItem
        {
            public bool Enabled
            {
                get
                {
                    return this.m_pushdownButton.Enabled;
                }
                set
                {
                    // The subscription follows Enabled: enabling attaches the handler and
                    // disabling detaches it, so a disabled item raises no StatusChanged. The
                    // equality check stops the handler from being attached twice when Enabled is
                    // set to true repeatedly.
                    if (this.m_pushdownButton.Enabled != value)
                    {
                        this.m_pushdownButton.Enabled = value;
                        if (value)
                        {
                            this.m_pushdownButton.CheckedChangeCommitted += this.m_pushdownButton_CheckedChangeCommitted;
                            return;
                        }
                        this.m_pushdownButton.CheckedChangeCommitted -= this.m_pushdownButton_CheckedChangeCommitted;
                    }
                }
            }

            public bool Visible
            {
                get
                {
                    return this.m_pushdownButton.Visible;
                }
                set
                {
                    this.m_pushdownButton.Visible = value;
                }
            }

            public bool Status
            {
                get
                {
                    return this.m_pushdownButton.Checked;
                }
                set
                {
                    this.m_pushdownButton.Checked = value;
                }
            }

            public event EventHandler StatusChanged;
            
            public PushdownButtonBooleanViewItem(PushdownButton pushDownButton)
            {
                Guard.ThrowIfParamNull<PushdownButton>(pushDownButton, "pushDownButton");
                this.m_pushdownButton = pushDownButton;
                // The handler is attached at construction only if the button is already enabled,
                // matching the rule the Enabled setter keeps.
                if (this.m_pushdownButton.Enabled)
                {
                    this.m_pushdownButton.CheckedChangeCommitted += this.m_pushdownButton_CheckedChangeCommitted;
                }
            }

            public void SetStatusText(string statusText)
            {
            }

            private void m_pushdownButton_CheckedChangeCommitted(object sender, EventArgs e)
            {
                // The button is passed on as the sender, not this item.
                if (this.StatusChanged != null)
                {
                    this.StatusChanged(sender, e);
                }
            }

            private readonly PushdownButton m_pushdownButton;
        }


    /// <summary>
    /// Workspace builder for frame viewers. It carries a FrameViewerLayout and raises LayoutChanged
    /// whenever the layout is replaced.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Representational complexity.")]
    public class FrameViewerWorkspaceBuilder : UserControlWorkspaceBuilder
    {
        private FrameViewerLayout m_layout;

        public event EventHandler LayoutChanged;

        /// <summary>
        /// The shorter constructors fill in defaults: keepAlive false, a new FrameViewerLayout, and
        /// a null view tag.
        /// </summary>
        public FrameViewerWorkspaceBuilder(ViewID ID) : this(ID, false)
        {
        }

        public FrameViewerWorkspaceBuilder(ViewID ID, bool keepAlive) : this(ID, keepAlive, new FrameViewerLayout())
        {
        }

        public FrameViewerWorkspaceBuilder(ViewID ID, bool keepAlive, FrameViewerLayout layout) : this(ID, keepAlive, layout, null)
        {
        }

        public FrameViewerWorkspaceBuilder(ViewID ID, bool keepAlive, FrameViewerLayout layout, object viewTag) : base(ID, keepAlive, viewTag)
        {
            this.m_layout = layout;
        }

        public override T CreateView<T>()
        {
            // The workspace receives this builder. OnCreateView is then given the builder's ID and
            // tag before the cast to the requested type.
            FrameViewerWorkspace frameViewerWorkspace = new FrameViewerWorkspace(this);
            frameViewerWorkspace.OnCreateView(base.ViewID, base.ViewTag);
            T t = frameViewerWorkspace as T;
            // T must be a class for the as cast. If the workspace is not a T, an
            // InvalidCastException is passed to Guard.Throw instead of returning null.
            if (t == null)
            {
                string message = string.Format("Cannot cast from {0} to {1}", typeof(ZoneWorkspace).FullName, typeof(T).FullName);
                Guard.Throw(new InvalidCastException(message));
            }
            return t;
        }

        public FrameViewerLayout Layout
        {
            get
            {
                return this.m_layout;
            }
            set
            {
                // LayoutChanged is raised on every set, including when the same layout or null is
                // assigned.
                this.m_layout = value;
                this.OnLayoutChanged();
            }
        }

        protected void OnLayoutChanged()
        {
            if (this.LayoutChanged != null)
            {
                this.LayoutChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Wraps a DateTimePicker as a date view item. It relays the picker's ValueChanged event and
    /// clamps values to the picker's minimum.
    /// </summary>
    public class DateTimeViewItem : IDateTimeViewItem, IViewItem
    {
        private readonly DateTimePicker m_datePickerControl;

        public event EventHandler DateTimeValueChanged;

        public DateTimeViewItem(DateTimePicker datePickerControl)
        {
            Guard.ThrowIfParamNull(datePickerControl, "datePickerControl");
            this.m_datePickerControl = datePickerControl;
            this.m_datePickerControl.ValueChanged += new EventHandler(this.m_datePickerControl_ValueChanged);
            // Lowers the picker's limit to the lowest date DateTimePicker supports so older dates
            // can be shown.
            this.m_datePickerControl.MinDate = DateTimePicker.MinimumDateTime;
        }

        public bool Enabled
        {
            get
            {
                return this.m_datePickerControl.Enabled;
            }
            set
            {
                this.m_datePickerControl.Enabled = value;
            }
        }

        public bool Visible
        {
            get
            {
                return this.m_datePickerControl.Visible;
            }
            set
            {
                this.m_datePickerControl.Visible = value;
            }
        }

        public DateTime DateTime
        {
            get
            {
                return this.m_datePickerControl.Value;
            }
            set
            {
                // Values below MinDate are raised to MinDate before they reach the picker. For
                // example, with MinDate at DateTimePicker.MinimumDateTime, DateTime.MinValue is
                // stored as that minimum. Only the lower bound is clamped here.
                this.m_datePickerControl.Value = ((value < this.m_datePickerControl.MinDate) ? this.m_datePickerControl.MinDate : value);
            }
        }

        private void m_datePickerControl_ValueChanged(object sender, EventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler dateTimeValueChanged = this.DateTimeValueChanged;
            if (dateTimeValueChanged != null)
            {
                dateTimeValueChanged(sender, e);
            }
        }
    }

    /// <summary>
    /// Presents a ComboButton as a list view item whose entries are plain strings.
    /// </summary>
    internal class ComboButtonListViewItem : IListViewItem, IViewItem
    {
        public bool Enabled
        {
            get
            {
                return this.m_comboButton.Enabled;
            }
            set
            {
                this.m_comboButton.Enabled = value;
            }
        }

        public bool Visible
        {
            get
            {
                return this.m_comboButton.Visible;
            }
            set
            {
                this.m_comboButton.Visible = value;
            }
        }
        
        public virtual bool ReadOnly { get; set; }

        [SuppressMessage("Microsoft.Contracts", "Ensures-2-57986-0-89a36e60")]
        public int Count
        {
            get
            {
                // Counts the items in the combo button, so it follows SetEntryList.
                return this.m_comboButton.Items.Count;
            }
        }

        public ComboButtonListViewItem(ComboButton comboButton)
        {
            Guard.ThrowIfParamNull<ComboButton>(comboButton, "comboButton");
            this.m_comboButton = comboButton;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Int array iteration")]
        [SuppressMessage("Microsoft.Contracts", "Requires-96347-0-89a36e60")]
        public void SetEntryList(IList<string> entryList)
        {
            // The old items are removed first and each string is added in order, so an entry's
            // list index equals its position in entryList. A null list fails at GetEnumerator
            // after the items have already been cleared.
            this.m_comboButton.Items.Clear();
            using (IEnumerator<string> enumerator = entryList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string text = enumerator.Current;
                    this.m_comboButton.Items.Add(new ComboButtonItem(text));
                }
            }
        }

        [SuppressMessage("Microsoft.Contracts", "Requires-96347-1-89a36e60")]
        public void SetListEntryText(uint index, string text)
        {
            // The unsigned index is cast to int; in the default unchecked context, indexes above
            // int.MaxValue wrap to negative values.
            this.m_comboButton.Items[(int)index].Text = text;
        }

        public int SelectedEntryIndex
        {
            get
            {
                return this.m_comboButton.SelectedIndex;
            }
            set
            {
                this.m_comboButton.SelectedIndex = value;
            }
        }

        [SuppressMessage("Microsoft.Contracts", "Ensures-1-41-0-89a36e60")]
        public string SelectedEntryText
        {
            get
            {
                // A selected index of -1 means nothing is selected, and it is reported as an empty
                // string.
                if (this.m_comboButton.SelectedIndex != -1)
                {
                    return this.m_comboButton.Items[this.m_comboButton.SelectedIndex].Text;
                }
                return string.Empty;
            }
            set
            {
                // An empty string clears the selection. Otherwise the first item with matching
                // text is selected: with items A, B, A, setting A selects index 0. Text that
                // matches no item leaves the selection unchanged, and null is not treated as
                // empty.
                if (value == string.Empty)
                {
                    this.m_comboButton.SelectedIndex = -1;
                    return;
                }
                for (int i = 0; i < this.m_comboButton.Items.Count; i++)
                {
                    if (this.m_comboButton.Items[i].Text == value)
                    {
                        this.m_comboButton.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        public event EventHandler SelectionChanged
        {
            add
            {
                // Handlers are tied to SelectionChangeCommitted, not to a plain index change, and
                // are attached to the combo button directly.
                this.m_comboButton.SelectionChangeCommitted += value;
            }
            remove
            {
                this.m_comboButton.SelectionChangeCommitted -= value;
            }
        }

        private readonly ComboButton m_comboButton;
    }


    /// <summary>
    /// Plain settings holder for a tool bar item's position, height and grid layout.
    /// </summary>
    public class ToolBarSharedUIItemConfiguration : ISharedUIItemConfiguration
    {
        public int Height { get; set; }

        public int TopPosition { get; set; }

        public int RowCount { get; set; }

        public int ColumnCount { get; set; }

        public Size GridCellSize { get; set; }
    }

    /// <summary>
    /// Settings that OnApplyConfiguration applies to PageFolderSharedUIItem.
    /// </summary>
    public class PageFolderSharedUIItemConfiguration : ISharedUIItemConfiguration
    {
        public int TopPosition { get; set; }

        public int Height { get; set; }

        public ContentAlignment TitleAlignment { get; set; }
    }

    /// <summary>
    /// Side-bar page folder item with the same lifecycle as the start/stop item. Values set before
    /// OnInitialize are stored. OnInitialize enables the folder and fetches the builder and item
    /// services, and later changes go straight to those services.
    /// </summary>
    public class PageFolderSharedUIItem : SharedUIItem<PageFolderSharedUIItemConfiguration>, IPageFolderView, IApplicationViewContent
        {
            /// <summary>
            /// The getter uses the item service without a null check, so read it only after
            /// OnInitialize. The setter silently ignores values set before then.
            /// </summary>
            [SuppressMessage("Microsoft.Contracts", "Ensures-5-20026-0-89a36e60")]
            public int SelectedIndex
            {
                get
                {
                    return this.m_pageFolderItemService.SelectedIndex;
                }
                set
                {
                    if (this.m_pageFolderItemService != null)
                    {
                        this.m_pageFolderItemService.SelectedIndex = value;
                    }
                }
            }

            public string PageFolderTitle
            {
                get
                {
                    return this.m_pageFolderTitle;
                }
                set
                {
                    // The title is not part of the configuration; it comes through
                    // IPageFolderView. It is stored and reaches the builder at once if the builder
                    // has been fetched, or at OnInitialize otherwise.
                    if (this.m_pageFolderTitle != value)
                    {
                        this.m_pageFolderTitle = value;
                        if (this.m_pageFolderBuilderService != null)
                        {
                            this.m_pageFolderBuilderService.Text = this.m_pageFolderTitle;
                        }
                    }
                }
            }

            private int TopPosition
            {
                get
                {
                    return this.m_topPosition;
                }
                set
                {
                    // Written into PageFolderAttributes when they exist; otherwise the stored
                    // value is passed to EnablePageFolder in OnInitialize.
                    if (this.m_topPosition != value)
                    {
                        this.m_topPosition = value;
                        if (this.m_sideBarService != null && this.m_sideBarService.PageFolderAttributes != null)
                        {
                            this.m_sideBarService.PageFolderAttributes.Top = this.TopPosition;
                        }
                    }
                }
            }

            private int Height
            {
                get
                {
                    return this.m_height;
                }
                set
                {
                    // Same rule as TopPosition, applied to the folder height.
                    if (this.m_height != value)
                    {
                        this.m_height = value;
                        if (this.m_sideBarService != null && this.m_sideBarService.PageFolderAttributes != null)
                        {
                            this.m_sideBarService.PageFolderAttributes.Height = this.Height;
                        }
                    }
                }
            }

            private ContentAlignment TitleAlignment
            {
                get
                {
                    return this.m_titleAlignment;
                }
                set
                {
                    if (this.m_titleAlignment != value)
                    {
                        this.m_titleAlignment = value;
                        // Alignment reaches the builder only once it exists; a value set before
                        // then is pushed by OnInitialize.
                        if (this.m_pageFolderBuilderService != null)
                        {
                            this.m_pageFolderBuilderService.TextAlign = this.TitleAlignment;
                        }
                    }
                }
            }

            public PageFolderSharedUIItem(ISharedUILayoutServicesProvider servicesProvider)
            {
                Guard.ThrowIfParamNull<ISharedUILayoutServicesProvider>(servicesProvider, "servicesProvider");
                this.m_sideBarService = servicesProvider.SideBarService;
                this.m_servicesProvider = servicesProvider;
            }

            protected override void OnInitialize()
            {
                // The folder is enabled with the stored position and height before the services
                // are fetched. The stored title and alignment are then copied to the builder.
                this.m_sideBarService.EnablePageFolder(this.TopPosition, this.Height);
                this.m_pageFolderBuilderService = this.m_servicesProvider.PageFolderBuilderService;
                this.m_pageFolderItemService = this.m_servicesProvider.PageFolderItemService;
                this.m_pageFolderBuilderService.Text = this.m_pageFolderTitle;
                this.m_pageFolderBuilderService.TextAlign = this.m_titleAlignment;
            }

            [SuppressMessage("Microsoft.Contracts", "Ensures-1-37-0-28827-d8b44a4b")]
            protected override void OnUnInitialize()
            {
                // Only the folder is disabled. The fetched services stay referenced, so title,
                // alignment and selection changes made after this still reach them.
                this.m_sideBarService.DisablePageFolder();
            }

            protected override void OnApplyConfiguration(PageFolderSharedUIItemConfiguration itemSharedUIItemConfiguration)
            {
                // Each value passes through its setter, so an unchanged value does nothing and a
                // changed one is forwarded at once when the services exist.
                this.Height = itemSharedUIItemConfiguration.Height;
                this.TopPosition = itemSharedUIItemConfiguration.TopPosition;
                this.TitleAlignment = itemSharedUIItemConfiguration.TitleAlignment;
            }

            private string m_pageFolderTitle;

            private int m_topPosition;

            private int m_height;

            private ContentAlignment m_titleAlignment;

            private readonly ISideBarService m_sideBarService;

            private readonly ISharedUILayoutServicesProvider m_servicesProvider;

            /// <summary>
            /// Fetched in OnInitialize and null before that, which is why the title and alignment
            /// setters check it.
            /// </summary>
            private IPageFolderBuilderService m_pageFolderBuilderService;

            private IPageFolderItemService m_pageFolderItemService;
        }

    /// <summary>
    /// Plain settings holder with an internal name and a priority index.
    /// </summary>
    public class PageFolderItemSharedUIItemConfiguration : ISharedUIItemConfiguration
    {
        public string InternalName { get; set; }

        public int PriorityIndex { get; set; }
    }
}
