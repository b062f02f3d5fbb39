using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides a Alarm Error control presenter
    /// </summary>
    public class AlarmErrorPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Receives the size of the injection strip only when injection is enabled.
        /// </summary>
        private readonly IErrorInjectionConfigCtrlStripSizeSetterParam m_errorInjectionConfigCtrlStripSizeSetterParam;
        private readonly IErrorInjectionPresenterFactory m_errorInjectionPresenterFactory;

        /// <summary>
        /// The Alarm error view
        /// </summary>
        protected IAlarmErrorView View { get; set; }

        /// <summary>
        /// The model provider
        /// </summary>
        protected IAlarmErrorModelProvider ModelProvider { get; set; }

        private IAlarmErrorLayoutParam LayoutParam { get; set; }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="view">The Alarm error control view</param>
        /// <param name="modelProvider">The Alarm error model provider</param>
        /// <param name="modelDistributionManager">The model distribution manager</param>
        /// <param name="viewItemPresenterFactory">The interface that gives the possabilities to manage several different presenters</param>
        /// <param name="layoutParam">The Alarm error layout parameter</param>
        /// <param name="errorInjectionConfigCtrlStripSizeSetterParam">The error injection control strip size set parameter</param>
        /// <param name="errorInjectionPresenterFactory">The Error injection Presenter factory needed to create the ErrorInjectionAndPauseIndicationPresenters</param>
        protected AlarmErrorPresenter(IAlarmErrorView view, IAlarmErrorModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IAlarmErrorLayoutParam layoutParam, 
            IErrorInjectionConfigCtrlStripSizeSetterParam errorInjectionConfigCtrlStripSizeSetterParam, IErrorInjectionPresenterFactory errorInjectionPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The constructor is protected, so only derived presenters create this class. The base
            // constructor has already received view before this check runs.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            Guard.ThrowIfParamNull(errorInjectionConfigCtrlStripSizeSetterParam, "errorInjectionConfigCtrlStripSizeSetterParam");
            Guard.ThrowIfParamNull(errorInjectionPresenterFactory, "errorInjectionPresenterFactory");
            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
            m_errorInjectionConfigCtrlStripSizeSetterParam = errorInjectionConfigCtrlStripSizeSetterParam;
            m_errorInjectionPresenterFactory = errorInjectionPresenterFactory;
            // Runs from the constructor, so LayoutParam and both factory fields must be assigned
            // first.
            RegisterChildPresenters();
        }

        private void RegisterChildPresenters()
        {
            if (LayoutParam.DirectionConfiguration != ModelServices.DirectionConfiguration.RxOnly) // In upstream direction the error-and-alarm injection block is disable !
            {
                // The child presenter is created only outside upstream direction and is laid out
                // in Expand mode.
                RegisterChildPresenter(m_errorInjectionPresenterFactory.CreatePresenter(View.ErrorInjectionStripControl, ErrorInjectionStripControlLayoutMode.Expand));
                // Copies the strip bounds as they are at construction time, after the child
                // presenter has been created. Later resizes are not copied here.
                m_errorInjectionConfigCtrlStripSizeSetterParam.Size = View.ErrorInjectionStripControl.Bounds.Size;
                View.ErrorAlarmInjectionEnabled = true;
            }
            else
            {
                // Set explicitly in both branches, so the view never relies on its own default.
                View.ErrorAlarmInjectionEnabled = false;
            }
        }
    }
}
