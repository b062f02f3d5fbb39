/*
 * Drives the through-mode laser toolbar button from the port's optical connector injection model.
 * Connecting the view sets a fixed icon and display text. The presenter registers for
 * notifications on the injection model, so UpdateLaserStatus recolours the button border: red
 * while the laser is on, black while it is off. A click flips LaserStatus on the model without
 * touching the view, so the border changes only when the notification calls back.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.A300.Ethernet.Properties;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public sealed class ThroughModeLaserToolBarItemPresenter : SharedUIToolBarItemApplicationViewPresenter
    {
        private readonly IThroughModeLaserToolBarItemModelProvider m_modelProvider;

        public ThroughModeLaserToolBarItemPresenter(IToolBarItemView view, IInvokable invokable,
            IThroughModeLaserToolBarItemModelProvider laserToolbarButtonModelProviderr)
            : base(view, invokable)
        {
            Guard.ThrowIfParamNull(laserToolbarButtonModelProviderr, "laserToolbarButtonModelProviderr");

            m_modelProvider = laserToolbarButtonModelProviderr;
        }

        protected override void OnSharedUIToolBarItemConnectView()
        {
            View.Icon = Resources.Laser24x24;
            View.DisplayText = LanguageDesign.Design_Presentation_Laser;    
        }

        protected override void OnSharedUIToolBarItemDisconnectView()
        {           
        }

        protected override void OnRegisterBaseObjectForNotification()
        {
            // The injection model is read from the provider when registration happens, and
            // UpdateLaserStatus is the callback for its notifications.
            RegisterBaseObjectForNotification(m_modelProvider.PortOpticalConnectorInjectionModel, UpdateLaserStatus);
        }

        private void UpdateLaserStatus(IBaseObject baseObject)
        {
            // A notified object that is not an IOpticalConnectorInjection reaches the guard as
            // null.
            IOpticalConnectorInjection opticalConnectorInjection = baseObject as IOpticalConnectorInjection;
            Guard.ThrowIfParamNull(opticalConnectorInjection, "opticalConnectorInjection");
            
            UpdateView(opticalConnectorInjection.LaserStatus);
        }

        private void UpdateView(bool laserStatus)
        {
            View.ButtonBorderColor = laserStatus ? System.Drawing.Color.Red : System.Drawing.Color.Black;
        }

        protected override void OnToolBarItemClick(object sender, System.EventArgs args)
        {
            // The current value is read and then written back inverted, so true becomes false and
            // false becomes true. These are two separate property accesses, not one atomic toggle.
            bool isOn = m_modelProvider.PortOpticalConnectorInjectionModel.LaserStatus;
            m_modelProvider.PortOpticalConnectorInjectionModel.LaserStatus = !isOn;
        }
    }
}
