/*
 * Declares a report section builder whose section type must implement
 * IApplicationReportSectionContainer over TIFactoryProvider, where TIFactoryProvider is an
 * IApplicationReportControlFactoryProvider. It adds no members of its own. Each constructor
 * forwards to ApplicationParametrizedMvpReportSectionBuilder together with the IUserInputBlocker,
 * filling any missing provider name with string.Empty.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;


namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    /// <summary>
    /// The generic parameters map one to one onto the base builder, plus TIFactoryProvider, which
    /// only tightens the section constraint.
    /// </summary>
    internal class ApplicationParametrizedMvpReportSectionContainerBuilder
       <
          TReportSection,
          TPresenter, 
          TModelProvider,
          TLayoutParamProvider,
          TIView, TIFactoryProvider 
       >
        :
        ApplicationParametrizedMvpReportSectionBuilder
       <
          TReportSection,
          TPresenter, 
          TModelProvider,
          TLayoutParamProvider,
          TIView
       >
        where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
        where TPresenter : class, IApplicationViewPresenter
        where TModelProvider : class, IModelProvider
        where TLayoutParamProvider : class, ILayoutParameterProvider
        where TIView : class, IApplicationViewContent 
        where TIFactoryProvider : class, IApplicationReportControlFactoryProvider 
    {
        /// <summary>
        /// Both provider names become string.Empty; userInputBlocker is passed through unchanged.
        /// </summary>
        public ApplicationParametrizedMvpReportSectionContainerBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IUserInputBlocker userInputBlocker)
            :
            this(workContext, viewID, userInputBlocker, string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Only the layout provider name defaults to string.Empty here.
        /// </summary>
        public ApplicationParametrizedMvpReportSectionContainerBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IUserInputBlocker userInputBlocker,
            string modelProviderName)
            :
            this(workContext, viewID, userInputBlocker, modelProviderName, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="ApplicationParametrizedMvpReportSectionContainerBuilder&lt;TReportSection, TPresenter, TModelProvider, TLayoutParamProvider, TIView, TIFactoryProvider&gt;"/>
        /// class.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="viewID">The view ID.</param>
        public ApplicationParametrizedMvpReportSectionContainerBuilder(
            IWorkContext workContext,
            ViewID viewID,
            IUserInputBlocker userInputBlocker,
            string modelProviderName,
            string layoutParamProviderName)
            :
            base(workContext, viewID, userInputBlocker, modelProviderName, layoutParamProviderName)
        {
        }
    }
}
