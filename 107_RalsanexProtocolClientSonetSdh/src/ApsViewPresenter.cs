/*
 * Builds the top-level APS presenter, which checks its inputs, sets the view's mode from the
 * layout's direction and registers child presenters for the direction in use. The switch decides
 * which children exist: Tx registers one presenter bound to View.Tx, Rx registers one bound to
 * View.Rx, and Both registers both, Tx first. Any other Direction value registers no child.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
namespace Ralsanex.Protocol.Client.SonetSdh
{
	internal class ApsViewPresenter : DbModelApplicationViewPresenter
	{
		private IApsView View { get; set; }
		private IApsViewLayoutParam LayoutParam { get; set; }
		private IApsPresenterFactory PresenterFactory { get; set; }

		public ApsViewPresenter( IApsView view,
						IApsViewLayoutParam layoutParam,
						IApsViewModelProvider modelProvider,
						IModelDistributionManagerFactory modelDistributionManager,
						IViewItemPresenterFactory viewItemPresenterFactory,
						IApsPresenterFactory presenterFactory )
			: base( view, modelDistributionManager, viewItemPresenterFactory )
		{
			Guard.ThrowIfParamNull( view, "view" );
			Guard.ThrowIfParamNull( layoutParam, "layoutParam" );
			Guard.ThrowIfParamNull( presenterFactory, "presenterFactory" );

			View = view;
			LayoutParam = layoutParam;
			PresenterFactory = presenterFactory;
			// The view's mode follows the configured direction, so the view can show the matching
			// sections.
			View.Mode = LayoutParam.Direction;

			switch( LayoutParam.Direction )
			{
				case Direction.Tx:
					RegisterChildPresenter( PresenterFactory.CreateTxPresenter( View.Tx ) );
					break;
				case Direction.Rx:
					RegisterChildPresenter( PresenterFactory.CreateRxPresenter( View.Rx ) );
					break;
				case Direction.Both:
					RegisterChildPresenter( PresenterFactory.CreateTxPresenter( View.Tx ) );
					RegisterChildPresenter( PresenterFactory.CreateRxPresenter( View.Rx ) );
					break;
			}
		}

		protected override void OnApplicationConnectView()
		{
		}
	}
}
