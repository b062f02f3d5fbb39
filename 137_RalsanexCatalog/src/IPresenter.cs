namespace Ralsanex.Catalog
{
	/// <summary>
	/// Presenter interface.
	/// </summary>
	public interface IPresenter
	{
		void LoadModel();
		void Attach();
		void Detach();
		/// <summary>
		/// Validate and UpdateModel return a Boolean, so callers can stop on false.
		/// </summary>
		bool Validate();
		bool UpdateModel();
	}
}
