using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.UI
{
	/// <summary>
	/// Interface permettant de générer un control ajoutant des controles à 
	/// partir d'une fabrique de UI Items spécifique à l'application.
	/// </summary>
	public interface IApplicationControl : IApplicationViewItemContainer<IApplicationUIFactory>
	{
		/// <summary>
		/// Control qui est ajouté à la fenêtre.
		/// </summary>
		Control Control { get; }
	}
}
