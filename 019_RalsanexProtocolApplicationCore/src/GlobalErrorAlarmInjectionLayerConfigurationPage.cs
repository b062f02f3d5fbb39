/*
 * Windows Forms page implementing the injection-layer configuration view. It builds its controls,
 * localizes the defect, mode and type labels, and exposes each control to presenters as a list or
 * text view item. Wrapping creates the view items through the supplied UI factory, and unwrapping
 * sets them all back to null, so the properties are only usable between the two calls. The
 * InjectionMode setter decides which of the overlapping rate and amount boxes is shown and how the
 * shared label reads.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.CastleWindsorIntegration;

namespace Ralsanex.Protocol.Application.Core {
    public partial class GlobalErrorAlarmInjectionLayerConfigurationPage : ApplicationPage, IGlobalErrorAlarmInjectionLayerConfigurationView {
        #region constructors

        public GlobalErrorAlarmInjectionLayerConfigurationPage() {
            InitializeComponent();
            // The rate/amount label is not set here; its text follows InjectionMode instead.
            LoadStrings();
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// Combo boxes become list view items, labels become text view items, and the two text
        /// boxes become text view items through CreateXTextViewItem.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory) {
            AlarmDefectViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbAlarmDefect);
            ErrorDefectViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbErrorDefect);
            DefectLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblDefect);
            ModeViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbMode);
            ModeLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblMode);
            TypeViewItem = applicationUIFactory.CreateXComboBoxListViewItem(m_cbType);
            TypeLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblType);
            RateViewItem = applicationUIFactory.CreateXTextViewItem(m_tbRate);
            AmountViewItem = applicationUIFactory.CreateXTextViewItem(m_tbAmount);
            AmountRateLabelViewItem = applicationUIFactory.CreateTextViewItem(m_lblRateAmount);
        }

        protected override void OnUnwrapControlsFromViewItems() {
            // Every property set in OnWrapControlsInViewItems is reset here, so a later wrap
            // replaces all of them.
            ErrorDefectViewItem = null;
            AlarmDefectViewItem = null;
            DefectLabelViewItem = null;
            ModeViewItem = null;
            ModeLabelViewItem = null;
            TypeViewItem = null;
            TypeLabelViewItem = null;
            RateViewItem = null;
            AmountViewItem = null;
            AmountRateLabelViewItem = null;
        }

        private void LoadStrings() {
            m_lblDefect.Text = LanguageResources.Defect;
            m_lblMode.Text = LanguageResources.Mode;
            m_lblType.Text = LanguageResources.Type;
        }

        #endregion methods

        #region IGlobalErrorAlarmInjectionLayerConfigurationView

        /// <summary>
        /// The rate and amount text boxes share the same designer location, so each mode makes one
        /// visible and hides the other, and it retitles the shared label above them.
        /// </summary>
        public GlobalInjectionMode InjectionMode {
            set {
                switch (value) {
                    // Continuous shows the rate box but disables it along with the label, so the
                    // rate is displayed and cannot be edited.
                    case GlobalInjectionMode.Continuous:
                        m_tbAmount.Visible = false;
                         m_lblRateAmount.Enabled = false;
                        m_tbRate.Visible = true;
                        m_tbRate.Enabled = false;
                        m_lblRateAmount.Text = LanguageResources.Rate;
                        break;
                    // Manual only hides the rate box and leaves its Enabled state as it was.
                    case GlobalInjectionMode.Manual:
                        m_tbAmount.Visible = true;
                        m_tbRate.Visible = false;
                        m_lblRateAmount.Enabled = true;
                        m_lblRateAmount.Text = LanguageResources.Amount;
                        break;
                    case GlobalInjectionMode.Rate:
                        m_tbAmount.Visible = false;
                        m_tbRate.Visible = true;
                        // Rate re-enables the rate box that Continuous may have disabled.
                        m_tbRate.Enabled = true;
                        m_lblRateAmount.Enabled = true;
                        m_lblRateAmount.Text = LanguageResources.Rate;
                        break;
                    default:
                        // Any value outside the three handled modes, such as an undefined cast
                        // integer, throws.
                        throw new ArgumentOutOfRangeException("value");
                }
            }
        }

        public IListViewItem ModeViewItem {
            get;
            private set;
        }

        public ITextViewItem ModeLabelViewItem {
            get;
            private set;
        }

        public IListViewItem TypeViewItem {
            get;
            private set;
        }

        public ITextViewItem TypeLabelViewItem {
            get;
            private set;
        }

        /// <summary>
        /// The error and alarm defect combo boxes sit at the same designer position; this class
        /// wraps both and does not choose which one shows.
        /// </summary>
        public IListViewItem ErrorDefectViewItem {
            get;
            private set;
        }

        public IListViewItem AlarmDefectViewItem {
            get;
            private set;
        }

        public ITextViewItem DefectLabelViewItem {
            get;
            private set;
        }

        public ITextViewItem AmountRateLabelViewItem {
            get;
            private set;
        }

        public ITextViewItem AmountViewItem {
            get;
            private set;
        }

        public ITextViewItem RateViewItem {
            get;
            private set;
        }

        #endregion IGlobalErrorAlarmInjectionLayerConfigurationView
    }
}
