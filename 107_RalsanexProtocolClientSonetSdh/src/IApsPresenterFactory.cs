using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	/// <summary>
	///  Interface providing creation methods for the ViewPresenter subclasses defined for the APS.
	/// </summary>
	public interface IApsPresenterFactory: ITypedFactory
	{
		/// <summary>
		/// Each presenter is created for the given view.
		/// </summary>
		ApsViewRxPresenter CreateRxPresenter(IApsViewRx view);
		ApsViewTxPresenter CreateTxPresenter(IApsViewTx view);
    }
}
