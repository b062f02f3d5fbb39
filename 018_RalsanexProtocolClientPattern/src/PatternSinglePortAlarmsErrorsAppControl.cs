/*
 * Shows one pattern-loss alarm row and one bit-error error row in a fixed group box. After the
 * designer builds the controls, their captions are replaced with localized strings. The wrap
 * override turns the two rows into view items through the supplied factory, and the unwrap
 * override clears them again, so both view-item properties are null before wrapping and after
 * unwrapping.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Client.Pattern.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Pattern 
{
    public partial class PatternSinglePortAlarmsErrorsAppControl : ApplicationControl, IPatternSinglePortAlarmsErrorsView, IApplicationViewContent
    {
        #region Constructor

        public PatternSinglePortAlarmsErrorsAppControl()
        {
            InitializeComponent();

            // LoadStrings must run after InitializeComponent, because it writes into controls that
            // method creates, replacing the placeholder texts set there.
            LoadStrings();
        }

        #endregion


        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // The presenter reads these two properties when it builds its item presenters, so they
            // must already be set by then or it receives null.
            PatternLossAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_patternLossAlarmItem);
            BitErrorViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_bitErrorErrorItem);
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            // Only the wrappers are released here; the row controls themselves stay in their list
            // views inside the group box.
            PatternLossAlarmViewItem = null;
            BitErrorViewItem = null;
        }

        #region IPatternSinglePortAlarmsErrorsView Members

        public IAlarmErrorAppendageViewItem PatternLossAlarmViewItem { get; private set; }
        public IAlarmErrorAppendageViewItem BitErrorViewItem { get; private set; }
        #endregion

        #region Functionality

        private void LoadStrings()
        {
            #region Language Strings
            m_gbBert.Text         = LanguageResources.BertInjectionLayer;

            m_lblAlarms.Text      = LanguageResources.Alarms;
            // The alarm and error headers both use the same Seconds resource string.
            m_lblAlarmsSeconds.Text  = LanguageResources.Seconds;
            m_patternLossAlarmItem.Text   = LanguageResources.PatternAlarmPatternLoss;

            m_lblErrors.Text        = LanguageResources.Errors;
            m_lblErrorsSeconds.Text    = LanguageResources.Seconds;
            m_lblErrorsCount.Text      = LanguageResources.Count;
            m_lblErrorsRate.Text       = LanguageResources.Rate;
            m_bitErrorErrorItem.Text    = LanguageResources.PatternErrorBitError;
            #endregion

        }
        #endregion

        #region Dispose

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
			    // The designer code leaves components null, so this check keeps the call from
			    // being made on a null reference.
			    if (components != null)
			    {
			        components.Dispose();
			    }
			}
			base.Dispose( disposing );
		}
        #endregion

    }
}
