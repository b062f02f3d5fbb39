/*
 * Builds the sub-controls for a PDH physical interface panel and exposes their view items to a
 * presenter through the view interface. The constructor creates every sub-control up front and
 * gives it a caption, plus a unit where one applies. The transmission direction given to the base
 * then picks which controls are listed for layout, wrapped into view items and later unwrapped. Tx
 * uses line coding, frequency and a checkable incremental offset. Rx uses termination, line
 * coding, frequency and a plain text offset. The view-item properties read straight through to the
 * sub-controls and do not check the direction.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;



namespace Ralsanex.Protocol.Client.Telecom
{
	/// <summary>
	/// Control for the decoupled PDH physical interface configuration.
	/// </summary>
	public class DecoupledPdhPhysicalInterfaceConfigurationAppControl : 
		BaseDecoupledPhysicalInterfaceConfigurationAppControl,
		IDecoupledPdhPhysicalInterfaceConfigurationControlView
	{
		/// <summary>
		/// All six sub-controls are built here whatever the direction, so the readonly fields are
		/// never null. The direction only affects which of them the overrides below list, wrap and
		/// unwrap.
		/// </summary>
		public DecoupledPdhPhysicalInterfaceConfigurationAppControl(TransmissionDirection transmissionDirection) : 
			base(transmissionDirection)
		{
			// Transmitter CONTROLS
			m_terminationControl = new SelectionGenericInterfaceConfigurationAppControl();
			m_terminationControl.Caption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.TerminationCaption;
			m_lineCodingControl = new SelectionGenericInterfaceConfigurationAppControl();
			m_lineCodingControl.Caption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.LineCodingCaption;
			m_framingControl = new SelectionGenericInterfaceConfigurationAppControl();
			m_framingControl.Caption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.FramingCaption;

			// Common/Receiver CONTROLS
			m_frequencyControl = new FieldDisplayGenericInterfaceConfigurationAppControl();
			m_frequencyControl.Caption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.FrequencyCaption;
			m_frequencyControl.Unit    = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Unit_MhzCaption;

			// Rx shows the offset as a plain text field, while Tx uses the checkable incremental
			// control. Both use the same caption and ppm unit.
			m_textOffsetControl = new FieldDisplayGenericInterfaceConfigurationAppControl();
			m_textOffsetControl.Caption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.OffsetCaption;
			m_textOffsetControl.Unit    = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Unit_PpmCaption;

			m_checkableIncrementalOffsetControl = new CheckableIncrementalTextGenericInterfaceConfigurationAppControl();
			m_checkableIncrementalOffsetControl.Caption = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.OffsetCaption;
			m_checkableIncrementalOffsetControl.Unit    = Ralsanex.Protocol.Client.DsnPdh.Properties.LanguageResources.Unit_PpmCaption;
		}


        // ############### OVERRIDE(S) ################
        // ============================================

        protected override List<GenericInterfaceConfigurationAppControl> OnPhysicalInterfaceAddSubControls(DsnPdhMapping txMapping, DsnPdhMapping rxMapping)
		{
            // A new list is built on each call. A direction other than Tx or Rx matches neither
            // branch, so an empty list is returned.
            List<GenericInterfaceConfigurationAppControl> subControls = new List<GenericInterfaceConfigurationAppControl>();

            // Tx omits termination and takes a switchable offset; Rx adds termination and a
            // read-only style offset field. The list order is the display order.
            if (TransmissionDirection == TransmissionDirection.Tx)
            {
                subControls.Add(m_lineCodingControl);
                subControls.Add(m_frequencyControl);
                subControls.Add(m_checkableIncrementalOffsetControl);
            }
            else if (TransmissionDirection == TransmissionDirection.Rx)
            {
                subControls.Add(m_terminationControl);
                subControls.Add(m_lineCodingControl);
                subControls.Add(m_frequencyControl);
                subControls.Add(m_textOffsetControl);
            }

            return subControls;
		}

		/// <summary>
		/// Wraps the same per-direction set that OnPhysicalInterfaceAddSubControls returns. If a
		/// control is added to or removed from one of these three overrides, change the other two
		/// as well. Otherwise a listed control would have no view items, or a wrapped one would
		/// never be unwrapped.
		/// </summary>
		protected sealed override void OnPhysicalInterfaceWrapControlsInViewItems(
            IApplicationUIFactory applicationUIFactory)
		{
            if (TransmissionDirection == TransmissionDirection.Tx)
            {
                m_lineCodingControl.WrapControlsInViewItems(applicationUIFactory);
                m_frequencyControl.WrapControlsInViewItems(applicationUIFactory);
                m_checkableIncrementalOffsetControl.WrapControlsInViewItems(applicationUIFactory);
            }
            else if (TransmissionDirection == TransmissionDirection.Rx)
            {
                m_terminationControl.WrapControlsInViewItems(applicationUIFactory);
                m_lineCodingControl.WrapControlsInViewItems(applicationUIFactory);
                m_frequencyControl.WrapControlsInViewItems(applicationUIFactory);
                m_textOffsetControl.WrapControlsInViewItems(applicationUIFactory);
            }
		}


		/// <summary>
		/// Reverses the wrap override control for control. Any other direction does nothing, just
		/// as it wraps nothing.
		/// </summary>
		protected sealed override void OnPhysicalInterfaceUnwrapControlsFromViewItems()
		{
            if (TransmissionDirection == TransmissionDirection.Tx)
            {
                m_lineCodingControl.UnwrapControlsFromViewItems();
                m_frequencyControl.UnwrapControlsFromViewItems();
                m_checkableIncrementalOffsetControl.UnwrapControlsFromViewItems();
            }
            else if (TransmissionDirection == TransmissionDirection.Rx)
            {
                m_terminationControl.UnwrapControlsFromViewItems();
                m_lineCodingControl.UnwrapControlsFromViewItems();
                m_frequencyControl.UnwrapControlsFromViewItems();
                m_textOffsetControl.UnwrapControlsFromViewItems();
            }
		}

		/// <summary>
		/// Passes on DsnPdhUtil.IsPdh's answer, so only mappings it classes as PDH validate here.
		/// </summary>
		protected override bool ValidateMapping(DsnPdhMapping mapping)
		{
            return DsnPdhUtil.IsPdh(mapping);
		}



        // IDecoupledPdhPhysicalInterfaceConfigurationControlView INTERFACE
        // ================================================================
        public IListViewItem Termination
        {
            get 
            {
                // Returns the termination control's list item directly. On Tx that control is
                // never listed or wrapped by this class, yet the property still returns its item.
                return m_terminationControl.ListViewItem;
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
        /// TextOffset is backed by the Rx-only control, while IncrementalOffset and OffsetStatus
        /// are backed by the Tx-only control. Each is meaningful only for its own direction.
        /// </summary>
        public ITextViewItem TextOffset
        {
            get
            {
                return m_textOffsetControl.TextViewItem;
            }
        }
        public IIncrementalTextViewItem IncrementalOffset
        {
            get
            {
                return m_checkableIncrementalOffsetControl.IncrementalTextViewItem;
            }
        }
        public IBooleanViewItem OffsetStatus
        {
            get
            {
                // The checkbox half of the same Tx composite control that backs IncrementalOffset.
                // Enabling the offset and setting its value are therefore two view items of one
                // control.
                return m_checkableIncrementalOffsetControl.CheckBoxTextViewItem;
            }
        }




		// Control Declarations


        private readonly SelectionGenericInterfaceConfigurationAppControl            m_terminationControl;
        /// <summary>
        /// Each field is readonly and set once in the constructor, so a control's identity never
        /// changes between the add, wrap and unwrap calls.
        /// </summary>
        private readonly SelectionGenericInterfaceConfigurationAppControl            m_lineCodingControl;
        private readonly SelectionGenericInterfaceConfigurationAppControl            m_framingControl;
        private readonly FieldDisplayGenericInterfaceConfigurationAppControl         m_frequencyControl;
        private readonly FieldDisplayGenericInterfaceConfigurationAppControl         m_textOffsetControl;
        private readonly CheckableIncrementalTextGenericInterfaceConfigurationAppControl  m_checkableIncrementalOffsetControl;
    }
}
