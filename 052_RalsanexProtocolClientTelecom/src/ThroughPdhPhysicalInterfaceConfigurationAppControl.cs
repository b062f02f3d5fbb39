/*
 * Builds the receive-side physical interface panel of a PDH single-through test. Termination, line
 * coding and framing selections go on the left; receive frequency and offset read-outs go on the
 * right, with multi-column layout turned on. The overridden hooks choose which sub-controls each
 * panel holds for a given mapping and wrap or unwrap those controls in view items. The properties
 * hand the sub-controls' view items to the presenter side. Only mappings that DsnPdhUtil classes
 * as PDH are accepted.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Language = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// This class implements the application control for Pdh port
    /// </summary>
    public class ThroughPdhPhysicalInterfaceConfigurationAppControl
        : PhysicalInterfaceConfigurationAppControl, IThroughPdhPhysicalInterfaceConfigurationControlView
    {
        /// <summary>
        /// The five sub-controls are created once in the constructor and reused for every mapping,
        /// while the panel hooks return them in new lists on each call.
        /// </summary>
        private readonly SelectionGenericInterfaceConfigurationAppControl m_terminationControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl m_selectionLineCodingControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl m_framingControl;
        private readonly FieldDisplayGenericInterfaceConfigurationAppControl m_rxFrequencyControl;
        private readonly FieldDisplayGenericInterfaceConfigurationAppControl m_rxOffsetControl;

        /// <summary>
        /// Constructor
        /// </summary>
        public ThroughPdhPhysicalInterfaceConfigurationAppControl() :
            base(Instrument.FrameworkTypes.TestSetup.Topology.SingleThrough, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
        {
            m_terminationControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_terminationControl.Caption = Language.TerminationCaption;

            m_selectionLineCodingControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_selectionLineCodingControl.Caption = Language.LineCodingCaption;

            m_rxFrequencyControl = new FieldDisplayGenericInterfaceConfigurationAppControl();
            // Frequency and offset captions join the Rx caption and the field caption with one
            // space, in the form "{Rx} {Frequency}".
            m_rxFrequencyControl.Caption = string.Format("{0} {1}", Language.RxCaption, Language.FrequencyCaption);

            m_rxOffsetControl = new FieldDisplayGenericInterfaceConfigurationAppControl();
            m_rxOffsetControl.Caption = string.Format("{0} {1}", Language.RxCaption, Language.OffsetCaption);

            m_framingControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_framingControl.Caption = Language.FramingCaption;

            UseMultiColumn = true;
        }

        /// <summary>
        /// Add controls into the Left panel
        /// </summary>
        /// <param name="mapping">Current Dsn Pdh Mapping</param>
        protected override List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControlsIntoLeftPanel(DsnPdhMapping mapping)
        {
            // A fresh list is built on each call, with termination and line coding first for every
            // mapping.
            var genericControl = new List<GenericInterfaceConfigurationAppControl>();

            genericControl.Add(m_terminationControl);
            genericControl.Add(m_selectionLineCodingControl);

            // Only add the framing when the rx mapping supports framing
            if (DsnPdhMapping.E1 == mapping ||
                DsnPdhMapping.E3 == mapping ||
                DsnPdhMapping.E4 == mapping)
            {
                // For E1, E3 or E4 the left list holds three controls; for any other mapping it
                // holds two and framing is left out.
                genericControl.Add(m_framingControl);
            }

            return genericControl;
        }

        /// <summary>
        /// Add controls into the Right panel
        /// </summary>
        /// <param name="mapping">Current Dsn Pdh Mapping</param>
        protected override List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControlsIntoRightPanel(DsnPdhMapping mapping)
        {
            // The right panel holds the same two read-outs for every mapping, whose value is not
            // used.
            var genericControl = new List<GenericInterfaceConfigurationAppControl>();

            genericControl.Add(m_rxFrequencyControl);
            genericControl.Add(m_rxOffsetControl);

            return genericControl;
        }

        /// <summary>
        /// Wrap the current controls in view items
        /// </summary>
        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory, DsnPdhMapping mapping)
        {
            m_terminationControl.WrapControlsInViewItems(applicationUIFactory);
            m_selectionLineCodingControl.WrapControlsInViewItems(applicationUIFactory);
            // The framing control is wrapped even when the mapping left it out of the left panel,
            // so wrapping and unwrapping cover all five controls alike.
            m_framingControl.WrapControlsInViewItems(applicationUIFactory);

            // right panel
            m_rxFrequencyControl.WrapControlsInViewItems(applicationUIFactory);
            m_rxOffsetControl.WrapControlsInViewItems(applicationUIFactory);
        }

        /// <summary>
        /// Unwrap the current controls in view items
        /// </summary>
        protected sealed override void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
            // Unwraps the same five controls that the wrap hook wraps, whatever the mapping.
            m_terminationControl.UnwrapControlsFromViewItems();
            m_selectionLineCodingControl.UnwrapControlsFromViewItems();
            m_framingControl.UnwrapControlsFromViewItems();
            m_rxFrequencyControl.UnwrapControlsFromViewItems();
            m_rxOffsetControl.UnwrapControlsFromViewItems();
        }

        /// <summary>
        /// Validate the mapping selected as a valid mapping
        /// </summary>
        /// <returns>True if the mapping is Valid, otherwise False</returns>
        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            // Delegates to DsnPdhUtil.IsPdh, so only mappings that helper treats as PDH pass.
            return DsnPdhUtil.IsPdh(mapping);
        }

        /// <summary>
        /// Allows the facility to get hold of the Termination configuration view item.
        /// </summary>
        /// <value>Termination configuration view item.</value>
        public IListViewItem Termination
        {
            get
            {
                return m_terminationControl.ListViewItem;
            }
        }

        public IListViewItem SelectionLineCoding
        {
            get { return m_selectionLineCodingControl.ListViewItem; }
        }

        /// <summary>
        /// Exposed for every mapping, including those where the framing control is not placed in
        /// the left panel.
        /// </summary>
        public IListViewItem Framing
        {
            get { return m_framingControl.ListViewItem; }
        }

        /// <summary>
        /// Frequency and Offset come from the right-panel display controls as text items, not list
        /// items.
        /// </summary>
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
