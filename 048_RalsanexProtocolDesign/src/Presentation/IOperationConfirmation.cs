/*
 * Declares one method that returns a confirmation result as a bool.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IOperationConfirmation
    {
        bool GetConfirmation();
    }
}
