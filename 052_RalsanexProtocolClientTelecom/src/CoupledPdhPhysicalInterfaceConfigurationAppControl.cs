/*
 * Lays out the PDH side of a coupled physical interface as a single-port, bidirectional control
 * built from four sub-controls: termination, line coding, framing, and an E0 field with text,
 * checkbox and button. The interface properties expose each sub-control's view items so a
 * presenter can bind to them. Which sub-controls go into the panel depends on the mapping.
 * Wrapping and unwrapping always cover all four, and only PDH mappings are accepted.
 */
using System.Collections.Generic;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class CoupledPdhPhysicalInterfaceConfigurationAppControl : PhysicalInterfaceConfigurationAppControl, ICoupledPdhPhysicalInterfaceConfigurationControlView
    {
        private readonly SelectionGenericInterfaceConfigurationAppControl m_terminationControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl m_selectionLineCodingControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl m_framingControl;
        /// <summary>
        /// One composite control that backs three view items: payload text, fractional checkbox and
        /// config button.
        /// </summary>
        private readonly FieldDisplayButtonGenericInterfaceConfigurationAppControl m_e0Control;

        /// <summary>
        /// The base is fixed to a single port with both transmission directions.
        /// </summary>
        public CoupledPdhPhysicalInterfaceConfigurationAppControl()
            : base(Instrument.FrameworkTypes.TestSetup.Topology.SinglePort, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Both)
        {
            m_terminationControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_terminationControl.Caption = LanguageResources.TerminationCaption;

            m_selectionLineCodingControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_selectionLineCodingControl.Caption = LanguageResources.LineCodingCaption;


            m_framingControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_framingControl.Caption = LanguageResources.FramingCaption;


            m_e0Control = new FieldDisplayButtonGenericInterfaceConfigurationAppControl();
            m_e0Control.Caption = LanguageResources.E0Caption;
            // The button caption is the modify-caption format filled in with the E0 caption.
            m_e0Control.ButtonCaption = string.Format(Properties.LanguageResources.ModifyButtonCaption, LanguageResources.E0Caption);
        }

        #region ICoupledPhysicalInterfaceConfigurationControlView Members

        public IListViewItem Termination
        {
            get
            {
                return m_terminationControl.ListViewItem;
            }
        }

        public IListViewItem SelectionLineCoding
        {
            get
            {
                return m_selectionLineCodingControl.ListViewItem;
            }
        }

        public IListViewItem Framing
        {
            get
            {
                return m_framingControl.ListViewItem;

            }
        }

        /// <summary>
        /// ChannelPayloadContent, FractionalStatus and FractionalConfig all come from the same E0
        /// control, so they appear or disappear together.
        /// </summary>
        public ITextViewItem ChannelPayloadContent
        {
            get
            {
                return m_e0Control.TextViewItem;
            }
        }

        public IBooleanViewItem FractionalStatus
        {
            get
            {
                return m_e0Control.CheckBoxTextViewItem;
            }
        }

        public IButtonViewItem FractionalConfig
        {
            get
            {
                return m_e0Control.ButtonViewItem;
            }
        }

        #endregion

        #region PhysicalInterfaceConfigurationControl Methods

        /// <summary>
        /// Builds the panel content per mapping. Termination and line coding are always first. E4,
        /// E3 and E1 add framing, and only E1 also adds E0. For example, E3 yields three controls,
        /// E1 four, and any other mapping two.
        /// </summary>
        protected override List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControlsIntoSinglePanel(DsnPdhMapping mapping)
        {
            List<GenericInterfaceConfigurationAppControl> controls = new List<GenericInterfaceConfigurationAppControl>();
            controls.Add(m_terminationControl);
            controls.Add(m_selectionLineCodingControl);

            switch (mapping)
            {
                case DsnPdhMapping.E4:
                case DsnPdhMapping.E3:
                case DsnPdhMapping.E1:
                    {
                        controls.Add(m_framingControl);
                    }
                    break;
            }

            // Kept separate from the switch so E0 follows framing only for E1.
            if (mapping == DsnPdhMapping.E1)
            {
                controls.Add(m_e0Control);
            }

            return controls;
        }

        /// <summary>
        /// All four sub-controls are wrapped whatever the mapping, including those left out of the
        /// panel, so their view items can always be taken from the properties.
        /// </summary>
        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory, DsnPdhMapping mapping)
        {
            m_terminationControl.WrapControlsInViewItems(applicationUIFactory);
            m_selectionLineCodingControl.WrapControlsInViewItems(applicationUIFactory);
            m_framingControl.WrapControlsInViewItems(applicationUIFactory);
            m_e0Control.WrapControlsInViewItems(applicationUIFactory);
        }

        /// <summary>
        /// Mirrors the wrap step over the same four controls.
        /// </summary>
        protected sealed override void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
            m_terminationControl.UnwrapControlsFromViewItems();
            m_selectionLineCodingControl.UnwrapControlsFromViewItems();
            m_framingControl.UnwrapControlsFromViewItems();
            m_e0Control.UnwrapControlsFromViewItems();
        }

        /// <summary>
        /// Rejects any mapping that DsnPdhUtil does not classify as PDH.
        /// </summary>
        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            return DsnPdhUtil.IsPdh(mapping);
        }

        #endregion
    }
}
