/*
 * Hosts the dual-receiver alarm and error boxes and exposes them to a presenter through
 * view-interface properties. The constructor builds the controls, registers all five with the base
 * page and replaces the BERT caption with a resource string. The wrap hook publishes the controls
 * as the interface properties, and the unwrap hook sets them back to null, so the properties hold
 * controls only between those two calls. UpdateLayout then shows only the boxes a mapping needs
 * and moves them into the middle or right slot.
 */
using System.Drawing;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Client.Telecom.Properties;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Telecom
{
    public partial class DsnPdhDualRxAlarmErrorPage : AlarmErrorPage, IDsnPdhDualRxAlarmErrorView
    {
        public DsnPdhDualRxAlarmErrorPage()
        {
            // Must run first, because the controls are created here and the registration calls
            // below would otherwise get null fields.
            InitializeComponent();

            RegisterApplicationControl(m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl);
            RegisterApplicationControl(m_ds3DualRxAlarmsErrorsZoomInBoxAppControl);
            RegisterApplicationControl(m_ds1DualRxAlarmsErrorsZoomInBoxAppControl);
            RegisterApplicationControl(m_e1DualRxAlarmsErrorsZoomInBoxAppControl);
            RegisterApplicationControl(m_patternDualRxAlarmsErrorsAppControl);
            LoadStrings();
        }
        
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
        {
            // Until this runs, each property still holds null, and the presenter passes these
            // properties to its child-presenter factory.
            InterfaceDualRxAlarmsErrorsZoomInBoxView = m_interfaceDualRXAlarmsErrorsZoomInBoxAppControl;
            Ds3DualRxAlarmsErrorsZoomInBoxView = m_ds3DualRxAlarmsErrorsZoomInBoxAppControl;
            Ds1DualRxAlarmsErrorsZoomInBoxView = m_ds1DualRxAlarmsErrorsZoomInBoxAppControl;
            E1DualRxAlarmsErrorsZoomInBoxView = m_e1DualRxAlarmsErrorsZoomInBoxAppControl;
            PatternDualRxAlarmsErrorsView = m_patternDualRxAlarmsErrorsAppControl;
        }

        protected override void OnUnwrapControlsFromViewItems()
        {
            InterfaceDualRxAlarmsErrorsZoomInBoxView = null;
            Ds3DualRxAlarmsErrorsZoomInBoxView = null;
            Ds1DualRxAlarmsErrorsZoomInBoxView = null;
            E1DualRxAlarmsErrorsZoomInBoxView = null;
            PatternDualRxAlarmsErrorsView = null;
        }

        private void LoadStrings()
        {   
            // Replaces the fixed "BERT" caption set by the designer with the resource string.
            m_gbBert.Text = LanguageResources.Bert;   
        }

        public IInterfaceDualRxAlarmsErrorsZoomInBoxView InterfaceDualRxAlarmsErrorsZoomInBoxView
        {
            get;
            private set;
        }

        public IDs3DualRxAlarmsErrorsZoomInBoxView Ds3DualRxAlarmsErrorsZoomInBoxView
        {
            get;
            private set;
        }

        public IDs1DualRxAlarmsErrorsZoomInBoxView Ds1DualRxAlarmsErrorsZoomInBoxView
        {
            get;
            private set;
        }

        public IE1DualRxAlarmsErrorsZoomInBoxView E1DualRxAlarmsErrorsZoomInBoxView
        {
            get;
            private set;
        }

        public IPatternDualRxAlarmsErrorsView PatternDualRxAlarmsErrorsView
        {
            get;
            private set;
        }

        /// <summary>
        /// A mapping without a case changes nothing. The interface box and the BERT group are never
        /// touched here, so they stay where the designer put them, at (4, 4) and (341, 264).
        /// </summary>
        public void UpdateLayout(DsnPdhMapping dsnPdhMapping)
        {
            switch (dsnPdhMapping)
            {
                case DsnPdhMapping.Ds3:
                    m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.Visible = true;
                    m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.Visible = false;
                    m_e1DualRxAlarmsErrorsZoomInBoxAppControl.Visible = false;

                    m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.Location = new Point(220, 4);
                    break;

                case DsnPdhMapping.Ds1:
                    m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.Visible = false;
                    m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.Visible = true;
                    m_e1DualRxAlarmsErrorsZoomInBoxAppControl.Visible = false;

                    // With Ds1 alone, the DS1 box takes the middle slot left free by the hidden
                    // DS3 box.
                    m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.Location = new Point(220, 4);
                    break;

                case DsnPdhMapping.Ds3Ds1:
                    m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.Visible = true;
                    m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.Visible = true;
                    m_e1DualRxAlarmsErrorsZoomInBoxAppControl.Visible = false;

                    m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.Location = new Point(220, 4);
                    // Moves DS1 back to the right slot. After a Ds1 call it sits at (220, 4),
                    // where it would cover the DS3 box that is now shown.
                    m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.Location = new Point(436, 4);
                    break;

                // Ds3E1 mapping shows DS3 in the middle and E1 on the right.
                case DsnPdhMapping.Ds3E1:
                    m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.Visible = true;
                    m_ds1DualRxAlarmsErrorsZoomInBoxAppControl.Visible = false;
                    m_e1DualRxAlarmsErrorsZoomInBoxAppControl.Visible = true;

                    m_ds3DualRxAlarmsErrorsZoomInBoxAppControl.Location = new Point(220, 4);
                    m_e1DualRxAlarmsErrorsZoomInBoxAppControl.Location = new Point(436, 4);
                    break;
            }
        }
    }
}
