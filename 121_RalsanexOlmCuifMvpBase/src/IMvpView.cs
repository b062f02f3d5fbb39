using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.MvpBase
{
	/// <summary>
	/// Interface of Mvp View Entity
	/// </summary>
	public interface IMvpView
	{
		/// <summary>
		/// Presenter Entity
		/// </summary>
		IMvpPresenter MvpPresenter { get; set; }

		/// <summary>
		/// Associated Control
		/// </summary>
		Control Control { get; }

	}
}
