/*
 * Presents the global inject toolbar button. Connecting the view sets its icon and localized text.
 * Its enabled state follows the running status of the test injection model through base-object
 * change notifications. A click asks the pattern injection model to send one manual error, and any
 * exception from that call goes to the client exception handler service instead of reaching the
 * view.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
    public sealed class GlobalInjectionToolBarItemPresenter : SharedUIToolBarItemApplicationViewPresenter
    {
        public GlobalInjectionToolBarItemPresenter(IToolBarItemView view, IInvokable invokable,
            IGlobalInjectionToolBarItemModelProvider injectToolbarProvider, IClientExceptionHandlerService exceptionHandlerService)
            : base(view, invokable)
        {
            // Both dependencies are mandatory; a null argument throws before any field is
            // assigned.
            Guard.ThrowIfParamNull(injectToolbarProvider, "injectToolbarProvider");
            Guard.ThrowIfParamNull(exceptionHandlerService, "exceptionHandlerService");
            m_modelProvider = injectToolbarProvider;
            m_exceptionHandler = exceptionHandlerService;
        }

        #region SharedUIToolBarItemApplicationViewPresenter Members

        protected override void OnSharedUIToolBarItemConnectView()
        {
            View.Icon = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.Inject_24x24;
            View.DisplayText = LanguageDesign.Design_Common_Inject;
        }

        protected override void OnSharedUIToolBarItemDisconnectView()
        {
        }

        protected override void OnRegisterBaseObjectForNotification()
        {
            // UpdateView is registered as the change callback for the test injection model,
            // keeping the button's enabled state tied to that model.
            RegisterBaseObjectForNotification(m_modelProvider.TestInjectionModel, UpdateView);
        }

        protected override void OnToolBarItemClick(object sender, System.EventArgs args)
        {
            // The click acts on PatternInjectionModel, cast to BaseInjection, while the enabled
            // state is driven by TestInjectionModel.
            try
            {
                ((BaseInjection)m_modelProvider.PatternInjectionModel).SendManualError();
            }
            catch (System.Exception ex)
            {
                m_exceptionHandler.Handle(ex);
            }
        }

        #endregion SharedUIToolBarItemApplicationViewPresenter Members

        #region private/internal members

        private readonly IGlobalInjectionToolBarItemModelProvider m_modelProvider;

        private readonly IClientExceptionHandlerService m_exceptionHandler;

        private void UpdateView(IBaseObject baseObject)
        {
            var injection = baseObject as ITestInjection;
            // A notification for an object that is not an ITestInjection throws here.
            Guard.ThrowIfParamNull(injection, "testInjection");

            // The button is enabled only while the test injection reports a running status.
            View.Enabled = injection.RunningStatus;
        }

        #endregion private/internal members
    }
}
