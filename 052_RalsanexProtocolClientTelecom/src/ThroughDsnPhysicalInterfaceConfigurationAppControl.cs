/*
 * Builds the receive-side panel for a single-through DSn physical interface and exposes its view
 * items to a presenter. The constructor creates six sub-controls once and captions them.
 * Termination, LBO and line coding go in the left panel, and Rx frequency, Rx offset and framing
 * go in the right. The wrap and unwrap overrides bind and release all six together against a UI
 * factory. Read-only properties hand the inner list and text view items to whatever drives this
 * view through IThroughDsnPhysicalInterfaceConfigurationControlView.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class ThroughDsnPhysicalInterfaceConfigurationAppControl
        : PhysicalInterfaceConfigurationAppControl,
        IThroughDsnPhysicalInterfaceConfigurationControlView
    {
        private readonly SelectionGenericInterfaceConfigurationAppControl
            m_terminationControl;

        private readonly SelectionGenericInterfaceConfigurationAppControl
            m_lboControl;

        private readonly SelectionGenericInterfaceConfigurationAppControl
            m_selectionLineCodingControl;

        private readonly FieldDisplayGenericInterfaceConfigurationAppControl
            m_rxFrequencyControl;

        private readonly FieldDisplayGenericInterfaceConfigurationAppControl
            m_rxOffsetControl;

        private readonly SelectionGenericInterfaceConfigurationAppControl
            m_framingControl;


        /// <summary>
        /// Passes Topology.SingleThrough and TransmissionDirection.Rx to the base. All six
        /// sub-controls are created only here, so the panel lists, wrap calls and properties always
        /// refer to the same instances.
        /// </summary>
        public ThroughDsnPhysicalInterfaceConfigurationAppControl()
            :
            base(Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough, TransmissionDirection.Rx)
        {
            m_terminationControl
                = new SelectionGenericInterfaceConfigurationAppControl();
            m_terminationControl.Caption
                = LanguageResources.TerminationCaption;

            m_lboControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_lboControl.Caption = LanguageResources.LBOCaption;

            m_selectionLineCodingControl
                = new SelectionGenericInterfaceConfigurationAppControl();
            m_selectionLineCodingControl.Caption
                = LanguageResources.LineCodingCaption;


            m_rxFrequencyControl
                = new FieldDisplayGenericInterfaceConfigurationAppControl();
            // The caption joins two resource strings with one space, so resources reading "Rx" and
            // "Frequency" would give "Rx Frequency"; the offset caption below is built the same
            // way.
            m_rxFrequencyControl.Caption
                = string.Format("{0} {1}",
                LanguageResources.RxCaption,
                LanguageResources.FrequencyCaption);

            m_rxOffsetControl
                = new FieldDisplayGenericInterfaceConfigurationAppControl();
            m_rxOffsetControl.Caption
                = string.Format("{0} {1}",
                LanguageResources.RxCaption,
                LanguageResources.OffsetCaption);

            m_framingControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_framingControl.Caption = LanguageResources.FramingCaption;

            // Turns on the base's multi-column layout, in line with the separate left and right
            // panel lists supplied below.
            UseMultiColumn = true;
        }

        /// <summary>
        /// Returns a new list on each call, in display order termination, LBO, line coding; the
        /// mapping argument is not used, so every DSn mapping gets the same left panel.
        /// </summary>
        protected override List<GenericInterfaceConfigurationAppControl>
            OnPhysicalInterfaceAddSubControlsIntoLeftPanel
            (DsnPdhMapping mapping)
        {
            return new List<GenericInterfaceConfigurationAppControl>
            {
                m_terminationControl,
                m_lboControl,
                m_selectionLineCodingControl
            };
        }

        /// <summary>
        /// Right panel in display order Rx frequency, Rx offset, framing; one framing control
        /// serves every mapping, and the presenter decides which framing values it lists.
        /// </summary>
        protected override List<GenericInterfaceConfigurationAppControl>
            OnPhysicalInterfaceAddSubControlsIntoRightPanel
            (DsnPdhMapping mapping)
        {
            return new List<GenericInterfaceConfigurationAppControl>
            {
                m_rxFrequencyControl,
                m_rxOffsetControl,
                m_framingControl
            };
        }


        /// <summary>
        /// Sealed so subclasses cannot skip any of the six sub-controls; each one is wrapped with
        /// the same factory, and the mapping is not consulted.
        /// </summary>
        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems
            (IApplicationUIFactory applicationUIFactory,
            DsnPdhMapping mapping)
        {
            m_terminationControl.WrapControlsInViewItems(applicationUIFactory);
            m_lboControl.WrapControlsInViewItems(applicationUIFactory);
            m_selectionLineCodingControl.WrapControlsInViewItems(applicationUIFactory);

            m_rxFrequencyControl.WrapControlsInViewItems(applicationUIFactory);
            m_rxOffsetControl.WrapControlsInViewItems(applicationUIFactory);
            m_framingControl.WrapControlsInViewItems(applicationUIFactory);
        }


        /// <summary>
        /// Mirrors the wrap override for the same six sub-controls, so anything added there must be
        /// released here too.
        /// </summary>
        protected sealed override void OnPhysicalInterfaceUnwrapControlsFromViewItems
            (DsnPdhMapping mapping)
        {
            m_terminationControl.UnwrapControlsFromViewItems();
            m_lboControl.UnwrapControlsFromViewItems();
            m_selectionLineCodingControl.UnwrapControlsFromViewItems();

            m_rxFrequencyControl.UnwrapControlsFromViewItems();
            m_rxOffsetControl.UnwrapControlsFromViewItems();
            m_framingControl.UnwrapControlsFromViewItems();
        }


        /// <summary>
        /// Accepts a mapping only when DsnPdhUtil.IsDsn says it is a DSn mapping.
        /// </summary>
        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            return DsnPdhUtil.IsDsn(mapping);
        }


        /// <summary>
        /// Each property returns the item of a sub-control built in the constructor: list items for
        /// the three selections and framing, text items for frequency and offset.
        /// </summary>
        public IListViewItem Termination
        {
            get { return m_terminationControl.ListViewItem; }
        }

        public IListViewItem LBO
        {
            get { return m_lboControl.ListViewItem; }
        }

        public IListViewItem SelectionLineCoding
        {
            get { return m_selectionLineCodingControl.ListViewItem; }
        }

        public IListViewItem Framing
        {
            get { return m_framingControl.ListViewItem; }
        }

        public ITextViewItem Frequency
        {
            get { return m_rxFrequencyControl.TextViewItem; }
        }

        public ITextViewItem Offset
        {
            get { return m_rxOffsetControl.TextViewItem; }
        }
    }
}
