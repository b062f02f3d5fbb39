/*
 * Routes view-info reads and writes for a ViewID to whichever IViewInformable the registered view
 * provider service returns for that ID, and keeps no view info itself.
 */
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Kernos.UI.Framework
{
	/// <summary>
	/// The <see cref="ViewInfoManager"/> is abstraction of <see cref="IViewInfoService"/> for internal use.
	/// </summary>
	/// <seealso cref="IViewInfoService"/>
	internal sealed class ViewInfoManager : IViewInfoService
	{
		public ViewInfoManager(IRegisteredViewProviderService viewProviderService)
		{
			Guard.ThrowIfParamNull(viewProviderService, "viewProviderService");

			m_viewProviderService = viewProviderService;
		}


		public TViewInfo GetViewInfo<TViewInfo>(ViewID viewID) where TViewInfo : class, IViewInfo
		{
			Guard.ThrowIfParamNull(viewID, "viewID");
			// The informer is looked up again on every call and is never cached here.
			IViewInformable viewInformer = m_viewProviderService.GetViewInformer(viewID);

			return viewInformer.GetViewInfo<TViewInfo>(viewID);
		}

		
		public void SetViewInfo<TViewInfo>(ViewID viewID, TViewInfo newViewInfo) where TViewInfo : class, IViewInfo
		{
			Guard.ThrowIfParamNull(viewID, "viewID");
			Guard.ThrowIfParamNull(newViewInfo, "newViewInfo");

			// Both arguments are checked before the lookup, so a null view info never reaches the
			// informer.
			IViewInformable viewInformer = m_viewProviderService.GetViewInformer(viewID);
			viewInformer.SetViewInfo(viewID, newViewInfo);
		}


		private readonly IRegisteredViewProviderService m_viewProviderService;
	}
}
