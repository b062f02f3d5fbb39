/*
 * Shows interface error counters as a small alarm list below a header of Errors, Seconds, Count
 * and Rate labels, with one row for BPV and one for EXZ. The two rows are wrapped into view items
 * through the UI factory and exposed on IInterfaceErrorsView, so a presenter reaches them only
 * through BpvErrorViewItem and ExzErrorViewItem. Setting CurrentTestMode relabels the BPV row and
 * adds or removes the EXZ row to fit the mode.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors.Properties;

namespace Ralsanex.Protocol.Client.Connectors
{
    public partial class InterfaceErrorsDetailedAppControl : ApplicationControl, IInterfaceErrorsView
    {
        #region Construction and Destruction
        public InterfaceErrorsDetailedAppControl()
        {
            // Must run before LoadStrings, which writes to the labels created here.
            InitializeComponent();

            // Replaces the designer's fixed header texts with localized ones; the row texts stay
            // as designed until CurrentTestMode is set.
            LoadStrings();
        }
        #endregion

        #region ApplicationControl Method Overrides
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Create wrapper ViewItems for controls here
            BpvErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_bpvErrorItem);
            // This wrapper keeps referring to m_exzErrorItem even while that row is removed from
            // the list in non-DSN modes.
            ExzErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_exzErrorItem);
        }
        protected override void OnUnwrapControlsFromViewItems()
        {
            // Dispose of ViewItems instances here
            BpvErrorViewItem = null;
            // Only the references are dropped, so both properties read null until the rows are
            // wrapped again.
            ExzErrorViewItem = null;
        } 
        #endregion

        #region Helpers
        private void LoadStrings()
        {
            m_lblErrors.Text        = LanguageResources.Errors;
            m_lblErrorsSeconds.Text = LanguageResources.Seconds;
            m_lblErrorsCount.Text   = LanguageResources.Count;
            m_lblErrorsRate.Text    = LanguageResources.Rate;
        }

        private void AdjustViewToCurrentTestMode()
        {
            // PDH, SDH and Other leave only the BPV row; DSN restores the EXZ row.
            if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Pdh)
            {
                // The Contains checks keep repeated mode changes from removing a row that is
                // already gone or adding the EXZ row twice.
                if (m_lstErrorDsnInterface.Items.Contains(m_exzErrorItem))
                {
                    m_lstErrorDsnInterface.Items.Remove(m_exzErrorItem);
                }
                m_bpvErrorItem.Text = LanguageResources.ConnectorTxErrorCv;
            }
            else if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Dsn)
            {
                if (!m_lstErrorDsnInterface.Items.Contains(m_exzErrorItem))
                {
                    m_lstErrorDsnInterface.Items.Add(m_exzErrorItem);
                }
                m_bpvErrorItem.Text = LanguageResources.Bpv;
                m_exzErrorItem.Text = LanguageResources.Exz;
            }
            else if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Other)
            {
                if (m_lstErrorDsnInterface.Items.Contains(m_exzErrorItem))
                {
                    m_lstErrorDsnInterface.Items.Remove(m_exzErrorItem);
                }
                // The row label is the BPV text, a slash, then the CV text.
                m_bpvErrorItem.Text = string.Format("{0}/{1}", LanguageResources.Bpv, LanguageResources.ConnectorTxErrorCv);
            }
            else if (m_currentTestMode == InterfaceAlarmsErrorsCurrentTestMode.Sdh)
            {
                if (m_lstErrorDsnInterface.Items.Contains(m_exzErrorItem))
                {
                    m_lstErrorDsnInterface.Items.Remove(m_exzErrorItem);
                }
                m_bpvErrorItem.Text = LanguageResources.ConnectorTxErrorCv;
            }
            else
            {
                // Any mode outside the four handled ones hides the whole control; no branch sets
                // Visible back to true, so a later known mode leaves it hidden.
                this.Visible = false;
            }
        }  
        #endregion

        #region IInterfaceErrorsView Implementation
        public IAlarmErrorAppendageViewItem BpvErrorViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem ExzErrorViewItem
        {
            get;
            private set;
        }

        /// <summary>
        /// Write-only: each assignment reruns AdjustViewToCurrentTestMode, even when the value is
        /// unchanged.
        /// </summary>
        public InterfaceAlarmsErrorsCurrentTestMode CurrentTestMode
        {
            set
            {
                m_currentTestMode = value;
                AdjustViewToCurrentTestMode();
            }
        }
        #endregion

        /// <summary>
        /// Starts as Other, but the constructor does not apply it, so both designer rows show until
        /// the setter is first called.
        /// </summary>
        private InterfaceAlarmsErrorsCurrentTestMode m_currentTestMode = InterfaceAlarmsErrorsCurrentTestMode.Other;

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped and
            // base.Dispose releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } 
        #endregion
    }
}
