/*
 * Builds the physical-interface settings panel for one transmission direction of a DSn/E1 link out
 * of seven sub-controls that are created once in the constructor. The direction passed to the base
 * constructor decides which five sub-controls this instance wraps and unwraps. The chosen Tx and
 * Rx mappings then decide which of those five go into the list returned for display. The public
 * properties hand out the view items of the individual sub-controls, so a view can bind to each
 * setting directly.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Tx and Rx use different halves of the sub-control set. Line coding, frequency and framing
    /// are shared by both directions. LBO and the checkable incremental offset are Tx-only, while
    /// termination and the read-only text offset are Rx-only.
    /// </summary>
    public class DecoupledDsnPhysicalInterfaceConfigurationAppControl : BaseDecoupledPhysicalInterfaceConfigurationAppControl,
        IDecoupledDsnPhysicalInterfaceConfigurationControlView, IDecoupledPhysicalInterfaceConfigurationControlView,
        IBaseDecoupledPhysicalInterfaceConfigurationControlView, IApplicationViewContent
    {
        /// <summary>
        /// Rx-only selection, wrapped and listed only when the direction is Rx.
        /// </summary>
        private readonly SelectionGenericInterfaceConfigurationAppControl m_terminationControl;
        /// <summary>
        /// Tx-only selection, and the one Tx control that can be dropped from the list depending on
        /// the mapping pair.
        /// </summary>
        private readonly SelectionGenericInterfaceConfigurationAppControl m_lboControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl m_lineCodingControl;
        /// <summary>
        /// Framing is wrapped in both directions but listed only for specific Tx/Rx mapping pairs.
        /// </summary>
        private readonly SelectionGenericInterfaceConfigurationAppControl m_framingControl;
        private readonly FieldDisplayGenericInterfaceConfigurationAppControl m_frequencyControl;
        /// <summary>
        /// Rx counterpart of the Tx offset control. It shows the offset as plain text with the same
        /// caption and ppm unit, so only one offset control appears per direction.
        /// </summary>
        private readonly FieldDisplayGenericInterfaceConfigurationAppControl m_textDisplayOffsetControl;
        /// <summary>
        /// Tx offset entry. It pairs an incremental text item with a check box, exposed separately
        /// as IncrementalOffset and OffsetStatus.
        /// </summary>
        private readonly CheckableIncrementalTextGenericInterfaceConfigurationAppControl
            m_checkableIncrementalOffsetControl;

        /// <summary>
        /// Every sub-control instance is created here, so repeated calls to the list and wrap hooks
        /// always return or act on these same objects rather than new ones.
        /// </summary>
        public DecoupledDsnPhysicalInterfaceConfigurationAppControl(TransmissionDirection transmissionDirection)
            : base(transmissionDirection)
        {
            m_terminationControl = new SelectionGenericInterfaceConfigurationAppControl();
            ((GenericInterfaceConfigurationAppControl)m_terminationControl).Caption = 
                LanguageResources.TerminationCaption;

            m_lboControl = new SelectionGenericInterfaceConfigurationAppControl();
            ((GenericInterfaceConfigurationAppControl)m_lboControl).Caption = 
                LanguageResources.LBOCaption;

            m_lineCodingControl = new SelectionGenericInterfaceConfigurationAppControl();
            ((GenericInterfaceConfigurationAppControl)m_lineCodingControl).Caption =
                LanguageResources.LineCodingCaption;

            m_framingControl = new SelectionGenericInterfaceConfigurationAppControl();
            ((GenericInterfaceConfigurationAppControl)m_framingControl).Caption = 
                LanguageResources.FramingCaption;

            m_frequencyControl = new FieldDisplayGenericInterfaceConfigurationAppControl();
            ((GenericInterfaceConfigurationAppControl)m_frequencyControl).Caption = 
                LanguageResources.FrequencyCaption;
            ((GenericInterfaceConfigurationAppControl)m_frequencyControl).Unit =
                LanguageResources.Unit_MhzCaption;

            m_textDisplayOffsetControl = new FieldDisplayGenericInterfaceConfigurationAppControl();
            ((GenericInterfaceConfigurationAppControl)m_textDisplayOffsetControl).Caption = 
                LanguageResources.OffsetCaption;
            ((GenericInterfaceConfigurationAppControl)m_textDisplayOffsetControl).Unit = 
                LanguageResources.Unit_PpmCaption;

            m_checkableIncrementalOffsetControl = new CheckableIncrementalTextGenericInterfaceConfigurationAppControl();
            ((GenericInterfaceConfigurationAppControl)m_checkableIncrementalOffsetControl).Caption = 
                LanguageResources.OffsetCaption;
            ((GenericInterfaceConfigurationAppControl)m_checkableIncrementalOffsetControl).Unit = 
                LanguageResources.Unit_PpmCaption;
        }

        /// <summary>
        /// The list order sets the display order. For example, Tx with tx=Ds1 and rx=Ds1 gives LBO,
        /// line coding, frequency, offset and framing, which is five items. Tx with tx=E1 and
        /// rx=Ds3E1 gives only line coding, frequency and offset. A direction that is neither Tx
        /// nor Rx returns an empty list.
        /// </summary>
        protected override List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControls(
            DsnPdhMapping txMapping, DsnPdhMapping rxMapping)
        {
            var controlList = new List<GenericInterfaceConfigurationAppControl>();
            // The Tx branch starts with LBO rather than termination, and uses the editable
            // checkable offset instead of the text display.
            if (TransmissionDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
            {
                // LBO is left out for exactly one pair: Tx mapping E1 together with Rx mapping
                // Ds3E1. Every other combination, including tx=E1 with any other Rx mapping, keeps
                // it.
                if (txMapping != DsnPdhMapping.E1
                    || rxMapping != DsnPdhMapping.Ds3E1)
                {
                    // Inward: all but CoDirectional->MonitorRx -> LBO
                    controlList.Add(m_lboControl);
                }

                // Inward: Dsn -> Line Coding
                controlList.Add(m_lineCodingControl);

                // Inward: Dsn -> Frequency
                controlList.Add(m_frequencyControl);
                // Inward: Dsn -> Frequency offset settings
                controlList.Add(m_checkableIncrementalOffsetControl);

                // The pairs are order-sensitive. Tx=Ds1 with Rx=Ds3Ds1 adds framing here, but the
                // reversed pair Tx=Ds3Ds1 with Rx=Ds1 does not. Any pair not matched here gets no
                // framing entry in the Tx list.
                if (   (txMapping == DsnPdhMapping.Ds3Ds1 && rxMapping == DsnPdhMapping.Ds3Ds1)
                    || (txMapping == DsnPdhMapping.Ds1 && rxMapping == DsnPdhMapping.Ds1)
                    || (txMapping == DsnPdhMapping.Ds3E1 && rxMapping == DsnPdhMapping.Ds3E1)
                    || (txMapping == DsnPdhMapping.Ds1 && rxMapping == DsnPdhMapping.Ds3Ds1)
                    || (txMapping == DsnPdhMapping.Ds3E1 && rxMapping == DsnPdhMapping.E1)
                    || (txMapping == DsnPdhMapping.Ds3 && rxMapping == DsnPdhMapping.Ds3))
                {
                    // Inward Externals, MonitorTx->MonitorTx, MonitorRx->MonitorRx, MonitorTx->External,
                    // MonitorRx->CoDirectional, ExternalTttc->ExternalTttc
                    // Framing
                    controlList.Add(m_framingControl);
                }
            } 
            else if (TransmissionDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
            {
                // Outward: Add termination selection
                controlList.Add(m_terminationControl);

                // Outward: Add line coding selection
                controlList.Add(m_lineCodingControl);

                // Outward: Dsn -> Frequency
                controlList.Add(m_frequencyControl);

                // Outward: Add offset
                controlList.Add(m_textDisplayOffsetControl);
                
                // The Rx framing pairs differ from the Tx set. Tx=Ds3Ds1 with Rx=Ds1 and Tx=E1
                // with Rx=Ds1 add framing here, whereas Tx=Ds1 with Rx=Ds3Ds1 and Tx=Ds3E1 with
                // Rx=E1 do not.
                if ((txMapping == DsnPdhMapping.Ds3Ds1 && rxMapping == DsnPdhMapping.Ds3Ds1)
                    || (txMapping == DsnPdhMapping.Ds3Ds1 && rxMapping == DsnPdhMapping.Ds1)
                    || (txMapping == DsnPdhMapping.E1 && rxMapping == DsnPdhMapping.Ds1)
                    || (txMapping == DsnPdhMapping.Ds3E1 && rxMapping == DsnPdhMapping.Ds3E1)
                    || (txMapping == DsnPdhMapping.Ds1 && rxMapping == DsnPdhMapping.Ds1)
                    || (txMapping == DsnPdhMapping.Ds3 && rxMapping == DsnPdhMapping.Ds3))
                {
                    // Outward Externals, External->MonitorTx, CoDirectional->MonitorTx, MonitorRx->MonitorRx,
                    // MonitorTx->MonitorTx
                    // ExternalTttc->ExternalTttc
                    // Framing
                    controlList.Add(m_framingControl);
                }
            }

            return controlList;
        }

        /// <summary>
        /// All five controls of the direction are wrapped whatever the mappings are, including LBO
        /// and framing when the list hook would leave them out. Wrapping therefore stays
        /// independent of which controls are later listed.
        /// </summary>
        protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            if (TransmissionDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
            {
                m_lboControl.WrapControlsInViewItems(applicationUIFactory);
                m_lineCodingControl.WrapControlsInViewItems(applicationUIFactory);
                m_frequencyControl.WrapControlsInViewItems(applicationUIFactory);
                m_checkableIncrementalOffsetControl.WrapControlsInViewItems(applicationUIFactory);
                m_framingControl.WrapControlsInViewItems(applicationUIFactory);
                // Returning here keeps the Rx check from running. A direction other than Tx or Rx
                // falls through both branches and wraps nothing.
                return;
            }

            if (TransmissionDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
            {
                m_terminationControl.WrapControlsInViewItems(applicationUIFactory);
                m_lineCodingControl.WrapControlsInViewItems(applicationUIFactory);
                m_frequencyControl.WrapControlsInViewItems(applicationUIFactory);
                m_textDisplayOffsetControl.WrapControlsInViewItems(applicationUIFactory);
                m_framingControl.WrapControlsInViewItems(applicationUIFactory);
            }
        }

        /// <summary>
        /// Mirrors the wrap hook control for control, so every control wrapped for a direction is
        /// unwrapped for that same direction.
        /// </summary>
        protected sealed override void OnPhysicalInterfaceUnwrapControlsFromViewItems()
        {
            if (TransmissionDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Tx)
            {
                m_lboControl.UnwrapControlsFromViewItems();
                m_lineCodingControl.UnwrapControlsFromViewItems();
                m_frequencyControl.UnwrapControlsFromViewItems();
                m_checkableIncrementalOffsetControl.UnwrapControlsFromViewItems();
                m_framingControl.UnwrapControlsFromViewItems();
                return;
            }

            if (TransmissionDirection == Instrument.FrameworkTypes.TestSetup.TransmissionDirection.Rx)
            {
                m_terminationControl.UnwrapControlsFromViewItems();
                m_lineCodingControl.UnwrapControlsFromViewItems();
                m_frequencyControl.UnwrapControlsFromViewItems();
                m_textDisplayOffsetControl.UnwrapControlsFromViewItems();
                m_framingControl.UnwrapControlsFromViewItems();
            }
        }

        /// <summary>
        /// Accepts any mapping that DsnPdhUtil.IsDsn reports as DSn, and also accepts E1
        /// explicitly. E1 appears as a Tx or Rx mapping in the list hook's pair checks.
        /// </summary>
        protected override bool ValidateMapping(DsnPdhMapping mapping)
        {
            return DsnPdhUtil.IsDsn(mapping) || mapping == DsnPdhMapping.E1;
        }

        #region Public
        /// <summary>
        /// Returns the termination sub-control's list item whatever the direction is, although that
        /// control is wrapped only for Rx.
        /// </summary>
        public IListViewItem Termination
        {
            get
            {
                return m_terminationControl.ListViewItem;
            }
        }
        /// <summary>
        /// Returns the LBO sub-control's list item whatever the direction is, although that control
        /// is wrapped only for Tx.
        /// </summary>
        public IListViewItem LBO
        {
            get
            {
                return m_lboControl.ListViewItem;
            }
        }
        public IListViewItem LineCoding
        {
            get
            {
                return m_lineCodingControl.ListViewItem;
            }
        }
        public IListViewItem Framing
        {
            get
            {
                return m_framingControl.ListViewItem;
            }
        }
        public ITextViewItem Frequency
        {
            get
            {
                return m_frequencyControl.TextViewItem;
            }
        }
        /// <summary>
        /// Reads from the Rx-only offset display control.
        /// </summary>
        public ITextViewItem TextOffset
        {
            get
            {
                return m_textDisplayOffsetControl.TextViewItem;
            }
        }
        /// <summary>
        /// This property and OffsetStatus both read from the same Tx-only checkable control, one
        /// giving the incremental value item and the other its check box.
        /// </summary>
        public IIncrementalTextViewItem IncrementalOffset
        {
            get
            {
                return m_checkableIncrementalOffsetControl.IncrementalTextViewItem;
            }
        }
        /// <summary>
        /// Exposes the check box part of the Tx offset control as a boolean item, separate from the
        /// offset value in IncrementalOffset.
        /// </summary>
        public IBooleanViewItem OffsetStatus
        {
            get
            {
                return m_checkableIncrementalOffsetControl.CheckBoxTextViewItem;
            }
        }
        #endregion
    }
}
