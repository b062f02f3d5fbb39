namespace Ralsanex.Olm.Cuif.MvpBase
{
	/// <summary>
	/// Interface of Mvp Model Entity
	/// </summary>
	public interface IMvpModel
	{
		/// <summary>
		/// Interface for saving model
		/// </summary>
		/// <returns>true or false</returns>
		bool SaveModel();

		/// <summary>
		/// Interface for saving contained Entities
		/// </summary>
		/// <param name="mvpPresenter">MVP Presenter to be managed</param>
		/// <returns>true or false</returns>
		bool SaveModel(IMvpPresenter mvpPresenter);

		/// <summary>
		/// Interface for Add Mvp Presenter
		/// </summary>
		/// <param name="mvpPresenter">MVP Presenter to be managed</param>
		void RegisterMvpPresenter(IMvpPresenter mvpPresenter);

		/// <summary>
		/// Interface for Remove Mvp Presenter
		/// </summary>
		/// <param name="mvpPresenter">MVP Presenter to be Removed</param>
		void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter);
	}
}
