/*
 * Marks a type as exposing a read-only key of type T.
 */
namespace Ralsanex.Common.Models
{
    public interface IIdentity<T>
    {
        T Id { get; }
    }
}
