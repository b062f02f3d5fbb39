/*
 * Builds a single-port, both-direction physical interface panel made of four selection controls
 * (termination, LBO, line coding and framing) and an auto-detect button. The base class drives the
 * flow through the overrides: wrapping and unwrapping the sub-controls in view items, supplying
 * them for the single panel, accepting only DSN mappings, and passing width changes down. The
 * public properties expose the sub-controls' view items through
 * INICSUEmulationPhysicalInterfaceConfigurationControlView so that a presenter can bind to them.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// An application control that provides derived controls specific to Telecom which make up the common model
    /// of the physical interface settings.
    /// </summary>
    public class NICSUEmulationPhysicalInterfaceConfigurationAppControl : PhysicalInterfaceConfigurationAppControl, INICSUEmulationPhysicalInterfaceConfigurationControlView
    {
        /// <summary>
        /// All five sub-controls are created once in the constructor and reused across every wrap
        /// and unwrap cycle.
        /// </summary>
        private readonly SelectionGenericInterfaceConfigurationAppControl    m_terminationControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl    m_lboControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl    m_selectionLineCodingControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl    m_framingControl;
        private readonly ButtonGenericInterfaceConfigurationAppControl       m_autoDetectButtonControl;

        /// <summary>
        /// The base is fixed to a single-port topology with transmission in both directions.
        /// Captions come from the shared DsnPdh language resources.
        /// </summary>
        public NICSUEmulationPhysicalInterfaceConfigurationAppControl()
			:base(Instrument.FrameworkTypes.TestSetup.Topology.SinglePort, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Both)
        {
            m_terminationControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_terminationControl.Caption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.TerminationCaption;

            m_lboControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_lboControl.Caption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.LBOCaption;
			
		    m_selectionLineCodingControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_selectionLineCodingControl.Caption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.LineCodingCaption;
			
            m_framingControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_framingControl.Caption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.FramingCaption;
            
            m_autoDetectButtonControl = new ButtonGenericInterfaceConfigurationAppControl();
            m_autoDetectButtonControl.ButtonCaption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.AutoDetect;
        }

        /// <summary>
        /// The mapping is ignored. Every sub-control, including the button, is wrapped with the
        /// same UI factory, which makes its view item available to the properties below.
        /// </summary>
        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(Ralsanex.Protocol.Application.UI.IApplicationUIFactory applicationUIFactory, DsnPdhMapping mapping)
        {
            m_terminationControl.WrapControlsInViewItems(applicationUIFactory);
            m_lboControl.WrapControlsInViewItems(applicationUIFactory);
            m_framingControl.WrapControlsInViewItems(applicationUIFactory);
            m_selectionLineCodingControl.WrapControlsInViewItems(applicationUIFactory);

            m_autoDetectButtonControl.WrapControlsInViewItems(applicationUIFactory);
        }

        /// <summary>
        /// This mirrors the wrap override and unwraps the same five controls; the mapping is again
        /// unused.
        /// </summary>
        protected sealed override void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
            m_terminationControl.UnwrapControlsFromViewItems();
            m_lboControl.UnwrapControlsFromViewItems();
            m_framingControl.UnwrapControlsFromViewItems();
            m_selectionLineCodingControl.UnwrapControlsFromViewItems();

            m_autoDetectButtonControl.UnwrapControlsFromViewItems();
        }

        /// <summary>
        /// The order of the returned list is the order handed to the base for the panel:
        /// termination, LBO, line coding, framing, then auto-detect. This differs from the wrap
        /// order, which puts framing before line coding.
        /// </summary>
        protected override List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControlsIntoSinglePanel(DsnPdhMapping mapping)
        {
            return new List<GenericInterfaceConfigurationAppControl>(new GenericInterfaceConfigurationAppControl[] { m_terminationControl,
                                                                                                                     m_lboControl,
                                                                                                                     m_selectionLineCodingControl, 
                                                                                                                     m_framingControl, 
                                                                                                                     m_autoDetectButtonControl });

        }

        /// <summary>
        /// Only mappings that DsnPdhUtil.IsDsn accepts are valid for this control, so PDH mappings
        /// are rejected.
        /// </summary>
        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            return DsnPdhUtil.IsDsn(mapping);
        }
        /// <summary>
        /// Only the auto-detect button follows the given width; the selection controls are left
        /// unchanged.
        /// </summary>
        protected override void OnAdjustWidth(int width)
        {
            m_autoDetectButtonControl.ButtonWidth = width;
        }

        #region Public properties

        /// <summary>
        /// Each property returns the view item of the wrapped sub-control, so it reflects whatever
        /// that control holds at the moment it is read.
        /// </summary>
        public IListViewItem Termination { get { return m_terminationControl.ListViewItem; } }

        public IListViewItem LBO { get { return m_lboControl.ListViewItem; } }
        
        public IListViewItem SelectionLineCoding { get { return m_selectionLineCodingControl.ListViewItem; } }

        public IListViewItem Framing { get { return m_framingControl.ListViewItem; } }

        public IButtonViewItem AutoDetect { get { return m_autoDetectButtonControl.ButtonViewItem; } }

        #endregion
    }
}
