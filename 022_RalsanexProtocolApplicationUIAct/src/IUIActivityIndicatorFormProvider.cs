using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UIActivityIndicator
{
	/// <summary>
	/// Generic interface required when implementing case specific activity indicators.
	/// Provide access to the indicator's form.
	/// </summary>
	/// <typeparam name="TForm">The indicator's form.</typeparam>
	public interface IUIActivityIndicatorFormProvider<TForm>
		where TForm : Form, new()
	{
		/// <summary>
		/// The indicator's form.
		/// </summary>
		TForm IndicatorForm { get; set; }
	}
}
