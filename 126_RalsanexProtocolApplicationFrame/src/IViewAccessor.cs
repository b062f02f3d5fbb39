namespace Ralsanex.Protocol.Application.FrameworkTypes
{
    /// <summary>
    /// Base of the interfaces a layout organizer gives access to its views and view IDs through;
    /// the registration helpers register an organizer under each interface derived from it.
    /// </summary>
    public interface IViewAccessor
    {
    }
}
