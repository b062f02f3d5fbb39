/*
 * Supplies a confirmation rule whose GetConfirmation approves every operation unconditionally.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public class OperationConfirmation : IOperationConfirmation
    {
        public bool GetConfirmation()
        {
            return true;
        }
    }
}
