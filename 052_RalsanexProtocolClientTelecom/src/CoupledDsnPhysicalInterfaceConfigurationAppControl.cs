/*
 * Builds the coupled DS-n physical interface panel from five sub-controls created once in the
 * constructor: termination, LBO, line coding, framing, and a DS0 field-with-button control. The
 * base class calls the panel-list overrides with the stored mapping, and ValidateMapping decides
 * both whether that mapping is accepted and whether the layout is multi-column. Wrapping and
 * unwrapping handle all five controls whatever the mapping, while the DS0 control is placed into
 * panels only for Ds1. The view properties hand out the sub-controls' view items directly.
 */
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;


namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Coupled DS-n panel with termination, LBO, line coding and framing, plus a DS0 channel
    /// payload control shown only for the Ds1 mapping.
    /// </summary>
    public class CoupledDsnPhysicalInterfaceConfigurationAppControl : PhysicalInterfaceConfigurationAppControl, ICoupledDsnPhysicalInterfaceConfigurationControlView
    {
        /// <summary>
        /// The five sub-controls are created once and reused: each panel method builds a new list
        /// but fills it with these same instances, so state held by a control survives a change of
        /// mapping.
        /// </summary>
        private readonly SelectionGenericInterfaceConfigurationAppControl m_terminationControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl m_lboControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl m_selectionLineCodingControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl m_framingControl;
        private readonly FieldDisplayButtonGenericInterfaceConfigurationAppControl m_ds0Control;

        public CoupledDsnPhysicalInterfaceConfigurationAppControl()
            : base(Instrument.FrameworkTypes.TestSetup.Topology.SinglePort, Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Both)
        {
            m_terminationControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_terminationControl.Caption = LanguageResources.TerminationCaption;

            m_lboControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_lboControl.Caption = LanguageResources.LBOCaption;

            m_selectionLineCodingControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_selectionLineCodingControl.Caption = LanguageResources.LineCodingCaption;

            m_framingControl = new SelectionGenericInterfaceConfigurationAppControl();
            m_framingControl.Caption = LanguageResources.FramingCaption;

            m_ds0Control = new FieldDisplayButtonGenericInterfaceConfigurationAppControl();
            m_ds0Control.Caption = LanguageResources.Ds0Caption;
            // The button caption is built by formatting
            // Properties.LanguageResources.ModifyButtonCaption with the DS0 caption as its
            // argument, and nothing below changes it.
            m_ds0Control.ButtonCaption = string.Format(Properties.LanguageResources.ModifyButtonCaption, LanguageResources.Ds0Caption);
        }

        protected override List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControlsIntoSinglePanel(DsnPdhMapping mapping)
        {
            // Single-column order is termination, LBO, line coding, framing, then DS0 when the
            // mapping is Ds1, which gives four or five entries.
            List<GenericInterfaceConfigurationAppControl> list = new List<GenericInterfaceConfigurationAppControl>();

            list.Add(m_terminationControl);
            list.Add(m_lboControl);
            list.Add(m_selectionLineCodingControl);
            list.Add(m_framingControl);

            // The DS0 control is only listed for Ds1, which is the mapping for which
            // ValidateMapping switches to multi-column.
            if (mapping == DsnPdhMapping.Ds1)
            {
                list.Add(m_ds0Control);
            }

            return list;
        }

        protected override List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControlsIntoLeftPanel(DsnPdhMapping mapping)
        {
            // In the two-column layout the left column holds termination, LBO and line coding, and
            // framing moves to the right column.
            List<GenericInterfaceConfigurationAppControl> list = new List<GenericInterfaceConfigurationAppControl>();

            list.Add(m_terminationControl);
            list.Add(m_lboControl);
            list.Add(m_selectionLineCodingControl);

            // The DS0 control is also added in the right panel below; for Ds1 the same
            // instance ends up in both column lists.
            if (mapping == DsnPdhMapping.Ds1)
            {
                list.Add(m_ds0Control);
            }

            return list;
        }

        protected override List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControlsIntoRightPanel(DsnPdhMapping mapping)
        {
            List<GenericInterfaceConfigurationAppControl> list = new List<GenericInterfaceConfigurationAppControl>();

            list.Add(m_framingControl);

            // For Ds1 the right column lists framing then DS0, two entries; for any other mapping
            // it lists framing alone.
            if (mapping == DsnPdhMapping.Ds1)
            {
                list.Add(m_ds0Control);
            }

            return list;
        }

        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory, DsnPdhMapping mapping)
        {
            // The mapping argument is not consulted: all five controls, DS0 included, are wrapped
            // even when DS0 is absent from every panel list. The order here differs from the panel
            // order, with framing coming before line coding.
            m_terminationControl.WrapControlsInViewItems(applicationUIFactory);
            m_lboControl.WrapControlsInViewItems(applicationUIFactory);
            m_framingControl.WrapControlsInViewItems(applicationUIFactory);
            m_selectionLineCodingControl.WrapControlsInViewItems(applicationUIFactory);
            m_ds0Control.WrapControlsInViewItems(applicationUIFactory);
        }

        protected sealed override void OnPhysicalInterfaceUnwrapControlsFromViewItems(DsnPdhMapping mapping)
        {
            // Unwrapping covers the same five controls in the same order as the wrap step above.
            m_terminationControl.UnwrapControlsFromViewItems();
            m_lboControl.UnwrapControlsFromViewItems();
            m_framingControl.UnwrapControlsFromViewItems();
            m_selectionLineCodingControl.UnwrapControlsFromViewItems();
            m_ds0Control.UnwrapControlsFromViewItems();
        }

        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            // This sets the layout as a side effect: multi-column only for Ds1. It runs even
            // when the mapping is then rejected.
            switch (mapping)
            {
                case DsnPdhMapping.Ds1:
                    UseMultiColumn = true;
                    break;
                default:
                    UseMultiColumn = false;
                    break;
            }

            // Example: setting Mapping to Ds1 first turns UseMultiColumn on, and then the result
            // of DsnPdhUtil.IsDsn decides whether the base setter goes on to call AddSubControls.
            // Any other mapping turns UseMultiColumn off.
            return DsnPdhUtil.IsDsn(mapping);
        }

        #region ICoupledPhysicalInterfaceConfigurationControlView properties
        /// <summary>
        /// Each of these properties reads the sub-control's item on every call rather than caching
        /// it, so callers see whatever item the control exposes at that moment.
        /// </summary>
        public IListViewItem Termination
        {
            get
            {
                return m_terminationControl.ListViewItem;
            }
        }

        public IListViewItem LBO
        {
            get
            {
                return m_lboControl.ListViewItem;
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
        #endregion

        #region ICoupledDsnPhysicalInterfaceConfigurationControlView properties
        /// <summary>
        /// The payload text, the fractional status checkbox and the fractional config button all
        /// come from the single DS0 control.
        /// </summary>
        public ITextViewItem ChannelPayloadContent
        {
            get
            {
                return m_ds0Control.TextViewItem;
            }
        }

        /// <summary>
        /// The fractional status and config items come from the DS0 control, so they are only on
        /// screen for Ds1.
        /// </summary>
        public IBooleanViewItem FractionalStatus
        {
            get
            {
                return m_ds0Control.CheckBoxTextViewItem;
            }
        }

        /// <summary>
        /// This is the button whose caption the constructor built from ModifyButtonCaption.
        /// </summary>
        public IButtonViewItem FractionalConfig
        {
            get
            {
                return m_ds0Control.ButtonViewItem;
            }
        }
        #endregion
    }
}
