namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// A presentation of a unit: its model publisher and layout organizer, in a presentation group.
    /// </summary>
    public interface IUnitPresentation : IUnitPresentationController, IUnitPresentationAccess
    {
    }
}
