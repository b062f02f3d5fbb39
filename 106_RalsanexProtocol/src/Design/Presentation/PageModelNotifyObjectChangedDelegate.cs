/*
 * Parameterless void callback used to signal that a page model object changed.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public delegate void PageModelNotifyObjectChangedDelegate();
}
