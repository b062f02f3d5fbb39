/*
 * Composes the pattern performance monitoring view out of two child presenters, one per EPMS
 * standard. The constructor stores its dependencies. Through the EPMS presenter factory, it
 * creates a single-port EPMS control presenter for the G821 control and another for the M2100
 * out-of-service control. Each child is paired with its own model provider from the pattern
 * provider. No hooks are overridden here, so behaviour beyond this construction comes from the
 * base class and the children.
 */
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.PerformanceMonitoring;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
	public class PatternPerformanceMonitoringPresenter : DbModelApplicationViewPresenter
	{
        private IPatternPerformanceMonitoringView View { get; set; }

        private IPatternPerformanceMonitoringModelProvider ModelProvider { get; set; }

        private IEpmsPresenterFactory EpmsPresenterFactory { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="view">the view being managed</param>
        /// <param name="modelProvider">models</param>
        /// <param name="epmsPresenterFactory">factory to create presenters for the EPMS op control</param>
        public PatternPerformanceMonitoringPresenter(IPatternPerformanceMonitoringView view, IPatternPerformanceMonitoringModelProvider modelProvider, 
            IEpmsPresenterFactory epmsPresenterFactory, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            :base(view, modelDistributionManager, viewItemPresenterFactory)
		{
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
            EpmsPresenterFactory = epmsPresenterFactory;

            // Each child gets its view control, its matching model provider and an EpmsLayoutParam
            // naming the standard; the two calls differ only in those three arguments.
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.G821IsmControl, ModelProvider.PatternEpmsG821IsmModelProvider, new EpmsLayoutParam(EpmsStandard.G821)));
            RegisterChildPresenter(EpmsPresenterFactory.CreateSinglePortEpmsAppControlPresenter(View.M2100OosmIsmControl, ModelProvider.PatternEpmsM2100OosmModelProvider, new EpmsLayoutParam(EpmsStandard.M2100Oosm)));
		}
	}
}
