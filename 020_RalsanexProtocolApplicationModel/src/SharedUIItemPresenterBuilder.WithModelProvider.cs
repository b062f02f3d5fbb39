/*
 * Extends the shared UI item presenter builder with a model provider. It resolves TModelProvider
 * when presenter arguments are built and releases it when the item is destroyed. It connects the
 * presenter to its models under the same showing-and-active rule the base applies to the view. Its
 * argument and destroy overrides are sealed and forward to their own hooks, so subclasses add
 * extras after the model provider instead of replacing it.
 */
using System.Collections;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
	internal class SharedUIItemPresenterBuilder
		<TPresenter, TModelProvider, TIView>
		: SharedUIItemPresenterBuilder<TPresenter, TIView>
		where TPresenter : class, IApplicationViewPresenter
		where TModelProvider : class, IModelProvider
		where TIView : class, IApplicationViewContent
	{
		/// <summary>
		/// Tracked apart from the base's view flag so ConnectModels and DisconnectModels each run
		/// only on a change of state, never twice in a row.
		/// </summary>
		private bool m_presenterIsConnectedToModels;
		private IModelProvider m_modelProvider;
		private readonly string m_modelProviderName;

		internal SharedUIItemPresenterBuilder(IWorkContext workContext)
			: base(workContext)
		{
		}

		/// <summary>
		/// The one-argument constructor leaves the name null, which GetModelProvider treats like
		/// empty and resolves without a name.
		/// </summary>
		internal SharedUIItemPresenterBuilder(IWorkContext workContext, string modelProviderName)
			: this(workContext)
		{
			this.m_modelProviderName = modelProviderName;
		}

		protected sealed override void OnCreatePresenterArguments(ref Hashtable arguments)
		{
			m_modelProvider = GetModelProvider();
			ApplicationBuilderHelper.AddParameter<TPresenter>(ref arguments, typeof(TModelProvider), m_modelProvider);
			OnPresenterBuilderWithModelProviderCreatePresenterArguments(ref arguments);
		}

		protected sealed override void OnSharedUIItemDestroyed()
		{
			WorkContext.Container().Release(m_modelProvider);
			m_modelProvider = null;
			OnPresenterBuilderWithModelProviderSharedUIItemDestroyed();
		}

		protected override void OnUpdatePresenterConnections(
			IApplicationViewPresenter presenter, bool itemIsShowing, bool itemIsActive)
		{
			// Example: after Activate and CreatePresenter, both flags are true and the models
			// connect; a later Deactivate passes itemIsActive false and they disconnect.
			if (itemIsShowing && itemIsActive)
			{
				if (!m_presenterIsConnectedToModels)
				{
					presenter.ConnectModels();
					m_presenterIsConnectedToModels = true;
				}
			}
			else if (m_presenterIsConnectedToModels)
			{
				presenter.DisconnectModels();
				m_presenterIsConnectedToModels = false;
			}
		}

		private TModelProvider GetModelProvider()
		{
			if (!string.IsNullOrEmpty(m_modelProviderName))
			{
				return WorkContext.Container().Resolve<TModelProvider>(m_modelProviderName);
			}
			return WorkContext.Container().Resolve<TModelProvider>();
		}

		[CoverageExclude]
		protected virtual void OnPresenterBuilderWithModelProviderCreatePresenterArguments(ref Hashtable parameters)
		{
		}

		[CoverageExclude]
		protected virtual void OnPresenterBuilderWithModelProviderSharedUIItemDestroyed()
		{
		}
	}
}
