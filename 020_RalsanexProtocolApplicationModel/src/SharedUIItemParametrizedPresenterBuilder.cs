/*
 * Builds a shared UI item's presenter with an extra layout parameter provider but no model
 * provider. During argument assembly it resolves TLayoutParamProvider from the work context's
 * container, by name if one was given, and adds it under that type next to the view. When the item
 * is destroyed, it releases that same instance and clears the field.
 */
using System.Collections;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelViewPresenter
{
	internal sealed class SharedUIItemParametrizedPresenterBuilder
		<TPresenter, TLayoutParamProvider, TIView>
		: SharedUIItemPresenterBuilder<TPresenter, TIView>
		where TPresenter : class, IApplicationViewPresenter
		where TLayoutParamProvider : class, ILayoutParameterProvider
		where TIView : class, IApplicationViewContent
	{
		private TLayoutParamProvider m_layoutParamProvider;
		private readonly string m_layoutParamProviderName;

		internal SharedUIItemParametrizedPresenterBuilder(IWorkContext workContext)
			: this(workContext, string.Empty)
		{
		}

		internal SharedUIItemParametrizedPresenterBuilder(IWorkContext workContext,
														string layoutParamProviderName)
			: base(workContext)
		{
			// A null or empty name, including the string.Empty from the one-argument constructor,
			// selects the unnamed resolve below.
			this.m_layoutParamProviderName = layoutParamProviderName;
		}

		protected override void OnCreatePresenterArguments(ref Hashtable parameters)
		{
			m_layoutParamProvider = GetLayoutParamProvider();
			ApplicationBuilderHelper.AddParameter<TPresenter>(ref parameters, 
					typeof(TLayoutParamProvider), m_layoutParamProvider);
		}

		protected override void OnSharedUIItemDestroyed()
		{
			WorkContext.Container().Release(m_layoutParamProvider);
			m_layoutParamProvider = null;
		}

		private TLayoutParamProvider GetLayoutParamProvider()
		{
			if (!string.IsNullOrEmpty(m_layoutParamProviderName))
			{
				return WorkContext.Container().Resolve<TLayoutParamProvider>(m_layoutParamProviderName);
			}
			return WorkContext.Container().Resolve<TLayoutParamProvider>();
		}
	}
}
