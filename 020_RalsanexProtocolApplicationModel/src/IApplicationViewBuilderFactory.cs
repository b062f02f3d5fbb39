/*
 * Declares the factory for application view builders: page builders, page container builders, form
 * builders, and two plain page builders that return IViewBuilder. Page overloads take a ViewID and
 * optionally presenter, model provider and layout parameter provider types, plus strings naming
 * those providers. Each page and page container overload comes in a pair, one of which also takes
 * an IZoneActivationManager and an int zone priority. Container variants require the page to be an
 * IApplicationPageContainer over an IApplicationControlFactoryProvider type. Workspace form
 * builders take a WorkspaceBuilder and an IApplicationWorkspaceFormCreator instead of a ViewID.
 * Their form type has no new() constraint; the creator's CreateWorkspaceForm takes an IWorkContext
 * and a WorkspaceBuilder.
 */
namespace Ralsanex.Protocol.Application.ModelViewPresenter {

    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.Windows.Controls;

    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Framework.Types;

    public interface IApplicationViewBuilderFactory {

        /// <summary>
        /// Minimal page builder: TPage must be a class that implements IApplicationPage and its own
        /// view interface TIView and has a public parameterless constructor. No presenter or model
        /// provider type is named.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TIView>(ViewID viewID)
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Zone twin of the overload above. Every zone overload in this interface ends with the
        /// zone activation manager followed by zonePriority, and zonePriority is a plain int with
        /// no range stated by the signature.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TIView>(ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Adds presenter and model provider types. The argument order is page, presenter, model
        /// provider, view, and the longer overloads keep it, inserting TParams before TIView.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TIView>(ViewID viewID)
            where TPage : class, IApplicationPage, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TIView>(ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPage, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// modelProviderName is a string naming the model provider; overloads without it give no
        /// name, and nothing in the signature says how the name is resolved.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TIView>(ViewID viewID, string modelProviderName)
            where TPage : class, IApplicationPage, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TIView>(ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPage, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Adds TParams, a class that implements ILayoutParameterProvider, placed before TIView.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID)
            where TPage : class, IApplicationPage, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPage, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName)
            where TPage : class, IApplicationPage, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPage, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Longest page overload: both provider names followed by the zone arguments. The two names
        /// are adjacent strings, so swapping them still compiles.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName, string layoutParamProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPage, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Both provider names without zone arguments. layoutParamProviderName only appears on page
        /// overloads that also name the model provider, so no page overload names just the layout
        /// parameter provider.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName, string layoutParamProviderName)
            where TPage : class, IApplicationPage, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent;
        


        /// <summary>
        /// Container page builder: TPage must implement
        /// IApplicationPageContainer&lt;TIFactoryProvider&gt; and TIView and have a parameterless
        /// constructor. TIFactoryProvider must implement IApplicationControlFactoryProvider, not
        /// the report control factory provider used by the report section factory. The factory
        /// provider type is always the last generic argument, and the return type is the same
        /// IApplicationPageBuilder as for plain pages.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(ViewID viewID)
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationControlFactoryProvider;

        /// <summary>
        /// Zone twin; as elsewhere, the zone manager and priority trail the other parameters.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationControlFactoryProvider;

        IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName)
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationControlFactoryProvider;

        IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationControlFactoryProvider;

        /// <summary>
        /// Adds TParams between TModelProvider and TIView, in the same order as the plain page
        /// overloads.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID)
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationControlFactoryProvider;

        IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationControlFactoryProvider;

        IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName)
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationControlFactoryProvider;

        IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationControlFactoryProvider;

        /// <summary>
        /// Container counterpart of the page overload that names both providers; the names come in
        /// the same order, model provider first.
        /// </summary>
        IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName, string layoutParamProviderName)
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationControlFactoryProvider;

        IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName, string layoutParamProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TIView : class, IApplicationViewContent

            where TIFactoryProvider : class, IApplicationControlFactoryProvider;

        /// <summary>
        /// Workspace form builder: returns IApplicationFormBuilder&lt;TForm&gt;, typed to the
        /// concrete form, unlike the page methods. TForm needs IApplicationWorkspaceForm and TIView
        /// but no new(). The creator's TForm must match, and
        /// IApplicationWorkspaceFormCreator&lt;TForm&gt; is itself constrained to
        /// IApplicationWorkspaceForm.
        /// </summary>
        IApplicationFormBuilder<TForm> CreateApplicationWorkspaceFormBuilder<TForm, TPresenter, TModelProvider, TIView>(WorkspaceBuilder workspaceBuilder, IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator)
            where TForm : class, IApplicationWorkspaceForm, TIView
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Same as above, plus a model provider name string after the creator.
        /// </summary>
        IApplicationFormBuilder<TForm> CreateApplicationWorkspaceFormBuilder<TForm, TPresenter, TModelProvider, TIView>(WorkspaceBuilder workspaceBuilder, IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator, string modelProviderName)
            where TForm : class, IApplicationWorkspaceForm, TIView
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Workspace form without presenter or model provider types; only the form and its view
        /// interface are named.
        /// </summary>
        IApplicationFormBuilder<TForm> CreateApplicationWorkspaceFormBuilder<TForm, TIView>(WorkspaceBuilder workspaceBuilder, IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator)
            where TForm : class, IApplicationWorkspaceForm, TIView 
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Plain form builder that takes no arguments and no ViewID. TForm must implement
        /// IApplicationForm and TIView and have a parameterless constructor.
        /// </summary>
        IApplicationFormBuilder<TForm> CreateApplicationFormBuilder<TForm, TIView>()
            where TForm : class, IApplicationForm, TIView, new()
            where TIView : IApplicationViewContent;

        /// <summary>
        /// Presenter form overload: page-style presenter and model provider constraints but no
        /// ViewID, and the form needs a public parameterless constructor.
        /// </summary>
        IApplicationFormBuilder<TForm> CreateApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>()
            where TForm : class, IApplicationForm, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Takes a single string, named modelProvider here, together with the presenter and model
        /// provider types.
        /// </summary>
        IApplicationFormBuilder<TForm> CreateApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>(string modelProvider)
            where TForm : class, IApplicationForm, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;

        /// <summary>
        /// Has the same generic signature and constraints as the presenter form overload above; at
        /// this level only the method name distinguishes the initialization form builder.
        /// </summary>
        IApplicationFormBuilder<TForm> CreateApplicationInitializationFormBuilder<TForm, TPresenter, TModelProvider, TIView>()
            where TForm : class, IApplicationForm, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent;



        /// <summary>
        /// The returned builder is the plain IViewBuilder rather than an application page builder.
        /// The page only needs to be a page class (IPage) with new().
        /// </summary>
        IViewBuilder CreateEmptyPageBuilder<TPage>(ViewID viewID)
            where TPage : class, IPage, new();

        /// <summary>
        /// Has the same constraints and IViewBuilder return type as CreateEmptyPageBuilder; the
        /// interface itself shows no other difference between the two.
        /// </summary>
        IViewBuilder CreateGlobalPageBuilder<TPage>(ViewID viewID)
            where TPage : class, IPage, new();
    }
}
