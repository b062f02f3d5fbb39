using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// When the WProc method is called then this kind of method is being called.
    /// See <see cref="IWProcProvider"/>
    /// </summary>
    /// <param name="message">represents the message passed to WProc</param>
    public delegate void WProcEventHandler( ref Message message );
}
