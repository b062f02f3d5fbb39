/*
 * Shows the settings of a high-order path and an optional low-order path (TCM and UNEQ check
 * boxes, timeslot and number text boxes) in one group box. OnWrapControlsInViewItems wraps the
 * designer controls into six view items from the given factory, and the public getters hand those
 * items out. OnUnwrapControlsFromViewItems drops them again. UpdateLayout relabels everything for
 * SONET or SDH, shows or hides the low-order row and resizes the box. It reads the view items, so
 * it needs them wrapped, and TransmissionDirection should be set before it because the caption
 * includes it.
 */
using System.Windows.Forms;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class HopLopConfigAppControl : ApplicationControl, IHopLopInterfaceConfigurationControlView, IApplicationViewContent
    {
        #region Fields

        /// <summary>
        /// These fields stay null until OnWrapControlsInViewItems runs and become null again after
        /// unwrapping, so the getters below return null outside that window.
        /// </summary>
        private IBooleanViewItem m_tcmHoStatusViewItem;
        private IBooleanViewItem m_tcmLoStatusViewItem;
        private IBooleanViewItem m_hoUneqStatusViewItem;
        private IBooleanViewItem m_loUneqStatusViewItem;
        private ITextViewItem m_loNumberViewItem;
        private ITextViewItem m_hoTimeSlotViewItem;

        #endregion

        #region Constructor

        /// <summary>
        /// Only the designer controls exist after construction; the view items are created later by
        /// the wrap override.
        /// </summary>
        public HopLopConfigAppControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Controlling

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            m_tcmHoStatusViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkTcmHo);
            m_tcmLoStatusViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkTcmLo);
            m_hoUneqStatusViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkHoUneq);
            m_loUneqStatusViewItem = applicationUIFactory.CreateXCheckBoxBooleanViewItem(m_chkLoUneq);
            m_loNumberViewItem = applicationUIFactory.CreateXTextViewItem(m_txtLoNumber);
            m_hoTimeSlotViewItem = applicationUIFactory.CreateXTextViewItem(m_txtHoTimeslot);
        }

        /// <summary>
        /// Clearing the references means any later UpdateLayout call would throw a
        /// NullReferenceException until the controls are wrapped again.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {
            m_tcmHoStatusViewItem = null;
            m_tcmLoStatusViewItem = null;
            m_hoUneqStatusViewItem = null;
            m_loUneqStatusViewItem = null;
            m_loNumberViewItem = null;
            m_hoTimeSlotViewItem = null;
        }

        /// <summary>
        /// The group box caption names the low-order level only when loType is not None, and adds a
        /// direction suffix. For example, Sdh with Rx and a low-order type gives AU + "/" + TU + "
        /// " + RX. A mode other than Sonet or Sdh leaves the labels unchanged.
        /// </summary>
        private void LoadStrings(SonetSdhMode sonetSdhMode, LoType loType)
        {
            m_chkTcmHo.Text = LanguageResources.TCM;
            m_chkTcmLo.Text = LanguageResources.TCM;

            // The suffix stays empty unless the direction is Tx or Rx, so the caption then has no
            // direction part.
            string directionString = string.Empty;
            if (TransmissionDirection == TransmissionDirection.Tx)
            { 
                directionString = " " + LanguageResources.TX; 
            }
            else if (TransmissionDirection == TransmissionDirection.Rx)
            { 
                directionString = " " + LanguageResources.RX; 
            }

            switch (sonetSdhMode)
            {
                case SonetSdhMode.Sonet:
                    m_lblHoTimeSlot.Text = LanguageResources.SonetStsTimeslot;
                    m_lblLoNumber.Text = LanguageResources.SonetVtNumber;
                    m_chkHoUneq.Text = LanguageResources.SonetHopTcmUneq;
                    m_chkLoUneq.Text = LanguageResources.SonetLopAlarmTcmUneq;
                    if (loType != LoType.None)
                        m_grbHoLo.Text = LanguageResources.STS + "/" + LanguageResources.VT + directionString;
                    else
                        m_grbHoLo.Text = LanguageResources.STS + directionString;
                    break;
                case SonetSdhMode.Sdh:
                    m_lblHoTimeSlot.Text = LanguageResources.SdhAuNumber;
                    m_lblLoNumber.Text = LanguageResources.SdhTuNumber;
                    m_chkHoUneq.Text = LanguageResources.SdhHopTcmUneq;
                    m_chkLoUneq.Text = LanguageResources.SdhLopTcmUneq;
                    if (loType != LoType.None)
                        m_grbHoLo.Text = LanguageResources.AU + "/" + LanguageResources.TU + directionString;
                    else
                        m_grbHoLo.Text = LanguageResources.AU + directionString;
                    break;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Retrieves/sets the transmission direction
        /// </summary>
        public TransmissionDirection TransmissionDirection
        { private get; set; }
        #endregion

        #region Implementation of IHopLopInterfaceConfigurationControlView

        /// <summary>
        /// The low-order branch runs first and the UNEQ check after it, so the UNEQ check can
        /// override the low-order UNEQ visibility set in the branch.
        /// </summary>
        void IHopLopInterfaceConfigurationControlView.UpdateLayout(SonetSdhMode sonetSdhmode, LoType loType)
        {
            LoadStrings(sonetSdhmode, loType);

            // With a low-order row the group box is 86 high; without it, 54. The control itself is
            // always 4 pixels larger in each dimension than the box.
            if (loType != LoType.None)
            {
                m_tcmLoStatusViewItem.Visible = true;
                m_loUneqStatusViewItem.Visible = true;
                m_loNumberViewItem.Visible = true;
                m_lblLoNumber.Visible = true;
                m_grbHoLo.Size = new System.Drawing.Size(324, 86);
                Size = new System.Drawing.Size(328, 90);
            }
            else
            {
                m_tcmLoStatusViewItem.Visible = false;
                m_loUneqStatusViewItem.Visible = false;
                m_loNumberViewItem.Visible = false;
                m_lblLoNumber.Visible = false;
                m_grbHoLo.Size = new System.Drawing.Size(324, 54);
                Size = new System.Drawing.Size(328, 58);
            }

            // Hiding high-order UNEQ also hides low-order UNEQ. The width then shrinks to 222 for
            // the box and 225 for the control, which cuts off the UNEQ column (its check boxes
            // start at x=219).
            if (!m_hoUneqStatusViewItem.Visible)
            {
                m_loUneqStatusViewItem.Visible = false;
                m_grbHoLo.Width = 222;
                Width = 225;
            }
            else
            {
                m_grbHoLo.Width = 324;
                Width = 328;
            }
            // This applies the new sizes and visibilities in one layout pass.
            PerformLayout();
        }

        /// <summary>
        /// This write-only setter changes only the check box itself. The width does not change
        /// until the next UpdateLayout call, because only UpdateLayout reads the UNEQ visibility
        /// when it sizes the box.
        /// </summary>
        public bool UneqEnabled
        {
            set { m_chkHoUneq.Visible = value; }
        }

        public IBooleanViewItem TcmHoStatus
        {
            get { return m_tcmHoStatusViewItem; }
        }

        public IBooleanViewItem TcmLoStatus
        {
            get { return m_tcmLoStatusViewItem; }
        }

        public IBooleanViewItem HoUneqStatus
        {
            get { return m_hoUneqStatusViewItem; }
        }

        public IBooleanViewItem LoUneqStatus
        {
            get { return m_loUneqStatusViewItem; }
        }

        public ITextViewItem LoNumber
        {
            get { return m_loNumberViewItem; }
        }

        public ITextViewItem HoTimeSlot
        {
            get { return m_hoTimeSlotViewItem; }
        }

        #endregion
    }
}
