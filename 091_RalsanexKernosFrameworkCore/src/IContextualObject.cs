/*
 * Describes an object that exposes an IWorkContext through a read-only property.
 */
namespace Ralsanex.Kernos.Framework.Core
{
    public interface IContextualObject
    {
        IWorkContext WorkContext { get; }
    }
}
