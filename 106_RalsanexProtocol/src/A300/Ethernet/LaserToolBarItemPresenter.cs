/*
 * A toolbar button that shows and toggles the laser status of the optical connector injection
 * model. On connect, the view gets the laser icon and label. Each notification from the model
 * redraws the border: red when the laser is on, black when it is off. A click inverts LaserStatus
 * on the model. The click handler does not touch the view, so the border changes only through the
 * notification path.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public sealed class LaserToolBarItemPresenter : SharedUIToolBarItemApplicationViewPresenter
    {

        #region constructor

        public LaserToolBarItemPresenter(IToolBarItemView view, IInvokable invokable,
            ILaserToolBarItemModelProvider laserToolbarButtonModelProviderr)
            : base(view, invokable)
        {

            // Fails early, because every later step goes through this model provider.
            Guard.ThrowIfParamNull(laserToolbarButtonModelProviderr, "laserToolbarButtonModelProviderr");

            m_modelProvider = laserToolbarButtonModelProviderr;
        }
        #endregion

        #region SharedUIToolBarItemApplicationViewPresenter

        protected override void OnSharedUIToolBarItemConnectView()
        {
            // The icon and text are set once on connect; disconnect leaves the view unchanged.
            View.Icon = Properties.Resources.Laser24x24;
            View.DisplayText = LanguageDesign.Design_Presentation_Laser;
        }

        protected override void OnSharedUIToolBarItemDisconnectView()
        {

        }
        protected override void OnRegisterBaseObjectForNotification()
        {
            // Links UpdateLaserStatus to the optical connector injection model, so model changes
            // reach the button border.
            RegisterBaseObjectForNotification(m_modelProvider.OpticalConnectorInjectionModel, UpdateLaserStatus);
        }

        #endregion

        #region UpdateView

        private void UpdateLaserStatus(IBaseObject baseObject)
        {
            var opticalConnectorInjection = baseObject as IOpticalConnectorInjection;
            // Throws if the notified object is not an IOpticalConnectorInjection.
            Guard.ThrowIfParamNull(opticalConnectorInjection, "opticalConnectorInjection");

            UpdateView(opticalConnectorInjection.LaserStatus);
        }

        private void UpdateView(bool laserStatus)
        {
            // Example: LaserStatus true gives a red border; false gives black.
            View.ButtonBorderColor = laserStatus ? Color.Red : Color.Black;
        }
        #endregion

        #region SharedUIToolBarItemApplicationViewPresenter

        protected override void OnToolBarItemClick(object sender, EventArgs args)
        {
            // Reads the current value and writes its negation, so false becomes true. The view is
            // not updated here.
            var isLaserStatus = m_modelProvider.OpticalConnectorInjectionModel.LaserStatus;
            m_modelProvider.OpticalConnectorInjectionModel.LaserStatus = !isLaserStatus;
        }
        #endregion

        #region attributes

        private readonly ILaserToolBarItemModelProvider m_modelProvider;

        #endregion
    }
}
