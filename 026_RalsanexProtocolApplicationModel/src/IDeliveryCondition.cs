namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// One condition of IDeliveryConditions for the delivery of a model to be accepted.
    /// </summary>
    public interface IDeliveryCondition
    {
    }
}
