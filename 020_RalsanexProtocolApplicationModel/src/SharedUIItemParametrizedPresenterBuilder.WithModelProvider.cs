/*
 * Builds a shared UI item's presenter with both a model provider and a layout parameter provider,
 * plugging into the model-provider builder through its two hooks. When presenter arguments are
 * assembled, the base adds the model provider first, then this class resolves TLayoutParamProvider
 * from the work context's container and adds it under that type. On destroy, the base releases the
 * model provider and this class then releases the layout parameter provider.
 */
using System.Collections;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
	internal sealed class SharedUIItemParametrizedPresenterBuilder
		<TPresenter, TModelProvider, TLayoutParamProvider, TIView>
		: SharedUIItemPresenterBuilder<TPresenter, TModelProvider, TIView>
		where TPresenter : class, IApplicationViewPresenter
		where TModelProvider : class, IModelProvider
		where TLayoutParamProvider : class, ILayoutParameterProvider
		where TIView : class, IApplicationViewContent
	{
		private TLayoutParamProvider m_layoutParamProvider;
		private readonly string m_layoutParamProviderName;

		internal SharedUIItemParametrizedPresenterBuilder(IWorkContext workContext)
			: this(workContext, string.Empty, string.Empty)
		{
		}

		/// <summary>
		/// With a single name, it is taken as the layout parameter provider name and the model
		/// provider stays unnamed; the three-argument form takes the model provider name first.
		/// </summary>
		internal SharedUIItemParametrizedPresenterBuilder(IWorkContext workContext,
														string layoutParamProviderName)
			: this(workContext, string.Empty, layoutParamProviderName)
		{
		}

		internal SharedUIItemParametrizedPresenterBuilder(IWorkContext workContext,
														string modelProviderName,
														string layoutParamProviderName)
			: base(workContext, modelProviderName)
		{
			this.m_layoutParamProviderName = layoutParamProviderName;
		}

		protected override void OnPresenterBuilderWithModelProviderCreatePresenterArguments(ref Hashtable parameters)
		{
			m_layoutParamProvider = GetLayoutParamProvider();
			ApplicationBuilderHelper.AddParameter<TPresenter>(ref parameters,
																typeof(TLayoutParamProvider),
																m_layoutParamProvider);
		}

		protected override void
			OnPresenterBuilderWithModelProviderSharedUIItemDestroyed()
		{
			// The instance kept since argument creation is the one handed back to the container,
			// and the field is cleared so it is not released twice.
			WorkContext.Container().Release(m_layoutParamProvider);
			m_layoutParamProvider = null;
		}

		private TLayoutParamProvider GetLayoutParamProvider()
		{
			// A null or empty name falls back to the unnamed resolve, which is what the
			// one-argument constructor produces.
			if (!string.IsNullOrEmpty(m_layoutParamProviderName))
			{
				return WorkContext.Container().Resolve<TLayoutParamProvider>(m_layoutParamProviderName);
			}
			return WorkContext.Container().Resolve<TLayoutParamProvider>();
		}
	}
}
