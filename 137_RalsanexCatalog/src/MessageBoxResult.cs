/*
 * Holds a window result together with a don't-show-again flag, both of which stay settable after
 * construction.
 */
namespace Ralsanex.Catalog
{
    public class MessageBoxResult
    {
        /// <summary>
        /// Chains to the full constructor, so an unset result reads as WindowResult.None with the
        /// flag false.
        /// </summary>
        public MessageBoxResult()
            : this(WindowResult.None, false)
        {
        }

        public MessageBoxResult(WindowResult windowResult)
            : this(windowResult, false)
        {
        }

        public MessageBoxResult(WindowResult windowResult, bool dontShowAgain)
        {
            this.WindowResult = windowResult;
            this.DontShowAgain = dontShowAgain;
        }

        public WindowResult WindowResult { get; set; }

        public bool DontShowAgain { get; set; }
    }
}
