namespace Ralsanex.Catalog
{
	/// <summary>
	/// Presenter factory.
	/// </summary>
	public interface IPresenterFactory
	{
		/// <summary>
		/// The content is typed as object, so any kind of view may be passed.
		/// </summary>
		IPresenter CreatePresenter(object content);
	}
}
