namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// Identifies one operation reserved through IModelOperationEngine.GetOperationId.
    /// </summary>
    public interface IModelOperationID
    {
    }
}
