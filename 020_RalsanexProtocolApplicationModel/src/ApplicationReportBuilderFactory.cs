/*
 * Creates report section builders for the application's report views and hands each one the work
 * context given to the constructor; the presenter-backed builders also get the user input blocker.
 * The overloads form a grid. One axis is a plain section, a section with a presenter and model
 * provider, or one that also takes a layout parameter provider. The other is whether the section
 * is an ordinary section or a container section, whose type implements
 * IApplicationReportSectionContainer of a factory provider. Optional model and layout parameter
 * provider names are passed straight through, and the factory keeps no per-call state.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
	/// <summary>
	/// Every method requires TReportSection to be a class that implements TIView and has a public
	/// parameterless constructor, so the section type can be built with new() and used wherever
	/// TIView is expected.
	/// </summary>
	public class ApplicationReportBuilderFactory
		: IApplicationReportBuilderFactory
	{
		/// <summary>
		/// Shared by every builder created here and stored as given, with no null check at this
		/// point.
		/// </summary>
		private IWorkContext WorkContext { get; set; }
		/// <summary>
		/// Passed to every MVP and container builder, but not to the plain section builder made by
		/// the two-type-argument overload.
		/// </summary>
		private IUserInputBlocker UserInputBlocker { get; set; }

		public ApplicationReportBuilderFactory(IWorkContext workContext, IUserInputBlocker userInputBlocker)
		{
			WorkContext = workContext;
			UserInputBlocker = userInputBlocker;
		}

		/// <summary>
		/// Picked when the caller gives two type arguments; the section has no presenter or model
		/// provider, so only the work context and view ID reach the builder.
		/// </summary>
		public IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder
			<TReportSection, TIView>(ViewID viewID)
			where TReportSection : class, IApplicationReportSection, TIView, new()
			where TIView : class, IApplicationViewContent
		{
			return new ApplicationReportSectionBuilder<TReportSection, TIView>(WorkContext, viewID);
		}

		/// <summary>
		/// These methods overload by the number of type arguments, so that count picks the builder.
		/// Four, as in CreateApplicationReportSectionBuilder&lt;Section, Presenter, Provider,
		/// IView&gt;(id), lead here. Five lead to the parametrized variant with a TParams layout
		/// parameter provider type.
		/// </summary>
		public IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder
			<TReportSection, TPresenter, TModelProvider, TIView>(ViewID viewID)
			where TReportSection : class, IApplicationReportSection, TIView, new()
			where TPresenter : class, IApplicationViewPresenter
			where TModelProvider : class, IModelProvider
			where TIView : class, IApplicationViewContent
		{
			return new ApplicationMvpReportSectionBuilder<TReportSection,
				TPresenter, TModelProvider, TIView>(WorkContext, viewID,
				UserInputBlocker);
		}

		/// <summary>
		/// Same as the overload above, plus a model provider name that is forwarded to the builder
		/// unchanged, without any check here.
		/// </summary>
		public IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder
			<TReportSection, TPresenter, TModelProvider, TIView>(ViewID viewID, string modelProviderName)
			where TReportSection : class, IApplicationReportSection, TIView, new()
			where TPresenter : class, IApplicationViewPresenter
			where TModelProvider : class, IModelProvider
			where TIView : class, IApplicationViewContent
		{
			return new ApplicationMvpReportSectionBuilder<TReportSection,
				TPresenter, TModelProvider, TIView>(WorkContext, viewID,
				UserInputBlocker, modelProviderName);
		}

		/// <summary>
		/// Adds a TParams layout parameter provider type to the MVP case; with no names, the
		/// builder gets only the context, view ID and input blocker.
		/// </summary>
		public IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder
			<TReportSection, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID)
			where TReportSection : class, IApplicationReportSection, TIView, new()
			where TPresenter : class, IApplicationViewPresenter
			where TModelProvider : class, IModelProvider
			where TParams : class, ILayoutParameterProvider
			where TIView : class, IApplicationViewContent
		{
			return new ApplicationParametrizedMvpReportSectionBuilder
				<TReportSection, TPresenter, TModelProvider, TParams, TIView>(
				WorkContext, viewID, UserInputBlocker);
		}

		public IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder
			<TReportSection, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName)
			where TReportSection : class, IApplicationReportSection, TIView, new()
			where TPresenter : class, IApplicationViewPresenter
			where TModelProvider : class, IModelProvider
			where TParams : class, ILayoutParameterProvider
			where TIView : class, IApplicationViewContent
		{
			return new ApplicationParametrizedMvpReportSectionBuilder
				<TReportSection, TPresenter, TModelProvider, TParams, TIView>(
				WorkContext, viewID, UserInputBlocker, modelProviderName);
		}

		/// <summary>
		/// The two names come model provider first, layout parameter provider second. Swapping the
		/// string arguments would still compile and forward each name into the other slot.
		/// </summary>
		public IApplicationReportSectionBuilder CreateApplicationReportSectionBuilder
			<TReportSection, TPresenter, TModelProvider, TParams, TIView>(ViewID viewID, string modelProviderName, string layoutParamProviderName)
			where TReportSection : class, IApplicationReportSection, TIView, new()
			where TPresenter : class, IApplicationViewPresenter
			where TModelProvider : class, IModelProvider
			where TParams : class, ILayoutParameterProvider
			where TIView : class, IApplicationViewContent
		{
			return new ApplicationParametrizedMvpReportSectionBuilder
				<TReportSection, TPresenter, TModelProvider, TParams, TIView>(
				WorkContext, viewID, UserInputBlocker, modelProviderName, 
				layoutParamProviderName);
		}

		/// <summary>
		/// Container variants keep the same split by how many names are given, but constrain
		/// TReportSection to a container of TIFactoryProvider. Their type parameter list puts
		/// TIView before TIFactoryProvider, unlike the section overloads where TIView comes last.
		/// </summary>
		public IApplicationReportSectionBuilder
			CreateApplicationReportSectionContainerBuilder
			<TReportSection, TPresenter, TModelProvider, TIView, TIFactoryProvider>
			(ViewID viewID)
			where TIView : class, IApplicationViewContent
			where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
			where TPresenter : class, IApplicationViewPresenter
			where TModelProvider : class, IModelProvider
			where TIFactoryProvider : class, IApplicationReportControlFactoryProvider
		{
			return new ApplicationMvpReportSectionContainerBuilder
				<TReportSection, TPresenter, TModelProvider, TIView, TIFactoryProvider>(
				WorkContext, viewID, UserInputBlocker);
		}

		public IApplicationReportSectionBuilder
			CreateApplicationReportSectionContainerBuilder
			<TReportSection, TPresenter, TModelProvider, TIView, TIFactoryProvider>
			(ViewID viewID, string modelProviderName)
			where TIView : class, IApplicationViewContent
			where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
			where TPresenter : class, IApplicationViewPresenter
			where TModelProvider : class, IModelProvider
			where TIFactoryProvider : class, IApplicationReportControlFactoryProvider
		{
			return new ApplicationMvpReportSectionContainerBuilder
				<TReportSection, TPresenter, TModelProvider, TIView, TIFactoryProvider>(
				WorkContext, viewID, UserInputBlocker, modelProviderName);
		}

		/// <summary>
		/// Six type arguments select the parametrized container builder; with five, as above, no
		/// TParams type is involved.
		/// </summary>
		public IApplicationReportSectionBuilder
			CreateApplicationReportSectionContainerBuilder
			<TReportSection, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>
			(ViewID viewID)
			where TIView : class, IApplicationViewContent
			where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
			where TPresenter : class, IApplicationViewPresenter
			where TModelProvider : class, IModelProvider
			where TParams : class, ILayoutParameterProvider
			where TIFactoryProvider : class, IApplicationReportControlFactoryProvider
		{
			return new ApplicationParametrizedMvpReportSectionContainerBuilder
				<TReportSection, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(
				WorkContext, viewID, UserInputBlocker);
		}

		public IApplicationReportSectionBuilder
			CreateApplicationReportSectionContainerBuilder
			<TReportSection, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>
			(ViewID viewID, string modelProviderName)
			where TIView : class, IApplicationViewContent
			where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
			where TPresenter : class, IApplicationViewPresenter
			where TModelProvider : class, IModelProvider
			where TParams : class, ILayoutParameterProvider
			where TIFactoryProvider : class, IApplicationReportControlFactoryProvider
		{
			return new ApplicationParametrizedMvpReportSectionContainerBuilder
				<TReportSection, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(
				WorkContext, viewID, UserInputBlocker, modelProviderName);
		}

		public IApplicationReportSectionBuilder
			CreateApplicationReportSectionContainerBuilder
			<TReportSection, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>
			(ViewID viewID, string modelProviderName, string layoutParamProviderName)
			where TIView : class, IApplicationViewContent
			where TReportSection : class, IApplicationReportSectionContainer<TIFactoryProvider>, TIView, new()
			where TPresenter : class, IApplicationViewPresenter
			where TModelProvider : class, IModelProvider
			where TParams : class, ILayoutParameterProvider
			where TIFactoryProvider : class, IApplicationReportControlFactoryProvider
		{
			return new ApplicationParametrizedMvpReportSectionContainerBuilder
				<TReportSection, TPresenter, TModelProvider, TParams, TIView, TIFactoryProvider>(
				WorkContext, viewID, UserInputBlocker, modelProviderName, 
				layoutParamProviderName);
		}
	}
}
