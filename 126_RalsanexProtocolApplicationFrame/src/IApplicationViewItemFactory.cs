namespace Ralsanex.Protocol.Application.FrameworkTypes
{
    /// <summary>
    /// Base of the factories that wrap the controls of a view in view items (screen and report).
    /// </summary>
    public interface IApplicationViewItemFactory
    {
    }
}
