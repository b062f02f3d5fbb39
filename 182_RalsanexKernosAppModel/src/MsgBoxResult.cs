/*
 * Carries the outcome of a message box back to the caller: the button result and whether the
 * don't-show-again box was checked. Both are fixed at construction and can only be read
 * afterwards.
 */
namespace Ralsanex.Kernos.AppModel
{
    public class MsgBoxResult
    {
        private readonly WindowResult _result;
        private readonly bool _dontShowAgain;
        public MsgBoxResult(WindowResult result, bool dontShowAgain)
        {
            _result = result;
            _dontShowAgain = dontShowAgain;
        }
        public WindowResult WindowResult
        {
            get
            {
                return _result;
            }
        }
        public bool DontShowAgain
        {
            get
            {
                return _dontShowAgain;
            }
        }
    }
}
