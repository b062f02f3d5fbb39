/*
 * Drives a toolbar button that starts and stops the global injection and mirrors its current
 * status. When the models connect, the presenter subscribes to the global injection model with
 * instant delivery. Each delivery records the status in m_injectionStatus, sets the button's
 * checked state and border colour, and enables the button only while the status is Editable. A
 * click reads the recorded status to choose the operation: StopInjection when the status is on,
 * StartInjection when it is off. The button's text and icon are set when the view connects and
 * cleared when it disconnects.
 */
using System;
using System.Drawing;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public class GlobalInjectionToolBarItemPresenter : ToolBarItemPresenter
    {
        #region Fields and constants
        /// <summary>
        /// Gives both the model ID to subscribe to and the operation object that the click handler
        /// calls.
        /// </summary>
        private readonly IGlobalInjectionStatusIndicatorModelProvider m_statusIndicatorModelProvider;
        /// <summary>
        /// Holds the last status seen in an Editable delivery. It is false until the first such
        /// delivery, so before then a click maps to StartInjection.
        /// </summary>
        private bool m_injectionStatus;
        #endregion

        #region Contructors, Destructors
        public GlobalInjectionToolBarItemPresenter(IToolBarItemView toolBarItemView, 
                                                   IGlobalInjectionStatusIndicatorModelProvider statusIndicatorModelProvider,
                                                   IViewActivationService viewActivationService,
                                                   IModelDistributionManagerFactory modelDistributionManager,
                                                   IViewItemPresenterFactory viewItemPresenterFactory)
            : base(toolBarItemView, viewActivationService, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(statusIndicatorModelProvider, "modelProvider");
            m_statusIndicatorModelProvider = statusIndicatorModelProvider;
         
        }
        #endregion

        #region Base Override Methods
        protected override void OnApplicationConnectModels()
        {
            // Instant delivery keeps m_injectionStatus current, and this matters because
            // OnToolBarItemClick acts on that field.
            ModelDistributionOrder.Add(Distribution.Of(m_statusIndicatorModelProvider.GlobalInjectionID).
                                                                  To(GlobalInjectionReceivedHandler).
                                                                  At(DeliveryRate.Instant));

        }

        protected sealed override void OnApplicationPageFolderItemConnectView()
        {
            View.DisplayText = LanguageResources.InjectToolBarItemDisplayText;
            View.Icon = Resources.Inject_24x24;
            // Radio-button mode with Checked starting at false shows the button as not pressed
            // until a delivery sets Checked.
            View.RadioButtonMode = true;
            View.Checked = false;
        }

        /// <summary>
        /// Only the text and icon are cleared; Checked, Enabled and the border colour keep their
        /// last values.
        /// </summary>
        protected sealed override void OnApplicationPageFolderItemDisconnectView()
        {
            View.DisplayText = string.Empty;
            View.Icon = null;
        }

        protected override void OnToolBarItemClick(object sender, EventArgs args)
        {
            // The recorded status decides the action. For example, after a delivery with Value
            // true, a click calls StopInjection. The click itself does not change the view; only a
            // later delivery does.
            if (m_injectionStatus)
            {
                m_statusIndicatorModelProvider.GlobalInjectionOperation.StopInjection();

            }
            else
            {
                m_statusIndicatorModelProvider.GlobalInjectionOperation.StartInjection();

            }
         
        }

        #endregion
        #region Private methods

        private void GlobalInjectionReceivedHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbGlobalInjection tmp = dataModel as IDbGlobalInjection;


            // Checked state and border color are updated only for an available status, so in other
            // states the button keeps its previous look.
            if (tmp.InjectionStatus.State == DataState.Editable)
            {
                // The status is stored before the view is updated, so the click handler and the
                // button act on the same value.
                m_injectionStatus = tmp.InjectionStatus.Value;
                View.Checked = m_injectionStatus;
                // An on status borders the button with the start-button colour; an off status
                // returns it to the normal border colour.
                View.ButtonBorderColor = m_injectionStatus ? RalsanexColors.StartButtonBackColor : RalsanexColors.BorderColor;

            }

            // The button is usable only while the status is available (the state the global injection controller
            // gives it); in every other state it is disabled.
            View.Enabled = tmp.InjectionStatus.State == DataState.Editable;
        }


        #endregion
    }
}
