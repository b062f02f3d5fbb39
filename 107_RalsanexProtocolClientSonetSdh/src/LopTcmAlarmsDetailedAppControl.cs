/*
 * Shows six lower-order TCM alarm rows, each with a seconds sub-item, and hands each row to the
 * presenter layer as a view item through the ILopTcmAlarmsView properties.
 * OnWrapControlsInViewItems builds one appendage view item per row with the supplied factory, and
 * OnUnwrapControlsFromViewItems drops them again. The properties are therefore null before
 * wrapping and after unwrapping. Setting SonetSdhMode relabels all six rows from the language
 * resources; until then the designer's texts stay on screen.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Windows.Controls.Implementation;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Represents the implementation of the Loss of Pointer (LOP) TCM alarms detailed view component.
    /// </summary>
    public partial class LopTcmAlarmsDetailedAppControl
        : ApplicationControl, ILopTcmAlarmsView 
    {
        /// <summary>
        /// Backing value for SonetSdhMode. It starts at the enum's default, which does not relabel
        /// the rows, because only the property setter calls AdjustDynamicStrings.
        /// </summary>
        private SonetSdhMode m_sonetSdhMode;

        /// <summary>
        /// Initializes a new instance of the LopTcmAlarmsDetailedAppControl class.
        /// </summary>
        public LopTcmAlarmsDetailedAppControl()
        {
            // Creates the list and its six row items, which the wrap override and
            // AdjustDynamicStrings both reference, so this must run before either of them.
            InitializeComponent();
        }

        /// <summary>
        /// Each designer row item gets its own view item. A presenter that reads one of these
        /// properties before this runs gets null.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            //Create
            LoTcmUneqAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmUneqAlarmItem);
            LoTcmLtcAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmLtcAlarmItem);
            LoTcmIAisAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmIAisAlarmItem);
            LoTcmOdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmOdiAlarmItem);
            LoTcmTimAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmTimAlarmItem);
            LoTcmRdiAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_loTcmRdiAlarmItem);
        }
        /// <summary>
        /// After this the six properties read null again until the next wrap. The row controls
        /// themselves stay in the list.
        /// </summary>
        protected override void OnUnwrapControlsFromViewItems()
        {            
            //Destroy
            LoTcmUneqAlarmViewItem = null;
            LoTcmLtcAlarmViewItem = null;
            LoTcmIAisAlarmViewItem = null;
            LoTcmOdiAlarmViewItem = null;
            LoTcmTimAlarmViewItem = null;
            LoTcmRdiAlarmViewItem = null;
        }

        /// <summary>
        /// Picks one resource set for all six rows. Only Sonet selects the SONET strings, and any
        /// other mode value selects the SDH strings. The designer texts are overwritten each time.
        /// </summary>
        private void AdjustDynamicStrings()
        {
            if (SonetSdhMode == SonetSdhMode.Sonet)
            {
                m_loTcmUneqAlarmItem.Text = LanguageResources.SonetLopAlarmTcmUneq;
                m_loTcmLtcAlarmItem.Text = LanguageResources.SonetLopAlarmTcmLtc;
                m_loTcmIAisAlarmItem.Text = LanguageResources.SonetLopAlarmTcmIAis;
                m_loTcmOdiAlarmItem.Text = LanguageResources.SonetLopAlarmTcmOdi;
                m_loTcmTimAlarmItem.Text = LanguageResources.SonetLopAlarmTcmTim;
                m_loTcmRdiAlarmItem.Text = LanguageResources.SonetLopAlarmTcmRdi;
            }
            else
            {
                m_loTcmUneqAlarmItem.Text = LanguageResources.SdhLopAlarmTcmUneq;
                m_loTcmLtcAlarmItem.Text = LanguageResources.SdhLopAlarmTcmLtc;
                m_loTcmIAisAlarmItem.Text = LanguageResources.SdhLopAlarmTcmIAis;
                m_loTcmOdiAlarmItem.Text = LanguageResources.SdhLopAlarmTcmOdi;
                m_loTcmTimAlarmItem.Text = LanguageResources.SdhLopAlarmTcmTim;
                m_loTcmRdiAlarmItem.Text = LanguageResources.SdhLopAlarmTcmRdi;
            }
        }

        #region ILopTcmAlarmsView Members

        /// <summary>
        /// Like the five properties below, it is set only by the wrap and unwrap overrides.
        /// </summary>
        public IAlarmErrorAppendageViewItem LoTcmUneqAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmLtcAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmIAisAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmOdiAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmTimAlarmViewItem
        {
            get;
            private set;
        }

        public IAlarmErrorAppendageViewItem LoTcmRdiAlarmViewItem
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the SONET/SDH running mode for the current view. 
        /// </summary>
        public SonetSdhMode SonetSdhMode 
        {
            get
            {
                return m_sonetSdhMode;
            }
            set
            {
                // The value is stored before relabelling because AdjustDynamicStrings reads the
                // property, not the incoming value. Setting the same mode twice just rewrites the
                // same texts.
                m_sonetSdhMode = value;
                AdjustDynamicStrings();
            }
        }

        #endregion
    }

}
