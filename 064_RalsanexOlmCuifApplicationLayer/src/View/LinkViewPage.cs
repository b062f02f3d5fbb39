/*
 * Shows a link view control inside a navigable zone as an application page, and passes data and
 * commands between that control and a link view presenter. The presenter pushes in the distance
 * unit, measurement data, splitter ratio and element type strings through the interface methods.
 * The page creates the LinkView on the first SetLinkViewData call and configures it then. It sends
 * element selections back to the presenter and turns sound events into calls on the sound
 * notification service. Focus arriving on the zone, and any key pressed on the page, is handed on
 * to the LinkView. OnCreateView attaches the zone activation manager that left clicks on the link
 * view use to activate the zone.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using SupportedPlatform = Ralsanex.Olm.Cuif.ApplicationLayer.SupportedUIPlatform;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    public partial class LinkViewPage : Ralsanex.Kernos.UI.Framework.Page, IMvpViewLinkView
    {
        /// <summary>
        /// Set through MvpPresenter and used by the selection and element-change methods; it stays
        /// null if the assigned presenter is not an IMvpPresenterLinkView.
        /// </summary>
        private IMvpPresenterLinkView presenter;
        /// <summary>
        /// Null until the first SetLinkViewData call creates it. The focus, click and clear paths
        /// check for null first, while ChangeSelectedElement and ChangeElement use it directly.
        /// </summary>
        public LinkView linkView;
        /// <summary>
        /// Holds the last ratio parsed by ChangeSplitterRatio, or 0 when the text was not an
        /// integer. It is passed with every element type change in ChangeElement.
        /// </summary>
        private int currentSplitterRatio;
        /// <summary>
        /// Stored so that a LinkView created after SetDistanceUnit was called still receives the
        /// unit in setLinkView.
        /// </summary>
        private Ralsanex.Kernos.Unit distanceUnit;

        public LinkViewPage()
        {
            InitializeComponent();
            navigableZone.Dock = DockStyle.Fill;
 
                // Focus landing on the zone itself is passed down to the LinkView child by
                // navigableZone_GotFocus.
                navigableZone.GotFocus += new EventHandler(navigableZone_GotFocus);
    
            this.KeyDown += new KeyEventHandler(LinkViewPage_KeyDown);
        }

       
        /// <summary>
        /// Any key on the page moves focus back to the link view, once it has been created.
        /// </summary>
        private void LinkViewPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.linkView != null)
            {
                this.linkView.SetFocus();
            }
        }

        private void LinkViewPage_Load(object sender, EventArgs e)
		{
		}

        private void navigableZone_Enter(object sender, EventArgs e)
        {
            NavigableZone zone = sender as NavigableZone;
            if (zone != null && zone.Controls.Count > 0)
            {
                foreach (Control control in zone.Controls)
                {
                    if (control as LinkView != null)
                    {
                        ActiveControl = control;
                        (control as LinkView).SetFocus();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first LinkView among the zone's children, makes it the page's ActiveControl
        /// and gives it focus. Before SetLinkViewData has added the LinkView, the zone has no
        /// children and nothing happens.
        /// </summary>
        private void navigableZone_GotFocus(object sender, EventArgs e)
        {
            NavigableZone zone = sender as NavigableZone;
            if (zone != null && zone.Controls.Count > 0)
            {
                foreach (Control control in zone.Controls)
                {
                    if (control as LinkView != null)
                    {
                        ActiveControl = control;
                        (control as LinkView).SetFocus();
                        break;
                    }
                }
            }
        }

        #region LinkView 

        /// <summary>
        /// Only the first entry of e.Elements is forwarded to the presenter as the selected
        /// element.
        /// </summary>
        private void linkView_LinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            FastReporter.LinkViewData.Interfaces.IElement linkViewElement = e.Elements[0];
            this.presenter.SelectLinkElement(linkViewElement);
        }

        /// <summary>
        /// Configures a newly created LinkView. It runs once per instance, right after construction
        /// in SetLinkViewData, so the event handlers below are attached only once.
        /// </summary>
        private void setLinkView()
        {
            this.linkView.Location = new System.Drawing.Point(6, 4);
            
            // The FTB1 platform gets a 660-pixel-wide view and every other platform gets 495
            // pixels; the height is 215 in both cases.
            if (this.WorkContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.ApplicationInfoServices>().CurrentSupportedPlatform == SupportedPlatform.FTB1)
            {
                this.linkView.Size = new System.Drawing.Size(660, 215);
            }
            else
            {
                this.linkView.Size = new System.Drawing.Size(495, 215);
            }
            linkView.DistanceUnit = this.distanceUnit;
            linkView.PowerMeterResultVisible = true;
            linkView.LinkedElementSelected += new EventHandler<LinkElementEventArgs>(linkView_LinkedElementSelected);

            this.linkView.LinkViewSoundRaised += new LinkViewSoundHandler(linkView_LinkViewSoundRaised);
            
            // Adding the LinkView to the zone is what lets navigableZone_GotFocus find it and
            // forward focus.
            this.navigableZone.Controls.Add(this.linkView);
            linkView.FiberSectionEnabled = false;
            linkView.ElementSelectionPixelRangeOverView = 8;
            linkView.FocusColor = System.Drawing.Color.FromArgb(163, 187, 210);
            linkView.FocusBoarderThickness = 3;
            linkView.TabStop = false;
            
            linkView.EnableSoundFunctionalities = true;
            linkView.LeftMouseClick += new LinkViewMouseClick(linkView_LeftMouseClick);
        }

        /// <summary>
        /// A left click inside the link view makes its navigable zone the active zone through the
        /// manager attached in OnCreateView.
        /// </summary>
        private void linkView_LeftMouseClick()
        {
            if (this.linkView != null)
            {
                navigableZone.ZoneActivationManager.ActivateZone(navigableZone);
            }
        }


        /// <summary>
        /// Maps the link view's sound modes to calls on the ISoundNotification service taken from
        /// the work context. Any mode not listed plays no sound.
        /// </summary>
        private void linkView_LinkViewSoundRaised(SoundEventArgs e)
        {
            SoundMode soundMode = e.SoundMode;
            ISoundNotification soundNotification = this.WorkContext.Services.GetService<ISoundNotification>();

            switch (soundMode)
            {
                case SoundMode.Diagnostic:
                    soundNotification.PlayDiagnosticMessageFound();
                    break;
                case SoundMode.Fail:
                    soundNotification.PlayGlobalStatusFail();
                    break;
                // LINK_GLOBAL_OHTERS and LINK_GLOBAL_PASS both play the end-of-link-view sound.
                case SoundMode.LINK_GLOBAL_OHTERS:
                case SoundMode.LINK_GLOBAL_PASS:
                    soundNotification.PlayEndOfLinkView();
                    break;
            }
        }

        #endregion

        #region IMVCViewLinkView members

        public Ralsanex.Olm.Cuif.MvpBase.IMvpPresenter MvpPresenter
        {
            set
            {
                presenter = value as Ralsanex.Olm.Cuif.ApplicationLayer.Presenter.IMvpPresenterLinkView;
            }
            get
            {
                return presenter;
            }
        }


        public Control Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// The unit is both stored and applied immediately when the LinkView exists, so calling
        /// this before or after SetLinkViewData gives the same result.
        /// </summary>
        public void SetDistanceUnit(VariableDataElement<Ralsanex.Kernos.Unit> distanceUnit)
        {
            this.distanceUnit = distanceUnit.Value;
            if (this.linkView != null)
            {
                this.linkView.DistanceUnit = this.distanceUnit;
            }
        }

        /// <summary>
        /// Creates the LinkView on first use, loads the measurement into it, and then may select an
        /// element through the presenter. In acquisition trace mode,
        /// LinkElementSelectedDuringAcquisition decides whether a selection is made.
        /// </summary>
        public void SetLinkViewData(VariableDataElement<OlmMeasurementDataBuilder> targetMeasurement)
        {
            if (this.linkView == null)
            {
                this.linkView = new LinkView();
                this.setLinkView();
            }
            // Turned back on on every call because ClearLinkView hides both panels.
            this.linkView.PowerMeterResultVisible = true;
            this.linkView.LinkDetailsViewVisible = true;
			IInstrumentManager instrumentManager = this.WorkContext.Services.GetService<IInstrumentManager>();
            if (WorkContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().TraceMode == Ralsanex.Olm.Cuif.ApplicationLayer.Model.ETraceMode.EAcquisitionModeTrace)
            {
                // While an acquisition is running, the flag is cleared before the elements are set
                // once acquisition has started. It is set again after they are set if the user
                // stopped the acquisition or it completed.
                if (instrumentManager.IsAcquisitionInProgress)
                {
                    if (instrumentManager.IsAcquisitionStarted)
                    {
                        this.linkView.LinkElementSelectedDuringAcquisition = false;
                    }
                    this.linkView.SetElements(TargetMode.Acquisition, targetMeasurement.Value, instrumentManager.IsAcquisitionCompleted);
                    if (instrumentManager.IsAcquisitionStoppedByUser || instrumentManager.IsAcquisitionCompleted)
                    {
                        this.linkView.LinkElementSelectedDuringAcquisition = true;
                    }
                }
                else
                {
                    this.linkView.SetElements(TargetMode.Acquisition, targetMeasurement.Value, instrumentManager.IsAcquisitionCompleted);
                }
            }
            else
            {
                // Outside acquisition trace mode, elements are loaded in THRESH_EDIT mode without
                // the completion flag.
                this.linkView.SetElements(TargetMode.THRESH_EDIT, targetMeasurement.Value);
            }

            // For example, when an acquisition in progress is completed, the flag is set true
            // above, an element is selected here, and the flag is then reset to false. A later
            // call for the same completed acquisition leaves the flag false and selects nothing.
            // In THRESH_EDIT mode an element is selected on every call.
            if (WorkContext.Services.GetService<Ralsanex.Olm.Cuif.ApplicationLayer.Model.MeasureModel>().TraceMode == Ralsanex.Olm.Cuif.ApplicationLayer.Model.ETraceMode.EAcquisitionModeTrace)
			{
				if(linkView.LinkElementSelectedDuringAcquisition)
				{
					getSelectedElement(targetMeasurement);
				}
				if(instrumentManager.IsAcquisitionCompleted)
				{
					linkView.LinkElementSelectedDuringAcquisition = false;
				}
			}
			else
			{
				getSelectedElement(targetMeasurement);
			}
        }

        /// <summary>
        /// Reselects the element at the link view's last selected index, or falls back to the list
        /// head when that index is past the end. For example, with 3 linked entries and index 5,
        /// the head's first element is chosen. When the list has no head, nothing is sent to the
        /// presenter and null is returned.
        /// </summary>
        private FastReporter.LinkViewData.Interfaces.IElement getSelectedElement(VariableDataElement<OlmMeasurementDataBuilder> targetMeasurement)
        {
			FastReporter.LinkViewData.Interfaces.IElement selectedElement = null;
            if (linkView.LastLinkElementSelected < targetMeasurement.Value.LinkViewSpecific.ElementsLinkedList.Count)
            {
				// Each linked-list entry holds a collection, and only its first item is used as
				// the element.
				selectedElement = (FastReporter.LinkViewData.Interfaces.IElement)targetMeasurement.Value.LinkViewSpecific.ElementsLinkedList[linkView.LastLinkElementSelected].Value[0];
                this.presenter.SelectLinkElement(selectedElement);
            }
            else if (targetMeasurement.Value.LinkViewSpecific.ElementsLinkedList.Head != null)
            {
				selectedElement = (FastReporter.LinkViewData.Interfaces.IElement)targetMeasurement.Value.LinkViewSpecific.ElementsLinkedList.Head.Value[0];
                this.presenter.SelectLinkElement(selectedElement);
            }
			return selectedElement;
		}

        /// <summary>
        /// Hides the power meter and details panels and empties the view. It does nothing before
        /// the LinkView has been created.
        /// </summary>
        public void ClearLinkView()
        {
            if (this.linkView != null)
            {
                this.linkView.PowerMeterResultVisible = false;
                this.linkView.LinkDetailsViewVisible = false;
                this.linkView.Clear();
            }
        }

        /// <summary>
        /// Gives the zone priority 2 and connects it to the primary workspace's zone activation
        /// manager, which linkView_LeftMouseClick relies on.
        /// </summary>
        public override void OnCreateView(ViewID ID, object tag)
        {
            base.OnCreateView(ID, tag);
            navigableZone.ZonePriority = 2;
            navigableZone.ZoneActivationManager = this.WorkContext.Services.GetService<IPrimaryApplicationWorkspaceService>().ZoneActivationManager;
		}

        /// <summary>
        /// Asterisks are stripped from both ends before parsing. For example, "*32*" gives 32, and
        /// "32a" or an empty string gives 0.
        /// </summary>
        public void ChangeSplitterRatio(VariableDataElement<string> splitterRatio)
        {
            int ratio;

            if (int.TryParse(splitterRatio.Value.Trim(new char[] { '*' }), out ratio))
            {
                currentSplitterRatio = ratio;
            }
            else
            {
                currentSplitterRatio = 0;
            }
        }

        /// <summary>
        /// Assumes SetLinkViewData has already created the LinkView.
        /// </summary>
        public void ChangeSelectedElement(VariableDataElement<bool> preserveLastSelected)
        {
            this.linkView.RequiredlastLinkElementSelected = preserveLastSelected.Value;
        }

        /// <summary>
        /// Strips asterisks, then compares the text with the resource strings for each element
        /// type; text that matches none of them leaves the type as Unknown.
        /// </summary>
        public void ChangeElement(VariableDataElement<string> element)
        {
            LinkElementType type = LinkElementType.Unknown;
            string ELEMENT = element.Value.Trim(new char[] { '*' });
            if (ELEMENT == Properties.Resources.SC_OUT_OF_RANGE)
            {
                type = LinkElementType.OutOfRange;
            }
            else if (ELEMENT == Properties.Resources.SC_UNKNOWN)
            {
                // 208 offers an unknown element as an undefined candidate; its Unknown entries are groups the list leaves out.
                type = LinkElementType.UndefinedCandidate;
            }
            else if (ELEMENT == Properties.Resources.SC_CONNECTOR)
            {
                type = LinkElementType.Connector;
            }
            else if (ELEMENT == Properties.Resources.SC_SPLICE)
            {
                type = LinkElementType.Splice;
            }
            else if (ELEMENT == Properties.Resources.SC_SPLITTER)
            {
                type = LinkElementType.Splitter;
            }
            else if (ELEMENT == Properties.Resources.SC_MACROBEND)
            {
                type = LinkElementType.Macrobend;
            }

            // When the element data is in the ERROR state, the type change is skipped, but the
            // presenter's current element is still redrawn in the link view.
            if (element.DataState != EDataElementState.ERROR)
            {
                this.presenter.ChangeElementType(this.presenter.GetCurrentSelectedElement(), type, currentSplitterRatio);
            }
            this.linkView.RefreshLinkElement(this.presenter.GetCurrentSelectedElement());
        }

        /// <summary>
        /// Converts an Olm.LinkElementType to a LinkViewData.ElementTypes
        /// </summary>
        /// <param name="linkElementType"></param>
        /// <returns></returns>
        static private ElementType getElementType(LinkElementType linkElementType)
        {
            ElementType currentElementType = ElementType.Unknown;
            switch (linkElementType)
            {
                case LinkElementType.Connector:
                    currentElementType = ElementType.Connector;
                    break;
                case LinkElementType.Macrobend:
                    currentElementType = ElementType.Macrobend;
                    break;
                case LinkElementType.OutOfRange:
                    currentElementType = ElementType.OutOfRange;
                    break;
                case LinkElementType.Splice:
                    currentElementType = ElementType.Splice;
                    break;
                case LinkElementType.Splitter:
                    currentElementType = ElementType.Splitter;
                    break;
                case LinkElementType.Unknown:
                    currentElementType = ElementType.Unknown;
                    break;
            }


            return currentElementType;
        }

        /// <summary>
        /// Writes the flag onto the original link element behind the presenter's currently selected
        /// element.
        /// </summary>
        public void ChangeElementStatus(VariableDataElement<bool> elementChanged)
        {
            presenter.GetCurrentSelectedElement().OriginalLinkElement.Changed = elementChanged.Value;
        }

        #endregion
    }
}
