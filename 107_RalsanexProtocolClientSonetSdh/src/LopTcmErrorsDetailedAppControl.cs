/*
 * Shows a four-row table of lower-order TCM error counts under localized column headers, and
 * exposes each row to the framework as a view item that a factory creates. The SonetSdhMode setter
 * relabels three rows for SONET or SDH naming. The LopType setter shows the IEC row only for Tu12.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class LopTcmErrorsDetailedAppControl : ApplicationControl, ILopTcmErrorsView
    {
        #region private fields

        private SonetSdhMode m_sonetSdhMode;

        #endregion

        #region construction / destruction / loading

        /// <summary>
        /// LoadStrings must run after InitializeComponent, because the header labels it retitles
        /// only exist once the designer code has created them.
        /// </summary>
        public LopTcmErrorsDetailedAppControl()
        {
            //Required for Windows Form Designer support
            InitializeComponent();
            LoadStrings();
        }

        #endregion

        #region public properties

        /// <summary>
        /// Each of these holds the wrapper for one designer row. It is null until
        /// OnWrapControlsInViewItems runs, and null again after OnUnwrapControlsFromViewItems.
        /// </summary>
        public IAlarmErrorAppendageViewItem LoTcmOeiErrorViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoTcmViolErrorViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoTcmReiErrorViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem LoTcmIecErrorViewItem { get; private set; }

        #endregion

        #region overrides

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            LoTcmOeiErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmOeiErrorItem);
            LoTcmViolErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmViolErrorItem);
            LoTcmReiErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmReiErrorItem);
            // The IEC row is wrapped even while LopType has taken it out of the list.
            LoTcmIecErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmIecErrorItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            LoTcmOeiErrorViewItem = null;
            LoTcmViolErrorViewItem = null;
            LoTcmReiErrorViewItem = null;
            LoTcmIecErrorViewItem = null;
        }

        #endregion

        #region strings handling

        void LoadStrings()
        {
            m_lblErrors.Text = Properties.LanguageResources.Errors;
            m_lblErrorsSeconds.Text = Properties.LanguageResources.Seconds;
            m_lblCount.Text = Properties.LanguageResources.Count;
            m_lblRate.Text = Properties.LanguageResources.Rate;
        }

        void AdjustDynamicStrings()
        {
            // Any mode other than Sonet gets the SDH labels. The IEC row keeps its designer text
            // in both modes.
            if (SonetSdhMode == SonetSdhMode.Sonet)
            {
                m_loTcmOeiErrorItem.Text = Properties.LanguageResources.SonetLopErrorTcmOei;
                m_loTcmViolErrorItem.Text = Properties.LanguageResources.SonetLopErrorTcmViol;
                m_loTcmReiErrorItem.Text = Properties.LanguageResources.SonetLopErrorTcmRei;
            }
            else
            {
                m_loTcmOeiErrorItem.Text = Properties.LanguageResources.SdhLopErrorTcmOei;
                m_loTcmViolErrorItem.Text = Properties.LanguageResources.SdhLopErrorTcmViol;
                m_loTcmReiErrorItem.Text = Properties.LanguageResources.SdhLopErrorTcmRei;
            }
        }

        #endregion

        #region dispose

        protected override void Dispose(bool disposing)
        {
            // Only designer-tracked components are disposed here. The base class handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region properties

        public SonetSdhMode SonetSdhMode
        {
            get
            {
                return m_sonetSdhMode;
            }
            set
            {
                m_sonetSdhMode = value;
                // Labels are refreshed on every assignment, even when the mode is unchanged.
                AdjustDynamicStrings();
            }
        }

        /// <summary>
        /// This property is write-only. It edits the list's items directly instead of hiding the
        /// IEC row.
        /// </summary>
        public LoType LopType
        {
            set
            {
                if (value == LoType.Tu12)
                {
                    // The Contains check stops repeated Tu12 assignments from inserting a
                    // duplicate. Index 1 restores the designer order, because VIOL stays at index
                    // 0. For example, VIOL, OEI, REI becomes VIOL, IEC, OEI, REI.
                    if (!m_lstErrorTcmLo.Items.Contains(m_loTcmIecErrorItem))
                        m_lstErrorTcmLo.Items.Insert(1, m_loTcmIecErrorItem);
                }

                else
                {
                    // Because of this guard, a second non-Tu12 assignment does nothing.
                    if (m_lstErrorTcmLo.Items.Contains(m_loTcmIecErrorItem))
                        m_lstErrorTcmLo.Items.Remove(m_loTcmIecErrorItem);
                }
            }
        }


        #endregion

    }
}
