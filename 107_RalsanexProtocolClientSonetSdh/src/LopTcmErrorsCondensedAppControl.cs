/*
 * Shows four lower-order TCM error rows in one alarm list and exposes each row to the presenter
 * through ILopTcmErrorsView. When the control wraps its controls, the UI factory turns each list
 * item into an alarm-error view item, and unwrapping sets them back to null. The presenter then
 * drives the display through two setters: SonetSdhMode relabels three rows, and LopType adds or
 * removes the IEC row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class LopTcmErrorsCondensedAppControl : ApplicationControl, ILopTcmErrorsView
    {
        #region Private fields

        /// <summary>
        /// Backs SonetSdhMode. Until the setter runs it holds the enum's default value, and the
        /// rows keep the labels set by the designer.
        /// </summary>
        private SonetSdhMode                m_sonetSdhMode;

        #endregion

        #region Constructor(s)

        public LopTcmErrorsCondensedAppControl()
        {
            InitializeComponent();
        }

        #endregion

        #region ApplicationControl overrides

        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Each view item wraps one list item, so a presenter built from it acts on that row.
            // The IEC item is wrapped even when it is not currently in the list.
            LoTcmOeiErrorViewItem     = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmOeiErrorItem);
            LoTcmViolErrorViewItem    = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmViolErrorItem);
            LoTcmReiErrorViewItem     = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmReiErrorItem);
            LoTcmIecErrorViewItem     = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmIecErrorItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Nulling these means anything that reads the view items after unwrapping gets null
            // instead of a stale wrapper.
            LoTcmOeiErrorViewItem     = null;
            LoTcmViolErrorViewItem    = null;
            LoTcmReiErrorViewItem     = null;
            LoTcmIecErrorViewItem     = null;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Only the OEI, VIOL and REI rows get mode-specific labels. The IEC row keeps its designer
        /// text in both modes.
        /// </summary>
        private void AdjustDynamicStrings()
        {
            // Any mode other than Sonet falls into the SDH branch.
            if (m_sonetSdhMode == SonetSdhMode.Sonet)
            {
                m_loTcmOeiErrorItem.Text = LanguageResources.SonetLopErrorTcmOei;
                m_loTcmViolErrorItem.Text = LanguageResources.SonetLopErrorTcmViol;
                m_loTcmReiErrorItem.Text = LanguageResources.SonetLopErrorTcmRei;

            }
            else // SDH
            {
                m_loTcmOeiErrorItem.Text = LanguageResources.SdhLopErrorTcmOei;
                m_loTcmViolErrorItem.Text = LanguageResources.SdhLopErrorTcmViol;
                m_loTcmReiErrorItem.Text = LanguageResources.SdhLopErrorTcmRei;
            }

        }

        #endregion

        #region ILopTcmErrorsView implementation

        public IAlarmErrorAppendageViewItem LoTcmOeiErrorViewItem
        {
            get; private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmViolErrorViewItem
        {
            get; private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmReiErrorViewItem
        {
            get; private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmIecErrorViewItem
        {
            get; private set;
        }

        public SonetSdhMode SonetSdhMode
        {
            get { return m_sonetSdhMode; }
            // The new mode is stored before the relabel because AdjustDynamicStrings reads the
            // field rather than the value.
            set { m_sonetSdhMode = value; AdjustDynamicStrings();  }
        }

        /// <summary>
        /// Write-only. The designer places the IEC row at index 1, after VIOL, and the IEC row
        /// exists in the list only for Tu3.
        /// </summary>
        public LoType LopType
        {
            set
            {
                if (value == LoType.Tu3)
                {
                    // The Contains check makes repeated Tu3 settings idempotent and keeps the row
                    // from being added twice.
                    if (!m_lstErrorTcmLo.Items.Contains(m_loTcmIecErrorItem))
                    {
                        // Index 1 restores the designer order VIOL, IEC, OEI, REI. This assumes
                        // the VIOL row is still at index 0.
                        m_lstErrorTcmLo.Items.Insert(1, m_loTcmIecErrorItem);
                    }
                }
                else
                {
                    if (m_lstErrorTcmLo.Items.Contains(m_loTcmIecErrorItem))
                    {
                        m_lstErrorTcmLo.Items.Remove(m_loTcmIecErrorItem);
                    }
                }
            }
        }


        #endregion
    }  
}
