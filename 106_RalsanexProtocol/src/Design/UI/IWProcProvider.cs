namespace Ralsanex.Protocol.Design.UI
{
    /// <summary>
    /// Notifies when the WProc method is called. See <see cref=" Ralsanex.Protocol.Design.UI.WProcEventHandler "/> 
    /// </summary>
    public interface IWProcProvider
    {
        /// <summary>
        /// Event triggered when the WProc method is called.
        /// </summary>
        event WProcEventHandler WndProcCalled;
    }
}
