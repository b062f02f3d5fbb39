using Ralsanex.Kernos.Framework.Core;
using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.MvpBase
{
	/// <summary>
	/// Interface of Mvp Presenter Entity
	/// </summary>
	public interface IMvpPresenter
	{
		/// <summary>
		/// Gets Or Sets the associated view
		/// </summary>
		IMvpView MvpView { get; set; }

		/// <summary>
		/// Interface For View Loaded
		/// </summary>
		void ViewLoaded();

		/// <summary>
		/// Interface For View UnLoaded
		/// </summary>
		void ViewUnloaded();

		/// <summary>
		/// Validation Method for Mvp Presenter
		/// </summary>
		/// <returns></returns>
		bool Validate();

		/// <summary>
		/// Interface for savation method
		/// </summary>
		/// <param name="message">message to be returned</param>
		/// <returns></returns>
		bool Save(out string message, out DialogResult dialogResult);

		/// <summary>
		/// Sets the work context
		/// </summary>
		/// <param name="workContext">The work context</param>
		void SetWorkContext(IWorkContext workContext);

		/// <summary>
		/// Sets The Focus
		/// </summary>
		void SetFocus();
	}


}
