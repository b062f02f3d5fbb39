/*
 * Declares the factory for report section builders. Every method returns an
 * IApplicationReportSectionBuilder for a given ViewID, and the overloads differ in which
 * collaborating types the generic arguments fix. The section type must be a class that implements
 * both IApplicationReportSection and the view interface TIView and has a public parameterless
 * constructor. Presenter, model provider and layout parameter provider types are added in that
 * order, optionally with strings naming the providers. The container variants instead require the
 * section to be an IApplicationReportSectionContainer over a control factory provider type.
 */
namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Kernos.UI.Framework;
    
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.Report;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface IApplicationReportBuilderFactory {

        /// <summary>
        /// Smallest form: only the section and its view interface are given, with no presenter or
        /// model provider type. Because TReportSection must itself implement TIView, the section
        /// object can serve as its own view wherever a TIView is expected.
        /// </summary>
        IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder<TReportSection, TIView>(ViewID viewID)
            where TReportSection : class, IApplicationReportSection, TIView, new()
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Adds a presenter type and a model provider type. They are only constrained to be classes
        /// implementing IApplicationViewPresenter and IModelProvider, so this signature demands no
        /// constructor of them.
        /// </summary>
        IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder<TReportSection, TPresenter, TModelProvider, TIView>(ViewID viewID)
            where TReportSection : class, IApplicationReportSection, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Takes the same type arguments as the overload above, plus a string naming the model
        /// provider; the signature alone does not say how that name is matched.
        /// </summary>
        IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder<TReportSection, TPresenter, TModelProvider, TIView>(ViewID viewID, string modelProviderName)
            where TReportSection : class, IApplicationReportSection, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Adds TParams, a layout parameter provider type, between the model provider and the view
        /// interface. Callers must keep the order section, presenter, model provider, params, view.
        /// </summary>
        IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder<TReportSection, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID)
            where TReportSection : class, IApplicationReportSection, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder<TReportSection, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName)
            where TReportSection : class, IApplicationReportSection, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// This is the only report overload that takes both provider names. modelProviderName comes
        /// before layoutParamProviderName, and swapping two string arguments still compiles, so
        /// callers need to keep that order.
        /// </summary>
        IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder<TReportSection, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName, string layoutParamProviderName)
            where TReportSection : class, IApplicationReportSection, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;
        

        /// <summary>
        /// Container form: TReportSection must be an IApplicationReportSectionContainer
        /// parameterised by TIFactoryProvider, which must implement
        /// IApplicationReportControlFactoryProvider. The factory provider type is the last generic
        /// argument. The return type stays IApplicationReportSectionBuilder, so callers handle
        /// containers and plain sections through the same builder interface.
        /// </summary>
        IApplicationReportSectionBuilder CreateApplicationReportSectionContainerBuilder<TReportSection, TPresenter, TModelProvider, TIView, TIFactoryProvider>(ViewID viewID)
            where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationReportControlFactoryProvider;

        IApplicationReportSectionBuilder CreateApplicationReportSectionContainerBuilder<TReportSection, TPresenter, TModelProvider, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName)
            where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationReportControlFactoryProvider;

        /// <summary>
        /// Container form with a layout parameter provider; as in the non-container overloads,
        /// TParams comes after TModelProvider and before TIView.
        /// </summary>
        IApplicationReportSectionBuilder CreateApplicationReportSectionContainerBuilder<TReportSection, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID)
            where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationReportControlFactoryProvider;

        IApplicationReportSectionBuilder CreateApplicationReportSectionContainerBuilder<TReportSection, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName)
            where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationReportControlFactoryProvider;

        IApplicationReportSectionBuilder CreateApplicationReportSectionContainerBuilder<TReportSection, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName, string layoutParamProviderName)
            where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationReportControlFactoryProvider;
    }
}
