/*
 * Shows a bar of event-type bubbles for the events under one grid cell or column and applies the
 * clicked type to them. Initialize stores the row and column, asks the event grid for the events
 * of each trace, and GetSelectedEvent folds them into one common type plus flags. Those flags
 * decide which bubbles FillBubbleButtons and SelectBubbleButton place on the bar and whether a
 * change is allowed. The row, column and that permission stay in fields, so Initialize must run
 * before a click is handled. A click selects the same cells again in the grid, passes the bubble's
 * tooltip text as the new type, refreshes event information and hides the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Ralsanex.FastReporter.Common.UI.Controls.TrialStateMessageBox;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.OtdrPlug
{
    internal sealed class EventTypeSelector : UserControl
    {
        /// <summary>
        /// Grid row and column from the last Initialize call; BubbleButton_Click reuses them to
        /// select the same cells again before the type is changed.
        /// </summary>
        private int row;
        private int col;
        /// <summary>
        /// Events under the chosen cell or column, grouped by the trace they belong to; the keys
        /// drive the multimode and WDM checks.
        /// </summary>
        private Dictionary<MeasurementTrace, List<Event>> selectedEvents;
        /// <summary>
        /// Bubble currently drawn with its selected images, or null when none is; Select and
        /// ClearSelection keep at most one bubble highlighted.
        /// </summary>
        private BubbleButton selectedButton;
        private readonly MeasurementManagementModel eventManagement = MeasurementManagementModel.CreateInstance();
        /// <summary>
        /// Set by GetSelectedEvent during Initialize and read on each click; false blocks any
        /// change for the current selection.
        /// </summary>
        private bool isEventTypeChangeAllowed;

        public EventTypeSelector()
        {
            // Must come first, because the hooks and tooltips below use button fields that
            // InitializeComponent creates.
            InitializeComponent();
            HookClickEvent();
            SetToolTipTexts();
        }

        private void BubbleButton_Click(object sender, ClickEventArgs e)
        {
            // In trial mode a change is refused when more than one measurement is selected: the
            // activation dialog is shown and the selector hides without changing anything.
            if (ServiceRepository.FeatureController.Mode == Ralsanex.FastReporter.ProductManagement.FeatureController.MODE.TRIAL && ((IMeasurementSelectionService)ServiceRepository.MeasurementWindowServices).SelectedMeasurements.Count > 1)
            {
                new ActivateFeaturesMessageDialog(ServiceRepository.FeatureController.IstrialExpired).ShowMessage();
                Visible = false;
                return;
            }

            if (!isEventTypeChangeAllowed)
            {
                MessageBox.Show((IWin32Window)ServiceRepository.MainFormService, Resource.EventCannotBeChangedMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Visible = false;
                return;
            }

            var senderButton = sender as BubbleButton;
            if (senderButton == null)
                return;
            
            // The clicked bubble becomes selectedButton, whose TooltipText is passed below as the
            // new type name.
            Select(senderButton);

            var eventGrid = Classes.Events.EventGrid.CreateInstance();
            if (row == 1)
            {
                // This is header - click was on a column
                eventGrid.SelectColumn(col);
            }
            else
            {
                // This is a cell - from a measurement
                eventGrid.SelectCell(row, col);
            }

            // The grid selection is rebuilt from row and col before the change, so the events that
            // change are the ones under the cell or column passed to Initialize.
            eventGrid.SetSelectedEvents();
            // The tooltip text set in SetToolTipTexts doubles as the type name passed here, so
            // changing a tooltip resource changes what is applied.
            EventTypeManagement.ChangeEventType(eventManagement.SelectedEvents, selectedButton.TooltipText);
            eventManagement.UpdateEventInformation();

            Visible = false;
        }

        public void Initialize(int rowIndex, int colIndex)
        {
            row = rowIndex;
            col = colIndex;
            // An empty result leaves GetSelectedEvent returning Unknown with change allowed, the
            // Echo bubble offered and no bubble selected.
            selectedEvents = Classes.Events.EventGrid.CreateInstance().GetEvents(row, col);
            bool containsEchoOrPossibleEcho;
            bool containsBidirEvent;
            bool isMergedEvent;
            bool containsEchoOrPossibleEchoForAll;

            var eventType = GetSelectedEvent(containsAnyEchoOrPossibleEcho: out containsEchoOrPossibleEcho,
                                             containsBidirEvent: out containsBidirEvent,
                                             isMergedEvent: out isMergedEvent,
                                             containsEchoOrPossibleEchoForAll: out containsEchoOrPossibleEchoForAll);
            
            // Cleared first so bubbles added by an earlier Initialize or by the designer do not
            // pile up on the bar.
            bubbleBarMainTab.Buttons.Clear();
            FillBubbleButtons(containsEchoOrPossibleEcho, containsBidirEvent, containsEchoOrPossibleEchoForAll);
            SelectBubbleButton(eventType, isMergedEvent);

            // Width changes raise Resize, which stretches the bubble bar to match before it is
            // laid out again.
            SetWidth();

            // The bar must recompute its layout after its button list changed, or the new bubbles
            // are not placed.
            bubbleBar.RecalcLayout();
            bubbleBar.Refresh();
        }

        private void EventTypeSelector_Resize(object sender, EventArgs e)
        {
            bubbleBar.Width = this.Width;
        }
        
        private void HookClickEvent()
        {
            bubbleButtonLaunchLevel.Click += BubbleButton_Click;
            bubbleButtonMergedEvent.Click += BubbleButton_Click;
            bubbleButtonNonReflective.Click += BubbleButton_Click;
            bubbleButtonReflective.Click += BubbleButton_Click;
            bubbleButtonPositive.Click += BubbleButton_Click;
            bubbleButtonEcho.Click += BubbleButton_Click;
            bubbleButtonSplitter.Click += BubbleButton_Click;
            bubbleButtonCoupler.Click += BubbleButton_Click;
            bubbleButtonEndOfAnalysis.Click += BubbleButton_Click;
            bubbleButtonOutOfRange.Click += BubbleButton_Click;
        }

        private void SetToolTipTexts()
        {
            bubbleButtonLaunchLevel.TooltipText = Resource.LaunchLevel;
            bubbleButtonMergedEvent.TooltipText = Resource.Merged;
            bubbleButtonNonReflective.TooltipText = Resource.NonReflectiveFault;
            bubbleButtonReflective.TooltipText = Resource.ReflectiveFault;
            bubbleButtonPositive.TooltipText = Resource.PositiveFault;
            bubbleButtonEcho.TooltipText = Resource.Echo;
            bubbleButtonSplitter.TooltipText = Resource.Splitter;
            bubbleButtonCoupler.TooltipText = Resource.Coupler;
            bubbleButtonEndOfAnalysis.TooltipText = Resource.EndOfAnalysis;
            // The out-of-range bubble carries the continuous-fiber text, matching the
            // ContinuousFiber case in SelectBubbleButton.
            bubbleButtonOutOfRange.TooltipText = Resource.ContinuousFiber;
        }

        private OtdrEnums.EventTypeName GetSelectedEvent(out bool containsAnyEchoOrPossibleEcho, out bool containsBidirEvent, out bool isMergedEvent, out bool containsEchoOrPossibleEchoForAll)
        {
            // Starts true and is only ever cleared, so it stays true only if no physical event
            // lacks the echo or possible-echo flag.
            containsEchoOrPossibleEchoForAll = true;

            var eventType = OtdrEnums.EventTypeName.Unknown;
            var eventTypeHasMultipleDifferences = false;
            isEventTypeChangeAllowed = true; // Only event types which are saved in the otdr file
            containsAnyEchoOrPossibleEcho = false;
            containsBidirEvent = false;
            isMergedEvent = false;

            foreach (var physicalEvent in selectedEvents.SelectMany(kvp => kvp.Value))
            {
                // Checked before the PhysicalEvent cast below, so a bidirectional event still sets
                // this flag even when it is skipped as not physical.
                if (physicalEvent is BidirectionalPhysicalEvent)
                    containsBidirEvent = true;

                var currentEvent = physicalEvent as PhysicalEvent;
                if (currentEvent == null)
                    continue;

                var physicalEventType = OtdrBaseFileProcessing.GetEventName(currentEvent.Status, currentEvent.Type, true);
               
                // Get common type or unknown if event types differs
                if (eventTypeHasMultipleDifferences || (eventType != OtdrEnums.EventTypeName.Unknown && eventType != physicalEventType))
                {
                    eventType = OtdrEnums.EventTypeName.Unknown;
                    eventTypeHasMultipleDifferences = true;
                }
                else
                {
                    eventType = physicalEventType;
                }

                // An event with sub-events is treated as merged; merged events cannot be retyped
                // here.
                if (currentEvent.SubEvents.Count > 0)
                {
                    isMergedEvent = true;
                    isEventTypeChangeAllowed = false;
                }

                // Launch level, end of analysis and continuous fiber events block a change for the
                // whole selection.
                if (physicalEventType == OtdrEnums.EventTypeName.LaunchLevelNonReflective || 
                    physicalEventType == OtdrEnums.EventTypeName.LaunchLevelReflective || 
                    physicalEventType == OtdrEnums.EventTypeName.EndOfAnalysis || 
                    physicalEventType == OtdrEnums.EventTypeName.ContinuousFiber)
                {
                    isEventTypeChangeAllowed = false;
                }

                // Either flag bit alone counts as echo for both outputs.
                if ((currentEvent.Status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho ||
                    (currentEvent.Status & EventStatus.Echo) == EventStatus.Echo)
                {
                    containsAnyEchoOrPossibleEcho = true;
                }
                else
                    containsEchoOrPossibleEchoForAll = false;

                // Stop early once the common type is Unknown, changes are blocked, and echo,
                // non-echo and bidirectional events have been seen. Within the loop these five
                // values are only ever set one way.
                if (eventTypeHasMultipleDifferences && !isEventTypeChangeAllowed && containsAnyEchoOrPossibleEcho && containsBidirEvent && !containsEchoOrPossibleEchoForAll)
                {
                    break;
                }
            }

            return eventType;
        }

        /// <summary>
        /// Fills the bar with all bubbles
        /// </summary>
        private void FillBubbleButtons(bool containsEchoOrPossibleEcho, bool containsBidirEvent, bool containsEchoOrPossibleEchoForAll)
        {
            // These three bubbles are always offered; the rest depend on the flags from
            // GetSelectedEvent.
            bubbleBarMainTab.Buttons.Add(bubbleButtonNonReflective);
            bubbleBarMainTab.Buttons.Add(bubbleButtonReflective);
            bubbleBarMainTab.Buttons.Add(bubbleButtonPositive);

            // Echo is offered only when every physical event is already an echo or possible echo.
            if (containsEchoOrPossibleEchoForAll)
                bubbleBarMainTab.Buttons.Add(bubbleButtonEcho);

            // Coupler needs no echo event and every trace to be a CWDM or DWDM measurement; with
            // no traces All returns true.
            if (!containsEchoOrPossibleEcho && IsAllWdmMeasures())
                bubbleBarMainTab.Buttons.Add(bubbleButtonCoupler);

            // Splitter is hidden when any event is bidirectional or any trace is on multimode
            // fiber.
            if (!containsBidirEvent && !ContainsEventFromMultiMode())
                bubbleBarMainTab.Buttons.Add(bubbleButtonSplitter);
        }

        private bool ContainsEventFromMultiMode()
        {
            return selectedEvents.Keys.Any(trace =>
            {
                // A trace whose reader is not a SinglePulseTrace counts as not multimode.
                var sp = trace.TraceMeasurement.MeasurementReaderObject as SinglePulseTrace;
                return sp != null && PhysicalFiberCharacteristics.IsMultiModeFiber(sp.FirstPhysicalFiberCharacteristics.FiberCode);
            });
        }

        private bool IsAllWdmMeasures()
        {
            return selectedEvents.Keys.All(trace =>
            {
                var extendedMeas = trace.TraceMeasurement as IExtendedMeasurement;
                // A trace that is not an IExtendedMeasurement makes the whole check false.
                if (extendedMeas == null)
                    return false;

                return extendedMeas.IsCwdmMeasure || extendedMeas.IsDwdmMeasure;
            });
        }

        /// <summary>
        /// Selects the bubble which corresponds to event type
        /// </summary>
        private void SelectBubbleButton(OtdrEnums.EventTypeName eventType, bool isMergedEvent)
        {
            // Merged takes precedence over the common type, and its bubble is inserted first
            // because FillBubbleButtons never adds it.
            if (isMergedEvent)
            {
                bubbleBarMainTab.Buttons.Insert(0, bubbleButtonMergedEvent);
                Select(bubbleButtonMergedEvent);
                return;
            }
            switch (eventType)
            {
                case OtdrEnums.EventTypeName.NonReflectiveFault:
                    Select(bubbleButtonNonReflective);
                    break;
                case OtdrEnums.EventTypeName.ReflectiveFault:
                // A possible echo is shown under the reflective bubble.
                case OtdrEnums.EventTypeName.PossibleEcho:
                    Select(bubbleButtonReflective);
                    break;
                case OtdrEnums.EventTypeName.PositiveFault:
                    Select(bubbleButtonPositive);
                    break;
                case OtdrEnums.EventTypeName.Echo:
                    Select(bubbleButtonEcho);
                    break;
                case OtdrEnums.EventTypeName.Splitter:
                    Select(bubbleButtonSplitter);
                    break;
                case OtdrEnums.EventTypeName.Coupler:
                    Select(bubbleButtonCoupler);
                    break;
                case OtdrEnums.EventTypeName.EndOfAnalysis:
                    // End of analysis, out of range and launch level bubbles are only put on the
                    // bar when they match the current type, so they show up only when that type is
                    // already set.
                    bubbleBarMainTab.Buttons.Add(bubbleButtonEndOfAnalysis);
                    Select(bubbleButtonEndOfAnalysis);
                    break;
                case OtdrEnums.EventTypeName.ContinuousFiber:
                    bubbleBarMainTab.Buttons.Add(bubbleButtonOutOfRange);
                    Select(bubbleButtonOutOfRange);
                    break;
                case OtdrEnums.EventTypeName.LaunchLevelReflective:
                case OtdrEnums.EventTypeName.LaunchLevelNonReflective:
                    bubbleBarMainTab.Buttons.Insert(0, bubbleButtonLaunchLevel);
                    Select(bubbleButtonLaunchLevel);
                    break;
                default:
                    // Unknown, including mixed types, leaves no bubble highlighted.
                    ClearSelection();
                    break;
            }
        }

        private void Select(BubbleButton buttonToSelect)
        {
            ClearSelection();
            selectedButton = buttonToSelect;
            // Images are looked up by the button's Name plus a suffix, so each button name needs
            // matching selected and normal image resources.
            selectedButton.Image = (Image)Properties.Resources.ResourceManager.GetObject(selectedButton.Name + ".SelectedImage");
            selectedButton.ImageLarge = (Image)Properties.Resources.ResourceManager.GetObject(selectedButton.Name + ".SelectedImageLarge");
        }

        private void ClearSelection()
        {
            // Nothing to restore when no bubble is highlighted, for example on the first call.
            if (selectedButton == null)
                return;

            selectedButton.Image = (Image)Properties.Resources.ResourceManager.GetObject(selectedButton.Name + ".Image");
            selectedButton.ImageLarge = (Image)Properties.Resources.ResourceManager.GetObject(selectedButton.Name + ".ImageLarge");
            selectedButton = null;
        }

        private void SetWidth()
        {
            // About 16 pixels per bubble, plus one pixel per bubble beyond five, plus 100; for
            // example 6 bubbles give 96 + 1 + 100 = 197, and 5 give 180.
            Width = bubbleBarMainTab.Buttons.Count * 16 + (bubbleBarMainTab.Buttons.Count - 5) + 100; // margins for 5 bubbles
        }

        private IContainer components;
        private BubbleBar bubbleBar;
        private BubbleBarTab bubbleBarMainTab;
        private BubbleButton bubbleButtonNonReflective;
        private BubbleButton bubbleButtonReflective;
        private BubbleButton bubbleButtonPositive;
        private BubbleButton bubbleButtonEcho;
        private BubbleButton bubbleButtonSplitter;
        private BubbleButton bubbleButtonCoupler;
        private BubbleButton bubbleButtonEndOfAnalysis;
        private BubbleButton bubbleButtonOutOfRange;
        private BubbleButton bubbleButtonLaunchLevel;
        private BubbleButton bubbleButtonMergedEvent;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer puts all ten bubbles on the tab, but Initialize clears that list and
        /// rebuilds it for each selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(EventTypeSelector));
            this.bubbleBar = new BubbleBar();
            this.bubbleBarMainTab = new BubbleBarTab(this.components);
            this.bubbleButtonLaunchLevel = new BubbleButton();
            this.bubbleButtonNonReflective = new BubbleButton();
            this.bubbleButtonReflective = new BubbleButton();
            this.bubbleButtonPositive = new BubbleButton();
            this.bubbleButtonEcho = new BubbleButton();
            this.bubbleButtonCoupler = new BubbleButton();
            this.bubbleButtonSplitter = new BubbleButton();
            this.bubbleButtonEndOfAnalysis = new BubbleButton();
            this.bubbleButtonOutOfRange = new BubbleButton();
            this.bubbleButtonMergedEvent = new BubbleButton();
            ((ISupportInitialize)this.bubbleBar).BeginInit();
            this.SuspendLayout();
            // 
            // bubbleBar
            // 
            this.bubbleBar.Alignment = eBubbleButtonAlignment.Bottom;
            this.bubbleBar.AntiAlias = true;
            this.bubbleBar.BackgroundStyle.CornerType = eCornerType.Square;
            this.bubbleBar.ButtonBackAreaStyle.CornerType = eCornerType.Square;
            this.bubbleBar.ButtonBackgroundStretch = false;
            this.bubbleBar.ButtonSpacing = 5;
            this.bubbleBar.ImageSizeLarge = new Size(32, 32);
            this.bubbleBar.ImageSizeNormal = new Size(16, 16);
            this.bubbleBar.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            resources.ApplyResources(this.bubbleBar, "bubbleBar");
            this.bubbleBar.Name = "bubbleBar";
            this.bubbleBar.SelectedTab = this.bubbleBarMainTab;
            this.bubbleBar.Tabs.Add(this.bubbleBarMainTab);
            this.bubbleBar.TabsVisible = false;
            // 
            // bubbleBarMainTab
            // 
            this.bubbleBarMainTab.BackColor = Color.FromArgb(221, 230, 247);
            this.bubbleBarMainTab.BackColor2 = Color.FromArgb(138, 168, 228);
            this.bubbleBarMainTab.Buttons.AddRange(new BubbleButton[] {
                this.bubbleButtonLaunchLevel,
                this.bubbleButtonMergedEvent,
                this.bubbleButtonNonReflective,
                this.bubbleButtonReflective,
                this.bubbleButtonPositive,
                this.bubbleButtonEcho,
                this.bubbleButtonCoupler,
                this.bubbleButtonSplitter,
                this.bubbleButtonEndOfAnalysis,
                this.bubbleButtonOutOfRange});
            this.bubbleBarMainTab.DarkBorderColor = Color.FromArgb(190, 105, 105, 105);
            this.bubbleBarMainTab.LightBorderColor = Color.FromArgb(128, 255, 255, 255);
            this.bubbleBarMainTab.Name = "bubbleBarMainTab";
            this.bubbleBarMainTab.PredefinedColor = eTabItemColor.Blue;
            resources.ApplyResources(this.bubbleBarMainTab, "bubbleBarMainTab");
            this.bubbleBarMainTab.TextColor = Color.Black;
            // 
            // bubbleButtonLaunchLevel
            // 
            this.bubbleButtonLaunchLevel.Image = (Image)resources.GetObject("bubbleButtonLaunchLevel.Image");
            this.bubbleButtonLaunchLevel.ImageLarge = (Image)resources.GetObject("bubbleButtonLaunchLevel.ImageLarge");
            this.bubbleButtonLaunchLevel.Name = "bubbleButtonLaunchLevel";
            // 
            // bubbleButtonNonReflective
            // 
            this.bubbleButtonNonReflective.Image = (Image)resources.GetObject("bubbleButtonNonReflective.Image");
            this.bubbleButtonNonReflective.ImageLarge = (Image)resources.GetObject("bubbleButtonNonReflective.ImageLarge");
            this.bubbleButtonNonReflective.Name = "bubbleButtonNonReflective";
            // 
            // bubbleButtonReflective
            // 
            this.bubbleButtonReflective.Image = (Image)resources.GetObject("bubbleButtonReflective.Image");
            this.bubbleButtonReflective.ImageLarge = (Image)resources.GetObject("bubbleButtonReflective.ImageLarge");
            this.bubbleButtonReflective.Name = "bubbleButtonReflective";
            // 
            // bubbleButtonPositive
            // 
            this.bubbleButtonPositive.Image = (Image)resources.GetObject("bubbleButtonPositive.Image");
            this.bubbleButtonPositive.ImageLarge = (Image)resources.GetObject("bubbleButtonPositive.ImageLarge");
            this.bubbleButtonPositive.Name = "bubbleButtonPositive";
            // 
            // bubbleButtonEcho
            // 
            this.bubbleButtonEcho.Image = (Image)resources.GetObject("bubbleButtonEcho.Image");
            this.bubbleButtonEcho.ImageLarge = (Image)resources.GetObject("bubbleButtonEcho.ImageLarge");
            this.bubbleButtonEcho.Name = "bubbleButtonEcho";
            // 
            // bubbleButtonCoupler
            // 
            this.bubbleButtonCoupler.Image = (Image)resources.GetObject("bubbleButtonCoupler.Image");
            this.bubbleButtonCoupler.ImageLarge = (Image)resources.GetObject("bubbleButtonCoupler.ImageLarge");
            this.bubbleButtonCoupler.Name = "bubbleButtonCoupler";
            // 
            // bubbleButtonSplitter
            // 
            this.bubbleButtonSplitter.Image = (Image)resources.GetObject("bubbleButtonSplitter.Image");
            this.bubbleButtonSplitter.ImageLarge = (Image)resources.GetObject("bubbleButtonSplitter.ImageLarge");
            this.bubbleButtonSplitter.Name = "bubbleButtonSplitter";
            // 
            // bubbleButtonEndOfAnalysis
            // 
            this.bubbleButtonEndOfAnalysis.Image = (Image)resources.GetObject("bubbleButtonEndOfAnalysis.Image");
            this.bubbleButtonEndOfAnalysis.ImageLarge = (Image)resources.GetObject("bubbleButtonEndOfAnalysis.ImageLarge");
            this.bubbleButtonEndOfAnalysis.Name = "bubbleButtonEndOfAnalysis";
            // 
            // bubbleButtonOutOfRange
            // 
            this.bubbleButtonOutOfRange.Image = (Image)resources.GetObject("bubbleButtonOutOfRange.Image");
            this.bubbleButtonOutOfRange.ImageLarge = (Image)resources.GetObject("bubbleButtonOutOfRange.ImageLarge");
            this.bubbleButtonOutOfRange.Name = "bubbleButtonOutOfRange";
            // 
            // bubbleButtonMergedEvent
            // 
            this.bubbleButtonMergedEvent.Image = (Image)resources.GetObject("bubbleButtonMergedEvent.Image");
            this.bubbleButtonMergedEvent.ImageLarge = (Image)resources.GetObject("bubbleButtonMergedEvent.ImageLarge");
            this.bubbleButtonMergedEvent.Name = "bubbleButtonMergedEvent";
            // 
            // EventTypeSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ButtonHighlight;
            this.Controls.Add(this.bubbleBar);
            this.Name = "EventTypeSelector";
            this.Resize += new EventHandler(this.EventTypeSelector_Resize);
            ((ISupportInitialize)this.bubbleBar).EndInit();
            this.ResumeLayout(false);
        }
    }
}
