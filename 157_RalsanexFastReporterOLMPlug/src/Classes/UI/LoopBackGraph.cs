/*
 * Hosts a LinkFiberView in loopback formatting and keeps the selection state that callers read
 * after its events. UpdateLinkView can first rewrite BA measurements to AB. It then builds a
 * target multi-measurement and stamps the loopback and virtual flags on it. Reset refills the view
 * with it, and the selection is rebuilt from the view's MainElement and SelectionZone. The loop
 * count is recomputed last. The view's selection handlers fill either SelectedElements or
 * SectionDetails and null the other, then raise this control's matching event. Because the three
 * display flags are read only inside UpdateLinkView, changing them takes effect at the next
 * update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.DataBindableControlLayer;
using Ralsanex.FastReporter.OLMPlug.Classes.UI.ViewModel.Loopback;
using Ralsanex.FastReporter.OlmPlug.Properties;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.FastReporter.OtdrOlm.Element_And_Section_Table;
using Ralsanex.Olm.UI.LinkView;
using Ralsanex.Olm.UI.LinkView.LinkViewData;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
    public sealed class LoopBackGraph : UserControl
    {
        private IContainer components;

        #region internal properties


        /// <summary>
        /// Created once in the constructor; TargetMultiMeasurement and CurrentSelectedElement read
        /// straight through it, so neither caches anything.
        /// </summary>
        internal LinkFiberView LinkFiberView;

        internal ITargtetMultiMeasurement TargetMultiMeasurement { get { return LinkFiberView.TargetMultiMeasurement; } }

        internal IElement CurrentSelectedElement
        {
            // Null when the view's MainElement is not an IElement.
            get { return LinkFiberView.MainElement as IElement; }
        }

        /// <summary>
        /// Count of measurement pairs whose primary loop status is Loop, recomputed after every
        /// UpdateLinkView call that gets a non-empty list.
        /// </summary>
        internal int LoopToIdentifyCount { get; private set; }

        /// <summary>
        /// Copied into the built measurement's IsLoopbackMeasurement during UpdateLinkView.
        /// </summary>
        internal bool DisplayLoopbackDetails { get; set; }


        /// <summary>
        /// Stamped onto every pair's primary measure details as Virtual during UpdateLinkView.
        /// </summary>
        internal bool DisplayVirtualBidir { get; set; }

        /// <summary>
        /// When true, UpdateLinkView rewrites BA measurements to AB in place, changing the caller's
        /// objects.
        /// </summary>
        internal bool IgnoreBADirection { get; set; }

        /// <summary>
        /// Null after a section selection, SelectSection or Clear, so readers must check for null.
        /// </summary>
        internal List<IElement> SelectedElements { get; private set; }

        /// <summary>
        /// Null after an element selection or an update; set only when a fiber section is picked.
        /// </summary>
        internal SelectedSectionDetails SectionDetails { get; private set; }

        internal LinkViewData.LinkViewData.SelectionZone SelectionZone { get; set; }

        #endregion

        #region LinkView Events
        /// <summary>
        /// Both events are raised with the inner view as sender and empty args; handlers read
        /// SelectedElements, SectionDetails and SelectionZone instead.
        /// </summary>
        internal EventHandler LinkElementSelected;
        internal EventHandler FiberSectionSelected;
        #endregion


        public LoopBackGraph()
        {
            InitializeComponent();

            // The section-length icon setting and distance unit are read once here; later setting
            // changes do not reach an existing control.
            LinkFiberView = new LinkFiberView
            {
                ShowSectionLength = Settings.Default.DisplayViewSectionLengthIcon,
                FiberSectionEnabled = true,
                ShowLinkElementTooltip = true,
                Dock = DockStyle.Fill,
                FocusColorRequired = false,
                DistanceUnit = OLMPlug.ServiceRepository.ApplicationSetting.DistanceUnit
            };

            LinkFiberView.DisplayFormattingType = LinkViewData.LinkViewData.FormattingType.Loopback;
            LinkFiberView.LinkedElementSelected += linkFiberView_LinkedElementSelected;
            LinkFiberView.FiberSectionSelected += linkFiberView_FiberSectionSelected;
            Controls.Add(LinkFiberView);
        }

        private void linkFiberView_FiberSectionSelected(object sender, FiberSectionSelectedEventArgs e)
        {
            // Section and element selections are kept mutually exclusive: one of SectionDetails
            // and SelectedElements is always null after either handler.
            SelectedElements = null;

            List<IElement> previousElements = new List<IElement>();
            List<IElement> currentElements = new List<IElement>();
            // A null single element means the event carries groups of elements, so the lists are
            // copied and the zone is Element; otherwise the one previous/current pair is taken and
            // the zone is Section.
            if (e.CurrentElement == null)
            {
                previousElements.AddRange(e.PreviousElements);
                currentElements.AddRange(e.CurrentElements);
                SelectionZone = LinkViewData.LinkViewData.SelectionZone.Element;
            }
            else
            {
                previousElements.Add(e.PreviousElement);
                currentElements.Add(e.CurrentElement);
                SelectionZone = LinkViewData.LinkViewData.SelectionZone.Section;
            }
            SectionDetails = new SelectedSectionDetails(currentElements, previousElements);
            if (FiberSectionSelected != null)
            {
                FiberSectionSelected(LinkFiberView, EventArgs.Empty);
            }

        }

        private void linkFiberView_LinkedElementSelected(object sender, LinkElementEventArgs e)
        {
            SectionDetails = null;

            SelectedElements = new List<IElement>();
            if (e.Element == null)
            {
                SelectedElements.AddRange(e.Elements);
                SelectionZone = LinkViewData.LinkViewData.SelectionZone.Element;
            }
            else
            {
                SelectedElements.Add(e.Element);
                SelectionZone = LinkViewData.LinkViewData.SelectionZone.Section;
            }

            if (LinkElementSelected != null)
            {
                LinkElementSelected(LinkFiberView, EventArgs.Empty);
            }
        }

        public void UpdateLinkView(List<ContractLayer.IMeasurement> measurements)
        {
            // An empty list leaves the view and every selection property untouched.
            if (measurements.Count <= 0)
            {
                return;
            }

            Refresh();
            
            // Runs before the target is built so that the target is built from the rewritten
            // directions.
            SetABDirectionToMeasurements(measurements);
           
            ITargtetMultiMeasurement tm = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(measurements, OlmProperties.CreateInstance());
            tm.IsLoopbackMeasurement = DisplayLoopbackDetails;
            ((ITargetMeasurement)tm).MeasurementPairs.ForEach(pair =>
                {
                    pair.PrimaryMeasureDetails.Virtual = DisplayVirtualBidir;
                });
            // This overload always opens at measurement 0 and element 0.
            Reset(tm, 0, 0);
            IElement element = LinkFiberView.MainElement as IElement;

            SectionDetails = null;
            SelectedElements = new List<IElement>();
            // In the Element zone the selection is every node value of the main element's cable
            // details; a node that is not an IElement is added as a null entry. In any other zone
            // the main element itself is added, even when it is null.
            if (LinkFiberView.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Element)
            {
                if (element != null)
                {
                    foreach (IBaseElement se in element.CableElementDetails.Node.Value)
                    {
                        SelectedElements.Add(se as IElement);
                    }
                }
            }
            else
            {
                SelectedElements.Add(element);
            }
            FindLoopToIdentifyCount();
            SelectionZone = LinkFiberView.SelectionZone;
        }

        /// <summary>
        /// Same steps as the other overload, but the given indices are passed to the view so it
        /// opens on that measurement and element.
        /// </summary>
        public void UpdateLinkView(List<ContractLayer.IMeasurement> measurements, int measureIndex, int selectedElementIndex)
        {
            if (measurements.Count > 0)
            {
                Refresh();
                
                SetABDirectionToMeasurements(measurements);

                ITargtetMultiMeasurement tm = TargetMeasurementUtility.GetLinkViewTargetMultiMeasurement(measurements, OlmProperties.CreateInstance());
                tm.IsLoopbackMeasurement = DisplayLoopbackDetails;
                ((ITargetMeasurement)tm).MeasurementPairs.ForEach(pair =>
                {
                    pair.PrimaryMeasureDetails.Virtual = DisplayVirtualBidir;
                });
                Reset(tm, measureIndex, selectedElementIndex);
                IElement element = LinkFiberView.MainElement as IElement;
                SectionDetails = null;
                SelectedElements = new List<IElement>();
                if (LinkFiberView.SelectionZone == LinkViewData.LinkViewData.SelectionZone.Element)
                {
                    if (element != null)
                    {
                        foreach (IBaseElement se in element.CableElementDetails.Node.Value)
                        {
                            SelectedElements.Add(se as IElement);
                        }
                    }
                }
                else
                {
                    SelectedElements.Add(element);
                }
                SelectionZone = LinkFiberView.SelectionZone;
                FindLoopToIdentifyCount();
            }
        }

        /// <summary>
        /// A null target is skipped, so the view keeps whatever it showed before.
        /// </summary>
        private void Reset(ITargtetMultiMeasurement tm, int measureIndex, int selectedElementIndex)
        {
            if (tm != null)
            {
                // Any failure while filling the view is passed on to the caller, which then does
                // not go on to read MainElement.
                try
                {
                    LinkFiberView.Clear();
                    LinkFiberView.SetElements(tm, measureIndex, selectedElementIndex, true);
                }
                catch (Win32Exception)
                {
                    throw;
                }
                catch (Exception)
                {
                    throw;
                }

            }
        }

        private void FindLoopToIdentifyCount()
        {
            // Counts on the view's current target, the one just set by Reset; for example, three
            // pairs of which two have loop status Loop give 2.
            LoopToIdentifyCount = LinkFiberView.TargetMultiMeasurement.MeasurementPairs.Count(m => m.PrimaryMeasureDetails.LoopStatus == LinkViewData.LinkViewData.Status.Loop);
        }

        internal void Clear()
        {
            if (LinkFiberView != null)
            {
                LinkFiberView.Clear();
            }

            if (SectionDetails != null)
            {
                // The lists are nulled on the existing details object rather than replacing it, so
                // code still holding that object sees them cleared.
                SectionDetails.PreviousElements = null;
                SectionDetails.CurrentElements = null;
            }

            SelectedElements = null;
        }

        private void SetABDirectionToMeasurements(List<ContractLayer.IMeasurement> measurements)
        {
            // Only BA measurements change; when the reader object is an OlmMeasurement, its fiber
            // LocationsDirection is also set to AToB so both descriptions agree.
            if (IgnoreBADirection)
            {
                foreach (ContractLayer.IMeasurement measurement in measurements)
                {
                    if (measurement.Direction == ContractLayer.Enums.MeasurementDirection.BA)
                    {
                        measurement.Direction = ContractLayer.Enums.MeasurementDirection.AB;
                        Ralsanex.Olm.OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as Ralsanex.Olm.OlmMeasurement;
                        if (olmMeasurement != null)
                        {
                            olmMeasurement.FiberInformation.LocationsDirection = Ralsanex.Kernos.Optical.LocationsDirection.AToB;
                        }
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "0")]
        internal void SelectSection(int measureIndex, int selectedEventIndex)
        {
            // SelectedElements is cleared but SectionDetails is left as it was.
            LinkFiberView.SelectSection(measureIndex, selectedEventIndex);
            SelectedElements = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Runs after the base dispose, so it still calls Clear on the inner view.
            Clear();
        }

        /// <summary>
        /// Only creates the component container and sets font-based auto scaling; the view itself
        /// is added in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
