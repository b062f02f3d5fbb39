/*
 * Carries a settable ViewID as a page folder item's layout parameter.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
	public class PageFolderItemLayoutParam : IPageFolderItemLayoutParamGetter, ILayoutParameterProvider, IPageFolderItemLayoutParamSetter
	{
		public ViewID ViewID { get; set; }
	}
}
