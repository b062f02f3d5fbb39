/*
 * Creates the builder objects that assemble application pages, page containers, workspace forms
 * and forms, choosing the concrete builder class from the generic arguments given. There are plain
 * variants (page type and view interface only), MVP variants (with a presenter and a model
 * provider), parametrized MVP variants (with a layout parameter provider) and container variants
 * (with a control factory provider). Every method passes the shared work context as the first
 * constructor argument, followed by its own arguments in the same order it received them. The
 * factory only constructs builders and keeps no record of them; each call returns a new instance.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
    public class ApplicationViewBuilderFactory : IApplicationViewBuilderFactory
    {
        /// <summary>
        /// The single work context handed to every builder this factory creates, so all builders
        /// from one factory instance share it.
        /// </summary>
        private IWorkContext WorkContext { get; set; }
        /// <summary>
        /// Read only by CreateApplicationInitializationFormBuilder, which passes it to the form
        /// builder as a second constructor argument.
        /// </summary>
        private IInvokable m_invokable;

        /// <summary>
        /// Neither argument is checked for null here, so a null work context or invokable reaches
        /// the builders unchanged.
        /// </summary>
        public ApplicationViewBuilderFactory(IWorkContext workContext, IInvokable invokable)
        {
            m_invokable = invokable;
            WorkContext = workContext;
        }

        /// <summary>
        /// Plain page builder with no presenter or model provider. TPage needs a public
        /// parameterless constructor and must itself implement TIView, so the page instance also
        /// serves as the view.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TIView>(ViewID viewID)
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationPageBuilder<TPage, TIView>(WorkContext, viewID);
        }

        /// <summary>
        /// Same as the plain page builder, but also forwards the zone activation manager and zone
        /// priority. The factory does not check the priority's range or the manager for null.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TIView>(ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationPageBuilder<TPage, TIView>(WorkContext, viewID, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// MVP page builder: the presenter and model provider are supplied only as type arguments.
        /// No provider name is passed, so how the model provider is found is left to
        /// ApplicationMvpPageBuilder.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TIView>(ViewID viewID)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationMvpPageBuilder<TPage, TPresenter, TModelProvider, TIView>(WorkContext, viewID);
        }

        /// <summary>
        /// MVP page builder that also forwards the zone activation manager and zone priority, in
        /// that order, after the view ID.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TIView>(ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationMvpPageBuilder<TPage, TPresenter, TModelProvider, TIView>(WorkContext, viewID, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// MVP page builder that also forwards modelProviderName. The string is passed through
        /// unvalidated, so null or empty values are handled, or rejected, by the builder.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TIView>(ViewID viewID, string modelProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationMvpPageBuilder<TPage, TPresenter, TModelProvider, TIView>(WorkContext, viewID, modelProviderName);
        }

        /// <summary>
        /// Most complete MVP page variant: view ID, model provider name, zone activation manager
        /// and zone priority, forwarded in that order.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TIView>(ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationMvpPageBuilder<TPage, TPresenter, TModelProvider, TIView>(WorkContext, viewID, modelProviderName, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// Parametrized MVP page builder. TParams adds a layout parameter provider type beside the
        /// presenter and model provider. The result is an ApplicationParametrizedMvpPageBuilder
        /// rather than an ApplicationMvpPageBuilder.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationParametrizedMvpPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(WorkContext, viewID);
        }

        /// <summary>
        /// Parametrized MVP page builder with a zone activation manager and zone priority, but no
        /// provider names.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationParametrizedMvpPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(WorkContext, viewID, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// Parametrized MVP page builder with only the model provider named. No layout parameter
        /// provider name is given, so that provider is chosen by TParams alone.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationParametrizedMvpPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(WorkContext, viewID, modelProviderName);
        }

        /// <summary>
        /// Parametrized MVP page builder with a named model provider plus zone activation
        /// arguments.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationParametrizedMvpPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(WorkContext, viewID, modelProviderName, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// Takes separate names for the model provider and the layout parameter provider. Both
        /// strings are passed in this order, so swapping the arguments at a call site would pair
        /// each name with the wrong provider type.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName, string layoutParamProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationParametrizedMvpPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(WorkContext, viewID, modelProviderName, layoutParamProviderName);
        }

        /// <summary>
        /// Largest page overload: six constructor arguments, covering both provider names and the
        /// zone activation settings.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName, string layoutParamProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPage, TIView, new()
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationParametrizedMvpPageBuilder<TPage, TPresenter, TModelProvider, TParams, TIView>(WorkContext, viewID, modelProviderName, layoutParamProviderName, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// Container variant of the MVP page builder. TPage must implement
        /// IApplicationPageContainer of TIFactoryProvider, which ties the page to a control factory
        /// provider type. It still needs a parameterless constructor and must implement TIView.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(ViewID viewID)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TIView : class, IApplicationViewContent
            where TIFactoryProvider : class, IApplicationControlFactoryProvider
        {
            return new ApplicationMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(WorkContext, viewID);
        }

        /// <summary>
        /// Container MVP builder with zone activation manager and priority; the arguments follow
        /// the same pattern as the matching page overload.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TIView : class, IApplicationViewContent
            where TIFactoryProvider : class, IApplicationControlFactoryProvider
        {
            return new ApplicationMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(WorkContext, viewID, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// Container MVP builder with a named model provider.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TIView : class, IApplicationViewContent
            where TIFactoryProvider : class, IApplicationControlFactoryProvider
        {
            return new ApplicationMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(WorkContext, viewID, modelProviderName);
        }

        /// <summary>
        /// Container MVP builder with a named model provider and zone activation settings.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TIView : class, IApplicationViewContent
            where TIFactoryProvider : class, IApplicationControlFactoryProvider
        {
            return new ApplicationMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TIView, TIFactoryProvider>(WorkContext, viewID, modelProviderName, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// Parametrized container builder: it combines the TParams layout parameter provider with
        /// the container's TIFactoryProvider. The type arguments must be given in this order: page,
        /// presenter, model provider, parameters, view, factory provider.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TIView : class, IApplicationViewContent
            where TIFactoryProvider : class, IApplicationControlFactoryProvider
        {
            return new ApplicationParametrizedMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(WorkContext, viewID);
        }

        /// <summary>
        /// Parametrized container builder with zone activation manager and priority only.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TIView : class, IApplicationViewContent
            where TIFactoryProvider : class, IApplicationControlFactoryProvider
        {
            return new ApplicationParametrizedMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(WorkContext, viewID, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// Parametrized container builder with a named model provider only.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TIView : class, IApplicationViewContent
            where TIFactoryProvider : class, IApplicationControlFactoryProvider
        {
            return new ApplicationParametrizedMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(WorkContext, viewID, modelProviderName);
        }

        /// <summary>
        /// Parametrized container builder with a named model provider plus zone activation
        /// settings.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TIView : class, IApplicationViewContent
            where TIFactoryProvider : class, IApplicationControlFactoryProvider
        {
            return new ApplicationParametrizedMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(WorkContext, viewID, modelProviderName, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// Parametrized container builder that names both the model provider and the layout
        /// parameter provider, in that order.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName, string layoutParamProviderName)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TIView : class, IApplicationViewContent
            where TIFactoryProvider : class, IApplicationControlFactoryProvider
        {
            return new ApplicationParametrizedMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(WorkContext, viewID, modelProviderName, layoutParamProviderName);
        }

        /// <summary>
        /// Fullest container overload; it mirrors the six-argument page overload but builds a
        /// container builder.
        /// </summary>
        public IApplicationPageBuilder CreateApplicationPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(ViewID viewID, string modelProviderName, string layoutParamProviderName, IZoneActivationManager zoneActivationManager, int zonePriority)
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TParams : class, ILayoutParameterProvider
            where TPage : class, IApplicationPageContainer<TIFactoryProvider>, TIView, new()
            where TIView : class, IApplicationViewContent
            where TIFactoryProvider : class, IApplicationControlFactoryProvider
        {
            return new ApplicationParametrizedMvpPageContainerBuilder<TPage, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(WorkContext, viewID, modelProviderName, layoutParamProviderName, zoneActivationManager, zonePriority);
        }

        /// <summary>
        /// Workspace form builder with a presenter and model provider. TForm has no new()
        /// constraint, so the form is not created from a parameterless constructor here; the
        /// supplied form creator is passed to the builder along with the workspace builder.
        /// </summary>
        public IApplicationFormBuilder<TForm> CreateApplicationWorkspaceFormBuilder<TForm, TPresenter, TModelProvider, TIView>(WorkspaceBuilder workspaceBuilder, IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator)
            where TForm : class, IApplicationWorkspaceForm, TIView
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationWorkspaceFormBuilder<TForm, TPresenter, TModelProvider, TIView>(WorkContext, workspaceBuilder, applicationWorkspaceFormCreator);
        }

        /// <summary>
        /// Same as the previous method, but it also forwards modelProviderName after the form
        /// creator.
        /// </summary>
        public IApplicationFormBuilder<TForm> CreateApplicationWorkspaceFormBuilder<TForm, TPresenter, TModelProvider, TIView>(WorkspaceBuilder workspaceBuilder, IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator, string modelProviderName)
            where TForm : class, IApplicationWorkspaceForm, TIView
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationWorkspaceFormBuilder<TForm, TPresenter, TModelProvider, TIView>(WorkContext, workspaceBuilder, applicationWorkspaceFormCreator, modelProviderName);
        }

        /// <summary>
        /// Workspace form builder with no presenter or model provider; it selects the
        /// two-type-argument ApplicationWorkspaceFormBuilder.
        /// </summary>
        public IApplicationFormBuilder<TForm> CreateApplicationWorkspaceFormBuilder<TForm, TIView>(WorkspaceBuilder workspaceBuilder, IApplicationWorkspaceFormCreator<TForm> applicationWorkspaceFormCreator)
            where TForm : class, IApplicationWorkspaceForm, TIView
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationWorkspaceFormBuilder<TForm, TIView>(WorkContext, workspaceBuilder, applicationWorkspaceFormCreator);
        }

        /// <summary>
        /// Plain form builder. Unlike every other overload here, TIView has no class constraint,
        /// though TForm must still be a class implementing it.
        /// </summary>
        public IApplicationFormBuilder<TForm> CreateApplicationFormBuilder<TForm, TIView>()
            where TForm : class, IApplicationForm, TIView, new()
            where TIView : IApplicationViewContent
        {
            return new ApplicationFormBuilder<TForm, TIView>(WorkContext);
        }

        /// <summary>
        /// MVP form builder that receives only the work context; the presenter and model provider
        /// come from the type arguments.
        /// </summary>
        public IApplicationFormBuilder<TForm> CreateApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>()
            where TForm : class, IApplicationForm, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>(WorkContext);
        }

        /// <summary>
        /// MVP form builder that also forwards a model provider name.
        /// </summary>
        public IApplicationFormBuilder<TForm> CreateApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>(string modelProviderName)
            where TForm : class, IApplicationForm, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>(WorkContext, modelProviderName);
        }

        /// <summary>
        /// Builds the same form builder type as CreateApplicationFormBuilder, but passes the stored
        /// invokable in place of a model provider name. It is the only method that uses the
        /// invokable given to the constructor.
        /// </summary>
        public IApplicationFormBuilder<TForm> CreateApplicationInitializationFormBuilder<TForm, TPresenter, TModelProvider, TIView>()
            where TForm : class, IApplicationForm, TIView, new()
            where TPresenter : class, IApplicationViewPresenter
            where TModelProvider : class, IModelProvider
            where TIView : class, IApplicationViewContent
        {
            return new ApplicationFormBuilder<TForm, TPresenter, TModelProvider, TIView>(this.WorkContext, this.m_invokable);
        }

        /// <summary>
        /// Plain page builder for a type that implements IPage only. It returns the general
        /// IViewBuilder rather than IApplicationPageBuilder.
        /// </summary>
        public IViewBuilder CreateEmptyPageBuilder<TPage>(ViewID viewID) where TPage : class, IPage, new()
        {
            return new PageBuilder<TPage>(WorkContext, viewID);
        }

        /// <summary>
        /// Constructed exactly as in CreateEmptyPageBuilder, with the same PageBuilder type and
        /// arguments, so both methods currently return equivalent builders.
        /// </summary>
        public IViewBuilder CreateGlobalPageBuilder<TPage>(ViewID viewID) where TPage : class, IPage, new()
        {
            return new PageBuilder<TPage>(WorkContext, viewID);
        }
    }
}
