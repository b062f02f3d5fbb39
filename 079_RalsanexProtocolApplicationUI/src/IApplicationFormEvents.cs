using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Interface permettant de déclencher un signal sur chacun des états importants
	/// par laquelle la fenêtre passe au cours de son cycle de vie.
	/// 
	/// Cette interface permet de s'y associer sans avoir à utiliser 
	/// la fonction OnXXX (protected) de System.Windows.Forms.Form.
	/// </summary>
	public interface IApplicationFormEvents
	{
		/// <summary>
		/// These mirror the Form methods, so a form can satisfy this interface with its inherited
		/// members.
		/// </summary>
		DialogResult ShowDialog();
		void Show();
		void Hide();
		void Close();

		/// <summary>
		/// Subscribers can follow the window's lifecycle through these events without overriding
		/// the protected Form handlers.
		/// </summary>
		event System.EventHandler AppFormShowing;
		event System.EventHandler AppFormHiding;
		event System.EventHandler AppFormClosing;
		event System.EventHandler AppFormDestroying;
		event System.EventHandler AppFormClosed;
	}
}
