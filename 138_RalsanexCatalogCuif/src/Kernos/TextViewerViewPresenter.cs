namespace Ralsanex.Kernos.UI.Framework
{
	/// <summary>
	/// Shows a text file in a text viewer view.
	/// </summary>
	public class TextViewerViewPresenter
	{
		public TextViewerViewPresenter(string filename, ITextViewerView view)
		{
			view.Filename = filename;
		}
	}
}
